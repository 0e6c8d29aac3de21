using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DataExtractionTool.Helpers.Connectors;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Helpers of the payroll task: the import procedure on the SQL Server and reading the files.
    /// </summary>
    public class PayrollTaskController : TaskController
    {
        private static PayrollTaskController _instance;

        /// <summary>
        /// The table _as_sp_ImportJrnlBatchLines writes the journal batch lines into.
        /// </summary>
        public const string JournalBatchLinesTable = "_as_JrnlBatchLines";

        public static new PayrollTaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new PayrollTaskController();
            }
            return _instance;
        }

        /// <summary>
        /// Creates the table of journal batch lines and the procedure _as_sp_ImportJrnlBatchLines,
        /// which takes the parameters PayrollTask.HandleLine passes and stores one line, each only
        /// when it does not exist yet.
        /// </summary>
        public void CreateStoredProcedure(IConnector connector)
        {
            ExecuteQuery("IF OBJECT_ID('" + JournalBatchLinesTable + "') IS NULL CREATE TABLE " + JournalBatchLinesTable +
                " (BatchName varchar(100), Account varchar(100), TxDate date, Description varchar(255), Reference varchar(100)," +
                " Project int, ClearBatch bit, Debit float, Credit float)", connector, CommandType.Text, null);

            // CREATE PROCEDURE has to start its own batch, hence EXEC; the text holds no quotes.
            ExecuteQuery("IF OBJECT_ID('_as_sp_ImportJrnlBatchLines') IS NULL EXEC('CREATE PROCEDURE _as_sp_ImportJrnlBatchLines" +
                " @BatchName varchar(100), @Account varchar(100), @TxDate date, @Description varchar(255), @Reference varchar(100)," +
                " @project int, @ClearBatch bit, @DebitA float, @CreditA float AS" +
                " INSERT INTO " + JournalBatchLinesTable + " (BatchName, Account, TxDate, Description, Reference, Project, ClearBatch, Debit, Credit)" +
                " VALUES (@BatchName, @Account, @TxDate, @Description, @Reference, @project, @ClearBatch, @DebitA, @CreditA)')",
                connector, CommandType.Text, null);
        }

        /// <summary>
        /// Each non-empty line split on the separator. A field may be quoted ("a;b"), with "" for a
        /// quote inside it.
        /// </summary>
        public List<string[]> ReadCsv(string file, char separator)
        {
            var lines = new List<string[]>();
            foreach (var line in File.ReadAllLines(file))
            {
                if (string.IsNullOrWhiteSpace(line))
                {
                    continue;
                }

                var fields = new List<string>();
                var field = new StringBuilder();
                var quoted = false;
                for (int i = 0; i < line.Length; i++)
                {
                    var c = line[i];
                    if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                    {
                        field.Append('"');
                        i++;
                    }
                    else if (c == '"')
                    {
                        quoted = !quoted;
                    }
                    else if (c == separator && !quoted)
                    {
                        fields.Add(field.ToString());
                        field.Clear();
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                fields.Add(field.ToString());
                lines.Add(fields.ToArray());
            }
            return lines;
        }
    }
}
