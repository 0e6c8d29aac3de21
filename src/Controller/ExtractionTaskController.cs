using System;
using System.IO;
using System.Threading.Tasks;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Factories;
using DataExtractionTool.Helpers.SQLite;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Runs extraction tasks. Extraction, compression and upload happen in WebserviceController;
    /// this picks the call and waits for it where the caller needs that.
    /// </summary>
    public class ExtractionTaskController : TaskController
    {
        private static ExtractionTaskController _instance;

        public static new ExtractionTaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new ExtractionTaskController();
            }
            return _instance;
        }

        /// <summary>
        /// Scheduler: loads the task and runs it when it and its endpoint are enabled, blocking.
        /// </summary>
        public void RunTask(long id)
        {
            var task = new ExtractionTask();
            task.Load(id);
            RunScheduledTask(task);
        }

        /// <summary>
        /// Starts a run without the user interface, or repeats the upload of a run whose upload
        /// failed. The returned Task ends when the run, Finish included, is over; null when nothing
        /// was started (e.g. the task is disabled).
        /// </summary>
        public Task RunExtractionTask(ExtractionTask task)
        {
            var controller = new WebserviceController();
            TaskList taskList;
            try
            {
                taskList = CanContinueUpload(task) ? controller.continueWebserviceCallScheduler(task) : controller.startWebserviceCallScheduler(task);
            }
            catch (Exception e)
            {
                HandleFailedRun(task, controller, e);
                return null;
            }

            if (taskList.MainTasks.Count == 0)
            {
                return null;
            }

            return Task.WhenAll(taskList.MainTasks).ContinueWith(t =>
            {
                if (t.IsFaulted)
                {
                    HandleFailedRun(task, controller, t.Exception.GetBaseException());
                }
            });
        }

        /// <summary>
        /// From the views: starts a new run, or, with continueFailedUpload when the last run
        /// failed after its zip was made, uploads that zip again from where the server stopped.
        /// The listener gets the server's answer on the calling thread's synchronization context.
        /// </summary>
        public TaskList Execute(ExtractionTask task, IWebserviceListener listener, bool continueFailedUpload)
        {
            var controller = new WebserviceController();
            if (continueFailedUpload && CanContinueUpload(task))
            {
                return controller.continueWebserviceCall(listener, task);
            }
            return controller.startWebserviceCall(listener, task);
        }

        public ISQLiteCreator GetSQlCreator(TransactionTypes type)
        {
            return new SQLiteTypeFactory().getTypeTransaction(type);
        }

        /// <summary>
        /// True when the last run failed after the zip was made and that zip (Name + BatchNumber +
        /// ".zip" in PathSQLiteFiles) is still there.
        /// </summary>
        public bool CanContinueUpload(ExtractionTask task)
        {
            if (!task.HadErrorLastRun || !task.DidCreateFileForUpload)
            {
                return false;
            }
            var folder = LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles ?? string.Empty;
            return File.Exists(Path.Combine(folder, task.Name + task.BatchNumber + ".zip"));
        }

        /// <summary>
        /// A run that threw outside the task's own error handling is logged on the task, and the
        /// task is finished when that did not happen yet, so it does not stay marked as running.
        /// </summary>
        private void HandleFailedRun(ExtractionTask task, WebserviceController controller, Exception e)
        {
            task.AddMessageLog(this, new LogEventArgs("Error during extraction task!", e));
            if (!task.IsRunning)
            {
                return;
            }
            try
            {
                task.Finish(controller);
            }
            catch (Exception)
            {
                task.IsRunning = false;
            }
        }
    }
}
