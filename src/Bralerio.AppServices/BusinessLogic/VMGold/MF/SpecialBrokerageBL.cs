/*
 * Keeps hand-entered brokerage in the Brokerage table, marked with BrokerageType 'Special'.
 * GetData lists such rows with their folio, scheme and sub-broker names. SaveData stamps the type
 * on the rows before DataLib.SaveTable writes the changes.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Special brokerage, entered by hand
    /// </summary>
    public class SpecialBrokerageBL
    {
        DataLib dataLibrary = null;

        public SpecialBrokerageBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Special rows of a Direction, SubBrokerID, and period FromDate-ToDate (by ToDate)
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            // A filter key that is missing or null is skipped. A filterBy that is not an
            // IDictionary turns every filter off, so all Special rows come back. The LEFT JOINs
            // keep rows that lack a folio, scheme or sub-broker.
            return dataLibrary.GetDataTable(@"SELECT BrokerageID, BrokerageType, Direction, BatchNo, b.FolioID, FolioNo, b.SchemeID, SchemeName,
                b.SubBrokerID, SubBrokerName, FromDate, ToDate, BaseAmount, Rate, Amount
                FROM Brokerage b LEFT JOIN Folio f ON f.FolioID = b.FolioID LEFT JOIN Scheme s ON s.SchemeID = b.SchemeID
                LEFT JOIN SubBroker sb ON sb.SubBrokerID = b.SubBrokerID
                WHERE BrokerageType = 'Special' AND (@Direction IS NULL OR Direction = @Direction)
                AND (@SubBrokerID IS NULL OR b.SubBrokerID = @SubBrokerID)
                AND (@FromDate IS NULL OR ToDate >= @FromDate) AND (@ToDate IS NULL OR ToDate <= @ToDate)
                ORDER BY ToDate, BrokerageID", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores added, changed and deleted special rows
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            // The column is added when it is absent, so the stamp below has a column to go in and
            // SaveTable writes it.
            if (!masterTable.Columns.Contains("BrokerageType")) masterTable.Columns.Add("BrokerageType");
            // Deleted rows are skipped because their current values cannot be set; SaveTable
            // removes them by their original key.
            foreach (DataRow row in masterTable.Rows)
                if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified) row["BrokerageType"] = "Special";
            dataLibrary.SaveTable(masterTable, "Brokerage");
            return true;
        }
    }
}
