/*
 * Reads an insurance product's snapshot in one call: four statements sharing @ProductID return the
 * product, its funds with their latest NAV and latest performance figures, its admin charges and
 * its allocation charges. The resulting tables are then renamed. With @ProductID null, every
 * product appears in each table.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Snapshot of an insurance product
    /// </summary>
    public class ProductSnapshotBLMI
    {
        DataLib dataLibrary = null;

        public ProductSnapshotBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// The product of a ProductID, its funds with latest NAV and performance, its admin charges
        /// and its premium allocation charges, as four tables
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            // The LEFT JOINs keep funds that have no NAV or no performance row, leaving those
            // columns NULL, and matching on the MAX date picks each scheme's latest row.
            DataSet snapshot = dataLibrary.GetDataSet(@"SELECT ProductID, ProductName, Insurer, PlanType FROM Product
                WHERE (@ProductID IS NULL OR ProductID = @ProductID) ORDER BY ProductID;
                SELECT pf.ProductID, s.SchemeID, s.SchemeName, s.Category, n.NAVDate, n.NAV,
                    fp.AsOnDate, fp.Return1M, fp.Return3M, fp.Return6M, fp.Return1Y, fp.Return3Y
                FROM ProductFund pf JOIN Scheme s ON s.SchemeID = pf.SchemeID
                LEFT JOIN NAV n ON n.SchemeID = s.SchemeID AND n.NAVDate = (SELECT MAX(NAVDate) FROM NAV WHERE SchemeID = s.SchemeID)
                LEFT JOIN FundPerformance fp ON fp.SchemeID = s.SchemeID
                    AND fp.AsOnDate = (SELECT MAX(AsOnDate) FROM FundPerformance WHERE SchemeID = s.SchemeID)
                WHERE (@ProductID IS NULL OR pf.ProductID = @ProductID) ORDER BY pf.ProductID, s.SchemeName;
                SELECT ChargeID, ProductID, PolicyYear, ChargeAmount FROM PolicyAdminCharges
                WHERE (@ProductID IS NULL OR ProductID = @ProductID) ORDER BY ProductID, PolicyYear;
                SELECT ChargeID, ProductID, PolicyYear, ChargePercent FROM PremiumAllocationCharges
                WHERE (@ProductID IS NULL OR ProductID = @ProductID) ORDER BY ProductID, PolicyYear", filterBy as IDictionary);
            string[] names = { "Product", "ProductFund", "PolicyAdminCharges", "PremiumAllocationCharges" };
            // Renaming relies on GetDataSet returning tables in statement order; the four names
            // match the four SELECTs in turn.
            for (int i = 0; i < names.Length; i++) snapshot.Tables[i].TableName = names[i];
            return snapshot;
        }
    }
}
