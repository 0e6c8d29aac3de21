/*
 * Reads rows from an ODBC source and hands them to the base class's insert, update and mixed
 * builders and to an SQLite creator, reporting progress through updateLog and completion through
 * finishExtracting. Callers set the connection string, through the constructor or
 * setConnectionString, and call prepare before execute; execute builds a fresh connection and runs
 * GetInsertQueries. That method lets the transaction data handler rewrite the query, takes column
 * metadata from the reader's schema, sets up SQLite on the first row, and routes each row by the
 * handler's verdict. getDataForTypeValidation and validateQuery reuse the same conn field for
 * one-off reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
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

namespace DataExtractionTool.Helpers
{
    [Connector("ODBCReader", "ODBCReader", typeof(ConnectionChooser))]
    public class ODBCReader : ParentConnector, IConnector
    {
        /// <summary>
        /// Shared by every read path. getDataForTypeValidation and validateQuery replace it with a
        /// connection that is disposed by the time they return, so execute always creates a new
        /// one.
        /// </summary>
        private OdbcConnection conn;
        /// <summary>
        /// Set by execute and read throughout GetInsertQueries, so GetInsertQueries depends on
        /// execute having run first.
        /// </summary>
        private ITransactionDataHandler datahandler;
        /// <summary>
        /// Rebuilt from ODBCConString each time a connection is opened, so it holds the last string
        /// used.
        /// </summary>
        public string conString;
        public OdbcConnectionString ODBCConString { get; set; }

        /// <summary>
        /// These values are stored by prepare and passed to the handler and SQLiteCreator during
        /// the read; if prepare is never called, they keep their defaults.
        /// </summary>
        private string setName;
        private int batchNumber;
        private TransactionTypes ttype;
        private string uniqueKey;
        public ODBCReader()
        {
            ColumnData = new List<DataType>();
        }

        /// <summary>
        /// A non-null argument of another ParentConnectionString type throws InvalidCastException;
        /// null is stored as is.
        /// </summary>
        public ODBCReader(ParentConnectionString conString)
        {
            ColumnData = new List<DataType>();
            this.ODBCConString = (OdbcConnectionString) conString;
        }

        /// <summary>
        /// Must precede execute, because GetInsertQueries uses SQLiteCreator and these values when
        /// the first row arrives.
        /// </summary>
        public void prepare(string taskName, ISQLiteCreator SQLiteCreator,string SetName, int BatchNumber, TransactionTypes type, string uniqueKey)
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
            this.ODBCConString = (OdbcConnectionString) con;
        }

        /// <summary>
        /// ColumnData is replaced so that columns from an earlier run don't mix with the new
        /// schema. Any setup or read failure is logged here as well and then rethrown to the
        /// caller.
        /// </summary>
        public void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler)
        {
            try
            {
                this.datahandler = datahandler;
                addLogMessage("Preparations in" + typeof(OdbcConnectionString).Name);
                this.conn = new OdbcConnection();

                createConnectionString();
                this.conn.ConnectionString = conString;
                ColumnData = new List<DataType>();
                GetInsertQueries(query, DateWhereClause);
            }
            catch (Exception e)
            {
                addLogMessage("Preparations in"  + typeof(OdbcConnectionString).Name, e);
                throw;
            }
        }

        /// <summary>
        /// Builds one DataType per schema-table row, in column order, which getColumnDataTypes
        /// relies on when it indexes the reader by position. Only string columns get a Constraint,
        /// the size in parentheses: a ColumnSize of 50 gives "(50)".
        /// </summary>
        protected override void GetColumnData(DataTable tableInformation)
        {
            addLogMessage("Starting with Colomn data fetch in" + typeof(OdbcConnectionString).Name);
            foreach (DataRow row in tableInformation.Rows)
            {
                var data = new DataType();
                data.Name = row.Field<string>("ColumnName");
                
                if (row["DataType"] as Type == typeof(string))
                {
                    data.Constraint = "(" + row["ColumnSize"] + ")";
                }

                ColumnData.Add(data);
            }
        }
        /// <summary>
        /// Matches by position: ColumnData[i] takes the type of reader column i. ColumnData must
        /// therefore hold exactly the reader's columns in order, because a longer list would make
        /// GetFieldType go past the last column.
        /// </summary>
        private void getColumnDataTypes(IDataReader reader)
        {
            for (int i = 0; i < ColumnData.Count; i++)
            {
                ColumnData[i].DataTypeCol = reader.GetFieldType(i);
            }
        }

        /// <summary>
        /// Clears the builders and counters before any row is read, so totals from an earlier run
        /// are not carried over.
        /// </summary>
        protected override void GetInsertQueries(string query, string DateWhereClause)
        {
            try
            {
                addLogMessage("Starting with data fetch in" + typeof(OdbcConnectionString).Name);
                insertBuilder = new StringBuilder();
                updateBuilder = new StringBuilder();
                mixedBuilder = new StringBuilder();
                numberOfInsertQueries = 0;
                numberOfUpdateQueries = 0;
                numberOfMixedQueries = 0;
                // The time returned by Prepare goes to SQLiteCreator and, at the end, to the
                // finishExtracting event.
                var start = datahandler.Prepare(taskName, setName);
                // The handler may rewrite the query, using the date clause, before it is run.
                query = datahandler.ModifyQuery(query, DateWhereClause);

                this.conn.Open();
                using (OdbcCommand selectCommand = new OdbcCommand(query, this.conn))
                {
                    using (OdbcDataReader reader = selectCommand.ExecuteReader())
                    {
                        // Column names and string sizes come from the schema before any row is
                        // read; their CLR types are filled in on the first row.
                        GetColumnData(reader.GetSchemaTable());
                        addLogMessage("Start reading data in" + typeof(OdbcConnectionString).Name);
                        bool first = true;

                        while (reader.Read())
                        {
                            try
                            {
                                // Field types and the SQLite setup wait for the first row. A query
                                // that returns no rows therefore never creates the SQLite output,
                                // yet still reaches Finish and the finishExtracting event.
                                if (first)
                                {
                                    getColumnDataTypes(reader);
                                    // The creator is configured with columns, batch, type, key
                                    // column and start time before prepare and createSQLite are
                                    // called.
                                    this.SQLiteCreator.setRequiredValues(ColumnData, taskName, setName, batchNumber, ttype, datahandler.getPrimaryKeyColumn(),start, uniqueKey);
                                    this.SQLiteCreator.prepare(datahandler);
                                    this.SQLiteCreator.createSQLite(taskName);
                                    first = false;
                                }

                                // Rows judged Skip, and any verdict outside the four cases, are
                                // dropped without touching a builder.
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
                            catch (Exception e)
                            {
                                // A failure on one row stops the whole read: it is logged here and
                                // then rethrown to the outer catch, which closes the connection.
                                addLogMessage("data fetch in" + typeof(OdbcConnectionString).Name,e);
                                throw;
                            }
                        }
                        // Close is called here on the normal path and in the catch below when
                        // the command or the read throws.
                        this.conn.Close();
                    }
                }

                // Finish and the finishExtracting event fire only after every row has been read.
                // AddOpenQuerys writes the last rows before the finishExtracting event.
                datahandler.Finish();
                addLogMessage("New rows: " + numberOfInsertQueries);
                addLogMessage("Update rows: " + numberOfUpdateQueries);
                addLogMessage("Mix rows: " + numberOfMixedQueries);
                AddOpenQuerys();
                updateFinish(start);
                addLogMessage("Done with data fetch in" + typeof(OdbcConnectionString).Name);
            }
            catch (Exception e)
            {
                this.conn.Close();
                addLogMessage("data fetch in" + typeof(OdbcConnectionString).Name, e);
                throw;
            }
        }

        private void createConnectionString()
        {
            this.conString = this.ODBCConString.CreateConnectionString(false);
        }

        /// <summary>
        /// Subscribers receive the time that Prepare returned, not the time the read ended.
        /// </summary>
        private void updateFinish(DateTime runTime)
        {
            this.finishExtracting?.Invoke(this, new FinishExtractingEventArgs(runTime));
        }

        /// <summary>
        /// A message passed with an exception becomes an error entry, because LogEventArgs treats a
        /// missing isError as true.
        /// </summary>
        private void addLogMessage(string message, Exception e = null)
        {
            updateLog?.Invoke(this, new LogEventArgs(message, e));
        }

        public void reset()
        {
            
        }

        /// <summary>
        /// Returns column names, string sizes and CLR types for a query without touching the
        /// builders or SQLite. The reader is advanced once before the types are read; the result of
        /// Read is not checked.
        /// </summary>
        public List<DataType> getDataForTypeValidation(string query)
        {
            ColumnData = new List<DataType>();
            using (var conn = this.conn = new OdbcConnection())
            {
                createConnectionString();
                this.conn.ConnectionString = conString;
                this.conn.Open();
                using (OdbcCommand selectCommand = new OdbcCommand(query, this.conn))
                {
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        GetColumnData(reader.GetSchemaTable());
                        reader.Read();
                        getColumnDataTypes(reader);
                        this.conn.Close();
                    }
                }
            }

            return ColumnData;
        }

        /// <summary>
        /// Loads the whole query result into results. The method returns true whenever the query
        /// runs, and a connection or query failure comes out as an exception rather than false.
        /// </summary>
        public bool validateQuery(string query, out DataTable results)
        {
            using (var conn = this.conn = new OdbcConnection())
            {
                createConnectionString();
                this.conn.ConnectionString = conString;
                this.conn.Open();
                using (OdbcCommand selectCommand = new OdbcCommand(query, this.conn))
                {
                    using (var reader = selectCommand.ExecuteReader())
                    {
                        DataTable tble = new DataTable();
                        tble.Load(reader);
                        results = tble;
                        this.conn.Close();
                    }
                }
            }
            return true;
        }

        public ParentConnectionString getConnectionString()
        {
            return ODBCConString;
        }

        /// <summary>
        /// Empty when no connection string is set; otherwise the stored ConnectionString text.
        /// </summary>
        public string GetDatabaseName()
        {
            return ODBCConString == null? String.Empty : ODBCConString.ConnectionString;
        }

        public string GetServerInformation()
        {
            return ODBCConString == null ? String.Empty : ODBCConString.GetServerInformation();
        }

        public string GetRunningTime()
        {
            return ODBCConString == null ? String.Empty : ODBCConString.GetRunningTime();
        }

        /// <summary>
        /// 0 is returned when no connection string is configured.
        /// </summary>
        public long GetConnectorId()
        {
            return ODBCConString == null ? 0 : ODBCConString.ID;
        }

        public ConnectionData GetDefaultDataLocation()
        {
            return ODBCConString == null ? new ConnectionData() : ODBCConString.GetDefaultDataLocation();
        }

        public ConnectionData GetDataLocation()
        {
            // Falls back to GetDefaultDataLocation, which gives an empty ConnectionData when no
            // connection string is set.
            return ODBCConString == null ? GetDefaultDataLocation() : ODBCConString.GetDataLocation();
        }

        /// <summary>
        /// Raised through addLogMessage for every progress and error message.
        /// </summary>
        public event EventHandler<LogEventArgs> updateLog;
        /// <summary>
        /// Raised once per GetInsertQueries run, after AddOpenQuerys.
        /// </summary>
        public event EventHandler<FinishExtractingEventArgs> finishExtracting;

        
    }
}
