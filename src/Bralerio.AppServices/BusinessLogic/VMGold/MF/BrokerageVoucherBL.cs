using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Vouchers of the brokerage payable to sub-brokers
    /// </summary>
    public class BrokerageVoucherBL
    {
        DataLib dataLibrary = null;

        public BrokerageVoucherBL(DataLib dataLib)
        {
            this.dataLibrary = dataLib;
        }

        /// <summary>
        /// One line per sub-broker (of a SubBrokerID): its payable rows whose ToDate falls from FromDate to ToDate,
        /// their number and total. A row without a SubBrokerID is its folio's sub-broker's.
        /// </summary>
        public DataTable GetData(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT sb.SubBrokerID, sb.SubBrokerName, COUNT(*) AS Entries, SUM(b.Amount) AS TotalAmount
                FROM Brokerage b LEFT JOIN Folio f ON f.FolioID = b.FolioID
                JOIN SubBroker sb ON sb.SubBrokerID = IFNULL(b.SubBrokerID, f.SubBrokerID)
                WHERE b.Direction = 'Payable' AND (@SubBrokerID IS NULL OR sb.SubBrokerID = @SubBrokerID)
                AND (@FromDate IS NULL OR b.ToDate >= @FromDate) AND (@ToDate IS NULL OR b.ToDate <= @ToDate)
                GROUP BY sb.SubBrokerID ORDER BY sb.SubBrokerName", filterBy as IDictionary);
        }
    }
}
