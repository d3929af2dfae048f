/*
 * Exposes NAV calendar reads through IMiscellaneousBridge. Each call creates a NAVCalendarBL over
 * the shared DataLib and forwards the filter object to it. SaveData reports success without
 * reaching the business layer.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVCalendarMB : IMiscellaneousBridge
    {

        #region Class Variables
        /// <summary>
        /// The DataLib passed to every NAVCalendarBL this bridge creates.
        /// </summary>
        DataLib dataLibrary = null;
        #endregion

        #region Class Constructors
        public NAVCalendarMB(DataLib dataLib) 
        {
            dataLibrary = dataLib;
        }

        #endregion
        /// <summary>
        /// Always returns true and does not read masterTable, so a caller checking the result sees
        /// success and nothing is passed on.
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            return true;
        }

        /// <summary>
        /// Uses a new NAVCalendarBL for each call. Exceptions leave through a bare throw with their
        /// stack trace kept.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            NAVCalendarBL mfNAVCalBL = null;
            try
            {
                mfNAVCalBL = new NAVCalendarBL(dataLibrary);
                return mfNAVCalBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally 
            {
                mfNAVCalBL = null;
            }
        }

        /// <summary>
        /// Same pattern as GetDetailData, but it returns the single DataTable produced by
        /// NAVCalendarBL.GetData.
        /// </summary>
        public DataTable GetData(object filterBy)
        {

            NAVCalendarBL mfNAVCalBL = null;
            try
            {
                mfNAVCalBL = new NAVCalendarBL(dataLibrary);
                return mfNAVCalBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally 
            {
                mfNAVCalBL = null;
            }
        }
    }
}
