/*
 * Lists ImportLog rows whose Status is 'Pending', optionally narrowed by import type and database
 * name, and saves edits back to ImportLog. Both reads build on the Pending constant, so a null
 * @ImportType or @DBName drops that filter in the list and in the per-type counts alike.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Imports still pending
    /// </summary>
    public class PendingImportLogBL
    {
        DataLib dataLibrary = null;

        public PendingImportLogBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(Pending + " ORDER BY ImportDate, ImportID", filterBy as IDictionary);
        }

        /// <summary>
        /// The pending imports and their count per import type
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // The second statement wraps Pending as a subquery, so the counts use the same filter
            // as the list, and a type with no pending rows gets no count row.
            return dataLibrary.GetDataSet(Pending + " ORDER BY ImportDate, ImportID; SELECT ImportType, COUNT(*) AS Imports FROM (" + Pending + ") GROUP BY ImportType ORDER BY ImportType", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores status changes
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "ImportLog");
            return true;
        }

        const string Pending = @"SELECT ImportID, ImportType, DBName, FileName, ImportDate, Records, Status FROM ImportLog
            WHERE Status = 'Pending' AND (@ImportType IS NULL OR ImportType = @ImportType) AND (@DBName IS NULL OR DBName = @DBName)";
    }
}
