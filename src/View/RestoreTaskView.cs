/*
 * Edits one RestoreTask through a tabbed form. The constructor places the connection chooser, FTP
 * chooser, query builder, mail template designer and log grid into the designer's panels, fills
 * the lookups and copies the task's fields into the editors. Save and Execute both call SetValues
 * and then CheckValues: editor values are written into the task first, because validation reads
 * the task rather than the controls. Save persists the task; Execute hands it to TaskController
 * and subscribes to its status event, whose updates reach the status label through SetStatus,
 * which marshals onto the UI thread.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Exceptions;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.ViewHelper;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Properties;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.Query;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.View.UserControls.DataBase;
using DataExtractionTool.View.UserControls.FTP;
using DataExtractionTool.View.UserControls.Mail;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DataExtractionTool.View.UserControls.UCGrids;
using DataExtractionTool.View.UserControls.UCWizard;

namespace DataExtractionTool.View
{
    /// <summary>
    /// View for the Restore Task.
    /// </summary>
    [HelperViewUser("TestTest")]
    public partial class RestoreTaskView :HelperView
    {
        #region PROPERTY

        private List<ConStringAttribute> listConStringAttribute;
        private SourceEditor connectionEditor;
        private IFTPConnectionChooser ftpConnectionChooser;
        private LogGrid logUC;

        private RestoreTask restoreTask;
        private MailTemplateDesignerUC designerUC;
        private QueryCreatorUC queryCreatorUC;

        #endregion

        #region CONSTRUCTOR

        public RestoreTaskView(RestoreTask task = null)
        {          
            // With no task given, the form edits a fresh RestoreTask, which is only persisted when
            // Save passes validation.
            restoreTask = task ?? new RestoreTask();

            InitializeComponent();
            // The layout control and bar manager used here exist only after InitializeComponent,
            // so this order is required.
            registerViewForHelper(LayoutControlSettings, BarManagerRestore);

            // An existing connector opens the chooser prefilled with it and its attribute;
            // otherwise the chooser starts empty for the Restore task type.
            if (restoreTask.Connector != null)
                connectionEditor =
                    new ConnectionChooser(restoreTask.Connector, restoreTask.GetConnectorAttribute(), TaskTypes.Restore);
            else connectionEditor = new ConnectionChooser(TaskTypes.Restore);


            connectionEditor.Dock = DockStyle.Fill;
            SourcePanel.Controls.Add(connectionEditor);

            ftpConnectionChooser = new FTPConnectionChooser(restoreTask.FTPSettings, TaskTypes.Restore);
            ftpConnectionChooser.Dock = DockStyle.Fill;
            FTPSettingsPanel.Controls.Add(ftpConnectionChooser);

            queryCreatorUC = new QueryCreatorUC(restoreTask) {Dock = DockStyle.Fill};
            QueryPanelControl.Controls.Add(queryCreatorUC);

            designerUC = new MailTemplateDesignerUC(typeof (RestoreTask), restoreTask.MailTemplate, false);
            designerUC.Dock = DockStyle.Fill;
            EmailTemplatePanel.Controls.Add(designerUC);

            // FillLookups calls connectionEditor.UpdateLookUp, so it must run after
            // connectionEditor is created.
            FillLookups();
            AddLogUC();
            BindBarButtons();

            // The lock reads the task, not the editors, so it can run before the editors are
            // filled below.
            DisableControls();

            #region ESSENTIAL
            NameEdit.Text = restoreTask.Name;
            SubfolderTextEdit.Text = restoreTask.Subfolder;
            FilenameTextEdit.Text = restoreTask.Filename;
            EnabledCheckEdit.Checked = restoreTask.Enabled;
            // Assigning Checked raises CheckedChanged when it differs from the unchecked default,
            // and that handler sets the FTP group's Enabled to the new value.
            DownloadFtpCheckEdit.Checked = restoreTask.DownloadUsingFTP;
            #endregion


            // The initial status reflects only IsRunning: "Started!" with the loader image,
            // otherwise "Finished!".
            SetStatusImage(restoreTask.IsRunning);
            // The window stops following the task once it is closed; the task may live on.
            FormClosed += (sender, e) => restoreTask.TaskStatusChanged -= RestoreTask_StatusChanged;
        }

        private void AddLogUC()
        {
            // The log grid is built from the task itself, so it shows this task's records.
            logUC = new LogGrid(restoreTask);
            logUC.Dock = DockStyle.Fill;

            LogPanelControl.Controls.Add(logUC);
        }

        #endregion

        #region GUI CONTROLS VALIDATIONS

        /// <summary>
        /// Fill up Look up with all the possibles input.
        /// </summary>
        private void FillLookups()
        {
            var appSettings = LocalStorageController.GetInstance().GetApplicationSettings();

            var lst = new List<ConStringAttribute>();

            // Only handlers whose Name starts with "SQL" are offered; each is passed to the
            // connection editor in the dictionary's order.
            foreach (var s in appSettings.ConnectionTypesHandlers)
            {
                if (s.Value.Name.StartsWith("SQL"))
                {
                    lst.Add(s.Value);
                    connectionEditor.UpdateLookUp(s.Value);
                }
            }

            listConStringAttribute = lst;

            var types = listConStringAttribute.Select(x => x.Name).ToList();


            SourceLookupEdit.Properties.DataSource = types;
            // Every listed name starts with "SQL", so this picks the first entry, or null when no
            // SQL handler is configured.
            var item = types.FirstOrDefault(x => x.StartsWith("SQL"));
            SourceLookupEdit.EditValue = item;

            // The handler is attached after the initial EditValue is set, so the initial selection
            // does not trigger ConnectorValueChange or GetConnector.
            SourceLookupEdit.Properties.EditValueChanged += ConnectorValueChange;

            var endpoints = LocalStorageController.GetInstance().GetListObjects(typeof (Endpoint)).Cast<Endpoint>().ToList();

            EndpointLookupEdit.Properties.DataSource = endpoints;
            EndpointLookupEdit.Properties.DisplayMember = "EndpointName";
            // ForceInitialize and PopulateColumns build the dropdown columns from Endpoint before
            // ColumnsDisplay adjusts them.
            EndpointLookupEdit.Properties.ForceInitialize();
            EndpointLookupEdit.Properties.PopulateColumns();

            GridColumnDisplay.ColumnsDisplay(EndpointLookupEdit.Properties.Columns, typeof (Endpoint));

            if (restoreTask.Endpoint != null)
            {
                // The stored endpoint is matched by ID rather than by reference; with no match the
                // lookup stays on its "Please select an Endpoint" text.
                var endpoint = endpoints.FirstOrDefault(x => x.ID == restoreTask.Endpoint.ID);
                EndpointLookupEdit.EditValue = endpoint;
            }
        }

        /// <summary>
        /// Get all the control textbox or other parameters and make it the Connector.
        /// </summary>
        private void GetConnector()
        {
            var cs = connectionEditor.GetConnector();
            var conController = ConnectorController.getInstance();

            // When the editor yields no connector, the task's Connector is left as it was, and
            // CheckValues reports it if it was never set.
            if (cs != null)
            {
                conController.getConnectorForConnectionStringType(restoreTask, cs);
            }
        }


        /// <summary>
        /// Add all the action to the bar buttons.
        /// </summary>
        private void BindBarButtons()
        {
            CloseWindowBarButton.ItemClick += CancelButton_Click;
            ExecuteBarButton.ItemClick += ExecuteButton_Click;
            RestBarButton.ItemClick += BarButtonReset_ItemClick;
            SaveBarButton.ItemClick += SaveButton_Click;
        }

        /// <summary>
        /// Check that all the values are set up before creation.
        /// </summary>
        private bool CheckValues()
        {
            // Every failed rule is collected before anything is shown, so the user sees all
            // problems in one error dialog.
            var errorList = new List<string>();

            if (string.IsNullOrWhiteSpace(restoreTask.Name))
                errorList.Add("A Name is required!");
            if (string.IsNullOrWhiteSpace(restoreTask.Filename))
                errorList.Add("A filename is required!");
            if (restoreTask.Connector == null)
                errorList.Add("Please select a Data Source to Restore to!");
            // FTP settings are required only when the task downloads using FTP.
            if (restoreTask.DownloadUsingFTP && restoreTask.FTPSettings == null)
                errorList.Add("FTP Settings are required");
            if (restoreTask.Endpoint == null)
                errorList.Add("Please select an Endpoint to use!");

            // Template errors from the mail designer are appended to the task's own errors.
            errorList.AddRange(designerUC.ValidateTemplate());

            if (errorList.Count > 0)
            {
                var err = new Dialog(TypeMessage.Error, errorList);
                err.ShowDialog();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Set the values from text box to the task.
        /// </summary>
        private void SetValues()
        {
            // The task is changed here even if CheckValues later fails, so unsaved edits stay on
            // the in-memory task.
            restoreTask.Name = NameEdit.Text;
            restoreTask.Subfolder = SubfolderTextEdit.Text;
            restoreTask.Filename = FilenameTextEdit.Text;
            restoreTask.Enabled = EnabledCheckEdit.Checked;
            restoreTask.Endpoint = (Endpoint)EndpointLookupEdit.GetSelectedDataRow();
            restoreTask.DownloadUsingFTP = DownloadFtpCheckEdit.Checked;

            // For non-FTP tasks leading backslashes are stripped and written back, so the user
            // sees the cleaned paths; for example "\\data" becomes "data".
            if (!restoreTask.DownloadUsingFTP)
            {
                restoreTask.Subfolder = ReplaceFirstSlash(restoreTask.Subfolder);
                restoreTask.Filename = ReplaceFirstSlash(restoreTask.Filename);

                SubfolderTextEdit.Text = restoreTask.Subfolder;
                FilenameTextEdit.Text = restoreTask.Filename;
            }

            designerUC.Save();

            // FTP settings are taken from the chooser whether or not the FTP checkbox is ticked.
            restoreTask.FTPSettings = ftpConnectionChooser.FTPSettings;


            if (restoreTask.FTPSettings != null)
            {
                // The remote path joins subfolder and filename with "/": "exports" and "a.bak"
                // give "exports/a.bak", while an empty subfolder gives "/a.bak".
                restoreTask.FTPSettings.Filename = string.Join("/", restoreTask.Subfolder, restoreTask.Filename);
            }

            restoreTask.Query = queryCreatorUC.GetQuery();
                
            // The connector is read last, after all other fields are in place on the task.
            GetConnector();
        }

        /// <summary>
        /// Removes leading backslashes one per call, recursing until the first character is not
        /// one: "\\\\x\\y" becomes "x\\y". Forward slashes and inner backslashes are kept; an empty
        /// string is returned unchanged.
        /// </summary>
        private string ReplaceFirstSlash(string text)
        {
            var textOut = text;

            if (textOut.IndexOf('\\') == 0)
            {
                textOut = textOut.Substring(1);
                return ReplaceFirstSlash(textOut);
            }

            return textOut;
        }

        /// <summary>
        /// Set the text of the Status.
        /// </summary>
        private void SetStatus(string text, Bitmap image)
        {
            // Status events may arrive off the UI thread; Invoke runs the update there and blocks
            // the caller until it completes.
            if (CurrentStatusLabelControl.InvokeRequired)
            {
                CurrentStatusLabelControl.Invoke(new MethodInvoker(() =>
                {
                    CurrentStatusLabelControl.Text = text;
                    StatusIconPictureEdit.Image = image;
                }));
            }
            else
            {
                CurrentStatusLabelControl.Text = text;
                StatusIconPictureEdit.Image = image;
            }
        }

        /// <summary>
        /// Set the picture of the Status.
        /// </summary>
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
        #endregion

        #region EVENTS

        /// <summary>
        /// Save/Create the task.
        /// </summary>
        private void SaveButton_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Values are copied before validation because CheckValues inspects the task, not the
            // editors.
            SetValues();

            if (CheckValues())
            {
                restoreTask.Save();

                var success = new SimpleMessage("Restore Task successfully saved!");
                success.ShowDialog();
                // OnDoneEdit is raised only after a successful save, once the confirmation dialog
                // is closed.
                OnDoneEdit(new EventArgs());
                
            }
        }

        /// <summary>
        /// Close the window.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }


        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            SetValues();

            if (CheckValues())
            {
                // The handler is removed before it is added, so running the task several times
                // from this window subscribes it once.
                restoreTask.TaskStatusChanged -= RestoreTask_StatusChanged;
                restoreTask.TaskStatusChanged += RestoreTask_StatusChanged;

                var result = TaskController.GetInstance().Execute(restoreTask);

                // A null result from Execute leaves the status unchanged.
                if (result != null)
                {
                    SetStatus("Started!", Resources.loader);
                }
            }
        }

        private void BarButtonReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Reset runs without confirmation and does not change the status shown on the form.
            restoreTask.Reset();

            var success = new SimpleMessage("Restore Task successfully reset!");
            success.ShowDialog();
        }

        /// <summary>
        /// Changed the connector type
        /// </summary>
        private void ConnectorValueChange(object sender, EventArgs e)
        {
            // A cleared lookup gives a null name, which matches no attribute.
            var connectorName = SourceLookupEdit.EditValue?.ToString();
            // Equals on a null name returns false, so a cleared lookup yields no attribute and the
            // editor is updated with null.
            var conStringAttribute = listConStringAttribute.FirstOrDefault(x => x.Name.Equals(connectorName));

            connectionEditor.UpdateLookUp(conStringAttribute);
            // The connector is rebuilt at once so the task follows the newly chosen type.
            GetConnector();
        }

        private void RestoreTask_StatusChanged(object sender, EventArgs e)
        {
            // Any status change is shown as "Finished!", whatever state the task reports.
            SetStatus("Finished!", Resources.Done);
        }
        
        /// <summary>
        /// Disable controls while the task is running and cannot be edited.
        /// </summary>
        private void DisableControls()
        {
            // Editing is locked only when the task has a positive batch number and is running;
            // either alone leaves the groups enabled.
            if (restoreTask.BatchNumber > 0 && restoreTask.IsRunning)
            {
                GlobalGroup.Enabled = false;
                SourceGroup.Enabled = false;
                FTPSettingsLayoutControlGroup.Enabled = false;
            }

            // The FTP group is disabled on its own whenever the task does not download using FTP.
            if (!restoreTask.DownloadUsingFTP)
            {
                FTPSettingsLayoutControlGroup.Enabled = false;
            }
        }
        #endregion

        private void DownloadFtpCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            // Toggling the checkbox only enables or disables the FTP group; the chooser's settings
            // are kept either way.
            FTPSettingsLayoutControlGroup.Enabled = DownloadFtpCheckEdit.Checked;
        }
    }
}
