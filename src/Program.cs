/*
 * Starts the tool either as a WinForms GUI or, when given command-line arguments, as a headless
 * run that polls or executes scheduled tasks. Every start first loads the local database; with
 * arguments, the run exits at once if another instance holds the lock file, and endpoints are
 * checked before dispatch. Two or more arguments select a task kind and an id or "all", while a
 * single argument must be "Polling". Without arguments the GUI opens the main view if the database
 * loaded, or the registration view otherwise, and unhandled exceptions are shown in a message box.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View;
using System;
using System.IO;
using System.Windows.Forms;

namespace DataExtractionTool
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // CatchException sends UI-thread exceptions to the ThreadException handler instead of
            // ending the process; it has to be set before any form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (sender, e) => { Application_ThreadException(sender, e); };
            AppDomain.CurrentDomain.UnhandledException += ((sender, e) => CurrentDomain_UnhandledException(sender, e));

            // The result only chooses the GUI's first form; CheckPolling and ExecuteTask load the
            // database again and act only if that succeeds.
            bool startApplication = LocalStorageController.GetInstance().LoadDatabase();

            if (args.Length > 0)
            {
                // A headless run quits silently when another instance is running, whereas the GUI
                // only warns and carries on.
                if (AppAlreadyRunning())
                {
                    return;
                }

                WebserviceController webserviceController = new WebserviceController();
                webserviceController.CheckEndpoints(false);

                // Two or more arguments are handled as tasks before the polling check, so "polling
                // x" matches no task kind, parses id 0 and runs nothing.
                if (args.Length > 1)
                {
                    HandleTaskArguments(args);
                    return;
                }

                // Both sides are lowered, so "POLLING" also matches; any other single argument
                // throws here, outside any handler in Main.
                if (args[0].ToLower() == "Polling".ToLower())
                {
                    CheckPolling();
                    return;
                }

                throw new ArgumentException("Incorrect arguments specified!");
            }

            if (AppAlreadyRunning())
            {
                MessageBox.Show(
                    "The tool is already running (GUI or Task Scheduled), do note that changes might not be persisted. Also this can cause issues with currently running tasks if you change them!",
                    "Data Extractie Tool", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            DevExpress.UserSkins.BonusSkins.Register();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (startApplication)
                Application.Run(MainView.getInstance());
            else
                Application.Run(new RegistrationView(true));
        }

        /// <summary>
        /// ExceptionObject can be a non-Exception object, which is dropped; otherwise the message,
        /// stack trace and each Data entry as a K:/V: pair are shown.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception exception = e.ExceptionObject as Exception;
            if (exception == null)
                return;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(exception.Message);
            sb.AppendLine(exception.StackTrace);
            foreach (System.Collections.DictionaryEntry d in exception.Data)
            {
                sb.AppendLine("K:" + d.Key.ToString() + " V:" + d.Value.ToString());
            }

            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// Because of CatchException mode, the application keeps running after this box is closed.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(e.Exception.Message);
            sb.AppendLine(e.Exception.StackTrace);
            foreach (System.Collections.DictionaryEntry d in e.Exception.Data)
            {
                sb.AppendLine("K:" + d.Key.ToString() + " V:" + d.Value.ToString());
            }

            MessageBox.Show(sb.ToString());
        }

        /// <summary>
        /// Pending tasks are checked first, then commands are fetched from the server and run in
        /// that order.
        /// </summary>
        private static void CheckPolling()
        {
            if (LocalStorageController.GetInstance().LoadDatabase())
            {
                PollController pollController = new PollController();
                pollController.CheckForTasks();

                WebserviceController webserviceController = new WebserviceController();
                var commandList = webserviceController.GetCommandsFromServer();

                CommandController commandController = new CommandController();
                commandController.RunCommands(commandList);
            }
        }

        private static void HandleTaskArguments(string[] args)
        {
            if (args.Length <= 1)
                return;

            // id stays 0 for "all" and for text that is not a long, so any id of 0 or below runs
            // every task of the kind: "backup 5" runs task 5, while "backup all" and "backup -3"
            // run all backups.
            long id = 0;
            if (args[1].ToLower() != "all")
                long.TryParse(args[1], out id);

            bool multipleJobs = (id <= 0);
            TaskTypes taskType = TaskTypes.None;
            // An unknown kind leaves TaskTypes.None; with a positive id ExecuteTask then creates
            // no task and returns.
            switch (args[0].ToLower())
            {
                case "backup":
                    taskType = TaskTypes.Backup;
                    if (multipleJobs)
                    {
                        TaskController.GetInstance().ExecuteAll<BackupTask>();
                    }
                    break;
                case "restore":
                    taskType = TaskTypes.Restore;
                    if (multipleJobs)
                    {
                        TaskController.GetInstance().ExecuteAll<RestoreTask>();
                    }
                    break;
                case "payroll":
                    taskType = TaskTypes.Payroll;
                    if (multipleJobs)
                    {
                        TaskController.GetInstance().ExecuteAll<PayrollTask>();
                    }
                    break;

                case "extraction":
                    taskType = TaskTypes.Extraction;
                    if (multipleJobs)
                        ExtractionTaskController.GetInstance().ExecuteAll<ExtractionTask>();
                    break;
            }
            if (!multipleJobs)
                ExecuteTask(id, taskType);
        }

        private static void ExecuteTask(long id, TaskTypes taskType)
        {
            if (LocalStorageController.GetInstance().LoadDatabase())
            {
                BaseTask scheduledTask = null;
                switch (taskType)
                {
                    case TaskTypes.Backup:
                        scheduledTask = new BackupTask();
                        break;
                    case TaskTypes.Restore:
                        scheduledTask = new RestoreTask();
                        break;
                    case TaskTypes.Payroll:
                        scheduledTask = new PayrollTask();
                        break;
                    case TaskTypes.Extraction:
                        // Extraction tasks are run by id through their own controller instead of
                        // being loaded as a BaseTask here.
                        ExtractionTaskController.GetInstance().RunTask(id);
                        return;
                }

                if (scheduledTask == null)
                    return;

                // The task must be loaded from the database by id before the controller can run
                // it.
                scheduledTask.Load(id);
                TaskController.GetInstance().RunScheduledTask(scheduledTask);
            }
        }

        /// <summary>
        /// The lock file this instance holds while it runs (see AppAlreadyRunning).
        /// </summary>
        private static FileStream instanceLock;

        /// <summary>
        /// Returns true only when the lock attempt raises an IOException; once this process holds
        /// the lock, later calls return false without trying again.
        /// </summary>
        static bool AppAlreadyRunning()
        {
            try
            {
                // Each instance locks a file next to the program while it runs, so a lock that
                // fails means another instance holds it. Process names cannot tell: under Mono the
                // other instances are named after the runtime (mono-sgen).
                if (instanceLock == null)
                {
                    // FileShare.ReadWrite lets every instance open the file, so contention shows
                    // up only at Lock, which throws an IOException while another process holds the
                    // first byte.
                    var file = new FileStream(Application.ExecutablePath + ".lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    file.Lock(0, 1);
                    // The stream stays open in a static field for the life of the process, since
                    // closing it would give up the lock.
                    instanceLock = file;
                }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch (Exception)
            {
                // If the lock cannot be tried, the app is treated as not running.
                return false;
            }
        }
    }
}
