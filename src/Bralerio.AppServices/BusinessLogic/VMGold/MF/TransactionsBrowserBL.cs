/*
 * Lists transactions joined to their folio, customer and scheme, filtered by optional keys, and
 * writes edits back through DataLib.SaveTable. The query text is kept in two internal constants so
 * other classes in the assembly can reuse it.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Transactions with their folio, customer and scheme
    /// </summary>
    public class TransactionsBrowserBL
    {
        DataLib dataLibrary = null;

        public TransactionsBrowserBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Transactions of a CustomerID, FolioID, SchemeID, TranType from FromDate to ToDate
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // TranID breaks ties between transactions on the same day, so their order stays
            // stable.
            return dataLibrary.GetDataSet(Select + Filter + " ORDER BY t.TranDate, t.TranID", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores edited and deleted transactions
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            // Only the first table is written, and SaveTable passes over any joined column that
            // the Transactions table lacks.
            dataLibrary.SaveTable(detailData.Tables[0], "Transactions");
            return true;
        }

        /// <summary>
        /// The text ends with a space so that Filter can be appended directly. The inner JOINs drop
        /// transactions whose folio, customer or scheme is missing.
        /// </summary>
        internal const string Select = @"SELECT t.TranID, t.FolioID, f.FolioNo, f.CustomerID, c.CustomerName, t.SchemeID, s.SchemeName, t.TranDate, t.TranType,
            t.Amount, t.Units, t.NAV, t.SourceType, t.SourceID, t.IsReversed
            FROM Transactions t JOIN Folio f ON f.FolioID = t.FolioID JOIN Customer c ON c.CustomerID = f.CustomerID JOIN Scheme s ON s.SchemeID = t.SchemeID ";

        internal const string Filter = @"WHERE (@CustomerID IS NULL OR f.CustomerID = @CustomerID) AND (@FolioID IS NULL OR t.FolioID = @FolioID)
            AND (@SchemeID IS NULL OR t.SchemeID = @SchemeID) AND (@TranType IS NULL OR t.TranType = @TranType)
            AND (@FromDate IS NULL OR t.TranDate >= @FromDate) AND (@ToDate IS NULL OR t.TranDate <= @ToDate)";
    }
}
