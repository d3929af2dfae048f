/*
 * Fetches import log data by creating an ImportLogBL over the DataLib supplied at construction for
 * each request and returning its DataTable unchanged.
 */
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.BusinessLogic.VMGold.MF;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MF
{
    public class ImportLogBridge : IImportLogBridge
    {
        DataLib dataLibrary = null;

        public ImportLogBridge(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        #region IImportLogBridge Members

        public DataTable GetImportLogData(string impoType, string dbName)
        {
            ImportLogBL importLogBL = null;
            try
            {
                importLogBL = new ImportLogBL(dataLibrary);
                // Both the import type and the database name go through as given; this bridge
                // neither checks them for null nor trims them.
                return importLogBL.GetImportLogData(impoType, dbName);
            }
            catch
            {
                throw;
            }
            finally
            {
                importLogBL = null;
            }
        }

        #endregion
    }
}
