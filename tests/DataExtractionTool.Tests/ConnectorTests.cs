/*
 * Runs extraction tasks against Access, Excel, SMO, Oracle and ODBC connections and compares the
 * rows in the uploaded SQLite batch file with People. Each source is built fresh for the test: a
 * SQLite file from PeopleTable, a hand-written xlsx package, or a SQL Server database with a
 * random name. Every extraction test follows the same path. It saves a connection, wraps it in an
 * incremental task with a no-changes handler keyed on Id, runs the program's "extraction" command
 * for that task ID and reads back batch 1. Other tests cover an FTP round trip that continues a
 * partial download, a failed run that is retried as the same batch, and the finish event firing
 * only after all rows are written.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// Extraction jobs from the Access, Excel, Oracle and ODBC sources, run as the scheduler runs
    /// them, and the FTP transfers of the backup and restore tasks.
    /// </summary>
    public class ConnectorTests : ProgramTests
    {
        /// <summary>
        /// Expected rows in the "Id Name" form that Rows produces, in ascending Id order. The
        /// repeated id 2 row requires both copies to arrive. The apostrophe and backslash require
        /// quoting to survive every step from source to upload.
        /// </summary>
        private static readonly string[] People = { "1 Jansen", "2 O'Brien", "2 O'Brien", "3 de Vries", @"4 LOCAL\bakker" };
        /// <summary>
        /// The doubled apostrophe is SQL's escape for one quote, so the stored name matches the "2
        /// O'Brien" entry in People.
        /// </summary>
        private const string PeopleTable = @"CREATE TABLE People (Id INTEGER, Name VARCHAR(50)); INSERT INTO People VALUES (1, 'Jansen'), (2, 'O''Brien'), (2, 'O''Brien'), (3, 'de Vries'), (4, 'LOCAL\bakker')";

        public ConnectorTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void AccessExtractionUploadsTheRows()
        {
            // The Access connection gets a new SQLite file from SourceDatabase as its FilePath.
            Assert.Equal(People, Extract(Connection("AccessConnectionString", "FilePath", SourceDatabase()), "SELECT Id, Name FROM People"));
        }

        [Fact]
        public void ExcelExtractionUploadsTheRows()
        {
            // "[Sheet1$]" addresses the sheet that Workbook names Sheet1 in its workbook part.
            Assert.Equal(People, Extract(Connection("ExcelConnectionString", "FilePath", Workbook()), "SELECT Id, Name FROM [Sheet1$]"));
        }

        [Fact]
        public void SmoExtractionUploadsTheRowsOfItsDatabase()
        {
            // An eight-hex-digit suffix gives each run its own database name.
            var database = "People" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sql(database, PeopleTable);
            var connection = new SmoConnection { ServerName = ".\\SQL1", DatabaseName = database, UserName = "sa", Password = StandIns.SqlPassword };
            connection.Save();
            Assert.Equal(People, Extract(connection, "SELECT Id, Name FROM People"));
        }

        [Fact]
        public void OracleExtractionUploadsTheRows()
        {
            var connection = new OracleConnectionString { ServerName = SourceDatabase(), DatabaseName = "people", UserName = "scott", Password = "tiger" };
            connection.Save();
            Assert.Equal(People, Extract(connection, "SELECT Id, Name FROM People"));
        }

        [Fact]
        public void OdbcExtractionUploadsTheRows()
        {
            // The ODBC connection names the SQLite3 driver and the source file directly in the
            // connection string.
            var connection = new OdbcConnectionString { ConnectionString = "Driver={SQLite3};Database=" + SourceDatabase() };
            connection.Save();
            Assert.Equal(People, Extract(connection, "SELECT Id, Name FROM People"));
        }

        [Fact]
        public void FtpUploadsThenDownloadsContinuingALeftover()
        {
            var folder = "ftp-" + Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(S.FtpRoot, folder));
            var settings = new FTPSettings { Name = folder, Address = "127.0.0.1", Port = StandIns.FtpPort, Username = "ftp", Password = "ftp", PassiveMode = true, Timeout = 10000, Location = "/" + folder };
            // Five thousand zeros joined by commas give "0,0,…,0": 5000 digits plus 4999 commas,
            // 9999 ASCII bytes in all.
            var content = Encoding.ASCII.GetBytes(string.Join(",", new int[5000]));
            var local = Path.Combine(S.Folder(folder), "Sales.zip");
            File.WriteAllBytes(local, content);

            // The backup task carries only the FTP settings the upload needs.
            FtpController.GetInstance().UploadFiles(new BackupTask { FTPSettings = settings }, new List<string> { local });
            Assert.Equal(content, File.ReadAllBytes(Path.Combine(S.FtpRoot, folder, "Sales.zip")));
            // The upload must leave no ".part" file behind, only the final name.
            Assert.False(File.Exists(Path.Combine(S.FtpRoot, folder, "Sales.zip.part")), "temporary name renamed");

            // A leftover download is kept as it is and continued after its last byte.
            var downloaded = Path.Combine(S.Folder(folder + "-back"), "Sales.zip");
            // The leftover holds 1000 zero bytes, while the first 1000 bytes of content are
            // "0,0,…" characters. The expected file therefore shows the leftover kept, not
            // overwritten: 1000 zero bytes followed by content from byte 1000 onward, 9999 bytes
            // in total.
            var leftover = new byte[1000];
            File.WriteAllBytes(downloaded, leftover);
            FtpController.GetInstance().DownloadFile(settings, "Sales.zip", downloaded);
            Assert.Equal(leftover.Concat(content.Skip(1000)), File.ReadAllBytes(downloaded));
        }

        [Fact]
        public void FailedExtractionRunsTheSameBatchAgain()
        {
            // This path has no file yet, so the first run fails for lack of a source.
            var source = Path.Combine(S.Folder("sources"), Guid.NewGuid().ToString("N") + ".accdb");
            var task = Task(Connection("AccessConnectionString", "FilePath", source), "SELECT Id, Name FROM People");

            RunProgram("extraction", task.ID.ToString());
            var failed = new ExtractionTask();
            failed.Load(task.ID);
            Assert.True(failed.HadErrorLastRun, "missing source fails the run");
            // The failed run must leave the batch number at 1 rather than move on.
            Assert.Equal(1, failed.BatchNumber);

            // Moving a new source file to the same path lets the second run succeed without
            // changing the task.
            File.Move(SourceDatabase(), source);
            RunProgram("extraction", task.ID.ToString());
            // The retried run's rows must land in batch 1, the batch that failed.
            Assert.Equal(People, Uploaded(task, 1));
        }

        [Fact]
        public void ExtractionFinishesOnceItsRowsAreWritten()
        {
            // Listeners of the finish event find every row in the batch file.
            var odbc = new OdbcConnectionString { ConnectionString = "Driver={SQLite3};Database=" + SourceDatabase() };
            odbc.Save();
            foreach (var connection in new[] { Connection("AccessConnectionString", "FilePath", SourceDatabase()), odbc })
            {
                var task = Task(connection, "SELECT Id, Name FROM People");
                // Batch file path: the application's SQLite folder, then the task name with batch
                // number 1 appended, then ".sqlite".
                var file = Path.Combine(LocalStorageController.GetInstance().GetApplicationSettings().PathSQLiteFiles, task.Name + "1.sqlite");
                string[] atFinish = null;
                // The handler reads the file at the moment the event is raised. The assertion
                // below therefore holds only if every row was written before the event fired;
                // atFinish stays null if the event never fires.
                task.Connector.finishExtracting += (s, e) => atFinish = Rows(file);
                TaskController.GetInstance().RunScheduledTask(task);
                Assert.Equal(People, atFinish);
            }
        }

        /// <summary>
        /// Saves a task for the connection, runs the program's extraction command with the task ID
        /// and returns the rows of uploaded batch 1.
        /// </summary>
        private string[] Extract(ParentConnectionString connection, string query)
        {
            var task = Task(connection, query);
            RunProgram("extraction", task.ID.ToString());
            return Uploaded(task, 1);
        }

        private ExtractionTask Task(ParentConnectionString connection, string query)
        {
            // The random suffix keeps task names, and so their upload folders and batch files,
            // apart between tests.
            return Saved(new ExtractionTask
            {
                Name = "extract" + Guid.NewGuid().ToString("N").Substring(0, 8), SetName = "People", Query = query,
                type = TransactionTypes.Incremental, Handler = new TransactionDataHandlerNoChanges { PrimaryKey = "Id" }
            }, connection);
        }

        /// <summary>
        /// The rows, as "Id Name", of the batch's SQLite file the TransferService received.
        /// </summary>
        private string[] Uploaded(ExtractionTask task, int batch)
        {
            // Upload layout: extractions, endpoint unique key, task name, set name "People", then
            // the batch number with ".sqlite".
            var file = Path.Combine(S.TransferData, "extractions", S.Endpoint.UniqueKey, task.Name, "People", batch + ".sqlite");
            // If the file is missing, the failure message lists the status and message of each log
            // entry of the task's batch.
            Assert.True(File.Exists(file), "extraction uploaded; task log: " + string.Join(" | ", task.GetLogsForBatch().ConvertAll(l => l.Status + " " + l.Message)));
            return Rows(file);
        }

        /// <summary>
        /// The rows, as "Id Name", of an extraction's SQLite file.
        /// </summary>
        private static string[] Rows(string file)
        {
            var rows = new List<string>();
            // With pooling off, disposing the connection closes the file, so a later test or a
            // file move is not blocked by a pooled handle.
            using (var sqlite = new SQLiteConnection("Data Source=" + file + ";Pooling=False;"))
            {
                sqlite.Open();
                // The CAST makes the order numeric even when Id is stored as text, where "10"
                // would sort before "2".
                using (var reader = new SQLiteCommand("SELECT Id, Name FROM InsertTable ORDER BY CAST(Id AS INTEGER)", sqlite).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Convert.ToInt64 prints the Id the same way whether it comes back as an
                        // integer, a text or a double such as 1.0, which prints as "1".
                        rows.Add(Convert.ToInt64(reader[0]) + " " + reader[1]);
                    }
                }
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The Access and Excel connection types are internal to the program.
        /// </summary>
        private static ParentConnectionString Connection(string type, string property, string value)
        {
            // The type is looked up by name in the program's assembly because it cannot be named
            // in code here.
            var connectionType = typeof(TaskController).Assembly.GetType("DataExtractionTool.Model.ConnectionsModels." + type);
            // The true argument lets Activator use a non-public parameterless constructor.
            var connection = (ParentConnectionString)Activator.CreateInstance(connectionType, true);
            connectionType.GetProperty(property).SetValue(connection, value);
            connection.Save();
            return connection;
        }

        private string SourceDatabase()
        {
            // Each call makes a new file with a GUID name, so no two tests share a source.
            var file = Path.Combine(S.Folder("sources"), Guid.NewGuid().ToString("N") + ".sqlite");
            using (var sqlite = new SQLiteConnection("Data Source=" + file + ";Pooling=False;"))
            {
                sqlite.Open();
                new SQLiteCommand(PeopleTable, sqlite).ExecuteNonQuery();
            }
            return file;
        }

        /// <summary>
        /// The smallest workbook Excel readers accept: one sheet, inline strings; its name is in braces.
        /// </summary>
        private string Workbook()
        {
            var file = Path.Combine(S.Folder("sources"), Guid.NewGuid().ToString("B") + ".xlsx");
            var sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            // Row 1 holds the column names Id and Name as inline strings, so a reader taking the
            // first row as header sees those names.
            sheet.Append("<row r=\"1\"><c r=\"A1\" t=\"inlineStr\"><is><t>Id</t></is></c><c r=\"B1\" t=\"inlineStr\"><is><t>Name</t></is></c></row>");
            for (int i = 0; i < People.Length; i++)
            {
                // The split stops at the first space, so "3 de Vries" gives "3" and "de Vries".
                var cells = People[i].Split(new[] { ' ' }, 2);
                // Data rows start at row 2 below the header. The Id is written as a numeric value
                // and the name as an inline string.
                sheet.Append($"<row r=\"{i + 2}\"><c r=\"A{i + 2}\"><v>{cells[0]}</v></c><c r=\"B{i + 2}\" t=\"inlineStr\"><is><t>{cells[1]}</t></is></c></row>");
            }
            sheet.Append("</sheetData></worksheet>");
            const string relationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            // Five package parts. The content types and root relationships locate the workbook,
            // the workbook lists Sheet1 under rId1, and the workbook relationships map rId1 to
            // sheet1.xml.
            var parts = new Dictionary<string, string>
            {
                ["[Content_Types].xml"] = "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>",
                ["_rels/.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + relationships + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>",
                ["xl/workbook.xml"] = "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"" + relationships + "\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>",
                ["xl/_rels/workbook.xml.rels"] = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + relationships + "/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>",
                ["xl/worksheets/sheet1.xml"] = sheet.ToString()
            };
            // Zip64 is switched off, so entries are written in the plain zip format.
            using (var zip = new ZipOutputStream(File.Create(file)) { UseZip64 = UseZip64.Off })
            {
                foreach (var part in parts)
                {
                    // SharpZipLib's PutNextEntry closes the previous entry, and disposing the
                    // stream finishes the archive, so no explicit CloseEntry is needed.
                    zip.PutNextEntry(new ZipEntry(part.Key));
                    var bytes = Encoding.UTF8.GetBytes(part.Value);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }
            return file;
        }
    }
}
