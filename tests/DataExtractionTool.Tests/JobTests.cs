using System.IO;
using System.Linq;
using DataExtractionTool.Model.Mail;
using DataExtractionTool.Model.Tasks;
using ICSharpCode.SharpZipLib.Zip;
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

            var zip = S.ServerPath("uploads", "backups", "Sales_1.zip");
            Assert.True(File.Exists(zip), "uploaded backup zip");
            using (var file = new ZipFile(zip) { Password = "ZIP_PASSWORD_PLACEHOLDER" })
                Assert.Equal("Sales.bak", file.Cast<ZipEntry>().Single().Name);
            Assert.Empty(Directory.GetFiles(S.Folder("backup")));
            Assert.True(Directory.GetFiles(S.ServerPath("logs")).Any(), "task log sent to the server");
            Assert.Contains("Subject: Backup nightly done", File.ReadAllText(S.MailLog));
        }
    }
}
