using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// NAV change of the funds of a category between two dates
    /// </summary>
    public class NAVComparisonBLMI
    {
        DataLib dataLibrary = null;

        public NAVComparisonBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Per fund of the Category: the NAV on or before FromDate and ToDate, the Change and the ChangePercent
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT *, ToNAV - FromNAV AS Change, (ToNAV - FromNAV) * 100.0 / FromNAV AS ChangePercent
                FROM (SELECT s.SchemeID, s.SchemeName, s.Category,
                    (SELECT NAV FROM NAV n WHERE n.SchemeID = s.SchemeID AND n.NAVDate <= @FromDate ORDER BY n.NAVDate DESC LIMIT 1) AS FromNAV,
                    (SELECT NAV FROM NAV n WHERE n.SchemeID = s.SchemeID AND n.NAVDate <= @ToDate ORDER BY n.NAVDate DESC LIMIT 1) AS ToNAV
                    FROM Scheme s WHERE (@Category IS NULL OR s.Category = @Category))
                ORDER BY SchemeName", filterBy as IDictionary);
        }
    }
}
