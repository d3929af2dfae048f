using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// SIP installments due beside the transactions posted for them
    /// </summary>
    public class ReconcileSIPBL
    {
        DataLib dataLibrary = null;

        public ReconcileSIPBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Each installment of a SIPID due from FromDate to ToDate (the SIPDay of each month, or the month's
        /// last day where it has fewer days) with the transaction posted for it, Status 'Posted' or 'Missing'
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"WITH RECURSIVE Span AS (
                    SELECT SIPID, max(StartDate, COALESCE(@FromDate, StartDate)) AS FirstDate,
                    min(COALESCE(EndDate, '9999-12-31'), COALESCE(@ToDate, date('now'))) AS LastDate FROM SIP WHERE (@SIPID IS NULL OR SIPID = @SIPID)),
                Months (SIPID, Month) AS (
                    SELECT SIPID, date(FirstDate, 'start of month') FROM Span
                    UNION ALL SELECT m.SIPID, date(m.Month, '+1 month') FROM Months m JOIN Span s ON s.SIPID = m.SIPID WHERE date(m.Month, '+1 month') <= s.LastDate),
                Due AS (
                    SELECT m.SIPID, min(date(m.Month, '+' || (p.SIPDay - 1) || ' days'), date(m.Month, '+1 month', '-1 day')) AS DueDate
                    FROM Months m JOIN SIP p ON p.SIPID = m.SIPID)
                SELECT d.SIPID, p.FolioID, p.SchemeID, d.DueDate, p.Amount AS SIPAmount, t.TranID, t.Amount, t.Units,
                    CASE WHEN t.TranID IS NULL THEN 'Missing' ELSE 'Posted' END AS Status
                FROM Due d JOIN SIP p ON p.SIPID = d.SIPID JOIN Span s ON s.SIPID = d.SIPID
                LEFT JOIN Transactions t ON t.SourceType = 'SIP' AND t.SourceID = d.SIPID AND t.TranDate = d.DueDate AND t.IsReversed = 0
                WHERE d.DueDate BETWEEN s.FirstDate AND s.LastDate ORDER BY d.SIPID, d.DueDate", filterBy as IDictionary);
        }
    }
}
