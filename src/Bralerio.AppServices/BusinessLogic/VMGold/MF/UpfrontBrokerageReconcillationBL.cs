using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Reconciliation of the upfront brokerage received with that expected
    /// </summary>
    public class UpfrontBrokerageReconcillationBL
    {
        DataLib dataLibrary = null;

        public UpfrontBrokerageReconcillationBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// Upfront receivable rows (of a BatchNo, FolioID, IsReconciled) with Expected, Received and
        /// Difference = Expected - Received (still due)
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT BrokerageID, BatchNo, b.FolioID, FolioNo, b.SchemeID, SchemeName, TranID, ToDate,
                Amount AS Expected, ReceivedAmount AS Received, Amount - IFNULL(ReceivedAmount, 0) AS Difference, IsReconciled
                FROM Brokerage b LEFT JOIN Folio f ON f.FolioID = b.FolioID LEFT JOIN Scheme s ON s.SchemeID = b.SchemeID
                WHERE BrokerageType = 'Upfront' AND Direction = 'Receivable' AND (@BatchNo IS NULL OR BatchNo = @BatchNo)
                AND (@FolioID IS NULL OR b.FolioID = @FolioID) AND (@IsReconciled IS NULL OR IsReconciled = @IsReconciled)
                ORDER BY BatchNo, BrokerageID", filterBy as IDictionary);
        }

        /// <summary>
        /// Records the Received amount of each row of the first table that carries one and marks it reconciled
        /// </summary>
        public bool SaveData(DataSet masterTable)
        {
            dataLibrary.ExecuteNonQuery(@"UPDATE Brokerage SET ReceivedAmount = @Received, IsReconciled = 1
                WHERE BrokerageID = @BrokerageID AND @Received IS NOT NULL AND BrokerageType = 'Upfront' AND Direction = 'Receivable'", masterTable.Tables[0]);
            return true;
        }
    }
}
