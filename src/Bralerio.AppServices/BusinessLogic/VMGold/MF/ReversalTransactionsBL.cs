using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Reversal of transactions
    /// </summary>
    public class ReversalTransactionsBL
    {
        DataLib dataLibrary = null;

        public ReversalTransactionsBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Transactions not yet reversed (and not reversals), filtered as in the transactions browser
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(TransactionsBrowserBL.Select + TransactionsBrowserBL.Filter
                + " AND t.IsReversed = 0 AND t.TranType <> 'Reversal' ORDER BY t.TranDate, t.TranID", filterBy as IDictionary);
        }

        /// <summary>
        /// Adds for each TranID a reversal with negated amount and units and marks the original reversed
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.ExecuteNonQuery(@"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units, NAV, SourceType, SourceID)
                SELECT FolioID, SchemeID, TranDate, 'Reversal', -Amount, -Units, NAV, 'Reversal', TranID FROM Transactions
                WHERE TranID = @TranID AND IsReversed = 0 AND TranType <> 'Reversal';
                UPDATE Transactions SET IsReversed = 1 WHERE TranID = @TranID AND TranType <> 'Reversal'", masterTable);
            return true;
        }
    }
}
