using System;
using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MF
{
    /// <summary>
    /// Brokerage rows of one type and direction, kept in numbered batches
    /// </summary>
    public abstract class BrokerageBatchBL
    {
        protected DataLib dataLibrary = null;
        readonly string brokerageType, direction, kind;

        protected BrokerageBatchBL(DataLib dataLib, string brokerageType, string direction)
        {
            this.dataLibrary = dataLib;
            this.brokerageType = brokerageType;
            this.direction = direction;
            kind = "BrokerageType = '" + brokerageType + "' AND Direction = '" + direction + "'";
        }

        /// <summary>
        /// The batches (of a BatchNo where given): BatchNo, Entries, TotalAmount
        /// </summary>
        protected DataTable Batches(object filterBy)
        {
            return dataLibrary.GetDataTable(@"SELECT BatchNo, COUNT(*) AS Entries, SUM(Amount) AS TotalAmount FROM Brokerage
                WHERE " + kind + " AND (@BatchNo IS NULL OR BatchNo = @BatchNo) GROUP BY BatchNo ORDER BY BatchNo", filterBy as IDictionary);
        }

        /// <summary>
        /// The rows of a BatchNo, or of the period FromDate-ToDate, with folio, scheme and sub-broker names
        /// </summary>
        protected DataSet BatchRows(object filterBy)
        {
            return dataLibrary.GetDataSet(@"SELECT BrokerageID, BrokerageType, Direction, BatchNo, b.FolioID, FolioNo, b.SchemeID, SchemeName,
                TranID, b.SubBrokerID, SubBrokerName, FromDate, ToDate, BaseAmount, Rate, Amount
                FROM Brokerage b LEFT JOIN Folio f ON f.FolioID = b.FolioID LEFT JOIN Scheme s ON s.SchemeID = b.SchemeID
                LEFT JOIN SubBroker sb ON sb.SubBrokerID = b.SubBrokerID
                WHERE " + kind + @" AND (@BatchNo IS NULL OR BatchNo = @BatchNo)
                AND (@FromDate IS NULL OR FromDate >= @FromDate) AND (@ToDate IS NULL OR ToDate <= @ToDate)
                ORDER BY BatchNo, BrokerageID", filterBy as IDictionary);
        }

        /// <summary>
        /// Stores the added, edited and deleted rows of the first table, in one transaction. A row without a
        /// BrokerageID is new: it gets this type and direction and, where it has no BatchNo, the one new batch number.
        /// </summary>
        protected bool Store(DataSet detailData)
        {
            DataTable table = detailData.Tables[0];
            foreach (string column in new[] { "BrokerageID", "BrokerageType", "Direction", "BatchNo" })
                if (!table.Columns.Contains(column)) table.Columns.Add(column, typeof(object));
            dataLibrary.InTransaction(() =>
            {
                object batchNo = dataLibrary.ExecuteScalar("SELECT IFNULL(MAX(BatchNo), 0) + 1 FROM Brokerage");
                foreach (DataRow row in table.Rows)
                {
                    if (row.RowState == DataRowState.Deleted) continue;
                    bool isNew = row["BrokerageID"] == DBNull.Value;
                    if (isNew && row.RowState != DataRowState.Added)
                    {
                        row.AcceptChanges();
                        row.SetAdded();
                    }
                    if (row.RowState == DataRowState.Unchanged) continue;
                    row["BrokerageType"] = brokerageType;
                    row["Direction"] = direction;
                    if (isNew && row["BatchNo"] == DBNull.Value) row["BatchNo"] = batchNo;
                }
                return dataLibrary.SaveTable(table, "Brokerage");
            });
            return true;
        }

        /// <summary>
        /// Deletes every row (of this type and direction) of each BatchNo of the table
        /// </summary>
        protected bool DeleteBatches(DataTable batches)
        {
            dataLibrary.ExecuteNonQuery("DELETE FROM Brokerage WHERE " + kind + " AND BatchNo = @BatchNo", batches);
            return true;
        }
    }
}
