// Stand-in for Oracle.DataAccess.Client.OracleCommand (ODP.NET): runs its text on the SQLite
// database that stands in for the Oracle server (see OracleConnection).
using System;
using System.Data;
using System.Data.SQLite;

namespace Oracle.DataAccess.Client
{
    public class OracleCommand
    {
        public OracleCommand()
        {
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OracleConnection Connection { get; set; }

        public OracleDataReader ExecuteReader()
        {
            if (Connection == null || Connection.Database == null)
            {
                throw new InvalidOperationException("ExecuteReader requires an open connection.");
            }

            // Only text commands run in this stub, unlike ODP.NET, which also runs stored
            // procedures.
            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException("Only text commands are supported.");
            }

            var command = new SQLiteCommand(CommandText, Connection.Database);
            try
            {
                return new OracleDataReader(command);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }
    }
}
