// Stand-in for Oracle.DataAccess.Client.OracleConnection (ODP.NET): there is no Oracle server
// here, so the connection string's "data source" names a SQLite database file that plays the
// server. User id and password are accepted and not checked.
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : IDisposable
    {
        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        internal SQLiteConnection Database { get; private set; }

        /// <summary>
        /// A data source that names no existing file fails as an unknown server would.
        /// </summary>
        public void Open()
        {
            if (Database != null)
            {
                throw new InvalidOperationException("The connection is already open.");
            }

            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString ?? string.Empty };
            object value;
            var source = builder.TryGetValue("data source", out value) ? Convert.ToString(value).Trim() : string.Empty;
            if (Path.DirectorySeparatorChar == '/')
            {
                source = source.Replace('\\', '/');
            }

            if (source.Length == 0 || !File.Exists(source))
            {
                throw new InvalidOperationException("ORA-12154: TNS:could not resolve the connect identifier specified (" + source + ")");
            }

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
    }
}
