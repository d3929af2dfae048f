using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Posting of a dividend to the folios holding its scheme on the record date
    /// </summary>
    public class DividendTransactionsPostingBL
    {
        DataLib dataLibrary = null;

        public DividendTransactionsPostingBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Per folio of a DividendID: units held on the record date and Dividend = units × Rate
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT h.DividendID, h.FolioID, f.FolioNo, c.CustomerName, h.SchemeID, s.SchemeName, h.RecordDate, h.Rate, h.Units, h.Dividend
                FROM (" + Holdings + @") h JOIN Folio f ON f.FolioID = h.FolioID JOIN Customer c ON c.CustomerID = f.CustomerID JOIN Scheme s ON s.SchemeID = h.SchemeID
                ORDER BY f.FolioNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Posts one dividend transaction for each DividendID and FolioID, never twice for one folio and dividend
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            dataLibrary.ExecuteNonQuery(@"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units, SourceType, SourceID)
                SELECT FolioID, SchemeID, RecordDate, 'Dividend', Dividend, 0, 'Dividend', DividendID FROM (" + Holdings + @") h
                WHERE NOT EXISTS (SELECT 1 FROM Transactions t WHERE t.SourceType = 'Dividend' AND t.SourceID = h.DividendID AND t.FolioID = h.FolioID)", detailData.Tables[0]);
            return true;
        }

        const string Holdings = @"SELECT d.DividendID, t.FolioID, d.SchemeID, d.RecordDate, d.Rate, SUM(t.Units) AS Units, SUM(t.Units) * d.Rate AS Dividend
            FROM Dividend d JOIN Transactions t ON t.SchemeID = d.SchemeID AND t.TranDate <= d.RecordDate
            WHERE d.DividendID = @DividendID AND (@FolioID IS NULL OR t.FolioID = @FolioID)
            GROUP BY d.DividendID, t.FolioID HAVING round(SUM(t.Units), 6) > 0";
    }
}
