using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Premium allocation charges (% of premium) of the insurance products, per policy year
    /// </summary>
    public class PremiumAllocationChargesBLMI
    {
        DataLib dataLibrary = null;

        public PremiumAllocationChargesBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Allocation charges of a ProductID by policy year
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT c.ChargeID, c.ProductID, p.ProductName, c.PolicyYear, c.ChargePercent
                FROM PremiumAllocationCharges c LEFT JOIN Product p ON p.ProductID = c.ProductID
                WHERE (@ProductID IS NULL OR c.ProductID = @ProductID) ORDER BY p.ProductName, c.PolicyYear", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores added, changed and deleted charges
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "PremiumAllocationCharges");
            return true;
        }
    }
}
