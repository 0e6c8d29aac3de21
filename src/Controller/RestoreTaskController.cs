using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model.Tasks;
using ICSharpCode.SharpZipLib.Zip;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// The steps of a restore task: download the archive, take the backup out of it and restore
    /// it on the task's SQL Server.
    /// </summary>
    public class RestoreTaskController : TaskController
    {
        private static RestoreTaskController _instance;

        public static new RestoreTaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new RestoreTaskController();
            }
            return _instance;
        }

        /// <summary>
        /// Downloads the task's file into DownloadLocation as Filename and returns its path. From
        /// the web service it continues after task.ReceivedBytes; when it fails part way the bytes
        /// on disk are kept in task.ReceivedBytes, so the next run resumes.
        /// </summary>
        public string DownloadFile(RestoreTask task)
        {
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            var folder = settings.DownloadLocation.GetPathOrDefaultFromConstants(@"C:\Download\");
            Directory.CreateDirectory(folder);
            var localFile = Path.Combine(folder, task.Filename);

            if (task.DownloadUsingFTP)
            {
                if (task.FTPSettings == null)
                {
                    throw new InvalidOperationException("The task has no FTP settings!");
                }
                // The task's own path; several tasks can share one FTP settings entry.
                var remoteFile = string.IsNullOrEmpty(task.Subfolder) ? task.Filename : task.Subfolder + "/" + task.Filename;
                try
                {
                    FtpController.GetInstance().DownloadFile(task.FTPSettings, remoteFile, localFile);
                }
                catch (Exception)
                {
                    task.ReceivedBytes = File.Exists(localFile) ? new FileInfo(localFile).Length : 0;
                    throw;
                }
                return localFile;
            }

            var request = new DownloadRequest { Filename = task.Filename, ReceivedBytes = task.ReceivedBytes };
            try
            {
                new WebserviceController().DownloadFile(folder, task.Endpoint, request);
            }
            catch (DownloadException e)
            {
                task.ReceivedBytes = e.ReceivedBytes;
                throw;
            }
            return localFile;
        }

        /// <summary>
        /// Takes the first .bak out of the zip into the zip's folder and returns its path; empty
        /// when the zip holds none. A file that is no readable zip gives FileFormatException.
        /// </summary>
        public string ExtractBackupFile(string zipFile)
        {
            try
            {
                using (var zip = new ZipFile(zipFile))
                {
                    zip.Password = Compression.ZipPassword;
                    var entry = zip.Cast<ZipEntry>()
                        .FirstOrDefault(e => e.IsFile && e.Name.EndsWith(".bak", StringComparison.OrdinalIgnoreCase));
                    if (entry == null)
                    {
                        return string.Empty;
                    }

                    var backupFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(zipFile)), Path.GetFileName(entry.Name));
                    using (var input = zip.GetInputStream(entry))
                    using (var output = File.Create(backupFile))
                    {
                        input.CopyTo(output);
                    }
                    return backupFile;
                }
            }
            catch (ZipException e)
            {
                throw new FileFormatException("The downloaded file is not a valid backup archive: " + e.Message, e);
            }
        }

        /// <summary>
        /// Restores the backup over the connector's database (WITH REPLACE). Each file in the
        /// backup is moved to where the database keeps its files now, or to the server's default
        /// folders when it does not exist yet.
        /// </summary>
        public void RestoreDatabase(string backupFile, RestoreTask task)
        {
            var connection = (task.Connector as ConnectionSql)?.SQLServerCon;
            if (connection == null)
            {
                throw new ConnectorException("A restore needs a SQL Server connection!");
            }

            DataTable files;
            using (var listCommand = new SqlCommand("RESTORE FILELISTONLY FROM DISK = @disk"))
            {
                listCommand.Parameters.AddWithValue("@disk", backupFile);
                files = connection.ExecuteQuery(listCommand, false);
            }
            var location = task.Connector.GetDataLocation();

            var restore = new StringBuilder("RESTORE DATABASE @database FROM DISK = @disk WITH REPLACE");
            using (var command = new SqlCommand())
            {
                command.Parameters.AddWithValue("@database", connection.DatabaseName);
                command.Parameters.AddWithValue("@disk", backupFile);

                int dataFiles = 0, logFiles = 0;
                for (int i = 0; i < files.Rows.Count; i++)
                {
                    var logicalName = files.Rows[i]["LogicalName"].ToString();
                    var isLog = string.Equals(files.Rows[i]["Type"].ToString(), "L", StringComparison.OrdinalIgnoreCase);
                    var number = isLog ? logFiles++ : dataFiles++;
                    var fileName = connection.DatabaseName + (number > 0 ? "_" + logicalName : "") + (isLog ? "_log.ldf" : number > 0 ? ".ndf" : ".mdf");
                    var target = GetTargetFile(isLog ? location.LogLocation : location.DataLocation, fileName, number == 0);
                    if (target == null)
                    {
                        continue;
                    }

                    restore.Append(", MOVE @logical" + i + " TO @file" + i);
                    command.Parameters.AddWithValue("@logical" + i, logicalName);
                    command.Parameters.AddWithValue("@file" + i, target);
                }

                // Pooled connections to the database (GetDataLocation opened one, or failed to
                // while it does not exist yet) would hold it or repeat that failure afterwards.
                SqlConnection.ClearPool(new SqlConnection(connection.CreateConnectionString()));
                command.CommandText = restore.ToString();
                connection.ExecuteNonQuery(command, true);
            }
        }

        /// <summary>
        /// Where a file of the restored database goes, as the server sees it. The location is the
        /// current file itself (kept for the first data or log file) or a folder; null when unknown.
        /// </summary>
        private static string GetTargetFile(string location, string fileName, bool first)
        {
            if (string.IsNullOrWhiteSpace(location))
            {
                return null;
            }

            var extension = Path.GetExtension(location).ToLowerInvariant();
            var isFile = extension == ".mdf" || extension == ".ldf" || extension == ".ndf";
            if (isFile && first)
            {
                return location;
            }

            // The server's own separator is kept, so a Windows server gets "D:\Data\Sales.mdf".
            var folder = isFile ? location.Substring(0, location.LastIndexOfAny(new[] { '\\', '/' }) + 1) : location;
            var separator = folder.Contains("\\") ? "\\" : "/";
            return folder.TrimEnd('\\', '/') + separator + fileName;
        }
    }
}
