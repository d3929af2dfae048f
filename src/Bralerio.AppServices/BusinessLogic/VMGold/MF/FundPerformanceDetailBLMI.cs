using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.Shared.Report;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Fund performance report
    /// </summary>
    public class FundPerformanceDetailBLMI
    {
        protected DataLib dataLibrary = null;

        public FundPerformanceDetailBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The latest performance row of each fund of a SchemeID or a Category, with the scheme name
        /// </summary>
        public virtual DataSet ProcessData(ProcessParameters processParameters)
        {
            return dataLibrary.GetDataSet(@"SELECT s.SchemeID, s.SchemeName, s.Category, p.AsOnDate, p.NAV, p.Return1M, p.Return3M, p.Return6M, p.Return1Y, p.Return3Y
                FROM FundPerformance p JOIN Scheme s ON s.SchemeID = p.SchemeID
                WHERE p.AsOnDate = (SELECT MAX(AsOnDate) FROM FundPerformance WHERE SchemeID = p.SchemeID)
                AND (@SchemeID IS NULL OR s.SchemeID = @SchemeID) AND (@Category IS NULL OR s.Category = @Category) ORDER BY s.SchemeName", processParameters);
        }

        /// <summary>
        /// methodName "FundPerformance": the data of ProcessData; "NAVHistory": the fund's NAV history
        /// </summary>
        public DataSet ProcessData(ProcessParameters processParameters, string methodName)
        {
            switch (methodName)
            {
                case "FundPerformance": return ProcessData(processParameters);
                case "NAVHistory": return new NAVHistoryBL(dataLibrary).GetDetailData(processParameters);
                default: throw new Bralerio.AppServices.Exception.Exception("Unknown method name: " + methodName);
            }
        }
    }
}
