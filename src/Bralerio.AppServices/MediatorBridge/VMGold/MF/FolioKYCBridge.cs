/*
 * Forwards folio KYC saves and detail reads to a FolioKYCBL built fresh for each call over the
 * DataLib supplied at construction, returning its results unchanged and letting its exceptions
 * propagate.
 */
using System;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class FolioKYCBridge : IMiscellaneousBridge
    {
        DataLib dataLibrary = null;
        public FolioKYCBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IMiscellaneousBridge Members

        public bool SaveData(DataTable masterTable)
        {
            FolioKYCBL folioKYCbl = null;
            try
            {
                folioKYCbl = new FolioKYCBL(dataLibrary);
                // The whole DataTable is handed over; no rows are checked or altered here before
                // the hand-off.
                return folioKYCbl.SaveData(masterTable);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioKYCbl = null;
            }
        }

        public DataSet GetDetailData(object filterBy)
        {
            FolioKYCBL folioKYCbl = null;
            try
            {
                folioKYCbl = new FolioKYCBL(dataLibrary);
                // filterBy goes through as the same object reference, and this bridge does not
                // interpret it.
                return folioKYCbl.GetDetailData(filterBy);
            }
            catch
            {
                throw;
            }
            finally
            {
                folioKYCbl = null;
            }
        }

        public DataTable GetData(object filterBy)
        {
            throw new Bralerio.AppServices.Exception.Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
