/*
 * Passes folio transfer saves and reads to a FolioTransferBL created per call over the DataLib
 * from the constructor. Each operation runs on its own business object, the data library is the
 * only shared state, and exceptions reach the caller as thrown.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class FolioTransferBridge : IMiscellaneousBridge
    {
        /// <summary>
        /// Set once at construction; every FolioTransferBL built here receives this same reference.
        /// </summary>
        DataLib dataLibrary = null;
        public FolioTransferBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public DataSet GetDetailData(object filterBy)
        {
            return null;
        }

        public bool SaveData(DataTable masterTable)
        {
            FolioTransferBL folioTransferBL = null;
            try
            {
               folioTransferBL = new FolioTransferBL(dataLibrary);
                // The boolean returned by the business logic is returned unchanged as the save
                // result.
                return folioTransferBL.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioTransferBL = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            FolioTransferBL folioTransferBL = null;
            try
            {
                folioTransferBL = new FolioTransferBL(dataLibrary);
                return folioTransferBL.GetData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioTransferBL = null;
            }
        }
        #endregion
    }
}
