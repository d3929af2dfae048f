using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Customers to send a bulk email to
    /// </summary>
    public class BulkEmailBL
    {
        DataLib dataLibrary = null;

        public BulkEmailBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Customers of a BranchID, RMID and CustomerType that have an email address
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT CustomerID, CustomerName, Email, BranchID, RMID, CustomerType FROM Customer
                WHERE trim(ifnull(Email, '')) <> '' AND (@BranchID IS NULL OR BranchID = @BranchID) AND (@RMID IS NULL OR RMID = @RMID)
                AND (@CustomerType IS NULL OR CustomerType = @CustomerType) ORDER BY CustomerName", filterBy as IDictionary);
        }
    }
}
