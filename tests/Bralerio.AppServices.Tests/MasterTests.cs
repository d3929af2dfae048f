using System.Data;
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
            table.Rows.Add(null, "2026-12-25", "Christmas");
            table.Rows.Add(null, "2026-01-26", "Republic Day");
            table.Rows.Add(null, "2025-10-02", "Gandhi Jayanti");
            Assert.True(bridge.SaveData(table));

            var year = bridge.GetData(Filter("Year", 2026));
            Assert.Equal(new[] { "2026-01-26", "2026-12-25" }, new[] { year.Rows[0]["HolidayDate"], year.Rows[1]["HolidayDate"] });
        }

        [Fact]
        public void NAVEntryBridgeReplacesTheNAVOfTheSameDay()
        {
            var dataLib = New("INSERT INTO Scheme (SchemeID, SchemeName) VALUES (1, 'Equity Fund')");
            var table = new DataTable();
            table.Columns.Add("SchemeID", typeof(int));
            table.Columns.Add("NAVDate", typeof(System.DateTime));
            table.Columns.Add("NAV", typeof(decimal));
            table.Rows.Add(1, new System.DateTime(2026, 3, 2), 10.5m);
            table.Rows.Add(1, new System.DateTime(2026, 3, 2), 11.25m);
            Assert.True(new NAVEntryBridge(dataLib).SaveData(table));

            Assert.Equal(11.25, dataLib.ExecuteScalar("SELECT NAV FROM NAV WHERE SchemeID = 1 AND NAVDate = '2026-03-02'"));
            Assert.Equal(1L, dataLib.ExecuteScalar("SELECT COUNT(*) FROM NAV"));
        }
    }
}
