using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Policyholders to write to about their premium due
    /// </summary>
    public class BulkEmailBLMI
    {
        DataLib dataLibrary = null;

        public BulkEmailBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Policyholders with an email address whose active policy's FUP date falls from FromDate to ToDate, with policy number and FUP date
        /// </summary>
        public DataTable GetDetailData(ProcessParameters processParameters)
        {
            return dataLibrary.GetDataTable(@"SELECT c.CustomerID, c.CustomerName, c.Email, p.PolicyID, p.PolicyNo, p.FUPDate, p.Premium
                FROM Policy p JOIN Customer c ON c.CustomerID = p.CustomerID
                WHERE p.Status = 'Active' AND TRIM(COALESCE(c.Email, '')) <> '' AND (@FromDate IS NULL OR p.FUPDate >= @FromDate)
                AND (@ToDate IS NULL OR p.FUPDate <= @ToDate) ORDER BY p.FUPDate, c.CustomerName, p.PolicyNo", processParameters);
        }
    }
}
