using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.Controller
{
    /// <summary>
    /// Runs incoming task commands one at a time, waiting for each started task to finish before
    /// the next command begins.
    /// </summary>
    public class CommandController
    {
        /// <summary>
        /// Holds every task started by a Run or Reset; it is never cleared, so later waits include
        /// tasks that have already finished.
        /// </summary>
        private readonly List<Task> parentList = new List<Task>();

        public void RunCommands(List<CommandWrapper> commands)
        {
            // Only the first command for each command, task and type is kept; tasks of different
            // types may share an id.
            List<CommandWrapper> distinctList = new List<CommandWrapper>();

            //Only distinct entrys please as this could interfere while eg and enable and a disable.
            foreach (CommandWrapper command in commands)
            if (distinctList.Where(dc => dc.Command == command.Command && dc.Task.Equals(command.Task) && dc.Type == command.Type).FirstOrDefault() == null)
                distinctList.Add(command);

            // Waiting before each command means a Run is finished before a later Disable or Reset
            // of the same task is processed.
            foreach (CommandWrapper command in distinctList)
            {
                //lets synchronize this, so two task do not run at the same time.
                Task.WaitAll(parentList.ToArray());

                //Get the object for the task
                BaseTask task = GetTask(command.Task, command.Type);

                //If either the task was not found or it is disabled then do not do anything with it.
                if (task == null || !task.Endpoint.IsEnabled)
                    continue;

                //Lets switch the commands
                switch (command.Command)
                {
                    case DetCommand.Run:
                        RunTask(task, command.Type);
                        break;
                    case DetCommand.Reset:
                        ResetTask(task, command.Type);
                        break;
                    case DetCommand.Disable:
                        DisableTask(task);
                        break;
                    case DetCommand.Enable:
                        EnableTask(task);
                        break;
                }
            }

            //We're done with command execution, lets synchronize
            Task.WaitAll(parentList.ToArray());
        }

        #region Methods

        /// <summary>
        /// Gets the Task object having an id of @taskId and a type of @taskType
        /// </summary>
        /// <param name="taskId">The id of the task</param>
        /// <param name="taskType">The type of the task</param>
        /// <returns>The retrieved Task</returns>
        private BaseTask GetTask(int taskId, TaskTypes taskType)
        {
            // An unknown task type or id gives null, and the command is then skipped.
            BaseTask task = null;

            switch (taskType)
            {
                case TaskTypes.Backup:
                    task = TaskController.GetInstance().GetAll<BackupTask>().FirstOrDefault(b => b.ID == taskId);
                    break;
                case TaskTypes.Extraction:
                    task = TaskController.GetInstance().GetAll<ExtractionTask>().FirstOrDefault(b => b.ID == taskId);
                    break;
                case TaskTypes.Restore:
                    task = TaskController.GetInstance().GetAll<RestoreTask>().FirstOrDefault(b => b.ID == taskId);
                    break;
                case TaskTypes.Payroll:
                    task = TaskController.GetInstance().GetAll<PayrollTask>().FirstOrDefault(b => b.ID == taskId);
                    break;
            }

            return task;
        }

        /// <summary>
        /// Runs the command Task::Run for Task @task of TaskType @taskType
        /// </summary>
        /// <param name="task">The task object</param>
        /// <param name="taskType">The type of the task</param>
        private void RunTask(BaseTask task, TaskTypes taskType)
        {
            //If the task is null then do nothing
            if (task == null)
                return;

            // Only task types that return a Task are waited on; the other result stays null and
            // nothing is added.
            Task result = null;
            //Here we just need to switch, because every task type has an own controller
            switch (taskType)
            {
                case TaskTypes.Backup:
                    result = BackupTaskController.GetInstance().Execute(task, true);
                    break;
                case TaskTypes.Extraction:
                    result = ExtractionTaskController.GetInstance().RunExtractionTask((ExtractionTask)task);
                    break;
                case TaskTypes.Restore:
                    result = RestoreTaskController.GetInstance().Execute(task, true);
                    break;
                case TaskTypes.Payroll:
                    result = PayrollTaskController.GetInstance().Execute(task, true);
                    break;
            }

            // Added so that the next command, and the final WaitAll, block until this run ends.
            if (result != null)
                //inserting it into the list for syncronisation
                parentList.Add(result);
        }

        /// <summary>
        /// Runs the command Task::Reset for Task @task of TaskType @taskType
        /// </summary>
        /// <param name="task">The task object</param>
        /// <param name="taskType">The type of the task</param>
        private void ResetTask(BaseTask task, TaskTypes taskType)
        {
            //If the task is null then do nothing
            if (task == null)
                return;

            //Reset the Task to the initial position
            task.Reset();
            //Lets run the Task
            RunTask(task, taskType);
        }

        /// <summary>
        /// Runs the command Task::Disable for Task @task
        /// </summary>
        /// <param name="task">The task object</param>
        private void DisableTask(BaseTask task)
        {
            //If the task is null then do nothing
            if (task == null)
                return;

            //Set IsEnabled to false
            task.Enabled = false;
            //Save the task to the database
            task.Save();
        }

        /// <summary>
        /// Runs the command Task::Enable for Task @task
        /// </summary>
        /// <param name="task">The task object</param>
        private void EnableTask(BaseTask task)
        {
            //If the task is null then do nothing
            if (task == null)
                return;

            //Set IsEnabled to true
            task.Enabled = true;
            //Save the task to the DB
            task.Save();
        }

        #endregion
    }
}
