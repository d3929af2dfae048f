using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Posting of the STP installments due on a day
    /// </summary>
    public class STPTransactionPostingBL
    {
        DataLib dataLibrary = null;

        public STPTransactionPostingBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The active STPs due on PostingDate and not yet posted, with both schemes' NAV that day (NULL where none),
        /// the units out of the source scheme (negative) and into the target scheme
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT p.STPID, p.FolioID, f.FolioNo, p.FromSchemeID, fs.SchemeName AS FromSchemeName, p.ToSchemeID, ts.SchemeName AS ToSchemeName,
                @PostingDate AS TranDate, p.Amount, o.NAV AS FromNAV, i.NAV AS ToNAV, -p.Amount / o.NAV AS OutUnits, p.Amount / i.NAV AS InUnits
                FROM STP p JOIN Folio f ON f.FolioID = p.FolioID JOIN Scheme fs ON fs.SchemeID = p.FromSchemeID JOIN Scheme ts ON ts.SchemeID = p.ToSchemeID
                LEFT JOIN NAV o ON o.SchemeID = p.FromSchemeID AND o.NAVDate = @PostingDate LEFT JOIN NAV i ON i.SchemeID = p.ToSchemeID AND i.NAVDate = @PostingDate
                WHERE " + SIPTransactionPostingBL.DueOn("p.STPDay") + @"
                AND NOT EXISTS (SELECT 1 FROM Transactions t WHERE t.SourceType = 'STP' AND t.SourceID = p.STPID AND t.TranDate = @PostingDate)
                ORDER BY f.FolioNo, p.STPID", filterBy as IDictionary);
        }

        /// <summary>
        /// Posts for each STPID and TranDate an 'STP Out' of the source scheme and an 'STP In' into the target scheme,
        /// each at its NAV that day, once per STP and day; an STP missing either NAV goes to the pending log instead
        /// </summary>
        public bool SaveData(DataSet detailData)
        {
            dataLibrary.ExecuteNonQuery(@"WITH Due AS (SELECT p.STPID, p.FolioID, p.FromSchemeID, p.ToSchemeID, p.Amount, o.NAV AS FromNAV, i.NAV AS ToNAV
                    FROM STP p JOIN NAV o ON o.SchemeID = p.FromSchemeID AND o.NAVDate = @TranDate JOIN NAV i ON i.SchemeID = p.ToSchemeID AND i.NAVDate = @TranDate
                    WHERE p.STPID = @STPID AND NOT EXISTS (SELECT 1 FROM Transactions t WHERE t.SourceType = 'STP' AND t.SourceID = p.STPID AND t.TranDate = @TranDate))
                INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units, NAV, SourceType, SourceID)
                SELECT FolioID, FromSchemeID, @TranDate, 'STP Out', -Amount, -Amount / FromNAV, FromNAV, 'STP', STPID FROM Due
                UNION ALL SELECT FolioID, ToSchemeID, @TranDate, 'STP In', Amount, Amount / ToNAV, ToNAV, 'STP', STPID FROM Due;
                WITH Missing AS (SELECT p.STPID, p.FolioID, CASE WHEN o.NAV IS NULL THEN p.FromSchemeID ELSE p.ToSchemeID END AS SchemeID, p.Amount
                    FROM STP p LEFT JOIN NAV o ON o.SchemeID = p.FromSchemeID AND o.NAVDate = @TranDate LEFT JOIN NAV i ON i.SchemeID = p.ToSchemeID AND i.NAVDate = @TranDate
                    WHERE p.STPID = @STPID AND (o.NAV IS NULL OR i.NAV IS NULL))
                INSERT INTO AutoTransactionPendingLog (FolioID, SchemeID, TranDate, TranType, Amount, Reason, SourceType, SourceID)
                SELECT FolioID, SchemeID, @TranDate, 'STP', Amount, 'NAV not available', 'STP', STPID FROM Missing m
                WHERE NOT EXISTS (SELECT 1 FROM AutoTransactionPendingLog l WHERE l.SourceType = 'STP' AND l.SourceID = m.STPID AND l.TranDate = @TranDate AND l.Status = 'Pending')", detailData.Tables[0]);
            return true;
        }
    }
}
