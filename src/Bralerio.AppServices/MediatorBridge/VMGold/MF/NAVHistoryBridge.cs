/*
 * Returns NAV history as a DataSet through IMiscellaneousBridge, using a new NAVHistoryBL for each
 * GetDetailData call. SaveData returns false and GetData returns null.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using Bralerio.AppServices.IBridge.VMGold.MF;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class NAVHistoryBridge : IMiscellaneousBridge
    {

        DataLib dataLibrary = null;

        #region Class Constructors

        public NAVHistoryBridge(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        #endregion


        /// <summary>
        /// Exceptions from NAVHistoryBL leave through a bare throw with their stack trace kept.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            NAVHistoryBL navHistoryBL = null;
            try
            {
                navHistoryBL = new NAVHistoryBL(dataLibrary);
                return navHistoryBL.GetDetailData(filterBy);
            }
            catch 
            {
                throw;
            }
            finally 
            {
                navHistoryBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }
    }
}
