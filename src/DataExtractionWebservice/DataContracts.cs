using System;
using System.Runtime.Serialization;

namespace DataExtractionTool.DataExtractionWebservice
{
    /// <summary>
    /// Who registers: account name and Base64 password, plus the client's IP and version.
    /// </summary>
    [DataContract]
    public class DataExtractionToolClient
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string IpAddress { get; set; }
        [DataMember] public string Password { get; set; }
        [DataMember] public string Version { get; set; }
    }

    /// <summary>
    /// Answer to a registration: valid, and then the key the client uses from now on.
    /// </summary>
    [DataContract]
    public class GuidWrapper
    {
        [DataMember] public bool valid { get; set; }
        [DataMember] public Guid applicationGuid { get; set; }
    }

    /// <summary>
    /// A column of an uploaded data set. DataTypeString is the .NET type name (System.Int32, ...),
    /// Constraint the size suffix such as "(50)".
    /// </summary>
    [DataContract]
    public class ColumnWrapper
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string DataTypeString { get; set; }
        [DataMember] public string Constraint { get; set; }
    }

    /// <summary>
    /// An extraction query the server holds for one of the client's extraction tasks.
    /// </summary>
    [DataContract]
    public class ExtractionQueries
    {
        [DataMember] public string Name { get; set; }
        [DataMember] public string Query { get; set; }
    }

    /// <summary>
    /// A command for one of the client's tasks (Task is the task's ID).
    /// </summary>
    [DataContract]
    public class CommandWrapper
    {
        [DataMember] public DetCommand Command { get; set; }
        [DataMember] public int Task { get; set; }
        [DataMember] public TaskTypes Type { get; set; }
    }

    /// <summary>
    /// A connection of the client as the server knows it.
    /// </summary>
    [DataContract]
    public class ClientConnectorWrapper
    {
        [DataMember] public long ConnectorID { get; set; }
        [DataMember] public string ConnectorType { get; set; }
        [DataMember] public string ConnectionString { get; set; }
        [DataMember] public string DatabaseName { get; set; }
        [DataMember] public bool EvolutionDatabase { get; set; }
        [DataMember] public string EvolutionVersion { get; set; }
        [DataMember] public bool IsRestore { get; set; }
    }

    /// <summary>
    /// A task of the client as the server knows it.
    /// </summary>
    [DataContract]
    public class ClientTaskWrapper
    {
        [DataMember] public long TaskId { get; set; }
        [DataMember] public string TaskName { get; set; }
        [DataMember] public TaskTypes TaskType { get; set; }
        [DataMember] public long ConnectorId { get; set; }
    }

    /// <summary>
    /// A query the server wants run on one of the client's connections.
    /// </summary>
    [DataContract]
    public class QueryTaskWrapper
    {
        [DataMember] public long ID { get; set; }
        [DataMember] public string Query { get; set; }
        [DataMember] public ClientConnectorWrapper ClientConnector { get; set; }
        [DataMember] public DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// The result of a QueryTaskWrapper: JSON rows (or affected rows) in Data, or an error text.
    /// </summary>
    [DataContract]
    public class QueryResultWrapper
    {
        [DataMember] public string UniqueKey { get; set; }
        [DataMember] public long QueryTaskID { get; set; }
        [DataMember] public DateTime ExecutionTime { get; set; }
        [DataMember] public string Data { get; set; }
        [DataMember] public string Exception { get; set; }
    }

    /// <summary>
    /// A remote task that downloads FileLocation, replaces the files in the folder found by
    /// PathDeterminationMethod/PathDetermination, optionally uploads the backup and runs Query.
    /// RetryInterval is in ticks.
    /// </summary>
    [DataContract]
    public class UpdateFilesTaskWrapper
    {
        [DataMember] public Guid UniqueId { get; set; }
        [DataMember] public string TaskName { get; set; }
        [DataMember] public DateTime CreationDate { get; set; }
        [DataMember] public ClientConnectorWrapper Connector { get; set; }
        [DataMember] public string FileLocation { get; set; }
        [DataMember] public PathDeterminationMethod PathDeterminationMethod { get; set; }
        [DataMember] public string PathDetermination { get; set; }
        [DataMember] public bool ShouldUpload { get; set; }
        [DataMember] public string UploadLocation { get; set; }
        [DataMember] public string Query { get; set; }
        [DataMember] public long RetryInterval { get; set; }
        [DataMember] public int MaxRetryCount { get; set; }
    }

    /// <summary>
    /// One line of a task log as the server keeps it.
    /// </summary>
    [DataContract]
    public class LogRecord
    {
        [DataMember] public int BatchNumber { get; set; }
        [DataMember] public string Status { get; set; }
        [DataMember] public bool Error { get; set; }
        [DataMember] public string Message { get; set; }
        [DataMember] public string InnerMessage { get; set; }
        [DataMember] public DateTime TimeOfRecord { get; set; }
    }
}
