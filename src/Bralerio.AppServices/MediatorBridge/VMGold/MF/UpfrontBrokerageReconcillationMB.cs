/*
 * Passes brokerage reconciliation calls through to UpfrontBrokerageReconcillationBL. Each new
 * business-layer object is given the DataLib received at construction. SaveData and GetData each
 * build a fresh business-layer instance per call and return its result unchanged, while
 * GetDetailData returns null without reaching the business layer.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
   public class UpfrontBrokerageReconcillationMB : Bralerio.AppServices.IBridge.VMGold.MF.IMFBrokerageBridge
    {
       /// <summary>
       /// Set once by the constructor and never replaced, so every business-layer object this
       /// bridge creates shares this data access instance.
       /// </summary>
       DataLib dataLibrary = null;
       public UpfrontBrokerageReconcillationMB(DataLib dataLib)
       {
           dataLibrary = dataLib;
       }
      

       #region IMFBrokerageBridge Members

       /// <summary>
       /// The whole DataSet goes to the business layer, and its boolean result is returned as is.
       /// </summary>
       public bool SaveData(DataSet masterTable)
       {
           UpfrontBrokerageReconcillationBL objBL = null;
           try
           {
               objBL = new UpfrontBrokerageReconcillationBL(dataLibrary);
               return objBL.SaveData(masterTable);

           }
           catch
           {
               // A bare throw rethrows the business-layer exception with its original stack trace,
               // so callers see where it really failed.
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
           UpfrontBrokerageReconcillationBL objBL = null;
           try
           {
               objBL = new UpfrontBrokerageReconcillationBL(dataLibrary);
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
