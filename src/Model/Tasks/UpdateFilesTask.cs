/*
 * Updates files on disk from a downloaded archive. The archive is extracted next to the download,
 * the folder to update is located, the files about to be replaced are backed up, and the new ones
 * are copied over with rollback on failure; a backup zip may then be uploaded and a query run.
 * DidReplace and DidUpload record progress, so a retried run skips a replacement or an upload that
 * is already done. GetFromWrapper builds the task from a webservice wrapper, and GetZipName ties
 * the zip name to the run time and the task name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Helpers.ReflectionHelpers;
using DataExtractionTool.Model.ConnectionsModels;

namespace DataExtractionTool.Model.Tasks
{
    public class UpdateFilesTask : RemoteScheduledTask
    {
        [MailTreelist]
        public PathDeterminationMethod PathDeterminationMethod { get; set; }
        [MailTreelist]
        public string PathDetermination { get; set; }
        [MailTreelist]
        public string FileLocation { get; set; }
        [MailTreelist]
        public bool ShouldUpload { get; set; }
        /// <summary>
        /// Kept as task state; this class neither reads nor writes it.
        /// </summary>
        [ShowProperty(false)]
        public long ReceivedBytes { get; set; }
        [ShowProperty(false)]
        public bool DidDownload { get; set; }
        /// <summary>
        /// Once true, later runs skip extraction, backup and copying and go straight to upload and
        /// query.
        /// </summary>
        public bool DidReplace { get; set; }
        /// <summary>
        /// Set after the upload step, including when no upload was made.
        /// </summary>
        public bool DidUpload { get; set; }
        [ShowProperty(false)] [MailTreelist]
        public string Query { get; set; }
        /// <summary>
        /// Set during the replace step from the application settings; the upload step looks for the
        /// zip there.
        /// </summary>
        public string BackupPath { get; set; }
        [MailTreelist]
        public List<string> relativeExtractedFiles { get; set; }
        public string UploadLocation { get; set; }

        public UpdateFilesTask()
        {
            relativeExtractedFiles = new List<string>();
        }

        /// <summary>
        /// A connector is resolved only when the wrapper names one: its type comes from
        /// ConnectorType by name, and its saved connection comes from ConnectorID.
        /// </summary>
        public static UpdateFilesTask GetFromWrapper(UpdateFilesTaskWrapper updateFilesTaskWrapper, Endpoint endpoint)
        {
            var updateFilesTask = new UpdateFilesTask();
            var settings = PollSettings.Load();
            var connectorController = ConnectorController.getInstance();

            if (updateFilesTaskWrapper.Connector != null && updateFilesTaskWrapper.Connector != null)
            {
                var conType = Reflectionhelper.GetConnectorTypeByName<ParentConnectionString>(updateFilesTaskWrapper.Connector.ConnectorType);
                var connectionString = connectorController.getConnectionForID(conType, updateFilesTaskWrapper.Connector.ConnectorID);
                updateFilesTask.Connector = connectorController.GetConnectorForString(connectionString);
            }
            updateFilesTask.Endpoint = endpoint;
            updateFilesTask.FileLocation = updateFilesTaskWrapper.FileLocation;
            updateFilesTask.PathDetermination = updateFilesTaskWrapper.PathDetermination;
            updateFilesTask.PathDeterminationMethod = updateFilesTaskWrapper.PathDeterminationMethod;
            updateFilesTask.ShouldUpload = updateFilesTaskWrapper.ShouldUpload;
            updateFilesTask.Name = updateFilesTaskWrapper.TaskName;
            // The mail template is taken from the poll settings rather than from the wrapper.
            updateFilesTask.MailTemplate = settings.UpdateFileTaskMailTemplate;
            updateFilesTask.UniqueID = updateFilesTaskWrapper.UniqueId;
            updateFilesTask.UploadLocation = updateFilesTaskWrapper.UploadLocation;
            updateFilesTask.Query = updateFilesTaskWrapper.Query;
            // The wrapper gives the interval in ticks: 600000000 ticks make one minute.
            updateFilesTask.RetryInterval = TimeSpan.FromTicks(updateFilesTaskWrapper.RetryInterval);
            updateFilesTask.MaxRetryCount = updateFilesTaskWrapper.MaxRetryCount;

            return updateFilesTask;
        }

        /// <summary>
        /// Depends on LastRunDateTime, so the name changes from run to run: the formatted date,
        /// then Name, then ".zip". The run's backup folder uses the same prefix without the
        /// extension.
        /// </summary>
        public string GetZipName()
        {
            return TaskController.GetInstance().GetDateTime(LastRunDateTime, true) + Name + ".zip";
        }

        public override void Execute()
        {
            // DidDownload only selects the log message; the download below runs on every
            // execution, retries included.
            if (HadErrorLastRun)
            {
                if (!DidDownload)
                    AddMessageLog("Restarting download again!");
                else
                    AddMessageLog("Restarting updating again!");
            }
            String downloadedFile = String.Empty;
            AddMessageLog("Starting downloading files");
           
            try
            {
                downloadedFile = UpdateFilesTaskController.GetInstance().DownloadNewFiles(this);
            }
            catch (Exception e)
            {
                AddMessageLog(new LogEventArgs("Error during downloading!", e));
                // Clearing DidDownload makes the next retry log a restarted download.
                DidDownload = false;
                return;
            }

            AddMessageLog("File downloaded to: " + downloadedFile);
            AddMessageLog("Finished downloading files");
            DidDownload = true;

            // Skipped when an earlier run has already replaced the files.
            if (!DidReplace)
            {
                //extract zip file
                AddMessageLog("Starting extracting files!");
                AddMessageLog("Extracting into: " + Path.GetDirectoryName(downloadedFile));

                List<string> absoluteExtractedFiles;
                try
                {
                    // The archive is extracted into the download's own folder, and the returned
                    // paths are relative to it. RelativeToAbsolutePaths turns "bin\app.dll" into
                    // "<that folder>\bin\app.dll".
                    this.relativeExtractedFiles = Compression.GetInstance().ExtractZipFile(downloadedFile,
                        Path.GetDirectoryName(downloadedFile), "ZIP_PASSWORD_PLACEHOLDER");

                    absoluteExtractedFiles = Compression.GetInstance()
                        .RelativeToAbsolutePaths(Path.GetDirectoryName(downloadedFile), relativeExtractedFiles);
                }
                catch (Exception e)
                {
                    AddMessageLog(new LogEventArgs("Error during extracting!", e));
                    DidDownload = false;
                    return;
                }

                // An empty archive ends the run before DidReplace is set, so nothing is backed up
                // or copied.
                if (absoluteExtractedFiles.Count == 0)
                {
                    AddMessageLog("No files found in .zip file!");
                    return;
                }
                AddMessageLog("Extracted files/folders: " + Environment.NewLine + " " +
                              String.Join(Environment.NewLine, this.relativeExtractedFiles));
                AddMessageLog("Finished extracting files!");

                AddMessageLog("Starting determining old path!");
                var pathOld = String.Empty;
                try
                {
                    pathOld = UpdateFilesTaskController.GetInstance()
                        .GetOldPath(this.PathDeterminationMethod, this.PathDetermination, this.Connector);
                }
                catch (Exception e)
                {
                    // Logged as an error, so the run that stops here before replacing anything
                    // is retried.
                    AddMessageLog(new LogEventArgs("Error during determining old path!", e));
                    return;
                }
                AddMessageLog(String.Format("Determination Method: {0}, Old path is: {1}",
                    PathDeterminationMethod.ToString(), pathOld));
                AddMessageLog("Finished determining old path!");

                //make backup 
                AddMessageLog("Backupping old files, only the ones that will be replaced by the new files!");
                // Settings are loaded into a fresh object here, and C:\Backup\ is used when no
                // backup path is set. CreateDirectory does nothing if the folder already exists.
                var backupSettings = new ApplicationSettings();
                LocalStorageController.GetInstance().LoadApplicationSettings(backupSettings, true);
                BackupPath = backupSettings.FileBackupPath.GetPathOrDefaultFromConstants(@"C:\Backup\");
                AddMessageLog("Saving backup files in " + BackupPath);
                Directory.CreateDirectory(BackupPath);
                // The run's own backup folder, named with the zip name's prefix.
                var backupFullPath = Path.Combine(BackupPath, TaskController.GetInstance().GetDateTime(LastRunDateTime, true) + Name);
                List<string> oldFiles;
                try
                {
                    // Only the files listed from the archive are backed up from pathOld; the
                    // returned list is deleted during cleanup.
                    oldFiles = UpdateFilesTaskController.GetInstance()
                            .BackupOldFiles(this, relativeExtractedFiles, pathOld, backupFullPath, BackupPath);
                }
                catch (Exception e)
                {
                    AddMessageLog(new LogEventArgs("Error during backupping old files!", e));
                    return;
                }
                AddMessageLog("Backupped files: " + Environment.NewLine + " " +
                              String.Join(Environment.NewLine, oldFiles));
                AddMessageLog("Backupping old files finished!");

                //copy new to old replace, includes folders
                AddMessageLog("Copying new files started!");
                try
                {
                    UpdateFilesTaskController.GetInstance().CopyNewFiles(Path.GetDirectoryName(downloadedFile), pathOld,
                        relativeExtractedFiles);
                }
                catch (Exception e)
                {
                    AddMessageLog(new LogEventArgs("Error during copying new files!", e));
                    // A copy failure restores the replaced files from the run's backup folder and
                    // leaves DidReplace false, so a retry repeats the whole replace step.
                    UpdateFilesTaskController.GetInstance().RollbackFiles(this, backupFullPath, this.relativeExtractedFiles,
                        pathOld);
                    return;
                }
                AddMessageLog("Finished copying new files!");

                //clean up
                AddMessageLog("Starting cleaning up!");
                // Removes the download, the run's backup folder, the listed old files and the
                // extracted copies; paths that can't be deleted are ignored.
                FileHelper.CleanupFiles(downloadedFile);
                FileHelper.CleanupFiles(backupFullPath);
                FileHelper.CleanupFiles(oldFiles);
                FileHelper.CleanupFiles(absoluteExtractedFiles);
                AddMessageLog("Finished cleaning up!");
            }
            // Reached both right after a replace and when an earlier run already did it.
            DidReplace = true;
            // The upload runs only when it is wanted, not yet done, given a location, and the zip
            // named by GetZipName exists in BackupPath.
            if (ShouldUpload && !DidUpload && !String.IsNullOrWhiteSpace(UploadLocation) && File.Exists(Path.Combine(BackupPath, GetZipName())))
            {
                try
                {
                    var filePath = Path.Combine(BackupPath, GetZipName());
                    AddMessageLog("Starting upload of backup file: " + filePath);
                    var wscontroller = new WebserviceController();
                    ValidationMessage valMess = wscontroller.UploadBackuppedFile(Endpoint, filePath, UploadLocation, this.Name, 0);
                    AddMessageLog("Web Service Response: " + valMess.message);
                    AddMessageLog("Finished upload!");
                }
                catch (Exception e)
                {
                    AddMessageLog(new LogEventArgs("Error during upload!", e));
                    // Returning before DidUpload is set leaves the upload to be tried again and
                    // skips the query step.
                    return;
                }
            }

            // Also set when no upload was wanted, no upload location is given or no backup zip
            // exists, so the upload is never tried on later retries.
            DidUpload = true;
            // The query needs a connector as well as query text; without either, it is skipped.
            if (!String.IsNullOrWhiteSpace(Query) && Connector != null)
            {
                AddMessageLog("Starting executing query");
                string query = StringExtensions.GetReplacedValues(new System.Collections.Generic.List<object> { this }, Query);
                try
                {
                    UpdateFilesTaskController.GetInstance().ExecuteQuery(query, Connector, CommandType.Text, null);
                }
                catch (Exception e)
                {
                    AddMessageLog(new LogEventArgs("Error executing query!", e));
                    // A failed query is logged as an error, and the success messages are skipped.
                    return;
                }
                AddMessageLog("Executed the following query: " + Environment.NewLine + " " + Query);
                AddMessageLog("Finished executing query");
            }
        }
    }
}
