using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Schemes side by side
    /// </summary>
    public class FundComparisionBL
    {
        DataLib dataLibrary = null;

        public FundComparisionBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// One row per scheme of SchemeIDs (a comma list, e.g. "1,3") with its latest NAV and its latest performance figures
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT s.SchemeID, s.SchemeName, s.AMC, s.Category, n.NAVDate, n.NAV,
                    p.AsOnDate, p.Return1M, p.Return3M, p.Return6M, p.Return1Y, p.Return3Y
                FROM Scheme s
                LEFT JOIN NAV n ON n.SchemeID = s.SchemeID AND n.NAVDate = (SELECT MAX(NAVDate) FROM NAV WHERE SchemeID = s.SchemeID)
                LEFT JOIN FundPerformance p ON p.SchemeID = s.SchemeID AND p.AsOnDate = (SELECT MAX(AsOnDate) FROM FundPerformance WHERE SchemeID = s.SchemeID)
                WHERE @SchemeIDs IS NULL OR instr(',' || replace(@SchemeIDs, ' ', '') || ',', ',' || s.SchemeID || ',') > 0
                ORDER BY s.SchemeName", filterBy as IDictionary);
        }
    }
}
