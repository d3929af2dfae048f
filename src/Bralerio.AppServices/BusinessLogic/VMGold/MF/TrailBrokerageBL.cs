using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Trail brokerage receivable on the folios' holdings
    /// </summary>
    public class TrailBrokerageBL : BrokerageBatchBL
    {
        public TrailBrokerageBL(DataLib dataLib) : base(dataLib, "Trail", "Receivable") { }

        /// <summary>
        /// Trail rows stored, of a BatchNo or of the period FromDate-ToDate
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return BatchRows(filterBy).Tables[0];
        }

        /// <summary>
        /// Each folio-scheme's trail from FromDate to ToDate: holding value on ToDate (units held × NAV on or
        /// before ToDate) × the scheme's TrailRate % × days / 365, counting both FromDate and ToDate as days
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT t.FolioID, t.SchemeID, @FromDate AS FromDate, @ToDate AS ToDate,
                ROUND(SUM(t.Units) * n.NAV, 2) AS BaseAmount, s.TrailRate AS Rate,
                ROUND(SUM(t.Units) * n.NAV * s.TrailRate / 100 * (julianday(@ToDate) - julianday(@FromDate) + 1) / 365, 2) AS Amount
                FROM Transactions t JOIN Scheme s ON s.SchemeID = t.SchemeID
                JOIN NAV n ON n.SchemeID = t.SchemeID AND n.NAVDate = (SELECT MAX(NAVDate) FROM NAV WHERE SchemeID = t.SchemeID AND NAVDate <= @ToDate)
                WHERE t.TranDate <= @ToDate AND s.TrailRate > 0
                GROUP BY t.FolioID, t.SchemeID HAVING SUM(t.Units) > 0 ORDER BY t.FolioID, t.SchemeID", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores the rows of the first table as one new Trail-Receivable batch
        /// </summary>
        public bool SaveData(DataSet masterTable)
        {
            return Store(masterTable);
        }
    }
}
