using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Runs the update-files tasks the server hands out and does their file work: download, find
    /// the folder, back up, copy and roll back.
    /// </summary>
    public class UpdateFilesTaskController : TaskController
    {
        private static UpdateFilesTaskController _instance;

        public static new UpdateFilesTaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new UpdateFilesTaskController();
            }
            return _instance;
        }

        /// <summary>
        /// Runs the tasks one after another: Execute, CheckLogs, Finish; a failed run is tried
        /// again after RetryInterval, up to MaxRetryCount times. Returns when all are done.
        /// </summary>
        public void ExecuteAllRemoteTasks(List<UpdateFilesTask> tasks)
        {
            foreach (var task in tasks)
            {
                task.Retries = 0;
                RunRemoteTask(task);
                while (task.HadErrorLastRun && task.Retries < task.MaxRetryCount)
                {
                    if (task.RetryInterval > TimeSpan.Zero)
                    {
                        Thread.Sleep(task.RetryInterval);
                    }
                    task.Retries++;
                    RunRemoteTask(task);
                }
            }
        }

        /// <summary>
        /// Downloads the task's FileLocation from the web service into a folder of its own under
        /// DownloadLocation and returns the file's path. A download that fails part way keeps its
        /// bytes in task.ReceivedBytes.
        /// </summary>
        public string DownloadNewFiles(UpdateFilesTask task)
        {
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            var folder = Path.Combine(settings.DownloadLocation.GetPathOrDefaultFromConstants(@"C:\Download\"), task.UniqueID.ToString());
            var localFile = Path.Combine(folder, task.FileLocation);
            Directory.CreateDirectory(Path.GetDirectoryName(localFile));

            var request = new DownloadRequest { Filename = task.FileLocation, ReceivedBytes = task.ReceivedBytes };
            try
            {
                new WebserviceController().DownloadFile(folder, task.Endpoint, request);
            }
            catch (DownloadException e)
            {
                task.ReceivedBytes = e.ReceivedBytes;
                throw;
            }
            task.ReceivedBytes = 0;
            return localFile;
        }

        /// <summary>
        /// The folder whose files are replaced: PathDetermination itself, or the first value the
        /// query in it returns on the connector. It must exist.
        /// </summary>
        public string GetOldPath(PathDeterminationMethod method, string pathDetermination, IConnector connector)
        {
            string path;
            try
            {
                switch (method)
                {
                    case PathDeterminationMethod.FixedPath:
                        path = pathDetermination;
                        break;
                    case PathDeterminationMethod.Query:
                        if (connector == null)
                        {
                            throw new PathDeterminationException(method, "There is no connection to run the query on!");
                        }
                        var result = ExecuteQuery(pathDetermination, connector, CommandType.Text, null);
                        path = result.Rows.Count > 0 ? Convert.ToString(result.Rows[0][0]) : null;
                        break;
                    default:
                        throw new PathDeterminationException(method, "Unknown path determination method!");
                }
            }
            catch (PathDeterminationException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new PathDeterminationException(method, "The path could not be determined: " + e.Message, e);
            }

            path = path?.Trim();
            if (string.IsNullOrWhiteSpace(path) || !Directory.Exists(path))
            {
                throw new PathDeterminationException(method, "The path does not exist: " + path);
            }
            return path;
        }

        /// <summary>
        /// Copies the files of pathOld that the new files replace into backupFullPath (folders
        /// that exist are created there too, so a rollback knows them), zips that folder as
        /// task.GetZipName() in backupPath for the upload, and returns the copies' paths.
        /// </summary>
        public List<string> BackupOldFiles(UpdateFilesTask task, List<string> relativeFiles, string pathOld, string backupFullPath, string backupPath)
        {
            var copies = new List<string>();
            Directory.CreateDirectory(backupFullPath);
            foreach (var relative in relativeFiles)
            {
                var oldFile = Path.Combine(pathOld, relative);
                var copy = Path.Combine(backupFullPath, relative);
                if (File.Exists(oldFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(copy));
                    File.Copy(oldFile, copy, true);
                    copies.Add(copy);
                }
                else if (Directory.Exists(oldFile))
                {
                    Directory.CreateDirectory(copy);
                }
            }

            Compression.GetInstance().CompressFile(backupFullPath, task.GetZipName(), backupPath, true);
            return copies;
        }

        /// <summary>
        /// Copies the extracted files and folders over those in pathOld; throws on the first
        /// failure.
        /// </summary>
        public void CopyNewFiles(string sourceFolder, string pathOld, List<string> relativeFiles)
        {
            foreach (var relative in relativeFiles)
            {
                var source = Path.Combine(sourceFolder, relative);
                var target = Path.Combine(pathOld, relative);
                if (Directory.Exists(source))
                {
                    Directory.CreateDirectory(target);
                }
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(source, target, true);
                }
            }
        }

        /// <summary>
        /// Puts the backed up files back into pathOld and removes the files and folders that did
        /// not exist before. Never throws; what fails is logged on the task.
        /// </summary>
        public void RollbackFiles(UpdateFilesTask task, string backupFullPath, List<string> relativeFiles, string pathOld)
        {
            task.AddMessageLog("Starting rollback!");
            foreach (var relative in relativeFiles)
            {
                try
                {
                    var copy = Path.Combine(backupFullPath, relative);
                    var target = Path.Combine(pathOld, relative);
                    if (File.Exists(copy))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(target));
                        File.Copy(copy, target, true);
                    }
                    else if (!Directory.Exists(copy))
                    {
                        FileHelper.CleanupFiles(target);
                    }
                }
                catch (Exception e)
                {
                    task.AddMessageLog(new LogEventArgs("Error during rollback of " + relative, e));
                }
            }
            task.AddMessageLog("Finished rollback!");
        }

        /// <summary>
        /// One run; HadErrorLastRun is worked out from this run's logs only (Finish clears the logs
        /// of a failed run).
        /// </summary>
        private void RunRemoteTask(UpdateFilesTask task)
        {
            try
            {
                task.Execute();
            }
            catch (Exception e)
            {
                task.AddMessageLog(new LogEventArgs("Error during update files task!", e));
            }

            task.HadErrorLastRun = false;
            task.CheckLogs();
            try
            {
                task.Finish();
            }
            catch (Exception e)
            {
                task.AddMessageLog(new LogEventArgs("Error finishing update files task!", e));
            }
        }
    }
}
