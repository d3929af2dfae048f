using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Browser of transaction applications
    /// </summary>
    public class AppplicationBrowserBL
    {
        DataLib dataLibrary = null;

        public AppplicationBrowserBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Applications of a Branch and Status from FromDate to ToDate, with customer and scheme names
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT a.AppID, a.AppCode, a.Branch, a.AppType, a.AppDate, a.CustomerID, c.CustomerName, a.SchemeID, s.SchemeName, a.Amount, a.Status
                FROM Application a LEFT JOIN Customer c ON c.CustomerID = a.CustomerID LEFT JOIN Scheme s ON s.SchemeID = a.SchemeID
                WHERE (@Branch IS NULL OR a.Branch = @Branch) AND (@Status IS NULL OR a.Status = @Status)
                AND (@FromDate IS NULL OR a.AppDate >= @FromDate) AND (@ToDate IS NULL OR a.AppDate <= @ToDate) ORDER BY a.AppDate, a.AppCode", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores the status edits and deletions of the first table
        /// </summary>
        public bool SaveDeta(DataSet masterTable)
        {
            dataLibrary.SaveTable(masterTable.Tables[0], "Application");
            return true;
        }
    }
}
