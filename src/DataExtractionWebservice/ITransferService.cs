/*
 * Declares the operations the tool calls on the server: registration, uploads of files, backups
 * and chunks, chunked download, lookups for extraction runs, polling for queries, commands and
 * update-files tasks, and reports of connectors, tasks, logs and mail. WCF allows a message
 * contract only as the single parameter, and an operation that uses one must return a message
 * contract or void. That is why each streaming operation bundles all its values in one request
 * class.
 */
using System;
using System.ServiceModel;

namespace DataExtractionTool.DataExtractionWebservice
{
    /// <summary>
    /// The web service the tool talks to. Operations that carry a stream (or answer one that
    /// does) take and return message contracts; all others use data contracts and plain types.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", ConfigurationName = "DataExtractionWebservice.ITransferService")]
    public interface ITransferService
    {
        /// <summary>
        /// WCF builds each operation's action from its method name, so these names, spelling
        /// included, must stay as the service declares them or calls stop matching.
        /// </summary>
        [OperationContract]
        GuidWrapper RegisterDataExtrationTool(DataExtractionToolClient client);

        [OperationContract]
        bool IsDisabled(string uniqueKey);

        [OperationContract]
        ValidationMessage UploadFile(RemoteFileInfo request);

        [OperationContract]
        ValidationMessage UploadBackup(RemoteFileInfo request);

        [OperationContract]
        long getPositionOfUpload(string uniqueKey, string taskName, int batchNumber);

        [OperationContract]
        UploadResponse Upload(UploadRequest request);

        [OperationContract]
        long GetUploadedBytes(string uniqueKey, string filename);

        /// <summary>
        /// DownloadNewFiles puts into the DownloadRequest it builds the byte count that a failed
        /// earlier attempt saved in task.ReceivedBytes, and resets that count to 0 after a complete
        /// download.
        /// </summary>
        [OperationContract]
        Chunk DownloadChunk(DownloadRequest request);

        [OperationContract]
        long GetMyMax(string uniqueKey, string dataSet, string primaryKey, string extractionName);

        [OperationContract]
        DateTime GetMyLastUpRunDate(string uniqueKey, string extractionName, string dataSet);

        [OperationContract]
        bool ResetTask(string uniqueKey, string taskName, string setName);

        [OperationContract]
        ColumnWrapper[] getColumnsForThisName(string uniqueKey, string dataSetName);

        [OperationContract]
        string SyncWithServer(string uniqueKey, string name, string query, bool push);

        [OperationContract]
        ExtractionQueries[] getQueryTasks(string uniqueKey);

        [OperationContract]
        QueryTaskWrapper[] GetQueries(string uniqueKey);

        [OperationContract]
        void SendResultsQueries(QueryResultWrapper result);

        [OperationContract]
        CommandWrapper[] GetMyOpenCommands(string uniqueKey);

        [OperationContract]
        UpdateFilesTaskWrapper[] GetUpdateTasks(string uniqueKey);

        [OperationContract]
        void SyncConnectors(string uniqueKey, ClientConnectorWrapper[] connectors);

        [OperationContract]
        void SyncTasks(string uniqueKey, ClientTaskWrapper[] tasks);

        [OperationContract]
        void CreateLog(string uniqueKey, long id, string databaseName, bool hadErrorLastRun, TaskTypes taskType,
                       DateTime lastRunDateTime, LogRecord[] logs, string version, Guid uniqueId);

        [OperationContract]
        void ClearLogs(string uniqueKey, long id, TaskTypes taskType);

        [OperationContract]
        ValidationMessage Sendmessage(ServerMail mail);
    }
}
