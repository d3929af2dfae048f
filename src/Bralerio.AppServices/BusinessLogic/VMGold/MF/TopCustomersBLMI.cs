using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Customers ranked by holding value
    /// </summary>
    public class TopCustomersBLMI
    {
        DataLib dataLibrary = null;

        public TopCustomersBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The TopN customers (of a Branch, a BranchID) by HoldingValue = units held on AsOnDate × the NAV on or before it, largest first
        /// </summary>
        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            return dataLibrary.GetDataTable(@"SELECT c.CustomerID, c.CustomerName, c.BranchID,
                    SUM(h.Units * (SELECT NAV FROM NAV n WHERE n.SchemeID = h.SchemeID AND n.NAVDate <= @AsOnDate ORDER BY n.NAVDate DESC LIMIT 1)) AS HoldingValue
                FROM (SELECT FolioID, SchemeID, SUM(Units) AS Units FROM Transactions WHERE TranDate <= @AsOnDate GROUP BY FolioID, SchemeID) h
                JOIN Folio f ON f.FolioID = h.FolioID JOIN Customer c ON c.CustomerID = f.CustomerID
                WHERE @Branch IS NULL OR c.BranchID = @Branch
                GROUP BY c.CustomerID, c.CustomerName, c.BranchID ORDER BY HoldingValue DESC LIMIT ifnull(@TopN, -1)", processParameters);
        }
    }
}
