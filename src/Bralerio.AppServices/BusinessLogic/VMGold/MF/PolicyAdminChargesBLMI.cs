using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Policy administration charges of the insurance products, per policy year
    /// </summary>
    public class PolicyAdminChargesBLMI
    {
        DataLib dataLibrary = null;

        public PolicyAdminChargesBLMI(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Admin charges of a ProductID by policy year
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT c.ChargeID, c.ProductID, p.ProductName, c.PolicyYear, c.ChargeAmount
                FROM PolicyAdminCharges c LEFT JOIN Product p ON p.ProductID = c.ProductID
                WHERE (@ProductID IS NULL OR c.ProductID = @ProductID) ORDER BY p.ProductName, c.PolicyYear", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores added, changed and deleted charges
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.SaveTable(masterTable, "PolicyAdminCharges");
            return true;
        }
    }
}
