// Stand-in for the Data Extraction Tool's web service: the ITransferService operations, each
// answered from the files in the data folder (layout in Program.cs).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using DataExtractionTool.DataExtractionWebservice;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TransferServiceStub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
                     IncludeExceptionDetailInFaults = true)]
    public class TransferService : ITransferService
    {
        private const int ChunkSize = 1024 * 1024;

        // SQLite column types the tool writes (TypeSQLiteMapper) and the .NET types they stand for.
        private static readonly string[,] ColumnTypes =
        {
            { "DECIMAL(19,5)", "System.Decimal" }, { "VARCHAR", "System.String" }, { "SMALLINT", "System.Int16" },
            { "INTEGER", "System.Int32" }, { "BIGINT", "System.Int64" }, { "FLOAT", "System.Double" },
            { "BIT", "System.Boolean" }, { "DATETIME", "System.DateTime" }
        };

        private static readonly JsonSerializerSettings JsonSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.Indented,
            Converters = { new StringEnumConverter() }
        };

        private readonly string root;
        private readonly object gate = new object();

        public TransferService(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        #region Registration

        public GuidWrapper RegisterDataExtrationTool(DataExtractionToolClient client)
        {
            var answer = new GuidWrapper();
            var accounts = Path.Combine(root, "accounts.txt");
            string password;
            try
            {
                password = Encoding.UTF8.GetString(Convert.FromBase64String(client.Password ?? string.Empty));
            }
            catch (FormatException)
            {
                return answer;
            }
            if (!File.Exists(accounts))
            {
                return answer;
            }

            foreach (var line in File.ReadAllLines(accounts))
            {
                var separator = line.IndexOf(':');
                if (line.StartsWith("#") || separator < 0)
                {
                    continue;
                }
                if (line.Substring(0, separator).Trim() == client.Name && line.Substring(separator + 1) == password)
                {
                    answer.valid = true;
                    answer.applicationGuid = Guid.NewGuid();
                    WriteJson(Path.Combine(root, "clients", answer.applicationGuid + ".json"),
                              new { client.Name, client.IpAddress, client.Version, Registered = DateTime.Now });
                    Console.WriteLine("Registered " + client.Name + " as " + answer.applicationGuid);
                    break;
                }
            }
            return answer;
        }

        public bool IsDisabled(string uniqueKey)
        {
            return KnownKey(uniqueKey) == null;
        }

        #endregion

        #region Uploads

        public ValidationMessage UploadFile(RemoteFileInfo request)
        {
            return ReceiveFile(request, true);
        }

        public ValidationMessage UploadBackup(RemoteFileInfo request)
        {
            return ReceiveFile(request, false);
        }

        public long getPositionOfUpload(string uniqueKey, string taskName, int batchNumber)
        {
            var part = TaskPart(Client(uniqueKey), taskName, batchNumber);
            return File.Exists(part) ? new FileInfo(part).Length : 0;
        }

        public UploadResponse Upload(UploadRequest request)
        {
            var key = Client(request.UniqueKey);
            var part = FilePart(key, request.Filename);
            Directory.CreateDirectory(Path.GetDirectoryName(part));
            using (var target = new FileStream(part, FileMode.Append, FileAccess.Write))
            {
                request.Data?.CopyTo(target);
            }

            var held = new FileInfo(part).Length;
            if (!request.AllDataSent)
            {
                return new UploadResponse { ReceivedBytes = held };
            }
            var final = UploadPath(key, request.Subfolder, request.Filename);
            MoveOver(part, final);
            Console.WriteLine("Upload of " + final + " completed, " + held + " bytes");
            return new UploadResponse { IsCompleted = true, ReceivedBytes = held };
        }

        public long GetUploadedBytes(string uniqueKey, string filename)
        {
            var part = FilePart(Client(uniqueKey), filename);
            return File.Exists(part) ? new FileInfo(part).Length : 0;
        }

        /// <summary>
        /// Writes the stream at StreamPosition into the task's partial file. Once it holds Length
        /// bytes it becomes the uploaded file; an extraction zip is then read in.
        /// </summary>
        private ValidationMessage ReceiveFile(RemoteFileInfo request, bool isExtraction)
        {
            var key = Client(request.UniqueKey);
            var part = TaskPart(key, request.TaskName, request.BatchNumber);
            Directory.CreateDirectory(Path.GetDirectoryName(part));
            using (var target = new FileStream(part, FileMode.OpenOrCreate, FileAccess.Write))
            {
                if (request.StreamPosition > target.Length)
                {
                    return Message("Invalid position " + request.StreamPosition + ", the server holds " + target.Length + " bytes");
                }
                target.SetLength(request.StreamPosition);
                target.Seek(0, SeekOrigin.End);
                try
                {
                    request.FileByteStream.CopyTo(target);
                }
                catch (Exception e)
                {
                    return Message("Upload interrupted at " + target.Length + " bytes: " + e.Message);
                }
            }

            var held = new FileInfo(part).Length;
            if (held < request.Length)
            {
                return Message("Incomplete File: " + held + " of " + request.Length + " bytes");
            }
            if (held > request.Length)
            {
                File.Delete(part);
                return Message("Invalid File: " + held + " bytes received, " + request.Length + " announced");
            }

            var final = UploadPath(key, request.Subfolder, request.FileName);
            MoveOver(part, final);
            Console.WriteLine("Received " + final + ", " + held + " bytes");
            if (isExtraction && IsZip(final))
            {
                var error = ImportExtraction(key, final);
                if (error != null)
                {
                    return Message("Invalid File: " + error);
                }
            }
            return Message("Valid File");
        }

        /// <summary>
        /// Keeps every SQLite file with a WhoAmI row from the zip under extractions/, by the task,
        /// data set and batch it names. Returns an error text, or null.
        /// </summary>
        private string ImportExtraction(string key, string zipPath)
        {
            var passwordFile = Path.Combine(root, "zippassword.txt");
            var imported = 0;
            try
            {
                using (var zip = new ZipFile(zipPath))
                {
                    if (File.Exists(passwordFile))
                    {
                        zip.Password = File.ReadAllText(passwordFile).Trim();
                    }
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile)
                        {
                            continue;
                        }
                        var temp = Path.Combine(root, "extractions", key, ".incoming-" + Guid.NewGuid());
                        Directory.CreateDirectory(Path.GetDirectoryName(temp));
                        using (var input = zip.GetInputStream(entry))
                        using (var output = File.Create(temp))
                        {
                            input.CopyTo(output);
                        }

                        string task, dataSet;
                        long batch;
                        try
                        {
                            using (var connection = Open(temp))
                            using (var command = new SQLiteCommand("SELECT TaskName, DataSetName, BatchNumber FROM WhoAmI", connection))
                            using (var reader = command.ExecuteReader())
                            {
                                if (!reader.Read())
                                {
                                    throw new InvalidDataException("WhoAmI is empty");
                                }
                                task = Convert.ToString(reader["TaskName"]);
                                dataSet = Convert.ToString(reader["DataSetName"]);
                                batch = Convert.ToInt64(reader["BatchNumber"]);
                            }
                        }
                        catch (Exception)
                        {
                            File.Delete(temp);
                            continue;
                        }
                        MoveOver(temp, Path.Combine(DataSetFolder(key, task, dataSet), batch + ".sqlite"));
                        Console.WriteLine("Extraction " + task + "/" + dataSet + " batch " + batch + " read in");
                        imported++;
                    }
                }
            }
            catch (Exception e) when (e is ZipException || e is IOException)
            {
                return e.Message;
            }
            return imported == 0 ? "no extraction database (WhoAmI table) in the archive" : null;
        }

        #endregion

        #region Extraction data sets

        public long GetMyMax(string uniqueKey, string dataSet, string primaryKey, string extractionName)
        {
            long max = 0;
            var column = "\"" + primaryKey.Replace("\"", "\"\"") + "\"";
            foreach (var file in DataSetFiles(Client(uniqueKey), extractionName, dataSet))
            {
                using (var connection = Open(file))
                {
                    foreach (var table in new[] { "InsertTable", "UpdateTable", "MixedTable" })
                    {
                        using (var command = new SQLiteCommand("SELECT MAX(CAST(" + column + " AS INTEGER)) FROM " + table, connection))
                        {
                            var value = command.ExecuteScalar();
                            if (value != null && value != DBNull.Value)
                            {
                                max = Math.Max(max, Convert.ToInt64(value));
                            }
                        }
                    }
                }
            }
            return max;
        }

        public DateTime GetMyLastUpRunDate(string uniqueKey, string extractionName, string dataSet)
        {
            var last = DateTime.MinValue;
            foreach (var file in DataSetFiles(Client(uniqueKey), extractionName, dataSet))
            {
                using (var connection = Open(file))
                using (var command = new SQLiteCommand("SELECT TimeOfRun FROM WhoAmI", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        DateTime time;
                        if (DateTime.TryParse(Convert.ToString(reader[0], CultureInfo.InvariantCulture), CultureInfo.InvariantCulture,
                                              DateTimeStyles.None, out time) && time > last)
                        {
                            last = time;
                        }
                    }
                }
            }
            return last;
        }

        public bool ResetTask(string uniqueKey, string taskName, string setName)
        {
            var folder = DataSetFolder(Client(uniqueKey), taskName, setName);
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            return true;
        }

        /// <summary>
        /// The columns of the data set's newest uploaded batch, from any task.
        /// </summary>
        public ColumnWrapper[] getColumnsForThisName(string uniqueKey, string dataSetName)
        {
            var tasksFolder = Path.Combine(root, "extractions", Client(uniqueKey));
            var newest = !Directory.Exists(tasksFolder) ? null : Directory.GetDirectories(tasksFolder)
                .Select(task => Path.Combine(task, Safe(dataSetName)))
                .Where(Directory.Exists)
                .SelectMany(folder => Directory.GetFiles(folder, "*.sqlite"))
                .OrderByDescending(File.GetLastWriteTimeUtc)
                .FirstOrDefault();
            var columns = new List<ColumnWrapper>();
            if (newest == null)
            {
                return columns.ToArray();
            }

            using (var connection = Open(newest))
            using (var command = new SQLiteCommand("PRAGMA table_info(InsertTable)", connection))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var type = Convert.ToString(reader["type"]);
                    var column = new ColumnWrapper { Name = Convert.ToString(reader["name"]), DataTypeString = "System.String" };
                    for (var i = 0; i < ColumnTypes.GetLength(0); i++)
                    {
                        if (type.StartsWith(ColumnTypes[i, 0], StringComparison.OrdinalIgnoreCase))
                        {
                            column.DataTypeString = ColumnTypes[i, 1];
                            var constraint = type.Substring(ColumnTypes[i, 0].Length);
                            column.Constraint = constraint.Length == 0 ? null : constraint;
                            break;
                        }
                    }
                    columns.Add(column);
                }
            }
            return columns.ToArray();
        }

        public string SyncWithServer(string uniqueKey, string name, string query, bool push)
        {
            var file = Path.Combine(root, "queries", Client(uniqueKey) + ".json");
            lock (gate)
            {
                var queries = ReadJson<Dictionary<string, string>>(file) ?? new Dictionary<string, string>();
                if (push || !queries.ContainsKey(name))
                {
                    queries[name] = query;
                    WriteJson(file, queries);
                }
                return queries[name];
            }
        }

        public ExtractionQueries[] getQueryTasks(string uniqueKey)
        {
            var queries = ReadJson<Dictionary<string, string>>(Path.Combine(root, "queries", Client(uniqueKey) + ".json"));
            return (queries ?? new Dictionary<string, string>())
                .Select(q => new ExtractionQueries { Name = q.Key, Query = q.Value }).ToArray();
        }

        #endregion

        #region Downloads

        public Chunk DownloadChunk(DownloadRequest request)
        {
            var path = Path.Combine(root, "downloads", SafePath(request.Filename));
            if (!File.Exists(path))
            {
                throw new FaultException("No such file to download: " + request.Filename);
            }

            byte[] data;
            using (var source = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                var offset = Math.Max(0, request.ReceivedBytes);
                data = new byte[Math.Max(0, Math.Min(ChunkSize, source.Length - offset))];
                source.Seek(offset, SeekOrigin.Begin);
                var read = 0;
                while (read < data.Length)
                {
                    read += source.Read(data, read, data.Length - read);
                }
            }
            return new Chunk { AllDataSent = data.Length == 0, Data = new MemoryStream(data) };
        }

        #endregion

        #region Queued work

        public CommandWrapper[] GetMyOpenCommands(string uniqueKey)
        {
            return Queued<CommandWrapper>(Client(uniqueKey), "commands", true).Select(q => q.Value).ToArray();
        }

        public UpdateFilesTaskWrapper[] GetUpdateTasks(string uniqueKey)
        {
            var key = Client(uniqueKey);
            var tasks = Queued<UpdateFilesTaskWrapper>(key, "updates", true).Select(q => q.Value).ToArray();
            foreach (var task in tasks)
            {
                task.Connector = CompleteConnector(key, task.Connector);
            }
            return tasks;
        }

        public QueryTaskWrapper[] GetQueries(string uniqueKey)
        {
            var key = Client(uniqueKey);
            var queries = Queued<QueryTaskWrapper>(key, "queries", false).Select(q => q.Value).ToArray();
            foreach (var query in queries)
            {
                query.ClientConnector = CompleteConnector(key, query.ClientConnector);
            }
            return queries;
        }

        public void SendResultsQueries(QueryResultWrapper result)
        {
            var key = Client(result.UniqueKey);
            WriteJson(Path.Combine(root, "results", key, result.QueryTaskID + ".json"), result);
            lock (gate)
            {
                foreach (var answered in Queued<QueryTaskWrapper>(key, "queries", false).Where(q => q.Value.ID == result.QueryTaskID))
                {
                    File.Delete(answered.Key);
                }
            }
        }

        /// <summary>
        /// The queued items of a kind by file, in file name order; consumed ones are deleted.
        /// </summary>
        private List<KeyValuePair<string, T>> Queued<T>(string key, string kind, bool consume)
        {
            var items = new List<KeyValuePair<string, T>>();
            var folder = Path.Combine(root, "queue", key, kind);
            if (!Directory.Exists(folder))
            {
                return items;
            }
            lock (gate)
            {
                foreach (var file in Directory.GetFiles(folder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
                {
                    items.Add(new KeyValuePair<string, T>(file, ReadJson<T>(file)));
                    if (consume)
                    {
                        File.Delete(file);
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// A connector given only by its ID gets the rest from the client's last SyncConnectors.
        /// </summary>
        private ClientConnectorWrapper CompleteConnector(string key, ClientConnectorWrapper connector)
        {
            if (connector == null || !string.IsNullOrEmpty(connector.ConnectorType))
            {
                return connector;
            }
            var synced = ReadJson<ClientConnectorWrapper[]>(Path.Combine(root, "connectors", key + ".json"));
            return synced?.FirstOrDefault(c => c.ConnectorID == connector.ConnectorID) ?? connector;
        }

        #endregion

        #region Received state

        public void SyncConnectors(string uniqueKey, ClientConnectorWrapper[] connectors)
        {
            WriteJson(Path.Combine(root, "connectors", Client(uniqueKey) + ".json"), connectors ?? new ClientConnectorWrapper[0]);
        }

        public void SyncTasks(string uniqueKey, ClientTaskWrapper[] tasks)
        {
            WriteJson(Path.Combine(root, "tasks", Client(uniqueKey) + ".json"), tasks ?? new ClientTaskWrapper[0]);
        }

        public void CreateLog(string uniqueKey, long id, string databaseName, bool hadErrorLastRun, TaskTypes taskType,
                              DateTime lastRunDateTime, LogRecord[] logs, string version, Guid uniqueId)
        {
            var file = LogFile(Client(uniqueKey), id, taskType);
            var entry = new { UniqueId = uniqueId, DatabaseName = databaseName, HadErrorLastRun = hadErrorLastRun,
                              LastRunDateTime = lastRunDateTime, Version = version, Logs = logs };
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.AppendAllText(file, JsonConvert.SerializeObject(entry, Formatting.None, new StringEnumConverter()) + "\n");
            }
        }

        public void ClearLogs(string uniqueKey, long id, TaskTypes taskType)
        {
            File.Delete(LogFile(Client(uniqueKey), id, taskType));
        }

        public ValidationMessage Sendmessage(ServerMail mail)
        {
            var key = Client(mail.UniqueKey);
            if (string.IsNullOrWhiteSpace(mail.To))
            {
                return Message("Mail not accepted: no recipient");
            }
            var folder = Path.Combine(root, "mails", key);
            WriteJson(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".json"),
                      new { mail.To, mail.Subject, mail.Body });
            return Message("Mail accepted, " + Directory.GetFiles(folder, "*.json").Length + " held for this client");
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The normalised key of a registered client, or null.
        /// </summary>
        private string KnownKey(string uniqueKey)
        {
            Guid key;
            if (!Guid.TryParse(uniqueKey, out key) || !File.Exists(Path.Combine(root, "clients", key + ".json")))
            {
                return null;
            }
            return key.ToString();
        }

        private string Client(string uniqueKey)
        {
            var key = KnownKey(uniqueKey);
            if (key == null)
            {
                throw new FaultException("Unknown client key: " + uniqueKey);
            }
            return key;
        }

        private string TaskPart(string key, string taskName, int batchNumber)
        {
            return Path.Combine(root, "uploads", key, ".partial", "task-" + Safe(taskName) + "." + batchNumber);
        }

        private string FilePart(string key, string filename)
        {
            return Path.Combine(root, "uploads", key, ".partial", "file-" + Safe(filename));
        }

        private string UploadPath(string key, string subfolder, string filename)
        {
            return Path.Combine(root, "uploads", key, SafePath(subfolder), Safe(filename));
        }

        private string DataSetFolder(string key, string taskName, string dataSet)
        {
            return Path.Combine(root, "extractions", key, Safe(taskName), Safe(dataSet));
        }

        private IEnumerable<string> DataSetFiles(string key, string taskName, string dataSet)
        {
            var folder = DataSetFolder(key, taskName, dataSet);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.sqlite") : new string[0];
        }

        private string LogFile(string key, long id, TaskTypes taskType)
        {
            return Path.Combine(root, "logs", key, taskType + "-" + id + ".jsonl");
        }

        private static SQLiteConnection Open(string file)
        {
            var connection = new SQLiteConnection("Data Source=" + file + ";Pooling=False;");
            connection.Open();
            return connection;
        }

        private static bool IsZip(string file)
        {
            var head = new byte[4];
            using (var stream = File.OpenRead(file))
            {
                return stream.Read(head, 0, 4) == 4 && head[0] == 'P' && head[1] == 'K' && head[2] == 3 && head[3] == 4;
            }
        }

        private static void MoveOver(string from, string to)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Delete(to);
            File.Move(from, to);
        }

        /// <summary>
        /// A single file or folder name from what the client sent.
        /// </summary>
        private static string Safe(string name)
        {
            var safe = new string((name ?? string.Empty).Select(c => Path.GetInvalidFileNameChars().Contains(c) || c == '\\' ? '_' : c).ToArray());
            return safe.Trim('.').Length == 0 ? "_" + safe : safe;
        }

        /// <summary>
        /// A relative path from what the client sent (either slash), without . or .. parts.
        /// </summary>
        private static string SafePath(string path)
        {
            var parts = (path ?? string.Empty).Split('/', '\\').Where(p => p.Length > 0 && p != "." && p != "..").Select(Safe);
            return Path.Combine(parts.ToArray());
        }

        private static ValidationMessage Message(string text)
        {
            return new ValidationMessage { message = text };
        }

        private static T ReadJson<T>(string file)
        {
            return File.Exists(file) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(file), JsonSettings) : default(T);
        }

        private static void WriteJson(string file, object value)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(value, JsonSettings));
        }

        #endregion
    }
}
