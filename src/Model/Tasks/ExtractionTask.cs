/*
 * Runs a stored query through Connector and writes the rows with an ISQLiteCreator chosen by the
 * task's type. It returns the string from creator.Finish. The expected order is Prepare (or
 * PrepareFailedUpload for an upload retry), then Execute, then Finish. Prepare and
 * PrepareFailedUpload set creator, which Execute and Finish need. Event handlers are attached in
 * NormalExecute and PrepareFailedUpload and removed in Finish. Save persists the handler and
 * connector mapping names, and LoadOthers uses the handler name to rebuild Handler.
 * CheckTypesQuery compares a query's column types with the server's columns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors.Parent;
using DataExtractionTool.Helpers.DatabaseWrappers;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using System.Linq;

namespace DataExtractionTool.Model.Tasks
{
    public class ExtractionTask : BaseTask
    {
        /// <summary>
        /// Null until Prepare or PrepareFailedUpload runs; NormalExecute and Finish dereference it.
        /// </summary>
        private ISQLiteCreator creator;
        [ShowProperty(true)]
        [MailTreelist]
        public string SetName { get; set; }
        [ShowProperty(false)]
        [MailTreelist]
        public bool DidCreateFileForUpload { get; set; }
        [MailTreelist]
        public string Query { get; set; }
        [MailTreelist]
        public string DateWhereClause { get; set;}
        [ShowProperty(false)]
        public bool ValidQuery { get; set; }
        [ShowProperty(false)]
        public bool HasAllColumnsAsServer { get; set; }
        [ShowProperty(false)]
        public bool DataTypesMatchesServer { get; set; }
        [ShowProperty(true)]
        public bool RunDaily { get; set; }
        [DatabaseIgnore]
        public ITransactionDataHandler Handler { get; set; }

        /// <summary>
        /// Mapping name taken from Handler's TransactionDataAttribute in Save; LoadOthers passes it
        /// back to recreate Handler.
        /// </summary>
        public string handlerMapping { get; set; }

        [ShowProperty(true)]
        public TransactionTypes type { get; set; }
        
        [ShowProperty(false)]
        public bool SyncWithServer { get; set; }

        [ShowProperty(false)]
        public string WebRequestLocation { get; set; }

        public ExtractionTask()
        {
            // New tasks run daily unless changed.
            RunDaily = true;
        }

        public override void Prepare(WebserviceController con)
        {
            base.Prepare(con);
            var taskController = ExtractionTaskController.GetInstance();
            creator = taskController.GetSQlCreator(type);
            // Unlike in BackupTask, the flag is cleared on every Prepare, whatever the last run's
            // outcome.
            DidCreateFileForUpload = false;
            if (SyncWithServer)
            {
                // The server sync happens only when SyncWithServer is set, and it runs before the
                // task is saved.
                con.SyncWithServer(this, Name, Query, false);
            }
            Save();
            OnTaskStatusChanged(new EventArgs());
        }

        /// <summary>
        /// Returns the creator's result, or an empty string when nothing was extracted; for
        /// example, after a clean run with BatchNumber 3, this one runs as batch 4.
        /// </summary>
        public string Execute()
        {
            if (!HadErrorLastRun)
            {
                BatchNumber++;
                return NormalExecute();
            }

            if (!DidCreateFileForUpload)
            {
                AddMessageLog(this, new LogEventArgs("Starting same batch again!"));
                return NormalExecute();
            }

            // Upload retry: the file already exists, so no extraction is done and an empty string
            // is returned.
            AddMessageLog(this, new LogEventArgs("Restarting upload of same batch again"));
            return string.Empty;
        }

        private string NormalExecute()
        {
            try
            {
                // Handlers are added on each call and removed only in Finish; two runs without
                // Finish between them would log each message twice.
                Connector.updateLog += AddMessageLog;
                Connector.finishExtracting += FinishExtracting;
                creator.updateLog += AddMessageLog;
                // The connector has to be prepared with the creator, batch number and endpoint key
                // before execute runs the query.
                Connector.prepare(Name, creator, SetName, BatchNumber, type, Endpoint.UniqueKey);
                Connector.execute(Query, DateWhereClause, Handler);
            }
            catch (Exception ex)
            {
                AddMessageLog(this, new LogEventArgs("Error in Task", ex));
                return string.Empty;
            }

            // Only reached when extraction raised no exception.
            return creator.Finish();
        }

        public override void Finish(WebserviceController con)
        {
            base.Finish();

            // Batch 1 has no predecessor; for Name "Sales" and BatchNumber 4 this deletes
            // Sales3.zip and Sales3.sqlite, and File.Delete ignores missing files.
            if (BatchNumber > 1 && !HadErrorLastRun)
            {
                var settings = LocalStorageController.GetInstance().GetApplicationSettings();
                File.Delete(Path.Combine(settings.PathSQLiteFiles, Name + (BatchNumber - 1) + ".zip"));
                File.Delete(Path.Combine(settings.PathSQLiteFiles, Name + (BatchNumber - 1) + ".sqlite"));
            }

            // addLog is only attached in PrepareFailedUpload; removing a handler that was never
            // added has no effect.
            con.addLog -= AddMessageLog;
            Connector.updateLog -= AddMessageLog;
            Connector.finishExtracting -= FinishExtracting;
            creator.updateLog -= AddMessageLog;

            Save();
            OnTaskStatusChanged(new EventArgs());
        }

        public override void Reset()
        {
            var controller = new WebserviceController();
            // Local handler and task state are reset only if the server accepted the reset.
            if (controller.resetTask(this))
            {
                Handler.reset();
                base.Reset();
            }
        }

        public override void Save()
        {
            // Needs Handler and Connector set; First() throws if either class lacks its mapping
            // attribute.
            var transActType =
                (TransactionDataAttribute)
                Handler.GetType().GetCustomAttributes(typeof (TransactionDataAttribute), true).First();

            handlerMapping = transActType.MappingName;

            var connectorMapping =
                (ConnectorAttribute) Connector.GetType().GetCustomAttributes(typeof (ConnectorAttribute), true).First();
            ConnectorMapping = connectorMapping.MappingName;

            // Handler and Connector are saved after the task and are tagged with its UniqueTaskID.
            base.Save();
            ((ParentTransactionDataHandler) Handler).TaskID = UniqueTaskID;
            ((ParentTransactionDataHandler) Handler).Save();
            ((ParentConnector) Connector).TaskID = UniqueTaskID;
            ((ParentConnector) Connector).Save();
        }

        public override void LoadOthers()
        {
            var controller = LocalStorageController.GetInstance();
            // Handler is rebuilt from the stored mapping before the base class loads the rest.
            Handler = controller.GetMyDataHandler(UniqueTaskID, handlerMapping);
            base.LoadOthers();
        }

        public void PrepareFailedUpload(WebserviceController con)
        {
            // Attaches the web service log for the retry; Finish detaches it.
            con.addLog += AddMessageLog;
            var taskController = ExtractionTaskController.GetInstance();
            creator = taskController.GetSQlCreator(type);
            IsRunning = true;
            Save();
            OnTaskStatusChanged(new EventArgs());
        }

        private void FinishExtracting(object sender, FinishExtractingEventArgs e)
        {
            // The connector's reported run date becomes LastRunDateTime.
            LastRunDateTime = e.RunDate;
        }

        public List<string> CheckTypesQuery(List<ColumnWrapper> listColumns, string query)
        {
            var output = new List<string>();
            List<DataType> dataTypes = null;
            try
            {
                // Query errors are returned as two messages instead of being thrown.
                dataTypes = Connector.getDataForTypeValidation(query);
            }
            catch (Exception ex)
            {
                output.Add("There was an error while executing the query! See the error below for more information.");
                output.Add(ex.Message);

                return output;
            }

            foreach (var dataType in dataTypes)
            {
                // Matching is by exact name; query columns the server lacks are skipped silently.
                var col = listColumns.Find(x => x.Name == dataType.Name);
                if (col != null)
                {
                    // A type mismatch is reported first; a constraint mismatch is only checked
                    // when the types agree and the column is not a string.
                    if (col.DataTypeString != dataType.DataTypeCol.ToString())
                    {
                        output.Add("Your type of column :" + dataType.Name + "(" + dataType.DataTypeCol +
                                   ") does not match the servers type:" + col.DataTypeString);
                    }
                    else if (col.Constraint != dataType.Constraint && !col.DataTypeString.Equals(typeof (string).ToString()))
                    {
                        output.Add("Your constrain on the column :" + dataType.Name + "(" + dataType.Constraint +
                                   ") does not match the servers contraint:" + col.Constraint);
                    }

                }

            }
            // Compares only the counts; for example, 5 server columns against 3 query columns adds
            // this note.
            if (listColumns.Count > dataTypes.Count)
                output.Add("Server has more columns than this query"); // this is not necessarily an error
            //when dealing with increments or different database makeup

            return output;
        }

        public override void Delete()
        {
            // The handler's stored data is deleted before the task itself.
            if (Handler != null)
            {
               ((ParentTransactionDataHandler) Handler).Delete();
            }
            base.Delete();
        }
    }
}
