using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Moves the first unpaid premium (FUP) date of policies whose premium was paid
    /// </summary>
    public class PolicyFUPDateBatchUpdateBLMI
    {
        DataLib dataLibrary = null;

        public PolicyFUPDateBatchUpdateBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Policies of a PolicyNo, CustomerID and Status, with customer name
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(Policies + @" AND (@PolicyNo IS NULL OR p.PolicyNo = @PolicyNo)
                AND (@CustomerID IS NULL OR p.CustomerID = @CustomerID) AND (@Status IS NULL OR p.Status = @Status)
                ORDER BY p.PolicyNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Policies whose FUP date falls from FromDate to ToDate
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(Policies + @" AND (@FromDate IS NULL OR p.FUPDate >= @FromDate)
                AND (@ToDate IS NULL OR p.FUPDate <= @ToDate) ORDER BY p.FUPDate, p.PolicyNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Moves the FUP date of each PolicyID on by its premium frequency (months)
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.ExecuteNonQuery(@"UPDATE Policy SET FUPDate = date(FUPDate, '+' || PremiumFrequency || ' months', 'floor')
                WHERE PolicyID = @PolicyID", masterTable);
            return true;
        }

        const string Policies = @"SELECT p.PolicyID, p.PolicyNo, p.CustomerID, c.CustomerName, p.ProductID, pr.ProductName,
            p.Premium, p.PremiumFrequency, p.SumAssured, p.FUPDate, p.Status
            FROM Policy p JOIN Customer c ON c.CustomerID = p.CustomerID LEFT JOIN Product pr ON pr.ProductID = p.ProductID WHERE 1 = 1";
    }
}
