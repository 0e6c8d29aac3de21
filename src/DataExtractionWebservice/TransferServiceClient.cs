/*
 * Client proxy for ITransferService: every method passes its arguments unchanged to the channel
 * that ClientBase creates and returns that channel's result. It adds no retries, conversion or
 * error handling, so faults and communication errors reach the caller. A ClientBase whose channel
 * has faulted cannot make further calls, so a caller that catches such an error needs a new
 * instance.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace DataExtractionTool.DataExtractionWebservice
{
    /// <summary>
    /// Client proxy. The parameterless constructor takes binding and address from the client
    /// endpoint in App.config (system.serviceModel).
    /// </summary>
    public class TransferServiceClient : ClientBase<ITransferService>, ITransferService
    {
        /// <summary>
        /// ClientBase throws here when the configuration has no endpoint for this contract, or more
        /// than one without a name to choose between them.
        /// </summary>
        public TransferServiceClient()
        {
        }

        /// <summary>
        /// Ignores App.config; the binding and address must match what the service exposes, or the
        /// first call fails.
        /// </summary>
        public TransferServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public GuidWrapper RegisterDataExtrationTool(DataExtractionToolClient client) => Channel.RegisterDataExtrationTool(client);

        public bool IsDisabled(string uniqueKey) => Channel.IsDisabled(uniqueKey);

        /// <summary>
        /// RemoteFileInfo.Dispose closes FileByteStream and sets it to null, so the request must
        /// not be disposed before this call has sent it.
        /// </summary>
        public ValidationMessage UploadFile(RemoteFileInfo request) => Channel.UploadFile(request);

        public ValidationMessage UploadBackup(RemoteFileInfo request) => Channel.UploadBackup(request);

        public long getPositionOfUpload(string uniqueKey, string taskName, int batchNumber) => Channel.getPositionOfUpload(uniqueKey, taskName, batchNumber);

        public UploadResponse Upload(UploadRequest request) => Channel.Upload(request);

        public long GetUploadedBytes(string uniqueKey, string filename) => Channel.GetUploadedBytes(uniqueKey, filename);

        /// <summary>
        /// The returned Chunk holds a Stream; read Data before calling Chunk.Dispose, which closes
        /// it and sets it to null.
        /// </summary>
        public Chunk DownloadChunk(DownloadRequest request) => Channel.DownloadChunk(request);

        public long GetMyMax(string uniqueKey, string dataSet, string primaryKey, string extractionName) => Channel.GetMyMax(uniqueKey, dataSet, primaryKey, extractionName);

        /// <summary>
        /// System.DateTime and System.Guid are written out because this file imports only the
        /// ServiceModel namespaces.
        /// </summary>
        public System.DateTime GetMyLastUpRunDate(string uniqueKey, string extractionName, string dataSet) => Channel.GetMyLastUpRunDate(uniqueKey, extractionName, dataSet);

        public bool ResetTask(string uniqueKey, string taskName, string setName) => Channel.ResetTask(uniqueKey, taskName, setName);

        public ColumnWrapper[] getColumnsForThisName(string uniqueKey, string dataSetName) => Channel.getColumnsForThisName(uniqueKey, dataSetName);

        public string SyncWithServer(string uniqueKey, string name, string query, bool push) => Channel.SyncWithServer(uniqueKey, name, query, push);

        public ExtractionQueries[] getQueryTasks(string uniqueKey) => Channel.getQueryTasks(uniqueKey);

        public QueryTaskWrapper[] GetQueries(string uniqueKey) => Channel.GetQueries(uniqueKey);

        public void SendResultsQueries(QueryResultWrapper result) => Channel.SendResultsQueries(result);

        public CommandWrapper[] GetMyOpenCommands(string uniqueKey) => Channel.GetMyOpenCommands(uniqueKey);

        public UpdateFilesTaskWrapper[] GetUpdateTasks(string uniqueKey) => Channel.GetUpdateTasks(uniqueKey);

        public void SyncConnectors(string uniqueKey, ClientConnectorWrapper[] connectors) => Channel.SyncConnectors(uniqueKey, connectors);

        public void SyncTasks(string uniqueKey, ClientTaskWrapper[] tasks) => Channel.SyncTasks(uniqueKey, tasks);

        public void CreateLog(string uniqueKey, long id, string databaseName, bool hadErrorLastRun, TaskTypes taskType,
                              System.DateTime lastRunDateTime, LogRecord[] logs, string version, System.Guid uniqueId)
            => Channel.CreateLog(uniqueKey, id, databaseName, hadErrorLastRun, taskType, lastRunDateTime, logs, version, uniqueId);

        public void ClearLogs(string uniqueKey, long id, TaskTypes taskType) => Channel.ClearLogs(uniqueKey, id, taskType);

        public ValidationMessage Sendmessage(ServerMail mail) => Channel.Sendmessage(mail);
    }
}
