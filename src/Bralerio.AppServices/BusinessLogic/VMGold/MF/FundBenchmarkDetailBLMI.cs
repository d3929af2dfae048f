using System.Data;
using System.Linq;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Fund returns beside those of its benchmark index; method names as in FundPerformanceDetailBLMI
    /// </summary>
    public class FundBenchmarkDetailBLMI : FundPerformanceDetailBLMI
    {
        public FundBenchmarkDetailBLMI(DataLib dataLib) : base(dataLib) { }

        /// <summary>
        /// Per fund of a SchemeID: its latest returns, those of its benchmark (Scheme.BenchmarkID) on or before that day and the Differences
        /// </summary>
        public override DataSet ProcessData(ProcessParameters processParameters)
        {
            return dataLibrary.GetDataSet(@"SELECT s.SchemeID, s.SchemeName, p.AsOnDate, b.SchemeID AS BenchmarkID, b.SchemeName AS BenchmarkName, "
                + string.Join(", ", new[] { "1M", "3M", "6M", "1Y", "3Y" }.Select(x => "p.Return" + x + ", bp.Return" + x + " AS BenchmarkReturn" + x
                    + ", p.Return" + x + " - bp.Return" + x + " AS Difference" + x)) + @"
                FROM Scheme s JOIN Scheme b ON b.SchemeID = s.BenchmarkID
                JOIN FundPerformance p ON p.SchemeID = s.SchemeID AND p.AsOnDate = (SELECT MAX(AsOnDate) FROM FundPerformance WHERE SchemeID = s.SchemeID)
                LEFT JOIN FundPerformance bp ON bp.SchemeID = b.SchemeID
                    AND bp.AsOnDate = (SELECT MAX(AsOnDate) FROM FundPerformance WHERE SchemeID = b.SchemeID AND AsOnDate <= p.AsOnDate)
                WHERE @SchemeID IS NULL OR s.SchemeID = @SchemeID ORDER BY s.SchemeName", processParameters);
        }
    }
}
