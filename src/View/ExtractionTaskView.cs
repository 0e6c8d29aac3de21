/*
 * Edits one extraction task held in extractionTask. The constructor builds the connection chooser,
 * the mail template designer and the log grid, fills the lookups and copies the task's fields into
 * the controls. Save, Execute and Reset all run SetValues, then CheckValues, then SaveTask, so the
 * controls are written into the task before it is validated. The transaction type lookup decides
 * which handlers are offered, and the chosen handler decides which handler editor is shown.
 * replacedHandler carries a replaced handler until SaveTask deletes its stored row. Execute passes
 * this view as the IWebserviceListener, so the result of the run arrives later in updateStatus.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Enums;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DataExtractionTool.Helpers.Factories;
using DataExtractionTool.Helpers.ViewHelper;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Properties;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.Mail;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers;
using DataExtractionTool.View.UserControls.UCGrids;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataExtractionTool.View
{
    /// <summary>
    /// Edits, runs and resets an extraction task: its settings, transaction type and data handler,
    /// source, query, mail template; shows its logs and the status of the last run.
    /// </summary>
    [HelperViewUser("An extraction task reads rows from the data source with its query and uploads them to the endpoint as the data set 'Set name'.\r\n" +
                    "Incremental tasks send only new or changed rows, decided by the data handler (primary key or date columns); aggregated tasks replace the rows matched by the replace query.\r\n" +
                    "The date where clause is added to the query by the date columns handler; {0} stands for the date of the last run.\r\n" +
                    "On the Query tab, 'Validate query' runs the query and shows the rows, 'Check types' compares its columns with the data set on the server.")]
    public partial class ExtractionTaskView : HelperView, IWebserviceListener
    {
        /// <summary>
        /// Connection types offered in SourceLookupEdit. The lookup holds only their names, so
        /// ConnectorValueChange finds the attribute again here by name.
        /// </summary>
        private List<ConStringAttribute> listConStringAttribute;
        /// <summary>
        /// Every handler attribute from the settings. BindHandlerLookUp filters them by transaction
        /// type; ShowHandlerEditor and GetQueryToValidate look one up by its name.
        /// </summary>
        private List<TransactionDataAttribute> listHandlerAttributes;
        private SourceEditor connectionEditor;
        /// <summary>
        /// The editor currently in HandlerPanel, or null when the selected name matches no
        /// attribute; CheckValues then reports that no data handler is selected.
        /// </summary>
        private DataHandlerBaseUC handlerEditor;
        private ExtractionTask extractionTask;
        /// <summary>
        /// The first stored handler that SetValues replaced since the last save. The first one is
        /// kept even if SetValues runs again, for example after failed validation with yet another
        /// handler chosen, so the row that was really stored is the one deleted.
        /// </summary>
        private ITransactionDataHandler replacedHandler;
        private LogGrid logUC;
        private MailTemplateDesignerUC designerUC;

        /// <summary>
        /// Edits the given task, or a new one when none is passed.
        /// </summary>
        public ExtractionTaskView(ExtractionTask task = null)
        {
            // A null task gives a fresh ExtractionTask, so every later step can use extractionTask
            // without null checks.
            extractionTask = task ?? new ExtractionTask();

            InitializeComponent();
            // This runs after InitializeComponent because it needs the layout control and bar
            // manager that InitializeComponent creates.
            registerViewForHelper(LayoutControlSettings, BarManagerExtraction);

            // An existing connector opens the chooser on that connection and its attribute. A new
            // task gets an empty chooser, which FillLookups then points at the first source type.
            if (extractionTask.Connector != null)
            {
                connectionEditor = new ConnectionChooser(extractionTask.Connector, extractionTask.GetConnectorAttribute(), TaskTypes.Extraction);
            }
            else
            {
                connectionEditor = new ConnectionChooser(TaskTypes.Extraction);
            }
            connectionEditor.Dock = DockStyle.Fill;
            SourcePanel.Controls.Add(connectionEditor);

            designerUC = new MailTemplateDesignerUC(typeof(ExtractionTask), extractionTask.MailTemplate);
            designerUC.Dock = DockStyle.Fill;
            EmailTemplatePanel.Controls.Add(designerUC);

            logUC = new LogGrid(extractionTask);
            logUC.Dock = DockStyle.Fill;
            LogPanelControl.Controls.Add(logUC);

            // FillLookups must follow the chooser's creation because it calls
            // connectionEditor.UpdateLookUp for new tasks.
            FillLookups();
            BindBarButtons();
            DisableControls();

            // These copies are the inverse of SetValues; the two must list the same fields, or a
            // field would be lost on save.
            NameEdit.Text = extractionTask.Name;
            SetNameTextEdit.Text = extractionTask.SetName;
            SubFolderTextEdit.Text = extractionTask.Subfolder;
            WebRequestLocationTextEdit.Text = extractionTask.WebRequestLocation;
            EnabledCheckEdit.Checked = extractionTask.Enabled;
            RunDailyCheckEdit.Checked = extractionTask.RunDaily;
            SyncWithServerCheckEdit.Checked = extractionTask.SyncWithServer;
            QueryMemoEdit.Text = extractionTask.Query;
            DateWhereClauseTextEdit.Text = extractionTask.DateWhereClause;

            // Only IsRunning is known here, so the label reads Started or Finished. Success or
            // failure of a run is shown only by updateStatus.
            SetStatusImage(extractionTask.IsRunning);
        }

        #region Helpers

        private void FillLookups()
        {
            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();

            // Every connection type can be the source of an extraction.
            listConStringAttribute = settings.ConnectionTypesHandlers.Values.ToList();
            SourceLookupEdit.Properties.DataSource = listConStringAttribute.Select(x => x.Name).ToList();
            // For a task with a connector, the source is the type whose TypeOfObject equals its
            // connector attribute's; otherwise it is the first type. With no match it stays null
            // and nothing is selected.
            ConStringAttribute currentSource = extractionTask.Connector != null
                ? listConStringAttribute.FirstOrDefault(x => x.TypeOfObject == extractionTask.GetConnectorAttribute()?.TypeOfObject)
                : listConStringAttribute.FirstOrDefault();
            SourceLookupEdit.EditValue = currentSource?.Name;
            // Only a new task needs the chooser pointed at a source here; an existing task's
            // chooser was already built from its connector.
            if (extractionTask.Connector == null && currentSource != null)
            {
                connectionEditor.UpdateLookUp(currentSource);
            }
            // Attached after the first value, so opening the view keeps the task's connector.
            SourceLookupEdit.Properties.EditValueChanged += ConnectorValueChange;

            listHandlerAttributes = settings.TransActionHandelers.Values.ToList();
            TransactionTypeLookUpEdit.Properties.DataSource = SQLiteTypeFactory.getTransActionTypes();
            // The enum name is stored as text; SelectedTransactionType parses it back. The value
            // is set before TransactionTypeValueChange is attached, and BindHandlerLookUp is then
            // called explicitly.
            TransactionTypeLookUpEdit.EditValue = extractionTask.type.ToString();
            TransactionTypeLookUpEdit.Properties.EditValueChanged += TransactionTypeValueChange;
            DataHandlerLookUpEdit.Properties.EditValueChanged += DataHandlerValueChange;
            BindHandlerLookUp();

            List<Endpoint> endpoints = LocalStorageController.GetInstance().GetListObjects(typeof(Endpoint)).Cast<Endpoint>().ToList();
            EndpointlookupEdit.Properties.DataSource = endpoints;
            EndpointlookupEdit.Properties.DisplayMember = "EndpointName";
            EndpointlookupEdit.Properties.ForceInitialize();
            EndpointlookupEdit.Properties.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(EndpointlookupEdit.Properties.Columns, typeof(Endpoint));
            if (extractionTask.Endpoint != null)
            {
                // The endpoint is matched by ID so that the selected value is an item of this
                // list, which GetSelectedDataRow later returns.
                EndpointlookupEdit.EditValue = endpoints.FirstOrDefault(x => x.ID == extractionTask.Endpoint.ID);
            }
        }

        private TransactionTypes SelectedTransactionType()
        {
            // Turns the lookup's text, an enum name as set in FillLookups, back into
            // TransactionTypes.
            return (TransactionTypes)Enum.Parse(typeof(TransactionTypes), TransactionTypeLookUpEdit.EditValue.ToString());
        }

        /// <summary>
        /// Offers the handlers of the selected transaction type; the task's own handler is
        /// preselected when it is one of them.
        /// </summary>
        private void BindHandlerLookUp()
        {
            TransactionTypes type = SelectedTransactionType();
            List<string> names = listHandlerAttributes.Where(x => x.MatchingType == type).Select(x => x.Name).ToList();
            DataHandlerLookUpEdit.Properties.DataSource = names;

            // The TransactionDataAttribute on the handler's class, inherited ones included,
            // identifies its kind.
            var current = extractionTask.Handler == null ? null :
                (TransactionDataAttribute)extractionTask.Handler.GetType().GetCustomAttributes(typeof(TransactionDataAttribute), true).FirstOrDefault();
            // The task's handler name is kept only when it belongs to the chosen type. Otherwise
            // the first offered name is used, or null when the type has no handlers, which leaves
            // no editor shown.
            DataHandlerLookUpEdit.EditValue = current != null && current.MatchingType == type ? current.Name : names.FirstOrDefault();
            ShowHandlerEditor();
        }

        /// <summary>
        /// Puts the editor of the selected handler below the lookup; it edits the task's handler
        /// when that is of the same kind, or builds a new one.
        /// </summary>
        private void ShowHandlerEditor()
        {
            // The old editor is removed and disposed first, so HandlerPanel holds at most one
            // editor and handlerEditor never points at a disposed one.
            if (handlerEditor != null)
            {
                HandlerPanel.Controls.Remove(handlerEditor);
                handlerEditor.Dispose();
                handlerEditor = null;
            }

            string name = DataHandlerLookUpEdit.EditValue as string;
            TransactionDataAttribute attribute = listHandlerAttributes.FirstOrDefault(x => x.Name == name);
            if (attribute == null)
            {
                return;
            }
            // The editor type named by the attribute is created with the task's handler as its
            // single constructor argument.
            handlerEditor = (DataHandlerBaseUC)Activator.CreateInstance(attribute.MatchingUC, extractionTask.Handler);
            handlerEditor.Dock = DockStyle.Fill;
            HandlerPanel.Controls.Add(handlerEditor);
        }

        private void GetConnector()
        {
            // A null connection string means nothing is chosen, and the task keeps its current
            // connector.
            ParentConnectionString conString = connectionEditor.GetConnector();
            if (conString != null)
            {
                // Callers read extractionTask.Connector right after this call and treat null as no
                // data source.
                ConnectorController.getInstance().getConnectorForConnectionStringType(extractionTask, conString);
            }
        }

        private void BindBarButtons()
        {
            CloseWindowBarButton.ItemClick += CancelButton_Click;
            ExecuteBarButton.ItemClick += ExecuteButton_Click;
            RestBarButton.ItemClick += BarButtonReset_ItemClick;
            SaveBarButton.ItemClick += SaveButton_Click;
        }

        private bool CheckValues()
        {
            // Every failed check is collected, so the user sees all problems in one error message
            // instead of one at a time.
            List<string> validationMessages = new List<string>();
            // These checks read the task, not the controls, so SetValues must run first.
            if (string.IsNullOrWhiteSpace(extractionTask.Name))
                validationMessages.Add("A Name is required!");

            if (string.IsNullOrWhiteSpace(extractionTask.SetName))
                validationMessages.Add("A Set Name is required!");

            if (extractionTask.Endpoint == null)
                validationMessages.Add("Please select an Endpoint to use!");

            if (extractionTask.Connector == null)
                validationMessages.Add("Please select a Data Source!");

            if (handlerEditor == null)
                validationMessages.Add("Please select a data handler!");
            else
                validationMessages.AddRange(handlerEditor.ValidateValues());

            if (string.IsNullOrWhiteSpace(extractionTask.Query))
                validationMessages.Add("A Query is required!");

            validationMessages.AddRange(designerUC.ValidateTemplate());

            if (validationMessages.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, validationMessages);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the controls into the task. A handler of another kind replaces the task's
        /// handler; the replaced one's stored row is deleted once the task is saved.
        /// </summary>
        private void SetValues()
        {
            extractionTask.Name = NameEdit.Text;
            extractionTask.SetName = SetNameTextEdit.Text;
            // GetSelectedDataRow gives the selected Endpoint, or null when none is chosen;
            // CheckValues reports the null.
            extractionTask.Endpoint = (Endpoint)EndpointlookupEdit.GetSelectedDataRow();
            extractionTask.Subfolder = SubFolderTextEdit.Text;
            extractionTask.WebRequestLocation = WebRequestLocationTextEdit.Text;
            extractionTask.Enabled = EnabledCheckEdit.Checked;
            extractionTask.RunDaily = RunDailyCheckEdit.Checked;
            extractionTask.SyncWithServer = SyncWithServerCheckEdit.Checked;
            extractionTask.Query = QueryMemoEdit.Text;
            extractionTask.DateWhereClause = DateWhereClauseTextEdit.Text;
            extractionTask.type = SelectedTransactionType();

            if (handlerEditor != null)
            {
                ITransactionDataHandler handler = handlerEditor.GetHandler();
                // Reference comparison: when the editor hands back the task's own handler
                // instance, nothing is replaced.
                if (extractionTask.Handler != null && extractionTask.Handler != handler && replacedHandler == null)
                {
                    replacedHandler = extractionTask.Handler;
                }
                extractionTask.Handler = handler;
            }

            designerUC.Save();
            // The connector is read last, from the chooser's current state.
            GetConnector();
        }

        private void SaveTask()
        {
            // The task is saved before the old handler is deleted. If Save throws, the deletion is
            // skipped and replacedHandler survives for the next attempt.
            extractionTask.Save();
            var replaced = replacedHandler as ParentTransactionDataHandler;
            // An ID above zero means the replaced handler was stored; one never saved has no row
            // to delete.
            if (replaced != null && replaced != extractionTask.Handler && replaced.ID > 0)
            {
                replaced.Delete();
            }
            replacedHandler = null;
        }

        private void SetStatus(string text, Bitmap image)
        {
            // Updates can come from outside the UI thread, so the call re-enters itself through
            // Invoke on the label's thread.
            if (CurrentStatusLabelControl.InvokeRequired)
            {
                CurrentStatusLabelControl.Invoke(new MethodInvoker(() => SetStatus(text, image)));
                return;
            }
            CurrentStatusLabelControl.Text = text;
            StatusIconPictureEdit.Image = image;
        }

        private void SetStatusImage(bool running)
        {
            if (running)
            {
                SetStatus("Started!", Resources.loader);
            }
            else
            {
                SetStatus("Finished!", Resources.Done);
            }
        }

        /// <summary>
        /// A running task can't be edited.
        /// </summary>
        private void DisableControls()
        {
            // This is called again after a run starts and when it ends, so it both locks and
            // unlocks the groups.
            bool editable = !extractionTask.IsRunning;
            GlobalGroup.Enabled = editable;
            TransactionGroup.Enabled = editable;
            SourceGroup.Enabled = editable;
        }

        /// <summary>
        /// The query as the handler would run it: a new handler of the selected kind adds the date
        /// where clause, so the task's own handler state is left alone.
        /// </summary>
        private string GetQueryToValidate()
        {
            string query = QueryMemoEdit.Text;
            string name = DataHandlerLookUpEdit.EditValue as string;
            TransactionDataAttribute attribute = listHandlerAttributes.FirstOrDefault(x => x.Name == name);
            // The handler class comes from SpecialLoadDictionary under the attribute's
            // MappingName; no attribute means the query is returned unchanged.
            Type handlerType = attribute == null ? null : LocalStorageController.GetInstance().GetApplicationSettings().SpecialLoadDictionary[attribute.MappingName];
            if (handlerType == null)
            {
                return query;
            }
            // ModifyQuery gets the query and date where clause straight from the controls, so an
            // unsaved clause is tested too.
            return ((ITransactionDataHandler)Activator.CreateInstance(handlerType)).ModifyQuery(query, DateWhereClauseTextEdit.Text);
        }

        #endregion Helpers

        #region Events

        private void SaveButton_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Values are copied first because CheckValues reads the task.
            SetValues();

            if (CheckValues())
            {
                SaveTask();

                SimpleMessage simpleMessage = new SimpleMessage("Extraction Task successfully saved!");
                simpleMessage.ShowDialog();

                // OnDoneEdit tells the owner the task changed.
                this.OnDoneEdit(new EventArgs());
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves and starts the task; the outcome of the upload arrives in updateStatus, which
        /// also tells the owner (the grids reload once the run is over).
        /// </summary>
        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            // A second start is refused while the task runs.
            if (extractionTask.IsRunning)
            {
                new SimpleMessage("The task is already running!").ShowDialog();
                return;
            }
            SetValues();

            if (!CheckValues())
            {
                return;
            }
            // CheckValues already guaranteed a non-null Endpoint, so IsEnabled can be read here.
            if (!extractionTask.Enabled || !extractionTask.Endpoint.IsEnabled)
            {
                new SimpleMessage("The task or its endpoint is disabled!").ShowDialog();
                return;
            }

            try
            {
                // The task is stored first, so the run works on the values just entered.
                SaveTask();
                SetStatus("Started!", Resources.loader);
                ExtractionTaskController.GetInstance().Execute(extractionTask, this, false);
                // DisableControls runs after Execute and reads the task's IsRunning.
                DisableControls();
            }
            catch (Exception ex)
            {
                // On a start failure the status shows the error and the owner is still told, so
                // its grids reload.
                SetStatus("Failed: " + ex.Message, Resources.Delete);
                HelpController.getInstance().displayMessage(TypeMessage.Error, new List<string> { "The task could not be started!", ex.Message });
                this.OnDoneEdit(new EventArgs());
            }
        }

        private void BarButtonReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (extractionTask.IsRunning)
            {
                new SimpleMessage("The task is running and can't be reset!").ShowDialog();
                return;
            }
            SetValues();

            if (!CheckValues())
            {
                return;
            }
            try
            {
                SaveTask();
                // Reset follows the save, so the task is stored with the current values before it
                // is reset.
                extractionTask.Reset();
            }
            catch (Exception ex)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, new List<string> { "The task could not be reset!", ex.Message });
                return;
            }
            // The log grid is rebound so it shows the task's logs after the reset.
            logUC.BindGrid();
            new SimpleMessage("Extraction Task successfully reset!").ShowDialog();
            this.OnDoneEdit(new EventArgs());
        }

        private void ConnectorValueChange(object sender, EventArgs e)
        {
            string name = SourceLookupEdit.EditValue as string;
            // Equals is called on the attribute's Name, so a null lookup value finds no match and
            // returns early.
            ConStringAttribute selectedCon = listConStringAttribute.FirstOrDefault(x => x.Name.Equals(name));
            if (selectedCon == null)
            {
                return;
            }
            connectionEditor.UpdateLookUp(selectedCon);
            // The connector is rebuilt at once for the newly chosen source type.
            GetConnector();
        }

        private void TransactionTypeValueChange(object sender, EventArgs e)
        {
            BindHandlerLookUp();
        }

        private void DataHandlerValueChange(object sender, EventArgs e)
        {
            ShowHandlerEditor();
        }

        /// <summary>
        /// Runs the query on the source and shows the rows, or the errors.
        /// </summary>
        private void ValidateQueryButton_Click(object sender, EventArgs e)
        {
            // Only the connector is taken from the controls; the other task fields stay as they
            // were.
            GetConnector();
            if (extractionTask.Connector == null)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, new List<string> { "Please select a Data Source!" });
                return;
            }

            Cursor = Cursors.WaitCursor;
            DataTable results;
            // The query runs synchronously on the UI thread, with the wait cursor shown meanwhile.
            List<string> errors = extractionTask.ValidateQuery(GetQueryToValidate(), out results);
            Cursor = Cursors.Default;

            // ValidQuery reflects the last validation; for example, no errors and 12 rows set it
            // true and show "Query is valid: 12 rows.".
            extractionTask.ValidQuery = errors.Count == 0;
            QueryResultGridControl.DataSource = results;
            QueryResultGridControl.MainView.PopulateColumns();
            QueryResultLabelControl.Text = errors.Count == 0 ? "Query is valid: " + (results == null ? 0 : results.Rows.Count) + " rows." : "Query is not valid.";

            if (errors.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, errors);
            }
        }

        /// <summary>
        /// Compares the query's columns with the columns the server holds for the data set.
        /// </summary>
        private void CheckTypesButton_Click(object sender, EventArgs e)
        {
            // Endpoint and set name are read from the controls, not the task, so the check needs
            // no SetValues.
            GetConnector();
            Endpoint endpoint = (Endpoint)EndpointlookupEdit.GetSelectedDataRow();
            var errors = new List<string>();
            if (extractionTask.Connector == null)
                errors.Add("Please select a Data Source!");
            if (endpoint == null)
                errors.Add("Please select an Endpoint to use!");
            if (string.IsNullOrWhiteSpace(SetNameTextEdit.Text))
                errors.Add("A Set Name is required!");
            if (errors.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, errors);
                return;
            }

            List<string> output;
            List<ColumnWrapper> columns = null;
            Cursor = Cursors.WaitCursor;
            try
            {
                columns = new WebserviceController().getColumnsForThisName(SetNameTextEdit.Text, endpoint);
                // The raw query text is compared, without the date where clause that
                // GetQueryToValidate would add.
                output = extractionTask.CheckTypesQuery(columns, QueryMemoEdit.Text);
            }
            catch (Exception ex)
            {
                // A server error becomes two messages, so output is not empty and the mismatch
                // path runs.
                output = new List<string> { "The columns of the data set could not be read from the server!", ex.Message };
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            // The flag is true only when no difference and no error was reported.
            extractionTask.DataTypesMatchesServer = output.Count == 0;
            if (output.Count == 0)
            {
                // Output is empty only when the try block finished, so columns is non-null here.
                // An empty list means the server has no such data set yet.
                QueryResultLabelControl.Text = columns.Count == 0
                    ? "The server holds no data set '" + SetNameTextEdit.Text + "' yet; the first upload creates it."
                    : "The query's columns match the data set on the server.";
                new SimpleMessage(QueryResultLabelControl.Text).ShowDialog();
                return;
            }
            QueryResultLabelControl.Text = "The query's columns do not match the data set on the server.";
            HelpController.getInstance().displayMessage(TypeMessage.Warning, output);
        }

        /// <summary>
        /// Told by the web service call when the upload has finished (on the UI thread).
        /// </summary>
        public void updateStatus(string message, bool succeeded)
        {
            // The form may be closed before the upload finishes; a disposed form is left alone.
            if (IsDisposed)
            {
                return;
            }
            // For example, a failed run with message "Timeout" shows "Failed: Timeout" with the
            // Delete image.
            SetStatus((succeeded ? "Finished: " : "Failed: ") + message, succeeded ? Resources.Done : Resources.Delete);
            DisableControls();
            this.OnDoneEdit(new EventArgs());
        }

        #endregion
    }
}
