/*
 * Checks the insurance bridges against seeded data: product listing and snapshot, the two charge
 * tables, the batch move of FUP dates, policy alterations and the due list for bulk email. Each
 * test builds a database from SQL seed strings with New, reads through a bridge with a Filter, and
 * asserts on the returned rows. The saving tests first call GetData to get a table with the right
 * columns, then add or edit rows, call SaveData and read the result back.
 */
using System.Data;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Bralerio.Shared.Report;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class InsuranceTests
    {
        /// <summary>
        /// The two products come from different insurers, so the insurer filter below keeps only
        /// product 1.
        /// </summary>
        const string Products = "INSERT INTO Product VALUES (1, 'Wealth Plus', 'Acme', 'ULIP'), (2, 'Term Shield', 'Zen', 'Term')";
        /// <summary>
        /// After the policy number come customer, product, premium, a month count, sum assured, FUP
        /// date and status; the month count is how far saving moves the FUP date (12 and 3 in the
        /// FUP test). Customer 2's email is a single space.
        /// </summary>
        const string Policies = "INSERT INTO Customer (CustomerID, CustomerName, Email) VALUES (1, 'Asha', 'asha@x.in'), (2, 'Ravi', ' ');"
            + "INSERT INTO Policy VALUES (1, 'P-1', 1, 1, 5000, 12, 100000, '2026-04-10', 'Active'), (2, 'P-2', 2, 1, 900, 3, 50000, '2026-04-20', 'Active'),"
            + " (3, 'P-3', 1, 2, 700, 1, 20000, '2026-06-01', 'Active')";

        /// <summary>
        /// Fails the test unless the table holds exactly one row, so a call through One also checks
        /// that the filter excluded every other row.
        /// </summary>
        static DataRow One(DataTable table)
        {
            Assert.Equal(1, table.Rows.Count);
            return table.Rows[0];
        }

        [Fact]
        public void ProductBrowserListsAnInsurersProducts()
        {
            var rows = new ProductSnapshotBrowserBridgeMI(New(Products, "INSERT INTO ProductFund VALUES (1, 7), (1, 8)")).GetData(Filter("Insurer", "Acme"));
            // Product 1 has two ProductFund rows, so Funds is 2, returned as a long.
            Assert.Equal(new object[] { "Wealth Plus", 2L }, new[] { One(rows)["ProductName"], rows.Rows[0]["Funds"] });
        }

        [Fact]
        public void ProductSnapshotGivesLatestNAVAndCharges()
        {
            // Product 1 links schemes 7 and 8, and scheme 8 has no NAV or performance rows; the
            // ProductFund row of product 2 must not appear.
            var set = new ProductSnapshotBridgeMI(New(Products, "INSERT INTO Scheme (SchemeID, SchemeName) VALUES (7, 'Equity'), (8, 'Debt')",
                "INSERT INTO ProductFund VALUES (1, 7), (1, 8), (2, 8)", "INSERT INTO NAV VALUES (7, '2026-03-01', 10), (7, '2026-03-02', 11.5)",
                "INSERT INTO FundPerformance (SchemeID, AsOnDate, Return1Y) VALUES (7, '2026-01-31', 8), (7, '2026-02-28', 9.5)",
                "INSERT INTO PolicyAdminCharges VALUES (1, 1, 1, 60), (2, 2, 1, 30)", "INSERT INTO PremiumAllocationCharges VALUES (1, 1, 1, 5.5)"))
                .GetDetailData(Filter("ProductID", 1));
            Assert.Equal("Wealth Plus", One(set.Tables["Product"])["ProductName"]);
            var funds = set.Tables["ProductFund"].Rows;
            // Scheme 8 sorts first by name, and its NAV and return stay DBNull, so a fund with no
            // prices is still listed.
            Assert.Equal(new object[] { "Debt", System.DBNull.Value, System.DBNull.Value }, new[] { funds[0]["SchemeName"], funds[0]["NAV"], funds[0]["Return1Y"] });
            // Of scheme 7's two NAVs the later date wins (11.5 over 10), and of its two
            // performance rows the later one wins (9.5 over 8).
            Assert.Equal(new object[] { "Equity", "2026-03-02", 11.5, 9.5 }, new[] { funds[1]["SchemeName"], funds[1]["NAVDate"], funds[1]["NAV"], funds[1]["Return1Y"] });
            // Each charge table yields only product 1's row: 60, not product 2's 30.
            Assert.Equal(60.0, One(set.Tables["PolicyAdminCharges"])["ChargeAmount"]);
            Assert.Equal(5.5, One(set.Tables["PremiumAllocationCharges"])["ChargePercent"]);
        }

        [Fact]
        public void PolicyAdminChargesAreStoredAndListed()
        {
            var bridge = new PolicyAdminChargesBridgeMI(New(Products));
            // GetData(null) supplies a table with the bridge's column layout; the null cells in
            // the added rows are left empty.
            var table = bridge.GetData(null);
            table.Rows.Add(null, 1, null, 2, 80.0);
            table.Rows.Add(null, 1, null, 1, 60.0);
            Assert.True(bridge.SaveData(table));
            var rows = bridge.GetData(Filter("ProductID", 1)).Rows;
            // Rows were added with year 2 first, yet they come back ordered by policy year: year 1
            // at 60, then year 2 at 80.
            Assert.Equal(new object[] { 1L, 60.0, 2L, 80.0 }, new[] { rows[0]["PolicyYear"], rows[0]["ChargeAmount"], rows[1]["PolicyYear"], rows[1]["ChargeAmount"] });
        }

        [Fact]
        public void PremiumAllocationChargesAreStoredAndListed()
        {
            // The seeded charge row belongs to product 2, so the product 1 filter must return only
            // the row added here, with its product name joined in.
            var bridge = new PremiumAllocationChargesBridgeMI(New(Products, "INSERT INTO PremiumAllocationCharges VALUES (1, 2, 1, 3)"));
            var table = bridge.GetData(null);
            table.Rows.Add(null, 1, null, 1, 6.5);
            Assert.True(bridge.SaveData(table));
            var row = One(bridge.GetData(Filter("ProductID", 1)));
            Assert.Equal(new object[] { "Wealth Plus", 6.5 }, new[] { row["ProductName"], row["ChargePercent"] });
        }

        [Fact]
        public void FUPDateMovesOnByTheFrequency()
        {
            var db = New(Policies);
            var bridge = new PolicyFUPDateBatchUpdateBridgeMI(db);
            // The date range catches P-1 and P-2, while P-3 falls outside it; the second row
            // carries customer 2's name.
            DataTable due = bridge.GetDetailData(Filter("FromDate", "2026-04-01", "ToDate", "2026-04-30")).Tables[0];
            Assert.Equal(new object[] { "P-1", "P-2", "Ravi" }, new[] { due.Rows[0]["PolicyNo"], due.Rows[1]["PolicyNo"], due.Rows[1]["CustomerName"] });
            // Saving the due rows moves each FUP date on by its month count: 12 months for P-1, 3
            // months for P-2.
            Assert.True(bridge.SaveData(due));
            var policies = bridge.GetData(Filter("CustomerID", 1L)).Rows;
            // Customer 1 owns P-1 and P-3; P-3 was not in the due table, so its date is unchanged.
            Assert.Equal(new object[] { "2027-04-10", "2026-06-01" }, new[] { policies[0]["FUPDate"], policies[1]["FUPDate"] });
            // Policy 2 belongs to customer 2, so it is checked with a direct query rather than the
            // customer filter.
            Assert.Equal("2026-07-20", db.ExecuteScalar("SELECT FUPDate FROM Policy WHERE PolicyID = 2"));
        }

        [Fact]
        public void PolicyAlterationAppliesOnlyThePolicyFields()
        {
            var db = New(Policies);
            var bridge = new PolicyAlterationBridgeMI(db);
            // Copy gives a table that belongs to no DataSet, so it can be added to the new DataSet
            // below.
            var table = bridge.GetData(Filter("PolicyID", 1)).Copy();
            // Each alteration row names a field with its old and new value as text; the stored
            // premium comes back as the number 6500.5.
            table.Rows.Add(null, 1, null, null, "Premium", "5000", "6500.5");
            table.Rows.Add(null, 1, null, null, "Status", "Active", "Paid Up");
            // PolicyNo is not a field the alteration applies, so the policy keeps P-1, while the
            // row itself is still stored, as the count of 3 shows.
            table.Rows.Add(null, 1, null, null, "PolicyNo", "P-1", "X");
            var data = new DataSet();
            data.Tables.Add(table);
            Assert.True(bridge.SaveData(data));
            Assert.Equal(3, bridge.GetData(Filter("PolicyID", 1)).Rows.Count);
            var policy = db.GetDataTable("SELECT PolicyNo, Premium, Status, SumAssured FROM Policy WHERE PolicyID = 1").Rows[0];
            Assert.Equal(new object[] { "P-1", 6500.5, "Paid Up", 100000.0 }, policy.ItemArray);
        }

        [Fact]
        public void BulkEmailMIGivesPolicyholdersDue()
        {
            // Within the month, P-4 is excluded by its Paid Up status and P-2 because customer 2's
            // email is blank, leaving only P-1.
            var row = One(new BulkEmailBridgeMI(New(Policies, "INSERT INTO Policy VALUES (4, 'P-4', 1, 1, 100, 12, 1000, '2026-04-15', 'Paid Up')")).GetDetailData(new ProcessParameters { { "FromDate", "2026-04-01" }, { "ToDate", "2026-04-30" } }));
            Assert.Equal(new object[] { "Asha", "asha@x.in", "P-1", "2026-04-10" }, new[] { row["CustomerName"], row["Email"], row["PolicyNo"], row["FUPDate"] });
        }
    }
}
