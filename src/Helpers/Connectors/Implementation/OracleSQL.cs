/*
 * Reads rows from an Oracle database through Oracle.DataAccess and hands them to a transaction
 * data handler and an SQLite creator. prepare stores the task, set, batch, type and unique key.
 * execute then builds the connection string from OracleCon, opens a connection and calls
 * GetInsertQueries. That method gets a run time from the handler and lets it rewrite the query,
 * reads the schema into ColumnData, sets up the SQLite output on the first row, and sorts each row
 * into the insert, update or mixed buffer as the handler decides. Two further methods read column
 * types or a whole result table so a query can be checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Enums;
using DataExtractionTool.Interfaces;
using System.Data.SqlClient;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using Oracle.DataAccess;
using Oracle.DataAccess.Client;

namespace DataExtractionTool.Helpers.Connectors.Implementation
{
    /// <summary>
    /// Registers the class with the name and mapping name OracleSQL and with ConnectionChooser as
    /// its user control type.
    /// </summary>
    [Connector("OracleSQL", "OracleSQL", typeof(ConnectionChooser))]
    public class OracleSQL : ParentConnector, IConnector
    {
        #region Attributes
        /// <summary>
        /// Rebuilt from OracleCon by createConnectionString before each connection is opened.
        /// </summary>
        private string conString;
        /// <summary>
        /// execute, getDataForTypeValidation and validateQuery each replace it with a new
        /// OracleConnection; the field keeps the last one.
        /// </summary>
        private OracleConnection conn;
        /// <summary>
        /// Holds the handler from the latest execute call; GetInsertQueries reads it, so execute
        /// sets it first.
        /// </summary>
        ITransactionDataHandler datahandler;
        private string setName;
        private int batchNumber;
        /// <summary>
        /// setName, batchNumber, ttype and uniqueKey are only stored by prepare and passed on to
        /// the SQLite creator when the first row is read.
        /// </summary>
        private string uniqueKey;
        private TransactionTypes ttype;
        /// <summary>
        /// Must be set, by the constructor or setConnectionString, before execute or the query
        /// checks, because createConnectionString dereferences it.
        /// </summary>
        public OracleConnectionString OracleCon { get; set; }

        #endregion

        #region Constructor

        public OracleSQL()
        {
            ColumnData = new List<DataType>();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the given connection string is of another
        /// subtype.
        /// </summary>
        public OracleSQL(ParentConnectionString conString)
        {
            ColumnData = new List<DataType>();
            OracleCon = (OracleConnectionString)conString;
        }

        #endregion

        #region Prepare and execute

        /// <summary>
        /// Has to run before execute, because GetInsertQueries uses SQLiteCreator, taskName and
        /// these stored values.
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
            OracleCon = (OracleConnectionString)con;
        }

        public ParentConnectionString getConnectionString()
        {
            return OracleCon;
        }

        /// <summary>
        /// Entry point of an extraction: a failure here or in GetInsertQueries is logged once more
        /// here and then rethrown unchanged.
        /// </summary>
        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;
                addLogMessage("Preparations in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, null);
                conn = new OracleConnection();
                createConnectionString();
                conn.ConnectionString = conString;
                // The list is cleared so that columns from an earlier run are not kept, since
                // GetColumnData only appends.
                ColumnData = new List<DataType>();
                GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception ex)
            {
                addLogMessage("Preparations in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, ex);
                throw;
            }
        }


        #endregion

        #region private functions

        /// <summary>
        /// Turns each schema row into a DataType with the column name; string columns also get
        /// their size as a constraint, e.g. a ColumnSize of 40 gives (40).
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            addLogMessage("Starting with Colomn data fetch in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, null);

            foreach (DataRow row in tableInformation.Rows)
            {
                DataType dataType = new DataType
                {
                    Name = row.Field<string>("ColumnName")
                };

                if (row["DataType"] as Type == typeof(string))
                {
                    dataType.Constraint = "(" + row["ColumnSize"].ToString() + ")";
                }

                ColumnData.Add(dataType);
            }
        }

        /// <summary>
        /// Copies the field type of each reader ordinal into ColumnData, so ColumnData must list
        /// the columns in reader order, which is how GetColumnData builds it.
        /// </summary>
        private void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
                ColumnData[i].DataTypeCol = reader.GetFieldType(i);
        }

        /// <summary>
        /// Order matters: the handler's Prepare yields the run time before the query is rewritten,
        /// and the counters and buffers are reset so that a second run starts empty.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            try
            {
                addLogMessage("Starting with data fetch in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, null);
                conn.Open();
                OracleCommand cmd = new OracleCommand
                {
                    CommandType = CommandType.Text,
                    Connection = conn
                };

                insertBuilder = new System.Text.StringBuilder();
                updateBuilder = new System.Text.StringBuilder();
                mixedBuilder = new System.Text.StringBuilder();
                numberOfInsertQueries = 0;
                numberOfUpdateQueries = 0;
                numberOfMixedQueries = 0;
                OracleDataReader dr;
                DateTime runTime = datahandler.Prepare(taskName, setName);
                query = datahandler.ModifyQuery(query, DateWhereClause);

                cmd.CommandText = query;
                dr = cmd.ExecuteReader();
                // The schema comes from the reader before any row is read, so ColumnData has names
                // and sizes even when the result is empty.
                GetColumnData(dr.GetSchemaTable());
                addLogMessage("Start reading data in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, null);

                bool isFirstRow = true;
                while (dr.Read())
                {
                    // SQLite setup needs the field types and the handler's key column, so it waits
                    // for the first row; with no rows it never happens, yet Finish and the finish
                    // event still run.
                    if (isFirstRow)
                    {
                        getColumnDataTypes(dr);
                        SQLiteCreator.setRequiredValues(ColumnData, taskName, this.setName, this.batchNumber, this.ttype,datahandler.getPrimaryKeyColumn(),runTime,uniqueKey);
                        SQLiteCreator.prepare(datahandler);
                        SQLiteCreator.createSQLite(taskName);

                        isFirstRow = false;
                    }

                    // The handler decides for each row; a Skip row goes straight to the next Read
                    // and leaves every buffer untouched.
                    switch (datahandler.WhatDoINeedToDo(dr))
                    {
                        case TypeRecord.Insert:
                            AddValuesToInsertBuilder(dr);
                            break;

                        case TypeRecord.Update:
                            AddValuesToUpdateBuilder(dr);
                            break;

                        case TypeRecord.Mixed:
                            AddValuesToMixedBuilder(dr);
                            break;

                        case TypeRecord.Skip:
                            continue;
                    }
                }
                // The connection is closed before Finish and the finish event; after an exception
                // the catch closes it.
                conn.Close();
                datahandler.Finish();

                // Each line of the handler's row-count log is forwarded to updateLog.
                foreach (string log in datahandler.GetAffectedNumberRowLog())
                    addLogMessage(log);


                // Buffered statements are flushed by AddOpenQuerys before listeners are told the
                // run time.
                AddOpenQuerys();
                updateFinish(runTime);
                addLogMessage("Done with data fetch in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
            catch (Exception ex)
            {
                // The exception is logged, the connection is closed, and the exception is rethrown
                // to execute, which logs it again.
                addLogMessage("data fetch in" + System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name, ex);
                conn.Close();
                throw;
            }
        }

        #endregion


        #region Connection String

        private void createConnectionString()
        {
            conString = OracleCon.CreateConnectionString(false);
        }

        #endregion

        #region Events

        public event EventHandler<LogEventArgs> updateLog;
        /// <summary>
        /// Raises finishExtracting with the run time, but only when it has subscribers.
        /// </summary>
        private void updateFinish(DateTime runTime)
        {
            if (finishExtracting != null)
                finishExtracting(this, new FinishExtractingEventArgs(runTime));
        }

        public event EventHandler<FinishExtractingEventArgs> finishExtracting;

        /// <summary>
        /// Messages are dropped when updateLog has no subscribers.
        /// </summary>
        private void addLogMessage(string message, Exception e = null)
        {
            if (updateLog != null)
                updateLog(this, new LogEventArgs(message, e));
        }
        #endregion

        #region IConnector Implementation

        public void reset()
        { }

        /// <summary>
        /// Opens its own connection, reads the schema and the field types of the first row, and
        /// closes the connection in finally even when reading fails; it returns the shared
        /// ColumnData list.
        /// </summary>
        public List<DataType> getDataForTypeValidation(string query)
        {
            ColumnData = new List<DataType>();

            conn = new OracleConnection();
            createConnectionString();
            conn.ConnectionString = conString;

            conn.Open();

            OracleCommand cmd = new OracleCommand
            {
                CommandText = query,
                CommandType = CommandType.Text,
                Connection = conn
            };
            try
            {
                IDataReader reader = cmd.ExecuteReader();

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
        /// Loads every result row into a DataTable; it returns true whenever no exception escapes,
        /// because errors from Open or from the query propagate to the caller.
        /// </summary>
        public bool validateQuery(string query, out DataTable results)
        {
            conn = new OracleConnection();
            createConnectionString();
            conn.ConnectionString = conString;

            conn.Open();

            OracleCommand cmd = new OracleCommand
            {
                CommandText = query,
                CommandType = CommandType.Text,
                Connection = conn
            };
            try
            {
                IDataReader reader = cmd.ExecuteReader();

                DataTable table = new DataTable();
                table.Load(reader);

                results = table;
                reader = null;
            }
            finally
            {
                conn.Close();
            }
            return true;
        }

        public string GetDatabaseName()
        {
            // Returns DisplayName, or an empty string when no connection string is set.
            return OracleCon != null ? OracleCon.DisplayName : string.Empty;
        }

        public string GetServerInformation()
        {
            return string.Empty;
        }

        public string GetRunningTime()
        {
            return string.Empty;
        }

        public long GetConnectorId()
        {
            // Returns 0 when no connection string is set.
            return OracleCon != null ? OracleCon.ID : 0;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            return OracleCon != null ? OracleCon.GetDefaultDataLocation() : default(ConnectionData);
        }

        public ConnectionData GetDataLocation()
        {
            // Falls back to GetDefaultDataLocation, which without OracleCon returns the default
            // ConnectionData value.
            return OracleCon != null ? OracleCon.GetDataLocation() : GetDefaultDataLocation();
        }

        #endregion
    }
}
