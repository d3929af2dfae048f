/*
 * Tests for the transaction and application bridges, each run against a fresh in-memory database
 * built by TestDb.New from the Seed rows plus rows of its own. A test calls the bridge's GetData
 * or GetDetailData with a filter and checks the rows returned. Where it edits, deletes or posts,
 * it then calls SaveData (posting tests call it twice) and reads the tables back through the same
 * DataLib. The small helpers below turn the returned tables into arrays so a single Assert.Equal
 * can compare them.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class TransactionTests
    {
        /// <summary>
        /// Customer 1 owns folio 10 and customer 2 owns folio 20. TranID 2 is a redemption, so its
        /// Amount and Units are negative.
        /// </summary>
        const string Seed = @"INSERT INTO Customer (CustomerID, CustomerName) VALUES (1, 'Asha'), (2, 'Ravi');
            INSERT INTO Folio (FolioID, FolioNo, CustomerID) VALUES (10, 'F10', 1), (20, 'F20', 2);
            INSERT INTO Scheme (SchemeID, SchemeName) VALUES (1, 'Equity Fund'), (2, 'Debt');
            INSERT INTO Transactions (TranID, FolioID, SchemeID, TranDate, TranType, Amount, Units, NAV) VALUES
            (1, 10, 1, '2026-01-05', 'Purchase', 1000, 100, 10), (2, 10, 1, '2026-02-05', 'Redemption', -500, -40, 12.5), (3, 20, 2, '2026-02-06', 'Purchase', 300, 30, 10)";

        /// <summary>
        /// Builds the one-row table that a SaveData call takes as input. Columns.Add with no type
        /// gives string columns, so the values are stored as their string form.
        /// </summary>
        static DataTable Table(string columns, params object[] row)
        {
            var table = new DataTable();
            foreach (var c in columns.Split(',')) table.Columns.Add(c);
            table.Rows.Add(row);
            return table;
        }

        /// <summary>
        /// Returns the column's values in row order, so assertions on it depend on the order the
        /// bridge returns.
        /// </summary>
        static object[] Column(DataTable table, string column) => table.Rows.Cast<DataRow>().Select(r => r[column]).ToArray();

        /// <summary>
        /// Single throws unless the query returns exactly one row, which is how the posting tests
        /// check that a second SaveData added nothing.
        /// </summary>
        static object[] Row(DataLib dataLib, string query) => dataLib.GetDataTable(query).Rows.Cast<DataRow>().Single().ItemArray;

        /// <summary>
        /// Each column read calls Single, so the table must hold exactly one row.
        /// </summary>
        static object[] Values(DataTable table, params string[] columns) => columns.Select(c => table.Rows.Cast<DataRow>().Single()[c]).ToArray();

        [Fact]
        public void TransactionsBrowserListsAndStoresEdits()
        {
            var dataLib = New(Seed);
            var bridge = new TransactionsBrowserBridge(dataLib);
            // Only folio 10 belongs to customer 1, and only TranID 2 of that folio falls on or
            // after 2026-02-01.
            var found = bridge.GetDetailData(Filter("CustomerID", 1, "FromDate", "2026-02-01")).Tables[0];
            Assert.Equal(new object[] { 2L, "Asha", "Equity Fund", -40.0 }, Values(found, "TranID", "CustomerName", "SchemeName", "Units"));
            var all = bridge.GetDetailData(null);
            all.Tables[0].Rows[0]["Amount"] = 1200.0;
            // Rows[2] is TranID 3 in the returned order, so its deletion leaves the amounts of
            // TranIDs 1 and 2, with the first raised to 1200.
            all.Tables[0].Rows[2].Delete();
            bridge.SaveData(all);
            Assert.Equal(new object[] { 1200.0, -500.0 }, Column(dataLib.GetDataTable("SELECT Amount FROM Transactions"), "Amount"));
        }

        [Fact]
        public void TransactionTransferMovesToTheTargetFolio()
        {
            var bridge = new TransactionTransferMB(New(Seed));
            // Moves TranID 2 from folio 10 to folio 20, which already holds TranID 3.
            bridge.SaveData(Table("TranID,ToFolioID", 2, 20));
            Assert.Equal(new object[] { 2L, 3L }, Column(bridge.GetDetailData(Filter("FolioID", 20)).Tables[0], "TranID"));
        }

        [Fact]
        public void ReversalAddsTheNegatedRowOnce()
        {
            var dataLib = New(Seed);
            var bridge = new ReversalTransactionBridge(dataLib);
            bridge.SaveData(Table("TranID", 1));
            // The second save of the same TranID must not add a second reversal, or Row's Single
            // would throw.
            bridge.SaveData(Table("TranID", 1));
            // Amount and Units are negated, 1000 to -1000 and 100 to -100, while NAV stays 10 and
            // SourceID points back at TranID 1.
            Assert.Equal(new object[] { 10L, -1000.0, -100.0, 10.0, "Reversal", 1L }, Row(dataLib, "SELECT FolioID, Amount, Units, NAV, SourceType, SourceID FROM Transactions WHERE TranType = 'Reversal'"));
            // After the reversal, folio 10 is expected to list only TranID 2.
            Assert.Equal(new object[] { 2L }, Column(bridge.GetDetailData(Filter("FolioID", 10)).Tables[0], "TranID"));
        }

        [Fact]
        public void DuplicateTransactionsGroupsAlikeRowsAndDeletesTheChosen()
        {
            // TranID 4 matches TranID 1 on folio, date and amount, while TranID 5 differs in
            // amount and so stays outside the group.
            var dataLib = New(Seed, @"INSERT INTO Transactions (TranID, FolioID, SchemeID, TranDate, TranType, Amount) VALUES
            (4, 10, 1, '2026-01-05', 'Purchase', 1000), (5, 10, 1, '2026-01-05', 'Purchase', 2000)");
            var bridge = new DuplicateTransactionsBridge(dataLib);
            // One group of two alike rows is expected.
            Assert.Equal(new object[] { 10L, "2026-01-05", 1000.0, 2L }, Values(bridge.GetData(null), "FolioID", "TranDate", "Amount", "Transactions"));
            var detail = bridge.GetDetailData(null);
            Assert.Equal(new object[] { 1L, 4L }, Column(detail.Tables[0], "TranID"));
            // Rows[1] is TranID 4, and deleting it leaves no group of alike rows.
            detail.Tables[0].Rows[1].Delete();
            bridge.SaveData(detail);
            Assert.Empty(bridge.GetData(null).Rows);
        }

        // SIP 3 is due on the 6th; no NAV of scheme 2
        const string SIPs = @"INSERT INTO SIP (SIPID, FolioID, SchemeID, Amount, SIPDay, StartDate) VALUES
            (1, 10, 1, 1000, 5, '2026-01-01'), (2, 20, 2, 500, 5, '2026-01-01'), (3, 10, 1, 700, 6, '2026-01-01'), (4, 20, 2, 500, 5, '2026-01-01');
            INSERT INTO NAV (SchemeID, NAVDate, NAV) VALUES (1, '2026-03-05', 25)";

        [Fact]
        public void SIPBrowserCountsTheInstallmentsPosted()
        {
            // The third SIP 1 row has IsReversed = 1.
            var bridge = new SIPBrowserBridge(New(Seed, SIPs, @"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, SourceType, SourceID, IsReversed) VALUES
            (10, 1, '2026-01-05', 'SIP', 1000, 'SIP', 1, 0), (10, 1, '2026-02-05', 'SIP', 1000, 'SIP', 1, 0), (10, 1, '2026-03-05', 'SIP', 1000, 'SIP', 1, 1)"));
            var sips = bridge.GetDetailData(Filter("CustomerID", 1)).Tables[0];
            Assert.Equal(new object[] { 1L, 3L }, Column(sips, "SIPID"));
            // SIP 1 counts 2 installments because its reversed row is left out. SIP 3 has no
            // transactions and counts 0.
            Assert.Equal(new object[] { 2L, 0L }, Column(sips, "Installments"));
        }

        [Fact]
        public void ReconcileSIPSetsEachDueDateBesideItsTransaction()
        {
            // SIPDay 31 with a StartDate of 2026-01-10.
            var bridge = new ReconcileSIPBridge(New(Seed, "INSERT INTO SIP (SIPID, FolioID, SchemeID, Amount, SIPDay, StartDate) VALUES (7, 10, 1, 1000, 31, '2026-01-10')",
            @"INSERT INTO Transactions (TranID, FolioID, SchemeID, TranDate, TranType, Amount, SourceType, SourceID, IsReversed) VALUES (9, 10, 1, '2026-01-31', 'SIP', 1000, 'SIP', 7, 0),
            (10, 10, 1, '2026-02-28', 'SIP', 1000, 'SIP', 7, 1)"));
            var due = bridge.GetDetailData(Filter("SIPID", 7, "FromDate", "2025-12-01", "ToDate", "2026-03-31")).Tables[0];
            // Day 31 falls on the last day of a shorter month, so February's due date is the 28th.
            // No December date appears, because the SIP starts on 2026-01-10 even though FromDate
            // is earlier.
            Assert.Equal(new object[] { "2026-01-31", "2026-02-28", "2026-03-31" }, Column(due, "DueDate"));
            // TranID 10 is reversed, so February counts as Missing.
            Assert.Equal(new object[] { "Posted", "Missing", "Missing" }, Column(due, "Status"));
        }

        [Fact]
        public void SIPPostingPostsDueSIPsAtNAVOnceAndLogsThoseWithout()
        {
            var dataLib = New(Seed, SIPs);
            var bridge = new SIPTransactionPostingMB(dataLib);
            var due = bridge.GetDetailData(Filter("PostingDate", new System.DateTime(2026, 3, 5)));
            // SIPs 1, 2 and 4 fall due on the 5th, while SIP 3 falls due on the 6th. SIP 1 gets
            // 1000 / 25 = 40 units. Scheme 2 has no NAV, so SIPs 2 and 4 get no units.
            Assert.Equal(new object[] { 40.0, System.DBNull.Value, System.DBNull.Value }, Column(due.Tables[0], "Units"));
            bridge.SaveData(due);
            // A second save must post nothing again and log nothing again.
            bridge.SaveData(due);
            Assert.Equal(new object[] { "SIP", "2026-03-05", 1000.0, 40.0, 25.0, 1L }, Row(dataLib, "SELECT TranType, TranDate, Amount, Units, NAV, SourceID FROM Transactions WHERE SourceType = 'SIP'"));
            // Each SIP without a NAV gets one Pending row in the log.
            Assert.Equal(new object[] { "SIP 2 2 NAV not available Pending", "SIP 4 2 NAV not available Pending" }, Column(dataLib.GetDataTable("SELECT SourceType || ' ' || SourceID || ' ' || SchemeID || ' ' || Reason || ' ' || Status AS Logged FROM AutoTransactionPendingLog"), "Logged"));
            // The date is passed here as a string instead of a DateTime. SIP 1 no longer appears
            // once it has been posted.
            Assert.Equal(new object[] { 2L, 4L }, Column(bridge.GetDetailData(Filter("PostingDate", "2026-03-05")).Tables[0], "SIPID"));
        }

        [Fact]
        public void STPPostingPostsOutAndInAtEachSchemesNAVOnce()
        {
            var dataLib = New(Seed, "INSERT INTO STP (STPID, FolioID, FromSchemeID, ToSchemeID, Amount, STPDay, StartDate) VALUES (3, 10, 1, 2, 1000, 5, '2026-01-01')",
            "INSERT INTO NAV (SchemeID, NAVDate, NAV) VALUES (1, '2026-03-05', 20), (2, '2026-03-05', 10)");
            var bridge = new STPTransactionPostingMB(dataLib);
            var due = bridge.GetDetailData(Filter("PostingDate", "2026-03-05"));
            // With the scheme 1 NAV at 20, the 1000 out gives -1000 / 20 = -50 units. With the
            // scheme 2 NAV at 10, the 1000 in gives 1000 / 10 = 100 units.
            Assert.Equal(new object[] { -50.0, 100.0 }, Values(due.Tables[0], "OutUnits", "InUnits"));
            bridge.SaveData(due);
            bridge.SaveData(due);
            // ORDER BY Amount puts the negative STP Out row first.
            var posted = dataLib.GetDataTable("SELECT TranType || ' ' || SchemeID || ' ' || Amount || ' ' || Units AS Posted FROM Transactions WHERE SourceID = 3 ORDER BY Amount");
            Assert.Equal(new object[] { "STP Out 1 -1000.0 -50.0", "STP In 2 1000.0 100.0" }, Column(posted, "Posted"));
        }

        [Fact]
        public void DividendPostingPaysUnitsTimesRateOncePerFolio()
        {
            // The 2026-04-01 purchase in folio 10 comes after the record date 2026-03-31. Folio 20
            // buys and then redeems all 30 units of scheme 1.
            var dataLib = New(Seed, "INSERT INTO Dividend (DividendID, SchemeID, RecordDate, Rate) VALUES (1, 1, '2026-03-31', 2)",
                @"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units) VALUES (10, 1, '2026-04-01', 'Purchase', 500, 50),
            (20, 1, '2026-01-05', 'Purchase', 300, 30), (20, 1, '2026-02-05', 'Redemption', -300, -30)");
            var bridge = new DividendTransactionsPostingBridge(dataLib);
            var folios = bridge.GetDetailData(Filter("DividendID", 1));
            // Folio 10 holds 100 - 40 = 60 units on the record date, and 60 × 2 = 120. Folio 20
            // holds 0 units and is expected to be absent, since Values needs a single row.
            Assert.Equal(new object[] { 10L, 60.0, 120.0 }, Values(folios.Tables[0], "FolioID", "Units", "Dividend"));
            bridge.SaveData(folios);
            bridge.SaveData(folios);
            // The dividend is posted on the record date with 0 units, and only once despite two
            // saves.
            Assert.Equal(new object[] { 10L, "2026-03-31", 120.0, 0.0 }, Row(dataLib, "SELECT FolioID, TranDate, Amount, Units FROM Transactions WHERE TranType = 'Dividend'"));
        }

        [Fact]
        public void ApplicationsGetTheNextCodeOfBranchAndType()
        {
            // DEL/SIP/00007 belongs to another branch, so the MUM/SIP sequence continues from
            // 00001.
            var bridge = new TransactionApplicationsBridge(New(Seed, "INSERT INTO Application (AppCode, Branch, AppType) VALUES ('DEL/SIP/00007', 'DEL', 'SIP'), ('MUM/SIP/00001', 'MUM', 'SIP')"));
            var input = new Dictionary<string, object> { { "Branch", "MUM" }, { "AppType", "SIP" }, { "CustomerID", 1 }, { "SchemeID", 1 } };
            var saved = bridge.SaveApplication(input);
            Assert.Equal("MUM/SIP/00002", saved["AppCode"]);
            // Once 00002 has been saved, the next MUM/SIP code is 00003.
            Assert.Equal("MUM/SIP/00003", bridge.GetAutoAppCode("MUM", "SIP"));
            // The key passes AppID as a string.
            var key = new Dictionary<string, string> { { "AppID", saved["AppID"].ToString() }, { "Status", "Approved" } };
            Assert.True((bool)bridge.UpdateApplicationStatus(key)["Result"]);
            Assert.Equal(new object[] { "MUM/SIP/00002", "Asha", "Equity Fund" }, Values((DataTable)bridge.GetExcelData(key)["Application"], "AppCode", "CustomerName", "SchemeName"));
            input = new Dictionary<string, object> { { "AppID", saved["AppID"] }, { "Amount", 500 } };
            // Saving with an existing AppID updates that application and keeps its code.
            Assert.Equal("MUM/SIP/00002", bridge.SaveApplication(input)["AppCode"]);
            // The earlier Approved status and CustomerID survive an update that only sends Amount.
            Assert.Equal(new object[] { "Approved", 1L, 500.0 }, Values((DataTable)bridge.GetApplication(key)["Application"], "Status", "CustomerID", "Amount"));
            Assert.True((bool)bridge.DeleteApplication(key)["Result"]);
        }

        [Fact]
        public void ApplicationBrowserStoresEditsAndDeletions()
        {
            // The inserts set no Status, so each application starts with the Pending value the
            // last assertion expects.
            var dataLib = New(Seed, @"INSERT INTO Application (AppID, AppCode, Branch, AppType, AppDate, CustomerID) VALUES (1, 'MUM/SIP/00001', 'MUM', 'SIP', '2026-03-01', 1),
            (2, 'MUM/SIP/00002', 'MUM', 'SIP', '2026-03-02', 2), (3, 'DEL/SIP/00001', 'DEL', 'SIP', '2026-03-02', 2)");
            var bridge = new ApplicationBrowserMB(dataLib);
            // Only applications 1 and 2 are in branch MUM.
            var data = bridge.GetData(Filter("Branch", "MUM"));
            Assert.Equal(new object[] { "Asha", "Ravi" }, Column(data, "CustomerName"));
            data.Rows[0]["Status"] = "Approved";
            data.Rows[1].Delete();
            bridge.SaveData(new DataSet { Tables = { data } });
            // Application 2 is deleted. Application 3 remains Pending alongside the approved
            // application 1.
            Assert.Equal(new object[] { "Approved", "Pending" }, Column(dataLib.GetDataTable("SELECT Status FROM Application"), "Status"));
        }
    }
}
