/*
 * Provides the window for editing and running one PayrollTask. The constructor copies the task's
 * fields into the editors, hosts a connection chooser, an email template designer and a log grid,
 * and fills the data source and endpoint lookups. Save and Execute both copy the editors back onto
 * the task with SetValues and only then call CheckValues, because CheckValues inspects the task
 * object, not the editors. Execute subscribes to the task's TaskStatusChanged event so that the
 * Status tab can switch to finished. That event may arrive off the UI thread, so every status
 * update goes through SetStatus, which marshals when needed.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.ViewHelper;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.Properties;
using DataExtractionTool.View.Dialogs;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.Mail;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DataExtractionTool.View.UserControls.UCGrids;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ButtonEdit = DevExpress.XtraEditors.ButtonEdit;
using LayoutControl = DevExpress.XtraLayout.LayoutControl;
using TextEdit = DevExpress.XtraEditors.TextEdit;

#endregion

namespace DataExtractionTool.View
{
    /// <summary>
    /// Passes its settings layout and bar manager to the HelperView base through
    /// registerViewForHelper. It raises OnDoneEdit after a successful save and after an execute
    /// that passes validation.
    /// </summary>
    public class PayrollTaskView : HelperView
    {
        #region GlobalVariables

        /// <summary>
        /// Holds only the connection types whose Name starts with "SQL", as filtered in
        /// FillLookups. ConnectorValueChange turns the selected lookup name back into an attribute
        /// through this list.
        /// </summary>
        private List<ConStringAttribute> listConStringAttribute;
        /// <summary>
        /// A ConnectionChooser docked in SourcePanel. GetConnector reads the chosen connection from
        /// it, and FillLookups and ConnectorValueChange push connection types into it.
        /// </summary>
        private SourceEditor connectionEditor;
        /// <summary>
        /// Never null after the constructor, so the rest of the class dereferences it without
        /// checks. Editor values reach it only through SetValues.
        /// </summary>
        private PayrollTask payrollTask;
        private LogGrid logUC;
        /// <summary>
        /// Edits the task's MailTemplate. CheckValues merges its ValidateTemplate messages into the
        /// error list, and SetValues calls its Save.
        /// </summary>
        private MailTemplateDesignerUC designerUC;

        #endregion
        #region Constructors & Destructors

        /// <summary>
        ///     Constructor for the View.
        /// </summary>
        /// <param name="task">The PayrollTask</param>
        public PayrollTaskView(PayrollTask task = null)
        {
            // A null argument gives a fresh PayrollTask, so the same window serves both creating
            // and editing a task.
            payrollTask = task ?? new PayrollTask();
            InitializeComponent();
            // Must follow InitializeComponent, because the layout control and bar manager passed
            // here are created there.
            registerViewForHelper(LayoutControlSettings, BarManagerPayrollTask);
            // A task that already has a connector opens the chooser preloaded with that connector
            // and its attribute; otherwise the chooser starts empty. Both cases use
            // TaskTypes.Extraction.
            if (payrollTask.Connector != null)
            {
                connectionEditor =
                    new ConnectionChooser(payrollTask.Connector, payrollTask.GetConnectorAttribute(),
                                          TaskTypes.Extraction);
            }
            else
            {
                connectionEditor = new ConnectionChooser(TaskTypes.Extraction);
            }
            connectionEditor.Dock = DockStyle.Fill;
            SourcePanel.Controls.Add(connectionEditor);
            designerUC = new MailTemplateDesignerUC(typeof(PayrollTask), payrollTask.MailTemplate, false, null, false);
            designerUC.Dock = DockStyle.Fill; 
            EmailTemplatePanel.Controls.Add(designerUC); 
            // Runs after connectionEditor exists, because FillLookups calls
            // connectionEditor.UpdateLookUp for each SQL connection type.
            FillLookups();

            AddLogUC();
            BindBarButtons();
            // Runs once at construction. The groups it disables are never re-enabled by this
            // class.
            DisableControls();
            NameEdit.Text = payrollTask.Name;
            FolderButtonEdit.Text = payrollTask.FolderPath;
            SearchPatternTextEdit.Text = payrollTask.SearchPattern;
            SeparatorTextEdit.Text = payrollTask.Separator.ToString();
            EnabledCheckEdit.Checked = payrollTask.Enabled;
            MovePathButtonEdit.Text = payrollTask.MovePath;
            BatchNameTextEdit.Text = payrollTask.BatchName;
            // A blank or whitespace-only date format shows "dd MM yyyy" in the editor. The task
            // keeps its own value until SetValues copies the editor text back.
            DateFormatTextEdit.Text = String.IsNullOrWhiteSpace(payrollTask.DateFormat) ? "dd MM yyyy" : payrollTask.DateFormat;

            // The Status tab reflects IsRunning at open time: true shows "Started!" with the
            // loader image, and false shows "Finished!".
            SetStatusImage(payrollTask.IsRunning);
            // The window stops following the task once it is closed; the task may live on.
            FormClosed += (sender, e) => payrollTask.TaskStatusChanged -= PayrollTask_StatusChanged;
        }

        #endregion

        #region Methods

        //Add the tail ui to the view.
        //The tail is a small embedded log 
        private void AddLogUC()
        {
            // The grid is built for this task instance, so it stays tied to the object this window
            // edits.
            logUC = new LogGrid(payrollTask);
            logUC.Dock = DockStyle.Fill;
            LogPanelControl.Controls.Add(logUC);
        }

        /// <summary>
        ///     Fill the lookups.
        /// </summary>
        private void FillLookups()
        {
            // Each handler whose Name starts with "SQL" is both collected for SourceLookupEdit and
            // pushed into the connection chooser. Other connection types appear in neither.
            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();
            var listOfSQLConString = new List<ConStringAttribute>();
            foreach (var item in settings.ConnectionTypesHandlers)
            {
                if (item.Value.Name.StartsWith("SQL"))
                {
                    listOfSQLConString.Add(item.Value);
                    connectionEditor.UpdateLookUp(item.Value);
                }
            }
            listConStringAttribute = listOfSQLConString;
            var lookupListNames = listConStringAttribute.Select(x => x.Name).ToList();
            SourceLookupEdit.Properties.DataSource = lookupListNames;
            // Every name in the list already starts with "SQL", so this picks the first entry.
            // With no SQL types it gives null and the lookup starts empty.
            var text = lookupListNames.FirstOrDefault(x => x.StartsWith("SQL"));
            SourceLookupEdit.EditValue = text;
            // The handler is attached after the initial EditValue is set, so that first assignment
            // does not run ConnectorValueChange or GetConnector.
            SourceLookupEdit.Properties.EditValueChanged += ConnectorValueChange;


            // Endpoint lookup
            //
            var endpointsList = LocalStorageController.GetInstance().GetListObjects(typeof(Endpoint), null, true, 0).Cast<Endpoint>().ToList();
            // No ValueMember is set, so the lookup's rows are the Endpoint objects themselves,
            // displayed by EndpointName. SetValues reads the selected object back with
            // GetSelectedDataRow.
            this.EndpointlookupEdit.Properties.DataSource = endpointsList;
            this.EndpointlookupEdit.Properties.DisplayMember = "EndpointName";
            EndpointlookupEdit.Properties.ForceInitialize();
            EndpointlookupEdit.Properties.PopulateColumns();
           GridColumnDisplay.ColumnsDisplay(EndpointlookupEdit.Properties.Columns, typeof(Endpoint));

            if (payrollTask.Endpoint != null)
            {
                // Matching is by ID because the task's stored Endpoint is a different instance
                // from those just loaded. If no ID matches, the value is null and nothing is shown
                // as selected.
                var selectedRow = endpointsList.FirstOrDefault(x => x.ID == payrollTask.Endpoint.ID);
                this.EndpointlookupEdit.EditValue = selectedRow;
            }
        }

        /// <summary>
        /// A null connection from the chooser leaves the task as it is. Otherwise the task and the
        /// connection are handed to ConnectorController.getConnectorForConnectionStringType, after
        /// which CheckValues tests payrollTask.Connector.
        /// </summary>
        private void GetConnector()
        {
            ParentConnectionString con = connectionEditor.GetConnector();
            ConnectorController controller = ConnectorController.getInstance();
            if (con != null)
            {
                controller.getConnectorForConnectionStringType(payrollTask, con);
            }
        }
        /// <summary>
        ///     Bind the barbutton to events.
        /// </summary>
        private void BindBarButtons()
        {
            // Only these four bar items get handlers here. DisableBarButton and HelpBarButton are
            // left without one.
            CloseWindowBarButton.ItemClick += CancelButton_Click;

            ExecuteBarButton.ItemClick += ExecuteButton_Click;
            RestBarButton.ItemClick += BarButtonReset_ItemClick;
            SaveBarButton.ItemClick += SaveButton_Click;
        }

        /// <summary>
        ///     Check the values before saving.
        /// </summary>
        /// <returns>True if allowed otherwise false.</returns>
        private bool CheckValues()
        {
            // All failures are gathered before anything is shown, so the user sees every missing
            // field in one error dialog and the method returns false. An empty list returns true
            // with no dialog.
            List<string> messages = new List<string>();
            if (String.IsNullOrWhiteSpace(payrollTask.Name))
            {
                messages.Add("A Name is required!");
            }
            if (String.IsNullOrWhiteSpace(payrollTask.FolderPath))
            {
                messages.Add("A Folder is required!");
            }
            if (payrollTask.Connector == null)
            {
                messages.Add("Please select a Data Source to execute queries on!");
            }
            if (String.IsNullOrWhiteSpace(payrollTask.SearchPattern))
            {
                messages.Add("Search pattern is required");
            }
            if (String.IsNullOrWhiteSpace(payrollTask.MovePath))
            {
                messages.Add("Move path is required!");
            }
            // '\0' is the "no separator" value, because SetValues stores it when the separator
            // editor is empty.
            if (payrollTask.Separator == '\0')
            {
                messages.Add("Separator is required");
            }
            if (payrollTask.Endpoint == null)
            {
                messages.Add("Please select an Endpoint to use!");
            } 
            if (String.IsNullOrWhiteSpace(payrollTask.BatchName))
            {
                messages.Add("Batch name is required!");
            }
            if (String.IsNullOrWhiteSpace(payrollTask.DateFormat))
            {
                messages.Add("A date format is required.");
            }
            // The template designer's own messages count the same as field errors: any message
            // blocks the save.
            messages.AddRange(designerUC.ValidateTemplate()); 
            if (messages.Count > 0)
            {
                Dialog d = new Dialog(TypeMessage.Error, messages);
                d.ShowDialog();
               
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Sett all values that needs to be saved to the PayrollTask.
        /// </summary>
        private void SetValues()
        {
            // Copies every editor onto the task in memory. Nothing is persisted here, so a failed
            // CheckValues afterwards still leaves these values on the task object.
            payrollTask.Name = NameEdit.Text;
            payrollTask.FolderPath = FolderButtonEdit.Text;
            payrollTask.SearchPattern = SearchPatternTextEdit.Text;
            payrollTask.Enabled = EnabledCheckEdit.Checked;

            // EndpointlookupEdit
            // 
            payrollTask.Endpoint = (Endpoint)EndpointlookupEdit.GetSelectedDataRow();
            // Only the first character is used (the editor's MaxLength is 1). For example, ";"
            // becomes ';', and empty text becomes '\0'.
            payrollTask.Separator = String.IsNullOrEmpty(SeparatorTextEdit.Text) ? '\0' : SeparatorTextEdit.Text[0];
            payrollTask.MovePath = MovePathButtonEdit.Text;
            payrollTask.BatchName = BatchNameTextEdit.Text;
            payrollTask.DateFormat = DateFormatTextEdit.Text;
            designerUC.Save();
            // Runs last, so a connection picked in the chooser is applied to the task before
            // CheckValues tests Connector.
            GetConnector();
        }

        /// <summary>
        ///     Sets the status and icon in the status tab thread save.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="image">The image.</param>
        private void SetStatus(string text, Bitmap image)
        {
            // TaskStatusChanged may fire on a worker thread. In that case both controls are
            // updated through a synchronous Invoke on the UI thread; otherwise they are set
            // directly.
            if (CurrentStatusLabelControl.InvokeRequired)
            {
                CurrentStatusLabelControl.Invoke(
                    new MethodInvoker(
                        () =>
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
        ///     Sets the running status image.
        /// </summary>
        /// <param name="running">if set to <c>true</c> when running it will show a image saying it is running. </param>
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

        private void DisableControls()
        {
            // Both conditions are needed. A running task with BatchNumber 0, or a stopped task
            // with any batch number, keeps the Global and Source groups editable.
            if (payrollTask.BatchNumber > 0 && payrollTask.IsRunning)
            {
                GlobalGroup.Enabled = false;
                SourceGroup.Enabled = false;
            }
        }
        #endregion

        #region Events

        /// <summary>
        ///     The event handler when the save button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs" /> instance containing the event data.</param>
        private void SaveButton_Click(object sender, ItemClickEventArgs e)
        {
            // Editor values must be on the task before CheckValues, which reads the task rather
            // than the controls.
            SetValues();

            if (CheckValues())
            {
                payrollTask.Save();
                SimpleMessage message = new SimpleMessage("PayrollTask successfully saved!");
                message.ShowDialog();
                // Only a save that passes validation raises OnDoneEdit. A failed validation leaves
                // the window open with the error dialog.
                OnDoneEdit(new EventArgs());
            }
        }

        /// <summary>
        ///     The event handler when the cancel button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        ///     The event handler when the execute button is clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ExecuteButton_Click(object sender, EventArgs e)
        {
            // This tests the task's current Enabled value before SetValues copies the checkbox.
            // For example, if a task was loaded disabled and the user ticks Enabled and clicks
            // Execute, the click does nothing until the task has been saved or otherwise taken the
            // new value. No message is shown.
            if (!payrollTask.Enabled)
            {
                return;
            }

            SetValues();

            if (CheckValues())
            {
                // The handler is removed before it is added, so executing twice from the same
                // window subscribes it once.
                payrollTask.TaskStatusChanged -= PayrollTask_StatusChanged;
                payrollTask.TaskStatusChanged += PayrollTask_StatusChanged;
                // Execute runs only after validation succeeds. Its result only decides whether the
                // status image is refreshed below.
                var result = TaskController.GetInstance().Execute(payrollTask, true);
                if (result != null)
                {
                    // The status image is only updated when Execute returns a non-null result. It
                    // reflects IsRunning at that moment, and PayrollTask_StatusChanged later
                    // switches it to finished.
                    SetStatusImage(payrollTask.IsRunning);
                }
                // Raised after every validated execute, whatever Execute returned.
                OnDoneEdit(new EventArgs());
            }
        }

        private void BarButtonReset_ItemClick(object sender, ItemClickEventArgs e)
        {
            // No SetValues precedes this, so validation and Reset act on the values already on the
            // task, and unsaved edits in the controls are ignored.
            if (CheckValues())
            {
                payrollTask.Reset();

                SimpleMessage message = new SimpleMessage("PayrollTask successfully reset!");
                message.ShowDialog();
            }   
        }

        /// <summary>
        ///     Connectors the value change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void ConnectorValueChange(object sender, EventArgs e)
        {
            // A cleared lookup gives a null name. If no attribute name matches, UpdateLookUp
            // receives null.
            string name = SourceLookupEdit.EditValue?.ToString();
            // A null name matches nothing because Equals on a non-null Name returns false for
            // null.
            ConStringAttribute att = listConStringAttribute.FirstOrDefault(x => x.Name.Equals(name));
            connectionEditor.UpdateLookUp(att);
            // Re-reads the chooser after it was updated, so the task's connector follows the newly
            // picked source type immediately rather than only at save.
            GetConnector();
        }

        /// <summary>
        ///     Handles the StatusChanged event of the PayrollTask.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void PayrollTask_StatusChanged(object sender, EventArgs e)
        {
            // Every status change is treated as completion and shows "Finished!". The event
            // arguments are not inspected.
            SetStatusImage(false);
        }

        #endregion

        /// <summary>
        /// Shared by FolderButtonEdit and MovePathButtonEdit, whose ButtonClick events are wired to
        /// it in InitializeComponent. A cancelled dialog leaves the text unchanged.
        /// </summary>
        private void FolderButtonEdit_Properties_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog(); 
            if (fbd.ShowDialog() == DialogResult.OK)
            { 
                if (sender != null)
                { 
                    var editor = sender as ButtonEdit;
                    // A trailing separator is appended, so choosing C:\Import gives C:\Import\ on
                    // Windows.
                    editor.Text = fbd.SelectedPath + Path.DirectorySeparatorChar;
                  
                }
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns the bar managers and radial menu created with it, and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This is the manager passed to registerViewForHelper. It owns TopBar and the items that
        /// BindBarButtons wires.
        /// </summary>
        private DevExpress.XtraBars.BarManager BarManagerPayrollTask;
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
        private DevExpress.XtraTab.XtraTabControl PayrollTaskTabControl;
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
        private DevExpress.XtraLayout.LayoutControlItem DataSourceToBackupLayoutControlItem;
        private DevExpress.XtraTab.XtraTabPage EmailTab;
        private DevExpress.XtraEditors.PanelControl EmailTemplatePanel;
        private DevExpress.XtraEditors.CheckEdit EnabledCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEnabled;
        private DevExpress.XtraEditors.LookUpEdit EndpointlookupEdit;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceLayoutControl1;
        private DevExpress.XtraEditors.ButtonEdit FolderButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem FolderLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit SeparatorTextEdit;
        private DevExpress.XtraEditors.TextEdit SearchPatternTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem SearchPatternLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SeparatorLayoutControlItem;
        private DevExpress.XtraEditors.ButtonEdit MovePathButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem MovePathLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit BatchNameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem BatchNameLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit DateFormatTextEdit;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraLayout.LayoutControlItem DateFormatLayoutControlItem;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.TextEdit textEdit2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit3;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
        private DevExpress.XtraEditors.TextEdit textEdit4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit1;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem13;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem14;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.PanelControl panelControl4;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose. A finalizer call (disposing
            // false) skips straight to the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the bars, the Settings, Logs, Status and Email Template tabs, and the settings
        /// layout, and wires both path editors to FolderButtonEdit_Properties_ButtonClick.
        /// BeginInit and SuspendLayout calls at the start are matched by EndInit and ResumeLayout
        /// at the end, so layout runs once after all properties are set.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PayrollTaskView));
            this.BarManagerPayrollTask = new DevExpress.XtraBars.BarManager(this.components);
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
            this.BatchNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.MovePathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.SeparatorTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SearchPatternTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FolderButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.EnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.SourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.SourceLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.EndpointlookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.DateFormatTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.SettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SourceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DataSourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataSourceToBackupLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.GlobalGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.NameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEnabled = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataSourceLayoutControl1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.FolderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SearchPatternLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SeparatorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.MovePathLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.BatchNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DateFormatLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.PayrollTaskTabControl = new DevExpress.XtraTab.XtraTabControl();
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
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.textEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.textEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.buttonEdit2 = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.textEdit4 = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lookUpEdit1 = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEdit2 = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup4 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerPayrollTask)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).BeginInit();
            this.SettingsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).BeginInit();
            this.LayoutControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BatchNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MovePathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPatternTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointlookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateFormatTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPatternLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MovePathLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatchNameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateFormatLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollTaskTabControl)).BeginInit();
            this.PayrollTaskTabControl.SuspendLayout();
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
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.SuspendLayout();
            // 
            // BarManagerPayrollTask
            // 
            this.BarManagerPayrollTask.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.TopBar});
            this.BarManagerPayrollTask.DockControls.Add(this.barDockControlTop);
            this.BarManagerPayrollTask.DockControls.Add(this.barDockControlBottom);
            this.BarManagerPayrollTask.DockControls.Add(this.barDockControlLeft);
            this.BarManagerPayrollTask.DockControls.Add(this.barDockControlRight);
            this.BarManagerPayrollTask.Form = this;
            this.BarManagerPayrollTask.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TaskActionsBarSubItem,
            this.ExecuteBarButton,
            this.SaveBarButton,
            this.RestBarButton,
            this.DisableBarButton,
            this.CloseWindowBarButton,
            this.HelpBarButton});
            this.BarManagerPayrollTask.MainMenu = this.TopBar;
            this.BarManagerPayrollTask.MaxItemId = 7;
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
            this.TaskActionsBarSubItem.Glyph = global::DataExtractionTool.Properties.Resources.Download;
            this.TaskActionsBarSubItem.Id = 0;
            this.TaskActionsBarSubItem.LargeGlyph = global::DataExtractionTool.Properties.Resources.Download;
            this.TaskActionsBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ExecuteBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.SaveBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RestBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.DisableBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.TaskActionsBarSubItem.Name = "TaskActionsBarSubItem";
            // 
            // ExecuteBarButton
            // 
            this.ExecuteBarButton.Caption = "Execute Payroll Task";
            this.ExecuteBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Wand__Magic;
            this.ExecuteBarButton.Id = 1;
            this.ExecuteBarButton.Name = "ExecuteBarButton";
            // 
            // SaveBarButton
            // 
            this.SaveBarButton.Caption = "Save Payroll Task";
            this.SaveBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Ruler;
            this.SaveBarButton.Id = 2;
            this.SaveBarButton.Name = "SaveBarButton";
            // 
            // RestBarButton
            // 
            this.RestBarButton.Caption = "Reset Payroll Task";
            this.RestBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Bell;
            this.RestBarButton.Id = 3;
            this.RestBarButton.Name = "RestBarButton";
            // 
            // DisableBarButton
            // 
            this.DisableBarButton.Caption = "Disable Payroll Task";
            this.DisableBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Delete;
            this.DisableBarButton.Id = 4;
            this.DisableBarButton.Name = "DisableBarButton";
            this.DisableBarButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // CloseWindowBarButton
            // 
            this.CloseWindowBarButton.Caption = "Close window";
            this.CloseWindowBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Door;
            this.CloseWindowBarButton.Id = 5;
            this.CloseWindowBarButton.LargeGlyph = global::DataExtractionTool.Properties.Resources.Door;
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
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 486);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 40);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 446);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(664, 40);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 446);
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
            this.HelpMenu.Manager = this.BarManagerPayrollTask;
            this.HelpMenu.Name = "HelpMenu";
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.LayoutControlSettings);
            this.SettingsTab.Image = global::DataExtractionTool.Properties.Resources.Applications;
            this.SettingsTab.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.Size = new System.Drawing.Size(658, 399);
            this.SettingsTab.Text = "Settings";
            // 
            // LayoutControlSettings
            // 
            this.LayoutControlSettings.Controls.Add(this.BatchNameTextEdit);
            this.LayoutControlSettings.Controls.Add(this.MovePathButtonEdit);
            this.LayoutControlSettings.Controls.Add(this.SeparatorTextEdit);
            this.LayoutControlSettings.Controls.Add(this.SearchPatternTextEdit);
            this.LayoutControlSettings.Controls.Add(this.FolderButtonEdit);
            this.LayoutControlSettings.Controls.Add(this.EnabledCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.NameEdit);
            this.LayoutControlSettings.Controls.Add(this.SourcePanel);
            this.LayoutControlSettings.Controls.Add(this.SourceLookupEdit);
            this.LayoutControlSettings.Controls.Add(this.EndpointlookupEdit);
            this.LayoutControlSettings.Controls.Add(this.DateFormatTextEdit);
            this.LayoutControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControlSettings.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.LayoutControlSettings.Name = "LayoutControlSettings";
            this.LayoutControlSettings.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(748, 314, 529, 350);
            this.LayoutControlSettings.Root = this.SettingsLayoutControlItem;
            this.LayoutControlSettings.Size = new System.Drawing.Size(658, 399);
            this.LayoutControlSettings.TabIndex = 1;
            this.LayoutControlSettings.Text = "layoutControl1";
            // 
            // BatchNameTextEdit
            // 
            this.BatchNameTextEdit.Location = new System.Drawing.Point(111, 113);
            this.BatchNameTextEdit.MenuManager = this.BarManagerPayrollTask;
            this.BatchNameTextEdit.Name = "BatchNameTextEdit";
            this.BatchNameTextEdit.Size = new System.Drawing.Size(523, 20);
            this.BatchNameTextEdit.StyleController = this.LayoutControlSettings;
            this.BatchNameTextEdit.TabIndex = 25;
            this.BatchNameTextEdit.ToolTip = "The Journal Batch Description to import the Batch Lines into.";
            // 
            // MovePathButtonEdit
            // 
            this.MovePathButtonEdit.Location = new System.Drawing.Point(111, 233);
            this.MovePathButtonEdit.MenuManager = this.BarManagerPayrollTask;
            this.MovePathButtonEdit.Name = "MovePathButtonEdit";
            this.MovePathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MovePathButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderButtonEdit_Properties_ButtonClick);
            this.MovePathButtonEdit.Size = new System.Drawing.Size(523, 20);
            this.MovePathButtonEdit.StyleController = this.LayoutControlSettings;
            this.MovePathButtonEdit.TabIndex = 5;
            this.MovePathButtonEdit.ToolTip = "The path to move the files to after completing the import.";
            // 
            // SeparatorTextEdit
            // 
            this.SeparatorTextEdit.Location = new System.Drawing.Point(111, 185);
            this.SeparatorTextEdit.MenuManager = this.BarManagerPayrollTask;
            this.SeparatorTextEdit.Name = "SeparatorTextEdit";
            this.SeparatorTextEdit.Properties.MaxLength = 1;
            this.SeparatorTextEdit.Size = new System.Drawing.Size(523, 20);
            this.SeparatorTextEdit.StyleController = this.LayoutControlSettings;
            this.SeparatorTextEdit.TabIndex = 24;
            this.SeparatorTextEdit.ToolTip = "The separator in the file";
            // 
            // SearchPatternTextEdit
            // 
            this.SearchPatternTextEdit.Location = new System.Drawing.Point(111, 161);
            this.SearchPatternTextEdit.MenuManager = this.BarManagerPayrollTask;
            this.SearchPatternTextEdit.Name = "SearchPatternTextEdit";
            this.SearchPatternTextEdit.Size = new System.Drawing.Size(523, 20);
            this.SearchPatternTextEdit.StyleController = this.LayoutControlSettings;
            this.SearchPatternTextEdit.TabIndex = 23;
            this.SearchPatternTextEdit.ToolTip = "The search pattern to find the files.\r\nUse * (asterisk) for: Zero or more characters in that position.\r\nUse ? (question mark) for: Zero or one character in that position";
            // 
            // FolderButtonEdit
            // 
            this.FolderButtonEdit.Location = new System.Drawing.Point(111, 137);
            this.FolderButtonEdit.MenuManager = this.BarManagerPayrollTask;
            this.FolderButtonEdit.Name = "FolderButtonEdit";
            this.FolderButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FolderButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderButtonEdit_Properties_ButtonClick);
            this.FolderButtonEdit.Size = new System.Drawing.Size(523, 20);
            this.FolderButtonEdit.StyleController = this.LayoutControlSettings;
            this.FolderButtonEdit.TabIndex = 22;
            this.FolderButtonEdit.ToolTip = "The folder where to search for files to be imported.\r\n";
            // 
            // EnabledCheckEdit
            // 
            this.EnabledCheckEdit.Location = new System.Drawing.Point(24, 90);
            this.EnabledCheckEdit.MenuManager = this.BarManagerPayrollTask;
            this.EnabledCheckEdit.Name = "EnabledCheckEdit";
            this.EnabledCheckEdit.Properties.Caption = "Enabled";
            this.EnabledCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.EnabledCheckEdit.StyleController = this.LayoutControlSettings;
            this.EnabledCheckEdit.TabIndex = 21;
            // 
            // NameEdit
            // 
            this.NameEdit.Location = new System.Drawing.Point(111, 42);
            this.NameEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.Size = new System.Drawing.Size(523, 20);
            this.NameEdit.StyleController = this.LayoutControlSettings;
            this.NameEdit.TabIndex = 16;
            this.NameEdit.ToolTip = "Name for the Payroll Task. ";
            // 
            // SourcePanel
            // 
            this.SourcePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SourcePanel.Location = new System.Drawing.Point(24, 323);
            this.SourcePanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SourcePanel.Name = "SourcePanel";
            this.SourcePanel.Size = new System.Drawing.Size(610, 52);
            this.SourcePanel.TabIndex = 10;
            // 
            // SourceLookupEdit
            // 
            this.SourceLookupEdit.Location = new System.Drawing.Point(111, 299);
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
            // DateFormatTextEdit
            // 
            this.DateFormatTextEdit.Location = new System.Drawing.Point(111, 209);
            this.DateFormatTextEdit.MenuManager = this.barManager1;
            this.DateFormatTextEdit.Name = "DateFormatTextEdit";
            this.DateFormatTextEdit.Size = new System.Drawing.Size(523, 20);
            this.DateFormatTextEdit.StyleController = this.LayoutControlSettings;
            this.DateFormatTextEdit.TabIndex = 24;
            this.DateFormatTextEdit.ToolTip = "The separator in the file";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem5,
            this.barButtonItem6});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControl1.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 486);
            this.barDockControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControl2.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControl3.Size = new System.Drawing.Size(0, 486);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(664, 0);
            this.barDockControl4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControl4.Size = new System.Drawing.Size(0, 486);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Task actions";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem1, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem2, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem3, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barButtonItem4, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Execute Payroll Task";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Save Payroll Task";
            this.barButtonItem2.Id = 2;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Reset Payroll Task";
            this.barButtonItem3.Id = 3;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Disable Payroll Task";
            this.barButtonItem4.Id = 4;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Close window";
            this.barButtonItem5.Id = 5;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Help";
            this.barButtonItem6.Id = 6;
            this.barButtonItem6.Name = "barButtonItem6";
            // 
            // SettingsLayoutControlItem
            // 
            this.SettingsLayoutControlItem.CustomizationFormText = "layoutControlGroup1";
            this.SettingsLayoutControlItem.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.SettingsLayoutControlItem.GroupBordersVisible = false;
            this.SettingsLayoutControlItem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.SourceGroup,
            this.GlobalGroup});
            this.SettingsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.SettingsLayoutControlItem.Name = "Root";
            this.SettingsLayoutControlItem.Size = new System.Drawing.Size(658, 399);
            this.SettingsLayoutControlItem.TextVisible = false;
            // 
            // SourceGroup
            // 
            this.SourceGroup.CustomizationFormText = "Source";
            this.SourceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DataSourceLayoutControl,
            this.DataSourceToBackupLayoutControlItem});
            this.SourceGroup.Location = new System.Drawing.Point(0, 257);
            this.SourceGroup.Name = "SourceGroup";
            this.SourceGroup.Size = new System.Drawing.Size(638, 122);
            this.SourceGroup.Text = "Datasource to execute queries on";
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
            this.DataSourceToBackupLayoutControlItem.Size = new System.Drawing.Size(614, 56);
            this.DataSourceToBackupLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DataSourceToBackupLayoutControlItem.TextVisible = false;
            // 
            // GlobalGroup
            // 
            this.GlobalGroup.CustomizationFormText = "Global data";
            this.GlobalGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.NameLayoutControlItem,
            this.layoutControlItemEnabled,
            this.DataSourceLayoutControl1,
            this.FolderLayoutControlItem,
            this.SearchPatternLayoutControlItem,
            this.SeparatorLayoutControlItem,
            this.MovePathLayoutControlItem,
            this.BatchNameLayoutControlItem,
            this.DateFormatLayoutControlItem});
            this.GlobalGroup.Location = new System.Drawing.Point(0, 0);
            this.GlobalGroup.Name = "GlobalGroup";
            this.GlobalGroup.Size = new System.Drawing.Size(638, 257);
            this.GlobalGroup.Text = "Global information";
            // 
            // NameLayoutControlItem
            // 
            this.NameLayoutControlItem.Control = this.NameEdit;
            this.NameLayoutControlItem.CustomizationFormText = "Name :";
            this.NameLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.NameLayoutControlItem.Name = "NameLayoutControlItem";
            this.NameLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.NameLayoutControlItem.Text = "Task Name:";
            this.NameLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItemEnabled
            // 
            this.layoutControlItemEnabled.Control = this.EnabledCheckEdit;
            this.layoutControlItemEnabled.Location = new System.Drawing.Point(0, 48);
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
            // FolderLayoutControlItem
            // 
            this.FolderLayoutControlItem.Control = this.FolderButtonEdit;
            this.FolderLayoutControlItem.Location = new System.Drawing.Point(0, 95);
            this.FolderLayoutControlItem.Name = "FolderLayoutControlItem";
            this.FolderLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.FolderLayoutControlItem.Text = "Folder";
            this.FolderLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // SearchPatternLayoutControlItem
            // 
            this.SearchPatternLayoutControlItem.Control = this.SearchPatternTextEdit;
            this.SearchPatternLayoutControlItem.Location = new System.Drawing.Point(0, 119);
            this.SearchPatternLayoutControlItem.Name = "SearchPatternLayoutControlItem";
            this.SearchPatternLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.SearchPatternLayoutControlItem.Text = "Search Pattern";
            this.SearchPatternLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // SeparatorLayoutControlItem
            // 
            this.SeparatorLayoutControlItem.Control = this.SeparatorTextEdit;
            this.SeparatorLayoutControlItem.Location = new System.Drawing.Point(0, 143);
            this.SeparatorLayoutControlItem.Name = "SeparatorLayoutControlItem";
            this.SeparatorLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.SeparatorLayoutControlItem.Text = "Separator";
            this.SeparatorLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // MovePathLayoutControlItem
            // 
            this.MovePathLayoutControlItem.Control = this.MovePathButtonEdit;
            this.MovePathLayoutControlItem.Location = new System.Drawing.Point(0, 191);
            this.MovePathLayoutControlItem.Name = "MovePathLayoutControlItem";
            this.MovePathLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.MovePathLayoutControlItem.Text = "Move Path";
            this.MovePathLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // BatchNameLayoutControlItem
            // 
            this.BatchNameLayoutControlItem.Control = this.BatchNameTextEdit;
            this.BatchNameLayoutControlItem.Location = new System.Drawing.Point(0, 71);
            this.BatchNameLayoutControlItem.Name = "BatchNameLayoutControlItem";
            this.BatchNameLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.BatchNameLayoutControlItem.Text = "Batch Name";
            this.BatchNameLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // DateFormatLayoutControlItem
            // 
            this.DateFormatLayoutControlItem.Control = this.DateFormatTextEdit;
            this.DateFormatLayoutControlItem.CustomizationFormText = "Separator";
            this.DateFormatLayoutControlItem.Location = new System.Drawing.Point(0, 167);
            this.DateFormatLayoutControlItem.Name = "DateFormatLayoutControlItem";
            this.DateFormatLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.DateFormatLayoutControlItem.Text = "Date Format";
            this.DateFormatLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // PayrollTaskTabControl
            // 
            this.PayrollTaskTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PayrollTaskTabControl.Location = new System.Drawing.Point(0, 40);
            this.PayrollTaskTabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.PayrollTaskTabControl.Name = "PayrollTaskTabControl";
            this.PayrollTaskTabControl.SelectedTabPage = this.SettingsTab;
            this.PayrollTaskTabControl.Size = new System.Drawing.Size(664, 446);
            this.PayrollTaskTabControl.TabIndex = 0;
            this.PayrollTaskTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SettingsTab,
            this.LogsTab,
            this.StatusTab,
            this.EmailTab});
            // 
            // LogsTab
            // 
            this.LogsTab.Controls.Add(this.LogPanelControl);
            this.LogsTab.Image = global::DataExtractionTool.Properties.Resources.Clipboard;
            this.LogsTab.Name = "LogsTab";
            this.LogsTab.Size = new System.Drawing.Size(658, 399);
            this.LogsTab.Text = "Logs";
            // 
            // LogPanelControl
            // 
            this.LogPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogPanelControl.Location = new System.Drawing.Point(0, 0);
            this.LogPanelControl.Name = "LogPanelControl";
            this.LogPanelControl.Size = new System.Drawing.Size(658, 399);
            this.LogPanelControl.TabIndex = 0;
            // 
            // StatusTab
            // 
            this.StatusTab.Controls.Add(this.StatusPageLayoutControl);
            this.StatusTab.Image = global::DataExtractionTool.Properties.Resources.Presentation;
            this.StatusTab.Name = "StatusTab";
            this.StatusTab.Size = new System.Drawing.Size(658, 399);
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
            this.StatusPageLayoutControl.Size = new System.Drawing.Size(658, 399);
            this.StatusPageLayoutControl.TabIndex = 1;
            this.StatusPageLayoutControl.Text = "layoutControl1";
            // 
            // WhiteSpaceStatusPanel
            // 
            this.WhiteSpaceStatusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.WhiteSpaceStatusPanel.Location = new System.Drawing.Point(14, 178);
            this.WhiteSpaceStatusPanel.Name = "WhiteSpaceStatusPanel";
            this.WhiteSpaceStatusPanel.Size = new System.Drawing.Size(630, 207);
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
            this.StatusIconPictureEdit.EditValue = global::DataExtractionTool.Properties.Resources.Done;
            this.StatusIconPictureEdit.Location = new System.Drawing.Point(14, 49);
            this.StatusIconPictureEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.StatusIconPictureEdit.Name = "StatusIconPictureEdit";
            this.StatusIconPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.StatusIconPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.StatusIconPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusIconPictureEdit.Properties.InitialImage = global::DataExtractionTool.Properties.Resources.Done;
            this.StatusIconPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.StatusIconPictureEdit.Size = new System.Drawing.Size(630, 125);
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
            this.LogRecordsLayout.Size = new System.Drawing.Size(658, 399);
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
            this.StatusLayoutControlGroup.Size = new System.Drawing.Size(658, 399);
            this.StatusLayoutControlGroup.Text = "Status of Payroll Task";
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
            this.StatusLayoutControlItem.Size = new System.Drawing.Size(634, 129);
            this.StatusLayoutControlItem.Text = "layoutControlItem8";
            this.StatusLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.StatusLayoutControlItem.TextVisible = false;
            // 
            // WhiteSpacePanelLayoutControlItem
            // 
            this.WhiteSpacePanelLayoutControlItem.Control = this.WhiteSpaceStatusPanel;
            this.WhiteSpacePanelLayoutControlItem.Location = new System.Drawing.Point(0, 146);
            this.WhiteSpacePanelLayoutControlItem.Name = "WhiteSpacePanelLayoutControlItem";
            this.WhiteSpacePanelLayoutControlItem.Size = new System.Drawing.Size(634, 211);
            this.WhiteSpacePanelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.WhiteSpacePanelLayoutControlItem.TextVisible = false;
            // 
            // EmailTab
            // 
            this.EmailTab.Controls.Add(this.EmailTemplatePanel);
            this.EmailTab.Image = global::DataExtractionTool.Properties.Resources.Envelope;
            this.EmailTab.Name = "EmailTab";
            this.EmailTab.Size = new System.Drawing.Size(658, 399);
            this.EmailTab.Text = "Email Template";
            // 
            // EmailTemplatePanel
            // 
            this.EmailTemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmailTemplatePanel.Location = new System.Drawing.Point(0, 0);
            this.EmailTemplatePanel.Name = "EmailTemplatePanel";
            this.EmailTemplatePanel.Size = new System.Drawing.Size(658, 399);
            this.EmailTemplatePanel.TabIndex = 0;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 40);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(664, 422);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.layoutControl1);
            this.xtraTabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(658, 394);
            this.xtraTabPage1.Text = "Settings";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.textEdit2);
            this.layoutControl1.Controls.Add(this.buttonEdit1);
            this.layoutControl1.Controls.Add(this.textEdit3);
            this.layoutControl1.Controls.Add(this.buttonEdit2);
            this.layoutControl1.Controls.Add(this.checkEdit1);
            this.layoutControl1.Controls.Add(this.textEdit4);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Controls.Add(this.lookUpEdit1);
            this.layoutControl1.Controls.Add(this.lookUpEdit2);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(748, 314, 529, 350);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControl1.Size = new System.Drawing.Size(658, 394);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // textEdit2
            // 
            this.textEdit2.Location = new System.Drawing.Point(111, 113);
            this.textEdit2.MenuManager = this.barManager1;
            this.textEdit2.Name = "textEdit2";
            this.textEdit2.Size = new System.Drawing.Size(523, 20);
            this.textEdit2.StyleController = this.layoutControl1;
            this.textEdit2.TabIndex = 25;
            this.textEdit2.ToolTip = "The Journal Batch Description to import the Batch Lines into.";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Location = new System.Drawing.Point(111, 185);
            this.buttonEdit1.MenuManager = this.barManager1;
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit1.Size = new System.Drawing.Size(523, 20);
            this.buttonEdit1.StyleController = this.layoutControl1;
            this.buttonEdit1.TabIndex = 5;
            this.buttonEdit1.ToolTip = "The path to move the files to after completing the import.";
            // 
            // textEdit3
            // 
            this.textEdit3.Location = new System.Drawing.Point(111, 161);
            this.textEdit3.MenuManager = this.barManager1;
            this.textEdit3.Name = "textEdit3";
            this.textEdit3.Size = new System.Drawing.Size(523, 20);
            this.textEdit3.StyleController = this.layoutControl1;
            this.textEdit3.TabIndex = 23;
            this.textEdit3.ToolTip = "The search pattern to find the files.\r\nUse * (asterisk) for: Zero or more characters in that position.\r\nUse ? (question mark) for: Zero or one character in that position";
            // 
            // buttonEdit2
            // 
            this.buttonEdit2.Location = new System.Drawing.Point(111, 137);
            this.buttonEdit2.MenuManager = this.barManager1;
            this.buttonEdit2.Name = "buttonEdit2";
            this.buttonEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEdit2.Size = new System.Drawing.Size(523, 20);
            this.buttonEdit2.StyleController = this.layoutControl1;
            this.buttonEdit2.TabIndex = 22;
            this.buttonEdit2.ToolTip = "The folder where to search for files to be imported.\r\n";
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(24, 90);
            this.checkEdit1.MenuManager = this.barManager1;
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "Enabled";
            this.checkEdit1.Size = new System.Drawing.Size(610, 19);
            this.checkEdit1.StyleController = this.layoutControl1;
            this.checkEdit1.TabIndex = 21;
            // 
            // textEdit4
            // 
            this.textEdit4.Location = new System.Drawing.Point(111, 42);
            this.textEdit4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textEdit4.Name = "textEdit4";
            this.textEdit4.Size = new System.Drawing.Size(523, 20);
            this.textEdit4.StyleController = this.layoutControl1;
            this.textEdit4.TabIndex = 16;
            this.textEdit4.ToolTip = "Name for the Payroll Task. ";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Location = new System.Drawing.Point(24, 275);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(610, 95);
            this.panelControl1.TabIndex = 10;
            // 
            // lookUpEdit1
            // 
            this.lookUpEdit1.Location = new System.Drawing.Point(111, 251);
            this.lookUpEdit1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lookUpEdit1.Name = "lookUpEdit1";
            this.lookUpEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit1.Size = new System.Drawing.Size(523, 20);
            this.lookUpEdit1.StyleController = this.layoutControl1;
            this.lookUpEdit1.TabIndex = 8;
            this.lookUpEdit1.ToolTip = "Select a datasource for the task to use.";
            // 
            // lookUpEdit2
            // 
            this.lookUpEdit2.Location = new System.Drawing.Point(111, 66);
            this.lookUpEdit2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lookUpEdit2.Name = "lookUpEdit2";
            this.lookUpEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit2.Properties.NullText = "Please select an endpoint";
            this.lookUpEdit2.Size = new System.Drawing.Size(523, 20);
            this.lookUpEdit2.StyleController = this.layoutControl1;
            this.lookUpEdit2.TabIndex = 8;
            this.lookUpEdit2.ToolTip = "Select a datasource for the task to use.";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup3,
            this.layoutControlGroup4});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Size = new System.Drawing.Size(658, 394);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.CustomizationFormText = "Source";
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup3.Location = new System.Drawing.Point(0, 209);
            this.layoutControlGroup3.Name = "SourceGroup";
            this.layoutControlGroup3.Size = new System.Drawing.Size(638, 165);
            this.layoutControlGroup3.Text = "Datasource to execute queries on";
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.lookUpEdit1;
            this.layoutControlItem1.CustomizationFormText = "Source type :";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "DataSourceLayoutControl";
            this.layoutControlItem1.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem1.Text = "Datasource type:";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl1;
            this.layoutControlItem2.CustomizationFormText = "layoutControlItem6";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem2.Name = "DataSourceToBackupLayoutControlItem";
            this.layoutControlItem2.Size = new System.Drawing.Size(614, 99);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlGroup4
            // 
            this.layoutControlGroup4.CustomizationFormText = "Global data";
            this.layoutControlGroup4.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.layoutControlItem7,
            this.layoutControlItem9,
            this.layoutControlItem10});
            this.layoutControlGroup4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup4.Name = "GlobalGroup";
            this.layoutControlGroup4.Size = new System.Drawing.Size(638, 209);
            this.layoutControlGroup4.Text = "Global information";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.textEdit4;
            this.layoutControlItem3.CustomizationFormText = "Name :";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "NameLayoutControlItem";
            this.layoutControlItem3.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem3.Text = "Task Name:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.checkEdit1;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem4.Name = "layoutControlItemEnabled";
            this.layoutControlItem4.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.lookUpEdit2;
            this.layoutControlItem5.CustomizationFormText = "Source type :";
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItem5.Name = "DataSourceLayoutControl1";
            this.layoutControlItem5.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem5.Text = "Endpoint :";
            this.layoutControlItem5.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.buttonEdit2;
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 95);
            this.layoutControlItem6.Name = "FolderLayoutControlItem";
            this.layoutControlItem6.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem6.Text = "Folder";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.textEdit3;
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem7.Name = "SearchPatternLayoutControlItem";
            this.layoutControlItem7.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem7.Text = "Search Pattern";
            this.layoutControlItem7.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.buttonEdit1;
            this.layoutControlItem9.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItem9.Name = "MovePathLayoutControlItem";
            this.layoutControlItem9.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem9.Text = "Move Path";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.textEdit2;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 71);
            this.layoutControlItem10.Name = "BatchNameLayoutControlItem";
            this.layoutControlItem10.Size = new System.Drawing.Size(614, 24);
            this.layoutControlItem10.Text = "Batch Name";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(84, 13);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.panelControl2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(658, 394);
            this.xtraTabPage2.Text = "Logs";
            // 
            // panelControl2
            // 
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(658, 394);
            this.panelControl2.TabIndex = 0;
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.layoutControl2);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(658, 394);
            this.xtraTabPage3.Text = "Status";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.panelControl3);
            this.layoutControl2.Controls.Add(this.labelControl1);
            this.layoutControl2.Controls.Add(this.labelControl2);
            this.layoutControl2.Controls.Add(this.pictureEdit1);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(615, 331, 784, 350);
            this.layoutControl2.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl2.Root = this.layoutControlGroup5;
            this.layoutControl2.Size = new System.Drawing.Size(658, 394);
            this.layoutControl2.TabIndex = 1;
            this.layoutControl2.Text = "layoutControl1";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Location = new System.Drawing.Point(14, 176);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(630, 204);
            this.panelControl3.TabIndex = 15;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(38, 13);
            this.labelControl1.StyleController = this.layoutControl2;
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "Status :";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(56, 32);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(59, 13);
            this.labelControl2.StyleController = this.layoutControl2;
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Not started.";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(14, 49);
            this.pictureEdit1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(630, 123);
            this.pictureEdit1.StyleController = this.layoutControl2;
            this.pictureEdit1.TabIndex = 14;
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.CustomizationFormText = "LogRecordsLayout";
            this.layoutControlGroup5.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup5.GroupBordersVisible = false;
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup6});
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "Root";
            this.layoutControlGroup5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup5.Size = new System.Drawing.Size(658, 394);
            this.layoutControlGroup5.TextVisible = false;
            // 
            // layoutControlGroup6
            // 
            this.layoutControlGroup6.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem11,
            this.layoutControlItem12,
            this.layoutControlItem13,
            this.layoutControlItem14});
            this.layoutControlGroup6.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup6.Name = "StatusLayoutControlGroup";
            this.layoutControlGroup6.Size = new System.Drawing.Size(658, 394);
            this.layoutControlGroup6.Text = "Status of Payroll Task";
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.labelControl1;
            this.layoutControlItem11.CustomizationFormText = "layoutControlItem2";
            this.layoutControlItem11.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem11.Name = "StatusLabelLayoutControlItem";
            this.layoutControlItem11.Size = new System.Drawing.Size(42, 17);
            this.layoutControlItem11.Text = "layoutControlItem2";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.labelControl2;
            this.layoutControlItem12.CustomizationFormText = "layoutControlItem7";
            this.layoutControlItem12.Location = new System.Drawing.Point(42, 0);
            this.layoutControlItem12.Name = "StatusLayoutControl";
            this.layoutControlItem12.OptionsTableLayoutItem.ColumnIndex = 1;
            this.layoutControlItem12.Size = new System.Drawing.Size(592, 17);
            this.layoutControlItem12.Text = "layoutControlItem7";
            this.layoutControlItem12.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem12.TextVisible = false;
            // 
            // layoutControlItem13
            // 
            this.layoutControlItem13.Control = this.pictureEdit1;
            this.layoutControlItem13.CustomizationFormText = "layoutControlItem8";
            this.layoutControlItem13.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItem13.Name = "StatusLayoutControlItem";
            this.layoutControlItem13.OptionsTableLayoutItem.RowIndex = 1;
            this.layoutControlItem13.Size = new System.Drawing.Size(634, 127);
            this.layoutControlItem13.Text = "layoutControlItem8";
            this.layoutControlItem13.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem13.TextVisible = false;
            // 
            // layoutControlItem14
            // 
            this.layoutControlItem14.Control = this.panelControl3;
            this.layoutControlItem14.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItem14.Name = "WhiteSpacePanelLayoutControlItem";
            this.layoutControlItem14.Size = new System.Drawing.Size(634, 208);
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.panelControl4);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(658, 394);
            this.xtraTabPage4.Text = "Email Template";
            // 
            // panelControl4
            // 
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(658, 394);
            this.panelControl4.TabIndex = 0;
            // 
            // PayrollTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 486);
            this.Controls.Add(this.PayrollTaskTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "PayrollTaskView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings for Payroll Task";
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerPayrollTask)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).EndInit();
            this.SettingsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).EndInit();
            this.LayoutControlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BatchNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MovePathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPatternTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointlookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateFormatTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FolderLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SearchPatternLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SeparatorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MovePathLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BatchNameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateFormatLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollTaskTabControl)).EndInit();
            this.PayrollTaskTabControl.ResumeLayout(false);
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
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
