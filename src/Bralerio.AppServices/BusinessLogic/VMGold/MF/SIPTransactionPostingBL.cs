using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Posting of the SIP installments due on a day
    /// </summary>
    public class SIPTransactionPostingBL
    {
        DataLib dataLibrary = null;

        public SIPTransactionPostingBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The active SIPs due on PostingDate and not yet posted, with that day's NAV (NULL where none) and Units = Amount / NAV
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT p.SIPID, p.FolioID, f.FolioNo, p.SchemeID, s.SchemeName, @PostingDate AS TranDate, p.Amount, n.NAV, p.Amount / n.NAV AS Units
                FROM SIP p JOIN Folio f ON f.FolioID = p.FolioID JOIN Scheme s ON s.SchemeID = p.SchemeID
                LEFT JOIN NAV n ON n.SchemeID = p.SchemeID AND n.NAVDate = @PostingDate
                WHERE " + DueOn("p.SIPDay") + @"
                AND NOT EXISTS (SELECT 1 FROM Transactions t WHERE t.SourceType = 'SIP' AND t.SourceID = p.SIPID AND t.TranDate = @PostingDate)
                ORDER BY f.FolioNo, p.SIPID", filterBy as IDictionary);
        }

        /// <summary>
        /// Posts a SIP transaction for each SIPID and TranDate at that day's NAV, once per SIP and day;
        /// a SIP whose scheme has no NAV that day goes to the pending log instead
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            dataLibrary.ExecuteNonQuery(@"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units, NAV, SourceType, SourceID)
                SELECT p.FolioID, p.SchemeID, @TranDate, 'SIP', p.Amount, p.Amount / n.NAV, n.NAV, 'SIP', p.SIPID
                FROM SIP p JOIN NAV n ON n.SchemeID = p.SchemeID AND n.NAVDate = @TranDate
                WHERE p.SIPID = @SIPID AND NOT EXISTS (SELECT 1 FROM Transactions t WHERE t.SourceType = 'SIP' AND t.SourceID = p.SIPID AND t.TranDate = @TranDate);
                INSERT INTO AutoTransactionPendingLog (FolioID, SchemeID, TranDate, TranType, Amount, Reason, SourceType, SourceID)
                SELECT p.FolioID, p.SchemeID, @TranDate, 'SIP', p.Amount, 'NAV not available', 'SIP', p.SIPID FROM SIP p
                WHERE p.SIPID = @SIPID AND NOT EXISTS (SELECT 1 FROM NAV n WHERE n.SchemeID = p.SchemeID AND n.NAVDate = @TranDate)
                AND NOT EXISTS (SELECT 1 FROM AutoTransactionPendingLog l WHERE l.SourceType = 'SIP' AND l.SourceID = p.SIPID AND l.TranDate = @TranDate AND l.Status = 'Pending')", detailData.Tables[0]);
            return true;
        }

        /// <summary>
        /// The condition that an active SIP or STP p falls due on @PostingDate: on its day of the month (the month's
        /// last day where the month is shorter), between its start and end dates
        /// </summary>
        internal static string DueOn(string dayColumn)
        {
            return @"p.Status = 'Active' AND p.StartDate <= @PostingDate AND (p.EndDate IS NULL OR p.EndDate >= @PostingDate)
                AND CAST(strftime('%d', @PostingDate) AS INTEGER) = min(" + dayColumn + ", CAST(strftime('%d', @PostingDate, 'start of month', '+1 month', '-1 day') AS INTEGER))";
        }
    }
}
