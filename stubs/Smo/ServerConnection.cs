// Stand-in for Microsoft.SqlServer.Management.Common.ServerConnection (SMO ConnectionInfo): the
// members the program calls, handing on to System.Data.SqlClient over one kept-open connection.
// As SMO does, a failure to connect is thrown as ConnectionFailureException around the SqlException.
using System;
using System.Data.SqlClient;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        private SqlConnection connection;

        /// <summary>Server or named instance, e.g. ".\SQL1".</summary>
        public string ServerInstance { get; set; }

        /// <summary>True for Windows authentication, false for the SQL login below.</summary>
        public bool LoginSecure { get; set; } = true;

        public string Login { get; set; }

        public string Password { get; set; }

        /// <summary>The database the connection opens; the login's default one when empty.</summary>
        public string DatabaseName { get; set; }

        public string ConnectionString
        {
            get
            {
                var builder = new SqlConnectionStringBuilder { DataSource = ServerInstance ?? ".", InitialCatalog = DatabaseName ?? "" };
                if (LoginSecure)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = Login ?? "";
                    builder.Password = Password ?? "";
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>The open connection, connecting on first use (like SMO's automatic connect).</summary>
        public SqlConnection SqlConnectionObject
        {
            get
            {
                if (connection == null)
                {
                    connection = new SqlConnection(ConnectionString);
                }
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    try
                    {
                        connection.Open();
                    }
                    catch (SqlException e)
                    {
                        throw new ConnectionFailureException("Failed to connect to server " + ServerInstance + ".", e);
                    }
                }
                return connection;
            }
        }

        public object ExecuteScalar(string sqlCommand)
        {
            using (var command = new SqlCommand(sqlCommand, SqlConnectionObject))
            {
                return command.ExecuteScalar();
            }
        }

        public int ExecuteNonQuery(string sqlCommand)
        {
            using (var command = new SqlCommand(sqlCommand, SqlConnectionObject))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>The reader stays on the kept connection; close it before the next command.</summary>
        public SqlDataReader ExecuteReader(string sqlCommand)
        {
            using (var command = new SqlCommand(sqlCommand, SqlConnectionObject))
            {
                return command.ExecuteReader();
            }
        }
    }

    /// <summary>SMO's exception for a connection that could not be opened; the cause is inside.</summary>
    public class ConnectionFailureException : Exception
    {
        public ConnectionFailureException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
