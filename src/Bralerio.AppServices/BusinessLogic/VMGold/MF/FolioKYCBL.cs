using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// KYC status of folios
    /// </summary>
    public class FolioKYCBL
    {
        DataLib dataLibrary = null;

        public FolioKYCBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Folios of a CustomerID or a FolioID with their customer and KYC status
        /// </summary>
        public DataSet GetDetailData(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT f.FolioID, f.FolioNo, f.AMC, c.CustomerID, c.CustomerName, f.KYCStatus, f.KYCDate
                FROM Folio f JOIN Customer c ON c.CustomerID = f.CustomerID
                WHERE (@CustomerID IS NULL OR f.CustomerID = @CustomerID) AND (@FolioID IS NULL OR f.FolioID = @FolioID) ORDER BY f.FolioNo", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores the KYC status and date of each FolioID
        /// </summary>
        public bool SaveData(DataTable masterTable)
        {
            dataLibrary.ExecuteNonQuery("UPDATE Folio SET KYCStatus = @KYCStatus, KYCDate = @KYCDate WHERE FolioID = @FolioID", masterTable);
            return true;
        }
    }
}
