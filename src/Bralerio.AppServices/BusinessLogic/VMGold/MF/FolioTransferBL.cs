using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Transfer of folios to another customer
    /// </summary>
    public class FolioTransferBL
    {
        DataLib dataLibrary = null;

        public FolioTransferBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// A null or missing CustomerID or FolioNo filters nothing. A filterBy that is not an
        /// IDictionary is passed on as null.
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT f.FolioID, f.FolioNo, f.AMC, f.CustomerID, c.CustomerName FROM Folio f JOIN Customer c ON c.CustomerID = f.CustomerID
                WHERE (@CustomerID IS NULL OR f.CustomerID = @CustomerID) AND (@FolioNo IS NULL OR f.FolioNo = @FolioNo) ORDER BY f.FolioNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Moves each FolioID to its ToCustomerID; its mappings to goals of other customers are dropped
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            // Mappings to goals the new customer already owns are kept. Any other mapping would
            // point at another customer's goal after the move.
            dataLibrary.ExecuteNonQuery("DELETE FROM FolioGoalMapping WHERE FolioID = @FolioID AND GoalID NOT IN (SELECT GoalID FROM Goal WHERE CustomerID = @ToCustomerID); UPDATE Folio SET CustomerID = @ToCustomerID WHERE FolioID = @FolioID", masterTable);
            // Answers true whenever no exception is raised. The count of changed rows is not
            // checked.
            return true;
        }
    }
}
