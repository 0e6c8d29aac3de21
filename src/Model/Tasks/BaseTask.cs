/*
 * Persisted base for scheduled tasks that takes one run through Prepare, Execute and Finish,
 * keeping its own log records and mailing a report. Prepare marks the task running, counts retries
 * from the previous run's error flag, saves and raises TaskStatusChanged. Subclasses override
 * Execute to do the work and write progress through AddMessageLog. Finish recomputes the error
 * flag from the collected logs, sends a task log to the webservice, mails when the retry rule
 * allows, empties the in-memory logs, saves and raises the event again. The connector is not
 * stored with the task but reloaded in LoadOthers from UniqueTaskID and ConnectorMapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Helpers.Extensions;
using DataExtractionTool.Helpers.Parsers;
using DataExtractionTool.Model.Connectors;
using DataExtractionTool.Model.Mail;

namespace DataExtractionTool.Model.Tasks
{
    /// <summary>
    /// Every inheriting Task needs to be added in <see cref="BaseTask.GetTaskType"/>!!!
    /// </summary>
    public class BaseTask : BaseModel
    {
        #region Public Properties
        [ShowProperty(true)]
        [MailTreelist]
        public string Name { get; set; }

        [ShowProperty(true)]
        [MailTreelist]
        public int BatchNumber { get; set; }

        [ShowProperty(true)]
        public bool IsRunning { get; set; }

        [ShowProperty(true)]
        [MailTreelist]
        public DateTime LastRunDateTime { get; set; }

        [ShowProperty(true)]
        [MailTreelist]
        public bool HadErrorLastRun { get; set; }
        
        /// <summary>
        /// Not stored with the task; LoadOthers rebuilds it from UniqueTaskID and ConnectorMapping.
        /// </summary>
        [DatabaseIgnore]
        public IConnector Connector { get; set; }

        /// <summary>
        /// Mapping name that LoadOthers passes to local storage to pick the connector; subclasses
        /// such as PayrollTask fill it in Save.
        /// </summary>
        public string ConnectorMapping { get; set; }

        [ShowProperty(false)]
        [DatabaseIgnore]
        [MailTreelist]
        public List<LogRecord> Logs { get; set; }

        public MailTemplate MailTemplate { get; set; }

        public Guid UniqueTaskID { get; set; }

        [ShowProperty(false)]
        public Endpoint Endpoint { get; set; }

        /// <summary>
        /// Not stored; Prepare sets it to zero after a clean run and adds one after an errored run,
        /// and Finish uses it to decide whether to mail.
        /// </summary>
        [DatabaseIgnore]
        [MailTreelist]
        public int Retries { get; set; }

        [ShowProperty(true)]
        public bool Enabled { get; set; }

        //Database Ignore because it is a property
        [DatabaseIgnore]
        [MailTreelist]
        public string ResultText
        {
            get
            {
                return (HadErrorLastRun) ? "Errors occurred! Please Check!" : "Successfully completed!";
            }
        }

        [DatabaseIgnore]
        [MailTreelist]
        public string ServerInformation
        {
            get
            {
                return (Connector != null) ? Connector.GetServerInformation() : String.Empty;
            }
        }

        [DatabaseIgnore]
        [MailTreelist]
        public string RunningTime
        {
            get
            {
                return (Connector != null) ? Connector.GetRunningTime() : String.Empty;
            }
        }

        [DatabaseIgnore]
        [MailTreelist]
        [ShowProperty(true)]
        public virtual string WebserviceLocation
        {
            get { return Endpoint != null ? Endpoint.EndpointAddress : string.Empty; }
        }

        [DatabaseIgnore]
        [MailTreelist]
        public virtual string DatabaseName
        {
            get
            {
                return (Connector != null) ? Connector.GetDatabaseName() : String.Empty;
            }
        }

        public string Subfolder { get; set; }

        /// <summary>
        /// Finish mails only while this is true; a run can switch it off, as PayrollTask does when
        /// no files are found.
        /// </summary>
        [DatabaseIgnore]
        public bool ShouldSendMail { get; set; }
        #endregion

        /// <summary>
        /// This event is triggered on Prepare, Execute and Finish.
        /// </summary>
        public event EventHandler<EventArgs> TaskStatusChanged;

        #region Constructors
        /// <summary>
        /// Starts enabled, with an empty log list, a GUID from TaskController and a mail template
        /// whose subject, body and recipients are copied from the application settings.
        /// </summary>
        public BaseTask()
        {
            Enabled = true;
            Logs = new List<LogRecord>();
            UniqueTaskID = TaskController.GetInstance().GetGuid();
            var sett = LocalStorageController.GetInstance().GetApplicationSettings();
            MailTemplate = new MailTemplate();
            MailTemplate.Subject = sett.Subject;
            MailTemplate.Body = sett.Body;
            MailTemplate.MailTo = sett.MailTo;
            ShouldSendMail = true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Converts each in-memory record with ToServerLog, in list order; a null or empty Logs
        /// gives an empty list rather than null.
        /// </summary>
        public virtual List<DataExtractionTool.DataExtractionWebservice.LogRecord> GetServerLogs()
        {
            var serverLogs = new List<DataExtractionTool.DataExtractionWebservice.LogRecord>();
            if (Logs == null || Logs.Count == 0)
            {
                return serverLogs;
            }
            for (int i = 0; i < Logs.Count; i++)
            {
                var log = Logs[i].ToServerLog();
                serverLogs.Add(log);
            }
            return serverLogs;
        }

        /// <summary>
        /// Use this to get the tasktype of a task without mapping it manually! 
        /// NOTE: Each task needs to be added here!
        /// </summary>
        /// <returns></returns>
        public virtual TaskTypes GetTaskType()
        {
            // Compares the exact runtime type, so a class derived from one of the four listed
            // types still yields TaskTypes.None.
            var type = this.GetType();
            TaskTypes TaskType = TaskTypes.None;
            if (type == typeof(RestoreTask))
            {
                TaskType = TaskTypes.Restore;
            }
            else if (type == typeof(BackupTask))
            {
                TaskType = TaskTypes.Backup;
            }
            else if (type == typeof(ExtractionTask))
            {
                TaskType = TaskTypes.Extraction;
            }
            else if (type == typeof(PayrollTask))
            {
                TaskType = TaskTypes.Payroll;
            }
            return TaskType;
        }
        /// <summary>
        /// Reads the connector stored under this task's GUID and mapping name, the pair a subclass
        /// Save writes.
        /// </summary>
        public override void LoadOthers()
        {
            var localStorage = LocalStorageController.GetInstance();
            Connector = localStorage.GetMyConnector(UniqueTaskID, ConnectorMapping);
        }

        /// <summary>
        /// Only raises TaskStatusChanged; overrides call this first so listeners learn the run has
        /// reached execution.
        /// </summary>
        public virtual void Execute()
        {
            OnTaskStatusChanged();
        }

        public virtual void Prepare()
        {
            IsRunning = true;
            // Retries counts consecutive errored runs: a clean previous run resets it, an errored
            // one adds one.
            if (!HadErrorLastRun)
            {
                Retries = 0;
            }
            else
            {
                Retries++;
            }
            LastRunDateTime = DateTime.Now;

            // Saved before the event fires so listeners find the running state and new run time in
            // storage.
            Save();

            if (TaskStatusChanged != null)
            {
                TaskStatusChanged(this, new EventArgs());
            }
        }

        public virtual void Prepare(WebserviceController con)
        {
            // Routes messages raised by the webservice controller into this task's logs for the
            // run.
            con.addLog += AddMessageLog;

            Prepare();
        }

        /// <summary>
        /// Returns the task to a never-run state, resets the connector and deletes its logs locally
        /// and remotely before saving.
        /// </summary>
        public virtual void Reset()
        {
            IsRunning = false;
            BatchNumber = 0;
            HadErrorLastRun = false;
            Retries = 0;
            if (Connector != null)
            {
                Connector.reset();
            }
            ClearLogs();
            Save();
        }

        public virtual void Finish()
        {
            // The flag is cleared here and then set again by SaveLogs if any record collected
            // during this run is an error.
            HadErrorLastRun = false;
            SaveLogs();
            var wC = new WebserviceController();
            // Sends the task record with its logs to the webservice before Logs is replaced below.
            wC.CreateTaskLog(this);
            IsRunning = false;

            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            // After a clean run mail is sent; after an errored run only when Retries is a multiple
            // of RetryCountMail, e.g. with RetryCountMail 3, Retries 1 and 2 send nothing and
            // Retries 3 sends.
            if(Retries % settings.RetryCountMail == 0 || !HadErrorLastRun)
            {
                if (ShouldSendMail)
                {
                    MailController.getInstance().SendMail(this);
                }
            }

            // Records were already saved by SaveLogs, so only the in-memory list is emptied for
            // the next run.
            Logs = new List<LogRecord>();

            Save();

            if (TaskStatusChanged != null)
            {
                TaskStatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// The controller argument is not used; this just runs Finish.
        /// </summary>
        public virtual void Finish(WebserviceController con)
        {
            Finish();
        }

        public void AddMessageLog(object sender, string message)
        {
            AddMessageLog(sender, new LogEventArgs(message));
        }

        /// <summary>
        /// Doubles each single quote in the exception texts, then saves the record at once with the
        /// current BatchNumber and keeps it in Logs so Finish can inspect it.
        /// </summary>
        public void AddMessageLog(object sender, LogEventArgs e)
        {

            string mess = string.Empty;
            string innerMess = string.Empty;

            mess = e.Exception?.Replace("'", "''");
            innerMess = e.InnerException?.Replace("'", "''");

            var log = new LogRecord()
            {
                TaskID = UniqueTaskID,
                Status = e.Message,
                Error = e.Error,
                Message = mess,
                InnerMessage = innerMess,
                BatchNumber = BatchNumber,
                TimeOfRecord = DateTime.Now
            };

            log.Save();

            Logs.Add(log);
        }

        /// <summary>
        /// Sends a new empty EventArgs when none is given.
        /// </summary>
        protected void OnTaskStatusChanged(EventArgs e = null)
        {
            TaskStatusChanged?.Invoke(this, e ?? new EventArgs());
        }
        #endregion

        #region Inline Methods
        /// <summary>
        /// Reads ConStringAttribute from the type of the connector's connection-string object;
        /// returns null when that type has none.
        /// </summary>
        public ConStringAttribute GetConnectorAttribute()
        {
            return (ConStringAttribute)Connector.getConnectionString().GetType().GetCustomAttributes(typeof(ConStringAttribute), true).FirstOrDefault();
        }

        /// <summary>
        /// A batchNumber of -1, the default, returns every stored record of this task; any other
        /// value adds a BatchNumber filter, e.g. 4 returns only records of batch 4.
        /// </summary>
        public List<LogRecord> GetLogsForBatch(int batchNumber = -1)
        {
            return LocalStorageController.GetInstance().GetListObjects(typeof(LogRecord), "Where TaskID ='" + UniqueTaskID + "'" + (batchNumber == -1 ? "" : " and BatchNumber=" + batchNumber)).Cast<LogRecord>().ToList();
        }

        /// <summary>
        /// Saves each log record and flags the run as failed when a record has an error!
        /// </summary>
        protected void SaveLogs()
        {
            foreach (var log in Logs)
            {
                if (log.Error)
                {
                    HadErrorLastRun = true;
                }
                log.Save();
            }
        }

        /// <summary>
        /// Deletes this task's records from local storage and asks the webservice to clear them
        /// too.
        /// </summary>
        protected void ClearLogs()
        {
            LocalStorageController.GetInstance().DeleteListObjects(typeof(LogRecord), string.Format("Where TaskID= '{0}'", UniqueTaskID));
            var cl = new WebserviceController();
            cl.ClearLogs(this);
        }

        /// <summary>
        /// True once at least one batch has run.
        /// </summary>
        public bool NeedsToBeDisabled()
        {
            return BatchNumber > 0;
        }

        /// <summary>
        /// A positive ID means the record has been stored.
        /// </summary>
        public bool IsSaved()
        {
            return ID > 0;
        }


        /// <summary>
        /// Returns an empty list when the query runs; on any exception it returns two messages, a
        /// generic one and the exception text, and results is null.
        /// </summary>
        public List<string> ValidateQuery(string query, out DataTable results)
        {
            var errors = new List<string>();

            try
            {
                Connector.validateQuery(query, out results);
            }
            catch (Exception e)
            {
                errors.Add("There was an error while executing the query! See the error below for more information.");
                errors.Add(e.Message);
                results = null;
                return errors;
            }
            return errors;
        }
        #endregion

        /// <summary>
        /// Removes the mail template, the logs and the connector before the task record itself.
        /// </summary>
        public override void Delete()
        {
            MailTemplate.Delete();
            ClearLogs();
            if (Connector != null)
            {
                ((ParentConnector)Connector).Delete();
            }
            base.Delete();
        }
    }
}
