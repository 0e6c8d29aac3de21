/*
 * Reads rows through OLE DB using settings from an ExcelConnectionString and loads them into
 * SQLite with the batching provided by ParentConnector. execute builds the connection and hands
 * off to GetInsertQueries. That method lets the transaction data handler rewrite the query and
 * route each row to the insert, update or mixed builder. On the first row it passes the column
 * list and the task context stored by prepare to SQLiteCreator and creates the target. The
 * parent's helpers flush statements every 500 rows and once more at the end, while validateQuery
 * and getDataForTypeValidation use their own connections for previews.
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
    /// Unlike the Access connector, row handling is left entirely to the parent's protected
    /// builders, counters and SQL helpers, so changes there affect this class directly.
    /// </summary>
    [Connector("ExcelReader", "ExcelReader", typeof(ConnectionChooser))]
    class ExcelReader : ParentConnector, IConnector
    {
        /// <summary>
        /// Regenerated from ExcelCon whenever a connection is opened.
        /// </summary>
        public string conString;
        OleDbConnection conn;
        /// <summary>
        /// Supplied by execute; GetInsertQueries relies on it being set.
        /// </summary>
        ITransactionDataHandler datahandler;

        /// <summary>
        /// Saved by prepare and read only when the first row reaches
        /// SQLiteCreator.setRequiredValues.
        /// </summary>
        private string setName;
        private int batchNumber;
        private string uniqueKey;
        private TransactionTypes ttype;

        /// <summary>
        /// Null after the parameterless constructor; execute and the validation methods need it
        /// set, while the getters below return defaults without it.
        /// </summary>
        public ExcelConnectionString ExcelCon
        {
            get;
            set;
        }

        public ExcelReader()
        {
            ColumnData = new List<DataType>();
        }

        public ExcelReader(ParentConnectionString conString)
        {
            ColumnData = new List<DataType>();
            // This cast throws for any connection string that is not an ExcelConnectionString.
            ExcelCon = (ExcelConnectionString)conString;
        }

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
            ExcelCon = (ExcelConnectionString)con;
        }

        public ParentConnectionString getConnectionString()
        {
            return ExcelCon;
        }

        /// <summary>
        /// Resets ColumnData before the fetch because GetColumnData only appends. Exceptions are
        /// logged with the preparation message and rethrown; those from GetInsertQueries were
        /// already logged there, so they appear twice.
        /// </summary>
        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;
                addLogMessage("Preparations in" + typeof(ExcelReader).Name);

                conn = new OleDbConnection();
                createConnectionString();

                conn.ConnectionString = conString;

                ColumnData = new List<DataType>();

                GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception e)
            {
                addLogMessage("Preparations in" + typeof(ExcelReader).Name, e);
                throw;
            }
        }

        #region getColumnData

        /// <summary>
        /// Builds ColumnData in schema order from each row's ColumnName, DataType and ColumnSize,
        /// adding a size constraint such as "(255)" only for string columns. The parent's builders
        /// rely on this order matching the reader's fields.
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            addLogMessage("Starting with Colomn data fetch in" + typeof(ExcelReader).Name);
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
        /// Fills in each column's .NET type by position; a DateTime type makes the parent's
        /// builders reformat the value, or write NULL when it is empty.
        /// </summary>
        protected void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
            {
                ColumnData[i].DataTypeCol = reader.GetFieldType(i);
            }
        }
        #endregion

        #region GetInsertQueries

        /// <summary>
        /// Follows the same sequence as the Access connector but writes through the parent's
        /// insertBuilder, updateBuilder and mixedBuilder. The run time from datahandler.Prepare
        /// goes both to SQLiteCreator and to finishExtracting.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            try
            {
                addLogMessage("Starting with data fetch in" + typeof(ExcelReader).Name);
                conn.Open();
                OleDbCommand command = new OleDbCommand()
                {
                    CommandType = CommandType.Text,
                    Connection = conn
                };
                // Fresh builders and zeroed counters keep rows still pending from a previous run
                // out of this one.
                insertBuilder = new StringBuilder();
                updateBuilder = new StringBuilder();
                mixedBuilder = new StringBuilder();
                numberOfInsertQueries = 0;
                numberOfUpdateQueries = 0;
                numberOfMixedQueries = 0;

                OleDbDataReader reader;

                var runTime = datahandler.Prepare(taskName, setName);
                query = datahandler.ModifyQuery(query, DateWhereClause);

                command.CommandText = query;

                reader = command.ExecuteReader();


                GetColumnData(reader.GetSchemaTable());

                addLogMessage("Start reading data in" + typeof(ExcelReader).Name);
                bool first = true;
                while (reader.Read())
                {
                    // Column types and the SQLite target are set up once, after the first
                    // successful Read; an empty result creates nothing.
                    if (first)
                    {
                        getColumnDataTypes(reader);
                        SQLiteCreator.setRequiredValues(ColumnData, taskName, setName, batchNumber, ttype, datahandler.getPrimaryKeyColumn(), runTime, uniqueKey);
                        SQLiteCreator.prepare(datahandler);
                        SQLiteCreator.createSQLite(taskName);
                        first = false;
                    }

                    // The switch has no default, so any value other than Insert, Update and Mixed
                    // drops the row.
                    switch (datahandler.WhatDoINeedToDo(reader))
                    {
                        case TypeRecord.Insert:
                            AddValuesToInsertBuilder(reader);
                            break;
                        case TypeRecord.Update:
                            AddValuesToUpdateBuilder(reader);
                            break;
                        case TypeRecord.Mixed:
                            AddValuesToMixedBuilder(reader);
                            break;
                        case TypeRecord.Skip:
                            break;
                    }
                }

                // Closed before datahandler.Finish and before the remaining batches are executed,
                // so those steps do not use the source connection.
                conn.Close();

                datahandler.Finish();

                foreach (var line in datahandler.GetAffectedNumberRowLog())
                {
                    addLogMessage(line);
                }

                // Executes each builder whose counter is above zero, that is, the rows left after
                // the last full batch of 500.
                AddOpenQuerys();

                updateFinish(runTime);

                addLogMessage("Done with data fetch in" + typeof(ExcelReader).Name);
            }
            catch (Exception e)
            {
                addLogMessage("data fetch in" + typeof(ExcelReader).Name, e);
                // Close has no effect on an already closed connection, which covers failures after
                // the normal Close above.
                conn.Close();
                throw;
            }
        }

        private void createConnectionString()
        {
            conString = ExcelCon.CreateConnectionString(false);
        }


        #endregion

        #region Events
        public event EventHandler<LogEventArgs> updateLog;
        public event EventHandler<FinishExtractingEventArgs> finishExtracting;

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
        /// Previews the column names, constraints and field types for query on a separate
        /// connection; ColumnData is replaced, not appended to.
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
        /// Returns the whole result in results along with true; failures are passed on after the
        /// connection is closed instead of returning false.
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
            reader = null;
            return true;
        }

        public string GetDatabaseName()
        {
            if (ExcelCon != null)
            {
                return ExcelCon.DisplayName;
            }
            return string.Empty;
        }

        public string GetServerInformation()
        {
            return string.Empty;
        }

        public string GetRunningTime()
        {
            return string.Empty;
        }

        /// <summary>
        /// 0 means no ExcelCon is set.
        /// </summary>
        public long GetConnectorId()
        {
            if (ExcelCon != null)
            {
                return ExcelCon.ID;
            }
            return 0;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            if (ExcelCon != null)
            {
                return ExcelCon.GetDefaultDataLocation();
            }
            return new ConnectionData();
        }

        /// <summary>
        /// When ExcelCon is null, GetDefaultDataLocation also finds it null and returns a new
        /// ConnectionData.
        /// </summary>
        public ConnectionData GetDataLocation()
        {
            if (ExcelCon != null)
            {
                return ExcelCon.GetDataLocation();
            }
            return GetDefaultDataLocation();
        }
    }
}
