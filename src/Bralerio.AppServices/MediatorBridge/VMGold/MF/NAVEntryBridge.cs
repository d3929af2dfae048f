/*
 * Routes NAV entry saves through IMiscellaneousBridge to a new NAVEntryBL for each call. Both read
 * methods return null without reaching the business layer.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVEntryBridge : IMiscellaneousBridge
    {

        #region Class Variables
        DataLib dataLibrary = null;
        #endregion

        #region Class Constructors
        public NAVEntryBridge(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }

        #endregion
        /// <summary>
        /// Forwards navEntryTable to NAVEntryBL.SaveData and returns its bool. Exceptions pass out
        /// through a bare throw.
        /// </summary>
        public bool SaveData(DataTable navEntryTable)
        {
            NAVEntryBL mfNAVEntryBL = null;
            try
            {
                mfNAVEntryBL = new NAVEntryBL(dataLibrary);
                return mfNAVEntryBL.SaveData(navEntryTable);
            }
            catch 
            {
                throw;
            }
            finally 
            {
                mfNAVEntryBL = null;
            }
        }

        /// <summary>
        /// Returns null whatever filterBy holds.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }

        /// <summary>
        /// Returns null whatever param holds; no business object is created.
        /// </summary>
        public DataTable GetData(object param)
        {
            return null;
        }
    }
}
