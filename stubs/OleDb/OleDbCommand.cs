// Stand-in for System.Data.OleDb.OleDbCommand (compiled into the program, since Mono's own
// throws NotImplementedException): runs its text on the SQLite database behind the
// OleDbConnection (the Access file, or the sheets of the Excel workbook).
using System;
using System.Data;
using System.Data.SQLite;

namespace System.Data.OleDb
{
    internal class OleDbCommand
    {
        public OleDbCommand()
        {
            CommandType = CommandType.Text;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbDataReader ExecuteReader()
        {
            if (Connection == null || Connection.Database == null)
            {
                throw new InvalidOperationException("ExecuteReader requires an open connection.");
            }

            if (CommandType != CommandType.Text)
            {
                throw new NotSupportedException("Only text commands are supported.");
            }

            var command = new SQLiteCommand(CommandText, Connection.Database);
            try
            {
                return new OleDbDataReader(command);
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }
    }
}
