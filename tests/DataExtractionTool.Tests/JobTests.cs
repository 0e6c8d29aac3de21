/*
 * Runs each job of the program end to end through RunProgram: backup, restore, payroll,
 * extraction, polling and sync. The jobs work on real SQL Server databases, an FTP folder and
 * server-side folders, and each test then checks the files, rows, logs and mails a run leaves
 * behind. Jobs find their work in saved tasks and connections, in JSON files queued for polling,
 * or in application settings changed for one run through WithSettings. The private helpers at the
 * end build FTP settings, mail templates, payroll CSV lines and day strings. They also read
 * extraction batches back from SQLite and reload saved tasks, so assertions see stored state.
 */
using System;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Mail;
using DataExtractionTool.Model.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// Each job of the program run the way the scheduler runs it, through Program.
    /// </summary>
    public class JobTests : ProgramTests
    {
        public JobTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void BackupBacksUpZipsUploadsLogsAndMails()
        {
            Sql("Sales", "CREATE TABLE Orders (Id int, Customer nvarchar(50)); INSERT INTO Orders VALUES (1, 'Jansen')");
            var task = Saved(new BackupTask
            {
                Name = "nightly", ZipName = "{1}_{3}.zip", Subfolder = "backups", PasswordProtect = true, ShouldSendMail = true,
                MailTemplate = new MailTemplate { MailTo = "ops@example.test", Subject = "Backup %%BackupTask.Name%% done", Body = "%%BackupTask.ResultText%%" }
            }, SqlConnection("Sales"));

            RunProgram("backup", task.ID.ToString());

            // ZipName "{1}_{3}.zip" gives Sales_1.zip: the database name, then batch number 1 of
            // this first run. PasswordProtect means the zip has to be opened with a password.
            var zip = S.ServerPath("uploads", "backups", "Sales_1.zip");
            Assert.True(File.Exists(zip), "uploaded backup zip");
            using (var file = new ZipFile(zip) { Password = "ZIP_PASSWORD_PLACEHOLDER" })
                Assert.Equal("Sales.bak", file.Cast<ZipEntry>().Single().Name);
            // Once the zip is uploaded, the local backup folder holds no files.
            Assert.Empty(Directory.GetFiles(S.Folder("backup")));
            Assert.True(Directory.GetFiles(S.ServerPath("logs")).Any(), "task log sent to the server");
            // %%BackupTask.Name%% in the subject has been replaced by the task's name.
            Assert.Contains("Subject: Backup nightly done", File.ReadAllText(S.MailLog));
        }

        [Fact]
        public void BackupAllUploadsOverFtpAndMailsThroughTheServer()
        {
            Sql("Ledger", "CREATE TABLE Entries (Id int)");
            S.Folder("ftp/ftp-backups");
            Saved(new BackupTask { Name = "ftp nightly", ZipName = "{1}_{3}.zip", UploadUsingFTP = true, FTPSettings = Ftp("ftp-backups"), MailTemplate = Mail("Backup %%BackupTask.Name%% done") },
                SqlConnection("Ledger"));

            // With SendMailViaServer set, the mail shows up in the server's mails folder. "all"
            // runs this task along with any other saved backup task.
            WithSettings(s => s.SendMailViaServer = true, () => RunProgram("backup", "all"));

            // Over FTP the zip lands under the FTP root in the folder given by Location, still
            // named by database and batch.
            using (var file = new ZipFile(Path.Combine(S.FtpRoot, "ftp-backups", "Ledger_1.zip")))
                Assert.Equal("Ledger.bak", file.Cast<ZipEntry>().Single().Name);
            Assert.Contains(Directory.GetFiles(S.ServerPath("mails")), m => File.ReadAllText(m).Contains("Backup ftp nightly done"));
        }

        [Fact]
        public void RestoreDownloadsFromTheServerAndOverFtpEachTasksOwnFileAndRunsTheQuery()
        {
            // Makes a database whose Items row carries the given id and the note 'old', backs it
            // up to a .bak file and returns that file's path.
            string Backup(string database, int id)
            {
                Sql(database, "CREATE TABLE Items (Id int, Note nvarchar(50)); INSERT INTO Items VALUES (" + id + ", 'old')");
                var bak = Path.Combine(S.Folder("made"), database + ".bak");
                Sql("master", "BACKUP DATABASE " + database + " TO DISK = '" + bak + "'");
                return bak;
            }
            var stock = Backup("Stock", 1);
            // The same Stock backup is offered both for download from the server and over FTP;
            // Stock2 sits in the FTP subfolder "more".
            Compression.GetInstance().CompressFile(stock, "Stock.zip", Path.Combine(S.TransferData, "downloads"), true);
            Compression.GetInstance().CompressFile(stock, "Stock.zip", S.Folder("ftp/ftp-restores"), true);
            Compression.GetInstance().CompressFile(Backup("Stock2", 2), "Stock2.zip", S.Folder("ftp/ftp-restores/more"), true);

            // Both FTP tasks share one settings entry; the restore view writes the last saved task's path onto it.
            var shared = Ftp("ftp-restores");
            // A null subfolder means download from the server. Any other value, even an empty one,
            // means FTP, so StockFtp reads from the FTP root.
            var cases = new (string database, string subfolder, string file, int id)[] { ("StockCopy", null, "Stock.zip", 1), ("StockFtp", "", "Stock.zip", 1), ("StockFtp2", "more", "Stock2.zip", 2) };
            var tasks = cases.Select(x =>
            {
                // Restored over a database that exists (WITH REPLACE), as on a test server.
                Sql(x.database, "CREATE TABLE Leftover (Id int)");
                var overFtp = x.subfolder != null;
                if (overFtp)
                    shared.Filename = x.subfolder + "/" + x.file;
                return Saved(new RestoreTask
                {
                    Name = "restore " + x.database, Filename = x.file, Subfolder = x.subfolder, DownloadUsingFTP = overFtp, FTPSettings = overFtp ? shared : null,
                    Query = "UPDATE Items SET Note = '%%RestoreTask.Name%% %%RestoreTask.BatchNumber%%'"
                }, SqlConnection(x.database, true));
            }).ToList();

            for (var i = 0; i < cases.Length; i++)
            {
                RunProgram("restore", tasks[i].ID.ToString());

                // For example "restore StockCopy 1": the task name and batch 1 of its first run.
                // The query ran on the restored data, as the row with the backed-up id is found.
                Assert.Equal(tasks[i].Name + " 1", Sql(cases[i].database, "SELECT Note FROM Items WHERE Id = " + cases[i].id));
            }
            // The downloaded zip is not kept in the local download folder after the restore.
            Assert.False(File.Exists(Path.Combine(S.Folder("download"), "Stock.zip")), "download removed");
        }

        [Fact]
        public void PayrollImportsLinesMovesGoodFilesAndCopiesBadOnesWithTheirErrors()
        {
            var folder = S.Folder("payroll-in");
            File.WriteAllText(Path.Combine(folder, "good.csv"), Line("2024-03-05", "Salary", "123456.78", "Y") + Line("2024-03-05", "Salary", 100, "N"));
            File.WriteAllText(Path.Combine(folder, "bad.csv"), Line("2024-03-06", "Bonus", 50, "Y") + Line("not a date", "Bonus", 50, "N"));
            Sql("Payroll", "SELECT 1");
            var task = Saved(new PayrollTask { Name = "payroll", FolderPath = folder, SearchPattern = "*.csv", Separator = ';', MovePath = S.Folder("payroll-done"), BatchName = "March", DateFormat = "yyyy-MM-dd" },
                SqlConnection("Payroll"));

            RunProgram("payroll", task.ID.ToString());

            // Three lines: both lines of good.csv and the valid first line of bad.csv, so one bad
            // line does not drop the rest of its file.
            Assert.Equal(3L, Convert.ToInt64(Sql("Payroll", "SELECT COUNT(*) FROM " + PayrollTaskController.JournalBatchLinesTable + " WHERE BatchName = 'March'")));
            Assert.Empty(Directory.GetFiles(folder));
            // Both files are moved out of the input folder, the bad one included.
            Assert.Equal(2, Directory.GetFiles(S.Folder("payroll-done")).Length);
            var errors = Directory.GetFiles(S.Folder("payroll-error"), "*bad.csv*");
            Assert.Equal(2, errors.Length);
            Assert.Contains("Line: 2,", File.ReadAllText(errors.Single(e => e.EndsWith(".log"))));
            // 123456.78 arrives intact, so the decimal point and all its digits survive the
            // import.
            Assert.Equal(123456.78, Convert.ToDouble(Sql("Payroll", "SELECT MAX(Debit) FROM " + PayrollTaskController.JournalBatchLinesTable)));

            // A file stands where the move folder should be: the move fails, so the run has failed.
            var stuck = S.Folder("payroll-stuck");
            File.WriteAllText(Path.Combine(stuck, "good.csv"), Line("2024-03-07", "Salary", 10, "Y"));
            // MovePath names the file good.csv itself, which cannot serve as a folder.
            var stuckTask = Saved(new PayrollTask { Name = "payroll stuck", FolderPath = stuck, SearchPattern = "*.csv", Separator = ';', MovePath = Path.Combine(stuck, "good.csv"), BatchName = "April", DateFormat = "yyyy-MM-dd" },
                SqlConnection("Payroll"));
            RunProgram("payroll", stuckTask.ID.ToString());
            // The failure is reported in the task's server log, Payroll-<task id>.jsonl, as
            // HadErrorLastRun true.
            Assert.Contains("\"HadErrorLastRun\":true", File.ReadAllText(S.ServerPath("logs", "Payroll-" + stuckTask.ID + ".jsonl")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ExtractionUploadsEachHandlersRowsThenOnlyWhatIsNew(bool smo)
        {
            var database = smo ? "ShopSmo" : "Shop";
            Sql(database, "CREATE TABLE Sales (Id int, Amount int, Created datetime, Modified datetime);" +
                " INSERT INTO Sales VALUES (1, 10, '" + Day(-2) + "', '" + Day(-2) + "'); INSERT INTO Sales VALUES (2, 20, '" + Day(-1) + "', '" + Day(-1) + "')");
            // Both connector kinds are expected to yield the same batches. The SMO one is built
            // directly with the SQL instance and the password from StandIns.
            ParentConnectionString connection = smo
                ? (ParentConnectionString)new SmoConnection { ServerName = ".\\SQL1", DatabaseName = database, UserName = "sa", Password = StandIns.SqlPassword }
                : SqlConnection(database);
            connection.Save();
            // The table is named with its own database, as a query may do.
            BaseTask Extraction(string name, ITransactionDataHandler handler, string dateWhereClause = null, TransactionTypes type = TransactionTypes.Incremental) =>
                Saved(new ExtractionTask { Name = database + name, SetName = "Sales", Query = "SELECT Id, Amount, Created, Modified FROM " + database + ".dbo.Sales",
                    DateWhereClause = dateWhereClause, Handler = handler, type = type }, connection);
            // Four handlers over the same query and set name, each compared by the batches it
            // produces: only ids not seen before, by primary key, by created and modified columns,
            // and an Aggregated query.
            var tasks = new[]
            {
                Extraction(" new ids", new TransactionDataHandlerNoChanges { PrimaryKey = "Id" }),
                Extraction(" by key", new TransactionDataHandlerPrimarykey { PrimaryKey = "Id" }),
                Extraction(" by date", new TransactionDataHandlerDateColumns { PrimaryKey = "Id", DateCreatedCol = "Created", DateModifiedCol = "Modified" }, "WHERE Created >= {0} OR Modified >= {1}"),
                Extraction(" replaced", new TransactionDataHandlerQuery { ReplaceQuery = "1 = 1" }, type: TransactionTypes.Aggregated),
            };
            foreach (var task in tasks)
                RunProgram("extraction", task.ID.ToString());
            // First batch, as counts in InsertTable, UpdateTable and MixedTable. Ids 1 and 2 are
            // new to every handler, so each sends 2 rows, and the key handler puts both in
            // MixedTable.
            Assert.Equal(new[] { "2 0 0", "0 0 2", "2 0 0", "2 0 0" }, tasks.Select(t => Rows(t, 1)));

            // Id 3 is new, and id 1 gets a Modified date of tomorrow, later than the first run.
            Sql(database, "INSERT INTO Sales VALUES (3, 30, '" + Day(1) + "', '" + Day(1) + "'); UPDATE Sales SET Modified = '" + Day(1) + "' WHERE Id = 1");
            RunProgram("extraction", "all");

            // Second batch: NoChanges inserts only id 3. DateColumns inserts id 3 and lists id 1
            // as updated. The key handler resends all 3 ids as mixed, and the aggregated query
            // again sends all 3 rows.
            Assert.Equal(new[] { "1 0 0", "0 0 3", "1 1 0", "3 0 0" }, tasks.Select(t => Rows(t, 2)));
        }

        [Fact]
        public void PollingRunsQueriesUpdatesFilesAndCommands()
        {
            Sql("Polled", "CREATE TABLE Customers (Name nvarchar(50)); INSERT INTO Customers VALUES ('Jansen')");
            var connection = SqlConnection("Polled");
            // Queued items reach the SQL Server connection through this id and type name.
            var connector = new ClientConnectorWrapper { ConnectorID = connection.ID, ConnectorType = nameof(SqlServerConnectionStrings) };
            // Polling is allowed and pointed at the test endpoint, so the run reads the queue.
            new PollController().SavePollSettings(new PollSettings { AllowPolling = true, Endpoint = S.Endpoint });
            Queue("queries", new QueryTaskWrapper { ID = 41, Query = "SELECT Name FROM Customers", CreationDate = DateTime.Now, ClientConnector = connector });

            var target = S.Folder("update-target");
            File.WriteAllText(Path.Combine(target, "app.config"), "old");
            var source = S.Folder("update-source");
            File.WriteAllText(Path.Combine(source, "app.config"), "new");
            // The update zip holds app.config containing "new". The first update writes it over
            // the "old" copy in target. Because ShouldUpload and UploadLocation are set, it also
            // uploads the old file to file-backups.
            Compression.GetInstance().CompressFile(source, "update.zip", Path.Combine(S.TransferData, "downloads"), true);
            Queue("updates", new UpdateFilesTaskWrapper { UniqueId = Guid.NewGuid(), TaskName = "config", FileLocation = "update.zip", PathDetermination = target,
                PathDeterminationMethod = PathDeterminationMethod.FixedPath, ShouldUpload = true, UploadLocation = "file-backups", CreationDate = DateTime.Now });
            // Upload wanted but no upload location: the query runs all the same.
            Queue("updates", new UpdateFilesTaskWrapper { UniqueId = Guid.NewGuid(), TaskName = "no location", FileLocation = "update.zip", PathDetermination = S.Folder("update-target2"),
                PathDeterminationMethod = PathDeterminationMethod.FixedPath, ShouldUpload = true, Connector = connector, Query = "INSERT INTO Customers VALUES ('updated')", CreationDate = DateTime.Now });
            // A folder that is missing, a query that fails: the run has failed.
            var failed = new[] { Guid.NewGuid(), Guid.NewGuid() };
            // PathDetermination points at a folder that does not exist.
            Queue("updates", new UpdateFilesTaskWrapper { UniqueId = failed[0], TaskName = "missing", FileLocation = "update.zip", PathDetermination = Path.Combine(S.Root, "missing"),
                PathDeterminationMethod = PathDeterminationMethod.FixedPath, CreationDate = DateTime.Now });
            Queue("updates", new UpdateFilesTaskWrapper { UniqueId = failed[1], TaskName = "bad query", FileLocation = "update.zip", PathDetermination = S.Folder("update-target3"),
                PathDeterminationMethod = PathDeterminationMethod.FixedPath, Connector = connector, Query = "INSERT INTO Missing VALUES (1)", CreationDate = DateTime.Now });

            Sql("Commanded", "SELECT 1");
            var run = Saved(new BackupTask { Name = "commanded", ZipName = "{2}_{3}.zip", Subfolder = "commanded", BatchNumber = 5 }, SqlConnection("Commanded"));
            var disable = Saved(new BackupTask { Name = "to disable", ZipName = "{2}.zip", Subfolder = "x" }, SqlConnection("Commanded"));
            var enable = Saved(new BackupTask { Name = "to enable", ZipName = "{2}.zip", Subfolder = "x" }, SqlConnection("Commanded"));
            enable.Enabled = false;
            enable.Save();
            // Run raises BatchNumber from 5 to 6 and uploads commanded_6.zip, where {2} is the
            // task name and {3} the batch. Reset followed by a run gives commanded_1.zip.
            Queue("commands", new CommandWrapper { Command = DetCommand.Run, Task = (int)run.ID, Type = TaskTypes.Backup });
            Queue("commands", new CommandWrapper { Command = DetCommand.Reset, Task = (int)run.ID, Type = TaskTypes.Backup });
            // A command for a task of another type with the same id does not hide the backup's.
            Queue("commands", new CommandWrapper { Command = DetCommand.Disable, Task = (int)disable.ID, Type = TaskTypes.Restore });
            Queue("commands", new CommandWrapper { Command = DetCommand.Disable, Task = (int)disable.ID, Type = TaskTypes.Backup });
            // The enable task was saved disabled above, so this command has a visible effect.
            Queue("commands", new CommandWrapper { Command = DetCommand.Enable, Task = (int)enable.ID, Type = TaskTypes.Backup });

            WithSettings(s => { s.PollingMailTo = "ops@example.test"; s.PollingSubject = "Query %%QueryTaskWrapper.ID%% answered"; s.PollingBody = "%%QueryResultWrapper.Data%%"; },
                () => RunProgram("Polling"));

            Assert.Contains("Jansen", File.ReadAllText(S.ServerPath("results", "41.json")));
            // %%QueryTaskWrapper.ID%% became 41, the id of the queued query.
            Assert.Contains("Subject: Query 41 answered", File.ReadAllText(S.MailLog));
            Assert.Equal("new", File.ReadAllText(Path.Combine(target, "app.config")));
            // The uploaded zip is password protected and holds the replaced app.config with its
            // old text.
            using (var zip = new ZipFile(Directory.GetFiles(S.ServerPath("uploads", "file-backups")).Single()) { Password = Compression.ZipPassword })
            using (var reader = new StreamReader(zip.GetInputStream(zip.GetEntry("app.config"))))
                Assert.Equal("old", reader.ReadToEnd());
            // The second update ran its query even though it had no upload location.
            Assert.Equal("updated", Sql("Polled", "SELECT Name FROM Customers WHERE Name = 'updated'"));
            // Both failures are logged in UpdateFiles-0.jsonl, each found by its UniqueId next to
            // HadErrorLastRun true.
            foreach (var id in failed)
                Assert.Contains(File.ReadAllLines(S.ServerPath("logs", "UpdateFiles-0.jsonl")), l => l.Contains(id.ToString()) && l.Contains("\"HadErrorLastRun\":true"));
            Assert.True(File.Exists(S.ServerPath("uploads", "commanded", "commanded_6.zip")), "run");
            Assert.True(File.Exists(S.ServerPath("uploads", "commanded", "commanded_1.zip")), "reset and run");
            // The tasks are loaded afresh, because the commands change the stored tasks and not
            // these objects.
            Assert.False(Load<BackupTask>(disable.ID).Enabled);
            Assert.True(Load<BackupTask>(enable.ID).Enabled);
        }

        [Fact]
        public void SyncSendsConnectorsAndTasksToTheServer()
        {
            Sql("Synced", "SELECT 1");
            var task = Saved(new BackupTask { Name = "synced", ZipName = "{1}.zip", Subfolder = "x" }, SqlConnection("Synced"));
            var smo = new SmoConnection { ServerName = ".\\SQL1", DatabaseName = "SyncedSmo", UserName = "sa", Password = StandIns.SqlPassword };
            smo.Save();
            new PollController().SavePollSettings(new PollSettings { AllowPolling = true, Endpoint = S.Endpoint });

            // Connectors and tasks are written as JSON files named by the endpoint's UniqueKey.
            new PollController().SyncEverything();

            var connectors = JsonConvert.DeserializeObject<ClientConnectorWrapper[]>(File.ReadAllText(Path.Combine(S.TransferData, "connectors", S.Endpoint.UniqueKey + ".json")));
            var tasks = JsonConvert.DeserializeObject<ClientTaskWrapper[]>(File.ReadAllText(Path.Combine(S.TransferData, "tasks", S.Endpoint.UniqueKey + ".json")));
            // Tasks refer to their connector through GetConnectorId, and the synced lists have to
            // carry that same id for both the connector and the task.
            var connectorId = task.Connector.GetConnectorId();
            Assert.Contains(connectors, c => c.ConnectorID == connectorId && c.DatabaseName == "Synced" && c.ConnectorType == nameof(SqlServerConnectionStrings));
            Assert.Contains(connectors, c => c.ConnectorID == smo.ID && c.ConnectorType == nameof(SmoConnection));
            Assert.Contains(tasks, t => t.TaskId == task.ID && t.TaskName == "synced" && t.TaskType == TaskTypes.Backup && t.ConnectorId == connectorId);
        }

        [Fact]
        public void DisabledTasksAndUnknownArgumentsAreNotRun()
        {
            // An unknown first argument throws instead of running a job.
            Assert.Throws<ArgumentException>(() => RunProgram("bogus"));

            Sql("Guarded", "SELECT 1");
            var disabled = Saved(new BackupTask { Name = "disabled", ZipName = "{2}.zip", Subfolder = "guarded" }, SqlConnection("Guarded"));
            disabled.Enabled = false;
            disabled.Save();
            // The server does not know this endpoint's key, and a task bound to it is expected not
            // to run.
            var offline = new Endpoint { EndpointName = "unknown to the server", EndpointAddress = S.TransferAddress, Username = "LOCAL\\tester", Password = "pw", UniqueKey = Guid.NewGuid().ToString() };
            offline.Save();
            var orphan = Saved(new BackupTask { Name = "orphan", ZipName = "{2}.zip", Subfolder = "guarded" }, SqlConnection("Guarded"));
            orphan.Endpoint = offline;
            orphan.Save();

            RunProgram("backup", disabled.ID.ToString());
            RunProgram("backup", orphan.ID.ToString());

            // BatchNumber is still 0 on both tasks, which shows that neither one ran.
            Assert.Equal(0, Load<BackupTask>(disabled.ID).BatchNumber);
            Assert.Equal(0, Load<BackupTask>(orphan.ID).BatchNumber);
            // Deleted so they stay out of later runs over all backup tasks.
            orphan.Delete();
            offline.Delete();
        }

        [Fact]
        public void ASecondInstanceStartedWithArgumentsExitsAtOnce()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataExtractionTool.exe");
            Process window = null, second = null;
            try
            {
                // Starts the program under mono with no arguments; as the first instance it is
                // expected to keep running.
                window = Process.Start(new ProcessStartInfo("mono", exe) { UseShellExecute = false });
                Thread.Sleep(5000);
                Assert.False(window.HasExited, "the first instance stays open");
                // Given the bogus argument, which throws when run in-process, the second instance
                // still ends with exit code 0 within 20 seconds.
                second = Process.Start(new ProcessStartInfo("mono", exe + " bogus") { UseShellExecute = false });
                Assert.True(second.WaitForExit(20000), "the second instance exits");
                Assert.Equal(0, second.ExitCode);
            }
            finally
            {
                // Kills whichever process is still running, even when an assertion failed, so no
                // instance outlives the test.
                foreach (var process in new[] { second, window }.Where(p => p != null && !p.HasExited))
                    process.Kill();
            }
        }

        /// <summary>
        /// Rows in the InsertTable, UpdateTable and MixedTable of a batch the server holds.
        /// </summary>
        private string Rows(BaseTask task, int batch)
        {
            // Each batch is a SQLite file at extractions/<task name>/Sales/<batch>.sqlite. A
            // missing file returns "no batch N", so the assertion shows which batch was absent
            // instead of throwing.
            var file = S.ServerPath("extractions", task.Name, "Sales", batch + ".sqlite");
            if (!File.Exists(file))
                return "no batch " + batch;
            // Pooling=False means disposing the connection closes the file rather than keeping it
            // in a pool.
            using (var connection = new SQLiteConnection("Data Source=" + file + ";Pooling=False;"))
            {
                connection.Open();
                // Joins the three counts with spaces, e.g. "1 1 0".
                return string.Join(" ", new[] { "InsertTable", "UpdateTable", "MixedTable" }.Select(t => new SQLiteCommand("SELECT COUNT(*) FROM " + t, connection).ExecuteScalar()));
            }
        }

        private static FTPSettings Ftp(string location)
        {
            return new FTPSettings { Name = "local ftp", Address = "127.0.0.1", Port = StandIns.FtpPort, Username = "ftp", Password = "ftp", Location = location, PassiveMode = true, Timeout = 10000 };
        }

        private static MailTemplate Mail(string subject)
        {
            return new MailTemplate { MailTo = "ops@example.test", Subject = subject, Body = "%%BackupTask.ResultText%%" };
        }

        private static string Line(string date, string description, object amount, string debit)
        {
            // Eleven semicolon-separated fields: date, description, the fixed text REF, amount,
            // five empty fields, the fixed value 4000, then the debit flag.
            return string.Join(";", date, description, "REF", amount, "", "", "", "", "", "4000", debit) + Environment.NewLine;
        }

        private static string Day(int offset)
        {
            // Dates are yyyy-MM-dd relative to today, so Day(1) is later than any run made during
            // the test.
            return DateTime.Today.AddDays(offset).ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// Counter used by Queue, so queued files get unique names in the order they were queued.
        /// </summary>
        private int queued;

        private void Queue(string kind, object item)
        {
            // D3 pads the count into names such as 001.json and 002.json under queue/<kind>.
            // StringEnumConverter writes enums by name.
            var file = S.ServerPath("queue", kind, (++queued).ToString("D3") + ".json");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(item, new Newtonsoft.Json.Converters.StringEnumConverter()));
        }

        private static T Load<T>(long id) where T : BaseTask, new()
        {
            // A new instance filled by Load, so the values come from storage and not from an
            // object the test still holds.
            var task = new T();
            task.Load(id);
            return task;
        }

        /// <summary>
        /// Runs with settings changed in memory, then reloads the stored ones.
        /// </summary>
        private static void WithSettings(Action<ApplicationSettings> change, Action run)
        {
            // The same settings object is changed in memory and then passed to
            // LoadApplicationSettings in the finally block, which runs even when the job throws.
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            change(settings);
            try
            {
                run();
            }
            finally
            {
                LocalStorageController.GetInstance().LoadApplicationSettings(settings);
            }
        }
    }
}
