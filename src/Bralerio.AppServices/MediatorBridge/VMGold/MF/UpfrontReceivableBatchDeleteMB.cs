/*
 * Hands upfront receivable batch deletion to UpfrontReceivableBatchDeleteBL under the
 * IMFBrokerageBridge contract. SaveData and GetData each create a business-layer object over the
 * DataLib stored by the constructor and return its result directly. GetDetailData returns null.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
   public class UpfrontReceivableBatchDeleteMB : Bralerio.AppServices.IBridge.VMGold.MF.IMFBrokerageBridge
    {
       /// <summary>
       /// Shared by all calls and set only by the constructor.
       /// </summary>
       DataLib dataLibrary = null;
       public UpfrontReceivableBatchDeleteMB(DataLib dataLib)
       {
           dataLibrary = dataLib;
       }


       #region IMFBrokerageBridge Members

       /// <summary>
       /// One business-layer object is made per call, so no state carries over from one save to the
       /// next.
       /// </summary>
       public bool SaveData(DataSet masterTable)
       {
          UpfrontReceivableBatchDeleteBL objBL = null;
           try
           {
               objBL = new UpfrontReceivableBatchDeleteBL(dataLibrary);
               return objBL.SaveData(masterTable);

           }
           catch
           {
               // Rethrows the business-layer exception unchanged.
               throw;
           }
           finally
           {
               objBL = null;
           }
       }

       public DataSet GetDetailData(object filterBy)
       {
           return null;
       }

       public DataTable GetData(object filterBy) 
       {
          UpfrontReceivableBatchDeleteBL objBL = null;
           try
           {
               objBL = new UpfrontReceivableBatchDeleteBL(dataLibrary);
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
   }
}
