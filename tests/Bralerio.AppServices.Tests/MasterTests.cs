/*
 * Exercises the master-data bridges: holidays, NAV entry, letterheads, MF forms, folio KYC,
 * folio-goal mapping, folio transfer, profit and loss settings, import logs and the
 * auto-transaction pending log. Most tests seed rows and fetch a table through GetData or
 * GetDetailData. They then change that table in place by adding rows, setting cells or calling
 * Delete, and pass it back to SaveData. A second read shows that added, changed and deleted rows
 * were each written, and how the lists are filtered and ordered.
 */
using System.Data;
using Bralerio.AppServices.IBridge.VMGold.MF;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class MasterTests
    {
        [Fact]
        public void HolidayBridgeSavesAndListsHolidaysInDateOrder()
        {
            var bridge = new HolidayBridge(New());
            var table = bridge.GetData(null);
            // The three holidays are added out of date order, and one falls in the year before.
            table.Rows.Add(null, "2026-12-25", "Christmas");
            table.Rows.Add(null, "2026-01-26", "Republic Day");
            table.Rows.Add(null, "2025-10-02", "Gandhi Jayanti");
            Assert.True(bridge.SaveData(table));

            // The year filter drops the earlier year's holiday, and the two left come back sorted
            // by date.
            var year = bridge.GetData(Filter("Year", 2026));
            Assert.Equal(new object[] { "2026-01-26", "2026-12-25" }, new[] { year.Rows[0]["HolidayDate"], year.Rows[1]["HolidayDate"] });
        }

        [Fact]
        public void HolidayBridgeStoresChangedAndDeletedRowsAndFiltersByDateRange()
        {
            var bridge = new HolidayBridgeMI(New("INSERT INTO Holiday (HolidayDate, Description) VALUES ('2026-03-04', 'Holi'), ('2026-08-15', 'Independence Day'), ('2026-10-20', 'Diwali')"));
            var table = bridge.GetData(null);
            Assert.Equal(3, table.Rows.Count);
            // Row 0 is changed and row 2 is marked Deleted, and one SaveData call writes both.
            table.Rows[0]["HolidayDate"] = "2026-03-03";
            table.Rows[2].Delete();
            bridge.SaveData(table);

            // This filter passes DateTime values where other tests pass strings; the range returns
            // the moved holiday and the middle one, since the deleted one is gone.
            var range = bridge.GetData(Filter("FromDate", new System.DateTime(2026, 3, 1), "ToDate", new System.DateTime(2026, 12, 31)));
            Assert.Equal(new object[] { "2026-03-03", "2026-08-15" }, new[] { range.Rows[0]["HolidayDate"], range.Rows[1]["HolidayDate"] });
            // With FromDate alone the range is open-ended; the moved holiday now lies a day before
            // it, so only one row remains.
            Assert.Single(bridge.GetData(Filter("FromDate", "2026-03-04")).Rows);
        }

        [Fact]
        public void NAVEntryBridgeReplacesTheNAVOfTheSameDay()
        {
            var dataLib = New("INSERT INTO Scheme (SchemeID, SchemeName) VALUES (1, 'Equity Fund')");
            var table = new DataTable();
            table.Columns.Add("SchemeID", typeof(int));
            table.Columns.Add("NAVDate", typeof(System.DateTime));
            table.Columns.Add("NAV", typeof(decimal));
            // Both rows are for scheme 1 on the same day; the later value must replace the earlier
            // one.
            table.Rows.Add(1, new System.DateTime(2026, 3, 2), 10.5m);
            table.Rows.Add(1, new System.DateTime(2026, 3, 2), 11.25m);
            Assert.True(new NAVEntryBridge(dataLib).SaveData(table));

            // The decimal 11.25 comes back as a double, and the DateTime column is stored in a
            // form that plain date text matches.
            Assert.Equal(11.25, dataLib.ExecuteScalar("SELECT NAV FROM NAV WHERE SchemeID = 1 AND NAVDate = '2026-03-02'"));
            // Only one row exists in total, so the two entries collapsed into one.
            Assert.Equal(1L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM NAV"));
        }
    
        [Fact]
        public void LetterHeadBridgeSavesAndFindsALetterhead()
        {
            var bridge = new LetterHeadBridge(New("INSERT INTO LetterHead (LetterHeadName) VALUES ('Head office')"));
            var table = bridge.GetData(null);
            // The null first cell leaves the ID to the store; the seeded letterhead has ID 1, so
            // the new one is found as 2.
            table.Rows.Add(null, "Pune branch", "FC Road", "020-5551234", "pune@example.com");
            bridge.SaveData(table);

            var found = bridge.GetData(Filter("LetterHeadID", 2));
            Assert.Equal("Pune branch", One(found)["LetterHeadName"]);
        }

        [Fact]
        public void MFFormsBridgeListsTheFormsOfAnAMCAndType()
        {
            var bridge = new MFFormsBridge(New("INSERT INTO MFForms (AMC, FormType, FormName) VALUES ('Axis', 'SIP', 'SIP mandate'), ('Axis', 'KYC', 'KYC form'), ('HDFC', 'SIP', 'SIP form')"));
            // Both filters together narrow the result to one form, while the form-type filter
            // alone spans two AMCs and finds two forms.
            Assert.Equal("SIP mandate", One(bridge.GetData(Filter("AMC", "Axis", "FormType", "SIP")))["FormName"]);
            Assert.Equal(2, bridge.GetData(Filter("FormType", "SIP")).Rows.Count);
        }

        /// <summary>
        /// Customer 1 owns folios 10 and 11, and customer 2 owns folio 20.
        /// </summary>
        const string Folios = "INSERT INTO Customer (CustomerID, CustomerName) VALUES (1, 'Asha'), (2, 'Ravi'); INSERT INTO Folio (FolioID, FolioNo, CustomerID) VALUES (10, 'F10', 1), (11, 'F11', 1), (20, 'F20', 2)";

        [Fact]
        public void FolioKYCBridgeGivesFoliosWithCustomerAndStoresKYC()
        {
            var bridge = new FolioKYCBridge(New(Folios));
            // The first table of the detail set lists customer 1's two folios, with the customer
            // name joined in.
            var folios = bridge.GetDetailData(Filter("CustomerID", 1)).Tables[0];
            Assert.Equal(2, folios.Rows.Count);
            Assert.Equal("Asha", folios.Rows[0]["CustomerName"]);
            // Only the second folio, ID 11, gets a KYC status and date, and it is read back alone
            // by FolioID.
            folios.Rows[1]["KYCStatus"] = "Verified";
            folios.Rows[1]["KYCDate"] = "2026-11-30";
            bridge.SaveData(folios);

            var folio = bridge.GetDetailData(Filter("FolioID", 11)).Tables[0].Rows[0];
            Assert.Equal(new object[] { "Verified", "2026-11-30" }, new[] { folio["KYCStatus"], folio["KYCDate"] });
        }

        [Fact]
        public void FolioGoalMappingBridgeMapsListsAndDeletes()
        {
            var bridge = new FolioGoalMappingBridge(New(Folios, "INSERT INTO Goal (GoalID, CustomerID, GoalName) VALUES (5, 1, 'Retirement'), (6, 2, 'House')"));
            // The detail set holds the customer's folios, goals and mappings as tables 0, 1 and 2;
            // only the mapping table is saved.
            var mappings = bridge.GetDetailData(Filter("CustomerID", 1)).Tables[2];
            // Maps folio 11 to goal 5, both of which belong to customer 1.
            mappings.Rows.Add(null, 11, null, 5);
            bridge.SaveData(mappings);

            var detail = bridge.GetDetailData(Filter("CustomerID", 1));
            // Customer 1 has two folios and one goal, while customer 2's goal 6 and folio 20 are
            // left out.
            Assert.Equal(new[] { 2, 1 }, new[] { detail.Tables[0].Rows.Count, detail.Tables[1].Rows.Count });
            var mapping = One(bridge.GetData(Filter("CustomerID", 1)));
            Assert.Equal(new object[] { "F11", "Retirement" }, new[] { mapping["FolioNo"], mapping["GoalName"] });
            // The first delete removes the mapping and returns true; the second finds nothing and
            // returns false.
            Assert.True(bridge.DeleteMaster(mapping["MappID"]));
            Assert.False(bridge.DeleteMaster(mapping["MappID"]));
        }

        [Fact]
        public void FolioTransferBridgeMovesFoliosToTheNewCustomer()
        {
            var db = New(Folios, "INSERT INTO Goal (GoalID, CustomerID, GoalName) VALUES (5, 1, 'Retirement'); INSERT INTO FolioGoalMapping (FolioID, GoalID) VALUES (10, 5), (11, 5)");
            var bridge = new FolioTransferBridge(db);
            var transfer = new DataTable();
            transfer.Columns.Add("FolioID", typeof(long));
            transfer.Columns.Add("ToCustomerID", typeof(long));
            // Moves folio 10 from customer 1 to customer 2.
            transfer.Rows.Add(10, 2);
            bridge.SaveData(transfer);

            var ravi = bridge.GetData(Filter("CustomerID", 2));
            // Customer 2 now owns both folios, listed by folio number.
            Assert.Equal(new object[] { "F10", "F20" }, new[] { ravi.Rows[0]["FolioNo"], ravi.Rows[1]["FolioNo"] });
            Assert.Equal("Ravi", bridge.GetData(Filter("FolioNo", "F10")).Rows[0]["CustomerName"]);
            var mappings = new FolioGoalMappingBridge(db);
            // Folio 10's mapping to customer 1's goal is dropped on transfer, so customer 1 keeps
            // only folio 11's mapping and customer 2 gets none.
            Assert.Equal("F11", ((DataRow)Assert.Single(mappings.GetData(Filter("CustomerID", 1)).Rows))["FolioNo"]);
            Assert.Empty(mappings.GetData(Filter("CustomerID", 2)).Rows);
        }

        [Fact]
        public void ProfitLossSettingBridgeStoresSettingsPerAssetClass()
        {
            var bridge = new ProfitLossSettingBridge(New("INSERT INTO ProfitLossSetting VALUES ('Equity', 365, 'FIFO')"));
            var settings = bridge.GetDetailData(null);
            // Changing AssetClass on the seeded row replaces it. Had the old row stayed, the name
            // Equity would sort between Debt and Equity Fund and fail the check below.
            settings.Tables[0].Rows[0]["AssetClass"] = "Equity Fund";
            settings.Tables[0].Rows[0]["LongTermDays"] = 366;
            settings.Tables[0].Rows.Add("Debt", 730, "Average");
            bridge.SaveData(settings);

            var saved = bridge.GetDetailData(null).Tables[0];
            // Settings come back sorted by asset class, with the day counts as longs.
            Assert.Equal(new object[] { "Debt", 730L, "Equity Fund", 366L }, new[] { saved.Rows[0][0], saved.Rows[0][1], saved.Rows[1][0], saved.Rows[1][1] });
        }

        /// <summary>
        /// There are three NAV imports (two for Gold, one for Silver) and one Transactions import
        /// for Gold; only the first is Done.
        /// </summary>
        const string Imports = "INSERT INTO ImportLog (ImportType, DBName, ImportDate, Status) VALUES ('NAV', 'Gold', '2026-12-01', 'Done'), ('NAV', 'Gold', '2026-12-03', 'Pending'), ('NAV', 'Silver', '2026-12-04', 'Pending'), ('Transactions', 'Gold', '2026-12-05', 'Pending')";

        [Fact]
        public void ImportLogBridgeGivesTheImportsOfATypeAndDatabaseNewestFirst()
        {
            // Both the type and the database must match; the Done import is included, and the
            // newest date comes first.
            var log = new ImportLogBridge(New(Imports)).GetImportLogData("NAV", "Gold");
            Assert.Equal(new object[] { "2026-12-03", "2026-12-01" }, new[] { log.Rows[0]["ImportDate"], log.Rows[1]["ImportDate"] });
        }

        [Fact]
        public void PendingImportLogBridgeCountsPendingImportsAndStoresStatus()
        {
            var bridge = new PendingImportLogBridge(New(Imports));
            // The second table counts pending imports per type across all databases: NAV 2 (Gold
            // and Silver) and Transactions 1; the Done row is not counted.
            var counts = bridge.GetDetailData(null).Tables[1];
            Assert.Equal(new object[] { "NAV", 2L, "Transactions", 1L }, new[] { counts.Rows[0][0], counts.Rows[0][1], counts.Rows[1][0], counts.Rows[1][1] });
            // The DBName filter returns only Gold's pending rows, of which there are two.
            var pending = bridge.GetData(Filter("DBName", "Gold"));
            Assert.Equal(2, pending.Rows.Count);
            // Once marked Done and saved, the NAV row drops out of the pending list, leaving only
            // the Transactions import.
            pending.Rows[0]["Status"] = "Done";
            bridge.SaveData(pending);

            Assert.Equal("Transactions", One(bridge.GetData(Filter("DBName", "Gold")))["ImportType"]);
        }

        [Fact]
        public void AutoTransactionPendingLogBridgeCountsReasonsAndStoresResolvedRows()
        {
            // Declared as IMiscellaneousBridge, so the calls below go through that interface.
            IMiscellaneousBridge bridge = new AutoTransactionPendingLogBridge(New(Folios,
                "INSERT INTO AutoTransactionPendingLog (FolioID, TranDate, Amount, Reason) VALUES (10, '2026-12-01', 500, 'NAV not available'), (10, '2026-12-02', 500, 'NAV not available'), (11, '2026-12-02', 900, 'Folio blocked')"));
            // Reasons are counted and sorted by name: one blocked-folio row and two missing-NAV
            // rows.
            var reasons = bridge.GetDetailData(null).Tables[1];
            Assert.Equal(new object[] { "Folio blocked", 1L, "NAV not available", 2L }, new[] { reasons.Rows[0][0], reasons.Rows[0][1], reasons.Rows[1][0], reasons.Rows[1][1] });
            var pending = bridge.GetData(Filter("Reason", "NAV not available"));
            // Both missing-NAV rows are for folio 10, whose number is joined in.
            Assert.Equal("F10", pending.Rows[0]["FolioNo"]);
            pending.Rows[0]["Status"] = "Resolved";
            pending.Rows[1].Delete();
            bridge.SaveData(pending);

            // One row was resolved and the other deleted in a single save; the unfiltered listing
            // shows neither, only the blocked-folio row.
            Assert.Equal("Folio blocked", One(bridge.GetData(null))["Reason"]);
        }
    }
}
