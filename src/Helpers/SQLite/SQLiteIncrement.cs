/*
 * Creates a SQLite database for a task and runs SQL against it, reporting messages and exceptions
 * through the updateLog event. A caller fills the inherited fields with setRequiredValues, builds
 * the file, database and identity table with createSQLite, sends statements through either execute
 * overload, and ends with Finish, which returns the inherited path. The identity table gets an
 * empty criteria string, and prepare ignores its handler. Every failure in creation or execution
 * is logged with its exception and then rethrown to the caller.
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
    public class SQLiteIncrement : SqlLiteDatabaseCreator, ISQLiteCreator
    {
        #region Logging

        /// <summary>
        /// Raised for each log message; with no subscriber the null-conditional invoke drops the
        /// message.
        /// </summary>
        public event EventHandler<LogEventArgs> updateLog;

        /// <summary>
        /// Wraps the text and optional exception in LogEventArgs, passing null as the third
        /// argument.
        /// </summary>
        void addLogMessage(string message, Exception e = null)
        {
            updateLog?.Invoke(this, new LogEventArgs(message, e, null));
        }


        #endregion

    

        #region Main

        public void createSQLite(string taskName)
        {
            addLogMessage("Creating SQLite in" + typeof(SQLiteIncrement).Name);
            // Creation errors are logged and rethrown, so no execute runs against a missing
            // database.
            try
            {
                createFile(taskName);
                CreateDatabase();
                // An empty criteria string is passed, where the replacing writer passes the query
                // it took in prepare.
                this.CreateIndentityTable("");
               
            }
            catch (Exception e)
            {
                addLogMessage("Error in creating SQLIte"+ typeof(SQLiteIncrement).Name, e);
                // A bare throw keeps the original stack trace after the message is logged.
                throw;
            }
        }

        /// <summary>
        /// Does nothing, so any handler, including null, is accepted.
        /// </summary>
        public void prepare(ITransactionDataHandler handler)
        {
            return;
        }

        /// <summary>
        /// Copies each argument into inherited fields with no checks, so null or empty values pass
        /// through as given.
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
            // The body runs at most once: success breaks out and failure rethrows after logging.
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

        /// <summary>
        /// The whole list goes to the inherited RunQuery overload in one call, so a failure is
        /// logged once for the list, not per statement.
        /// </summary>
        public void execute(List<string> queries)
        {
            try
            {
                this.RunQuery(queries);
            }
            catch (Exception e)
            {

                addLogMessage("Error in running SQL", e);
                throw;
            }
        }


        /// <summary>
        /// Nothing here closes or checks the database; it only logs and returns the inherited path
        /// field.
        /// </summary>
        public String Finish()
        {
            addLogMessage("Finished in" + typeof(SQLiteIncrement).Name);
            return this.path;
        }
        #endregion
    }
}
