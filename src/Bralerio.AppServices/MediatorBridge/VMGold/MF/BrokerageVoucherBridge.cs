/*
 * Passes the brokerage voucher summary read to a BrokerageVoucherBL created for each call over the
 * DataLib supplied at construction, returning its DataTable unchanged and letting exceptions
 * propagate to the caller.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class BrokerageVoucherBridge : IMiscellaneousBridgeExtended
    {
        /// <summary>
        /// Held for the bridge's lifetime and handed to each business object it creates; a null
        /// given to the constructor is stored and passed on as is.
        /// </summary>
        DataLib dataLibrary = null;

        public BrokerageVoucherBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridgeExtended & IMiscellaneousBridge Members

        public DataTable GetData(object filterBy)
        {
            BrokerageVoucherBL brokerageVoucherBL = null;
            try
            {
                brokerageVoucherBL = new BrokerageVoucherBL(dataLibrary);
                // filterBy is forwarded without inspection or conversion.
                return brokerageVoucherBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                brokerageVoucherBL = null;
            }
        }

        public bool SaveData(DataSet detailData)
        {
            return false;
        }

        bool IMiscellaneousBridge.SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
