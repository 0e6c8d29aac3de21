/*
 * Provides the window for editing, saving, resetting and running one backup task, with Settings,
 * Logs, Status and Email Template tabs. The constructor takes an existing BackupTask or creates a
 * new one, embeds a connection chooser, an FTP chooser, a log grid and a mail template designer in
 * panels, fills the lookups, then loads the task's fields into the controls. Save and Execute
 * first copy every control into the task with SetValues, then validate the task itself with
 * CheckValues before calling Save or TaskController. The Status tab is driven by the task's
 * TaskStatusChanged event, which SetStatus marshals onto the UI thread when needed.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.ViewHelper;
using DataExtractionTool.Interfaces;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Properties;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.FTP;
using DataExtractionTool.View.UserControls.Mail;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DataExtractionTool.View.UserControls.UCGrids;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DataExtractionTool.View
{
    public class BackupTaskView : HelperView
    {
        /// <summary>
        /// Connection types kept by FillLookups, holding only those whose name starts with "SQL";
        /// ConnectorValueChange finds the chosen name in this list.
        /// </summary>
        private List<ConStringAttribute> listConStringAttribute;
        private SourceEditor connectionEditor;
        private IFTPConnectionChooser ftpConnectionChooser;
        /// <summary>
        /// The single task instance that all controls read from and write to, and that Save, Reset
        /// and Execute act on.
        /// </summary>
        private BackupTask backupTask;
        private LogGrid logUC;
        private MailTemplateDesignerUC designerUC;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager BarManagerBackup;
        private DevExpress.XtraBars.Bar TopBar;
        private DevExpress.XtraBars.BarSubItem TaskActionsBarSubItem;
        private DevExpress.XtraBars.BarButtonItem ExecuteBarButton;
        private DevExpress.XtraBars.BarButtonItem SaveBarButton;
        private DevExpress.XtraBars.BarButtonItem RestBarButton;
        private DevExpress.XtraBars.BarButtonItem DisableBarButton;
        private DevExpress.XtraBars.BarButtonItem CloseWindowBarButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem HelpBarButton;
        private DevExpress.XtraBars.Ribbon.RadialMenu HelpMenu;
        private DevExpress.XtraTab.XtraTabControl BackupTaskTabControl;
        private DevExpress.XtraTab.XtraTabPage SettingsTab;
        private DevExpress.XtraLayout.LayoutControl LayoutControlSettings;
        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.PanelControl SourcePanel;
        private DevExpress.XtraEditors.LookUpEdit SourceLookupEdit;
        private DevExpress.XtraLayout.LayoutControlGroup SettingsLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup SourceGroup;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup GlobalGroup;
        private DevExpress.XtraLayout.LayoutControlItem NameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup FTPSettingsLayoutControlGroup;
        private DevExpress.XtraTab.XtraTabPage LogsTab;
        private DevExpress.XtraEditors.PanelControl LogPanelControl;
        private DevExpress.XtraTab.XtraTabPage StatusTab;
        private DevExpress.XtraLayout.LayoutControl StatusPageLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup LogRecordsLayout;
        private DevExpress.XtraEditors.LabelControl StatusLabelControl;
        private DevExpress.XtraEditors.LabelControl CurrentStatusLabelControl;
        private DevExpress.XtraEditors.PictureEdit StatusIconPictureEdit;
        private DevExpress.XtraLayout.LayoutControlGroup StatusLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem StatusLabelLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem StatusLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem StatusLayoutControlItem;
        private DevExpress.XtraEditors.PanelControl WhiteSpaceStatusPanel;
        private DevExpress.XtraLayout.LayoutControlItem WhiteSpacePanelLayoutControlItem;
        private DevExpress.XtraEditors.PanelControl FTPSettingsPanel;
        private DevExpress.XtraLayout.LayoutControlItem FTPSettingsLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit ZipNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem ZipNameLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit PasswordProtectCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceToBackupLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraTab.XtraTabPage EmailTab;
        private DevExpress.XtraEditors.PanelControl EmailTemplatePanel;
        private DevExpress.XtraEditors.CheckEdit UploadUsingFtpCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.CheckEdit EnabledCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnabled;
        private DevExpress.XtraEditors.LookUpEdit EndpointlookupEdit;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceLayoutControl1;
        private DevExpress.XtraEditors.TextEdit SubFolderTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem SubFolderLayoutControlItem;

        /// <summary>
        /// With a null argument a new BackupTask is edited. InitializeComponent must run before the
        /// panels are used, and connectionEditor must exist before FillLookups, which calls
        /// UpdateLookUp on it.
        /// </summary>
        public BackupTaskView(BackupTask task = null)
        {
            backupTask = task != null ? task : new BackupTask();

            InitializeComponent();
            registerViewForHelper(LayoutControlSettings, BarManagerBackup);

            // An existing connector is passed to the chooser with its attribute so the chooser
            // opens on it. Both branches use TaskTypes.Extraction, while the FTP chooser below
            // uses TaskTypes.Backup.
            if (backupTask.Connector != null)
            {
                connectionEditor = new ConnectionChooser(backupTask.Connector, backupTask.GetConnectorAttribute(), TaskTypes.Extraction);
            }
            else
            {
                connectionEditor = new ConnectionChooser(TaskTypes.Extraction);
            }

            connectionEditor.Dock = DockStyle.Fill;
            SourcePanel.Controls.Add(connectionEditor);

            ftpConnectionChooser = new FTPConnectionChooser(backupTask.FTPSettings, TaskTypes.Backup);
            ftpConnectionChooser.Dock = DockStyle.Fill;
            FTPSettingsPanel.Controls.Add(ftpConnectionChooser);

            designerUC = new MailTemplateDesignerUC(typeof(BackupTask), backupTask.MailTemplate);
            designerUC.Dock = DockStyle.Fill;

            EmailTemplatePanel.Controls.Add(designerUC);

            FillLookups();
            AddLogUC();
            BindBarButtons();
            // Removes the handler that ExecuteButton_Click subscribes, so the task no longer calls
            // into this form once it is closed.
            FormClosed += (sender, e) => backupTask.TaskStatusChanged -= BackupTask_StatusChanged;
            // If this changes the value, it fires UploadUsingFtpCheckEdit_CheckedChanged, which is
            // wired in InitializeComponent. DisableControls runs afterwards, so its disabling
            // takes precedence.
            UploadUsingFtpCheckEdit.Checked = backupTask.UploadUsingFTP;
            DisableControls();

            NameEdit.Text = backupTask.Name;
            ZipNameTextEdit.Text = backupTask.ZipName;
            PasswordProtectCheckEdit.EditValue = backupTask.PasswordProtect;
            EnabledCheckEdit.Checked = backupTask.Enabled;
            SubFolderTextEdit.Text = backupTask.Subfolder;
            // Replaces the designer's "Not started." text. A task that is running shows
            // "Started!"; any other task, including one never run, shows "Finished!".
            SetStatusImage(backupTask.IsRunning);
        }

        #region Helpers

        /// <summary>
        /// Creates and adds an empty log UC to the grid.
        /// </summary>
        private void AddLogUC()
        {
            logUC = new LogGrid(backupTask);
            logUC.Dock = DockStyle.Fill;
            LogPanelControl.Controls.Add(logUC);
        }

        /// <summary>
        /// fills the lookups with data from local database.
        /// </summary>
        private void FillLookups()
        {
            // Reads the application settings from local storage; its ConnectionTypesHandlers
            // values are the candidate source types.
            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();

            List<ConStringAttribute> conStringAttributes = new List<ConStringAttribute>();

            foreach (var conString in settings.ConnectionTypesHandlers)
            {
                // Only handlers whose Name begins with "SQL" are kept, and each is also pushed
                // into the connection chooser. For example, handlers named "SQL Server" and
                // "Oracle" yield just "SQL Server".
                if (conString.Value.Name.StartsWith("SQL"))
                {
                    conStringAttributes.Add(conString.Value);
                    connectionEditor.UpdateLookUp(conString.Value);
                }
            }
            listConStringAttribute = conStringAttributes;

            List<string> sources = listConStringAttribute.Select(x => x.Name).ToList();

            SourceLookupEdit.Properties.DataSource = sources;

            // Every entry already starts with "SQL", so this is the first entry, or null when no
            // SQL handler exists.
            string firstType = sources.FirstOrDefault(x => x.StartsWith("SQL"));

            SourceLookupEdit.EditValue = firstType;



            // Subscribed after the initial EditValue is set, so that preselection does not run
            // ConnectorValueChange and GetConnector.
            SourceLookupEdit.Properties.EditValueChanged += ConnectorValueChange;

            List<Endpoint> endpoints = LocalStorageController.GetInstance().GetListObjects(typeof(Endpoint)).Cast<Endpoint>().ToList();

            EndpointlookupEdit.Properties.DataSource = endpoints;
            EndpointlookupEdit.Properties.DisplayMember = "EndpointName";
            EndpointlookupEdit.Properties.ForceInitialize();
            EndpointlookupEdit.Properties.PopulateColumns();

            // Adjusts the columns that PopulateColumns produced from the Endpoint type.
            GridColumnDisplay.ColumnsDisplay(EndpointlookupEdit.Properties.Columns, typeof(Endpoint));

            // The task's endpoint is matched by ID so that the list's own instance gets selected.
            // If no ID matches, the value is null and the editor shows its NullText prompt.
            if (backupTask.Endpoint != null)
            {
                Endpoint currentEndpoint = endpoints.FirstOrDefault(x => x.ID == backupTask.Endpoint.ID);

                EndpointlookupEdit.EditValue = currentEndpoint;
            }
        }

        /// <summary>
        /// gets the connector from the connector tab
        /// </summary>
        private void GetConnector()
        {
            // If the chooser returns null, the task's connector is left as it was. Otherwise the
            // task and the connection string go to ConnectorController.
            ParentConnectionString conString = connectionEditor.GetConnector();

            ConnectorController controller = ConnectorController.getInstance();

            if (conString != null)
            {
                controller.getConnectorForConnectionStringType(backupTask, conString);
            }
        }

        /// <summary>
        /// Only four buttons get handlers here. DisableBarButton is hidden by the designer, and
        /// HelpBarButton has no click handler in this class.
        /// </summary>
        private void BindBarButtons()
        {
            CloseWindowBarButton.ItemClick += CancelButton_Click;
            ExecuteBarButton.ItemClick += ExecuteButton_Click;
            RestBarButton.ItemClick += BarButtonReset_ItemClick;
            SaveBarButton.ItemClick += SaveButton_Click;
        }

        /// <summary>
        /// Checks if all required fields are set.
        /// </summary>
        private bool CheckValues()
        {
            // Collects every failing rule instead of stopping at the first one, and shows them
            // together in one error Dialog. It returns true only when the list is empty. It checks
            // the task rather than the controls, so SetValues must run first for edits to count.
            List<string> validationMessages = new List<string>();
            if (string.IsNullOrWhiteSpace(backupTask.Name))
                validationMessages.Add("A Name is required!");

            if (string.IsNullOrWhiteSpace(backupTask.ZipName))
                validationMessages.Add("A Zip Name is required!");

            if (backupTask.Connector == null)
                validationMessages.Add("Please select a Data Source to backup!");

            // FTP settings are required only when upload by FTP is switched on.
            if (backupTask.UploadUsingFTP && backupTask.FTPSettings == null)
                validationMessages.Add("FTP Settings are required");

            if (backupTask.Endpoint == null)
                validationMessages.Add("Please select an Endpoint to use!");

            // The mail template designer adds its own messages to the same list.
            validationMessages.AddRange(designerUC.ValidateTemplate());

            if (validationMessages.Count > 0)
            {
                Dialog dialog = new Dialog(TypeMessage.Error, validationMessages);
                dialog.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// sets the values from the controls to the backup task.
        /// </summary>
        private void SetValues()
        {
            // Copies every control into the task, whether or not validation later passes. The
            // endpoint comes from the selected lookup row, so no selection sets it to null.
            backupTask.Name = NameEdit.Text;
            backupTask.ZipName = ZipNameTextEdit.Text;
            backupTask.PasswordProtect = PasswordProtectCheckEdit.Checked;
            backupTask.UploadUsingFTP = UploadUsingFtpCheckEdit.Checked;
            backupTask.Enabled = EnabledCheckEdit.Checked;
            backupTask.Endpoint = (Endpoint)(EndpointlookupEdit.GetSelectedDataRow());
            backupTask.Subfolder = SubFolderTextEdit.Text;
            designerUC.Save();
            backupTask.FTPSettings = ftpConnectionChooser.FTPSettings;
            // Runs last, so the connector currently chosen in the Source panel is applied to the
            // task.
            GetConnector();
        }

        /// <summary>
        /// Sets the status label and image.
        /// </summary>
        private void SetStatus(string text, Bitmap image)
        {
            // Status events may arrive on a worker thread. Invoke then runs the update
            // synchronously on the thread that owns the label.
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
        /// sets the image to a image indication that the backup is being executed.
        /// </summary>
        private void SetStatusImage(bool running)
        {
            // Maps the running flag to one of the two fixed status texts and images.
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
        /// Check to disable certain controls.
        /// </summary>
        private void DisableControls()
        {
            // While the task is running with a positive batch number, the global, source and FTP
            // groups are locked. The FTP group is also disabled whenever upload is off. This runs
            // only from the constructor; later toggles of the checkbox go through
            // UploadUsingFtpCheckEdit_CheckedChanged.
            if (backupTask.BatchNumber > 0 && backupTask.IsRunning)
            {
                GlobalGroup.Enabled = false;
                SourceGroup.Enabled = false;
                FTPSettingsLayoutControlGroup.Enabled = false;
            }

            if (!backupTask.UploadUsingFTP)
                FTPSettingsLayoutControlGroup.Enabled = false;
        }
        #endregion Helpers

        #region Events
        /// <summary>
        /// SetValues comes first so validation sees the current edits. OnDoneEdit is raised only
        /// after a successful save and its confirmation message.
        /// </summary>
        private void SaveButton_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetValues();

            if (CheckValues())
            {
                backupTask.Save();

                SimpleMessage simpleMessage = new SimpleMessage("Backup Task successfully saved!");
                simpleMessage.ShowDialog();

                this.OnDoneEdit(new EventArgs());
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            // The stored Enabled value is read before SetValues, so the flag as last saved
            // decides, not the checkbox. A disabled task returns without any message.
            if (!backupTask.Enabled)
            {
                return;
            }
            SetValues();

            if (CheckValues())
            {
                // The task's status events drive the Status tab while the run is in progress. The
                // handler is added once, and removed when the window closes.
                backupTask.TaskStatusChanged -= BackupTask_StatusChanged;
                backupTask.TaskStatusChanged += BackupTask_StatusChanged;

                // The status image is refreshed only when Execute returns a non-null value.
                // OnDoneEdit is raised either way once validation has passed.
                if(TaskController.GetInstance().Execute(backupTask,true) != null)
                {
                    SetStatusImage(backupTask.IsRunning);
                }
                this.OnDoneEdit(new EventArgs());
            }
        }

        /// <summary>
        /// Validates the task's current values without calling SetValues, so unsaved edits in the
        /// controls are neither checked nor applied before Reset.
        /// </summary>
        private void BarButtonReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CheckValues())
            {
                backupTask.Reset();
                SimpleMessage simpleMessage = new SimpleMessage("Backup Task successfully reset!");
                simpleMessage.ShowDialog();
            }
        }

        private void ConnectorValueChange(object sender, EventArgs e)
        {

            // Null when nothing is selected; FirstOrDefault then finds no match and UpdateLookUp
            // receives null.
            string realName = SourceLookupEdit.EditValue?.ToString();

            ConStringAttribute selectedCon = listConStringAttribute.FirstOrDefault(x => x.Name.Equals(realName));
            connectionEditor.UpdateLookUp(selectedCon);

            // Applies the chooser's connection to the task straight away after each change of
            // source type.
            GetConnector();
        }

        /// <summary>
        /// Every status event is treated as completion and shows "Finished!", whatever the event
        /// arguments are.
        /// </summary>
        private void BackupTask_StatusChanged(object sender, EventArgs e)
        {
            SetStatusImage(false);
        }

        /// <summary>
        /// Keeps the FTP settings group usable only while upload by FTP is checked.
        /// </summary>
        private void UploadUsingFtpCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            FTPSettingsLayoutControlGroup.Enabled = UploadUsingFtpCheckEdit.Checked;
        }
        #endregion

        #region Designer

        /// <summary>
        /// components owns the BarManager and the RadialMenu, which were created with it in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tabs, bar and layout groups. The BeginInit and SuspendLayout calls at the
        /// start are paired with EndInit and ResumeLayout calls at the end, so layout runs once
        /// after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupTaskView));
            this.BarManagerBackup = new DevExpress.XtraBars.BarManager(this.components);
            this.TopBar = new DevExpress.XtraBars.Bar();
            this.TaskActionsBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ExecuteBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.SaveBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.RestBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.DisableBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.CloseWindowBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.HelpBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.HelpMenu = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.SettingsTab = new DevExpress.XtraTab.XtraTabPage();
            this.LayoutControlSettings = new DevExpress.XtraLayout.LayoutControl();
            this.SubFolderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.UploadUsingFtpCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.PasswordProtectCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ZipNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FTPSettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.SourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.SourceLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.EndpointlookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.SettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SourceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DataSourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataSourceToBackupLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.GlobalGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.NameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ZipNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataSourceLayoutControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.SubFolderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FTPSettingsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.FTPSettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.BackupTaskTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.LogsTab = new DevExpress.XtraTab.XtraTabPage();
            this.LogPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.StatusTab = new DevExpress.XtraTab.XtraTabPage();
            this.StatusPageLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.WhiteSpaceStatusPanel = new DevExpress.XtraEditors.PanelControl();
            this.StatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.CurrentStatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.StatusIconPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.LogRecordsLayout = new DevExpress.XtraLayout.LayoutControlGroup();
            this.StatusLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.StatusLabelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.StatusLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.StatusLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.WhiteSpacePanelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.EmailTab = new DevExpress.XtraTab.XtraTabPage();
            this.EmailTemplatePanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).BeginInit();
            this.SettingsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).BeginInit();
            this.LayoutControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubFolderTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadUsingFtpCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordProtectCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointlookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipNameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubFolderLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTaskTabControl)).BeginInit();
            this.BackupTaskTabControl.SuspendLayout();
            this.LogsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LogPanelControl)).BeginInit();
            this.StatusTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatusPageLayoutControl)).BeginInit();
            this.StatusPageLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WhiteSpaceStatusPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusIconPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogRecordsLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLabelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhiteSpacePanelLayoutControlItem)).BeginInit();
            this.EmailTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailTemplatePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // BarManagerBackup
            // 
            this.BarManagerBackup.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.TopBar});
            this.BarManagerBackup.DockControls.Add(this.barDockControlTop);
            this.BarManagerBackup.DockControls.Add(this.barDockControlBottom);
            this.BarManagerBackup.DockControls.Add(this.barDockControlLeft);
            this.BarManagerBackup.DockControls.Add(this.barDockControlRight);
            this.BarManagerBackup.Form = this;
            this.BarManagerBackup.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TaskActionsBarSubItem,
            this.ExecuteBarButton,
            this.SaveBarButton,
            this.RestBarButton,
            this.DisableBarButton,
            this.CloseWindowBarButton,
            this.HelpBarButton});
            this.BarManagerBackup.MainMenu = this.TopBar;
            this.BarManagerBackup.MaxItemId = 7;
            // 
            // TopBar
            // 
            this.TopBar.BarName = "Main menu";
            this.TopBar.DockCol = 0;
            this.TopBar.DockRow = 0;
            this.TopBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.TopBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.TaskActionsBarSubItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.CloseWindowBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.TopBar.OptionsBar.MultiLine = true;
            this.TopBar.OptionsBar.UseWholeRow = true;
            this.TopBar.Text = "Main menu";
            // 
            // TaskActionsBarSubItem
            // 
            this.TaskActionsBarSubItem.Caption = "Task actions";
            this.TaskActionsBarSubItem.Glyph = Resources.Download;
            this.TaskActionsBarSubItem.Id = 0;
            this.TaskActionsBarSubItem.LargeGlyph = Resources.Download;
            this.TaskActionsBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ExecuteBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.SaveBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RestBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.DisableBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.TaskActionsBarSubItem.Name = "TaskActionsBarSubItem";
            // 
            // ExecuteBarButton
            // 
            this.ExecuteBarButton.Caption = "Execute Backup Task";
            this.ExecuteBarButton.Glyph = Resources.Wand__Magic;
            this.ExecuteBarButton.Id = 1;
            this.ExecuteBarButton.Name = "ExecuteBarButton";
            // 
            // SaveBarButton
            // 
            this.SaveBarButton.Caption = "Save Backup Task";
            this.SaveBarButton.Glyph = Resources.Ruler;
            this.SaveBarButton.Id = 2;
            this.SaveBarButton.Name = "SaveBarButton";
            // 
            // RestBarButton
            // 
            this.RestBarButton.Caption = "Reset Backup Task";
            this.RestBarButton.Glyph = Resources.Bell;
            this.RestBarButton.Id = 3;
            this.RestBarButton.Name = "RestBarButton";
            // 
            // DisableBarButton
            // 
            this.DisableBarButton.Caption = "Disable Backup Task";
            this.DisableBarButton.Glyph = Resources.Delete;
            this.DisableBarButton.Id = 4;
            this.DisableBarButton.Name = "DisableBarButton";
            this.DisableBarButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // CloseWindowBarButton
            // 
            this.CloseWindowBarButton.Caption = "Close window";
            this.CloseWindowBarButton.Glyph = Resources.Door;
            this.CloseWindowBarButton.Id = 5;
            this.CloseWindowBarButton.LargeGlyph = Resources.Door;
            this.CloseWindowBarButton.Name = "CloseWindowBarButton";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlTop.Size = new System.Drawing.Size(664, 40);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 588);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 40);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 548);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(664, 40);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 548);
            // 
            // HelpBarButton
            // 
            this.HelpBarButton.Caption = "Help";
            this.HelpBarButton.Id = 6;
            this.HelpBarButton.Name = "HelpBarButton";
            // 
            // HelpMenu
            // 
            this.HelpMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.HelpBarButton)});
            this.HelpMenu.Manager = this.BarManagerBackup;
            this.HelpMenu.Name = "HelpMenu";
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.LayoutControlSettings);
            this.SettingsTab.Image = Resources.Applications;
            this.SettingsTab.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.Size = new System.Drawing.Size(658, 501);
            this.SettingsTab.Text = "Settings";
            // 
            // LayoutControlSettings
            // 
            this.LayoutControlSettings.Controls.Add(this.SubFolderTextEdit);
            this.LayoutControlSettings.Controls.Add(this.EnabledCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.UploadUsingFtpCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.PasswordProtectCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.ZipNameTextEdit);
            this.LayoutControlSettings.Controls.Add(this.FTPSettingsPanel);
            this.LayoutControlSettings.Controls.Add(this.NameEdit);
            this.LayoutControlSettings.Controls.Add(this.SourcePanel);
            this.LayoutControlSettings.Controls.Add(this.SourceLookupEdit);
            this.LayoutControlSettings.Controls.Add(this.EndpointlookupEdit);
            this.LayoutControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControlSettings.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.LayoutControlSettings.Name = "LayoutControlSettings";
            this.LayoutControlSettings.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(748, 314, 529, 350);
            this.LayoutControlSettings.Root = this.SettingsLayoutControlItem;
            this.LayoutControlSettings.Size = new System.Drawing.Size(658, 501);
            this.LayoutControlSettings.TabIndex = 1;
            this.LayoutControlSettings.Text = "layoutControl1";
            // 
            // SubFolderTextEdit
            // 
            this.SubFolderTextEdit.Location = new System.Drawing.Point(111, 114);
            this.SubFolderTextEdit.MenuManager = this.BarManagerBackup;
            this.SubFolderTextEdit.Name = "SubFolderTextEdit";
            this.SubFolderTextEdit.Size = new System.Drawing.Size(523, 20);
            this.SubFolderTextEdit.StyleController = this.LayoutControlSettings;
            this.SubFolderTextEdit.TabIndex = 22;
            // 
            // EnabledCheckEdit
            // 
            this.EnabledCheckEdit.Location = new System.Drawing.Point(24, 184);
            this.EnabledCheckEdit.MenuManager = this.BarManagerBackup;
            this.EnabledCheckEdit.Name = "EnabledCheckEdit";
            this.EnabledCheckEdit.Properties.Caption = "Enabled";
            this.EnabledCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.EnabledCheckEdit.StyleController = this.LayoutControlSettings;
            this.EnabledCheckEdit.TabIndex = 21;
            // 
            // UploadUsingFtpCheckEdit
            // 
            this.UploadUsingFtpCheckEdit.Location = new System.Drawing.Point(24, 161);
            this.UploadUsingFtpCheckEdit.MenuManager = this.BarManagerBackup;
            this.UploadUsingFtpCheckEdit.Name = "UploadUsingFtpCheckEdit";
            this.UploadUsingFtpCheckEdit.Properties.Caption = "Upload Using FTP";
            this.UploadUsingFtpCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.UploadUsingFtpCheckEdit.StyleController = this.LayoutControlSettings;
            this.UploadUsingFtpCheckEdit.TabIndex = 20;
            this.UploadUsingFtpCheckEdit.CheckedChanged += new System.EventHandler(this.UploadUsingFtpCheckEdit_CheckedChanged);
            // 
            // PasswordProtectCheckEdit
            // 
            this.PasswordProtectCheckEdit.EditValue = true;
            this.PasswordProtectCheckEdit.Location = new System.Drawing.Point(24, 138);
            this.PasswordProtectCheckEdit.MenuManager = this.BarManagerBackup;
            this.PasswordProtectCheckEdit.Name = "PasswordProtectCheckEdit";
            this.PasswordProtectCheckEdit.Properties.Caption = "Password Protect";
            this.PasswordProtectCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.PasswordProtectCheckEdit.StyleController = this.LayoutControlSettings;
            this.PasswordProtectCheckEdit.TabIndex = 19;
            this.PasswordProtectCheckEdit.ToolTip = "If checked uses the default password of the Data Extraction Tool";
            // 
            // ZipNameTextEdit
            // 
            this.ZipNameTextEdit.Location = new System.Drawing.Point(111, 90);
            this.ZipNameTextEdit.MenuManager = this.BarManagerBackup;
            this.ZipNameTextEdit.Name = "ZipNameTextEdit";
            this.ZipNameTextEdit.Size = new System.Drawing.Size(523, 20);
            this.ZipNameTextEdit.StyleController = this.LayoutControlSettings;
            this.ZipNameTextEdit.TabIndex = 18;
            this.ZipNameTextEdit.ToolTip = "You can enter the zip file name without extension here. \r\n{0} = the current date in following format (yyyyMMdd).\r\n{1} = the database name\r\n{2} = the task name\r\n{3} = the batch number";
            // 
            // FTPSettingsPanel
            // 
            this.FTPSettingsPanel.Location = new System.Drawing.Point(24, 399);
            this.FTPSettingsPanel.Name = "FTPSettingsPanel";
            this.FTPSettingsPanel.Size = new System.Drawing.Size(610, 78);
            this.FTPSettingsPanel.TabIndex = 17;
            // 
            // NameEdit
            // 
            this.NameEdit.Location = new System.Drawing.Point(111, 42);
            this.NameEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(523, 20);
            this.NameEdit.StyleController = this.LayoutControlSettings;
            this.NameEdit.TabIndex = 16;
            this.NameEdit.ToolTip = "Name for the Backup Task. ";
            // 
            // SourcePanel
            // 
            this.SourcePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SourcePanel.Location = new System.Drawing.Point(24, 273);
            this.SourcePanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SourcePanel.Name = "SourcePanel";
            this.SourcePanel.Size = new System.Drawing.Size(610, 80);
            this.SourcePanel.TabIndex = 10;
            // 
            // SourceLookupEdit
            // 
            this.SourceLookupEdit.Location = new System.Drawing.Point(111, 249);
            this.SourceLookupEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SourceLookupEdit.Name = "SourceLookupEdit";
            this.SourceLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceLookupEdit.Size = new System.Drawing.Size(523, 20);
            this.SourceLookupEdit.StyleController = this.LayoutControlSettings;
            this.SourceLookupEdit.TabIndex = 8;
            this.SourceLookupEdit.ToolTip = "Select a datasource for the task to use.";
            // 
            // EndpointlookupEdit
            // 
            this.EndpointlookupEdit.Location = new System.Drawing.Point(111, 66);
            this.EndpointlookupEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.EndpointlookupEdit.Name = "EndpointlookupEdit";
            this.EndpointlookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EndpointlookupEdit.Properties.NullText = "Please select an endpoint";
            this.EndpointlookupEdit.Size = new System.Drawing.Size(523, 20);
            this.EndpointlookupEdit.StyleController = this.LayoutControlSettings;
            this.EndpointlookupEdit.TabIndex = 8;
            this.EndpointlookupEdit.ToolTip = "Select a datasource for the task to use.";
            // 
            // SettingsLayoutControlItem
            // 
            this.SettingsLayoutControlItem.CustomizationFormText = "layoutControlGroup1";
            this.SettingsLayoutControlItem.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.SettingsLayoutControlItem.GroupBordersVisible = false;
            this.SettingsLayoutControlItem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.SourceGroup,
            this.GlobalGroup,
            this.FTPSettingsLayoutControlGroup});
            this.SettingsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.SettingsLayoutControlItem.Name = "Root";
            this.SettingsLayoutControlItem.Size = new System.Drawing.Size(658, 501);
            this.SettingsLayoutControlItem.TextVisible = false;
            // 
            // SourceGroup
            // 
            this.SourceGroup.CustomizationFormText = "Source";
            this.SourceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DataSourceLayoutControl,
            this.DataSourceToBackupLayoutControlItem});
            this.SourceGroup.Location = new System.Drawing.Point(0, 207);
            this.SourceGroup.Name = "SourceGroup";
            this.SourceGroup.Size = new System.Drawing.Size(638, 150);
            this.SourceGroup.Text = "Datasource to backup";
            // 
            // DataSourceLayoutControl
            // 
            this.DataSourceLayoutControl.Control = this.SourceLookupEdit;
            this.DataSourceLayoutControl.CustomizationFormText = "Source type :";
            this.DataSourceLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.DataSourceLayoutControl.Name = "DataSourceLayoutControl";
            this.DataSourceLayoutControl.Size = new System.Drawing.Size(614, 24);
            this.DataSourceLayoutControl.Text = "Datasource type:";
            this.DataSourceLayoutControl.TextSize = new System.Drawing.Size(84, 13);
            // 
            // DataSourceToBackupLayoutControlItem
            // 
            this.DataSourceToBackupLayoutControlItem.Control = this.SourcePanel;
            this.DataSourceToBackupLayoutControlItem.CustomizationFormText = "layoutControlItem6";
            this.DataSourceToBackupLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.DataSourceToBackupLayoutControlItem.Name = "DataSourceToBackupLayoutControlItem";
            this.DataSourceToBackupLayoutControlItem.Size = new System.Drawing.Size(614, 84);
            this.DataSourceToBackupLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DataSourceToBackupLayoutControlItem.TextVisible = false;
            // 
            // GlobalGroup
            // 
            this.GlobalGroup.CustomizationFormText = "Global data";
            this.GlobalGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.NameLayoutControlItem,
            this.ZipNameLayoutControlItem,
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.layoutControlItemEnabled,
            this.DataSourceLayoutControl1,
            this.SubFolderLayoutControlItem});
            this.GlobalGroup.Location = new System.Drawing.Point(0, 0);
            this.GlobalGroup.Name = "GlobalGroup";
            this.GlobalGroup.Size = new System.Drawing.Size(638, 207);
            this.GlobalGroup.Text = "Global information";
            // 
            // NameLayoutControlItem
            // 
            this.NameLayoutControlItem.Control = this.NameEdit;
            this.NameLayoutControlItem.CustomizationFormText = "Name :";
            this.NameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.NameLayoutControlItem.Name = "NameLayoutControlItem";
            this.NameLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.NameLayoutControlItem.Text = "Name:";
            this.NameLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // ZipNameLayoutControlItem
            // 
            this.ZipNameLayoutControlItem.Control = this.ZipNameTextEdit;
            this.ZipNameLayoutControlItem.Location = new System.Drawing.Point(0, 48);
            this.ZipNameLayoutControlItem.Name = "ZipNameLayoutControlItem";
            this.ZipNameLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.ZipNameLayoutControlItem.Text = "Zip Name";
            this.ZipNameLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.PasswordProtectCheckEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.UploadUsingFtpCheckEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItemEnabled
            // 
            this.layoutControlItemEnabled.Control = this.EnabledCheckEdit;
            this.layoutControlItemEnabled.Location = new System.Drawing.Point(0, 142);
            this.layoutControlItemEnabled.Name = "layoutControlItemEnabled";
            this.layoutControlItemEnabled.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItemEnabled.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemEnabled.TextVisible = false;
            // 
            // DataSourceLayoutControl1
            // 
            this.DataSourceLayoutControl1.Control = this.EndpointlookupEdit;
            this.DataSourceLayoutControl1.CustomizationFormText = "Source type :";
            this.DataSourceLayoutControl1.Location = new System.Drawing.Point(0, 24);
            this.DataSourceLayoutControl1.Name = "DataSourceLayoutControl1";
            this.DataSourceLayoutControl1.Size = new System.Drawing.Size(614, 24);
            this.DataSourceLayoutControl1.Text = "Endpoint :";
            this.DataSourceLayoutControl1.TextSize = new System.Drawing.Size(84, 13);
            // 
            // SubFolderLayoutControlItem
            // 
            this.SubFolderLayoutControlItem.Control = this.SubFolderTextEdit;
            this.SubFolderLayoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.SubFolderLayoutControlItem.Name = "SubFolderLayoutControlItem";
            this.SubFolderLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.SubFolderLayoutControlItem.Text = "Sub Folder";
            this.SubFolderLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // FTPSettingsLayoutControlGroup
            // 
            this.FTPSettingsLayoutControlGroup.CustomizationFormText = "FTP Settings";
            this.FTPSettingsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.FTPSettingsLayoutControlItem});
            this.FTPSettingsLayoutControlGroup.Location = new System.Drawing.Point(0, 357);
            this.FTPSettingsLayoutControlGroup.Name = "FTPSettingsLayoutControlGroup";
            this.FTPSettingsLayoutControlGroup.Size = new System.Drawing.Size(638, 124);
            this.FTPSettingsLayoutControlGroup.Text = "FTP Settings";
            // 
            // FTPSettingsLayoutControlItem
            // 
            this.FTPSettingsLayoutControlItem.Control = this.FTPSettingsPanel;
            this.FTPSettingsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.FTPSettingsLayoutControlItem.Name = "FTPSettingsLayoutControlItem";
            this.FTPSettingsLayoutControlItem.Size = new System.Drawing.Size(614, 82);
            this.FTPSettingsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.FTPSettingsLayoutControlItem.TextVisible = false;
            // 
            // BackupTaskTabControl
            // 
            this.BackupTaskTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackupTaskTabControl.Location = new System.Drawing.Point(0, 40);
            this.BackupTaskTabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BackupTaskTabControl.Name = "BackupTaskTabControl";
            this.BackupTaskTabControl.SelectedTabPage = this.SettingsTab;
            this.BackupTaskTabControl.Size = new System.Drawing.Size(664, 548);
            this.BackupTaskTabControl.TabIndex = 0;
            this.BackupTaskTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SettingsTab,
            this.LogsTab,
            this.StatusTab,
            this.EmailTab});
            // 
            // LogsTab
            // 
            this.LogsTab.Controls.Add(this.LogPanelControl);
            this.LogsTab.Image = Resources.Clipboard;
            this.LogsTab.Name = "LogsTab";
            this.LogsTab.Size = new System.Drawing.Size(658, 501);
            this.LogsTab.Text = "Logs";
            // 
            // LogPanelControl
            // 
            this.LogPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogPanelControl.Location = new System.Drawing.Point(0, 0);
            this.LogPanelControl.Name = "LogPanelControl";
            this.LogPanelControl.Size = new System.Drawing.Size(658, 501);
            this.LogPanelControl.TabIndex = 0;
            // 
            // StatusTab
            // 
            this.StatusTab.Controls.Add(this.StatusPageLayoutControl);
            this.StatusTab.Image = Resources.Presentation;
            this.StatusTab.Name = "StatusTab";
            this.StatusTab.Size = new System.Drawing.Size(658, 501);
            this.StatusTab.Text = "Status";
            // 
            // StatusPageLayoutControl
            // 
            this.StatusPageLayoutControl.Controls.Add(this.WhiteSpaceStatusPanel);
            this.StatusPageLayoutControl.Controls.Add(this.StatusLabelControl);
            this.StatusPageLayoutControl.Controls.Add(this.CurrentStatusLabelControl);
            this.StatusPageLayoutControl.Controls.Add(this.StatusIconPictureEdit);
            this.StatusPageLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusPageLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.StatusPageLayoutControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.StatusPageLayoutControl.Name = "StatusPageLayoutControl";
            this.StatusPageLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(615, 331, 784, 350);
            this.StatusPageLayoutControl.Root = this.LogRecordsLayout;
            this.StatusPageLayoutControl.Size = new System.Drawing.Size(658, 501);
            this.StatusPageLayoutControl.TabIndex = 1;
            this.StatusPageLayoutControl.Text = "layoutControl1";
            // 
            // WhiteSpaceStatusPanel
            // 
            this.WhiteSpaceStatusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.WhiteSpaceStatusPanel.Location = new System.Drawing.Point(14, 220);
            this.WhiteSpaceStatusPanel.Name = "WhiteSpaceStatusPanel";
            this.WhiteSpaceStatusPanel.Size = new System.Drawing.Size(630, 267);
            this.WhiteSpaceStatusPanel.TabIndex = 15;
            // 
            // StatusLabelControl
            // 
            this.StatusLabelControl.Location = new System.Drawing.Point(14, 32);
            this.StatusLabelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.StatusLabelControl.Name = "StatusLabelControl";
            this.StatusLabelControl.Size = new System.Drawing.Size(38, 13);
            this.StatusLabelControl.StyleController = this.StatusPageLayoutControl;
            this.StatusLabelControl.TabIndex = 13;
            this.StatusLabelControl.Text = "Status :";
            // 
            // CurrentStatusLabelControl
            // 
            this.CurrentStatusLabelControl.Location = new System.Drawing.Point(56, 32);
            this.CurrentStatusLabelControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.CurrentStatusLabelControl.Name = "CurrentStatusLabelControl";
            this.CurrentStatusLabelControl.Size = new System.Drawing.Size(59, 13);
            this.CurrentStatusLabelControl.StyleController = this.StatusPageLayoutControl;
            this.CurrentStatusLabelControl.TabIndex = 0;
            this.CurrentStatusLabelControl.Text = "Not started.";
            // 
            // StatusIconPictureEdit
            // 
            this.StatusIconPictureEdit.EditValue = Resources.Done;
            this.StatusIconPictureEdit.Location = new System.Drawing.Point(14, 49);
            this.StatusIconPictureEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.StatusIconPictureEdit.Name = "StatusIconPictureEdit";
            this.StatusIconPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.StatusIconPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.StatusIconPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusIconPictureEdit.Properties.InitialImage = Resources.Done;
            this.StatusIconPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.StatusIconPictureEdit.Size = new System.Drawing.Size(630, 167);
            this.StatusIconPictureEdit.StyleController = this.StatusPageLayoutControl;
            this.StatusIconPictureEdit.TabIndex = 14;
            // 
            // LogRecordsLayout
            // 
            this.LogRecordsLayout.CustomizationFormText = "LogRecordsLayout";
            this.LogRecordsLayout.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.LogRecordsLayout.GroupBordersVisible = false;
            this.LogRecordsLayout.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.StatusLayoutControlGroup});
            this.LogRecordsLayout.Location = new System.Drawing.Point(0, 0);
            this.LogRecordsLayout.Name = "Root";
            this.LogRecordsLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LogRecordsLayout.Size = new System.Drawing.Size(658, 501);
            this.LogRecordsLayout.TextVisible = false;
            // 
            // StatusLayoutControlGroup
            // 
            this.StatusLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.StatusLabelLayoutControlItem,
            this.StatusLayoutControl,
            this.StatusLayoutControlItem,
            this.WhiteSpacePanelLayoutControlItem});
            this.StatusLayoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.StatusLayoutControlGroup.Name = "StatusLayoutControlGroup";
            this.StatusLayoutControlGroup.Size = new System.Drawing.Size(658, 501);
            this.StatusLayoutControlGroup.Text = "Status of Backup Task";
            // 
            // StatusLabelLayoutControlItem
            // 
            this.StatusLabelLayoutControlItem.Control = this.StatusLabelControl;
            this.StatusLabelLayoutControlItem.CustomizationFormText = "layoutControlItem2";
            this.StatusLabelLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.StatusLabelLayoutControlItem.Name = "StatusLabelLayoutControlItem";
            this.StatusLabelLayoutControlItem.Size = new System.Drawing.Size(42, 17);
            this.StatusLabelLayoutControlItem.Text = "layoutControlItem2";
            this.StatusLabelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.StatusLabelLayoutControlItem.TextVisible = false;
            // 
            // StatusLayoutControl
            // 
            this.StatusLayoutControl.Control = this.CurrentStatusLabelControl;
            this.StatusLayoutControl.CustomizationFormText = "layoutControlItem7";
            this.StatusLayoutControl.Location = new System.Drawing.Point(42, 0);
            this.StatusLayoutControl.Name = "StatusLayoutControl";
            this.StatusLayoutControl.OptionsTableLayoutItem.ColumnIndex = 1;
            this.StatusLayoutControl.Size = new System.Drawing.Size(592, 17);
            this.StatusLayoutControl.Text = "layoutControlItem7";
            this.StatusLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this.StatusLayoutControl.TextVisible = false;
            // 
            // StatusLayoutControlItem
            // 
            this.StatusLayoutControlItem.Control = this.StatusIconPictureEdit;
            this.StatusLayoutControlItem.CustomizationFormText = "layoutControlItem8";
            this.StatusLayoutControlItem.Location = new System.Drawing.Point(0, 17);
            this.StatusLayoutControlItem.Name = "StatusLayoutControlItem";
            this.StatusLayoutControlItem.OptionsTableLayoutItem.RowIndex = 1;
            this.StatusLayoutControlItem.Size = new System.Drawing.Size(634, 171);
            this.StatusLayoutControlItem.Text = "layoutControlItem8";
            this.StatusLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.StatusLayoutControlItem.TextVisible = false;
            // 
            // WhiteSpacePanelLayoutControlItem
            // 
            this.WhiteSpacePanelLayoutControlItem.Control = this.WhiteSpaceStatusPanel;
            this.WhiteSpacePanelLayoutControlItem.Location = new System.Drawing.Point(0, 188);
            this.WhiteSpacePanelLayoutControlItem.Name = "WhiteSpacePanelLayoutControlItem";
            this.WhiteSpacePanelLayoutControlItem.Size = new System.Drawing.Size(634, 271);
            this.WhiteSpacePanelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.WhiteSpacePanelLayoutControlItem.TextVisible = false;
            // 
            // EmailTab
            // 
            this.EmailTab.Controls.Add(this.EmailTemplatePanel);
            this.EmailTab.Image = Resources.Envelope;
            this.EmailTab.Name = "EmailTab";
            this.EmailTab.Size = new System.Drawing.Size(658, 501);
            this.EmailTab.Text = "Email Template";
            // 
            // EmailTemplatePanel
            // 
            this.EmailTemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmailTemplatePanel.Location = new System.Drawing.Point(0, 0);
            this.EmailTemplatePanel.Name = "EmailTemplatePanel";
            this.EmailTemplatePanel.Size = new System.Drawing.Size(658, 501);
            this.EmailTemplatePanel.TabIndex = 0;
            // 
            // BackupTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 588);
            this.Controls.Add(this.BackupTaskTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "BackupTaskView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings for Backup Task";
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).EndInit();
            this.SettingsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).EndInit();
            this.LayoutControlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SubFolderTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UploadUsingFtpCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordProtectCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointlookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZipNameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubFolderLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackupTaskTabControl)).EndInit();
            this.BackupTaskTabControl.ResumeLayout(false);
            this.LogsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LogPanelControl)).EndInit();
            this.StatusTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StatusPageLayoutControl)).EndInit();
            this.StatusPageLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.WhiteSpaceStatusPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusIconPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogRecordsLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLabelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StatusLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WhiteSpacePanelLayoutControlItem)).EndInit();
            this.EmailTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EmailTemplatePanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
