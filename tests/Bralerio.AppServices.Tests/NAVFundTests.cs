/*
 * Tests the NAV and fund bridges over one shared scheme seed: the NAV calendar, history, graph and
 * comparison, and side-by-side fund comparison. It also covers batch scheme updates, computing and
 * listing fund performance, benchmark comparison, top customers by holding value and the bulk
 * email list. Each test adds NAV, performance, holiday or transaction rows and calls one bridge.
 * It then compares whole result columns, read out by Column, against values worked out from the
 * seed.
 */
using System;
using System.Data;
using System.Linq;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Bralerio.Shared.Report;
using Xunit;
using static Bralerio.AppServices.Tests.TestDb;

namespace Bralerio.AppServices.Tests
{
    public class NAVFundTests
    {
        /// <summary>
        /// Schemes 1 and 3 share an AMC, schemes 1 and 2 are in the Equity category, and scheme 9
        /// is the benchmark of scheme 1.
        /// </summary>
        const string Schemes = @"INSERT INTO Scheme (SchemeID, SchemeName, AMC, Category, BenchmarkID) VALUES (1, 'Alpha', 'AMC1', 'Equity', 9),
            (2, 'Beta', 'AMC2', 'Equity', NULL), (3, 'Gamma', 'AMC1', 'Debt', NULL), (9, 'Nifty', NULL, 'Index', NULL)";
        /// <summary>
        /// Stands for a missing database value in the expected arrays.
        /// </summary>
        static readonly object Null = DBNull.Value;

        /// <summary>
        /// Reads one column of every row, in row order, so a whole series is compared in one
        /// assertion.
        /// </summary>
        static object[] Column(DataTable table, string column) => table.Rows.Cast<DataRow>().Select(r => r[column]).ToArray();

        [Fact]
        public void NAVCalendarMarksWeekendsHolidaysAndWorkingDaysWithoutNAV()
        {
            var dataLib = New(Schemes, "INSERT INTO NAV VALUES (1, '2026-03-02', 10), (1, '2026-03-04', 10.2), (2, '2026-03-05', 20)",
                "INSERT INTO Holiday (HolidayDate) VALUES ('2026-03-03')");
            // The six-day range starts on a Saturday. Days 3 and 5 have NAVs for scheme 1, day 4
            // is a holiday, and day 6 has a NAV only for scheme 2.
            var data = new NAVCalendarMB(dataLib).GetDetailData(Filter("SchemeID", 1, "FromDate", "2026-02-28", "ToDate", "2026-03-05"));

            Assert.Equal(new object[] { Null, Null, 10.0, Null, 10.2, Null }, Column(data.Tables[0], "NAV"));
            // The weekend and holiday flags are longs, and a day can be neither yet still lack a
            // NAV.
            Assert.Equal(new object[] { 1L, 1L, 0L, 0L, 0L, 0L }, Column(data.Tables[0], "IsWeekend"));
            Assert.Equal(new object[] { 0L, 0L, 0L, 1L, 0L, 0L }, Column(data.Tables[0], "IsHoliday"));
            // The second table lists working days with no NAV for the scheme. Only day 6
            // qualifies, because weekends and the holiday are left out and scheme 2's NAV does not
            // count.
            Assert.Equal(new object[] { "2026-03-05" }, Column(data.Tables[1], "NAVDate"));
        }

        [Fact]
        public void NAVHistoryGivesTheChangeFromThePreviousNAV()
        {
            // The NAVs are inserted out of date order, and one lies after the range.
            var dataLib = New(Schemes, "INSERT INTO NAV VALUES (1, '2026-03-03', 11), (1, '2026-03-02', 10), (1, '2026-03-04', 10.5), (1, '2026-03-10', 12), (2, '2026-03-03', 50)");
            var data = new NAVHistoryBridgeMI(dataLib).GetDetailData(Filter("SchemeID", 1, "FromDate", "2026-03-03", "ToDate", "2026-03-04"));

            Assert.Equal("Alpha", data.Tables[0].Rows[0]["SchemeName"]);
            Assert.Equal(new object[] { 11.0, 10.5 }, Column(data.Tables[1], "NAV"));
            // Change is taken from the previous NAV even when that NAV falls before FromDate: 11 -
            // 10 = 1, then 10.5 - 11 = -0.5.
            Assert.Equal(new object[] { 1.0, -0.5 }, Column(data.Tables[1], "Change"));
            // Scheme 2 has a single NAV, so there is no previous value and Change is DBNull; no
            // date range is given here.
            Assert.Equal(new object[] { Null }, Column(new NAVHistoryBridgeMI(dataLib).GetDetailData(Filter("SchemeID", 2)).Tables[1], "Change"));
        }

        [Fact]
        public void NAVGraphGivesTheSeriesOfEverySelection()
        {
            var dataLib = New(Schemes, "INSERT INTO NAV VALUES (1, '2026-03-02', 10), (1, '2026-03-03', 11), (1, '2026-03-04', 12), (3, '2026-03-02', 20), (3, '2026-03-03', 21)");
            var selections = new DataTable();
            selections.Columns.Add("SchemeID", typeof(int));
            selections.Columns.Add("FromDate");
            selections.Columns.Add("ToDate");
            // Each selection row has its own scheme and range. Scheme 1 over its second and third
            // NAV days gives 11 and 12, and scheme 3 over a range ending on its first NAV day
            // gives only 20.
            selections.Rows.Add(1, "2026-03-03", "2026-03-04");
            selections.Rows.Add(3, "2026-03-01", "2026-03-02");
            var graph = new NAVGraphBridge(dataLib).GetData(selections);

            // The series follow the selection order, and each row is tagged with its scheme name.
            Assert.Equal(new object[] { "Alpha", "Alpha", "Gamma" }, Column(graph, "SchemeName"));
            Assert.Equal(new object[] { 11.0, 12.0, 20.0 }, Column(graph, "NAV"));
        }

        [Fact]
        public void NAVComparisonGivesTheChangeBetweenTheDates()
        {
            var dataLib = New(Schemes, @"INSERT INTO NAV VALUES (1, '2026-01-30', 10), (1, '2026-03-31', 12),
                (2, '2026-01-15', 40), (2, '2026-02-02', 45), (2, '2026-03-27', 30)");
            // Only schemes 1 and 2 are Equity. The start NAV is the last one on or before
            // FromDate, and the end NAV is the last one on or before ToDate.
            var table = new NAVComparisonBridgeMI(dataLib).GetDetailData(Filter("Category", "Equity", "FromDate", "2026-02-01", "ToDate", "2026-03-31")).Tables[0];

            Assert.Equal(new object[] { "Alpha", "Beta" }, Column(table, "SchemeName"));
            // Scheme 1 goes from 10 to 12, a change of 2 and 20%. Scheme 2 starts at 40, not the
            // 45 just after FromDate, and ends at 30, a change of -10 and -25%.
            Assert.Equal(new object[] { 2.0, -10.0 }, Column(table, "Change"));
            Assert.Equal(new object[] { 20.0, -25.0 }, Column(table, "ChangePercent"));
        }

        [Fact]
        public void FundComparisionSetsTheChosenSchemesSideBySide()
        {
            var dataLib = New(Schemes, "INSERT INTO NAV VALUES (1, '2026-03-30', 11), (1, '2026-03-31', 12), (3, '2026-03-27', 6)",
                "INSERT INTO FundPerformance (SchemeID, AsOnDate, Return1Y) VALUES (1, '2025-12-31', 5), (1, '2026-03-31', 8), (3, '2026-03-31', 4)");
            // SchemeIDs is one comma-separated string, with spaces allowed; scheme 2 is not asked
            // for and is left out.
            var table = new FundComparisionBridge(dataLib).GetDetailData(Filter("SchemeIDs", "1, 3")).Tables[0];

            Assert.Equal(new object[] { 1L, 3L }, Column(table, "SchemeID"));
            // Each scheme shows its latest NAV and latest performance row, so scheme 1 shows 12
            // rather than 11 and 8 rather than 5.
            Assert.Equal(new object[] { 12.0, 6.0 }, Column(table, "NAV"));
            Assert.Equal(new object[] { 8.0, 4.0 }, Column(table, "Return1Y"));
        }

        [Fact]
        public void FundBatchUpdateStoresTheChangedSchemes()
        {
            var dataLib = New(Schemes);
            var bridge = new FundBatchUpdateBridge(dataLib);
            // The AMC filter keeps schemes 1 and 3.
            var data = bridge.GetDetailData(Filter("AMC", "AMC1"));
            Assert.Equal(new object[] { "Alpha", "Gamma" }, Column(data.Tables[0], "SchemeName"));

            data.Tables[0].Rows[1]["TrailRate"] = 0.5;
            Assert.True(bridge.SaveData(data));
            // SUM skips NULLs, so a total of 0.5 shows that only the edited scheme got a nonzero
            // trail rate.
            Assert.Equal(0.5, dataLib.ExecuteScalar("SELECT SUM(TrailRate) FROM Scheme"));
        }

        [Fact]
        public void UpdateFundPerformanceComputesAndReplacesReturns()
        {
            // Scheme 1 has a NAV on the as-on day and at about one, three, six and twelve months
            // before it; the seeded performance row of all 1s must be replaced.
            var dataLib = New(Schemes, @"INSERT INTO NAV VALUES (1, '2026-03-31', 12), (1, '2026-03-02', 11), (1, '2026-02-27', 10),
                (1, '2025-12-31', 8), (1, '2025-09-30', 6), (1, '2025-03-31', 4)", "INSERT INTO FundPerformance VALUES (1, '2026-03-31', 1, 1, 1, 1, 1, 1)");
            var table = new DataTable();
            table.Columns.Add("SchemeID", typeof(int));
            table.Columns.Add("AsOnDate", typeof(DateTime));
            table.Rows.Add(1, new DateTime(2026, 3, 31));
            Assert.True(new UpdateFundPerformanceBridgeMI(dataLib).SaveData(table));

            var row = dataLib.GetDataTable("SELECT * FROM FundPerformance").Rows.Cast<DataRow>().Single();
            // Return3Y stays DBNull because no NAV lies three years back.
            Assert.Equal(new object[] { "2026-03-31", 12.0, Null }, new[] { row["AsOnDate"], row["NAV"], row["Return3Y"] });
            // Each return is (12 - earlier NAV) / earlier NAV × 100, where the earlier NAV is the
            // last one on or before the date that many months back. 1M uses 10 (the 11 comes after
            // that date) for 20, 3M uses 8 for 50, 6M uses 6 for 100, and 1Y uses 4 for 200.
            // Rounding to 9 places absorbs floating-point error.
            Assert.Equal(new[] { 20.0, 50.0, 100.0, 200.0 }, new[] { "Return1M", "Return3M", "Return6M", "Return1Y" }.Select(c => Math.Round((double)row[c], 9)));
        }

        [Fact]
        public void FundPerformanceDetailGivesTheLatestRowOfEachFund()
        {
            var dataLib = New(Schemes, "INSERT INTO FundPerformance (SchemeID, AsOnDate, Return1Y) VALUES (1, '2025-12-31', 5), (1, '2026-03-31', 8), (2, '2026-02-27', 7), (3, '2026-03-31', 4)");
            var bridge = new FundPerformanceDetailBridgeMI(dataLib);

            // Equity covers schemes 1 and 2, and each gives only its latest performance row, so
            // scheme 1 shows 8, not 5; Debt scheme 3 is excluded.
            var table = bridge.ProcessReportData(new ProcessParameters { ["Category"] = "Equity" }).Tables[0];
            Assert.Equal(new object[] { "2026-03-31", "2026-02-27" }, Column(table, "AsOnDate"));
            Assert.Equal(new object[] { 8.0, 7.0 }, Column(table, "Return1Y"));
            // The FundPerformance method name with a SchemeID gives scheme 1's latest row.
            Assert.Equal(8.0, bridge.ProcessReportDataEx(new ProcessParameters { ["SchemeID"] = 1 }, "FundPerformance").Tables[0].Rows[0]["Return1Y"]);
        }

        [Fact]
        public void FundPerformanceDetailRejectsAnUnknownMethodName()
        {
            var bridge = new FundPerformanceDetailBridgeMI(New());
            // An unknown method name raises the project's own Exception type, named in full to set
            // it apart from System.Exception.
            Assert.Throws<Bralerio.AppServices.Exception.Exception>(() => bridge.ProcessReportDataEx(new ProcessParameters(), "Dividends"));
        }

        [Fact]
        public void FundBenchmarkDetailSetsReturnsBesideTheBenchmarks()
        {
            // Scheme 1 has one performance row, and benchmark 9 has three, dated before, on and
            // after that row's date.
            var dataLib = New(Schemes, "INSERT INTO FundPerformance (SchemeID, AsOnDate, Return1M, Return1Y) VALUES (1, '2026-03-31', 2, 12), (9, '2026-02-27', 1, 11), (9, '2026-03-31', 1.5, 10), (9, '2026-04-30', 9, 9)");
            IProcessReportDataEx bridge = new FundBenchmarkDetailBridgeMI(dataLib);
            // Called through IProcessReportDataEx.
            var row = bridge.ProcessReportDataEx(new ProcessParameters { ["SchemeID"] = 1 }, "FundPerformance").Tables[0].Rows.Cast<DataRow>().Single();

            // The benchmark row used is the one at the fund's as-on date, not the latest, giving
            // 1.5 and 10. Differences are fund minus benchmark: 2 - 1.5 = 0.5 and 12 - 10 = 2.
            Assert.Equal(new object[] { "Nifty", 1.5, 0.5, 10.0, 2.0 },
                new[] { row["BenchmarkName"], row["BenchmarkReturn1M"], row["Difference1M"], row["BenchmarkReturn1Y"], row["Difference1Y"] });
        }

        [Fact]
        public void TopCustomersRanksByHoldingValue()
        {
            var dataLib = New(Schemes, "INSERT INTO Customer (CustomerID, CustomerName, BranchID) VALUES (1, 'Asha', 1), (2, 'Bala', 1), (3, 'Chitra', 1), (4, 'Dev', 2)",
                "INSERT INTO Folio (FolioID, FolioNo, CustomerID) VALUES (1, 'F1', 1), (2, 'F2', 2), (3, 'F3', 2), (4, 'F4', 3), (5, 'F5', 4)",
                "INSERT INTO NAV VALUES (1, '2026-03-30', 10), (1, '2026-04-02', 50), (3, '2026-03-31', 20)",
                @"INSERT INTO Transactions (FolioID, SchemeID, TranDate, TranType, Amount, Units) VALUES (1, 1, '2026-01-05', 'Purchase', 1000, 100),
                (1, 1, '2026-02-05', 'Redemption', -400, -40), (2, 1, '2026-01-05', 'Purchase', 300, 30), (3, 3, '2026-01-05', 'Purchase', 400, 20),
                (4, 1, '2026-01-05', 'Purchase', 500, 50), (4, 1, '2026-04-01', 'Purchase', 5000, 500), (5, 1, '2026-01-05', 'Purchase', 9000, 900)");
            // Holding value is net units bought by the as-on date times the last NAV on or before
            // it: 10 for scheme 1 (not the later 50) and 20 for scheme 3. In branch 1, customer 1
            // holds (100 - 40) × 10 = 600, customer 2 holds 30 × 10 + 20 × 20 = 700, and customer
            // 3 holds 50 × 10 = 500, since its later purchase is ignored. Customer 4 is in branch
            // 2, and TopN 2 keeps 700 and 600.
            var table = new TopCustomersBridgeMI(dataLib).GetDetailData(new ProcessParameters { ["TopN"] = 2, ["AsOnDate"] = new DateTime(2026, 3, 31), ["Branch"] = 1 });

            Assert.Equal(new object[] { "Bala", "Asha" }, Column(table, "CustomerName"));
            Assert.Equal(new object[] { 700.0, 600.0 }, Column(table, "HoldingValue"));
        }

        [Fact]
        public void BulkEmailGivesTheCustomersWithAnEmail()
        {
            // In branch 1, customer 2's email is a space and customer 3's is NULL, so only
            // customers 1 and 5 qualify; customer 4 is in another branch.
            var dataLib = New("INSERT INTO Customer (CustomerID, CustomerName, BranchID, Email) VALUES (1, 'Asha', 1, 'asha@x.in'), (2, 'Bala', 1, ' '), (3, 'Chitra', 1, NULL), (4, 'Dev', 2, 'dev@x.in'), (5, 'Esha', 1, 'esha@x.in')");
            var table = new BulkEmailBridge(dataLib).GetDetailData(Filter("BranchID", 1)).Tables[0];

            Assert.Equal(new object[] { "asha@x.in", "esha@x.in" }, Column(table, "Email"));
        }
    }
}
