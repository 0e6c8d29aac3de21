/*
 * Reads and writes settings and model rows by table name, id, type or where clause. Several reads
 * take retry and retryCount, which default to true and 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.Helpers.SQLiteLocalDatabases
{
    /// <summary>
    /// The tool's local store of settings, tasks and connections.
    /// </summary>
    public interface ILocalDataAccess
    {
        void LoadApplicationSettings(ApplicationSettings settings, bool retry = true, int retryCount = 0);

        void SaveApplicationSettings(ApplicationSettings settings);

        long GetIDforInstance(string tableName, bool retry = true, int retryCount = 0);

        DataTable GetDataForID(string tableName, long id, bool retry = true, int retryCount = 0);

        /// <summary>
        /// Both this and GetMyDataHandler look up by Guid and mapping name, giving the IConnector
        /// and the ITransactionDataHandler that IConnector.execute pairs.
        /// </summary>
        IConnector GetMyConnector(Guid guid, string mappingName);

        ITransactionDataHandler GetMyDataHandler(Guid guid, string mappingName);

        List<BaseModel> GetListObjects(Type type, string whereClause = null, bool retry = true, int retryCount = 0);

        bool IsConnectorInUse(ParentConnectionString connector);

        /// <summary>
        /// Maps column names to values; UpdateQuery takes the same map plus the row id.
        /// </summary>
        void InsertQuery(string tableName, Dictionary<string, object> columnsAndValues);

        void UpdateQuery(string tableName, Dictionary<string, object> columnsAndValues, long id);

        void Delete(BaseModel baseModelToDelete);

        void DeleteListObjects(Type type, string whereClause, bool retry = true, int retryCount = 0);
    }
}
