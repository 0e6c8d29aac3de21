/*
 * Drives the program's start-up pieces the way a user would. It covers the registration view with
 * a wrong and then a right account password, the endpoint deletion rule, an endpoint's stored
 * usages, and the connection editors for every connection type. Views are never shown: private
 * controls and handlers are reached by reflection through Field and Click, and AnswerDialogs
 * closes modal messages. Tests that change the shared settings or add endpoints put them back or
 * delete them, so the other tests keep the fixture's single endpoint.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Exceptions;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View;
using DataExtractionTool.View.ConnectionViews;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DevExpress.XtraEditors;
using Xunit;

namespace DataExtractionTool.Tests
{
    /// <summary>
    /// The start: registration with an endpoint, the endpoints' deletion rule and the connection
    /// editors.
    /// </summary>
    public class StartTests : ProgramTests
    {
        public StartTests(StandIns standIns) : base(standIns)
        {
        }

        [Fact]
        public void RegistrationStoresTheEndpointAndTheToolsKey()
        {
            var settings = LocalStorageController.GetInstance().GetApplicationSettings();
            var context = SynchronizationContext.Current;
            // The fixture installed a plain context; a Windows Forms one makes work posted by the
            // view run on this thread when Register pumps messages, and the finally block restores
            // the old one.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Endpoint registered = null;
            try
            {
                // Cleared so the view registers as a tool with no key yet; the finally block
                // restores the fixture's key and name.
                settings.UniqueKey = null;
                settings.Save();
                using (var view = new RegistrationView(false))
                {
                    Field<TextEdit>(view, "EndpointNameTextEdit").Text = "second";
                    Field<TextEdit>(view, "AddressTextEdit").Text = S.TransferAddress;
                    Field<TextEdit>(view, "UserTextEdit").Text = "LOCAL\\tester";
                    Field<TextEdit>(view, "PasswordTextEdit").Text = "pw";
                    Field<TextEdit>(view, "AccountNameTextEdit").Text = StandIns.Account;
                    Field<TextEdit>(view, "AccountPasswordTextEdit").Text = "wrong";
                    // With the wrong account password, the view counts as busy while FieldsTable
                    // is disabled; afterwards the refusal must have been shown and no endpoint
                    // stored.
                    var refused = AnswerDialogs(() => Register(view, () => !Field<Control>(view, "FieldsTable").Enabled));
                    Assert.Contains(refused, x => x.Contains("Invalid credentials specified!"));
                    Assert.DoesNotContain(Endpoints(), x => x.EndpointName == "second");

                    Field<TextEdit>(view, "AccountPasswordTextEdit").Text = "secret";
                    // With the right password, the wait lasts until the view's DialogResult is OK,
                    // and exactly one message confirming the registration must appear.
                    var answered = AnswerDialogs(() => Register(view, () => view.DialogResult != DialogResult.OK));
                    Assert.Contains("Endpoint has been registered!", Assert.Single(answered));
                }

                registered = Endpoints().Single(x => x.EndpointName == "second");
                Assert.Equal(S.TransferAddress, registered.EndpointAddress);
                Assert.Equal("LOCAL\\tester", registered.Username);
                // The service hands out a key that parses as a GUID and differs from the
                // fixture's, so a second registration gets its own key.
                Assert.True(Guid.TryParse(registered.UniqueKey, out _));
                Assert.NotEqual(S.Endpoint.UniqueKey, registered.UniqueKey);
                // Compared through a new ApplicationSettings instance rather than the one changed
                // above.
                var stored = new ApplicationSettings();
                Assert.Equal(registered.UniqueKey, stored.UniqueKey);
                Assert.Equal(StandIns.Account, stored.Name);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                // The endpoint is deleted only if the test got that far, but the settings are
                // reset in every case, so other tests keep the fixture's endpoint key.
                if (registered != null)
                    LocalStorageController.GetInstance().Delete(registered);
                settings.UniqueKey = S.Endpoint.UniqueKey;
                settings.Name = StandIns.Account;
                settings.Save();
            }
        }

        [Fact]
        public void AnEndpointInUseByATaskIsNotDeleted()
        {
            // A spare endpoint with a random key is saved directly, without registering, because
            // only the deletion rule is under test.
            var endpoint = new Endpoint { EndpointName = "spare", EndpointAddress = S.TransferAddress, Username = "LOCAL\\tester", Password = "pw", UniqueKey = Guid.NewGuid().ToString() };
            endpoint.Save();
            // Saved fills in the fixture's endpoint and a connection; the task is then moved to
            // the spare endpoint, which puts that endpoint in use.
            var task = Saved(new BackupTask { Name = "spare-" + Guid.NewGuid().ToString("N"), ZipName = "{2}.zip" }, SqlConnection("Spare"));
            task.Endpoint = endpoint;
            task.Save();

            // While a task refers to the endpoint, Delete throws EndpointException and the
            // endpoint stays stored.
            var refused = Assert.Throws<EndpointException>(() => endpoint.Delete());
            Assert.Equal("Unable to delete, since the endpoint is still in use by a task!", refused.Message);
            Assert.Contains(Endpoints(), x => x.ID == endpoint.ID);

            // The order matters: once the task is gone, the same Delete succeeds.
            task.Delete();
            endpoint.Delete();
            Assert.DoesNotContain(Endpoints(), x => x.ID == endpoint.ID);
        }

        [Fact]
        public void AnEndpointStoresItsUsages()
        {
            // One default EndpointUsage is enough to check that the list survives a save and
            // reload as a single entry.
            var endpoint = new Endpoint { EndpointName = "used", EndpointAddress = S.TransferAddress, Username = "LOCAL\\tester", Password = "pw", UniqueKey = Guid.NewGuid().ToString(),
                Usages = new System.Collections.Generic.List<EndpointUsage> { default(EndpointUsage) } };
            endpoint.Save();
            Assert.Single(Endpoints().Single(x => x.ID == endpoint.ID).Usages);
            endpoint.Delete();
        }

        [Fact]
        public void EachConnectionTypeGetsItsEditorNewOrForAStoredConnection()
        {
            var controller = ConnectorController.getInstance();
            var types = controller.getListConnectionTypes();
            // Six connection types are registered; each is checked twice, once with a new editor
            // and once with an editor for a given connection.
            Assert.Equal(6, types.Count);
            foreach (var type in types)
            {
                // Without a connection, the editor opens as New and shows the type's display name.
                using (var editor = (Control)controller.getConnectionUCByMapping(type.MatchingUC))
                {
                    Assert.IsType(type.MatchingUC, editor);
                    Assert.Equal(TypeConnectionOpening.New, ((IConnectionUserControl)editor).GetConnectionOpeningType());
                    Assert.Equal(type.Name, ((IConnectionUserControl)editor).GetDisplayName());
                }

                // Every writable string property of a fresh connection gets "v-" plus its own
                // name, e.g. ServerName becomes v-ServerName, so each field's text shows which
                // property filled it.
                var connection = (ParentConnectionString)Activator.CreateInstance(type.TypeOfObject);
                var texts = connection.GetType().GetProperties().Where(x => x.PropertyType == typeof(string) && x.CanWrite).ToList();
                texts.ForEach(x => x.SetValue(connection, "v-" + x.Name));
                using (var editor = (Control)controller.getConnectionUCByMapping(type.MatchingUC, connection))
                {
                    Assert.Equal(TypeConnectionOpening.Edit, ((IConnectionUserControl)editor).GetConnectionOpeningType());
                    // Editor controls are matched by property name plus "Edit"; properties without
                    // such a control are skipped, but at least one must match.
                    var fields = texts.Select(x => editor.Controls.Find(x.Name + "Edit", true).FirstOrDefault()).Where(x => x != null).ToList();
                    Assert.NotEmpty(fields);
                    // Cutting the four letters "Edit" off the control name gives back the property
                    // name, e.g. ServerNameEdit gives ServerName, which must show v-ServerName.
                    Assert.All(fields, x => Assert.Equal("v-" + x.Name.Substring(0, x.Name.Length - 4), x.Text));
                }
            }
        }

        [Fact]
        public void TheSqlServerEditorTestsAndSavesItsConnection()
        {
            // A unique database name keeps this stored connection apart from those saved by other
            // tests.
            var database = "Editor" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Sql(database, "SELECT 1");
            var editor = (IConnectionUserControl)ConnectorController.getInstance().getConnectionUCByMapping(typeof(SQLserverUC));
            using ((Control)editor)
            {
                ParentConnectionString saved = null;
                // The Save event hands over the stored connection; saved stays null if no save
                // happened.
                editor.Save += (s, e) => saved = e.Connection;
                var control = (Control)editor;
                control.Controls.Find("ServerNameEdit", true).Single().Text = S.SqlDataSource;
                control.Controls.Find("DatabaseNameEdit", true).Single().Text = database;
                control.Controls.Find("UserNameEdit", true).Single().Text = "sa";
                control.Controls.Find("PasswordEdit", true).Single().Text = StandIns.SqlPassword;

                // A successful save shows no message at all, so any modal window caught here fails
                // the test.
                Assert.Empty(AnswerDialogs(() => Click(editor, "SaveButton_Click")));

                Assert.NotNull(saved);
                // Reloaded by type and ID, so the checks see what storage holds, including the
                // flag that the connection test passed.
                var stored = (SqlServerConnectionStrings)ConnectorController.getInstance().getConnectionForID(typeof(SqlServerConnectionStrings), saved.ID);
                Assert.Equal(database, stored.DatabaseName);
                Assert.Equal("sa", stored.UserName);
                Assert.True(stored.WasTestedSuccesfully);
            }
        }

        [Fact]
        public void AFailedConnectionTestSaysTheLoginFailed()
        {
            // Both connections use a wrong password; each test, called with true, must show
            // exactly one message containing "Login failed".
            var restoreTarget = new SqlServerConnectionStrings { ServerName = S.SqlDataSource, DatabaseName = "master", UserName = "sa", Password = "{wrong}", IsRestore = true };
            var smo = new SmoConnection { ServerName = ".\\SQL1", DatabaseName = "master", UserName = "sa", Password = "{wrong}" };
            foreach (var connection in new ParentConnectionString[] { restoreTarget, smo })
            {
                // Starts as true so that the assertion proves TestConnection really returned
                // false.
                var tested = true;
                Assert.Contains("Login failed", Assert.Single(AnswerDialogs(() => tested = connection.TestConnection(true))));
                Assert.False(tested);
            }
        }

        private static System.Collections.Generic.List<Endpoint> Endpoints()
        {
            return LocalStorageController.GetInstance().GetListObjects<Endpoint>();
        }

        /// <summary>
        /// Clicks Register and lets the view's messages run until busy() is false.
        /// </summary>
        private static void Register(RegistrationView view, Func<bool> busy)
        {
            // Calls the handler directly, then pumps messages every 20 ms until busy() turns false
            // or 30 s pass; a timeout returns without failing and leaves the caller's assertions
            // to catch it.
            Click(view, "RegisterButton_Click");
            var watch = Stopwatch.StartNew();
            do
            {
                // DoEvents lets posted callbacks and the timer in AnswerDialogs run on this
                // thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            while (busy() && watch.Elapsed < TimeSpan.FromSeconds(30));
        }
    }
}
