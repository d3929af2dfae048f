/*
 * Routes fund batch updates through the extended miscellaneous bridge. The DataSet save and the
 * detail read each construct a new FundBatchUpdateBL over the stored DataLib and return its
 * result, with exceptions propagating unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class FundBatchUpdateBridge : IMiscellaneousBridgeExtended
    {
        DataLib dataLibrary = null;

        public FundBatchUpdateBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }


        #region IMiscellaneousBridgeExtended Members

        /// <summary>
        /// This overload is chosen when the caller passes a DataSet, so the batch reaches the
        /// business logic as one object holding all its tables.
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            FundBatchUpdateBL fundBatchUpdateBL = null;
            try
            {
                fundBatchUpdateBL = new FundBatchUpdateBL(dataLibrary);
                return fundBatchUpdateBL.SaveData(detailData);
            }
            catch
            {
                throw;
            }
            finally
            {
                fundBatchUpdateBL = null;
            }
        }

        public bool SaveData(DataTable masterTable)
        {
            return false;
        }

        public DataSet GetDetailData(object filterBy)
        {
            FundBatchUpdateBL fundBatchUpdateBL = null;
            try
            {
                fundBatchUpdateBL = new FundBatchUpdateBL(dataLibrary);
                // filterBy is forwarded as given, and the DataSet returned is whatever object the
                // business logic produces; it is not copied here.
                return fundBatchUpdateBL.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                fundBatchUpdateBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            return null;
        }
        #endregion
    }
}
