// Stand-in for System.Data.OleDb.OleDbConnection (Mono's own throws NotImplementedException; this
// file is compiled into the program and wins over it). Two kinds of source, as the Access and
// Excel connection strings give them:
// - Access (Jet/ACE provider): "Data Source" names a SQLite database file that plays the .mdb/.accdb.
// - Excel ("Extended Properties=Excel ..."): the workbook is read with ExcelDataReader into an
//   in-memory SQLite database, one table per sheet named "<sheet>$" (queried as [Sheet1$]); with
//   HDR=Yes (the default) the first used row gives the column names, blank ones become F1, F2...
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>
    /// Unlike the real OleDbConnection, which goes through an installed OLE DB provider, Open here
    /// loads the named file into SQLite: either an existing SQLite file or an in-memory copy of the
    /// Excel workbook, which OleDbCommand then queries.
    /// </summary>
    internal class OleDbConnection : IDisposable
    {
        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal SQLiteConnection Database { get; private set; }

        public void Open()
        {
            if (Database != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }

            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
            // Only the data source and extended properties are read, and any Provider keyword is
            // ignored. The real class needs that keyword to choose the OLE DB provider.
            var source = Value(builder, "data source");
            var extended = Value(builder, "extended properties");
            if (Path.DirectorySeparatorChar == '/')
            {
                source = source.Replace('\\', '/');
            }

            if (source.Length == 0 || !File.Exists(source))
            {
                throw new FileNotFoundException("Could not find file '" + source + "'.", source);
            }

            if (extended.StartsWith("Excel", StringComparison.OrdinalIgnoreCase))
            {
                var header = !extended.Replace(" ", string.Empty).ToUpperInvariant().Contains("HDR=NO");
                // Writes through this connection change only the in-memory copy and never reach
                // the workbook. The Jet/ACE Excel driver can insert and update rows in the file
                // itself.
                var connection = new SQLiteConnection("Data Source=:memory:");
                connection.Open();
                try
                {
                    LoadWorkbook(source, header, connection);
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }
                Database = connection;
            }
            else
            {
                var connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = source, FailIfMissing = true }.ToString());
                try
                {
                    // Reading the schema proves the file is a database, not just any file.
                    connection.Open();
                    using (var check = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master", connection))
                    {
                        check.ExecuteScalar();
                    }
                }
                catch
                {
                    connection.Dispose();
                    throw;
                }
                Database = connection;
            }
        }

        public void Close()
        {
            if (Database != null)
            {
                Database.Dispose();
                Database = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        private static string Value(DbConnectionStringBuilder builder, string key)
        {
            object value;
            return builder.TryGetValue(key, out value) ? Convert.ToString(value).Trim() : string.Empty;
        }

        private static void LoadWorkbook(string path, bool header, SQLiteConnection connection)
        {
            using (var stream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            using (var transaction = connection.BeginTransaction())
            {
                do
                {
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                        {
                            var value = reader.GetValue(i);
                            row[i] = value is string && ((string)value).Length == 0 ? null : value;
                        }

                        if (row.Any(v => v != null))
                        {
                            rows.Add(row);
                        }
                    }
                    AddSheet(connection, reader.Name + "$", rows, header);
                }
                while (reader.NextResult());
                transaction.Commit();
            }
        }

        /// <summary>
        /// Column types as the Excel driver reports them: all numbers DOUBLE, all dates DATETIME,
        /// all booleans BOOLEAN, anything else text of 255 characters (longer text unbounded).
        /// </summary>
        private static void AddSheet(SQLiteConnection connection, string table, List<object[]> rows, bool header)
        {
            int width = rows.Count == 0 ? 0 : rows.Max(r => Array.FindLastIndex(r, v => v != null) + 1);
            var names = new List<string>();
            for (int i = 0; i < width; i++)
            {
                var name = header && rows[0][i] != null ? Convert.ToString(rows[0][i], CultureInfo.InvariantCulture).Trim() : string.Empty;
                if (name.Length == 0 || names.Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    name = "F" + (i + 1);
                }
                names.Add(name);
            }

            if (header && rows.Count > 0)
            {
                rows.RemoveAt(0);
            }

            if (width == 0)
            {
                names.Add("F1");
                width = 1;
            }

            var types = new string[width];
            for (int i = 0; i < width; i++)
            {
                var values = rows.Where(r => i < r.Length && r[i] != null).Select(r => r[i]).ToList();
                // Every value in the column decides its type, so a column of mixed types becomes
                // text. The Jet/ACE Excel driver guesses from the first rows (eight by default)
                // and returns the values of the minority type as null.
                if (values.Count > 0 && values.All(IsNumber))
                {
                    types[i] = "DOUBLE";
                }
                else if (values.Count > 0 && values.All(v => v is DateTime))
                {
                    types[i] = "DATETIME";
                }
                else if (values.Count > 0 && values.All(v => v is bool))
                {
                    types[i] = "BOOLEAN";
                }
                else
                {
                    types[i] = values.Any(v => Text(v).Length > 255) ? "TEXT" : "VARCHAR(255)";
                }
            }

            var columns = string.Join(", ", names.Select((n, i) => Quote(n) + " " + types[i]));
            using (var create = new SQLiteCommand("CREATE TABLE " + Quote(table) + " (" + columns + ")", connection))
            {
                create.ExecuteNonQuery();
            }

            var parameters = string.Join(", ", names.Select((n, i) => "@p" + i));
            using (var insert = new SQLiteCommand("INSERT INTO " + Quote(table) + " VALUES (" + parameters + ")", connection))
            {
                foreach (var row in rows)
                {
                    insert.Parameters.Clear();
                    for (int i = 0; i < width; i++)
                    {
                        object value = i < row.Length ? row[i] : null;
                        if (value != null && types[i] == "DOUBLE")
                        {
                            value = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        }
                        else if (value != null && (types[i] == "TEXT" || types[i] == "VARCHAR(255)"))
                        {
                            value = Text(value);
                        }
                        insert.Parameters.AddWithValue("@p" + i, value ?? DBNull.Value);
                    }
                    insert.ExecuteNonQuery();
                }
            }
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int || value is long || value is short;
        }

        private static string Text(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
