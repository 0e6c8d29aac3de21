namespace DataExtractionTool.View
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.MainMenuBar = new DevExpress.XtraBars.Bar();
            this.TasksBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.NewBackupTaskBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.NewRestoreTaskBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.NewPayrollTaskBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.NewExtractionTaskBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.SettingsBarSubItem = new DevExpress.XtraBars.BarSubItem();
            this.SettingsBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.PollSettingsBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.SyncNowBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.CloseWindowBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.MainTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.BackupTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.RestoreTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.PayrollTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ExtractionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.ConnectionsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EndpointsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.EndpointGridC = new DevExpress.XtraGrid.GridControl();
            this.EndpointsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.EndpointButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.AddEndpointButton = new DevExpress.XtraEditors.SimpleButton();
            this.DeleteEndpointButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).BeginInit();
            this.MainTabControl.SuspendLayout();
            this.EndpointsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointGridC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointButtonPanel)).BeginInit();
            this.EndpointButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainBarManager
            // 
            this.MainBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainMenuBar});
            this.MainBarManager.DockControls.Add(this.barDockControlTop);
            this.MainBarManager.DockControls.Add(this.barDockControlBottom);
            this.MainBarManager.DockControls.Add(this.barDockControlLeft);
            this.MainBarManager.DockControls.Add(this.barDockControlRight);
            this.MainBarManager.Form = this;
            this.MainBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.TasksBarSubItem,
            this.NewBackupTaskBarButton,
            this.NewRestoreTaskBarButton,
            this.NewPayrollTaskBarButton,
            this.NewExtractionTaskBarButton,
            this.SettingsBarSubItem,
            this.SettingsBarButton,
            this.PollSettingsBarButton,
            this.SyncNowBarButton,
            this.CloseWindowBarButton});
            this.MainBarManager.MainMenu = this.MainMenuBar;
            this.MainBarManager.MaxItemId = 10;
            // 
            // MainMenuBar
            // 
            this.MainMenuBar.BarName = "Main menu";
            this.MainMenuBar.DockCol = 0;
            this.MainMenuBar.DockRow = 0;
            this.MainMenuBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainMenuBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.TasksBarSubItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.SettingsBarSubItem, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.SyncNowBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.CloseWindowBarButton, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.MainMenuBar.OptionsBar.MultiLine = true;
            this.MainMenuBar.OptionsBar.UseWholeRow = true;
            this.MainMenuBar.Text = "Main menu";
            // 
            // TasksBarSubItem
            // 
            this.TasksBarSubItem.Caption = "New task";
            this.TasksBarSubItem.Glyph = global::DataExtractionTool.Properties.Resources.Download;
            this.TasksBarSubItem.Id = 0;
            this.TasksBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.NewBackupTaskBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewRestoreTaskBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewPayrollTaskBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewExtractionTaskBarButton)});
            this.TasksBarSubItem.Name = "TasksBarSubItem";
            // 
            // NewBackupTaskBarButton
            // 
            this.NewBackupTaskBarButton.Caption = "Backup task";
            this.NewBackupTaskBarButton.Id = 1;
            this.NewBackupTaskBarButton.Name = "NewBackupTaskBarButton";
            this.NewBackupTaskBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewBackupTask_ItemClick);
            // 
            // NewRestoreTaskBarButton
            // 
            this.NewRestoreTaskBarButton.Caption = "Restore task";
            this.NewRestoreTaskBarButton.Id = 2;
            this.NewRestoreTaskBarButton.Name = "NewRestoreTaskBarButton";
            this.NewRestoreTaskBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewRestoreTask_ItemClick);
            // 
            // NewPayrollTaskBarButton
            // 
            this.NewPayrollTaskBarButton.Caption = "Payroll task";
            this.NewPayrollTaskBarButton.Id = 3;
            this.NewPayrollTaskBarButton.Name = "NewPayrollTaskBarButton";
            this.NewPayrollTaskBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewPayrollTask_ItemClick);
            // 
            // NewExtractionTaskBarButton
            // 
            this.NewExtractionTaskBarButton.Caption = "Extraction task";
            this.NewExtractionTaskBarButton.Id = 4;
            this.NewExtractionTaskBarButton.Name = "NewExtractionTaskBarButton";
            this.NewExtractionTaskBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewExtractionTask_ItemClick);
            // 
            // SettingsBarSubItem
            // 
            this.SettingsBarSubItem.Caption = "Settings";
            this.SettingsBarSubItem.Glyph = global::DataExtractionTool.Properties.Resources.Applications;
            this.SettingsBarSubItem.Id = 5;
            this.SettingsBarSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SettingsBarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.PollSettingsBarButton)});
            this.SettingsBarSubItem.Name = "SettingsBarSubItem";
            // 
            // SettingsBarButton
            // 
            this.SettingsBarButton.Caption = "Settings";
            this.SettingsBarButton.Id = 6;
            this.SettingsBarButton.Name = "SettingsBarButton";
            this.SettingsBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Settings_ItemClick);
            // 
            // PollSettingsBarButton
            // 
            this.PollSettingsBarButton.Caption = "Poll settings";
            this.PollSettingsBarButton.Id = 7;
            this.PollSettingsBarButton.Name = "PollSettingsBarButton";
            this.PollSettingsBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PollSettings_ItemClick);
            // 
            // SyncNowBarButton
            // 
            this.SyncNowBarButton.Caption = "Sync now";
            this.SyncNowBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Bell;
            this.SyncNowBarButton.Id = 8;
            this.SyncNowBarButton.Name = "SyncNowBarButton";
            this.SyncNowBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SyncNow_ItemClick);
            // 
            // CloseWindowBarButton
            // 
            this.CloseWindowBarButton.Caption = "Close";
            this.CloseWindowBarButton.Glyph = global::DataExtractionTool.Properties.Resources.Door;
            this.CloseWindowBarButton.Id = 9;
            this.CloseWindowBarButton.Name = "CloseWindowBarButton";
            this.CloseWindowBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseWindow_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(900, 40);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 560);
            this.barDockControlBottom.Size = new System.Drawing.Size(900, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 40);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 520);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(900, 40);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 520);
            // 
            // MainTabControl
            // 
            this.MainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainTabControl.Location = new System.Drawing.Point(0, 40);
            this.MainTabControl.Name = "MainTabControl";
            this.MainTabControl.Size = new System.Drawing.Size(900, 520);
            this.MainTabControl.TabIndex = 0;
            // 
            // BackupTabPage
            // 
            this.BackupTabPage.Name = "BackupTabPage";
            this.BackupTabPage.Text = "Backup tasks";
            // 
            // RestoreTabPage
            // 
            this.RestoreTabPage.Name = "RestoreTabPage";
            this.RestoreTabPage.Text = "Restore tasks";
            // 
            // PayrollTabPage
            // 
            this.PayrollTabPage.Name = "PayrollTabPage";
            this.PayrollTabPage.Text = "Payroll tasks";
            // 
            // ExtractionTabPage
            // 
            this.ExtractionTabPage.Name = "ExtractionTabPage";
            this.ExtractionTabPage.Text = "Extraction tasks";
            // 
            // ConnectionsTabPage
            // 
            this.ConnectionsTabPage.Name = "ConnectionsTabPage";
            this.ConnectionsTabPage.Text = "Connections";
            // 
            // EndpointsTabPage
            // 
            this.EndpointsTabPage.Controls.Add(this.EndpointGridC);
            this.EndpointsTabPage.Controls.Add(this.EndpointButtonPanel);
            this.EndpointsTabPage.Name = "EndpointsTabPage";
            this.EndpointsTabPage.Text = "Endpoints";
            // 
            // EndpointGridC
            // 
            this.EndpointGridC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndpointGridC.Location = new System.Drawing.Point(0, 40);
            this.EndpointGridC.MainView = this.EndpointsView;
            this.EndpointGridC.Name = "EndpointGridC";
            this.EndpointGridC.Size = new System.Drawing.Size(894, 452);
            this.EndpointGridC.TabIndex = 1;
            this.EndpointGridC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.EndpointsView});
            // 
            // EndpointsView
            // 
            this.EndpointsView.GridControl = this.EndpointGridC;
            this.EndpointsView.Name = "EndpointsView";
            this.EndpointsView.OptionsBehavior.Editable = false;
            this.EndpointsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.EndpointsView_RowClick);
            // 
            // EndpointButtonPanel
            // 
            this.EndpointButtonPanel.Controls.Add(this.AddEndpointButton);
            this.EndpointButtonPanel.Controls.Add(this.DeleteEndpointButton);
            this.EndpointButtonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.EndpointButtonPanel.Location = new System.Drawing.Point(0, 0);
            this.EndpointButtonPanel.Name = "EndpointButtonPanel";
            this.EndpointButtonPanel.Size = new System.Drawing.Size(894, 40);
            this.EndpointButtonPanel.TabIndex = 0;
            // 
            // AddEndpointButton
            // 
            this.AddEndpointButton.Location = new System.Drawing.Point(8, 8);
            this.AddEndpointButton.Name = "AddEndpointButton";
            this.AddEndpointButton.Size = new System.Drawing.Size(110, 24);
            this.AddEndpointButton.TabIndex = 0;
            this.AddEndpointButton.Text = "Add endpoint";
            this.AddEndpointButton.Click += new System.EventHandler(this.AddEndpointButton_Click);
            // 
            // DeleteEndpointButton
            // 
            this.DeleteEndpointButton.Location = new System.Drawing.Point(126, 8);
            this.DeleteEndpointButton.Name = "DeleteEndpointButton";
            this.DeleteEndpointButton.Size = new System.Drawing.Size(110, 24);
            this.DeleteEndpointButton.TabIndex = 1;
            this.DeleteEndpointButton.Text = "Delete endpoint";
            this.DeleteEndpointButton.Click += new System.EventHandler(this.DeleteEndpointButton_Click);
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 560);
            this.Controls.Add(this.MainTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Data Extraction Tool";
            this.Load += new System.EventHandler(this.MainView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTabControl)).EndInit();
            this.MainTabControl.ResumeLayout(false);
            this.EndpointsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EndpointGridC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointButtonPanel)).EndInit();
            this.EndpointButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.BarManager MainBarManager;
        private DevExpress.XtraBars.Bar MainMenuBar;
        private DevExpress.XtraBars.BarSubItem TasksBarSubItem;
        private DevExpress.XtraBars.BarButtonItem NewBackupTaskBarButton;
        private DevExpress.XtraBars.BarButtonItem NewRestoreTaskBarButton;
        private DevExpress.XtraBars.BarButtonItem NewPayrollTaskBarButton;
        private DevExpress.XtraBars.BarButtonItem NewExtractionTaskBarButton;
        private DevExpress.XtraBars.BarSubItem SettingsBarSubItem;
        private DevExpress.XtraBars.BarButtonItem SettingsBarButton;
        private DevExpress.XtraBars.BarButtonItem PollSettingsBarButton;
        private DevExpress.XtraBars.BarButtonItem SyncNowBarButton;
        private DevExpress.XtraBars.BarButtonItem CloseWindowBarButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraTab.XtraTabControl MainTabControl;
        private DevExpress.XtraTab.XtraTabPage BackupTabPage;
        private DevExpress.XtraTab.XtraTabPage RestoreTabPage;
        private DevExpress.XtraTab.XtraTabPage PayrollTabPage;
        private DevExpress.XtraTab.XtraTabPage ExtractionTabPage;
        private DevExpress.XtraTab.XtraTabPage ConnectionsTabPage;
        private DevExpress.XtraTab.XtraTabPage EndpointsTabPage;
        private DevExpress.XtraGrid.GridControl EndpointGridC;
        private DevExpress.XtraGrid.Views.Grid.GridView EndpointsView;
        private DevExpress.XtraEditors.PanelControl EndpointButtonPanel;
        private DevExpress.XtraEditors.SimpleButton AddEndpointButton;
        private DevExpress.XtraEditors.SimpleButton DeleteEndpointButton;
    }
}
