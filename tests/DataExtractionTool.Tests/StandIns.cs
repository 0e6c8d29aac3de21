/*
 * Starts four local servers once for the whole test collection and sets up the program's local
 * storage to use them. The constructor builds the folder tree under a fresh root and launches each
 * process, waiting for its port to open. It then wipes the program's local database folder and
 * writes the application settings. Next it registers an endpoint through WebserviceController and
 * blocks until updateStatus hands back the key. That key is stored on both the endpoint and the
 * settings before CheckEndpoints runs, and the endpoint is then read back from storage. Dispose
 * kills the processes and deletes both folder trees.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Model;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// Starts the stand-in servers on 127.0.0.1 once for all tests, each with its own folder under
    /// a fresh temporary root: the TransferService, the SQL Server stand-in, an FTP and an SMTP
    /// server from Debian's python3. Then it gives the program a fresh local database (next to
    /// the test host, where the program looks for it), settings pointing at folders under the root
    /// and the stand-ins, and an endpoint registered with the TransferService.
    /// </summary>
    public class StandIns : IDisposable, IWebserviceListener
    {
        /// <summary>
        /// These are fixed loopback ports; Start refuses to launch when one is already taken, so
        /// they must be free on the test machine.
        /// </summary>
        public const int TransferPort = 18733;
        public const int SqlPort = 11433;
        public const int FtpPort = 12121;
        public const int SmtpPort = 12525;
        public const string SqlPassword = "Secret1";
        public const string Account = "tool";

        /// <summary>
        /// Found once by walking up from the test host's folder, and used to locate the stub
        /// executables.
        /// </summary>
        public static readonly string Repo = FindRepo();
        /// <summary>
        /// A new GUID for each fixture keeps runs apart; the paths below are derived from it and
        /// exist only where the constructor or Folder creates them.
        /// </summary>
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "det-tests-" + Guid.NewGuid().ToString("N"));
        public string TransferData => Path.Combine(Root, "transfer");
        public string SqlData => Path.Combine(Root, "sqlserver");
        public string FtpRoot => Path.Combine(Root, "ftp");
        public string MailLog => Path.Combine(Root, "smtp.log");
        public string TransferAddress => "http://127.0.0.1:" + TransferPort + "/TransferService.svc";
        public string SqlDataSource => "127.0.0.1," + SqlPort;

        /// <summary>
        /// This folder sits beside the test host executable and not under Root, so the constructor
        /// and Dispose each delete it separately.
        /// </summary>
        public static readonly string LocalDatabases = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "LocalDatabases");
        public Endpoint Endpoint { get; }
        /// <summary>
        /// Creates the folder if needed and returns it with a trailing separator, e.g.
        /// Folder("sqlite") gives Root/sqlite/, which is the form the settings paths below receive.
        /// </summary>
        public string Folder(string name) => Directory.CreateDirectory(Path.Combine(Root, name)).FullName + Path.DirectorySeparatorChar;

        private readonly Process[] processes;
        /// <summary>
        /// Written by updateStatus and polled by the constructor; null means the registration has
        /// not answered yet.
        /// </summary>
        private string registration;

        public StandIns()
        {
            // The TransferService gets a data folder with a downloads area and an accounts file
            // naming the account that registration later logs in with.
            Directory.CreateDirectory(Path.Combine(TransferData, "downloads"));
            Directory.CreateDirectory(SqlData);
            Directory.CreateDirectory(FtpRoot);
            File.WriteAllText(Path.Combine(TransferData, "accounts.txt"), Account + ":secret\n");
            File.WriteAllText(Path.Combine(TransferData, "zippassword.txt"), "ZIP_PASSWORD_PLACEHOLDER");

            // Each Start returns only once its port accepts connections; only the SMTP server's
            // output goes to a file (MailLog), while the others' output is read and dropped.
            processes = new[]
            {
                Start(TransferPort, "mono", Stub("TransferService") + " " + TransferAddress + " " + TransferData, null),
                Start(SqlPort, "mono", Stub("SqlServer") + " --data " + SqlData + " --port " + SqlPort + " --user sa --password " + SqlPassword, null),
                Start(FtpPort, "/usr/bin/python3", "-m pyftpdlib -i 127.0.0.1 -p " + FtpPort + " -w -d " + FtpRoot + " -u ftp -P ftp", null),
                Start(SmtpPort, "/usr/bin/python3", "-u -m smtpd -n -c DebuggingServer 127.0.0.1:" + SmtpPort, MailLog),
            };

            // Removed before the program's storage is first touched, so the settings and endpoint
            // below start from an empty local database.
            if (Directory.Exists(LocalDatabases))
                Directory.Delete(LocalDatabases, true);
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            settings.PathSQLiteFiles = Folder("sqlite");
            settings.DbBackupLocation = Folder("backup");
            settings.DownloadLocation = Folder("download");
            settings.FileBackupPath = Folder("filebackup");
            settings.PayrollErrorPath = Folder("payroll-error");
            settings.Host = "127.0.0.1";
            settings.HostPort = SmtpPort;
            settings.EmailAddress = "tool@example.test";
            settings.EmailUsername = "tool";
            settings.EmailPassword = "mail";
            settings.RetryCountMail = 1;
            settings.ExecuteAfterEachOther = true;
            settings.Save();

            Endpoint = new Endpoint { EndpointName = "local", EndpointAddress = TransferAddress, Username = "LOCAL\\tester", Password = "pw" };
            // The base SynchronizationContext posts work to the thread pool, so callbacks posted
            // through it can run while this thread sleeps in the loop below.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            new WebserviceController().RegisterDataExtractionTool(this, Account, "secret", Endpoint);
            // Waits up to 300 × 100 ms = 30 s for updateStatus; if no answer comes, registration
            // stays null.
            for (int i = 0; i < 300 && registration == null; i++)
                Thread.Sleep(100);
            // On failure this holds the "failed: " text from updateStatus rather than a key.
            Endpoint.UniqueKey = registration;
            Endpoint.Save();
            settings.UniqueKey = registration;
            settings.Name = Account;
            settings.Save();
            new WebserviceController().CheckEndpoints(true);
            // Read back after CheckEndpoints, so tests get the endpoint as storage holds it, with
            // its ID; Single throws if storage holds any other endpoint.
            Endpoint = LocalStorageController.GetInstance().GetListObjects<Endpoint>().Single();
        }

        public void updateStatus(string message, bool succeeded)
        {
            // A success message is the tool's key; anything else gets the "failed: " prefix so the
            // constructor's wait still ends.
            registration = succeeded ? message : "failed: " + message;
        }

        /// <summary>
        /// A file the TransferService keeps for this tool, e.g. ("uploads", "backups").
        /// </summary>
        public string ServerPath(string area, params string[] rest)
        {
            // E.g. ServerPath("uploads", "resumed", "a.bin") gives
            // Root/transfer/uploads/<key>/resumed/a.bin.
            return Path.Combine(new[] { TransferData, area, Endpoint.UniqueKey }.Concat(rest).ToArray());
        }

        private static string FindRepo()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs the parent folders until it reaches the one that holds the solution file.
            while (!File.Exists(Path.Combine(dir.FullName, "DataExtractionTool.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }

        private static string Stub(string name)
        {
            return Path.Combine(Repo, "stubs", name, "bin", "Debug", "net48", name + ".exe");
        }

        private static bool Listening(int port)
        {
            // A successful TCP connect means something is already listening; the client is
            // disposed at once.
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static Process Start(int port, string file, string arguments, string log)
        {
            // Checked before launching, so that a server left over from another run is not
            // mistaken for the new one.
            if (Listening(port))
                throw new InvalidOperationException("Port " + port + " is taken by another process; stop it before running the tests.");
            var info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            var process = Process.Start(info);
            var writer = log == null ? null : new StreamWriter(log) { AutoFlush = true };
            // Both streams are read asynchronously so the child does not block on a full pipe;
            // lines go to the log, when there is one, under a lock because the two handlers can
            // run at once.
            process.OutputDataReceived += (s, e) => { lock (process) writer?.WriteLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (process) writer?.WriteLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            // Polls up to 150 × 200 ms = 30 s and stops early if the process exits; both outcomes
            // end in the exception below.
            for (int i = 0; i < 150 && !process.HasExited; i++)
            {
                if (Listening(port))
                    return process;
                Thread.Sleep(200);
            }
            throw new InvalidOperationException(file + " " + arguments + " did not start listening on " + port);
        }

        public void Dispose()
        {
            foreach (var process in processes)
            {
                // Kill throws InvalidOperationException for a process that has already exited;
                // ignoring it lets the remaining processes still be stopped.
                try { process.Kill(); } catch (InvalidOperationException) { }
            }
            // IO errors while deleting are ignored so that the remaining cleanup steps still run.
            try { Directory.Delete(Root, true); } catch (IOException) { }
            try { Directory.Delete(LocalDatabases, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
