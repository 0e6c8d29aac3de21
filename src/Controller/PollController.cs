/*
 * Runs the polling cycle against a remote webservice: it keeps a single poll-settings record in
 * local storage, fetches query tasks, runs each one on a background task against the matching
 * local connector, and posts the results back, optionally followed by a notification mail. It also
 * pushes the locally stored connectors and tasks to the webservice, and it runs pending
 * file-update tasks. The shared parentList holds the background tasks that runQuery starts.
 * runQueryTasks clears it, fills it and waits on it, so the query pass in CheckForTasks completes
 * before the file-update pass begins, and CheckUpdateFilesTasks clears the list again.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.ReflectionHelpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Threading.Tasks;

namespace DataExtractionTool.Controller
{
    public class PollController
    {
        /// <summary>
        /// Filled on the calling thread by runQuery and cleared at the start of each pass, so that
        /// Task.WaitAll sees only the tasks of the current pass.
        /// </summary>
        private readonly List<Task> parentList = new List<Task>();

        public void SavePollSettings(PollSettings settings)
        {
            // The first stored PollSettings counts as the record. Only the six editable fields are
            // copied onto it before saving, so any other stored values stay as they are.
            var storedpollSettings = (PollSettings)LocalStorageController.GetInstance().GetListObjects(typeof(PollSettings)).FirstOrDefault();
            if (storedpollSettings != null)
            {
                storedpollSettings.AllowPolling = settings.AllowPolling;
                storedpollSettings.AllowInserts = settings.AllowInserts;
                storedpollSettings.AllowUpdate = settings.AllowUpdate;
                storedpollSettings.AllowDelete = settings.AllowDelete;
                storedpollSettings.Endpoint = settings.Endpoint;
                storedpollSettings.UpdateFileTaskMailTemplate = settings.UpdateFileTaskMailTemplate;
                storedpollSettings.Save();
            }
            else
            {
                // When nothing is stored yet, the passed object itself becomes the saved record.
                settings.Save();
            }
        }

        public PollSettings GetPollSettings()
        {
            var localPollSettings = (PollSettings)LocalStorageController.GetInstance().GetListObjects(typeof(PollSettings)).FirstOrDefault();
            // A new default instance is returned when nothing is stored, so callers never get null
            // here.
            if (localPollSettings == null) return new PollSettings();
            return localPollSettings;
        }

        public void CheckForTasks()
        {
            var webServiceController = new WebserviceController();
            var queryTasks = webServiceController.getQueriesToRun();
            // The queries are started and waited on inside this call, so the file-update check
            // only begins after all of them have finished.
            runQueryTasks(queryTasks);

            CheckUpdateFilesTasks();
        }

        private void runQueryTasks(List<QueryTaskWrapper> queryTasks)
        {
            // The list is cleared before the empty check, so tasks from an earlier pass are
            // dropped even when no new queries arrive.
            parentList.Clear();
            if (queryTasks == null || queryTasks.Count == 0) return;

            foreach (var queryTask in queryTasks)
            {
                runQuery(queryTask);
            }

            // Blocks until every query started above has finished; an exception thrown inside any
            // of them is rethrown here as an AggregateException.
            Task.WaitAll(parentList.ToArray());
        }

        private void runQuery(QueryTaskWrapper task)
        {
            var queryTask = Task.Factory.StartNew(() =>
            {
                var connectorController = ConnectorController.getInstance();
                // The connector class is resolved from the type name sent with the task, and the
                // local connection is then looked up by that type and the connector ID.
                var connectionType = Reflectionhelper.GetConnectorTypeByName<ParentConnectionString>(task.ClientConnector.ConnectorType);
                var connection = connectorController
                    .getConnectionForID(connectionType, task.ClientConnector.ConnectorID);
                var queryResults = connection.RunQueryTask(task);

                    var webservicecontroller = new WebserviceController();
                    var localSettings = LocalStorageController.GetInstance().GetApplicationSettings();
                    var pollSettings = GetPollSettings();
                    // The results are stamped with the endpoint's unique key before they are sent.
                    queryResults.UniqueKey = pollSettings.Endpoint.UniqueKey;
                    webservicecontroller.SendResultsQueries(queryResults);

                    var mailController = MailController.getInstance();

                    // The results have already been sent at this point; the mail is skipped unless
                    // the body, the subject and the recipients are all non-blank.
                    if (String.IsNullOrWhiteSpace(localSettings.PollingBody))
                        return;

                    if (String.IsNullOrWhiteSpace(localSettings.PollingSubject))
                        return;

                    if (String.IsNullOrWhiteSpace(localSettings.PollingMailTo))
                        return;


                    // The task and its results are the objects that supply the values for the
                    // placeholders in the subject and the body.
                    var listObjects = new List<object>() { task, queryResults };

                    var pollingSubject = StringExtensions.GetReplacedValues(listObjects, localSettings.PollingSubject);
                    var pollingBody = StringExtensions.GetReplacedValues(listObjects, localSettings.PollingBody);

                    var mailMsg = new MailMessage();
                    mailMsg.Body = pollingBody;
                    mailMsg.Subject = pollingSubject;

                    // Recipients are stored separated by semicolons, and MailAddressCollection.Add
                    // takes a comma-separated list, so three semicolon-separated recipients become
                    // one string with two commas.
                    var multiplemails = String.Join(",", localSettings.PollingMailTo.Split(';'));
                    mailMsg.To.Add(multiplemails);

                    mailController.SendMail(null, pollSettings.Endpoint,
                        mailMsg);
                
            });
            // The task is added right after it starts, on the calling thread, so runQueryTasks
            // holds every task before it waits.
            parentList.Add(queryTask);
        }

        public void SyncConnectors()
        {
            var localStorageController = LocalStorageController.GetInstance();
            // Finds every ParentConnectionString subtype by reflection and loads the stored
            // connections of each type into one list.
            var connectionTypes = DataExtractionTool.Helpers.ReflectionHelpers.Reflectionhelper.GetEnumerableOfType<ParentConnectionString>();
            var connectionList = new List<ParentConnectionString>();
            foreach (var connectionType in connectionTypes)
            {
                var connections = localStorageController.GetListObjects(connectionType).Cast<ParentConnectionString>();
                if (connections != null && connections.Any())
                {
                    connectionList.AddRange(connections);
                }
            }

            var webServiceList = new List<ClientConnectorWrapper>();
            foreach (var connection in connectionList)
            {
                // Connections that yield no wrapper are left out of the sync.
                var wrapper = connection.GetClientConnectionWrapper();
                if (wrapper != null)
                {
                    webServiceList.Add(wrapper);
                }
            }

            var webServiceController = new WebserviceController();
            webServiceController.SyncConnector(webServiceList);
        }

        public void SyncTasks()
        {
            // All four task kinds are cast to BaseTask, so that one helper can wrap them, each
            // tagged with its own TaskTypes value.
            var backuptasks = TaskController.GetInstance().GetAll<BackupTask>().Cast<BaseTask>().ToList();
            var extractiontasks = TaskController.GetInstance().GetAll<ExtractionTask>().Cast<BaseTask>().ToList();
            var restoretasks = TaskController.GetInstance().GetAll<RestoreTask>().Cast<BaseTask>().ToList();
            var payrolltask = TaskController.GetInstance().GetAll<PayrollTask>().Cast<BaseTask>().ToList();

            var webservicetasks = new List<ClientTaskWrapper>();

            webservicetasks.AddRange(GetClientTaskWrappers(backuptasks, TaskTypes.Backup));
            webservicetasks.AddRange(GetClientTaskWrappers(restoretasks, TaskTypes.Restore));
            webservicetasks.AddRange(GetClientTaskWrappers(extractiontasks, TaskTypes.Extraction));
            webservicetasks.AddRange(GetClientTaskWrappers(payrolltask, TaskTypes.Payroll));

            var webservicecontroller = new WebserviceController();
            webservicecontroller.SyncTasks(webservicetasks);
        }

        private List<ClientTaskWrapper> GetClientTaskWrappers(List<BaseTask> tasks,TaskTypes taskType)
        {
            var tasksList = new List<ClientTaskWrapper>();
            foreach (var task in tasks)
            {
                var wrapper = new ClientTaskWrapper();
                wrapper.TaskId = task.ID;
                wrapper.TaskName = task.Name;
                wrapper.TaskType = taskType;

                // Tasks with no connector or no connector ID are dropped, so each wrapper that is
                // sent carries a ConnectorId.
                var connectorId = task?.Connector?.GetConnectorId();

                if (connectorId != null)
                {
                    wrapper.ConnectorId = connectorId.Value;
                    tasksList.Add(wrapper);
                }
            }

            return tasksList;
        }

        public void SyncEverything()
        {
            // Connectors are sent before the tasks that refer to them by ID.
            SyncConnectors();
            SyncTasks();
        }

        private void CheckUpdateFilesTasks()
        {
            parentList.Clear();
            var pollSettings = GetPollSettings();
            var webService = new WebserviceController();
            // Each pending wrapper becomes an UpdateFilesTask bound to the stored endpoint, and
            // the whole batch goes to UpdateFilesTaskController.
            var pendingTasks = webService.GetUpdateFilesTasks(pollSettings.Endpoint);
            if (pendingTasks != null && pendingTasks.Count > 0)
            {
                var updateFileTasks = new List<UpdateFilesTask>();
                foreach (var pendingTask in pendingTasks)
                {
                    updateFileTasks.Add(UpdateFilesTask.GetFromWrapper(pendingTask, pollSettings.Endpoint));
                }
                var updateFilesTaskController = UpdateFilesTaskController.GetInstance();
                updateFilesTaskController.ExecuteAllRemoteTasks(updateFileTasks);

                // Waits on parentList, which was emptied at the start of this method.
                Task.WaitAll(parentList.ToArray());
            }
        }
    }
}
