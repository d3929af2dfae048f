/*
 * Hands dividend transaction posting to DividendTransactionsPostingBL. The DataSet save and the
 * detail read each build a new business object over the DataLib kept from construction and return
 * its result, and exceptions propagate unchanged. The compiler picks between the DataSet and
 * DataTable SaveData overloads from the argument's static type, so a DataTable argument reaches a
 * different method than the DataSet that contains it.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class DividendTransactionsPostingBridge : IMiscellaneousBridgeExtended
    {
        DataLib dataLibrary = null;
        public DividendTransactionsPostingBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridgeExtended & IMiscellaneousBridge Members

        /// <summary>
        /// Posting receives the whole DataSet, so all of its tables arrive at the business logic in
        /// one call; the boolean it returns is the bridge's result.
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            DividendTransactionsPostingBL dividendTransactionsPostingBL = null;
            try
            {
                dividendTransactionsPostingBL = new DividendTransactionsPostingBL(dataLibrary);
                return dividendTransactionsPostingBL.SaveData(detailData);
            }
            catch
            {
                throw;
            }
            finally
            {
                dividendTransactionsPostingBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            DividendTransactionsPostingBL dividendTransactionsPostingBL = null;
            try
            {
                dividendTransactionsPostingBL = new DividendTransactionsPostingBL(dataLibrary);
                return dividendTransactionsPostingBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                dividendTransactionsPostingBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
