/*
 * Lists insurance products, optionally narrowed by insurer and plan type, each with a count of the
 * funds linked to it through ProductFund.
 */
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Insurance products
    /// </summary>
    public class ProductSnapshotBrowserBLMI
    {
        DataLib dataLibrary = null;

        public ProductSnapshotBrowserBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Products of an Insurer and PlanType, with their number of funds
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            // A null @Insurer or @PlanType drops that filter; the correlated COUNT gives 0 for a
            // product with no funds rather than dropping the product.
            return dataLibrary.GetDataTable(@"SELECT p.ProductID, p.ProductName, p.Insurer, p.PlanType,
                (SELECT COUNT(*) FROM ProductFund f WHERE f.ProductID = p.ProductID) AS Funds FROM Product p
                WHERE (@Insurer IS NULL OR p.Insurer = @Insurer) AND (@PlanType IS NULL OR p.PlanType = @PlanType)
                ORDER BY p.Insurer, p.ProductName", filterBy as IDictionary);
        }
    }
}
