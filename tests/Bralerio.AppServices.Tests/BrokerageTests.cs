/*
 * Tests the brokerage bridges against a fresh test database, seeded through TestDb.New and
 * filtered through Filter. Each bridge is checked through the results of its GetData,
 * GetDetailData and SaveData calls. The shared Batches seed puts rows of every brokerage type and
 * direction into batch 1. A bridge that lists, edits or deletes rows outside its own type and
 * direction therefore fails the totals and counts. Two helpers run the same update and delete
 * scenario for each of the eight batch bridges.
 */
using System;
using System.Data;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class BrokerageTests
    {
        // Batch 1 holds two rows of each type and direction (and one special row)
        const string Batches = @"INSERT INTO Brokerage (BrokerageType, Direction, BatchNo, Amount) VALUES ('Trail', 'Receivable', 1, 10),
            ('Trail', 'Receivable', 1, 20), ('Trail', 'Payable', 1, 5), ('Trail', 'Payable', 1, 6), ('Upfront', 'Receivable', 1, 7),
            ('Upfront', 'Receivable', 1, 8), ('Upfront', 'Payable', 1, 3), ('Upfront', 'Payable', 1, 4), ('Special', 'Payable', 1, 9)";

        /// <summary>
        /// Copy gives a table that belongs to no DataSet, because adding a table already held by
        /// another DataSet throws. The DataSet overloads of SaveData then read this as their first
        /// table.
        /// </summary>
        static DataSet Set(DataTable table) { var set = new DataSet(); set.Tables.Add(table.Copy()); return set; }

        /// <summary>
        /// Gathers BatchNo, Entries and TotalAmount into one array so that a single Assert compares
        /// them. Counts come back as long, so the expected values are written as 1L and 2L.
        /// </summary>
        static object[] Batch(DataRow row) => new[] { row["BatchNo"], row["Entries"], row["TotalAmount"] };

        // Lists batch 1 (only rows of the bridge's type and direction), edits a row, deletes one and adds one (a new batch)
        static void UpdatesOwnBatch(Func<object, DataTable> getData, Func<object, DataSet> getDetailData, Func<DataSet, bool> saveData, double total)
        {
            // Batch 1 holds two rows of the bridge's own kind. For Trail Receivable the total is
            // 10 + 20 = 30.
            Assert.Equal(new object[] { 1L, 2L, total }, Batch(getData(null).Rows[0]));
            var detail = getDetailData(Filter("BatchNo", 1));
            var rows = detail.Tables[0].Rows;
            Assert.Equal(2, rows.Count);
            // The edit, the delete and the new row are all saved in one SaveData call.
            rows[0]["Amount"] = 100.0;
            rows[1].Delete();
            rows.Add()["Amount"] = 4.0;
            Assert.True(saveData(detail));

            var batches = getData(null);
            // After the save, batch 1 keeps only the edited row at 100. The added row of 4 is
            // stored as a new batch 2.
            Assert.Equal(new object[] { 1L, 1L, 100.0 }, Batch(batches.Rows[0]));
            Assert.Equal(new object[] { 2L, 1L, 4.0 }, Batch(batches.Rows[1]));
        }

        // Deletes batch 1 as listed: only the rows of the bridge's type and direction go
        static void DeletesOwnBatch(DataLib dataLib, Func<object, DataTable> getData, Func<DataTable, bool> saveData, double total)
        {
            var batches = getData(null);
            Assert.Equal(new object[] { 1L, 2L, total }, Batch(batches.Rows[0]));
            // Passes the listed batches table straight back, so the batch numbers it carries
            // decide what is deleted.
            Assert.True(saveData(batches));
            Assert.Equal(0, getData(null).Rows.Count);
            // 9 seeded rows minus the 2 of this bridge's kind leaves 7. The other kinds' rows in
            // batch 1 survive.
            Assert.Equal(7L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM Brokerage"));
        }

        [Fact]
        public void TrailBrokerageBridgeComputesAndStoresTrail()
        {
            // TrailRate is 1%. The NAV of 2026-02-02 and the purchase of 2026-02-05 fall after
            // ToDate and are ignored. The units held are therefore 100 - 20 = 80, valued at the
            // 2026-01-30 NAV of 36.5.
            var dataLib = New("INSERT INTO Scheme (SchemeID, SchemeName, TrailRate) VALUES (1, 'Equity', 1)",
                "INSERT INTO NAV VALUES (1, '2026-01-30', 36.5), (1, '2026-02-02', 50)",
                @"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units) VALUES (1, 1, '2026-01-05', 'Purchase', 3000, 100),
                    (1, 1, '2026-01-20', 'Redemption', -700, -20), (1, 1, '2026-02-05', 'Purchase', 2500, 50)",
                Batches);
            var bridge = new TrailBrokerageBridge(dataLib);
            // ToDate is passed as a DateTime and comes back in the row as the string "2026-01-31".
            var trail = bridge.GetDetailData(Filter("FromDate", "2026-01-01", "ToDate", new DateTime(2026, 1, 31)));
            // 80 units × 36.5 = 2920 × 1% × 31 days / 365
            Assert.Equal(new object[] { 1L, 1L, "2026-01-01", "2026-01-31", 2920.0, 1.0, 2.48 }, trail.Tables[0].Rows[0].ItemArray);
            Assert.True(bridge.SaveData(trail));

            // The seeded rows already use batch 1, so the saved trail is read back as batch 2.
            var row = bridge.GetData(Filter("BatchNo", 2)).Rows[0];
            Assert.Equal(new object[] { "Trail", "Receivable", 2L, 2.48 }, new[] { row["BrokerageType"], row["Direction"], row["BatchNo"], row["Amount"] });
        }

        [Fact]
        public void TrailReceivableBatchUpdateBridgeEditsItsBatches()
        {
            var bridge = new TrailReceivableBatchUpdateBridge(New(Batches));
            UpdatesOwnBatch(bridge.GetData, bridge.GetDetailData, bridge.SaveData, 30.0);
        }

        [Fact]
        public void TrailPayableBatchUpdateMBEditsItsBatches()
        {
            var bridge = new TrailPayableBatchUpdateMB(New(Batches));
            UpdatesOwnBatch(bridge.GetData, bridge.GetDetailData, bridge.SaveData, 11.0);
        }

        [Fact]
        public void UpfrontReceivableBatchUpdateMBEditsItsBatches()
        {
            var bridge = new UpfrontReceivableBatchUpdateMB(New(Batches));
            UpdatesOwnBatch(bridge.GetData, bridge.GetDetailData, bridge.SaveData, 15.0);
        }

        [Fact]
        public void UpfrontPayableBatchUpdateMBEditsItsBatches()
        {
            var bridge = new UpfrontPayableBatchUpdateMB(New(Batches));
            UpdatesOwnBatch(bridge.GetData, bridge.GetDetailData, bridge.SaveData, 7.0);
        }

        [Fact]
        public void TrailReceivableBatchDeleteBridgeDeletesItsBatches()
        {
            var dataLib = New(Batches);
            var bridge = new TrailReceivableBatchDeleteBridge(dataLib);
            // The receivable delete bridges take a DataSet, so the listed table is wrapped with
            // Set. The payable ones take the table directly.
            DeletesOwnBatch(dataLib, bridge.GetData, table => bridge.SaveData(Set(table)), 30.0);
        }

        [Fact]
        public void TrailPayableBatchDeleteMBDeletesItsBatches()
        {
            var dataLib = New(Batches);
            var bridge = new TrailPayableBatchDeleteMB(dataLib);
            DeletesOwnBatch(dataLib, bridge.GetData, bridge.SaveData, 11.0);
        }

        [Fact]
        public void UpfrontReceivableBatchDeleteMBDeletesItsBatches()
        {
            var dataLib = New(Batches);
            var bridge = new UpfrontReceivableBatchDeleteMB(dataLib);
            DeletesOwnBatch(dataLib, bridge.GetData, table => bridge.SaveData(Set(table)), 15.0);
        }

        [Fact]
        public void UpfrontPayableBatchDeleteMBDeletesItsBatches()
        {
            var dataLib = New(Batches);
            var bridge = new UpfrontPayableBatchDeleteMB(dataLib);
            DeletesOwnBatch(dataLib, bridge.GetData, bridge.SaveData, 7.0);
        }

        [Fact]
        public void UpfrontBrokerageBatchEditBridgeBatchesPurchases()
        {
            // UpfrontRate is 1.5%. TranID 4 already has an upfront receivable row and is skipped.
            // The payable row on TranID 1 does not exclude it. TranID 3 is a redemption and is
            // skipped, and TranID 5 falls after the period.
            var dataLib = New("INSERT INTO Scheme (SchemeID, SchemeName, UpfrontRate) VALUES (1, 'Equity', 1.5)",
                @"INSERT INTO Transactions (TranID, FolioID, SchemeID, TranDate, TranType, Amount) VALUES (1, 1, 1, '2026-03-10', 'Purchase', 10000),
                    (2, 1, 1, '2026-03-15', 'SIP', 2000), (3, 1, 1, '2026-03-16', 'Redemption', -5000), (4, 1, 1, '2026-03-17', 'Purchase', 4000),
                    (5, 1, 1, '2026-04-01', 'Purchase', 3000)",
                "INSERT INTO Brokerage (BrokerageType, Direction, BatchNo, TranID, Amount) VALUES ('Upfront', 'Receivable', 7, 4, 60), ('Upfront', 'Payable', 7, 1, 50)");
            var bridge = new UpfrontBrokerageBatchEditBridge(dataLib);
            var period = Filter("FromDate", "2026-03-01", "ToDate", "2026-03-31");
            var p = bridge.GetData(period).Rows;
            // 10000 × 1.5% = 150 and 2000 × 1.5% = 30.
            Assert.Equal(new object[] { 1L, 150.0, 2L, 30.0 }, new[] { p[0]["TranID"], p[0]["Amount"], p[1]["TranID"], p[1]["Amount"] });
            // Both purchases are saved as one new batch, numbered 8 because batch 7 exists. After
            // that the period lists nothing still unbatched.
            Assert.True(bridge.SaveData(Set(p[0].Table)));
            Assert.Equal(0, bridge.GetData(period).Rows.Count);

            var batch = bridge.GetDetailData(Filter("BatchNo", 8));
            Assert.Equal(2, batch.Tables[0].Rows.Count);
            // Changing an existing batch row and saving updates it in place rather than starting
            // another batch.
            batch.Tables[0].Rows[0]["Amount"] = 140.0;
            Assert.True(bridge.SaveData(batch));
            Assert.Equal(140.0, bridge.GetDetailData(Filter("BatchNo", 8)).Tables[0].Rows[0]["Amount"]);
        }

        [Fact]
        public void UpfrontBrokerageReconcillationMBRecordsReceivedAmounts()
        {
            var bridge = new UpfrontBrokerageReconcillationMB(New(Batches));
            var rows = bridge.GetData(Filter("BatchNo", 1)).Rows;
            Assert.Equal(new object[] { 7.0, 8.0 }, new[] { rows[0]["Expected"], rows[1]["Expected"] });
            // Only the first row gets a Received amount. The second row's Received stays null, so
            // the save leaves it unreconciled.
            rows[0]["Received"] = 5.5;
            Assert.True(bridge.SaveData(Set(rows[0].Table)));

            rows = bridge.GetData(Filter("IsReconciled", 1)).Rows;
            // Exactly one row is reconciled now. Its Difference is 7 - 5.5 = 1.5.
            Assert.Equal(new object[] { 1, 5.5, 1.5 }, new[] { rows.Count, rows[0]["Received"], rows[0]["Difference"] });
        }

        [Fact]
        public void SpecialBrokerageMBListsAndStoresSpecialRows()
        {
            var bridge = new SpecialBrokerageMB(New(Batches));
            var rows = bridge.GetData(null);
            // Of the nine seeded rows, only the Special one is listed.
            Assert.Equal(new object[] { 1, 9.0 }, new[] { rows.Rows.Count, rows.Rows[0]["Amount"] });
            var added = rows.Rows.Add();
            added["Direction"] = "Receivable";
            added["Amount"] = 25.0;
            // The added row sets only Direction and Amount, and is read back with BrokerageType
            // Special.
            Assert.True(bridge.SaveData(rows));

            rows = bridge.GetData(Filter("Direction", "Receivable"));
            Assert.Equal(new object[] { 1, "Special", 25.0 }, new[] { rows.Rows.Count, rows.Rows[0]["BrokerageType"], rows.Rows[0]["Amount"] });
        }

        [Fact]
        public void BrokerageVoucherBridgeTotalsPayablesPerSubBroker()
        {
            // Alpha's March payables are 100 + 50 = 150. Its February trail row of 70 and its
            // receivable row of 999 are left out. Beta gets its direct Special 30 plus the 20 on
            // folio 1, which belongs to SubBroker 2, for a total of 50.
            var bridge = new BrokerageVoucherBridge(New("INSERT INTO SubBroker (SubBrokerID, SubBrokerName) VALUES (1, 'Alpha'), (2, 'Beta')",
                "INSERT INTO Folio (FolioID, FolioNo, CustomerID, SubBrokerID) VALUES (1, 'F1', 1, 2)",
                @"INSERT INTO Brokerage (BrokerageType, Direction, SubBrokerID, FolioID, ToDate, Amount) VALUES ('Trail', 'Payable', 1, NULL, '2026-03-31', 100),
                    ('Upfront', 'Payable', 1, NULL, '2026-03-15', 50), ('Trail', 'Payable', 1, NULL, '2026-02-28', 70), ('Special', 'Payable', 2, NULL, '2026-03-10', 30),
                    ('Trail', 'Receivable', 1, NULL, '2026-03-31', 999), ('Upfront', 'Payable', NULL, 1, '2026-03-20', 20)"));
            var vouchers = bridge.GetData(Filter("FromDate", "2026-03-01", "ToDate", "2026-03-31"));
            Assert.Equal(new object[] { 1L, "Alpha", 2L, 150.0 }, vouchers.Rows[0].ItemArray);
            Assert.Equal(new object[] { 2L, "Beta", 2L, 50.0 }, vouchers.Rows[1].ItemArray);
        }
    }
}
