using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Relationship activities of the RMs with their customers (Status 0 = open)
    /// </summary>
    public class MFRelActivityBL
    {
        DataLib dataLibrary = null;

        public MFRelActivityBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Adds an activity (no RelactID) or updates one; answers {"RelactID"}
        /// </summary>
        public Dictionary<string, object> SaveRelActivity(Dictionary<string, object> inputPara)
        {
            object relactID = dataLibrary.ExecuteScalar(@"INSERT INTO RelActivity (RelactID, RMID, CustomerID, ActivityDate, ActivityType, Description, Status)
                VALUES (NULLIF(NULLIF(@RelactID, ''), 0), @RMID, @CustomerID, @ActivityDate, @ActivityType, @Description, COALESCE(@Status, 0))
                ON CONFLICT (RelactID) DO UPDATE SET RMID = excluded.RMID, CustomerID = excluded.CustomerID, ActivityDate = excluded.ActivityDate,
                ActivityType = excluded.ActivityType, Description = excluded.Description, Status = COALESCE(@Status, Status)
                RETURNING RelactID", inputPara);
            return new Dictionary<string, object> { { "RelactID", relactID } };
        }

        /// <summary>
        /// The activity of a RelactID with its customer: {"RelActivity": table}
        /// </summary>
        public Dictionary<string, object> GetRelActivity(Dictionary<string, string> inputPara)
        {
            return new Dictionary<string, object> { { "RelActivity", dataLibrary.GetDataTable(Activities + " WHERE a.RelactID = @RelactID", inputPara) } };
        }

        public Dictionary<string, object> DeleteRelActivity(Dictionary<string, string> inputPara)
        {
            return new Dictionary<string, object> { { "Result", dataLibrary.ExecuteNonQuery("DELETE FROM RelActivity WHERE RelactID = @RelactID", inputPara) > 0 } };
        }

        /// <summary>
        /// The open activities of an RM (userid = RMID) by date, with customer name
        /// </summary>
        public DataTable GetRMActivity(object userid)
        {
            return dataLibrary.GetDataTable(Activities + " WHERE a.RMID = @RMID AND a.Status = 0 ORDER BY a.ActivityDate, a.RelactID",
                new Dictionary<string, object> { { "RMID", userid } });
        }

        /// <summary>
        /// Sets the Status of an activity (done or dismissed); true where a row changed
        /// </summary>
        public bool DismissActivity(object RelactID, int Status)
        {
            return dataLibrary.ExecuteNonQuery("UPDATE RelActivity SET Status = @Status WHERE RelactID = @RelactID",
                new Dictionary<string, object> { { "RelactID", RelactID }, { "Status", Status } }) > 0;
        }

        const string Activities = @"SELECT a.RelactID, a.RMID, a.CustomerID, c.CustomerName, a.ActivityDate, a.ActivityType, a.Description, a.Status
            FROM RelActivity a LEFT JOIN Customer c ON c.CustomerID = a.CustomerID";
    }
}
