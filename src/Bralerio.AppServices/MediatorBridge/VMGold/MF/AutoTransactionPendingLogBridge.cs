/*
 * Exposes the auto-transaction pending log business logic through the extended miscellaneous
 * bridge. The table-based save, the summary read and the detail read each build a fresh
 * AutoTransactionPendingLogBL over the DataLib held since construction and return its answer
 * unchanged, letting any exception propagate. Because the table-based save is implemented
 * explicitly, code holding a variable of the class type cannot call it directly and must use an
 * interface-typed reference.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class AutoTransactionPendingLogBridge : IMiscellaneousBridgeExtended
    {
        DataLib dataLibrary = null;
        public AutoTransactionPendingLogBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridgeExtended & IMiscellaneousBridge Members

        public bool SaveData(DataSet detailData)
        {
            return false;
        }

        /// <summary>
        /// Explicit implementation, so callers must cast to the interface to reach this save. The
        /// DataTable goes to the business logic untouched and its boolean result is returned.
        /// </summary>
        bool IMiscellaneousBridge.SaveData(DataTable masterTable)
        {
            AutoTransactionPendingLogBL autoTransactionPendingLogBL = null;
            try
            {
                autoTransactionPendingLogBL = new AutoTransactionPendingLogBL(dataLibrary);
                return autoTransactionPendingLogBL.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                autoTransactionPendingLogBL = null;
            }
        }

        /// <summary>
        /// filterBy is passed through without inspection, so its expected shape is set by
        /// AutoTransactionPendingLogBL.GetDetailData rather than by this bridge.
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            AutoTransactionPendingLogBL autoTransactionPendingLogBL = null;
            try
            {
                autoTransactionPendingLogBL = new AutoTransactionPendingLogBL(dataLibrary);
                return autoTransactionPendingLogBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                autoTransactionPendingLogBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            AutoTransactionPendingLogBL autoTransactionPendingLogBL = null;
            try
            {
                autoTransactionPendingLogBL = new AutoTransactionPendingLogBL(dataLibrary);
                return autoTransactionPendingLogBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                autoTransactionPendingLogBL = null;
            }
        }
        #endregion
    }
}
