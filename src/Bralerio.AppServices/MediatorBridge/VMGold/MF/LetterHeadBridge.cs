/*
 * Forwards letterhead saves and reads to a LetterHeadBL built for each call over the DataLib held
 * since construction, returning its results and letting exceptions propagate unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class LetterHeadBridge : IMiscellaneousBridge
    {
        /// <summary>
        /// Set once by the constructor and reused by each LetterHeadBL this bridge creates.
        /// </summary>
        DataLib dataLibrary = null;
        public LetterHeadBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }

        public bool SaveData(DataTable masterTable)
        {
            LetterHeadBL letterHeadBL = null;
            try
            {
                letterHeadBL = new LetterHeadBL(dataLibrary);
                // The save result is the business logic's boolean, passed back without change.
                return letterHeadBL.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                letterHeadBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            LetterHeadBL letterHeadBL = null;
            try
            {
                letterHeadBL = new LetterHeadBL(dataLibrary);
                // No state is kept between calls, so a read that follows a save works through a
                // new LetterHeadBL.
                return letterHeadBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                letterHeadBL = null;
            }
        }
        #endregion
    }
}
