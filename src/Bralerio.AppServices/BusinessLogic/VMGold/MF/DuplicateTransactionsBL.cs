/*
 * Finds transactions that match another in folio, scheme, date, type and amount, within the filter
 * shared with TransactionsBrowserBL. GetData gives one row per such group with its count;
 * GetDetailData gives each member transaction, so a caller can delete the unwanted copies and hand
 * the table to SaveData.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Transactions alike in folio, scheme, date, type and amount
    /// </summary>
    public class DuplicateTransactionsBL
    {
        DataLib dataLibrary = null;

        public DuplicateTransactionsBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The groups of alike transactions and their count
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            // HAVING COUNT(*) > 1 keeps only groups of two or more; e.g. three alike rows give one
            // line with Transactions 3.
            return dataLibrary.GetDataTable(@"SELECT t.FolioID, f.FolioNo, c.CustomerName, t.SchemeID, s.SchemeName, t.TranDate, t.TranType, t.Amount, COUNT(*) AS Transactions
                FROM Transactions t JOIN Folio f ON f.FolioID = t.FolioID JOIN Customer c ON c.CustomerID = f.CustomerID JOIN Scheme s ON s.SchemeID = t.SchemeID "
                + TransactionsBrowserBL.Filter + @" GROUP BY t.FolioID, t.SchemeID, t.TranDate, t.TranType, t.Amount HAVING COUNT(*) > 1
                ORDER BY t.TranDate, f.FolioNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Every transaction of those groups
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // The EXISTS asks for another TranID with the same five values, so a transaction
            // without a twin is left out.
            return dataLibrary.GetDataSet(TransactionsBrowserBL.Select + TransactionsBrowserBL.Filter + @" AND EXISTS (SELECT 1 FROM Transactions d
                WHERE d.TranID <> t.TranID AND d.FolioID = t.FolioID AND d.SchemeID = t.SchemeID AND d.TranDate = t.TranDate AND d.TranType = t.TranType
                AND d.Amount = t.Amount) ORDER BY t.TranDate, t.FolioID, t.TranID", filterBy as IDictionary);
        }

        /// <summary>
        /// Deletes the transactions the caller deleted
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            dataLibrary.SaveTable(detailData.Tables[0], "Transactions");
            return true;
        }
    }
}
