using DataExtractionTool.Properties;

namespace DataExtractionTool.View
{
    partial class ExtractionTaskView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.BarManager BarManagerExtraction;
        private DevExpress.XtraBars.Bar TopBar;
        private DevExpress.XtraBars.BarSubItem TaskActionsBarSubItem;
        private DevExpress.XtraBars.BarButtonItem ExecuteBarButton;
        private DevExpress.XtraBars.BarButtonItem SaveBarButton;
        private DevExpress.XtraBars.BarButtonItem RestBarButton;
        private DevExpress.XtraBars.BarButtonItem CloseWindowBarButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl ExtractionTaskTabControl;
        private DevExpress.XtraTab.XtraTabPage SettingsTab;
        private DevExpress.XtraTab.XtraTabPage QueryTab;
        private DevExpress.XtraTab.XtraTabPage LogsTab;
        private DevExpress.XtraTab.XtraTabPage StatusTab;
        private DevExpress.XtraTab.XtraTabPage EmailTab;
        private DevExpress.XtraLayout.LayoutControl LayoutControlSettings;
        private DevExpress.XtraLayout.LayoutControlGroup SettingsRootGroup;
        private DevExpress.XtraLayout.LayoutControlGroup GlobalGroup;
        private DevExpress.XtraLayout.LayoutControlGroup TransactionGroup;
        private DevExpress.XtraLayout.LayoutControlGroup SourceGroup;
        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.TextEdit SetNameTextEdit;
        private DevExpress.XtraEditors.LookUpEdit EndpointlookupEdit;
        private DevExpress.XtraEditors.TextEdit SubFolderTextEdit;
        private DevExpress.XtraEditors.TextEdit WebRequestLocationTextEdit;
        private DevExpress.XtraEditors.CheckEdit EnabledCheckEdit;
        private DevExpress.XtraEditors.CheckEdit RunDailyCheckEdit;
        private DevExpress.XtraEditors.CheckEdit SyncWithServerCheckEdit;
        private DevExpress.XtraEditors.LookUpEdit TransactionTypeLookUpEdit;
        private DevExpress.XtraEditors.LookUpEdit DataHandlerLookUpEdit;
        private DevExpress.XtraEditors.PanelControl HandlerPanel;
        private DevExpress.XtraEditors.LookUpEdit SourceLookupEdit;
        private DevExpress.XtraEditors.PanelControl SourcePanel;
        private DevExpress.XtraLayout.LayoutControlItem NameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SetNameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem EndpointLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SubFolderLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem WebRequestLocationLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem EnabledLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem RunDailyLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SyncWithServerLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem TransactionTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem DataHandlerLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem HandlerPanelLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SourceTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem SourcePanelLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl QueryLabelControl;
        private DevExpress.XtraEditors.MemoEdit QueryMemoEdit;
        private DevExpress.XtraEditors.LabelControl DateWhereClauseLabelControl;
        private DevExpress.XtraEditors.TextEdit DateWhereClauseTextEdit;
        private DevExpress.XtraEditors.PanelControl QueryButtonsPanel;
        private DevExpress.XtraEditors.SimpleButton ValidateQueryButton;
        private DevExpress.XtraEditors.SimpleButton CheckTypesButton;
        private DevExpress.XtraEditors.LabelControl QueryResultLabelControl;
        private DevExpress.XtraGrid.GridControl QueryResultGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView QueryResultGridView;
        private DevExpress.XtraEditors.PanelControl LogPanelControl;
        private DevExpress.XtraEditors.LabelControl CurrentStatusLabelControl;
        private DevExpress.XtraEditors.PictureEdit StatusIconPictureEdit;
        private DevExpress.XtraEditors.PanelControl EmailTemplatePanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A text row of the settings layout: the item at itemY inside its group, the control to
        /// the right of the caption.
        /// </summary>
        private void PlaceItem(DevExpress.XtraLayout.LayoutControlItem item, System.Windows.Forms.Control control, string text, int groupY, int itemY, int height = 24)
        {
            item.Control = control;
            item.Location = new System.Drawing.Point(0, itemY);
            item.Name = control.Name + "LayoutControlItem";
            item.Size = new System.Drawing.Size(630, height);
            control.Location = new System.Drawing.Point(text == null ? 24 : 147, groupY + 42 + itemY);
            control.Size = new System.Drawing.Size(text == null ? 626 : 503, height - 4);
            if (text == null)
            {
                item.TextSize = new System.Drawing.Size(0, 0);
                item.TextVisible = false;
            }
            else
            {
                item.Text = text;
                item.TextSize = new System.Drawing.Size(120, 13);
            }
            this.LayoutControlSettings.Controls.Add(control);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BarManagerExtraction = new DevExpress.XtraBars.BarManager(this.components);
            this.TopBar = new DevExpress.XtraBars.Bar();
            this.TaskActionsBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.ExecuteBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.SaveBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.RestBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.CloseWindowBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.ExtractionTaskTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.SettingsTab = new DevExpress.XtraTab.XtraTabPage();
            this.QueryTab = new DevExpress.XtraTab.XtraTabPage();
            this.LogsTab = new DevExpress.XtraTab.XtraTabPage();
            this.StatusTab = new DevExpress.XtraTab.XtraTabPage();
            this.EmailTab = new DevExpress.XtraTab.XtraTabPage();
            this.LayoutControlSettings = new DevExpress.XtraLayout.LayoutControl();
            this.SettingsRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.GlobalGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.TransactionGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SourceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.SetNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EndpointlookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.SubFolderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.WebRequestLocationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.RunDailyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SyncWithServerCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.TransactionTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.DataHandlerLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.HandlerPanel = new DevExpress.XtraEditors.PanelControl();
            this.SourceLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.SourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.NameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SetNameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.EndpointLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SubFolderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.WebRequestLocationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.EnabledLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.RunDailyLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SyncWithServerLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.TransactionTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataHandlerLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.HandlerPanelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SourceTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SourcePanelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.QueryLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.QueryMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.DateWhereClauseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.DateWhereClauseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.QueryButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.ValidateQueryButton = new DevExpress.XtraEditors.SimpleButton();
            this.CheckTypesButton = new DevExpress.XtraEditors.SimpleButton();
            this.QueryResultLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.QueryResultGridControl = new DevExpress.XtraGrid.GridControl();
            this.QueryResultGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.LogPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.CurrentStatusLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.StatusIconPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.EmailTemplatePanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerExtraction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtractionTaskTabControl)).BeginInit();
            this.ExtractionTaskTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).BeginInit();
            this.LayoutControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // BarManagerExtraction
            // 
            this.BarManagerExtraction.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.TopBar});
            this.BarManagerExtraction.DockControls.Add(this.barDockControlTop);
            this.BarManagerExtraction.DockControls.Add(this.barDockControlBottom);
            this.BarManagerExtraction.DockControls.Add(this.barDockControlLeft);
            this.BarManagerExtraction.DockControls.Add(this.barDockControlRight);
            this.BarManagerExtraction.Form = this;
            this.BarManagerExtraction.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TaskActionsBarSubItem,
            this.ExecuteBarButton,
            this.SaveBarButton,
            this.RestBarButton,
            this.CloseWindowBarButton});
            this.BarManagerExtraction.MainMenu = this.TopBar;
            this.BarManagerExtraction.MaxItemId = 5;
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
            this.TaskActionsBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ExecuteBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.SaveBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.RestBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.TaskActionsBarSubItem.Name = "TaskActionsBarSubItem";
            // 
            // ExecuteBarButton
            // 
            this.ExecuteBarButton.Caption = "Execute Extraction Task";
            this.ExecuteBarButton.Glyph = Resources.Wand__Magic;
            this.ExecuteBarButton.Id = 1;
            this.ExecuteBarButton.Name = "ExecuteBarButton";
            // 
            // SaveBarButton
            // 
            this.SaveBarButton.Caption = "Save Extraction Task";
            this.SaveBarButton.Glyph = Resources.Ruler;
            this.SaveBarButton.Id = 2;
            this.SaveBarButton.Name = "SaveBarButton";
            // 
            // RestBarButton
            // 
            this.RestBarButton.Caption = "Reset Extraction Task";
            this.RestBarButton.Glyph = Resources.Bell;
            this.RestBarButton.Id = 3;
            this.RestBarButton.Name = "RestBarButton";
            // 
            // CloseWindowBarButton
            // 
            this.CloseWindowBarButton.Caption = "Close window";
            this.CloseWindowBarButton.Glyph = Resources.Door;
            this.CloseWindowBarButton.Id = 4;
            this.CloseWindowBarButton.Name = "CloseWindowBarButton";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(680, 40);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 720);
            this.barDockControlBottom.Size = new System.Drawing.Size(680, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 40);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 680);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(680, 40);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 680);
            // 
            // ExtractionTaskTabControl
            // 
            this.ExtractionTaskTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ExtractionTaskTabControl.Location = new System.Drawing.Point(0, 40);
            this.ExtractionTaskTabControl.Name = "ExtractionTaskTabControl";
            this.ExtractionTaskTabControl.SelectedTabPage = this.SettingsTab;
            this.ExtractionTaskTabControl.Size = new System.Drawing.Size(680, 680);
            this.ExtractionTaskTabControl.TabIndex = 0;
            this.ExtractionTaskTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SettingsTab,
            this.QueryTab,
            this.LogsTab,
            this.StatusTab,
            this.EmailTab});
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.LayoutControlSettings);
            this.SettingsTab.Image = Resources.Applications;
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.Size = new System.Drawing.Size(674, 653);
            this.SettingsTab.Text = "Settings";
            // 
            // LayoutControlSettings
            // 
            this.LayoutControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControlSettings.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlSettings.Name = "LayoutControlSettings";
            this.LayoutControlSettings.Root = this.SettingsRootGroup;
            this.LayoutControlSettings.Size = new System.Drawing.Size(674, 653);
            this.LayoutControlSettings.TabIndex = 0;
            this.LayoutControlSettings.Text = "LayoutControlSettings";
            // 
            // Settings rows (names, then group y, item y)
            // 
            this.NameEdit.Name = "NameEdit";
            this.NameEdit.ToolTip = "Name for the Extraction Task.";
            this.PlaceItem(this.NameLayoutControlItem, this.NameEdit, "Name:", 0, 0);
            this.SetNameTextEdit.Name = "SetNameTextEdit";
            this.SetNameTextEdit.ToolTip = "Name of the data set on the server.";
            this.PlaceItem(this.SetNameLayoutControlItem, this.SetNameTextEdit, "Set name:", 0, 24);
            this.EndpointlookupEdit.Name = "EndpointlookupEdit";
            this.EndpointlookupEdit.Properties.NullText = "Please select an endpoint";
            this.PlaceItem(this.EndpointLayoutControlItem, this.EndpointlookupEdit, "Endpoint:", 0, 48);
            this.SubFolderTextEdit.Name = "SubFolderTextEdit";
            this.PlaceItem(this.SubFolderLayoutControlItem, this.SubFolderTextEdit, "Sub folder:", 0, 72);
            this.WebRequestLocationTextEdit.Name = "WebRequestLocationTextEdit";
            this.WebRequestLocationTextEdit.ToolTip = "Location the server calls after the upload (optional).";
            this.PlaceItem(this.WebRequestLocationLayoutControlItem, this.WebRequestLocationTextEdit, "Web request location:", 0, 96);
            this.EnabledCheckEdit.Name = "EnabledCheckEdit";
            this.EnabledCheckEdit.Properties.Caption = "Enabled";
            this.PlaceItem(this.EnabledLayoutControlItem, this.EnabledCheckEdit, null, 0, 120, 23);
            this.RunDailyCheckEdit.Name = "RunDailyCheckEdit";
            this.RunDailyCheckEdit.Properties.Caption = "Run daily";
            this.PlaceItem(this.RunDailyLayoutControlItem, this.RunDailyCheckEdit, null, 0, 143, 23);
            this.SyncWithServerCheckEdit.Name = "SyncWithServerCheckEdit";
            this.SyncWithServerCheckEdit.Properties.Caption = "Sync query with server";
            this.PlaceItem(this.SyncWithServerLayoutControlItem, this.SyncWithServerCheckEdit, null, 0, 166, 23);
            this.TransactionTypeLookUpEdit.Name = "TransactionTypeLookUpEdit";
            this.PlaceItem(this.TransactionTypeLayoutControlItem, this.TransactionTypeLookUpEdit, "Transaction type:", 231, 0);
            this.DataHandlerLookUpEdit.Name = "DataHandlerLookUpEdit";
            this.DataHandlerLookUpEdit.Properties.NullText = "No data handler for this type";
            this.PlaceItem(this.DataHandlerLayoutControlItem, this.DataHandlerLookUpEdit, "Data handler:", 231, 24);
            this.HandlerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HandlerPanel.Name = "HandlerPanel";
            this.PlaceItem(this.HandlerPanelLayoutControlItem, this.HandlerPanel, null, 231, 48, 104);
            this.SourceLookupEdit.Name = "SourceLookupEdit";
            this.SourceLookupEdit.ToolTip = "Select a datasource for the task to use.";
            this.PlaceItem(this.SourceTypeLayoutControlItem, this.SourceLookupEdit, "Datasource type:", 425, 0);
            this.SourcePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SourcePanel.Name = "SourcePanel";
            this.PlaceItem(this.SourcePanelLayoutControlItem, this.SourcePanel, null, 425, 24, 104);
            // 
            // SettingsRootGroup
            // 
            this.SettingsRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.SettingsRootGroup.GroupBordersVisible = false;
            this.SettingsRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.GlobalGroup,
            this.TransactionGroup,
            this.SourceGroup});
            this.SettingsRootGroup.Location = new System.Drawing.Point(0, 0);
            this.SettingsRootGroup.Name = "Root";
            this.SettingsRootGroup.Size = new System.Drawing.Size(674, 653);
            this.SettingsRootGroup.TextVisible = false;
            // 
            // GlobalGroup
            // 
            this.GlobalGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.NameLayoutControlItem,
            this.SetNameLayoutControlItem,
            this.EndpointLayoutControlItem,
            this.SubFolderLayoutControlItem,
            this.WebRequestLocationLayoutControlItem,
            this.EnabledLayoutControlItem,
            this.RunDailyLayoutControlItem,
            this.SyncWithServerLayoutControlItem});
            this.GlobalGroup.Location = new System.Drawing.Point(0, 0);
            this.GlobalGroup.Name = "GlobalGroup";
            this.GlobalGroup.Size = new System.Drawing.Size(654, 231);
            this.GlobalGroup.Text = "Global information";
            // 
            // TransactionGroup
            // 
            this.TransactionGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.TransactionTypeLayoutControlItem,
            this.DataHandlerLayoutControlItem,
            this.HandlerPanelLayoutControlItem});
            this.TransactionGroup.Location = new System.Drawing.Point(0, 231);
            this.TransactionGroup.Name = "TransactionGroup";
            this.TransactionGroup.Size = new System.Drawing.Size(654, 194);
            this.TransactionGroup.Text = "Transaction";
            // 
            // SourceGroup
            // 
            this.SourceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.SourceTypeLayoutControlItem,
            this.SourcePanelLayoutControlItem});
            this.SourceGroup.Location = new System.Drawing.Point(0, 425);
            this.SourceGroup.Name = "SourceGroup";
            this.SourceGroup.Size = new System.Drawing.Size(654, 170);
            this.SourceGroup.Text = "Datasource";
            // 
            // QueryTab
            // 
            this.QueryTab.Controls.Add(this.QueryResultGridControl);
            this.QueryTab.Controls.Add(this.QueryButtonsPanel);
            this.QueryTab.Controls.Add(this.DateWhereClauseTextEdit);
            this.QueryTab.Controls.Add(this.DateWhereClauseLabelControl);
            this.QueryTab.Controls.Add(this.QueryMemoEdit);
            this.QueryTab.Controls.Add(this.QueryLabelControl);
            this.QueryTab.Image = Resources.sql;
            this.QueryTab.Name = "QueryTab";
            this.QueryTab.Padding = new System.Windows.Forms.Padding(6);
            this.QueryTab.Size = new System.Drawing.Size(674, 653);
            this.QueryTab.Text = "Query";
            // 
            // QueryLabelControl
            // 
            this.QueryLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryLabelControl.Name = "QueryLabelControl";
            this.QueryLabelControl.Text = "Query:";
            // 
            // QueryMemoEdit
            // 
            this.QueryMemoEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryMemoEdit.Name = "QueryMemoEdit";
            this.QueryMemoEdit.Size = new System.Drawing.Size(662, 200);
            this.QueryMemoEdit.TabIndex = 0;
            // 
            // DateWhereClauseLabelControl
            // 
            this.DateWhereClauseLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.DateWhereClauseLabelControl.Name = "DateWhereClauseLabelControl";
            this.DateWhereClauseLabelControl.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.DateWhereClauseLabelControl.Text = "Date where clause (date columns handler; {0} and {1} = date of the last run):";
            // 
            // DateWhereClauseTextEdit
            // 
            this.DateWhereClauseTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.DateWhereClauseTextEdit.Name = "DateWhereClauseTextEdit";
            this.DateWhereClauseTextEdit.TabIndex = 1;
            this.DateWhereClauseTextEdit.ToolTip = "e.g. WHERE Created >= {0} OR Modified >= {1}";
            // 
            // QueryButtonsPanel
            // 
            this.QueryButtonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.QueryButtonsPanel.Controls.Add(this.ValidateQueryButton);
            this.QueryButtonsPanel.Controls.Add(this.CheckTypesButton);
            this.QueryButtonsPanel.Controls.Add(this.QueryResultLabelControl);
            this.QueryButtonsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.QueryButtonsPanel.Name = "QueryButtonsPanel";
            this.QueryButtonsPanel.Size = new System.Drawing.Size(662, 36);
            // 
            // ValidateQueryButton
            // 
            this.ValidateQueryButton.Location = new System.Drawing.Point(0, 6);
            this.ValidateQueryButton.Name = "ValidateQueryButton";
            this.ValidateQueryButton.Size = new System.Drawing.Size(110, 24);
            this.ValidateQueryButton.TabIndex = 2;
            this.ValidateQueryButton.Text = "Validate query";
            this.ValidateQueryButton.Click += new System.EventHandler(this.ValidateQueryButton_Click);
            // 
            // CheckTypesButton
            // 
            this.CheckTypesButton.Location = new System.Drawing.Point(116, 6);
            this.CheckTypesButton.Name = "CheckTypesButton";
            this.CheckTypesButton.Size = new System.Drawing.Size(110, 24);
            this.CheckTypesButton.TabIndex = 3;
            this.CheckTypesButton.Text = "Check types";
            this.CheckTypesButton.Click += new System.EventHandler(this.CheckTypesButton_Click);
            // 
            // QueryResultLabelControl
            // 
            this.QueryResultLabelControl.Location = new System.Drawing.Point(236, 11);
            this.QueryResultLabelControl.Name = "QueryResultLabelControl";
            this.QueryResultLabelControl.Text = "";
            // 
            // QueryResultGridControl
            // 
            this.QueryResultGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QueryResultGridControl.MainView = this.QueryResultGridView;
            this.QueryResultGridControl.Name = "QueryResultGridControl";
            this.QueryResultGridControl.TabIndex = 4;
            this.QueryResultGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.QueryResultGridView});
            // 
            // QueryResultGridView
            // 
            this.QueryResultGridView.GridControl = this.QueryResultGridControl;
            this.QueryResultGridView.Name = "QueryResultGridView";
            this.QueryResultGridView.OptionsBehavior.Editable = false;
            // 
            // LogsTab
            // 
            this.LogsTab.Controls.Add(this.LogPanelControl);
            this.LogsTab.Image = Resources.Clipboard;
            this.LogsTab.Name = "LogsTab";
            this.LogsTab.Size = new System.Drawing.Size(674, 653);
            this.LogsTab.Text = "Logs";
            // 
            // LogPanelControl
            // 
            this.LogPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogPanelControl.Name = "LogPanelControl";
            // 
            // StatusTab
            // 
            this.StatusTab.Controls.Add(this.StatusIconPictureEdit);
            this.StatusTab.Controls.Add(this.CurrentStatusLabelControl);
            this.StatusTab.Image = Resources.Presentation;
            this.StatusTab.Name = "StatusTab";
            this.StatusTab.Padding = new System.Windows.Forms.Padding(12);
            this.StatusTab.Size = new System.Drawing.Size(674, 653);
            this.StatusTab.Text = "Status";
            // 
            // CurrentStatusLabelControl
            // 
            this.CurrentStatusLabelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.CurrentStatusLabelControl.Name = "CurrentStatusLabelControl";
            this.CurrentStatusLabelControl.Text = "Not started.";
            // 
            // StatusIconPictureEdit
            // 
            this.StatusIconPictureEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.StatusIconPictureEdit.Name = "StatusIconPictureEdit";
            this.StatusIconPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusIconPictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.StatusIconPictureEdit.Size = new System.Drawing.Size(650, 170);
            // 
            // EmailTab
            // 
            this.EmailTab.Controls.Add(this.EmailTemplatePanel);
            this.EmailTab.Image = Resources.Envelope;
            this.EmailTab.Name = "EmailTab";
            this.EmailTab.Size = new System.Drawing.Size(674, 653);
            this.EmailTab.Text = "Email Template";
            // 
            // EmailTemplatePanel
            // 
            this.EmailTemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmailTemplatePanel.Name = "EmailTemplatePanel";
            // 
            // ExtractionTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 720);
            this.Controls.Add(this.ExtractionTaskTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ExtractionTaskView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings for Extraction Task";
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerExtraction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExtractionTaskTabControl)).EndInit();
            this.ExtractionTaskTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).EndInit();
            this.LayoutControlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QueryResultGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
