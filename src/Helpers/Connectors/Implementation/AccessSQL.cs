/*
 * Pulls rows from an OLE DB source described by an AccessConnectionString and copies them into a
 * SQLite store as batches of generated SQL. Once prepare has stored the task context, execute
 * builds the connection and GetInsertQueries runs the query after the transaction data handler
 * rewrites it. On the first row it has SQLiteCreator build its target. The handler sorts each row
 * into insert, update, mixed or skip, and the row is added to one of three StringBuilders as an
 * INSERT ... SELECT ... UNION ALL SELECT statement. Each statement is executed every 500 rows and
 * once more at the end for any remainder. validateQuery and getDataForTypeValidation open their
 * own short-lived connections to preview results or column types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Text;
using DataExtractionTool.BusinessLayer;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Helpers.XtraTabHelpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;

namespace DataExtractionTool.Helpers.Connectors.Implementation
{
    /// <summary>
    /// Implements IConnector on top of ParentConnector but keeps its own batch builders and
    /// SQL-building helpers, while the row counters, ColumnData, taskName, SQLiteCreator, table
    /// names and FormattedDate come from the parent.
    /// </summary>
    [Connector("AccessSQL", "AccessSQL", typeof(ConnectionChooser))]
    class AccessSQL : ParentConnector, IConnector
    {
        /// <summary>
        /// Rebuilt from AccesCon by createConnectionString at the start of every execute,
        /// getDataForTypeValidation and validateQuery call.
        /// </summary>
        public string conString;
        /// <summary>
        /// Each of those calls replaces this with a new connection, so only the most recent
        /// operation's connection is held.
        /// </summary>
        OleDbConnection conn;
        /// <summary>
        /// Set by execute before GetInsertQueries runs; it rewrites the query, classifies each row
        /// and supplies the primary key column and the run time.
        /// </summary>
        ITransactionDataHandler datahandler;

        /// <summary>
        /// Task context stored by prepare and handed to SQLiteCreator.setRequiredValues on the
        /// first row, so prepare must run before execute.
        /// </summary>
        private string setName;
        private int batchNumber;
        private string uniqueKey;
        private TransactionTypes ttype;

        /// <summary>
        /// Rows per builder before its statement is sent to SQLite; with 1,200 insert rows,
        /// statements are executed after rows 500 and 1,000 and the last 200 are sent by
        /// addOpenQuerys.
        /// </summary>
        private const int maxRuns = 500;

        /// <summary>
        /// One pending statement per target table; an empty builder means the next row must start a
        /// new INSERT INTO header. These are separate from the parent's insertBuilder fields, which
        /// this class does not use.
        /// </summary>
        StringBuilder InsertBuilder;
        StringBuilder UpdateBuilder;
        StringBuilder MixedBuilder;

        /// <summary>
        /// Null after the parameterless constructor until setConnectionString is called; the
        /// getters at the end of the class fall back to empty values while it is null.
        /// </summary>
        public AccessConnectionString AccesCon
        {
            get;
            set;
        }

        /// <summary>
        /// Leaves AccesCon null, so setConnectionString must be called before execute or
        /// createConnectionString throws a NullReferenceException.
        /// </summary>
        public AccessSQL()
        {
            ColumnData = new List<DataType>();
        }

        public AccessSQL(ParentConnectionString conString)
        {
            ColumnData = new List<DataType>();
            // The cast throws InvalidCastException for any connection string that is not an
            // AccessConnectionString.
            AccesCon = (AccessConnectionString)conString;
        }

        /// <summary>
        /// Only stores its arguments; nothing is opened until execute.
        /// </summary>
        public void prepare(string taskName, ISQLiteCreator SQLiteCreator, string SetName, int BatchNumber, TransactionTypes type, string uniqueKey)
        {
            this.SQLiteCreator = SQLiteCreator;
            this.taskName = taskName;
            this.setName = SetName;
            this.batchNumber = BatchNumber;
            this.ttype = type;
            this.uniqueKey = uniqueKey;
        }

        public void setConnectionString(ParentConnectionString con)
        {
            AccesCon = (AccessConnectionString)con;
        }

        public ParentConnectionString getConnectionString()
        {
            return AccesCon;
        }


        /// <summary>
        /// Entry point for an extraction: builds a fresh connection string and column list, then
        /// hands the whole fetch to GetInsertQueries. Errors are logged here under the preparation
        /// message and rethrown, so a failure inside the fetch is logged twice, once by each
        /// handler.
        /// </summary>
        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;
                addLogMessage("Preparations in" + typeof(AccessSQL).Name);

                conn = new OleDbConnection();
                createConnectionString();

                conn.ConnectionString = conString;

                // Cleared so that columns from an earlier run are not mixed with this query's
                // schema, because GetColumnData only appends.
                ColumnData = new List<DataType>();

                GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception e)
            {
                addLogMessage("Preparations in" + typeof(AccessSQL).Name, e);
                throw;
            }
        }

        #region getColumnData

        /// <summary>
        /// Appends one DataType per row of the OLE DB schema table, in column order, so that
        /// ColumnData[i] lines up with reader field i. String columns get their size as a
        /// constraint, so a ColumnSize of 255 gives "(255)"; other types get none. DataTypeCol is
        /// filled in later by getColumnDataTypes.
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            addLogMessage("Starting with Colomn data fetch in" + typeof(AccessSQL).Name);
            foreach (DataRow row in tableInformation.Rows)
            {
                DataType dataType = new DataType();
                dataType.Name = row.Field<string>("ColumnName");

                if (row["DataType"] as Type == typeof(string))
                {
                    dataType.Constraint = "(" + row["ColumnSize"].ToString() + ")";
                }

                ColumnData.Add(dataType);
            }
        }

        /// <summary>
        /// Copies the reader's .NET field type into each ColumnData entry by position; the row
        /// builders test it for DateTime to decide whether to reformat the value.
        /// </summary>
        private void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
            {
                ColumnData[i].DataTypeCol = reader.GetFieldType(i);
            }
        }
        #endregion

        #region GetInsertQueries

        /// <summary>
        /// Runs the full extraction on the connection prepared by execute. The order matters:
        /// datahandler.Prepare returns the run time before ModifyQuery adds the date clause, and
        /// SQLiteCreator is set up and created only after the first row is read and the column
        /// types are known. When the query returns no rows, the SQLite target is never created and
        /// no statement is executed.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            try
            {
                addLogMessage("Starting with data fetch in" + typeof(AccessSQL).Name);
                conn.Open();
                OleDbCommand command = new OleDbCommand()
                {
                    CommandType = CommandType.Text,
                    Connection = conn
                };
                // Builders and counters restart for each run so that rows left over from an
                // earlier run are not flushed into this one.
                InsertBuilder = new StringBuilder();
                UpdateBuilder = new StringBuilder();
                MixedBuilder = new StringBuilder();
                numberOfInsertQueries = 0;
                numberOfUpdateQueries = 0;
                numberOfMixedQueries = 0;

                OleDbDataReader reader;

                var runTime = datahandler.Prepare(taskName, setName);
                query = datahandler.ModifyQuery(query, DateWhereClause);

                command.CommandText = query;

                reader = command.ExecuteReader();


                GetColumnData(reader.GetSchemaTable());

                addLogMessage("Start reading data in" + typeof(AccessSQL).Name);
                bool first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        getColumnDataTypes(reader);
                        SQLiteCreator.setRequiredValues(ColumnData, taskName, setName, batchNumber, ttype, datahandler.getPrimaryKeyColumn(), runTime, uniqueKey);
                        SQLiteCreator.prepare(datahandler);
                        SQLiteCreator.createSQLite(taskName);
                        first = false;
                    }

                    // Skip and unrecognised values leave the row out entirely.
                    switch (datahandler.WhatDoINeedToDo(reader))
                    {
                        case TypeRecord.Insert:
                            addValuesToIsertBuilder(reader);
                            break;
                        case TypeRecord.Update:
                            addValuesToUpdateBuilder(reader);
                            break;
                        case TypeRecord.Mixed:
                            addValuesToMixedBuilder(reader);
                            break;
                        case TypeRecord.Skip:
                            break;
                        default:
                            break;
                    }
                }

                // The source connection is closed before the handler finishes and before the
                // remaining batches go to SQLite.
                conn.Close();

                datahandler.Finish();

                foreach (var line in datahandler.GetAffectedNumberRowLog())
                {
                    addLogMessage(line);
                }

                // Sends whichever builders still hold fewer than maxRuns rows.
                addOpenQuerys();

                // Raises finishExtracting only after every batch has been executed.
                updateFinish(runTime);
                addLogMessage("Done with data fetch in" + typeof(AccessSQL).Name);
            }
            catch (Exception e)
            {
                addLogMessage("data fetch in" + typeof(AccessSQL).Name, e);
                // Calling Close on an already closed OleDbConnection has no effect, so this also
                // covers failures after the normal Close above.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// Executes only builders with a nonzero counter; a builder just flushed at maxRuns has a
        /// zero counter and is skipped.
        /// </summary>
        private void addOpenQuerys()
        {
            if (numberOfInsertQueries > 0)
            {
                SQLiteCreator.execute(InsertBuilder.ToString());
            }

            if (numberOfUpdateQueries > 0)
            {
                SQLiteCreator.execute(UpdateBuilder.ToString());
            }

            if (numberOfMixedQueries > 0)
            {
                SQLiteCreator.execute(MixedBuilder.ToString());
            }
        }

        /// <summary>
        /// The first row of a batch writes the INSERT INTO header with column aliases, and later
        /// rows add a UNION ALL SELECT of bare values that take their names from the first select.
        /// Reaching maxRuns executes the statement and starts an empty builder. The update and
        /// mixed variants below follow the same steps for their own builder and table.
        /// </summary>
        private void addValuesToIsertBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(InsertBuilder.ToString()))
            {
                getFirstRowTemplate(reader, InsertBuilder, InsertTable);
            }
            else
            {
                addDataToBuilder(reader, InsertBuilder);
            }

            numberOfInsertQueries++;
            if (numberOfInsertQueries == maxRuns)
            {
                SQLiteCreator.execute(InsertBuilder.ToString());
                InsertBuilder = new StringBuilder();
                numberOfInsertQueries = 0;
            }
        }

        private void addValuesToUpdateBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(UpdateBuilder.ToString()))
            {
                getFirstRowTemplate(reader, UpdateBuilder, UpdateTable);
            }
            else
            {
                addDataToBuilder(reader, UpdateBuilder);
            }

            numberOfUpdateQueries++;
            if (numberOfUpdateQueries == maxRuns)
            {
                SQLiteCreator.execute(UpdateBuilder.ToString());
                UpdateBuilder = new StringBuilder();
                numberOfUpdateQueries = 0;
            }
        }

        private void addValuesToMixedBuilder(IDataReader reader)
        {
            if (string.IsNullOrWhiteSpace(MixedBuilder.ToString()))
            {
                getFirstRowTemplate(reader, MixedBuilder, MixedTable);
            }
            else
            {
                addDataToBuilder(reader, MixedBuilder);
            }

            numberOfMixedQueries++;
            if (numberOfMixedQueries == maxRuns)
            {
                SQLiteCreator.execute(MixedBuilder.ToString());
                MixedBuilder = new StringBuilder();
                numberOfMixedQueries = 0;
            }
        }

        /// <summary>
        /// Writes the header for tableName followed by one quoted value per column, each aliased
        /// with the column name; a Name value of O'Neil becomes 'O''Neil' AS 'Name'. DateTime
        /// values always pass through FormattedDate, so an empty date becomes the SqlDateTime
        /// minimum text rather than the NULL the parent's version writes.
        /// </summary>
        private void getFirstRowTemplate(IDataReader reader, StringBuilder builder, string tableName)
        {
            if (string.IsNullOrWhiteSpace(builder.ToString()))
            {
                builder.Append(string.Format(templateString, tableName));
                int index = 0;
                foreach (var dataType in ColumnData)
                {
                    if (index > 0)
                    {
                        builder.Append(",");
                    }

                    var s = reader[index].ToString();
                    if (ColumnData[index].DataTypeCol == typeof(DateTime))
                    {
                        s = FormattedDate(s);
                    }

                    // Doubling single quotes keeps the value inside its SQL string literal.
                    s = s.Replace("'", "''");
                    builder.Append("'" + s + "'" + " AS '" + dataType.Name + "'");
                    index++;
                }
            }
        }

        /// <summary>
        /// Appends the next row as a UNION ALL SELECT of quoted values without aliases. It loops
        /// over reader.FieldCount but indexes ColumnData, so ColumnData needs an entry for every
        /// field; this holds when it was built from this reader's schema.
        /// </summary>
        private void addDataToBuilder(IDataReader reader, StringBuilder builder)
        {
            builder.Append("UNION ALL SELECT");

            for (var i = 0; i < reader.FieldCount; i++)
            {
                if (i > 0)
                {
                    builder.Append(",");
                }

                var s = reader[i].ToString();
                if (ColumnData[i].DataTypeCol == typeof(DateTime))
                {
                    s = FormattedDate(s);
                }

                s = s.Replace("'", "''");
                builder.Append(@"'" + s + "'");
            }
        }
        #endregion

        #region Events
        public event EventHandler<LogEventArgs> updateLog;
        public event EventHandler<FinishExtractingEventArgs> finishExtracting;

        private void createConnectionString()
        {
            conString = AccesCon.CreateConnectionString(false);
        }

        /// <summary>
        /// Both event helpers do nothing when no handler is subscribed.
        /// </summary>
        private void updateFinish(DateTime runTime)
        {
            finishExtracting?.Invoke(this, new FinishExtractingEventArgs(runTime));
        }

        private void addLogMessage(string message, Exception e = null)
        {
            updateLog?.Invoke(this, new LogEventArgs(message, e));
        }
        #endregion


        public void reset()
        {
        }

        /// <summary>
        /// Opens a separate connection, reads the schema and first row of query, and returns the
        /// column names, size constraints and field types without writing anything to SQLite.
        /// ColumnData is replaced here, and the connection is closed even when reading fails.
        /// </summary>
        public List<DataType> getDataForTypeValidation(string query)
        {
            ColumnData = new List<DataType>();
            conn = new OleDbConnection();
            createConnectionString();
            conn.ConnectionString = conString;

            conn.Open();

            IDataReader reader;

            OleDbCommand command = new OleDbCommand
            {
                CommandText = query,
                CommandType = CommandType.Text,
                Connection = conn
            };

            try
            {
                reader = command.ExecuteReader();
                GetColumnData(reader.GetSchemaTable());
                reader.Read();
                getColumnDataTypes(reader);
            }
            finally
            {
                conn.Close();
            }
            return ColumnData;
        }

        /// <summary>
        /// Loads the full result of query into a DataTable for preview. It returns true whenever it
        /// returns; any OLE DB error is passed to the caller after the connection is closed, and
        /// results is then not assigned.
        /// </summary>
        public bool validateQuery(string query, out DataTable results)
        {
            conn = new OleDbConnection();
            createConnectionString();
            conn.ConnectionString = conString;

            conn.Open();

            IDataReader reader;

            OleDbCommand command = new OleDbCommand
            {
                CommandText = query,
                CommandType = CommandType.Text,
                Connection = conn
            };

            try
            {
                reader = command.ExecuteReader();
                var returnTable = new DataTable();
                returnTable.Load(reader);
                results = returnTable;
            }
            finally
            {
                conn.Close();
            }

            return true;
        }

        /// <summary>
        /// Returns the display name, or an empty string when no connection string is set.
        /// </summary>
        public string GetDatabaseName()
        {
            if (AccesCon != null)
            {
                return AccesCon.DisplayName;
            }
            return string.Empty;
        }

        /// <summary>
        /// This connector does not track server information or running time, and both come back
        /// empty.
        /// </summary>
        public string GetServerInformation()
        {
            return string.Empty;
        }

        public string GetRunningTime()
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns 0 when AccesCon is null.
        /// </summary>
        public long GetConnectorId()
        {
            if (AccesCon != null)
            {
                return AccesCon.ID;
            }
            return 0;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            if (AccesCon != null)
            {
                return AccesCon.GetDefaultDataLocation();
            }
            return new ConnectionData();
        }

        /// <summary>
        /// Without a connection string this falls back to GetDefaultDataLocation, which in that
        /// case returns a new ConnectionData.
        /// </summary>
        public ConnectionData GetDataLocation()
        {
            if (AccesCon != null)
            {
                return AccesCon.GetDataLocation();
            }
            return GetDefaultDataLocation();
        }
     }
}
