using System.Collections;
using System.Data;
using Bralerio.Shared.DataAccess;
using Xunit;

namespace Bralerio.AppServices.Tests
{
    /// <summary>
    /// An in-memory database holding the rows that a test enters
    /// </summary>
    static class TestDb
    {
        /// <summary>
        /// Each call makes a separate in-memory database, so tests share no rows. Inserts run in
        /// the order given.
        /// </summary>
        public static DataLib New(params string[] inserts)
        {
            DataLib dataLib = new DataLib("Data Source=:memory:");
            foreach (string insert in inserts) dataLib.ExecuteNonQuery(insert);
            return dataLib;
        }

        /// <summary>
        /// The one row of a table
        /// </summary>
        public static DataRow One(DataTable table)
        {
            Assert.Single(table.Rows);
            return table.Rows[0];
        }

        /// <summary>
        /// A filter from name, value pairs
        /// </summary>
        public static Hashtable Filter(params object[] pairs)
        {
            Hashtable filter = new Hashtable();
            // Pairs are name, value. An odd count throws on the missing value, and a repeated name
            // keeps the last value.
            for (int i = 0; i < pairs.Length; i += 2) filter[pairs[i]] = pairs[i + 1];
            return filter;
        }
    }
}
