/*
 * Runs a restore in stages: download a backup file, extract it, restore the database from it, then
 * optionally run a query built from this task's values. DidDownload and ReceivedBytes let a
 * retried run skip a finished download or keep a partial one, while BatchNumber advances only
 * after a run without errors. Any stage failure is logged and ends the run early. Finish deletes
 * the downloaded file after a clean run and always saves the task together with its connector.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Parent;

namespace DataExtractionTool.Model.Tasks
{
    public class RestoreTask : BaseTask
    {
        [ShowProperty(false)]
        public FTPSettings FTPSettings { get; set; }
        [ShowProperty(true)]
        [DatabaseIgnore]
        public string FTPName
        {
            get
            {
                if (FTPSettings != null)
                    return FTPSettings.Name;
                return string.Empty;
            }
        }
        [ShowProperty(true)]
        public string Filename { get; set; }
        [ShowProperty(false)]
        public long ReceivedBytes { get; set; }
        [ShowProperty(false)]
        public bool DownloadUsingFTP { get; set; }
        [ShowProperty(false)]
        public bool DidDownload { get; set; }
        [ShowProperty(false)]
        public string Query { get; set; }

        [DatabaseIgnore]
        [MailTreelist]
        [ShowProperty(true)]
        public override string WebserviceLocation
        {
            get
            {
                if (DownloadUsingFTP)
                    return FTPName;
                return base.WebserviceLocation;
            }
        }

        public RestoreTask()
        {
            
        }

        /// <summary>
        /// Reads ConnectorAttribute from the connector's runtime type, and First throws if that
        /// type lacks the attribute. For example, an ODBCReader connector maps to "ODBCReader". The
        /// connector is saved after the task, carrying the task's UniqueTaskID.
        /// </summary>
        public override void Save()
        {
            var conAttribute =
              (ConnectorAttribute)
                  Connector.GetType().GetCustomAttributes(typeof (ConnectorAttribute), true).First();

            ConnectorMapping = conAttribute.MappingName;
            base.Save();
            ((ParentConnector)Connector).TaskID = UniqueTaskID;
            ((ParentConnector)Connector).Save();
        }

        public override void Execute()
        {
            base.Execute();
            // After a failed run, BatchNumber is kept so that the same batch is tried again.
            if (!HadErrorLastRun)
                BatchNumber++;
            else
            {
                if(!DidDownload)
                    AddMessageLog(this, new LogEventArgs("Restarting download of same batch again!"));
                else
                    AddMessageLog(this, new LogEventArgs("Restarting restore of same batch again!"));
            }

            var settings = LocalStorageController.GetInstance().GetApplicationSettings();

            string downloadPath = String.Empty;
            // When DidDownload is set, the earlier download is reused, so a retry after a failed
            // extract or restore skips downloading.
            if (!DidDownload)
            {
                try
                {
                    AddMessageLog(this, new LogEventArgs("Starting download"));
                    downloadPath = RestoreTaskController.GetInstance().DownloadFile(this);
                    // An empty path or a missing file counts as a failed download and is handled
                    // in the catch below.
                    if (String.IsNullOrWhiteSpace(downloadPath) || !File.Exists(downloadPath))
                        throw new FileNotFoundException("Downloaded file not found!");
                    DidDownload = true;
                    ReceivedBytes = 0;
                    AddMessageLog(this, new LogEventArgs("Done download"));
                }
                catch (Exception e)
                {
                    DidDownload = false;
                    // The partial file is deleted only when ReceivedBytes is 0; otherwise it is
                    // left in place. If DownloadFile threw, downloadPath is still empty, so the
                    // expected name under the download folder is removed instead.
                    if (ReceivedBytes == 0)
                    {
                        string source = settings.DownloadLocation.GetPathOrDefaultFromConstants(@"C:\Download\");
                        FileHelper.CleanupFiles(String.IsNullOrWhiteSpace(downloadPath) ? Path.Combine(source, Filename) : downloadPath);
                    }
                    AddMessageLog(this, new LogEventArgs("Error during download!", e));
                    return;
                }
            }
            else
            {
                // Uses the same path as the cleanup above: the download folder, or C:\Download\ by
                // default, combined with Filename.
                downloadPath = Path.Combine(settings.DownloadLocation.GetPathOrDefaultFromConstants(@"C:\Download\"), Filename);
                if (!File.Exists(downloadPath))
                {
                    AddMessageLog(this, new LogEventArgs("Downloaded file could not be found!", new FileNotFoundException("File could not be found: " + downloadPath)));
                    // Clearing DidDownload makes the next run download the file again.
                    DidDownload = false;
                    return;
                }
            }
            OnTaskStatusChanged(new EventArgs());

            AddMessageLog(this, new LogEventArgs("Starting extracting"));
            var extractPath = String.Empty;
            try
            {
                extractPath = RestoreTaskController.GetInstance().ExtractBackupFile(downloadPath);
            }
            catch (FileFormatException e)
            {
                AddMessageLog(this, new LogEventArgs("Error during extracting!", e));
                DidDownload = false;
                return;
            }
            catch (Exception e)
            {
                AddMessageLog(this, new LogEventArgs("Error during extracting!", e));
                return;
            }
            // An empty result means the archive held no backup file.
            if (String.IsNullOrWhiteSpace(extractPath))
            {
                AddMessageLog(this, new LogEventArgs("No backup file found!", new FileNotFoundException("Backup file not found!")));
                return;
            }
            AddMessageLog(this, new LogEventArgs("Finished extracting"));
            OnTaskStatusChanged(new EventArgs());

            AddMessageLog(this, new LogEventArgs("Starting restore"));
            try
            {
                RestoreTaskController.GetInstance().RestoreDatabase(extractPath, this);
            }
            catch (Exception e)
            {
                AddMessageLog(this, new LogEventArgs("Error during restore!", e));
                // The extracted data is deleted whether the restore fails or succeeds; the
                // downloaded file stays until Finish.
                FileHelper.CleanupFiles(extractPath);
                return;
            }
            FileHelper.CleanupFiles(extractPath);
            AddMessageLog(this, new LogEventArgs("Finished restore"));

            if (!String.IsNullOrWhiteSpace(Query))
            {
                AddMessageLog(this, new LogEventArgs("Starting executing query"));
                // The query text is filled in with this task as the only source of replacement
                // values.
                string query = StringExtensions.GetReplacedValues(new System.Collections.Generic.List<object> { this }, Query);
                try
                {
                    RestoreTaskController.GetInstance().ExecuteQuery(query, Connector, CommandType.Text, null);
                }
                catch (Exception e)
                {
                    // Passing false records the exception text without marking the entry as an
                    // error.
                    AddMessageLog(this, new LogEventArgs("Error executing query!", e, false));
                }
                AddMessageLog(this, new LogEventArgs("Finished executing query"));
            }
        }

        public override void Finish()
        {
            base.Finish();
            // Cleanup runs only after a run without errors and once BatchNumber is at least 1.
            // After an error, the file and the flags stay in place for the retry.
            if (BatchNumber >= 1 && !HadErrorLastRun)
            {
                var settings = LocalStorageController.GetInstance().GetApplicationSettings();
                string source = settings.DownloadLocation.GetPathOrDefaultFromConstants(@"C:\Download\");
                FileHelper.CleanupFiles(Path.Combine(source, Filename));
                DidDownload = false;
                ReceivedBytes = 0;
            }

            // The task is saved whichever branch ran, so the current flags and batch number are
            // stored each time.
            Save();
            OnTaskStatusChanged(new EventArgs());
        }
    }
}
