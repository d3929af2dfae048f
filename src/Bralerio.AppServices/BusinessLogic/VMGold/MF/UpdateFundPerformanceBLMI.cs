using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Point-to-point returns of funds, stored in FundPerformance
    /// </summary>
    public class UpdateFundPerformanceBLMI
    {
        DataLib dataLibrary = null;

        public UpdateFundPerformanceBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// For each row (SchemeID, AsOnDate): the NAV on or before AsOnDate and the returns in % against the NAVs
        /// on or before 1, 3, 6 months, 1 and 3 years earlier (NULL where there is none), replacing that day's row
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.ExecuteNonQuery(@"INSERT OR REPLACE INTO FundPerformance (SchemeID, AsOnDate, NAV, Return1M, Return3M, Return6M, Return1Y, Return3Y)
                SELECT @SchemeID, date(@AsOnDate), NAV, " + Return("-1 month") + ", " + Return("-3 months") + ", " + Return("-6 months") + ", "
                + Return("-1 year") + ", " + Return("-3 years") + " FROM (SELECT (" + NAVOn("") + ") AS NAV)", masterTable);
            return true;
        }

        static string NAVOn(string before)
        {
            return "SELECT NAV FROM NAV WHERE SchemeID = @SchemeID AND NAVDate <= date(@AsOnDate" + before + ") ORDER BY NAVDate DESC LIMIT 1";
        }

        static string Return(string period)
        {
            return "(NAV / (" + NAVOn(", '" + period + "', 'floor'") + ") - 1) * 100";
        }
    }
}
