/*
 * Bridges upfront payable batch deletion to UpfrontPayableBatchDeleteBL through two interfaces.
 * The DataTable SaveData and GetData each create a new business-layer object over the stored
 * DataLib and return its result. The DataSet SaveData is bound only through
 * IMiscellaneousBridgeExtended and returns false, and GetDetailData returns null, so neither
 * reaches the business layer.
 */
using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class UpfrontPayableBatchDeleteMB : Bralerio.AppServices.IBridge.VMGold.MF.IMiscellaneousBridgeExtended, IMiscellaneousBridge
    {
        /// <summary>
        /// Kept from the constructor and handed to each business-layer object built per call.
        /// </summary>
        DataLib dataLibrary = null;
        public UpfrontPayableBatchDeleteMB(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }

        /// <summary>
        /// A call made through an IMiscellaneousBridgeExtended reference with a DataSet binds to
        /// the explicit implementation below, not to this table-based method.
        /// </summary>
        public bool SaveData(DataTable upfrontPayableDetailTable)
        {
           UpfrontPayableBatchDeleteBL objBL = null;
            try
            {
                objBL = new UpfrontPayableBatchDeleteBL(dataLibrary);
                return objBL.SaveData(upfrontPayableDetailTable);

            }
            catch
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
            finally
            {
                objBL = null;
            }
        }
        #region IMiscellaneousBridge Members
        public DataTable GetData(object filterBy)
        {
           UpfrontPayableBatchDeleteBL objBL = null;
            try
            {
                objBL = new UpfrontPayableBatchDeleteBL(dataLibrary);
                return objBL.GetData(filterBy);

            }
            catch
            {
                throw;
            }
            finally
            {
                objBL = null;
            }
        }
        #endregion

        #region IMiscellaneousBridgeExtended Members

        /// <summary>
        /// Because this is an explicit implementation, it is reachable only through an
        /// IMiscellaneousBridgeExtended reference, where it returns false and saves nothing.
        /// </summary>
        bool Bralerio.AppServices.IBridge.VMGold.MF.IMiscellaneousBridgeExtended.SaveData(DataSet detailData)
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
