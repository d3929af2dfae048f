/*
 * Forwards upfront receivable batch update work to UpfrontReceivableBatchUpdateBL. All three
 * IMFBrokerageBridge members reach the business layer: SaveData with a master DataSet,
 * GetDetailData returning a DataSet and GetData returning a DataTable. Each call constructs its
 * own business-layer object on the stored DataLib and returns its result unchanged.
 */
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
   public class UpfrontReceivableBatchUpdateMB : Bralerio.AppServices.IBridge.VMGold.MF.IMFBrokerageBridge
    {
       /// <summary>
       /// Set once by the constructor and reused by every business-layer object created below.
       /// </summary>
       DataLib dataLibrary = null;
       public UpfrontReceivableBatchUpdateMB(DataLib dataLib)
       {
           dataLibrary = dataLib;
       }
       #region IMFBrokerageBridge Members

       /// <summary>
       /// The boolean from the business layer is returned directly as the save outcome.
       /// </summary>
       public bool SaveData(DataSet masterTable)
       {
           UpfrontReceivableBatchUpdateBL objBL = null;
           try
           {
               objBL = new UpfrontReceivableBatchUpdateBL(dataLibrary);
               return objBL.SaveData(masterTable);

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
       /// Returns the business layer's DataSet for the given filter, with filterBy passed through
       /// untyped.
       /// </summary>
       public DataSet GetDetailData(object filterBy)
       {
           UpfrontReceivableBatchUpdateBL objBL = null;
           try
           {
               objBL = new UpfrontReceivableBatchUpdateBL(dataLibrary);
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

       /// <summary>
       /// Same per-call pattern as the other members, but this one yields a single DataTable.
       /// </summary>
       public DataTable GetData(object filterBy)
       {
           UpfrontReceivableBatchUpdateBL objBL = null;
           try
           {
               objBL = new UpfrontReceivableBatchUpdateBL(dataLibrary);
               return objBL.GetData(filterBy);

           }
           catch
           {
               // Rethrows with the original stack trace preserved.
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
