/*
 * Wraps one SQLite connection. Queries come back as a DataSet or DataTable, their parameters are
 * found by scanning the query text for @names, and the changed rows of a DataTable are written
 * back by SaveTable. The connection and the open transaction are shared state: CreateCommand
 * attaches the transaction to every command, and InTransaction lets a call join a transaction its
 * caller opened. A database with no tables is filled from the embedded Schema.sql script.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace Bralerio.Shared.DataAccess
{
    /// <summary>
    /// Data access over one open SQLite connection (standing in for the product's SQL Server).
    /// A parameter @K of a query takes the value of key K of the parameter dictionary, NULL where it is missing.
    /// </summary>
    public class DataLib : IDisposable
    {
        SqliteConnection connection = null;
        /// <summary>
        /// This is null when no transaction is open. BeginTransaction sets it, and Commit and
        /// Rollback clear it.
        /// </summary>
        SqliteTransaction transaction = null;

        public DataLib(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
            // The schema script runs only when the database holds no tables, so an existing file
            // is opened as it is.
            if (Convert.ToInt64(ExecuteScalar("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table'")) == 0)
            {
                using (var reader = new StreamReader(typeof(DataLib).Assembly.GetManifestResourceStream("Schema.sql")))
                    ExecuteNonQuery(reader.ReadToEnd());
            }
        }

        SqliteCommand CreateCommand(string query, IDictionary parameters)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = query;
            // Microsoft.Data.Sqlite refuses a command whose Transaction is unset while the
            // connection has a transaction pending, so every command carries the current one.
            command.Transaction = transaction;
            // Each distinct @name becomes one parameter even when it is used twice, as in
            // "@FolioID IS NULL OR t.FolioID = @FolioID". Its value is the dictionary entry for
            // the name without "@", or NULL when there is none, so an absent filter key turns that
            // filter off.
            foreach (string name in Regex.Matches(query, @"@(\w+)").Select(m => m.Groups[1].Value).Distinct())
                command.Parameters.AddWithValue("@" + name, ToDbValue(parameters != null && parameters.Contains(name) ? parameters[name] : null));
            return command;
        }

        static object ToDbValue(object value)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            // Dates go in as yyyy-MM-dd text with the time dropped, so they compare as text with
            // stored dates and work in date() and julianday(). Decimals go in as double.
            if (value is DateTime date) return date.ToString("yyyy-MM-dd");
            if (value is decimal number) return (double)number;
            return value;
        }

        public DataTable GetDataTable(string query, IDictionary parameters = null)
        {
            DataSet dataSet = GetDataSet(query, parameters);
            DataTable table = dataSet.Tables[0];
            // The table is taken out of its DataSet so the caller can add it to another one.
            dataSet.Tables.Remove(table);
            return table;
        }

        /// <summary>
        /// One table per SELECT of the query; a column's type is that of its values
        /// </summary>
        public DataSet GetDataSet(string query, IDictionary parameters = null)
        {
            DataSet dataSet = new DataSet();
            using (SqliteCommand command = CreateCommand(query, parameters))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                do
                {
                    // A statement without a result set, such as a plain INSERT, gives no table,
                    // and continue still reaches NextResult.
                    if (reader.FieldCount == 0) continue;
                    List<object[]> rows = new List<object[]>();
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    DataTable table = dataSet.Tables.Add("Table" + (dataSet.Tables.Count == 0 ? "" : dataSet.Tables.Count.ToString()));
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A column's type comes from its non-null values. Values 1 and 2 give
                        // long; 1 and 2.5 mix long and double and give double; long with text
                        // gives object; a column with no values gives string.
                        List<Type> types = rows.Select(r => r[i]).Where(v => v != DBNull.Value).Select(v => v.GetType()).Distinct().ToList();
                        Type type = types.Count == 0 ? typeof(string) : types.Count == 1 ? types[0]
                            : types.All(t => t == typeof(long) || t == typeof(double)) ? typeof(double) : typeof(object);
                        table.Columns.Add(reader.GetName(i), type);
                    }
                    foreach (object[] values in rows) table.Rows.Add(values);
                    // Rows start out Unchanged, so SaveTable later writes only the rows the caller
                    // edits.
                    table.AcceptChanges();
                } while (reader.NextResult());
            }
            return dataSet;
        }

        public int ExecuteNonQuery(string query, IDictionary parameters = null)
        {
            using (SqliteCommand command = CreateCommand(query, parameters))
                return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Runs the query once for each row (but deleted ones) of the table, with the row's columns
        /// as its parameters, all in one transaction
        /// </summary>
        public int ExecuteNonQuery(string query, DataTable table)
        {
            // Deleted rows are left out because their current values cannot be read. Each column
            // feeds the parameter of the same name, parameters without a column bind NULL, and the
            // affected-row counts are summed.
            return InTransaction(() => table.Rows.Cast<DataRow>().Where(row => row.RowState != DataRowState.Deleted)
                .Sum(row => ExecuteNonQuery(query, table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => row[c]))));
        }

        public object ExecuteScalar(string query, IDictionary parameters = null)
        {
            using (SqliteCommand command = CreateCommand(query, parameters))
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Stores the changed rows of a table by the database table's key: added rows insert or replace,
        /// modified rows update (found by the key's original value), deleted rows delete, all in one transaction. Columns the database table lacks are passed over.
        /// </summary>
        public int SaveTable(DataTable table, string tableName)
        {
            // pk is the column's place in the primary key, and 0 for columns outside the key. Only
            // columns that both tables share are written.
            DataTable info = GetDataTable("SELECT name, pk FROM pragma_table_info(@Table) ORDER BY pk", new Hashtable { { "Table", tableName } });
            List<string> columns = info.Rows.Cast<DataRow>().Select(r => (string)r["name"]).Where(c => table.Columns.Contains(c)).ToList();
            List<string> keys = info.Rows.Cast<DataRow>().Where(r => (long)r["pk"] > 0).Select(r => (string)r["name"]).ToList();
            // Keys are matched through @_ parameters holding the original values, so a modified
            // row whose key was changed still finds its stored row. Param turns a column such as
            // "Folio No" into @Folio_No.
            string where = string.Join(" AND ", keys.Select(k => "\"" + k + "\" = @_" + Param(k)));
            return InTransaction(() =>
            {
                int count = 0;
                foreach (DataRow row in table.Rows)
                {
                    Dictionary<string, object> values = new Dictionary<string, object>();
                    DataRowVersion version = row.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
                    foreach (string column in columns) values[Param(column)] = row[column, version];
                    foreach (string key in keys.Where(k => row.RowState != DataRowState.Added && table.Columns.Contains(k))) values["_" + Param(key)] = row[key, DataRowVersion.Original];
                    if (row.RowState == DataRowState.Added)
                    {
                        // When a single key is left DBNull, it is left out of the INSERT, so the
                        // stored row gets the database's value for it rather than an explicit
                        // NULL. INSERT OR REPLACE makes an added row with an existing key replace
                        // the stored row.
                        List<string> set = columns.Where(c => !(keys.Count == 1 && keys[0] == c && row[c] == DBNull.Value)).ToList();
                        count += ExecuteNonQuery("INSERT OR REPLACE INTO \"" + tableName + "\" (" + string.Join(", ", set.Select(c => "\"" + c + "\""))
                            + ") VALUES (" + string.Join(", ", set.Select(c => "@" + Param(c))) + ")", values);
                    }
                    else if (row.RowState == DataRowState.Modified)
                        count += ExecuteNonQuery("UPDATE \"" + tableName + "\" SET " + string.Join(", ", columns.Select(c => "\"" + c + "\" = @" + Param(c)))
                            + " WHERE " + where, values);
                    else if (row.RowState == DataRowState.Deleted)
                        count += ExecuteNonQuery("DELETE FROM \"" + tableName + "\" WHERE " + where, values);
                }
                return count;
            });
        }

        /// <summary>
        /// Runs the work in a transaction of its own, or in the caller's where one is open
        /// </summary>
        public int InTransaction(Func<int> work)
        {
            // Only the call that opened the transaction commits or rolls it back. A call nested in
            // a caller's transaction lets failures propagate and leaves commit or rollback to the
            // caller.
            bool own = transaction == null;
            if (own) BeginTransaction();
            int count;
            try
            {
                count = work();
            }
            catch
            {
                if (own) RollbackTransaction();
                throw;
            }
            if (own) CommitTransaction();
            return count;
        }

        static string Param(string column)
        {
            return Regex.Replace(column, @"\W", "_");
        }

        public void BeginTransaction()
        {
            transaction = connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            transaction.Commit();
            transaction = null;
        }

        public void RollbackTransaction()
        {
            // This tolerates being called with no transaction open.
            if (transaction != null) transaction.Rollback();
            transaction = null;
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
