/*
 * Drives the WinForms and DevExpress task editors by setting controls looked up by field name and
 * calling their button handlers. Each test counts and reads the dialogs a click shows, then checks
 * what reached the store. For every configured handler kind, an extraction task is created and
 * saved twice through its view. This checks that the handler values round-trip and that a re-save
 * leaves one handler row and one connector row. The remaining tests cover the payroll and restore
 * views with a cleared source type, the mail template designer's validation, poll settings saved
 * as a single row, the backup and FTP editors keeping stored FTP settings, and the connection
 * grid.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Mail;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View;
using DataExtractionTool.View.UserControls.Mail;
using DevExpress.XtraEditors;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// The task editors: the extraction task view, the mail template designer and the poll
    /// settings view, driven through their fields and buttons.
    /// </summary>
    public class EditorTests : ProgramTests
    {
        public EditorTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void ExtractionTasksKeepTheirHandlerAndConnectorWhenSavedAgain()
        {
            var connection = SqlConnection("Extract" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // One task per transaction handler kind configured in the application settings.
            foreach (var kind in LocalStorageController.GetInstance().GetApplicationSettings().TransActionHandelers.Values)
            {
                var name = "extract-" + kind.MappingName + "-" + Guid.NewGuid().ToString("N");
                using (var view = new ExtractionTaskView())
                {
                    // Every transaction type the lookup offers must match the MatchingType of some
                    // configured handler.
                    Assert.All((System.Collections.Generic.IEnumerable<string>)Field<LookUpEdit>(view, "TransactionTypeLookUpEdit").Properties.DataSource,
                        type => Assert.Contains(LocalStorageController.GetInstance().GetApplicationSettings().TransActionHandelers.Values, x => x.MatchingType.ToString() == type));
                    Field<TextEdit>(view, "NameEdit").Text = name;
                    Field<TextEdit>(view, "SetNameTextEdit").Text = "Orders";
                    Field<LookUpEdit>(view, "EndpointlookupEdit").Text = S.Endpoint.EndpointName;
                    Field<MemoEdit>(view, "QueryMemoEdit").Text = "SELECT Id FROM Orders";
                    // Lookups are set by value: the transaction type by its MatchingType text and
                    // the data handler by the handler name.
                    Field<LookUpEdit>(view, "TransactionTypeLookUpEdit").EditValue = kind.MatchingType.ToString();
                    Field<LookUpEdit>(view, "DataHandlerLookUpEdit").EditValue = kind.Name;
                    Field<LookUpEdit>(view, "SourceLookupEdit").EditValue = "SQL Server Connection";
                    // The connection is chosen inside the nested connection editor by its display
                    // text.
                    Field<LookUpEdit>(Field<Control>(view, "connectionEditor"), "ConnectionLookUpEdit").Text = connection.DisplayName;
                    // Each handler field gets a value derived from its position name, for example
                    // "field0-first", so reopening the view can check each one.
                    HandlerFields(view).ForEach(x => x.Text = x.Name + "-first");

                    // A save must show exactly one dialog, and that dialog must report success.
                    Assert.Contains("successfully saved", Assert.Single(AnswerDialogs(() => Click(view, "SaveButton_Click"))));
                }

                var task = Stored(name);
                // The stored handler's TransactionDataAttribute must carry the MappingName of the
                // kind that was chosen.
                Assert.Equal(kind.MappingName, ((TransactionDataAttribute)Attribute.GetCustomAttribute(task.Handler.GetType(), typeof(TransactionDataAttribute))).MappingName);
                Assert.Equal(connection.ID, task.Connector.getConnectionString().ID);
                Assert.Equal(S.Endpoint.ID, task.Endpoint.ID);
                using (var view = new ExtractionTaskView(task))
                {
                    // Reopening with the stored task must show the values from the first save
                    // before they are overwritten.
                    Assert.All(HandlerFields(view), x => Assert.Equal(x.Name + "-first", x.Text));
                    HandlerFields(view).ForEach(x => x.Text = x.Name + "-second");

                    Assert.Contains("successfully saved", Assert.Single(AnswerDialogs(() => Click(view, "SaveButton_Click"))));
                }

                task = Stored(name);
                // After the second save, the task's UniqueTaskID must have exactly one handler row
                // and one connector row, so saving again updates rather than adds.
                Assert.Single(LocalStorageController.GetInstance().GetListObjects(task.Handler.GetType(), "Where TaskID = '" + task.UniqueTaskID + "'"));
                Assert.Single(LocalStorageController.GetInstance().GetListObjects(task.Connector.GetType(), "Where TaskID = '" + task.UniqueTaskID + "'"));
                using (var view = new ExtractionTaskView(task))
                {
                    Assert.All(HandlerFields(view), x => Assert.Equal(x.Name + "-second", x.Text));
                }
            }
        }

        [Fact]
        public void PayrollAndRestoreEditorsTakeAClearedSourceTypeAndLetGoOfTheTaskWhenClosed()
        {
            using (var view = new RestoreTaskView())
            {
                // Clearing the source type of a new restore view must not throw, either here or
                // when the view is disposed.
                Field<LookUpEdit>(view, "SourceLookupEdit").EditValue = null;
            }

            Sql("Payroll", "SELECT 1");
            var task = Saved(new PayrollTask { Name = "payroll view", FolderPath = S.Folder("payroll-view"), SearchPattern = "*.csv", Separator = ';', MovePath = S.Folder("payroll-view-done"), BatchName = "View", DateFormat = "yyyy-MM-dd" },
                SqlConnection("Payroll"));
            // Counts the task's TaskStatusChanged subscribers whose target is the given view,
            // reading the event field directly; a null field counts as 0.
            int Handlers(Form view) => Field<EventHandler<EventArgs>>(task, "TaskStatusChanged")?.GetInvocationList().Count(x => x.Target == view) ?? 0;
            using (var view = new PayrollTaskView(task))
            {
                Field<LookUpEdit>(view, "SourceLookupEdit").EditValue = null;
                System.Collections.Generic.List<string> said = null;
                var whileOpen = 0;
                // The clicks run once the modal dialog is shown, so the form is live and Cancel
                // can close it and end ShowDialog.
                view.Shown += (s, e) =>
                {
                    said = AnswerDialogs(() => { Click(view, "ExecuteButton_Click"); Click(view, "ExecuteButton_Click"); });
                    whileOpen = Handlers(view);
                    Click(view, "CancelButton_Click");
                };
                view.ShowDialog();

                Assert.Empty(said);
                // While the view is open, two Execute clicks must leave exactly one subscription
                // and show no dialog. After Cancel the view must hold no subscription.
                Assert.Equal(1, whileOpen);
                Assert.Equal(0, Handlers(view));
            }
            // Waits up to 30 seconds for the run started by Execute to end before the test
            // finishes.
            System.Threading.SpinWait.SpinUntil(() => !task.IsRunning, 30000);
        }

        [Fact]
        public void MailTemplateDesignerNamesWhatIsWrongInTheTemplate()
        {
            // One address is valid and one is not, the subject is blank, Nope is an unknown
            // property of a known type and Invoice is an unknown type. The four messages are
            // expected in that order: addresses, subject, then placeholders as they appear.
            var template = new MailTemplate { MailTo = "ops@example.test; not an address", Subject = " ", Body = "%%BackupTask.FormattedZipName%% %%BackupTask.Name%% %%BackupTask.Nope%% %%Invoice.Total%%" };
            using (var designer = new MailTemplateDesignerUC(typeof(BackupTask), template))
            {
                Assert.Equal(new[]
                {
                    "Invalid email address: not an address",
                    "A mail subject is required!",
                    "Unknown placeholder in mail template: %%BackupTask.Nope%%",
                    "Unknown placeholder in mail template: %%Invoice.Total%%"
                }, designer.ValidateTemplate());
                // Save returns the same four errors, and the template keeps its blank subject.
                Assert.Equal(4, designer.Save().Count);
                Assert.Equal(" ", template.Subject);
            }

            // The settings' default template seeds every new task's template, so a task's
            // designer accepts the placeholders the default template's tree offers.
            var settings = new ApplicationSettings();
            // A null type and template with true and a settings object opens the designer for the
            // settings' default template; Save writes MailTo, Subject and Body into settings.
            using (var defaults = new MailTemplateDesignerUC(null, null, true, settings))
            {
                Field<TextBox>(defaults, "MailToTextBox").Text = "ops@example.test";
                Field<TextBox>(defaults, "SubjectTextBox").Text = "Run of %%BaseTask.Name%%";
                Field<TextBox>(defaults, "BodyTextBox").Text = "%%BaseTask.ResultText%%";
                Assert.Empty(defaults.Save());
            }
            var seeded = new MailTemplate { MailTo = settings.MailTo, Subject = settings.Subject, Body = settings.Body };
            using (var designer = new MailTemplateDesignerUC(typeof(BackupTask), seeded))
            {
                // BaseTask placeholders from the default template must validate in a backup task's
                // designer.
                Assert.Empty(designer.ValidateTemplate());
            }
        }

        [Fact]
        public void PollSettingsSavedTwiceAreOneRow()
        {
            var controller = new PollController();
            // The stored poll settings are kept so the finally block can put them back.
            var before = controller.GetPollSettings();
            try
            {
                using (var view = new PollSettingsView())
                {
                    Field<CheckEdit>(view, "AllowPollingCheckEdit").Checked = true;
                    Field<CheckEdit>(view, "AllowInsertsCheckEdit").Checked = true;
                    Field<LookUpEdit>(view, "EndpointLookUpEdit").Text = S.Endpoint.EndpointName;
                    Field<TextBox>(Field<Control>(view, "updateFilesDesignerUC"), "SubjectTextBox").Text = "Update %%UpdateFilesTask.Name%%";

                    Assert.Contains("Successfully saved poll settings!", Assert.Single(AnswerDialogs(() => Click(view, "SaveButton_Click"))));
                }

                // Settings that were not loaded from the store replace the stored ones.
                controller.SavePollSettings(new PollSettings { AllowPolling = true, AllowDelete = true, Endpoint = S.Endpoint, UpdateFileTaskMailTemplate = new MailTemplate { Subject = "Updated %%UpdateFilesTask.Name%%" } });

                Assert.Single(LocalStorageController.GetInstance().GetListObjects<PollSettings>());
                using (var view = new PollSettingsView())
                {
                    Assert.True(Field<CheckEdit>(view, "AllowPollingCheckEdit").Checked);
                    // AllowInserts was set by the view but not on the replacing object, so the
                    // stored row holds false: the stored row is replaced, not merged.
                    Assert.False(Field<CheckEdit>(view, "AllowInsertsCheckEdit").Checked);
                    Assert.True(Field<CheckEdit>(view, "AllowDeleteCheckEdit").Checked);
                    Assert.Equal(S.Endpoint.EndpointName, Field<LookUpEdit>(view, "EndpointLookUpEdit").Text);
                    Assert.Equal("Updated %%UpdateFilesTask.Name%%", Field<TextBox>(Field<Control>(view, "updateFilesDesignerUC"), "SubjectTextBox").Text);
                }
            }
            finally
            {
                // An ID above 0 means settings were stored before the test; otherwise every stored
                // PollSettings row is deleted.
                if (before.ID > 0)
                    controller.SavePollSettings(before);
                else
                    LocalStorageController.GetInstance().GetListObjects<PollSettings>().ForEach(x => LocalStorageController.GetInstance().Delete(x));
            }
        }

        [Fact]
        public void BackupTaskAndFtpEditorsKeepTheStoredFtpSettings()
        {
            // Active mode and a 5000 ms time-out differ from the values the FTP test uses, so
            // losing them on save would show.
            var ftp = new FTPSettings { Name = "edit ftp", Address = "127.0.0.1", Port = StandIns.FtpPort, Username = "ftp", Password = "ftp", Location = "/backups", Filename = "Sales.zip", PassiveMode = false, Timeout = 5000 };
            ftp.Save();
            var task = Saved(new BackupTask { Name = "edited ftp backup", ZipName = "{1}_{3}.zip", UploadUsingFTP = true, FTPSettings = ftp, MailTemplate = new MailTemplate { MailTo = "ops@example.test", Subject = "Backup" } },
                SqlConnection("Sales"));
            var connectionId = task.Connector.getConnectionString().ID;
            using (var view = new BackupTaskView(task))
            {
                // A cleared source type keeps the task's connection.
                Field<LookUpEdit>(view, "SourceLookupEdit").EditValue = null;
                Assert.Contains("successfully saved", Assert.Single(AnswerDialogs(() => Click(view, "SaveButton_Click"))));
            }
            var stored = new BackupTask();
            stored.Load(task.ID);
            // The view save must keep the FTP upload flag.
            Assert.True(stored.UploadUsingFTP);
            // After the source type is cleared, the stored task must still use the same connection
            // ID.
            Assert.Equal(connectionId, stored.Connector.getConnectionString().ID);

            // The backup view's FTP editor, saved untouched, keeps the mode, time-out and location.
            using (var editor = new View.UserControls.FTP.FTPSettingsUC(stored.FTPSettings, DataExtractionWebservice.TaskTypes.Backup))
            {
                Assert.Empty(AnswerDialogs(() => Click(editor, "SaveButton_Click")));
            }
            ftp.Load(ftp.ID);
            // The settings are reloaded from the store. The time-out compares as a long (5000L)
            // and is checked together with the mode and the location.
            Assert.Equal(new object[] { false, 5000L, "/backups" }, new object[] { ftp.PassiveMode, ftp.Timeout, ftp.Location });
        }

        [Fact]
        public void ConnectionGridKeepsItsRowsWhenTheTypeIsCleared()
        {
            var connection = SqlConnection("Grid");
            using (var grid = new View.UserControls.UCGrids.ConnectionGrid())
            {
                // Choosing SQL Server and then clearing the type must leave the saved connection
                // among the grid's rows.
                Field<LookUpEdit>(grid, "ConnectionTypeLookUp").EditValue = "SQL Server Connection";
                Field<LookUpEdit>(grid, "ConnectionTypeLookUp").EditValue = null;
                Assert.Contains(((System.Collections.IEnumerable)Field<DevExpress.XtraGrid.GridControl>(grid, "sqlConGrid").DataSource).Cast<BaseModel>(), x => x.ID == connection.ID);
            }
        }

        private static ExtractionTask Stored(string name)
        {
            return TaskController.GetInstance().GetAll<ExtractionTask>().Single(x => x.Name == name);
        }

        /// <summary>
        /// The text fields of the data handler's editor below the handler lookup.
        /// </summary>
        private static System.Collections.Generic.List<TextEdit> HandlerFields(ExtractionTaskView view)
        {
            // Takes the text edits directly under the handler editor in Controls order and names
            // them field0, field1 and so on. The names stay tied to positions across views as long
            // as the control order does not change.
            var fields = Field<Control>(view, "handlerEditor").Controls.OfType<TextEdit>().ToList();
            for (int i = 0; i < fields.Count; i++)
                fields[i].Name = "field" + i;
            return fields;
        }
    }
}
