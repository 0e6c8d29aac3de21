/*
 * Backs up a SQL Server database to a .bak file in a configured folder, then zips that file under
 * a name built from a template on the task. BackupDatabase reads the folder from application
 * settings and runs a parameterised BACKUP DATABASE command through the task's SQL connector. Only
 * if that succeeds does it call GetZipName and the compression helper. Progress and errors go to
 * the task's message log, and a null task, a missing connector or any failure returns an empty
 * string.
 */
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Compression;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;
using System;
using System.Data.SqlClient;
using System.IO;

namespace DataExtractionTool.Controller
{
    public class BackupTaskController : TaskController
    {
        private static BackupTaskController _instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static BackupTaskController GetInstance()
        {
            if (_instance == null)
            {
                _instance = new BackupTaskController();

            }
            return _instance;
        }

        public string BackupDatabase(BaseTask task)
        {
            if (task != null)
            {
                ApplicationSettings appSettings = LocalStorageController.GetInstance().GetApplicationSettings();
                BackupTask backupTask = task as BackupTask;

                // The folder is used as a plain prefix in both the SQL and the local path, so it
                // should end with a separator: "D:\Bak\" with database "Sales" gives
                // "D:\Bak\Sales.bak".
                string backupFileName = appSettings.DbBackupLocation;

                if (backupTask.Connector != null)
                {
                    backupTask.AddMessageLog(this, new LogEventArgs("Starting Backup Database"));
                    if (string.IsNullOrWhiteSpace(backupFileName))
                    {
                        backupFileName = @"C:\Backup\";
                        backupTask.AddMessageLog(this, new LogEventArgs("Saving DB backup and Zip file in 'C:\\Backup\\' folder."));
                    }

                    // Makes sure the folder exists, so the zip step has a destination; an existing
                    // folder is left as it is.
                    Directory.CreateDirectory(backupFileName);

                    SqlServerConnectionStrings conString = (backupTask.Connector as ConnectionSql).SQLServerCon;
                    // The folder and database name arrive as parameters and are joined inside the
                    // T-SQL; the joined path is held in varchar(100), so it must fit within 100
                    // characters.
                    string backupCommand = "DECLARE @DT as varchar\r\n" +
                        "DECLARE @BUName as varchar(100)\r\n" +
                        "DECLARE @DBName as varchar(100)\r\n" +
                        "DECLARE @fileLocation as varchar(100)\r\n" +
                        "SET @fileLocation = @fileBackupLocation\r\n" +
                        "SET @DBName = @databaseName\r\n" +
                        "\r\n" +
                        "SELECT @BUName = @fileLocation + @DBName + '.bak'\r\n" +
                        "DECLARE @dbBackupName as varchar(100)\r\n" +
                        "SET @dbBackupName = @DBName +  N'-Full Database Backup'\r\n" +
                        "BACKUP DATABASE @DBName TO  DISK = @BUName --N'c:\\Backup\\@DBName.bak' \r\n" +
                        "WITH FORMAT,  NAME = @dbBackupName, SKIP, NOREWIND, NOUNLOAD,  STATS = 10";

                    SqlCommand cmd = new SqlCommand(backupCommand);
                    cmd.Parameters.AddWithValue("@fileBackupLocation", backupFileName);
                    cmd.Parameters.AddWithValue("@databaseName", backupTask.DatabaseName);

                    try
                    {
                        // If this throws, the error is logged and the method returns before any
                        // compression is attempted.
                        conString.ExecuteNonQuery(cmd);
                    }
                    catch (Exception ex)
                    {
                        backupTask.AddMessageLog(this, new LogEventArgs("Error during Backup Database!", ex));
                        return String.Empty;
                    }

                    backupTask.AddMessageLog(this, new LogEventArgs("Done Backup Database"));


                    backupTask.AddMessageLog(this, new LogEventArgs("Starting to Compress"));
                    var zipFile = String.Empty;
                    try
                    {
                        string sourceFile = $@"{backupTask.DatabaseName}" + ".bak";
                        // Rebuilds the same path that the SQL wrote to, so the compressor picks up
                        // the new .bak file.
                        string fileToCompress = Path.Combine(backupFileName + sourceFile);

                        string zName = GetZipName(backupTask);
                        // The zip is written into the backup folder, with a password only if the
                        // task asks for one.
                        zipFile = Compression.GetInstance().CompressFile(fileToCompress, zName, backupFileName, backupTask.PasswordProtect);

                    }
                    catch (Exception ex)
                    {
                        backupTask.AddMessageLog(this, new LogEventArgs("Error during compressing!", ex));
                        return String.Empty;
                    }
                    backupTask.AddMessageLog(this, new LogEventArgs("Done Compressing"));
                    return zipFile;


                }
            }

            return String.Empty;
        }

        public string GetZipName(BackupTask task)
        {
            // Any extension on ZipName is dropped, and the rest is used as a composite format
            // string.
            string curFile = Path.GetFileNameWithoutExtension(task.ZipName);


            // {0} is the date-time text, {1} the database name, {2} the task name and {3} the
            // batch number: a template of "{1}_{3}.zip" with "Sales" and 7 becomes "Sales_7.zip".
            var name = String.Format(curFile, GetDateTime(default(DateTime), false), task.DatabaseName, task.Name, task.BatchNumber);

            return name + ".zip";
        }
    }
}
