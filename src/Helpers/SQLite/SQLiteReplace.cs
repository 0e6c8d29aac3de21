/*
 * Creates a SQLite database whose identity table is built from a replace query, and runs SQL
 * against it, reporting through the updateLog event. prepare needs a TransactionDataHandlerQuery:
 * it copies that handler's ReplaceQuery into ReplaceCriteria, which createSQLite then passes to
 * CreateIndentityTable. setRequiredValues fills inherited fields, the execute overloads run one
 * statement or a list, and Finish returns the inherited path. Failures while executing are logged
 * and rethrown; failures while creating reach the caller without a log entry.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.BusinessLogic;
using DataExtractionTool.Enums;
using System.Data.Common;
using System.Data.SQLite;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.TransactionDataHandlers;


namespace DataExtractionTool.Helpers.SQLite
{
    /// <summary>
    /// With no access modifier the class is internal, so only this assembly can name it.
    /// </summary>
    class SQLiteReplace : SqlLiteDatabaseCreator, ISQLiteCreator
    {
        #region Properties
        /// <summary>
        /// Null until prepare runs; setting it directly before createSQLite has the same effect as
        /// prepare.
        /// </summary>
        public string ReplaceCriteria { get; set; }

        #endregion

        #region Logging

        public event EventHandler<LogEventArgs> updateLog;

        void addLogMessage(string message, Exception e = null)
        {
            // Wraps the text and optional exception in LogEventArgs and raises updateLog if anyone
            // listens.
            updateLog?.Invoke(this, new LogEventArgs(message, e, null));
        }

        #endregion

        #region Main

        /// <summary>
        /// prepare must run first, otherwise ReplaceCriteria is still null when the identity table
        /// is created; as in the incremental writer, errors here propagate.
        /// </summary>
        public void createSQLite(String taskName)
        {

            addLogMessage("Creating SQLite in" + typeof(SQLiteReplace).Name);
            // No try block here, so a creation error is not logged before it propagates.
            this.createFile(taskName);
            this.CreateDatabase();
            this.CreateIndentityTable(ReplaceCriteria);
        }

        public void prepare(ITransactionDataHandler handler)
        {
            // The direct cast throws InvalidCastException for any other handler type, and a null
            // handler throws NullReferenceException when ReplaceQuery is read.
            this.ReplaceCriteria = ((TransactionDataHandlerQuery)handler).ReplaceQuery;
 
        }

        /// <summary>
        /// Copies each argument into inherited fields unchecked.
        /// </summary>
        public void setRequiredValues(List<DataType> columns, string taskName, string tableName, int BatchNumber, TransactionTypes typeTransaction, string primaryKey, DateTime timeOfRun, string uniqueKey)
        {
            this.columns = columns;
            this.TaskName = taskName;
            this.tableName = tableName;
            this.BatchNumber = BatchNumber;
            this.typeTransaction = typeTransaction;
            this.primarykey = primaryKey;
            this.timeOfRun = timeOfRun;
            this.UniqueKey = uniqueKey;
        }

        public void execute(string query)
        {
            // The body runs at most once: success breaks out, failure is logged and rethrown.
            for (int i = 0; i < 1; i++)
            {
                try
                {
                    this.RunQuery(query);
                    break;
                }
                catch (Exception e)
                {
                    addLogMessage("Error in running SQL", e);
                    throw;
                }
            }
        }

        public void execute(List<string> queries)
        {
            try
            {
                // The list is passed whole in a single call.
                this.RunQuery(queries);
            }
            catch (Exception e)
            {

                addLogMessage("Error in running SQL", e);
                throw;
            }
        }


        /// <summary>
        /// Logs and returns the inherited path; nothing is closed here.
        /// </summary>
        public String Finish()
        {

            addLogMessage("Finished in" + typeof(SQLiteReplace).Name);
            return this.path;
        }
        #endregion
    }
}
