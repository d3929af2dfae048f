/*
 * Lists SIPs with their folio, customer and scheme names, optionally filtered by customer, scheme
 * and status, and counts each SIP's posted installments.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// SIPs with their folio, customer, scheme and installments posted
    /// </summary>
    public class SIPBrowserBL
    {
        DataLib dataLibrary = null;

        public SIPBrowserBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// SIPs of a CustomerID, SchemeID and Status
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // Installments counts Transactions whose SourceType is 'SIP' and SourceID is the
            // SIPID, skipping reversed ones, so reversing an installment lowers the count; the
            // inner joins drop any SIP whose folio, customer or scheme row is absent.
            return dataLibrary.GetDataSet(@"SELECT p.SIPID, p.FolioID, f.FolioNo, f.CustomerID, c.CustomerName, p.SchemeID, s.SchemeName, p.Amount, p.SIPDay,
                p.StartDate, p.EndDate, p.Status, (SELECT COUNT(*) FROM Transactions t WHERE t.SourceType = 'SIP' AND t.SourceID = p.SIPID AND t.IsReversed = 0) AS Installments
                FROM SIP p JOIN Folio f ON f.FolioID = p.FolioID JOIN Customer c ON c.CustomerID = f.CustomerID JOIN Scheme s ON s.SchemeID = p.SchemeID
                WHERE (@CustomerID IS NULL OR f.CustomerID = @CustomerID) AND (@SchemeID IS NULL OR p.SchemeID = @SchemeID) AND (@Status IS NULL OR p.Status = @Status)
                ORDER BY c.CustomerName, p.SIPID", filterBy as IDictionary);
        }
    }
}
