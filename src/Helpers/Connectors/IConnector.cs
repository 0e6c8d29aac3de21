/*
 * The source side of an extraction. prepare hands the connector the ISQLiteCreator that receives
 * rows, along with the task, set, batch, transaction type and unique key. execute then runs a
 * query with a date where clause and the ITransactionDataHandler that decides each row's fate.
 * Progress and completion are reported through updateLog and finishExtracting.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.Helpers.Connectors
{
    /// <summary>
    /// A data source that a task reads from: extraction into SQLite, query validation and the
    /// server details shown for a task.
    /// </summary>
    public interface IConnector
    {
        event EventHandler<LogEventArgs> updateLog;

        event EventHandler<FinishExtractingEventArgs> finishExtracting;

        /// <summary>
        /// The batch number, transaction type and unique key match the values
        /// ISQLiteCreator.setRequiredValues takes.
        /// </summary>
        void prepare(string taskName, ISQLiteCreator SQLiteCreator, string SetName, int BatchNumber, TransactionTypes type, string uniqueKey);

        void setConnectionString(ParentConnectionString con);

        ParentConnectionString getConnectionString();

        void execute(string query, string DateWhereClause, ITransactionDataHandler datahandler);

        void reset();

        List<DataType> getDataForTypeValidation(string query);

        /// <summary>
        /// Gives the outcome as a bool and the query's DataTable through results.
        /// </summary>
        bool validateQuery(string query, out DataTable results);

        string GetDatabaseName();

        string GetServerInformation();

        string GetRunningTime();

        long GetConnectorId();

        ConnectionData GetDefaultDataLocation();

        ConnectionData GetDataLocation();
    }
}
