using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Loads and runs stored tasks. The task kinds' own controllers derive from it, so each of them
    /// can run, list and query as well.
    /// </summary>
    public class TaskController
    {
        private static TaskController _instance;

        /// <summary>
        /// Tasks started through Execute that have not finished yet, shared by every controller, so
        /// one task never runs twice at the same time in this process.
        /// </summary>
        private static readonly HashSet<Guid> runningTasks = new HashSet<Guid>();

        public static TaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new TaskController();
            }
            return _instance;
        }

        public List<T> GetAll<T>() where T : BaseTask
        {
            return LocalStorageController.GetInstance().GetListObjects<T>();
        }

        /// <summary>
        /// Runs every enabled task of the type whose endpoint is enabled and returns when all are
        /// done. With ExecuteAfterEachOther each task starts when the one before has finished;
        /// otherwise they run side by side, started TimeBetweenTasks apart.
        /// </summary>
        public void ExecuteAll<T>() where T : BaseTask
        {
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            var tasks = GetAll<T>().Where(CanRun).ToList();
            var started = new List<Task>();

            for (int i = 0; i < tasks.Count; i++)
            {
                var task = tasks[i];
                if (settings.ExecuteAfterEachOther)
                {
                    RunScheduledTask(task);
                    continue;
                }

                if (i > 0 && settings.TimeBetweenTasks > TimeSpan.Zero)
                {
                    Thread.Sleep(settings.TimeBetweenTasks);
                }
                started.Add(Task.Factory.StartNew(() => RunScheduledTask(task), TaskCreationOptions.LongRunning));
            }

            Task.WaitAll(started.ToArray());
        }

        /// <summary>
        /// Prepare, Execute and Finish on the calling thread. A disabled task, or one whose
        /// endpoint is disabled, is not run.
        /// </summary>
        public void RunScheduledTask(BaseTask task)
        {
            if (!CanRun(task))
            {
                return;
            }

            var extractionTask = task as ExtractionTask;
            if (extractionTask != null)
            {
                ExtractionTaskController.GetInstance().RunExtractionTask(extractionTask)?.Wait();
                return;
            }

            if (TryPrepare(task))
            {
                Run(task);
            }
        }

        /// <summary>
        /// Prepares the task on the calling thread (so IsRunning is set when this returns), then
        /// executes and finishes it on a worker. Returns null when nothing was started: no task,
        /// the task already running, or, with onlyWhenEnabled, the task or its endpoint disabled.
        /// </summary>
        public Task Execute(BaseTask task, bool onlyWhenEnabled = true)
        {
            if (task == null || (onlyWhenEnabled && !CanRun(task)))
            {
                return null;
            }

            // ExtractionTask hides Execute with its own, which only its controller calls.
            var extractionTask = task as ExtractionTask;
            if (extractionTask != null)
            {
                return ExtractionTaskController.GetInstance().RunExtractionTask(extractionTask);
            }

            return TryPrepare(task) ? Task.Factory.StartNew(() => Run(task), TaskCreationOptions.LongRunning) : null;
        }

        public Guid GetGuid()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// A stamp for file and folder names: "yyyyMMdd", or "yyyyMMddHHmmss" with time.
        /// default(DateTime) stands for now.
        /// </summary>
        public string GetDateTime(DateTime dateTime, bool withTime)
        {
            var date = dateTime == default(DateTime) ? DateTime.Now : dateTime;
            return date.ToString(withTime ? "yyyyMMddHHmmss" : "yyyyMMdd", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Runs a statement or stored procedure on a SQL Server connector and returns what it
        /// selects (an empty table when it selects nothing).
        /// </summary>
        public DataTable ExecuteQuery(string query, IConnector connector, CommandType commandType, SqlParameter[] parameters)
        {
            var connection = (connector as ConnectionSql)?.SQLServerCon;
            if (connection == null)
            {
                throw new ConnectorException("This can only be run on a SQL Server connection!");
            }

            using (var command = new SqlCommand(query) { CommandType = commandType })
            {
                if (parameters != null)
                {
                    command.Parameters.AddRange(parameters);
                }
                return connection.ExecuteQuery(command);
            }
        }

        protected static bool CanRun(BaseTask task)
        {
            return task != null && task.Enabled && task.Endpoint != null && task.Endpoint.IsEnabled;
        }

        /// <summary>
        /// Execute and Finish; errors are logged on the task instead of thrown.
        /// </summary>
        private void Run(BaseTask task)
        {
            try
            {
                task.Execute();
            }
            catch (Exception e)
            {
                task.AddMessageLog(this, new LogEventArgs("Error during execution!", e));
            }

            try
            {
                task.Finish();
            }
            catch (Exception e)
            {
                task.AddMessageLog(this, new LogEventArgs("Error finishing the task!", e));
                task.IsRunning = false;
                try
                {
                    task.Save();
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                MarkFinished(task);
            }
        }

        /// <summary>
        /// Marks the task running and prepares it; false when it is running already. When Prepare
        /// throws, the mark is taken back and the exception passed on.
        /// </summary>
        private static bool TryPrepare(BaseTask task)
        {
            lock (runningTasks)
            {
                if (!runningTasks.Add(task.UniqueTaskID))
                {
                    return false;
                }
            }
            try
            {
                task.Prepare();
            }
            catch (Exception)
            {
                MarkFinished(task);
                throw;
            }
            return true;
        }

        private static void MarkFinished(BaseTask task)
        {
            lock (runningTasks)
            {
                runningTasks.Remove(task.UniqueTaskID);
            }
        }
    }
}
