/*
 * Abstract base for tasks that are not stored as models: subclasses implement Execute and add
 * records through AddMessageLog, which keeps them only in memory. Finish reports the run to the
 * webservice as an UpdateFiles task log with batch number 0, mails the report when the template is
 * complete, then starts a fresh log list and stamps the run time. HadErrorLastRun is set by
 * CheckLogs, not by Finish, so it reflects error records only if CheckLogs runs first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net.Mail;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Model.Mail;

namespace DataExtractionTool.Model.Tasks
{
    public abstract class RemoteScheduledTask
    {
        #region Public Properties
        [MailTreelist]
        public string Name { get; set; }

        [MailTreelist]
        public DateTime LastRunDateTime { get; set; }

        [MailTreelist]
        public bool HadErrorLastRun { get; set; }

        
        public IConnector Connector { get; set; }

        [MailTreelist]
        public List<LogRecord> Logs { get; set; }

        public MailTemplate MailTemplate { get; set; }

        public Guid UniqueID { get; set; }

        [ShowProperty(false)]
        public Endpoint Endpoint { get; set; }

        [MailTreelist]
        public int Retries { get; set; }

        [MailTreelist]
        public string ResultText
        {
            get
            {
                return (HadErrorLastRun) ? "Errors occurred! Please Check!" : "Successfully completed!";
            }
        }

        [MailTreelist]
        public string ServerInformation
        {
            get
            {
                return (Connector != null) ? Connector.GetServerInformation() : String.Empty;
            }
        }

        [MailTreelist]
        public string RunningTime
        {
            get
            {
                return (Connector != null) ? Connector.GetRunningTime() : String.Empty;
            }
        }

        [MailTreelist]
        [ShowProperty(true)]
        public virtual string WebserviceLocation
        {
            get { return Endpoint != null ? Endpoint.EndpointAddress : string.Empty; }
        }

        [MailTreelist]
        public virtual string DatabaseName
        {
            get
            {
                return (Connector != null) ? Connector.GetDatabaseName() : String.Empty;
            }
        }

        [MailTreelist]
        public TimeSpan RetryInterval { get; set; }

        [MailTreelist]
        public int MaxRetryCount { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// LastRunDateTime starts at construction time; the mail template starts empty, so SendMail
        /// sends nothing until body, subject and recipients are filled.
        /// </summary>
        protected RemoteScheduledTask()
        {
            Logs = new List<LogRecord>();
            UniqueID = TaskController.GetInstance().GetGuid();
            MailTemplate = new MailTemplate();
            LastRunDateTime = DateTime.Now;
        }
        #endregion

        #region Public Methods
        public abstract void Execute();

        public virtual void Finish()
        {
            var wC = new WebserviceController();
            // Logs are converted with GetServerLogs here, before the list is replaced below.
            wC.CreateTaskLog(Endpoint, Retries, 0, DatabaseName, HadErrorLastRun, TaskTypes.UpdateFiles, DateTime.Now, GetServerLogs(), UniqueID);
            SendMail();
            // Logs are cleared after every run, so the next report holds only its own records.
            Logs = new List<LogRecord>();
            LastRunDateTime = DateTime.Now;
        }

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

        public void AddMessageLog(string message)
        {
            AddMessageLog(new LogEventArgs(message));
        }

        /// <summary>
        /// Doubles single quotes in the exception texts like the persisted tasks do, but the record
        /// is neither saved nor given a batch number.
        /// </summary>
        public void AddMessageLog(LogEventArgs e)
        {

            string mess = string.Empty;
            string innerMess = string.Empty;

            mess = e.Exception?.Replace("'", "''");
            innerMess = e.InnerException?.Replace("'", "''");

            var log = new LogRecord()
            {
                TaskID = UniqueID,
                Status = e.Message,
                Error = e.Error,
                Message = mess,
                InnerMessage = innerMess,
                TimeOfRecord = DateTime.Now
            };
            Logs.Add(log);
        }

        /// <summary>
        /// Only ever sets the flag to true; it never clears a flag left from an earlier run.
        /// </summary>
        public void CheckLogs()
        {
            foreach (var log in Logs)
            {
                if (log.Error)
                {
                    HadErrorLastRun = true;
                }
            }
        }

        /// <summary>
        /// Returns without sending if the template is null or its body, subject or recipients are
        /// blank.
        /// </summary>
        public virtual void SendMail()
        {
            var mailC = MailController.getInstance();
            if (MailTemplate == null)
            {
                return;
            }
            if (String.IsNullOrWhiteSpace(MailTemplate.Body))
            {
                return;
            }
            if (String.IsNullOrWhiteSpace(MailTemplate.Subject))
            {
                return;
            }
            if (String.IsNullOrWhiteSpace(MailTemplate.MailTo))
            {
                return;
            }

            // Placeholders in subject and body are filled from this task's own properties.
            var models = new List<object>() { this };

            var subject = StringExtensions.GetReplacedValues(models, MailTemplate.Subject);
            var body = StringExtensions.GetReplacedValues(models, MailTemplate.Body);

            var msg = new MailMessage() { Body = body, Subject = subject };

            // Recipients are stored separated by semicolons and handed to the message as one
            // comma-separated string, e.g. "a;b" becomes "a,b".
            var address = string.Join(",", MailTemplate.MailTo.Split(';'));
            msg.To.Add(address);

            mailC.SendMail(null, Endpoint, msg);


        }
        #endregion
    }
}
