/*
 * Backs up a database into a zip through BackupTaskController, then uploads it to the web service
 * endpoint or over FTP. Prepare, Execute and Finish run in that order. Prepare clears the
 * created-file flag only after a clean previous run. Execute either starts a new batch or resumes
 * a failed one, and Finish deletes local files and saves. DidCreateFileForUpload carries over
 * between runs, so a failed upload is retried with the existing zip instead of a new backup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Parent;

namespace DataExtractionTool.Model.Tasks
{
    public class BackupTask : BaseTask
    {
        [ShowProperty(false)]
        public FTPSettings FTPSettings { get; set; }

        [ShowProperty(true)]
        [DatabaseIgnore]
        [MailTreelist]
        public string FTPName
        {
            get
            {
                // Empty when no FTP settings are attached.
                if (FTPSettings != null) return FTPSettings.Name;
                return "";
            }
        }

        [ShowProperty(true)]
        public string ZipName { get; set; }

        [MailTreelist]
        public bool PasswordProtect { get; set; }

        [ShowProperty(false)]
        [MailTreelist]
        public bool DidCreateFileForUpload { get; set; }

        [ShowProperty(false)]
        public bool UploadUsingFTP { get; set; }

        /// <summary>
        /// Asked from the controller on every read and marked DatabaseIgnore, so it is not
        /// persisted.
        /// </summary>
        [DatabaseIgnore]
        [MailTreelist]
        public string FormattedZipName => BackupTaskController.GetInstance().GetZipName(this);

        [DatabaseIgnore]
        [MailTreelist]
        [ShowProperty(true)]
        public override string WebserviceLocation
        {
            get
            {
                // With FTP upload the shown location is the FTP settings name instead of the web
                // service location.
                if (UploadUsingFTP)
                    return FTPName;
                return base.WebserviceLocation;
            }
        }

        public BackupTask() { }

        public override void Prepare()
        {
            // After a failed run the flag is kept, so Execute can skip the backup and go straight
            // to upload.
            if(!HadErrorLastRun)
                DidCreateFileForUpload = false;
            base.Prepare();
        }

        public override void Save()
        {
            if (Connector != null)
            {
                // First() throws InvalidOperationException if the connector class carries no
                // ConnectorAttribute.
                var connectorMapping =
                    (ConnectorAttribute)Connector.GetType().GetCustomAttributes(typeof(ConnectorAttribute), true).First();
                ConnectorMapping = connectorMapping.MappingName;
            }
            base.Save();
            // The connector is saved after the task and is tagged with its UniqueTaskID.
            if (Connector != null)
            {
                ((ParentConnector) Connector).TaskID = UniqueTaskID;
                ((ParentConnector)Connector).Save();
            }
        }

        public override void Execute()
        {
            base.Execute();
            // Only a clean previous run increments BatchNumber; a retry repeats the same batch
            // number.
            if(!HadErrorLastRun)
                BatchNumber++;
            else if(!DidCreateFileForUpload)
                AddMessageLog(this, new LogEventArgs("Restarting Backup of same batch again!"));
            else
                AddMessageLog(this, new LogEventArgs("Restarting upload of same batch again!"));

            var zipLocation = string.Empty;
            if (!DidCreateFileForUpload)
            {
                try
                {
                    zipLocation = BackupTaskController.GetInstance().BackupDatabase(this);
                    // An empty path counts as a failure; the catch below logs it, clears the flag
                    // and returns without uploading.
                    if (string.IsNullOrWhiteSpace(zipLocation))
                        throw new FileNotFoundException("Backup Zip File was not found!");

                    DidCreateFileForUpload = true;
                }
                catch (Exception ex)
                {
                    AddMessageLog(this,new LogEventArgs("Error during backup!", ex));
                    DidCreateFileForUpload = false;
                    return;
                }
            }
            else
            {
                // On retry the zip path is rebuilt from the backup location setting (the literal
                // is passed as the default) and GetZipName, not taken from stored state.
                zipLocation = Path.Combine(PathHelper.GetPathOrDefaultFromConstants(LocalStorageController.GetInstance().GetApplicationSettings().DbBackupLocation,
                    "C:\\Backup\\"), BackupTaskController.GetInstance().GetZipName(this));
            }

            // Clearing the flag here makes the next retry redo the backup instead of looking for
            // this file again.
            if (!File.Exists(zipLocation))
            {
                AddMessageLog(this, new LogEventArgs("Database Backup could not be found!", new FileNotFoundException("File could not be found: " + zipLocation)));
                DidCreateFileForUpload = false;
                return;
            }
            OnTaskStatusChanged(new EventArgs());
            try
            {
                AddMessageLog(this, new LogEventArgs("Starting upload!"));

                // Upload errors are logged and not rethrown, and DidCreateFileForUpload stays
                // true, so a later retry reuses the zip.
                if (!UploadUsingFTP)
                {
                    var controller = new WebserviceController();
                    controller.Upload(Endpoint, zipLocation, Subfolder, true, Name);
                }
                else
                {
                    var lstName = new List<string>{zipLocation};
                    FtpController.GetInstance().UploadFiles(this, lstName);
                }
                AddMessageLog(this, new LogEventArgs("Finished upload!"));
            }
            catch (Exception ex)
            {
                AddMessageLog(this, new LogEventArgs("Error during upload!", ex));
            }
        }

        public override void Finish()
        {
            base.Finish();
            // Cleanup only runs after a clean run with at least one batch; SQL Server connectors
            // also lose the DatabaseName.bak file.
            if (BatchNumber >= 1 && !HadErrorLastRun)
            {
                var backupLocation = PathHelper.GetPathOrDefaultFromConstants(LocalStorageController.GetInstance().GetApplicationSettings().DbBackupLocation,
                    "C:\\Backup\\");
                if (Connector is ConnectionSql)
                {
                    var bakLocation = Path.Combine(backupLocation, DatabaseName + ".bak");
                    FileHelper.CleanupFiles(bakLocation);
                }
                var zippedLocation = Path.Combine(backupLocation, BackupTaskController.GetInstance().GetZipName(this));
                
                FileHelper.CleanupFiles(zippedLocation);
                DidCreateFileForUpload = false;
            }
            // Save runs whether or not cleanup ran, which persists the flag for the next Prepare.
            Save();
            OnTaskStatusChanged(new EventArgs());
        }
    }
}
