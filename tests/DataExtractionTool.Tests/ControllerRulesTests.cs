/*
 * Checks rules that the controllers hold by calling them as the tasks do. Covered are the time
 * stamps and zip names, password-protected zip round trips, CSV splitting, filling mail templates,
 * which tasks ExecuteAll runs, rollback after a failed file update, one connector row per task
 * when its connection changes, and waiting on a locked local database. Names carry GUIDs so stored
 * rows from different tests do not collide. Tests that store tasks or endpoints delete them at the
 * end.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Helpers.SQLiteLocalDatabases;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Mail;
using DataExtractionTool.Model.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// The rules the controllers hold, each through the controller as the tasks call it.
    /// </summary>
    public class ControllerRulesTests : ProgramTests
    {
        public ControllerRulesTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void ZipAndFolderNamesComeFromTheTaskAndTheRunTime()
        {
            var controller = TaskController.GetInstance();
            var run = new DateTime(2021, 3, 4, 15, 6, 7);
            // With true the run time formats as yyyyMMddHHmmss (14 digits); with false only
            // yyyyMMdd (8 digits).
            Assert.Equal("20210304150607", controller.GetDateTime(run, true));
            Assert.Equal("20210304", controller.GetDateTime(run, false));
            // A default DateTime stands for the current time, so the result is today's date.
            var today = controller.GetDateTime(default(DateTime), false);
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd"), today);

            // The expected name "weekly_Sales_7_<today>.zip" shows the placeholder mapping. {2} is
            // the task name, {1} the database name, {3} the batch number and {0} the date, and the
            // ".txt" extension becomes ".zip".
            var backup = new BackupTask { Name = "weekly", ZipName = "{2}_{1}_{3}_{0}.txt", BatchNumber = 7 };
            // Attaching the connection gives the task the database name "Sales" that {1} needs.
            ConnectorController.getInstance().getConnectorForConnectionStringType(backup, new SqlServerConnectionStrings { DatabaseName = "Sales" });
            Assert.Equal("weekly_Sales_7_" + today + ".zip", BackupTaskController.GetInstance().GetZipName(backup));

            // Update file zips are named from the last run time with seconds, then the task name
            // and ".zip".
            Assert.Equal("20210304150607patch.zip", new UpdateFilesTask { Name = "patch", LastRunDateTime = run }.GetZipName());
        }

        [Fact]
        public void CompressionRoundTripsFoldersWithAndWithoutPassword()
        {
            var source = S.Folder("zip-source-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "a.txt"), "alpha");
            File.WriteAllText(Path.Combine(source, "sub", "b.txt"), "beta");
            var compression = Compression.GetInstance();

            foreach (var protect in new[] { true, false })
            {
                var name = "round-" + protect + "-" + Guid.NewGuid().ToString("N");
                // The zip must be named after the given name and land in the application's SQLite
                // files folder, whichever protect value is used.
                var zip = compression.CompressFile(source, name, null, protect);
                Assert.Equal(Path.Combine(LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles, name + ".zip"), zip);
                if (protect)
                {
                    // Without the password, extracting a protected zip must fail; any exception
                    // type is accepted.
                    Assert.ThrowsAny<Exception>(() => compression.ExtractZipFile(zip, S.Folder(name + "-nopw"), null));
                }

                var target = S.Folder(name);
                var relative = compression.ExtractZipFile(zip, target, protect ? Compression.ZipPassword : null);

                // The returned relative paths include the "sub" folder entry itself. Ordinal
                // sorting makes the check independent of entry order.
                Assert.Equal(new[] { "a.txt", "sub", Path.Combine("sub", "b.txt") }, relative.OrderBy(x => x, StringComparer.Ordinal));
                // The absolute paths come back in the same order as the relative ones, so an index
                // into one list reaches the same file in the other.
                var absolute = compression.RelativeToAbsolutePaths(target, relative);
                Assert.Equal("alpha", File.ReadAllText(absolute[relative.IndexOf("a.txt")]));
                Assert.Equal("beta", File.ReadAllText(Path.Combine(target, "sub", "b.txt")));
            }
        }

        [Fact]
        public void ReadCsvSplitsQuotedFieldsAndSkipsEmptyLines()
        {
            var file = Path.Combine(S.Folder("csv"), Guid.NewGuid().ToString("N") + ".csv");
            // The first line ends in ";;", giving two trailing empty fields. "Rent; March" is
            // quoted and keeps its separator. The empty and whitespace-only lines are dropped.
            // Doubled quotes inside a quoted field become one quote.
            File.WriteAllText(file, "2021-03-04;\"Rent; March\";R1;12.5;;\n\n   \n\"say \"\"hi\"\"\";x;\n");

            var lines = PayrollTaskController.GetInstance().ReadCsv(file, ';');

            // Of four text lines, only the two with content remain.
            Assert.Equal(2, lines.Count);
            Assert.Equal(new[] { "2021-03-04", "Rent; March", "R1", "12.5", "", "" }, lines[0]);
            // The single trailing separator yields one empty last field.
            Assert.Equal(new[] { "say \"hi\"", "x", "" }, lines[1]);
        }

        [Fact]
        public void TaskMailFillsTheTemplateAndGoesToEachRecipient()
        {
            var name = "mail-" + Guid.NewGuid().ToString("N");
            // The recipients are separated by "; " and must come out as one comma-separated To
            // header. %%Invoice.Total%% names no type known to a backup task, so it must stay in
            // the body as written.
            var task = new BackupTask
            {
                Name = name, Endpoint = S.Endpoint, ZipName = "{2}.zip",
                MailTemplate = new MailTemplate
                {
                    MailTo = "ops@example.test; boss@example.test",
                    Subject = "Done %%BackupTask.Name%% by %%ApplicationSettings.Name%%",
                    Body = "Zip %%BackupTask.FormattedZipName%% of %%BaseTask.Name%%: %%BackupTask.ResultText%% %%Invoice.Total%%"
                }
            };

            // SendMail reports success; the delivery itself is checked in the mail log.
            Assert.True(MailController.getInstance().SendMail(task));

            // ApplicationSettings.Name must resolve to StandIns.Account in the subject line.
            var mail = WaitForMail("Subject: Done " + name + " by " + StandIns.Account);
            Assert.Contains("To: ops@example.test, boss@example.test", mail);
            // %%BaseTask.Name%% is what the settings' default template offers for every task.
            Assert.Contains("Zip " + name + ".zip of " + name + ": Successfully completed! %%Invoice.Total%%", mail);
        }

        [Fact]
        public void ExecuteAllSkipsDisabledTasksAndTasksOfADisabledEndpoint()
        {
            // The endpoint is marked disabled only through IsDisabled in its encrypted settings.
            var disabledEndpoint = new Endpoint { EndpointName = "disabled", EndpointAddress = S.TransferAddress, Username = "LOCAL\\tester", Password = "pw", UniqueKey = Guid.NewGuid().ToString() };
            disabledEndpoint.EncryptedSettings = new EncryptedSettings { IsDisabled = true };
            disabledEndpoint.Save();
            Sql("Runs", "SELECT 1");
            // Only this task uses a database created by the test. The other two point to database
            // names that the test never creates.
            var runs = Saved(new BackupTask { Name = "runs-" + Guid.NewGuid().ToString("N"), ZipName = "{2}.zip" }, SqlConnection("Runs"));
            var disabled = Saved(new BackupTask { Name = "disabled-" + Guid.NewGuid().ToString("N"), ZipName = "{2}.zip" }, SqlConnection("NoSuchDb2"));
            // The Enabled flag is set after the first save and saved again.
            disabled.Enabled = false;
            disabled.Save();
            var offline = Saved(new BackupTask { Name = "offline-" + Guid.NewGuid().ToString("N"), ZipName = "{2}.zip" }, SqlConnection("NoSuchDb3"));
            offline.Endpoint = disabledEndpoint;
            offline.Save();
            try
            {
                TaskController.GetInstance().ExecuteAll<BackupTask>();

                var stored = TaskController.GetInstance().GetAll<BackupTask>();
                var ran = stored.Single(x => x.ID == runs.ID);
                // The runnable task must have a run time and must no longer be running once
                // ExecuteAll returns.
                Assert.NotEqual(default(DateTime), ran.LastRunDateTime);
                Assert.False(ran.IsRunning);
                // Both skipped tasks must keep the default run time, meaning they never started.
                Assert.Equal(default(DateTime), stored.Single(x => x.ID == disabled.ID).LastRunDateTime);
                Assert.Equal(default(DateTime), stored.Single(x => x.ID == offline.ID).LastRunDateTime);
            }
            finally
            {
                // Cleanup sits in finally so a failed assertion does not leave these tasks for
                // later ExecuteAll calls.
                runs.Delete();
                disabled.Delete();
                offline.Delete();
                LocalStorageController.GetInstance().Delete(disabledEndpoint);
            }
        }

        [Fact]
        public void UpdateFilesRollBackTheOldFilesWhenCopyingFails()
        {
            var old = S.Folder("update-old-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(Path.Combine(old, "a.txt"), "old");
            // Where the update has folder "c", the target holds a file "c", so c/d.txt cannot be
            // placed and copying fails.
            File.WriteAllText(Path.Combine(old, "c"), "a file where the update has a folder");
            var zipName = "update-" + Guid.NewGuid().ToString("N") + ".zip";
            using (var zip = new ZipOutputStream(File.Create(Path.Combine(S.TransferData, "downloads", zipName))))
            {
                foreach (var entry in new[] { "a.txt", "new.txt", "c/d.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(entry));
                    var data = System.Text.Encoding.UTF8.GetBytes("new " + entry);
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
            }
            // FixedPath makes the prepared old folder the update's target.
            var task = new UpdateFilesTask
            {
                Name = "update", UniqueID = Guid.NewGuid(), Endpoint = S.Endpoint, FileLocation = zipName,
                PathDeterminationMethod = DataExtractionWebservice.PathDeterminationMethod.FixedPath, PathDetermination = old
            };

            task.Execute();

            var logs = task.Logs.Select(x => x.Status).ToList();
            Assert.Contains("Error during copying new files!", logs);
            Assert.Contains("Finished rollback!", logs);
            // A rollback that itself fails would log a status starting with "Error during
            // rollback"; none is allowed.
            Assert.DoesNotContain(task.Logs, x => x.Status.StartsWith("Error during rollback"));
            Assert.False(task.DidReplace);
            Assert.Equal("old", File.ReadAllText(Path.Combine(old, "a.txt")));
            Assert.False(File.Exists(Path.Combine(old, "new.txt")), "a file that was not there before is removed");
            Assert.Equal("a file where the update has a folder", File.ReadAllText(Path.Combine(old, "c")));
        }

        [Fact]
        public void ChangingTheConnectionKeepsOneConnectorRowPerType()
        {
            var task = Saved(new BackupTask { Name = "connector-" + Guid.NewGuid().ToString("N"), ZipName = "{2}.zip" }, SqlConnection("First"));
            var controller = ConnectorController.getInstance();

            // The connection switches from SQL Server to another SQL Server database, then to SMO,
            // then back to SQL Server, saving after each step.
            controller.getConnectorForConnectionStringType(task, SqlConnection("Second"));
            task.Save();
            var smo = new SmoConnection { ServerName = S.SqlDataSource, DatabaseName = "Third", UserName = "sa", Password = StandIns.SqlPassword };
            smo.Save();
            controller.getConnectorForConnectionStringType(task, smo);
            task.Save();
            // The task is reloaded from the store, so the final switch acts on stored state rather
            // than the in-memory object.
            var reloaded = TaskController.GetInstance().GetAll<BackupTask>().Single(x => x.ID == task.ID);
            Assert.Equal("Third", reloaded.DatabaseName);

            controller.getConnectorForConnectionStringType(reloaded, SqlConnection("Fourth"));
            reloaded.Save();

            // The Second connector row must be gone. Exactly one SQL Server connector row may
            // remain for the task's UniqueTaskID, and it must hold Fourth.
            var rows = LocalStorageController.GetInstance().GetListObjects(typeof(ConnectionSql), "Where TaskID = '" + task.UniqueTaskID + "'");
            Assert.Single(rows);
            Assert.Equal("Fourth", TaskController.GetInstance().GetAll<BackupTask>().Single(x => x.ID == task.ID).DatabaseName);
            reloaded.Delete();
        }

        /// <summary>
        /// Polls the mail log up to 100 times at 100 ms, about ten seconds. Once the text appears,
        /// it returns the span from the last "MESSAGE FOLLOWS" before it to the next "END MESSAGE"
        /// after it. If no begin marker is found, the span starts at 0. While the end marker is not
        /// yet written, polling goes on.
        /// </summary>
        private string WaitForMail(string text)
        {
            for (int i = 0; i < 100; i++)
            {
                var log = File.ReadAllText(S.MailLog);
                var start = log.IndexOf(text, StringComparison.Ordinal);
                if (start >= 0)
                {
                    var begin = log.LastIndexOf("MESSAGE FOLLOWS", start, StringComparison.Ordinal);
                    var end = log.IndexOf("END MESSAGE", start, StringComparison.Ordinal);
                    if (end > 0)
                    {
                        // Math.Max turns a missing begin marker (-1) into the start of the log.
                        return log.Substring(Math.Max(begin, 0), end - Math.Max(begin, 0));
                    }
                }
                Thread.Sleep(100);
            }
            throw new Xunit.Sdk.XunitException("No mail with '" + text + "' in " + S.MailLog);
        }

        [Fact]
        public void ReadsWaitWhileAnotherConnectionHoldsTheLocalDatabase()
        {
            using (var writer = new SQLiteConnection("Data Source=" + Path.Combine(StandIns.LocalDatabases, "DataExtractionSQliteDB.sqlite")))
            {
                writer.Open();
                // BEGIN EXCLUSIVE locks the local database file against readers on other
                // connections until the COMMIT one second later.
                new SQLiteCommand("BEGIN EXCLUSIVE", writer).ExecuteNonQuery();
                var release = Task.Run(() =>
                {
                    Thread.Sleep(1000);
                    new SQLiteCommand("COMMIT", writer).ExecuteNonQuery();
                });

                // This read starts while the lock is held. It must wait and then return the stored
                // endpoints, not fail.
                var endpoints = LocalStorageController.GetInstance().GetListObjects<Endpoint>();

                // The commit must finish before the writer connection is disposed at the end of
                // the using block.
                release.Wait();
                Assert.Contains(endpoints, x => x.UniqueKey == S.Endpoint.UniqueKey);
            }

            // Only a lock is waited for: a query that fails otherwise reaches the caller.
            var failing = Task.Run(() => new LocalDatabase().Run("SELECT * FROM NoSuchTable"));
            // A missing table is not a lock, so the SQLiteException must reach the caller within
            // ten seconds. If Wait times out it returns false instead of throwing, and
            // Assert.Throws fails.
            Assert.IsType<SQLiteException>(Assert.Throws<AggregateException>(() => failing.Wait(10000)).InnerException);
        }

        /// <summary>
        /// A subclass gives the test access to the manager's CheckForDataBase and RunQuery.
        /// </summary>
        private class LocalDatabase : LocalSQLiteManager
        {
            public void Run(string query)
            {
                // The database is checked first, and its output value is discarded.
                CheckForDataBase("DataExtractionSQliteDB", out _);
                RunQuery(query);
            }
        }
    }
}
