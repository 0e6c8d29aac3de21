/*
 * Runs a SQL Server query for an extraction task and sorts each result row into insert, update or
 * mixed statement builders that feed a local SQLite store. It also runs queries only to read their
 * column types or rows. Callers set the connection details, call prepare, then execute, which
 * builds a new SqlConnection and hands off to GetInsertQueries. There the transaction data handler
 * rewrites the query and classifies each row. ColumnData is shared state, filled from the result
 * schema and the first row, then read by position by GetFirstRowTemplate and the SQLite creator.
 * Progress and errors leave only through the updateLog event.
 */
namespace DataExtractionTool.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using DataExtractionTool.Enums;
    using DataExtractionTool.Helpers.Attributes;
    using DataExtractionTool.Helpers.Connectors;
    using DataExtractionTool.Helpers.Connectors.Parent;
    using DataExtractionTool.Helpers.DatabaseWrappers;
    using DataExtractionTool.Helpers.SQLite;
    using DataExtractionTool.Helpers.TransactionDataHandlers;
    using DataExtractionTool.Model;
    using DataExtractionTool.Model.ConnectionsModels;
    using DataExtractionTool.View.UserControls.SourceEditorTransaction;
    using TypeMapper;

    /// <summary>
    /// Connection details must be a SqlServerConnectionStrings. Every query method builds its
    /// connection string from SQLServerCon, so it must be set before execute,
    /// getDataForTypeValidation or validateQuery.
    /// </summary>
    [Connector("ConnectionSQL", "ConnectionSQL", typeof(ConnectionChooser))]
    public class ConnectionSql : ParentConnector, IConnector
    {
        /// <summary>
        /// Rebuilt from SQLServerCon by createConnectionString each time a connection is made, so
        /// later changes to SQLServerCon take effect on the next connection.
        /// </summary>
        private string conString;
        /// <summary>
        /// Replaced by a new SqlConnection on every call to execute, getDataForTypeValidation and
        /// validateQuery; the last two dispose theirs when they return.
        /// </summary>
        private SqlConnection conn;
        /// <summary>
        /// Set by execute and used throughout GetInsertQueries to rewrite the query, classify each
        /// row and supply the primary key column.
        /// </summary>
        private DataExtractionTool.Helpers.TransactionDataHandlers.ITransactionDataHandler datahandler;
        public SqlServerConnectionStrings SQLServerCon { get; set; }

        /// <summary>
        /// This field and the three below are only stored by prepare and passed on unchanged to
        /// SQLiteCreator.setRequiredValues; setName also goes to datahandler.Prepare.
        /// </summary>
        private string setName;

        private int batchNumber;

        private TransactionTypes ttype;

        private string uniqueKey;

        public ConnectionSql()
        {
            // ColumnData starts empty because GetColumnData only appends to it.
            this.ColumnData = new List<DataType>();
        }

        public ConnectionSql(ParentConnectionString conString)
        {
            this.ColumnData = new List<DataType>();
            // The cast throws InvalidCastException when given any other ParentConnectionString
            // subtype; setConnectionString uses the same cast.
            this.SQLServerCon = (SqlServerConnectionStrings)conString;
        }

        /// <summary>
        /// Must run before execute, because GetInsertQueries uses SQLiteCreator and taskName
        /// without checking them, and these values configure the SQLite table created on the first
        /// row.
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
            this.SQLServerCon = (SqlServerConnectionStrings)con;
        }

        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;
                this.addLogMessage("Preparations in" + typeof(ConnectionSql).Name);
                this.conn = new SqlConnection();
                this.createConnectionString();
                this.conn.ConnectionString = this.conString;
                // Cleared because GetColumnData appends. Reusing the list from an earlier run
                // would duplicate every column and break the lookups by ordinal.
                this.ColumnData = new List<DataType>();
                this.GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception e)
            {
                this.addLogMessage("Preparations in" + typeof(ConnectionSql).Name, e);
                // Rethrows after logging so the caller still sees the failure. An error inside
                // GetInsertQueries is logged there, then logged again here.
                throw;
            }
        }

        /// <summary>
        /// Builds one DataType per schema row in column order, so ColumnData[i] matches reader
        /// ordinal i. Only the name and a size constraint are set here; the CLR types come later
        /// from getColumnDataTypes.
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            this.addLogMessage("Starting with Colomn data fetch in" + typeof(ConnectionSql).Name);
            foreach (DataRow row in tableInformation.Rows)
            {
                DataType col = new DataType
                {
                    Name = row.Field<string>("ColumnName")
                };

                if (row["DataTypeName"].Equals("varchar")
                    || row["DataTypeName"].Equals("nvarchar"))
                {
                    // Example: a varchar column with ColumnSize 50 gets Constraint "(50)". Columns
                    // of any other type keep a null constraint.
                    col.Constraint = "(" + row["ColumnSize"].ToString() + ")";
                }

                ColumnData.Add(col);
            }
        }

        /// <summary>
        /// Fills DataTypeCol by ordinal, assuming ColumnData was just built from this reader's
        /// schema so that the count and order line up.
        /// </summary>
        private void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
            {
                this.ColumnData[i].DataTypeCol = reader.GetFieldType(i);
            }
        }

        /// <summary>
        /// Opens the connection itself and closes it on success and on failure; the reader is never
        /// closed explicitly, closing the connection ends it.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            try
            {
                this.addLogMessage("Starting with data fetch in" + typeof(ConnectionSql).Name);
                conn.Open();
                var command = new SqlCommand
                {
                    CommandType = CommandType.Text,
                    Connection = this.conn,
                };

                // Builders and counters are reset on each run so that statements and counts from
                // an earlier execute on this instance are not carried over.
                this.insertBuilder = new StringBuilder();
                this.updateBuilder = new StringBuilder();
                this.mixedBuilder = new StringBuilder();
                this.numberOfInsertQueries = 0;
                this.numberOfUpdateQueries = 0;
                this.numberOfMixedQueries = 0;

                SqlDataReader reader;

                // The returned time is kept for the SQLite setup on the first row and for the
                // finishExtracting event at the end.
                DateTime runtime = datahandler.Prepare(this.taskName, this.setName);

                // The handler, not this class, decides the final query text from the given query
                // and DateWhereClause.
                query = this.datahandler.ModifyQuery(query, DateWhereClause);
                command.CommandText = query;

                reader = command.ExecuteReader();
                this.GetColumnData(reader.GetSchemaTable());

                /* Creates SQlite database and table if this is the first time */

                this.addLogMessage("Start reading data in" + typeof(ConnectionSql).Name);
                // SQLite setup waits for the first row. If the query returns no rows,
                // setRequiredValues, prepare and createSQLite are never called, yet the run still
                // finishes and raises finishExtracting.
                bool first = true;
                while (reader.Read())
                {
                    if (first)
                    {
                        // Column types must be filled before setRequiredValues, which receives
                        // ColumnData.
                        this.getColumnDataTypes(reader);
                        this.SQLiteCreator.setRequiredValues(this.ColumnData, this.taskName, this.setName, this.batchNumber, this.ttype, this.datahandler.getPrimaryKeyColumn(), runtime, this.uniqueKey);
                        this.SQLiteCreator.prepare(this.datahandler);
                        this.SQLiteCreator.createSQLite(this.taskName);
                        first = false;
                    }

                    // The handler's decision for each row picks the builder that row goes into;
                    // Skip rows add nothing.
                    switch (this.datahandler.WhatDoINeedToDo(reader))
                    {
                        case TypeRecord.Insert:
                            this.AddValuesToInsertBuilder(reader);

                            break;
                        case TypeRecord.Update:
                            this.AddValuesToUpdateBuilder(reader);

                            break;
                        case TypeRecord.Mixed:
                            this.AddValuesToMixedBuilder(reader);

                            break;
                        case TypeRecord.Skip:
                            break;
                    }
                }

                // Closing the connection also ends the reader. Finish, AddOpenQuerys and
                // updateFinish then run without the source connection.
                this.conn.Close();
                this.datahandler.Finish();

                this.addLogMessage("New rows: " + this.numberOfInsertQueries);
                this.addLogMessage("Update rows: " + this.numberOfUpdateQueries);
                this.addLogMessage("Mix rows: " + this.numberOfMixedQueries);

                this.AddOpenQuerys();

                // finishExtracting fires only on this success path, carrying the runtime from
                // datahandler.Prepare; a failure rethrows instead.
                this.updateFinish(runtime);

                this.addLogMessage("Done with data fetch in" + typeof(ConnectionSql).Name);
            }
            catch (Exception e)
            {
                // Closes the connection whether or not Open succeeded, then rethrows to execute.
                this.conn.Close();
                this.addLogMessage("data fetch in" + typeof(ConnectionSql).Name, e);
                throw;
            }
        }

        /// <summary>
        /// Writes the first row only once per builder. When the builder is empty, it appends
        /// templateString formatted with tableName, then each column as a quoted literal aliased by
        /// its column name, separated by commas. A builder that already has text is left untouched.
        /// </summary>
        protected override void GetFirstRowTemplate(IDataReader reader, StringBuilder builder, string tableName)
        {
            if (string.IsNullOrWhiteSpace(builder.ToString()))
            {
                builder.Append(string.Format(templateString, tableName));

                int index = 0;
                foreach (DataType col in this.ColumnData)
                {
                    if (index > 0)
                    {
                        builder.Append(",");
                    }

                    // Values are read by ordinal, matching the order of ColumnData; a database
                    // NULL becomes '' because DBNull converts to empty text.
                    string value = reader[index].ToString();
                    if (ColumnData[index].DataTypeCol == typeof(DateTime))
                    {
                        value = FormattedDate(value);
                    }

                    // Example: O'Brien becomes 'O''Brien', so the quote does not end the SQL
                    // literal; for a column Name the builder gets 'O''Brien' AS 'Name'.
                    value = value.Replace("'", "''");
                    builder.Append("'" + value + "'" + " AS " + "'" + col.Name + "'");
                    index++;
                }
            }
        }

        private void createConnectionString()
        {
            this.conString = SQLServerCon.CreateConnectionString(false);
        }

        public event EventHandler<LogEventArgs> updateLog;

        public event EventHandler<FinishExtractingEventArgs> finishExtracting;

        /// <summary>
        /// Raises the event only when it has subscribers; otherwise it does nothing.
        /// </summary>
        private void updateFinish(DateTime runTime)
        {
            if (this.finishExtracting != null)
            {
                this.finishExtracting(this, new FinishExtractingEventArgs(runTime));
            }
        }

        /// <summary>
        /// With no updateLog subscriber, messages and exceptions passed here are dropped.
        /// </summary>
        private void addLogMessage(string message, Exception e = null)
        {
            if (this.updateLog != null)
            {
                this.updateLog(this, new LogEventArgs(message, e));
            }
        }

        public void reset()
        {
        }

        /// <summary>
        /// Runs the query only to get its metadata. It builds ColumnData from the schema, reads one
        /// row, fills the CLR types and returns the list, which also replaces this instance's
        /// ColumnData; any other rows are ignored.
        /// </summary>
        public List<DataType> getDataForTypeValidation(string query)
        {
            this.ColumnData = new List<DataType>();
            // Disposed when the method ends, so a failing query does not leave it open.
            using var conn = this.conn = new SqlConnection();
            this.createConnectionString();
            this.conn.ConnectionString = this.conString;
            this.conn.Open();
            var command = new SqlCommand
            {
                CommandText = query,
                CommandType = System.Data.CommandType.Text,
                Connection = this.conn,
            };
            IDataReader reader;
            reader = command.ExecuteReader();
            this.GetColumnData(reader.GetSchemaTable());

            reader.Read();
            this.getColumnDataTypes(reader);
            conn.Close();
            return this.ColumnData;
        }

        /// <summary>
        /// Loads every row into results and returns true. Errors from opening or running the query
        /// propagate as exceptions, so false is never returned. ColumnData is not touched.
        /// </summary>
        public bool validateQuery(string query, out DataTable results)
        {
            using var conn = this.conn = new SqlConnection();
            this.createConnectionString();
            this.conn.ConnectionString = this.conString;
            this.conn.Open();
            var command = new SqlCommand
            {
                CommandText = query,
                CommandType = System.Data.CommandType.Text,
                Connection = this.conn,
            };
            IDataReader reader;
            reader = command.ExecuteReader();

            DataTable dt = new DataTable();
            dt.Load(reader);
            results = dt;
            this.conn.Close();
            return true;
        }

        public ParentConnectionString getConnectionString()
        {
            return SQLServerCon;
        }

        /// <summary>
        /// Returns an empty string when SQLServerCon is null, instead of throwing. The getters
        /// below follow the same pattern, with 0 for the id.
        /// </summary>
        public string GetDatabaseName()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.DatabaseName;
            }

            return string.Empty;
        }

        public string GetServerInformation()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.GetServerInformation();
            }

            return string.Empty;
        }

        public string GetRunningTime()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.GetRunningTime();
            }

            return string.Empty;
        }

        public long GetConnectorId()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.ID;
            }

            return 0;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.GetDefaultDataLocation();
            }

            return default(ConnectionData);
        }

        /// <summary>
        /// Falls back to GetDefaultDataLocation, which also checks for a null SQLServerCon, so this
        /// path always yields default(ConnectionData).
        /// </summary>
        public ConnectionData GetDataLocation()
        {
            if (this.SQLServerCon != null)
            {
                return this.SQLServerCon.GetDataLocation();
            }

            return this.GetDefaultDataLocation();
        }
    }
}
