/*
 * createSQLite opens the file for a task and prepare takes the row handler. setRequiredValues
 * takes the columns, table, batch and transaction details, execute runs one query or a list of
 * them, and Finish returns a string, with updateLog reporting progress.
 */
using System;
using System.Collections.Generic;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.TransactionDataHandlers;

namespace DataExtractionTool.Helpers.SQLite
{
    /// <summary>
    /// Writes the rows of an extraction into the SQLite file that is uploaded.
    /// </summary>
    public interface ISQLiteCreator
    {
        event EventHandler<LogEventArgs> updateLog;

        void createSQLite(string taskName);

        void prepare(ITransactionDataHandler handler);

        void setRequiredValues(List<DataType> columns, string taskName, string tableName, int BatchNumber, TransactionTypes typeTransaction, string primaryKey, DateTime timeOfRun, string uniqueKey);

        void execute(string query);

        void execute(List<string> queries);

        String Finish();
    }
}
