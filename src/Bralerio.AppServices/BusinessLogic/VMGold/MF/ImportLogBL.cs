using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Log of the imports
    /// </summary>
    public class ImportLogBL
    {
        DataLib dataLibrary = null;

        public ImportLogBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Imports of a type into a database, newest first
        /// </summary>
        public DataTable GetImportLogData(string impoType, string dbName)
        {
            return dataLibrary.GetDataTable(@"SELECT ImportID, ImportType, DBName, FileName, ImportDate, Records, Status FROM ImportLog
                WHERE ImportType = @ImportType AND DBName = @DBName ORDER BY ImportDate DESC, ImportID DESC", new Hashtable { { "ImportType", impoType }, { "DBName", dbName } });
        }
    }
}
