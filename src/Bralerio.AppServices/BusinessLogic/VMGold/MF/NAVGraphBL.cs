using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// NAV series of the schemes selected for a graph
    /// </summary>
    public class NAVGraphBL
    {
        DataLib dataLibrary = null;

        public NAVGraphBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The NAVs of every selection (a DataTable of SchemeID, FromDate, ToDate rows) as one table of SchemeID, SchemeName, NAVDate, NAV
        /// </summary>
        public DataTable GetData(object tempNAVGraphTable)
        {
            Hashtable parameters = new Hashtable();
            string selections = "SELECT NULL AS SchemeID, NULL AS FromDate, NULL AS ToDate WHERE 0";
            DataRowCollection rows = ((DataTable)tempNAVGraphTable).Rows;
            for (int i = 0; i < rows.Count; i++)
            {
                selections += " UNION ALL SELECT @SchemeID" + i + ", @FromDate" + i + ", @ToDate" + i;
                foreach (string column in new[] { "SchemeID", "FromDate", "ToDate" }) parameters[column + i] = rows[i][column];
            }
            return dataLibrary.GetDataTable(@"SELECT s.SchemeID, s.SchemeName, n.NAVDate, n.NAV FROM (" + selections + @") x
                JOIN Scheme s ON s.SchemeID = x.SchemeID JOIN NAV n ON n.SchemeID = x.SchemeID AND n.NAVDate BETWEEN date(x.FromDate) AND date(x.ToDate)
                ORDER BY s.SchemeName, s.SchemeID, n.NAVDate", parameters);
        }
    }
}
