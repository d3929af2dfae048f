/*
 * Reads the automatic transactions still in Pending status, with folio number and scheme name,
 * narrowed by folio, reason and a TranDate range, and stores edits to them. Both readers build on
 * the one Pending query, and the detail set adds a count per reason over the same rows.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Automatic transactions that could not be posted
    /// </summary>
    public class AutoTransactionPendingLogBL
    {
        DataLib dataLibrary = null;

        public AutoTransactionPendingLogBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(Pending + " ORDER BY l.TranDate, l.LogID", filterBy as IDictionary);
        }

        /// <summary>
        /// The pending transactions and their count per reason
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // The second statement wraps Pending as a subquery, so its counts cover just the rows
            // of the first table; e.g. three pending rows, two sharing one Reason, give two count
            // rows.
            return dataLibrary.GetDataSet(Pending + " ORDER BY l.TranDate, l.LogID; SELECT Reason, COUNT(*) AS Transactions FROM (" + Pending + ") GROUP BY Reason ORDER BY Reason", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores resolved and removed rows
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "AutoTransactionPendingLog");
            return true;
        }

        /// <summary>
        /// A null parameter makes its test true and drops that filter; only Status 'Pending' is
        /// fixed.
        /// </summary>
        const string Pending = @"SELECT l.LogID, l.FolioID, f.FolioNo, l.SchemeID, s.SchemeName, l.TranDate, l.TranType, l.Amount, l.Reason, l.Status
            FROM AutoTransactionPendingLog l LEFT JOIN Folio f ON f.FolioID = l.FolioID LEFT JOIN Scheme s ON s.SchemeID = l.SchemeID
            WHERE l.Status = 'Pending' AND (@FolioID IS NULL OR l.FolioID = @FolioID) AND (@Reason IS NULL OR l.Reason = @Reason)
            AND (@FromDate IS NULL OR l.TranDate >= @FromDate) AND (@ToDate IS NULL OR l.TranDate <= @ToDate)";
    }
}
