/*
 * Saves two NAV rows and three holidays through their bridges, then prints the holidays read back
 * for 2026. One DataLib, opened on the file named by the first argument or example.db, serves both
 * bridges.
 */
using System;
using System.Collections;
using System.Data;
using Bralerio.AppServices.MediatorBridge.VMGold.MF;
using Bralerio.Shared.DataAccess;

// Enters a few NAVs and holidays through their bridges and reads the holidays back.
// Usage: dotnet run --project example [database file]
string file = args.Length > 0 ? args[0] : "example.db";
using DataLib dataLib = new DataLib("Data Source=" + file);

DataTable navs = new DataTable();
navs.Columns.Add("SchemeID", typeof(int));
navs.Columns.Add("NAVDate", typeof(DateTime));
navs.Columns.Add("NAV", typeof(decimal));
navs.Rows.Add(1, new DateTime(2026, 12, 1), 101.25m);
navs.Rows.Add(1, new DateTime(2026, 12, 2), 102.10m);
new NAVEntryBridge(dataLib).SaveData(navs);

HolidayBridge holidayBridge = new HolidayBridge(dataLib);
// Clone takes the read table's columns without its rows, so the added rows fit the shape the
// bridge returns.
DataTable holidays = holidayBridge.GetData(null).Clone();
holidays.Rows.Add(1, "2026-12-25", "Christmas");
holidays.Rows.Add(2, "2026-10-20", "Diwali");
holidays.Rows.Add(3, "2027-01-26", "Republic Day");
holidayBridge.SaveData(holidays);

Console.WriteLine("Holidays of 2026:");
foreach (DataRow row in holidayBridge.GetData(new Hashtable { { "Year", 2026 } }).Rows)
    Console.WriteLine("  " + row["HolidayDate"] + "  " + row["Description"]);
