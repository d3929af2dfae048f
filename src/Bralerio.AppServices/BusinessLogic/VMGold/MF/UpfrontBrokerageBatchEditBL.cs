using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Upfront brokerage receivable on purchases, made into batches
    /// </summary>
    public class UpfrontBrokerageBatchEditBL : BrokerageBatchBL
    {
        public UpfrontBrokerageBatchEditBL(DataLib dataLib) : base(dataLib, "Upfront", "Receivable") { }

        /// <summary>
        /// Upfront brokerage (amount × the scheme's UpfrontRate %) of the purchases from FromDate to ToDate
        /// not yet in an upfront receivable row
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT t.TranID, t.FolioID, t.SchemeID, t.TranDate AS FromDate, t.TranDate AS ToDate,
                t.Amount AS BaseAmount, s.UpfrontRate AS Rate, ROUND(t.Amount * s.UpfrontRate / 100, 2) AS Amount
                FROM Transactions t JOIN Scheme s ON s.SchemeID = t.SchemeID
                WHERE t.TranType IN ('Purchase', 'SIP') AND t.Amount > 0 AND t.IsReversed = 0
                AND (@FromDate IS NULL OR t.TranDate >= @FromDate) AND (@ToDate IS NULL OR t.TranDate <= @ToDate)
                AND NOT EXISTS (SELECT 1 FROM Brokerage b WHERE b.TranID = t.TranID AND b.BrokerageType = 'Upfront' AND b.Direction = 'Receivable')
                ORDER BY t.TranDate, t.TranID", filterBy as IDictionary);
        }

        /// <summary>
        /// The rows of a BatchNo
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return BatchRows(filterBy);
        }

        /// <summary>
        /// Stores the new rows of the first table as a new Upfront-Receivable batch, and the edits of stored ones
        /// </summary>
        public bool SaveData(DataSet masterTable)
        {
            return Store(masterTable);
        }
    }
}
