using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// NAV history of a scheme
    /// </summary>
    public class NAVHistoryBL
    {
        DataLib dataLibrary = null;

        public NAVHistoryBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The scheme of SchemeID, and its NAVs from FromDate to ToDate in date order with the Change from the previous NAV
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT SchemeID, SchemeName, AMC, Category FROM Scheme WHERE SchemeID = @SchemeID;
                SELECT NAVDate, NAV, Change FROM (SELECT NAVDate, NAV, NAV - LAG(NAV) OVER (ORDER BY NAVDate) AS Change FROM NAV WHERE SchemeID = @SchemeID)
                WHERE (@FromDate IS NULL OR NAVDate >= @FromDate) AND (@ToDate IS NULL OR NAVDate <= @ToDate)
                ORDER BY NAVDate", filterBy as IDictionary);
        }
    }
}
