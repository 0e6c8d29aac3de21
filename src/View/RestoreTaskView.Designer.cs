using DataExtractionTool.View.UserControls.UCGrids;
using System.ComponentModel;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Properties;

namespace DataExtractionTool.View
{
    partial class RestoreTaskView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(RestoreTaskView));
            this.BarManagerRestore = new DevExpress.XtraBars.BarManager(this.components);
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
            this.DownloadFtpCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EndpointLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.FilenameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SubfolderTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FTPSettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.SourcePanel = new DevExpress.XtraEditors.PanelControl();
            this.SourceLookupEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.SettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.SourceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DataSourceLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            this.DataSourceToBackupLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.GlobalGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.NameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.SubfolderLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.FilenameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.EndpointLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.FTPSettingsLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.FTPSettingsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.RestoreTaskTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.QueryTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.QueryPanelControl = new DevExpress.XtraEditors.PanelControl();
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
            this.MailTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EmailTemplatePanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerRestore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).BeginInit();
            this.SettingsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).BeginInit();
            this.LayoutControlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadFtpCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilenameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubfolderTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubfolderLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilenameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreTaskTabControl)).BeginInit();
            this.RestoreTaskTabControl.SuspendLayout();
            this.QueryTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QueryPanelControl)).BeginInit();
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
            this.MailTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EmailTemplatePanel)).BeginInit();
            this.SuspendLayout();
            // 
            // BarManagerRestore
            // 
            this.BarManagerRestore.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.TopBar});
            this.BarManagerRestore.DockControls.Add(this.barDockControlTop);
            this.BarManagerRestore.DockControls.Add(this.barDockControlBottom);
            this.BarManagerRestore.DockControls.Add(this.barDockControlLeft);
            this.BarManagerRestore.DockControls.Add(this.barDockControlRight);
            this.BarManagerRestore.Form = this;
            this.BarManagerRestore.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TaskActionsBarSubItem,
            this.ExecuteBarButton,
            this.SaveBarButton,
            this.RestBarButton,
            this.DisableBarButton,
            this.CloseWindowBarButton,
            this.HelpBarButton});
            this.BarManagerRestore.MainMenu = this.TopBar;
            this.BarManagerRestore.MaxItemId = 7;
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
            this.ExecuteBarButton.Caption = "Execute Restore Task";
            this.ExecuteBarButton.Glyph = Resources.Wand__Magic;
            this.ExecuteBarButton.Id = 1;
            this.ExecuteBarButton.Name = "ExecuteBarButton";
            // 
            // SaveBarButton
            // 
            this.SaveBarButton.Caption = "Save Restore Task";
            this.SaveBarButton.Glyph = Resources.Ruler;
            this.SaveBarButton.Id = 2;
            this.SaveBarButton.Name = "SaveBarButton";
            // 
            // RestBarButton
            // 
            this.RestBarButton.Caption = "Reset Restore Task";
            this.RestBarButton.Glyph = Resources.Bell;
            this.RestBarButton.Id = 3;
            this.RestBarButton.Name = "RestBarButton";
            // 
            // DisableBarButton
            // 
            this.DisableBarButton.Caption = "Disable Restore Task";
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
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 543);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlBottom.Size = new System.Drawing.Size(664, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 40);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 503);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(664, 40);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 503);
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
            this.HelpMenu.Manager = this.BarManagerRestore;
            this.HelpMenu.Name = "HelpMenu";
            // 
            // SettingsTab
            // 
            this.SettingsTab.Controls.Add(this.LayoutControlSettings);
            this.SettingsTab.Image = global::DataExtractionTool.Properties.Resources.Applications;
            this.SettingsTab.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SettingsTab.Name = "SettingsTab";
            this.SettingsTab.Size = new System.Drawing.Size(658, 456);
            this.SettingsTab.Text = "Settings";
            // 
            // LayoutControlSettings
            // 
            this.LayoutControlSettings.Controls.Add(this.DownloadFtpCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.EnabledCheckEdit);
            this.LayoutControlSettings.Controls.Add(this.EndpointLookupEdit);
            this.LayoutControlSettings.Controls.Add(this.FilenameTextEdit);
            this.LayoutControlSettings.Controls.Add(this.SubfolderTextEdit);
            this.LayoutControlSettings.Controls.Add(this.FTPSettingsPanel);
            this.LayoutControlSettings.Controls.Add(this.NameEdit);
            this.LayoutControlSettings.Controls.Add(this.SourcePanel);
            this.LayoutControlSettings.Controls.Add(this.SourceLookupEdit);
            this.LayoutControlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutControlSettings.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.LayoutControlSettings.Name = "LayoutControlSettings";
            this.LayoutControlSettings.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(748, 314, 529, 350);
            this.LayoutControlSettings.Root = this.SettingsLayoutControlItem;
            this.LayoutControlSettings.Size = new System.Drawing.Size(658, 456);
            this.LayoutControlSettings.TabIndex = 1;
            this.LayoutControlSettings.Text = "layoutControl1";
            // 
            // DownloadFtpCheckEdit
            // 
            this.DownloadFtpCheckEdit.Location = new System.Drawing.Point(24, 161);
            this.DownloadFtpCheckEdit.MenuManager = this.BarManagerRestore;
            this.DownloadFtpCheckEdit.Name = "DownloadFtpCheckEdit";
            this.DownloadFtpCheckEdit.Properties.Caption = "Download using FTP";
            this.DownloadFtpCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.DownloadFtpCheckEdit.StyleController = this.LayoutControlSettings;
            this.DownloadFtpCheckEdit.TabIndex = 22;
            this.DownloadFtpCheckEdit.CheckedChanged += new System.EventHandler(this.DownloadFtpCheckEdit_CheckedChanged);
            // 
            // EnabledCheckEdit
            // 
            this.EnabledCheckEdit.Location = new System.Drawing.Point(24, 138);
            this.EnabledCheckEdit.MenuManager = this.BarManagerRestore;
            this.EnabledCheckEdit.Name = "EnabledCheckEdit";
            this.EnabledCheckEdit.Properties.Caption = "Enabled";
            this.EnabledCheckEdit.Size = new System.Drawing.Size(610, 19);
            this.EnabledCheckEdit.StyleController = this.LayoutControlSettings;
            this.EnabledCheckEdit.TabIndex = 21;
            // 
            // EndpointLookupEdit
            // 
            this.EndpointLookupEdit.Location = new System.Drawing.Point(111, 66);
            this.EndpointLookupEdit.MenuManager = this.BarManagerRestore;
            this.EndpointLookupEdit.Name = "EndpointLookupEdit";
            this.EndpointLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.EndpointLookupEdit.Properties.NullText = "Please select an Endpoint";
            this.EndpointLookupEdit.Size = new System.Drawing.Size(523, 20);
            this.EndpointLookupEdit.StyleController = this.LayoutControlSettings;
            this.EndpointLookupEdit.TabIndex = 20;
            // 
            // FilenameTextEdit
            // 
            this.FilenameTextEdit.Location = new System.Drawing.Point(111, 114);
            this.FilenameTextEdit.MenuManager = this.BarManagerRestore;
            this.FilenameTextEdit.Name = "FilenameTextEdit";
            this.FilenameTextEdit.Size = new System.Drawing.Size(523, 20);
            this.FilenameTextEdit.StyleController = this.LayoutControlSettings;
            this.FilenameTextEdit.TabIndex = 19;
            // 
            // SubfolderTextEdit
            // 
            this.SubfolderTextEdit.Location = new System.Drawing.Point(111, 90);
            this.SubfolderTextEdit.MenuManager = this.BarManagerRestore;
            this.SubfolderTextEdit.Name = "SubfolderTextEdit";
            this.SubfolderTextEdit.Size = new System.Drawing.Size(523, 20);
            this.SubfolderTextEdit.StyleController = this.LayoutControlSettings;
            this.SubfolderTextEdit.TabIndex = 18;
            // 
            // FTPSettingsPanel
            // 
            this.FTPSettingsPanel.Location = new System.Drawing.Point(24, 346);
            this.FTPSettingsPanel.Name = "FTPSettingsPanel";
            this.FTPSettingsPanel.Size = new System.Drawing.Size(610, 86);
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
            this.SourcePanel.Location = new System.Drawing.Point(24, 250);
            this.SourcePanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SourcePanel.Name = "SourcePanel";
            this.SourcePanel.Size = new System.Drawing.Size(610, 50);
            this.SourcePanel.TabIndex = 10;
            // 
            // SourceLookupEdit
            // 
            this.SourceLookupEdit.Location = new System.Drawing.Point(111, 226);
            this.SourceLookupEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SourceLookupEdit.Name = "SourceLookupEdit";
            this.SourceLookupEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceLookupEdit.Size = new System.Drawing.Size(523, 20);
            this.SourceLookupEdit.StyleController = this.LayoutControlSettings;
            this.SourceLookupEdit.TabIndex = 8;
            this.SourceLookupEdit.ToolTip = "Select a datasource for the task to use.";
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
            this.SettingsLayoutControlItem.Name = "SettingsLayoutControlItem";
            this.SettingsLayoutControlItem.Size = new System.Drawing.Size(658, 456);
            this.SettingsLayoutControlItem.TextVisible = false;
            // 
            // SourceGroup
            // 
            this.SourceGroup.CustomizationFormText = "Source";
            this.SourceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DataSourceLayoutControl,
            this.DataSourceToBackupLayoutControlItem});
            this.SourceGroup.Location = new System.Drawing.Point(0, 184);
            this.SourceGroup.Name = "SourceGroup";
            this.SourceGroup.Size = new System.Drawing.Size(638, 120);
            this.SourceGroup.Text = "Datasource to Restore to";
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
            this.DataSourceToBackupLayoutControlItem.Size = new System.Drawing.Size(614, 54);
            this.DataSourceToBackupLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DataSourceToBackupLayoutControlItem.TextVisible = false;
            // 
            // GlobalGroup
            // 
            this.GlobalGroup.CustomizationFormText = "Global data";
            this.GlobalGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.NameLayoutControlItem,
            this.SubfolderLayoutControlItem,
            this.FilenameLayoutControlItem,
            this.EndpointLayoutControlItem,
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.GlobalGroup.Location = new System.Drawing.Point(0, 0);
            this.GlobalGroup.Name = "GlobalGroup";
            this.GlobalGroup.Size = new System.Drawing.Size(638, 184);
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
            // SubfolderLayoutControlItem
            // 
            this.SubfolderLayoutControlItem.Control = this.SubfolderTextEdit;
            this.SubfolderLayoutControlItem.Location = new System.Drawing.Point(0, 48);
            this.SubfolderLayoutControlItem.Name = "SubfolderLayoutControlItem";
            this.SubfolderLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.SubfolderLayoutControlItem.Text = "Subfolder";
            this.SubfolderLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // FilenameLayoutControlItem
            // 
            this.FilenameLayoutControlItem.Control = this.FilenameTextEdit;
            this.FilenameLayoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.FilenameLayoutControlItem.Name = "FilenameLayoutControlItem";
            this.FilenameLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.FilenameLayoutControlItem.Text = "Filename";
            this.FilenameLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // EndpointLayoutControlItem
            // 
            this.EndpointLayoutControlItem.Control = this.EndpointLookupEdit;
            this.EndpointLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.EndpointLayoutControlItem.Name = "EndpointLayoutControlItem";
            this.EndpointLayoutControlItem.Size = new System.Drawing.Size(614, 24);
            this.EndpointLayoutControlItem.Text = "Endpoint";
            this.EndpointLayoutControlItem.TextSize = new System.Drawing.Size(84, 13);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.EnabledCheckEdit;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.DownloadFtpCheckEdit;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(614, 23);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // FTPSettingsLayoutControlGroup
            // 
            this.FTPSettingsLayoutControlGroup.CustomizationFormText = "FTP Settings";
            this.FTPSettingsLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.FTPSettingsLayoutControlItem});
            this.FTPSettingsLayoutControlGroup.Location = new System.Drawing.Point(0, 304);
            this.FTPSettingsLayoutControlGroup.Name = "FTPSettingsLayoutControlGroup";
            this.FTPSettingsLayoutControlGroup.Size = new System.Drawing.Size(638, 132);
            this.FTPSettingsLayoutControlGroup.Text = "FTP Settings";
            // 
            // FTPSettingsLayoutControlItem
            // 
            this.FTPSettingsLayoutControlItem.Control = this.FTPSettingsPanel;
            this.FTPSettingsLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.FTPSettingsLayoutControlItem.Name = "FTPSettingsLayoutControlItem";
            this.FTPSettingsLayoutControlItem.Size = new System.Drawing.Size(614, 90);
            this.FTPSettingsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.FTPSettingsLayoutControlItem.TextVisible = false;
            // 
            // RestoreTaskTabControl
            // 
            this.RestoreTaskTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RestoreTaskTabControl.Location = new System.Drawing.Point(0, 40);
            this.RestoreTaskTabControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RestoreTaskTabControl.Name = "RestoreTaskTabControl";
            this.RestoreTaskTabControl.SelectedTabPage = this.SettingsTab;
            this.RestoreTaskTabControl.Size = new System.Drawing.Size(664, 503);
            this.RestoreTaskTabControl.TabIndex = 0;
            this.RestoreTaskTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.SettingsTab,
            this.QueryTabPage,
            this.LogsTab,
            this.StatusTab,
            this.MailTabPage});
            // 
            // QueryTabPage
            // 
            this.QueryTabPage.Controls.Add(this.QueryPanelControl);
            this.QueryTabPage.Image = global::DataExtractionTool.Properties.Resources.sql;
            this.QueryTabPage.Name = "QueryTabPage";
            this.QueryTabPage.Size = new System.Drawing.Size(658, 456);
            this.QueryTabPage.Text = "Query";
            // 
            // QueryPanelControl
            // 
            this.QueryPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QueryPanelControl.Location = new System.Drawing.Point(0, 0);
            this.QueryPanelControl.Name = "QueryPanelControl";
            this.QueryPanelControl.Size = new System.Drawing.Size(658, 456);
            this.QueryPanelControl.TabIndex = 0;
            // 
            // LogsTab
            // 
            this.LogsTab.Controls.Add(this.LogPanelControl);
            this.LogsTab.Image = global::DataExtractionTool.Properties.Resources.Clipboard;
            this.LogsTab.Name = "LogsTab";
            this.LogsTab.Size = new System.Drawing.Size(658, 456);
            this.LogsTab.Text = "Logs";
            // 
            // LogPanelControl
            // 
            this.LogPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LogPanelControl.Location = new System.Drawing.Point(0, 0);
            this.LogPanelControl.Name = "LogPanelControl";
            this.LogPanelControl.Size = new System.Drawing.Size(658, 456);
            this.LogPanelControl.TabIndex = 0;
            // 
            // StatusTab
            // 
            this.StatusTab.Controls.Add(this.StatusPageLayoutControl);
            this.StatusTab.Image = global::DataExtractionTool.Properties.Resources.Presentation;
            this.StatusTab.Name = "StatusTab";
            this.StatusTab.Size = new System.Drawing.Size(658, 456);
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
            this.StatusPageLayoutControl.Size = new System.Drawing.Size(658, 456);
            this.StatusPageLayoutControl.TabIndex = 1;
            this.StatusPageLayoutControl.Text = "layoutControl1";
            // 
            // WhiteSpaceStatusPanel
            // 
            this.WhiteSpaceStatusPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.WhiteSpaceStatusPanel.Location = new System.Drawing.Point(14, 202);
            this.WhiteSpaceStatusPanel.Name = "WhiteSpaceStatusPanel";
            this.WhiteSpaceStatusPanel.Size = new System.Drawing.Size(630, 240);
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
            this.StatusIconPictureEdit.Size = new System.Drawing.Size(630, 149);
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
            this.LogRecordsLayout.Size = new System.Drawing.Size(658, 456);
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
            this.StatusLayoutControlGroup.Size = new System.Drawing.Size(658, 456);
            this.StatusLayoutControlGroup.Text = "Status of Restore Task";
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
            this.StatusLayoutControlItem.Size = new System.Drawing.Size(634, 153);
            this.StatusLayoutControlItem.Text = "layoutControlItem8";
            this.StatusLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.StatusLayoutControlItem.TextVisible = false;
            // 
            // WhiteSpacePanelLayoutControlItem
            // 
            this.WhiteSpacePanelLayoutControlItem.Control = this.WhiteSpaceStatusPanel;
            this.WhiteSpacePanelLayoutControlItem.Location = new System.Drawing.Point(0, 170);
            this.WhiteSpacePanelLayoutControlItem.Name = "WhiteSpacePanelLayoutControlItem";
            this.WhiteSpacePanelLayoutControlItem.Size = new System.Drawing.Size(634, 244);
            this.WhiteSpacePanelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.WhiteSpacePanelLayoutControlItem.TextVisible = false;
            // 
            // MailTabPage
            // 
            this.MailTabPage.Controls.Add(this.EmailTemplatePanel);
            this.MailTabPage.Image = global::DataExtractionTool.Properties.Resources.Envelope;
            this.MailTabPage.Name = "MailTabPage";
            this.MailTabPage.Size = new System.Drawing.Size(658, 456);
            this.MailTabPage.Text = "Email Template";
            // 
            // EmailTemplatePanel
            // 
            this.EmailTemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmailTemplatePanel.Location = new System.Drawing.Point(0, 0);
            this.EmailTemplatePanel.Name = "EmailTemplatePanel";
            this.EmailTemplatePanel.Size = new System.Drawing.Size(658, 456);
            this.EmailTemplatePanel.TabIndex = 0;
            // 
            // RestoreTaskView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(664, 543);
            this.Controls.Add(this.RestoreTaskTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "RestoreTaskView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Settings for Restore Task";
            ((System.ComponentModel.ISupportInitialize)(this.BarManagerRestore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HelpMenu)).EndInit();
            this.SettingsTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlSettings)).EndInit();
            this.LayoutControlSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DownloadFtpCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilenameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubfolderTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceLayoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DataSourceToBackupLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GlobalGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubfolderLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilenameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RestoreTaskTabControl)).EndInit();
            this.RestoreTaskTabControl.ResumeLayout(false);
            this.QueryTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.QueryPanelControl)).EndInit();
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
            this.MailTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EmailTemplatePanel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarManager BarManagerRestore;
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

        private DevExpress.XtraTab.XtraTabControl RestoreTaskTabControl;
        private DevExpress.XtraTab.XtraTabPage SettingsTab;
        private DevExpress.XtraLayout.LayoutControl LayoutControlSettings;
        private DevExpress.XtraEditors.TextEdit NameEdit;
        private DevExpress.XtraEditors.PanelControl SourcePanel;
        private DevExpress.XtraEditors.LookUpEdit SourceLookupEdit;
        private DevExpress.XtraLayout.LayoutControlGroup SettingsLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlGroup SourceGroup;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceLayoutControl;
        private DevExpress.XtraLayout.LayoutControlItem DataSourceToBackupLayoutControlItem;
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
        private DevExpress.XtraEditors.TextEdit FilenameTextEdit;
        private DevExpress.XtraEditors.TextEdit SubfolderTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem SubfolderLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem FilenameLayoutControlItem;
        private DevExpress.XtraEditors.LookUpEdit EndpointLookupEdit;
        private DevExpress.XtraLayout.LayoutControlItem EndpointLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit EnabledCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.CheckEdit DownloadFtpCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraTab.XtraTabPage MailTabPage;
        private DevExpress.XtraEditors.PanelControl EmailTemplatePanel;
        private DevExpress.XtraTab.XtraTabPage QueryTabPage;
        private DevExpress.XtraEditors.PanelControl QueryPanelControl;
    }
}
