/*
 * Routes upfront payable batch update calls to UpfrontPayableBatchUpdateBL. Here the DataSet
 * SaveData is public and the DataTable SaveData is explicit. SaveData, GetDetailData and GetData
 * each build a fresh business-layer object from the stored DataLib and return its result
 * unchanged. No state beyond that DataLib is kept between calls, so the methods can be called in
 * any order.
 */
using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
   public class UpfrontPayableBatchUpdateMB : IMiscellaneousBridgeExtended, IMiscellaneousBridge
    {
        /// <summary>
        /// Assigned once in the constructor, and the only state this bridge holds.
        /// </summary>
        DataLib dataLibrary = null;
        public UpfrontPayableBatchUpdateMB(DataLib dataLib)
        {
            dataLibrary = dataLib;
        }
        #region IMiscellaneousBridgeExtended Members

        /// <summary>
        /// Takes the master DataSet as a whole, and the business layer's boolean result is passed
        /// back as is.
        /// </summary>
        public bool SaveData(DataSet masterTable)
        {
             UpfrontPayableBatchUpdateBL objBL = null;
            try
            {
                objBL = new UpfrontPayableBatchUpdateBL(dataLibrary);
                return objBL.SaveData(masterTable);

            }
            catch
            {
                // Rethrows with the original stack trace intact.
                throw;
            }
            finally
            {
                objBL = null;
            }
        }

        /// <summary>
        /// filterBy is passed through untyped, so its expected shape is decided by the business
        /// layer.
        /// </summary>
        public System.Data.DataSet GetDetailData(object filterBy)
        {
            UpfrontPayableBatchUpdateBL objBL = null;
            try
            {
                objBL = new UpfrontPayableBatchUpdateBL(dataLibrary);
                return objBL.GetDetailData(filterBy);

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

        #region IMiscellaneousBridge Members

        public DataTable GetData(object filterBy)
        {
            UpfrontPayableBatchUpdateBL objBL = null;
            try
            {
                objBL = new UpfrontPayableBatchUpdateBL(dataLibrary);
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

        /// <summary>
        /// Reachable only through an IMiscellaneousBridge reference, where it returns false for any
        /// table and never calls the business layer.
        /// </summary>
        bool IMiscellaneousBridge.SaveData(System.Data.DataTable masterTable)
        {
           return false;
        }

        #endregion
    }
}
