/*
 * Runs the same extraction as the Oracle connector but through SQL Server Management Objects: the
 * ServerConnection from SMOConnection runs the query and returns a SqlDataReader. prepare stores
 * the run values, and execute fetches the connection and calls GetInsertQueries. That method gets
 * a run time from the handler and lets it rewrite the query, reads the schema, prepares the SQLite
 * output on the first row and routes each row to the insert, update or mixed buffer. The class
 * also overrides GetFirstRowTemplate to build a literal row template from the first row, and
 * offers query checks that return column types or a whole result table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Enums;
using DataExtractionTool.Interfaces;
using System.Data.SqlClient;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using Microsoft.SqlServer;
using Microsoft.SqlServer.Management;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DataType = DataExtractionTool.Helpers.DatabaseWrappers.DataType;

namespace DataExtractionTool.Helpers.Connectors.Implementation
{
    /// <summary>
    /// Registers the class with the name and mapping name SMOSQL and with ConnectionChooser as its
    /// user control type.
    /// </summary>
    [Connector("SMOSQL", "SMOSQL", typeof(ConnectionChooser))]
    public class SMOSQL : ParentConnector, IConnector
    {
        #region Attributes

        public event EventHandler<LogEventArgs> updateLog;
        public event EventHandler<FinishExtractingEventArgs> finishExtracting;
        private string conString;
        /// <summary>
        /// Taken from SMOConnection.getServerObject on every execute and query check; all SQL runs
        /// through its ExecuteReader.
        /// </summary>
        private ServerConnection conn;
        private Server serverCon;
        ITransactionDataHandler datahandler;
        private string setName;
        private int batchNumber;
        private string uniqueKey;
        private TransactionTypes ttype;

        /// <summary>
        /// Must be set before execute or the checks; if it is null, calling getServerObject throws,
        /// and execute logs and rethrows that error.
        /// </summary>
        public SmoConnection SMOConnection { get; set; }

        #endregion

        #region Constructor
        
        public SMOSQL()
        {
            ColumnData = new List<DataType>();
        }

        /// <summary>
        /// The cast throws InvalidCastException unless the connection string is an SmoConnection.
        /// </summary>
        public SMOSQL(ParentConnectionString conString)
        {
            ColumnData = new List<DataType>();
            SMOConnection = (SmoConnection)conString;
        }

        #endregion

        #region Prepare and execute

        /// <summary>
        /// Must be called before execute, which uses SQLiteCreator, taskName and these stored
        /// values on the first row.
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
            SMOConnection = (SmoConnection)con;
        }

        /// <summary>
        /// Errors from getting the connection or from GetInsertQueries are logged here again and
        /// then rethrown.
        /// </summary>
        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;

                addLogMessage("Preparations in" + typeof(SmoConnection).Name, null);
                conn = SMOConnection.getServerObject();
                ColumnData = new List<DataType>();
                GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception ex)
            {
                addLogMessage("Preparations in" + typeof(SmoConnection).Name, ex);
                throw;
            }
        }


        #endregion

        #region private functions

        /// <summary>
        /// Builds one DataType per schema row; only columns whose DataTypeName equals varchar or
        /// nvarchar (case-sensitive) get a size constraint, e.g. an nvarchar of size 100 gives
        /// (100).
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            addLogMessage("Starting with Colomn data fetch in" + typeof(SmoConnection).Name, null);

            foreach (DataRow row in tableInformation.Rows)
            {
                DataType dataType = new DataType
                {
                    Name = row.Field<string>("ColumnName")
                };

                if (row["DataTypeName"].Equals("varchar") || row["DataTypeName"].Equals("nvarchar"))
                {
                    dataType.Constraint = "(" + row["ColumnSize"].ToString() + ")";
                }

                ColumnData.Add(dataType);
            }
        }

        /// <summary>
        /// Relies on ColumnData being in reader column order, which is the order in which
        /// GetColumnData appends it.
        /// </summary>
        private void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
            {
                ColumnData[i].DataTypeCol = reader.GetFieldType(i);
            }
        }

        /// <summary>
        /// The counters and buffers are reset, and the handler's Prepare supplies the run time
        /// before its ModifyQuery rewrites the query with the date clause.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            // Declared outside the try so that the finally can close the reader on success and on
            // failure; it stays null if the query never ran.
            SqlDataReader dr = null;
            try
            {
                addLogMessage("Starting with data fetch in" + typeof(ConnectionSql).Name, null);
                serverCon = new Server(conn);
                insertBuilder = new StringBuilder();
                updateBuilder = new StringBuilder();
                mixedBuilder = new StringBuilder();

                numberOfInsertQueries = 0;
                numberOfUpdateQueries = 0;
                numberOfMixedQueries = 0;
                DateTime runTime = datahandler.Prepare(taskName, setName);
                query = datahandler.ModifyQuery(query, DateWhereClause);

                dr = conn.ExecuteReader(query);

                GetColumnData(dr.GetSchemaTable());
                addLogMessage("Start reading data in" + typeof(ConnectionSql).Name, null);

                bool isFirstRow = true;
                while (dr.Read())
                {
                    // SQLite setup waits for the first row because it needs the field types; an
                    // empty result skips it but still calls Finish and raises the finish event.
                    if (isFirstRow)
                    {
                        getColumnDataTypes(dr);
                        SQLiteCreator.setRequiredValues(ColumnData, taskName, this.setName, this.batchNumber, this.ttype, datahandler.getPrimaryKeyColumn(), runTime, uniqueKey);
                        SQLiteCreator.prepare(datahandler);
                        SQLiteCreator.createSQLite(taskName);

                        isFirstRow = false;
                    }

                    // A Skip row goes straight to the next Read without touching any buffer.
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
                datahandler.Finish();
                foreach (string log in datahandler.GetAffectedNumberRowLog())
                    addLogMessage(log);

                // Any statements still buffered are handed to the base class before
                // finishExtracting fires.
                AddOpenQuerys();
                updateFinish(runTime);
                addLogMessage("Done with data fetch in" + typeof(ConnectionSql).Name);
            }
            catch (Exception ex)
            {
                // The exception is logged, rethrown to execute and logged there again.
                addLogMessage("data fetch in" + typeof(ConnectionSql).Name, ex);
                throw;
            }
            finally
            {
                dr?.Close();
            }
        }

        /// <summary>
        /// Writes only when the builder is blank: any existing non-blank text makes it return at
        /// once, so only the first row shapes the template.
        /// </summary>
        protected override void GetFirstRowTemplate(IDataReader reader, StringBuilder builder, string tableName)
        {
            if (!string.IsNullOrWhiteSpace(builder.ToString()))
            {
                return;
            }

            // The base class templateString is formatted with the table name, and then each column
            // is appended as 'value' AS 'name', separated by commas.
            builder.Append(string.Format(templateString, tableName));
            int i = 0;

            foreach (DataType datatype in ColumnData)
            {
                if (i > 0)
                {
                    builder.Append(",");
                }
                
                // A DBNull value turns into an empty string, so a null column becomes ''.
                string val = reader[i].ToString();
                if (ColumnData[i].DataTypeCol == typeof(DateTime))
                {
                    val = FormattedDate(val);
                }

                // Single quotes are doubled for the SQL literal, e.g. it's becomes 'it''s'.
                val = val.Replace("'", "''");
                builder.Append("'" + val + "' AS '" + datatype.Name + "'");
                i++;
            }
        }

        /// <summary>
        /// Raises finishExtracting with the run time, but only when it has subscribers.
        /// </summary>
        private void updateFinish(DateTime runTime)
        {
            if (finishExtracting != null)
                finishExtracting(this, new FinishExtractingEventArgs(runTime));
        }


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

        /// <summary>
        /// Empty, because each execute builds its own buffers and column list.
        /// </summary>
        public void reset()
        { }

        /// <summary>
        /// Reads only the first row to get field types; the reader is closed afterwards.
        /// </summary>
        public List<DataType> getDataForTypeValidation(string query)
        {
            // A fresh list, so columns from an earlier run or check are not kept.
            ColumnData = new List<DataType>();
            
            conn = SMOConnection.getServerObject();

            IDataReader reader = conn.ExecuteReader(query);
            GetColumnData(reader.GetSchemaTable());
            reader.Read();
            getColumnDataTypes(reader);
            reader.Close();
            return ColumnData;
        }

        /// <summary>
        /// Loads the whole result into a DataTable; it returns true whenever no exception is
        /// thrown, because errors propagate to the caller.
        /// </summary>
        public bool validateQuery(string query, out DataTable results)
        {
            conn = SMOConnection.getServerObject();
            IDataReader reader = conn.ExecuteReader(query);

            DataTable table = new DataTable();
            table.Load(reader);

            results = table;

            return true;
        }

        public ParentConnectionString getConnectionString()
        {
            return SMOConnection;
        }

        public string GetDatabaseName()
        {
            // Returns DatabaseName, or an empty string when no connection is set.
            return SMOConnection != null ? SMOConnection.DatabaseName : string.Empty;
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
            // Returns 0 when no connection is set.
            return SMOConnection != null ? SMOConnection.ID : 0;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            return SMOConnection != null ? SMOConnection.GetDefaultDataLocation() : default(ConnectionData);
        }

        public ConnectionData GetDataLocation()
        {
            // Falls back to GetDefaultDataLocation, which without SMOConnection returns the
            // default ConnectionData value.
            return SMOConnection != null ? SMOConnection.GetDataLocation() : GetDefaultDataLocation();
        }

        #endregion
    }
}
