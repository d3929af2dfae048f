using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Mapping of folios to the goals of their customer
    /// </summary>
    public class FolioGoalMappingBL
    {
        DataLib dataLibrary = null;

        public FolioGoalMappingBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Mappings of a CustomerID with folio and goal names
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(Mappings, filterBy as IDictionary);
        }

        /// <summary>
        /// The customer's folios, goals and mappings, as three tables
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT FolioID, FolioNo, AMC FROM Folio WHERE (@CustomerID IS NULL OR CustomerID = @CustomerID) ORDER BY FolioNo;
                SELECT GoalID, GoalName, TargetAmount FROM Goal WHERE (@CustomerID IS NULL OR CustomerID = @CustomerID) ORDER BY GoalName; " + Mappings, filterBy as IDictionary);
        }

        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "FolioGoalMapping");
            return true;
        }

        /// <summary>
        /// Deletes one mapping; false where there was none
        /// </summary>
        public bool DeleteMaster(object mappID)
        {
            return dataLibrary.ExecuteNonQuery("DELETE FROM FolioGoalMapping WHERE MappID = @MappID", new Hashtable { { "MappID", mappID } }) > 0;
        }

        const string Mappings = @"SELECT m.MappID, m.FolioID, f.FolioNo, m.GoalID, g.GoalName, f.CustomerID
            FROM FolioGoalMapping m JOIN Folio f ON f.FolioID = m.FolioID JOIN Goal g ON g.GoalID = m.GoalID
            WHERE (@CustomerID IS NULL OR f.CustomerID = @CustomerID) ORDER BY g.GoalName, f.FolioNo";
    }
}
