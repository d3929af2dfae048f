/*
 * Stores and reads rows of the Application table through DataLib, taking one dictionary of named
 * values per call. A new application gets its code from GetAutoAppCode before the INSERT, so its
 * number follows the codes already stored for that branch and type. An update keeps any field
 * whose value is null or missing.
 */
using System.Collections.Generic;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Transaction applications and their codes
    /// </summary>
    public class TransactionApplicationsBL
    {
        DataLib dataLibrary = null;

        public TransactionApplicationsBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Adds an application (no AppID; its AppCode from GetAutoAppCode) or updates one; answers its AppID and AppCode
        /// </summary>
        public Dictionary<string, object> SaveApplication(Dictionary<string, object> inputPara)
        {
            // Works on a copy, so the AppCode added for a new row does not change the caller's
            // dictionary.
            Dictionary<string, object> values = new Dictionary<string, object>(inputPara);
            object appID;
            // An application counts as new when AppID is absent, null, DBNull, empty or "0". Any
            // other value updates the row with that AppID.
            bool isNew = !values.TryGetValue("AppID", out appID) || appID == null || appID == System.DBNull.Value || appID.ToString() == "" || appID.ToString() == "0";
            if (isNew) values["AppCode"] = GetAutoAppCode(values["Branch"] as string, values["AppType"] as string);
            // Both statements return AppID and AppCode, so the answer comes from the one row
            // written. On update, each COALESCE keeps the stored value where the parameter is null
            // or its key is missing. A new row without a Status gets 'Pending'.
            DataRow saved = dataLibrary.GetDataTable(isNew ? @"INSERT INTO Application (AppCode, Branch, AppType, AppDate, CustomerID, SchemeID, Amount, Status)
                VALUES (@AppCode, @Branch, @AppType, @AppDate, @CustomerID, @SchemeID, @Amount, COALESCE(@Status, 'Pending')) RETURNING AppID, AppCode"
                : @"UPDATE Application SET Branch = COALESCE(@Branch, Branch), AppType = COALESCE(@AppType, AppType), AppDate = COALESCE(@AppDate, AppDate), CustomerID = COALESCE(@CustomerID, CustomerID),
                SchemeID = COALESCE(@SchemeID, SchemeID), Amount = COALESCE(@Amount, Amount), Status = COALESCE(@Status, Status) WHERE AppID = @AppID RETURNING AppID, AppCode", values).Rows[0];
            return new Dictionary<string, object> { { "AppID", saved["AppID"] }, { "AppCode", saved["AppCode"] } };
        }

        public Dictionary<string, object> GetApplication(Dictionary<string, string> inputPara)
        {
            return new Dictionary<string, object> { { "Application", dataLibrary.GetDataTable("SELECT * FROM Application WHERE AppID = @AppID", inputPara) } };
        }

        public Dictionary<string, object> DeleteApplication(Dictionary<string, string> inputPara)
        {
            // Result is true when at least one row was deleted, and false when no row had that
            // AppID.
            return new Dictionary<string, object> { { "Result", dataLibrary.ExecuteNonQuery("DELETE FROM Application WHERE AppID = @AppID", inputPara) > 0 } };
        }

        public Dictionary<string, object> UpdateApplicationStatus(Dictionary<string, string> inputPara)
        {
            // Result is true only when a row with that AppID existed and was updated.
            return new Dictionary<string, object> { { "Result", dataLibrary.ExecuteNonQuery("UPDATE Application SET Status = @Status WHERE AppID = @AppID", inputPara) > 0 } };
        }

        /// <summary>
        /// Branch/AppType/ and the next 5-digit number of that branch and type, e.g. MUM/SIP/00003
        /// </summary>
        public string GetAutoAppCode(string Branch, string AppType)
        {
            // The number is read from the text after "Branch/AppType/". For MUM and SIP it starts
            // at position 3 + 3 + 3 = 9, so MUM/SIP/00003 gives 3 and the answer is MUM/SIP/00004.
            // With no matching rows, MAX is NULL, COALESCE makes it 0, and the first code is
            // MUM/SIP/00001.
            return (string)dataLibrary.ExecuteScalar(@"SELECT @Branch || '/' || @AppType || '/' || printf('%05d', COALESCE(MAX(CAST(substr(AppCode, length(@Branch) + length(@AppType) + 3) AS INTEGER)), 0) + 1)
                FROM Application WHERE Branch = @Branch AND AppType = @AppType AND AppCode LIKE @Branch || '/' || @AppType || '/%'",
                new Dictionary<string, object> { { "Branch", Branch }, { "AppType", AppType } });
        }

        /// <summary>
        /// The applications of a Branch and Status from FromDate to ToDate, with customer and scheme names
        /// </summary>
        public Dictionary<string, object> GetExcelData(Dictionary<string, string> inputPara)
        {
            return new Dictionary<string, object> { { "Application", new AppplicationBrowserBL(dataLibrary).GetData(inputPara) } };
        }
    }
}
