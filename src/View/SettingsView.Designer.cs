namespace DataExtractionTool.View
{
    partial class SettingsView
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.GeneralSettingsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.GeneralSettings = new DevExpress.XtraEditors.PanelControl();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.PayrollErrorPathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.CheckEditProxyAuth = new DevExpress.XtraEditors.CheckEdit();
            this.PayrollEnabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.FileBackupPathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.ProxyAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UseProxyCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ExecuteAfterEachOtherCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.TimeBetweenTasksTimeSpanEdit = new DevExpress.XtraEditors.TimeSpanEdit();
            this.DbLogButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.DbDataButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.DownloadPathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.DBBackupPathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.SQLiteFileSelector = new DevExpress.XtraEditors.ButtonEdit();
            this.RetryCountMailSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.TextEditProxyPassword = new DevExpress.XtraEditors.TextEdit();
            this.TextEditProxyUsername = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDownloadPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDatabaseBackup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRetryCountMail = new DevExpress.XtraLayout.LayoutControlItem();
            this.DbDataLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DbLogLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.TimeBetweenTaskLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ExecuteAfterEachOtherLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUseProxy = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.FileBackupPathLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyUsername = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProxyAuth = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPayrollErrorPath = new DevExpress.XtraLayout.LayoutControlItem();
            this.MailSettingsXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.MailSettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.MailTemplateXtraTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.MailTemplatePanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.GeneralSettingsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSettings)).BeginInit();
            this.GeneralSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollErrorPathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditProxyAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollEnabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileBackupPathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProxyAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseProxyCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExecuteAfterEachOtherCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeBetweenTasksTimeSpanEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbDataButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadPathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DBBackupPathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SQLiteFileSelector.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetryCountMailSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyUsername.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDownloadPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabaseBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRetryCountMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbDataLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeBetweenTaskLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExecuteAfterEachOtherLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseProxy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileBackupPathLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPayrollErrorPath)).BeginInit();
            this.MailSettingsXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MailSettingsPanel)).BeginInit();
            this.MailTemplateXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MailTemplatePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.xtraTabControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 22);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(614, 458);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "]";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(12, 12);
            this.xtraTabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.GeneralSettingsXtraTabPage;
            this.xtraTabControl1.Size = new System.Drawing.Size(590, 434);
            this.xtraTabControl1.TabIndex = 4;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.GeneralSettingsXtraTabPage,
            this.MailSettingsXtraTabPage,
            this.MailTemplateXtraTabPage});
            // 
            // GeneralSettingsXtraTabPage
            // 
            this.GeneralSettingsXtraTabPage.Controls.Add(this.GeneralSettings);
            this.GeneralSettingsXtraTabPage.Name = "GeneralSettingsXtraTabPage";
            this.GeneralSettingsXtraTabPage.Size = new System.Drawing.Size(584, 406);
            this.GeneralSettingsXtraTabPage.Text = "General Settings";
            // 
            // GeneralSettings
            // 
            this.GeneralSettings.Controls.Add(this.layoutControl2);
            this.GeneralSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeneralSettings.Location = new System.Drawing.Point(0, 0);
            this.GeneralSettings.Margin = new System.Windows.Forms.Padding(2);
            this.GeneralSettings.Name = "GeneralSettings";
            this.GeneralSettings.Size = new System.Drawing.Size(584, 406);
            this.GeneralSettings.TabIndex = 1;
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.PayrollErrorPathButtonEdit);
            this.layoutControl2.Controls.Add(this.CheckEditProxyAuth);
            this.layoutControl2.Controls.Add(this.PayrollEnabledCheckEdit);
            this.layoutControl2.Controls.Add(this.FileBackupPathButtonEdit);
            this.layoutControl2.Controls.Add(this.ProxyAddressTextEdit);
            this.layoutControl2.Controls.Add(this.UseProxyCheckEdit);
            this.layoutControl2.Controls.Add(this.ExecuteAfterEachOtherCheckEdit);
            this.layoutControl2.Controls.Add(this.TimeBetweenTasksTimeSpanEdit);
            this.layoutControl2.Controls.Add(this.DbLogButtonEdit);
            this.layoutControl2.Controls.Add(this.DbDataButtonEdit);
            this.layoutControl2.Controls.Add(this.DownloadPathButtonEdit);
            this.layoutControl2.Controls.Add(this.DBBackupPathButtonEdit);
            this.layoutControl2.Controls.Add(this.SQLiteFileSelector);
            this.layoutControl2.Controls.Add(this.RetryCountMailSpinEdit);
            this.layoutControl2.Controls.Add(this.TextEditProxyPassword);
            this.layoutControl2.Controls.Add(this.TextEditProxyUsername);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(2, 2);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(580, 402);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // PayrollErrorPathButtonEdit
            // 
            this.PayrollErrorPathButtonEdit.Location = new System.Drawing.Point(168, 368);
            this.PayrollErrorPathButtonEdit.MenuManager = this.barManager1;
            this.PayrollErrorPathButtonEdit.Name = "PayrollErrorPathButtonEdit";
            this.PayrollErrorPathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PayrollErrorPathButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.PayrollErrorPathButtonEdit.StyleController = this.layoutControl2;
            this.PayrollErrorPathButtonEdit.TabIndex = 17;
            this.PayrollErrorPathButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 1;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1)});
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Save";
            this.barButtonItem1.Id = 0;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlTop.Size = new System.Drawing.Size(614, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 480);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlBottom.Size = new System.Drawing.Size(614, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 458);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(614, 22);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 458);
            // 
            // CheckEditProxyAuth
            // 
            this.CheckEditProxyAuth.Enabled = false;
            this.CheckEditProxyAuth.Location = new System.Drawing.Point(12, 274);
            this.CheckEditProxyAuth.MenuManager = this.barManager1;
            this.CheckEditProxyAuth.Name = "CheckEditProxyAuth";
            this.CheckEditProxyAuth.Properties.Caption = "Proxy requires authentication";
            this.CheckEditProxyAuth.Size = new System.Drawing.Size(556, 19);
            this.CheckEditProxyAuth.StyleController = this.layoutControl2;
            this.CheckEditProxyAuth.TabIndex = 16;
            this.CheckEditProxyAuth.CheckedChanged += new System.EventHandler(this.CheckEditProxyAuth_CheckedChanged);
            // 
            // PayrollEnabledCheckEdit
            // 
            this.PayrollEnabledCheckEdit.Location = new System.Drawing.Point(12, 345);
            this.PayrollEnabledCheckEdit.MenuManager = this.barManager1;
            this.PayrollEnabledCheckEdit.Name = "PayrollEnabledCheckEdit";
            this.PayrollEnabledCheckEdit.Properties.Caption = "Payroll Enabled";
            this.PayrollEnabledCheckEdit.Size = new System.Drawing.Size(556, 19);
            this.PayrollEnabledCheckEdit.StyleController = this.layoutControl2;
            this.PayrollEnabledCheckEdit.TabIndex = 15;
            this.PayrollEnabledCheckEdit.CheckedChanged += new System.EventHandler(this.PayrollEnabledCheckEdit_CheckedChanged);
            // 
            // FileBackupPathButtonEdit
            // 
            this.FileBackupPathButtonEdit.Location = new System.Drawing.Point(168, 180);
            this.FileBackupPathButtonEdit.MenuManager = this.barManager1;
            this.FileBackupPathButtonEdit.Name = "FileBackupPathButtonEdit";
            this.FileBackupPathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.FileBackupPathButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.FileBackupPathButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.FileBackupPathButtonEdit.StyleController = this.layoutControl2;
            this.FileBackupPathButtonEdit.TabIndex = 15;
            // 
            // ProxyAddressTextEdit
            // 
            this.ProxyAddressTextEdit.Location = new System.Drawing.Point(168, 250);
            this.ProxyAddressTextEdit.MenuManager = this.barManager1;
            this.ProxyAddressTextEdit.Name = "ProxyAddressTextEdit";
            this.ProxyAddressTextEdit.Size = new System.Drawing.Size(400, 20);
            this.ProxyAddressTextEdit.StyleController = this.layoutControl2;
            this.ProxyAddressTextEdit.TabIndex = 14;
            // 
            // UseProxyCheckEdit
            // 
            this.UseProxyCheckEdit.Location = new System.Drawing.Point(12, 227);
            this.UseProxyCheckEdit.MenuManager = this.barManager1;
            this.UseProxyCheckEdit.Name = "UseProxyCheckEdit";
            this.UseProxyCheckEdit.Properties.Caption = "Use Proxy";
            this.UseProxyCheckEdit.Size = new System.Drawing.Size(556, 19);
            this.UseProxyCheckEdit.StyleController = this.layoutControl2;
            this.UseProxyCheckEdit.TabIndex = 13;
            this.UseProxyCheckEdit.CheckedChanged += new System.EventHandler(this.UseProxyCheckEdit_CheckedChanged);
            // 
            // ExecuteAfterEachOtherCheckEdit
            // 
            this.ExecuteAfterEachOtherCheckEdit.Location = new System.Drawing.Point(12, 204);
            this.ExecuteAfterEachOtherCheckEdit.MenuManager = this.barManager1;
            this.ExecuteAfterEachOtherCheckEdit.Name = "ExecuteAfterEachOtherCheckEdit";
            this.ExecuteAfterEachOtherCheckEdit.Properties.Caption = "Execute all tasks after each other";
            this.ExecuteAfterEachOtherCheckEdit.Size = new System.Drawing.Size(556, 19);
            this.ExecuteAfterEachOtherCheckEdit.StyleController = this.layoutControl2;
            this.ExecuteAfterEachOtherCheckEdit.TabIndex = 12;
            this.ExecuteAfterEachOtherCheckEdit.CheckedChanged += new System.EventHandler(this.ExecuteAfterEachOtherCheckEdit_CheckedChanged);
            // 
            // TimeBetweenTasksTimeSpanEdit
            // 
            this.TimeBetweenTasksTimeSpanEdit.EditValue = System.TimeSpan.Parse("00:00:00");
            this.TimeBetweenTasksTimeSpanEdit.Location = new System.Drawing.Point(168, 156);
            this.TimeBetweenTasksTimeSpanEdit.MenuManager = this.barManager1;
            this.TimeBetweenTasksTimeSpanEdit.Name = "TimeBetweenTasksTimeSpanEdit";
            this.TimeBetweenTasksTimeSpanEdit.Properties.AllowEditDays = false;
            this.TimeBetweenTasksTimeSpanEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TimeBetweenTasksTimeSpanEdit.Properties.Mask.EditMask = "HH:mm:ss";
            this.TimeBetweenTasksTimeSpanEdit.Size = new System.Drawing.Size(400, 20);
            this.TimeBetweenTasksTimeSpanEdit.StyleController = this.layoutControl2;
            this.TimeBetweenTasksTimeSpanEdit.TabIndex = 11;
            // 
            // DbLogButtonEdit
            // 
            this.DbLogButtonEdit.Location = new System.Drawing.Point(168, 132);
            this.DbLogButtonEdit.MenuManager = this.barManager1;
            this.DbLogButtonEdit.Name = "DbLogButtonEdit";
            this.DbLogButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DbLogButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.DbLogButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.DbLogButtonEdit.StyleController = this.layoutControl2;
            this.DbLogButtonEdit.TabIndex = 10;
            // 
            // DbDataButtonEdit
            // 
            this.DbDataButtonEdit.Location = new System.Drawing.Point(168, 108);
            this.DbDataButtonEdit.MenuManager = this.barManager1;
            this.DbDataButtonEdit.Name = "DbDataButtonEdit";
            this.DbDataButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DbDataButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.DbDataButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.DbDataButtonEdit.StyleController = this.layoutControl2;
            this.DbDataButtonEdit.TabIndex = 9;
            // 
            // DownloadPathButtonEdit
            // 
            this.DownloadPathButtonEdit.Location = new System.Drawing.Point(168, 60);
            this.DownloadPathButtonEdit.MenuManager = this.barManager1;
            this.DownloadPathButtonEdit.Name = "DownloadPathButtonEdit";
            this.DownloadPathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DownloadPathButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.DownloadPathButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.DownloadPathButtonEdit.StyleController = this.layoutControl2;
            this.DownloadPathButtonEdit.TabIndex = 6;
            // 
            // DBBackupPathButtonEdit
            // 
            this.DBBackupPathButtonEdit.EditValue = "";
            this.DBBackupPathButtonEdit.Location = new System.Drawing.Point(168, 36);
            this.DBBackupPathButtonEdit.MenuManager = this.barManager1;
            this.DBBackupPathButtonEdit.Name = "DBBackupPathButtonEdit";
            this.DBBackupPathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DBBackupPathButtonEdit.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.DBBackupPathButtonEdit.Size = new System.Drawing.Size(400, 20);
            this.DBBackupPathButtonEdit.StyleController = this.layoutControl2;
            this.DBBackupPathButtonEdit.TabIndex = 5;
            // 
            // SQLiteFileSelector
            // 
            this.SQLiteFileSelector.Location = new System.Drawing.Point(168, 12);
            this.SQLiteFileSelector.MenuManager = this.barManager1;
            this.SQLiteFileSelector.Name = "SQLiteFileSelector";
            this.SQLiteFileSelector.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.SQLiteFileSelector.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBrowserButtonClick);
            this.SQLiteFileSelector.Size = new System.Drawing.Size(400, 20);
            this.SQLiteFileSelector.StyleController = this.layoutControl2;
            this.SQLiteFileSelector.TabIndex = 4;
            // 
            // RetryCountMailSpinEdit
            // 
            this.RetryCountMailSpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RetryCountMailSpinEdit.Location = new System.Drawing.Point(168, 84);
            this.RetryCountMailSpinEdit.MenuManager = this.barManager1;
            this.RetryCountMailSpinEdit.Name = "RetryCountMailSpinEdit";
            this.RetryCountMailSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.RetryCountMailSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.RetryCountMailSpinEdit.Properties.IsFloatValue = false;
            this.RetryCountMailSpinEdit.Properties.Mask.EditMask = "f0";
            this.RetryCountMailSpinEdit.Properties.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.RetryCountMailSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RetryCountMailSpinEdit.Size = new System.Drawing.Size(400, 20);
            this.RetryCountMailSpinEdit.StyleController = this.layoutControl2;
            this.RetryCountMailSpinEdit.TabIndex = 7;
            // 
            // TextEditProxyPassword
            // 
            this.TextEditProxyPassword.Location = new System.Drawing.Point(168, 321);
            this.TextEditProxyPassword.Name = "TextEditProxyPassword";
            this.TextEditProxyPassword.Properties.UseSystemPasswordChar = true;
            this.TextEditProxyPassword.Size = new System.Drawing.Size(400, 20);
            this.TextEditProxyPassword.StyleController = this.layoutControl2;
            this.TextEditProxyPassword.TabIndex = 13;
            // 
            // TextEditProxyUsername
            // 
            this.TextEditProxyUsername.Location = new System.Drawing.Point(168, 297);
            this.TextEditProxyUsername.Name = "TextEditProxyUsername";
            this.TextEditProxyUsername.Size = new System.Drawing.Size(400, 20);
            this.TextEditProxyUsername.StyleController = this.layoutControl2;
            this.TextEditProxyUsername.TabIndex = 12;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem2,
            this.layoutControlItemDownloadPath,
            this.layoutControlItemDatabaseBackup,
            this.layoutControlItemRetryCountMail,
            this.DbDataLayoutControlItem,
            this.DbLogLayoutControlItem,
            this.TimeBetweenTaskLayoutControlItem,
            this.ExecuteAfterEachOtherLayoutControlItem,
            this.layoutControlItemUseProxy,
            this.layoutControlItemProxyAddress,
            this.layoutControlItem3,
            this.FileBackupPathLayoutControlItem,
            this.layoutControlItemProxyUsername,
            this.layoutControlItemProxyPassword,
            this.layoutControlItemProxyAuth,
            this.layoutControlItemPayrollErrorPath});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(580, 402);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.SQLiteFileSelector;
            this.layoutControlItem2.CustomizationFormText = "SQLite create path:";
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItem2.Text = "SQLite create path:";
            this.layoutControlItem2.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemDownloadPath
            // 
            this.layoutControlItemDownloadPath.Control = this.DownloadPathButtonEdit;
            this.layoutControlItemDownloadPath.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemDownloadPath.Name = "layoutControlItemDownloadPath";
            this.layoutControlItemDownloadPath.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemDownloadPath.Text = "Download Path:";
            this.layoutControlItemDownloadPath.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemDatabaseBackup
            // 
            this.layoutControlItemDatabaseBackup.Control = this.DBBackupPathButtonEdit;
            this.layoutControlItemDatabaseBackup.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemDatabaseBackup.Name = "layoutControlItemDatabaseBackup";
            this.layoutControlItemDatabaseBackup.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemDatabaseBackup.Text = "Database Backup Path:";
            this.layoutControlItemDatabaseBackup.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemRetryCountMail
            // 
            this.layoutControlItemRetryCountMail.Control = this.RetryCountMailSpinEdit;
            this.layoutControlItemRetryCountMail.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemRetryCountMail.Name = "layoutControlItemRetryCountMail";
            this.layoutControlItemRetryCountMail.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemRetryCountMail.Text = "Retry Count before Mail:";
            this.layoutControlItemRetryCountMail.TextSize = new System.Drawing.Size(153, 13);
            // 
            // DbDataLayoutControlItem
            // 
            this.DbDataLayoutControlItem.Control = this.DbDataButtonEdit;
            this.DbDataLayoutControlItem.Location = new System.Drawing.Point(0, 96);
            this.DbDataLayoutControlItem.Name = "DbDataLayoutControlItem";
            this.DbDataLayoutControlItem.Size = new System.Drawing.Size(560, 24);
            this.DbDataLayoutControlItem.Text = "Database Data Restore Path:";
            this.DbDataLayoutControlItem.TextSize = new System.Drawing.Size(153, 13);
            // 
            // DbLogLayoutControlItem
            // 
            this.DbLogLayoutControlItem.Control = this.DbLogButtonEdit;
            this.DbLogLayoutControlItem.Location = new System.Drawing.Point(0, 120);
            this.DbLogLayoutControlItem.Name = "DbLogLayoutControlItem";
            this.DbLogLayoutControlItem.Size = new System.Drawing.Size(560, 24);
            this.DbLogLayoutControlItem.Text = "Database Log Restore Path:";
            this.DbLogLayoutControlItem.TextSize = new System.Drawing.Size(153, 13);
            // 
            // TimeBetweenTaskLayoutControlItem
            // 
            this.TimeBetweenTaskLayoutControlItem.Control = this.TimeBetweenTasksTimeSpanEdit;
            this.TimeBetweenTaskLayoutControlItem.Location = new System.Drawing.Point(0, 144);
            this.TimeBetweenTaskLayoutControlItem.Name = "TimeBetweenTaskLayoutControlItem";
            this.TimeBetweenTaskLayoutControlItem.Size = new System.Drawing.Size(560, 24);
            this.TimeBetweenTaskLayoutControlItem.Text = "Time between execution of task";
            this.TimeBetweenTaskLayoutControlItem.TextSize = new System.Drawing.Size(153, 13);
            // 
            // ExecuteAfterEachOtherLayoutControlItem
            // 
            this.ExecuteAfterEachOtherLayoutControlItem.Control = this.ExecuteAfterEachOtherCheckEdit;
            this.ExecuteAfterEachOtherLayoutControlItem.Location = new System.Drawing.Point(0, 192);
            this.ExecuteAfterEachOtherLayoutControlItem.Name = "ExecuteAfterEachOtherLayoutControlItem";
            this.ExecuteAfterEachOtherLayoutControlItem.Size = new System.Drawing.Size(560, 23);
            this.ExecuteAfterEachOtherLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ExecuteAfterEachOtherLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItemUseProxy
            // 
            this.layoutControlItemUseProxy.Control = this.UseProxyCheckEdit;
            this.layoutControlItemUseProxy.Location = new System.Drawing.Point(0, 215);
            this.layoutControlItemUseProxy.Name = "layoutControlItemUseProxy";
            this.layoutControlItemUseProxy.Size = new System.Drawing.Size(560, 23);
            this.layoutControlItemUseProxy.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUseProxy.TextVisible = false;
            // 
            // layoutControlItemProxyAddress
            // 
            this.layoutControlItemProxyAddress.Control = this.ProxyAddressTextEdit;
            this.layoutControlItemProxyAddress.Location = new System.Drawing.Point(0, 238);
            this.layoutControlItemProxyAddress.Name = "layoutControlItemProxyAddress";
            this.layoutControlItemProxyAddress.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemProxyAddress.Text = "Proxy Address";
            this.layoutControlItemProxyAddress.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.PayrollEnabledCheckEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 333);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(560, 23);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // FileBackupPathLayoutControlItem
            // 
            this.FileBackupPathLayoutControlItem.Control = this.FileBackupPathButtonEdit;
            this.FileBackupPathLayoutControlItem.Location = new System.Drawing.Point(0, 168);
            this.FileBackupPathLayoutControlItem.Name = "FileBackupPathLayoutControlItem";
            this.FileBackupPathLayoutControlItem.Size = new System.Drawing.Size(560, 24);
            this.FileBackupPathLayoutControlItem.Text = "File Backup Path";
            this.FileBackupPathLayoutControlItem.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemProxyUsername
            // 
            this.layoutControlItemProxyUsername.Control = this.TextEditProxyUsername;
            this.layoutControlItemProxyUsername.CustomizationFormText = "Proxy Username";
            this.layoutControlItemProxyUsername.Enabled = false;
            this.layoutControlItemProxyUsername.Location = new System.Drawing.Point(0, 285);
            this.layoutControlItemProxyUsername.Name = "layoutControlItemProxyUsername";
            this.layoutControlItemProxyUsername.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemProxyUsername.Text = "Proxy Username";
            this.layoutControlItemProxyUsername.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemProxyPassword
            // 
            this.layoutControlItemProxyPassword.Control = this.TextEditProxyPassword;
            this.layoutControlItemProxyPassword.CustomizationFormText = "Proxy Password";
            this.layoutControlItemProxyPassword.Enabled = false;
            this.layoutControlItemProxyPassword.Location = new System.Drawing.Point(0, 309);
            this.layoutControlItemProxyPassword.Name = "layoutControlItemProxyPassword";
            this.layoutControlItemProxyPassword.Size = new System.Drawing.Size(560, 24);
            this.layoutControlItemProxyPassword.Text = "Proxy Password";
            this.layoutControlItemProxyPassword.TextSize = new System.Drawing.Size(153, 13);
            // 
            // layoutControlItemProxyAuth
            // 
            this.layoutControlItemProxyAuth.Control = this.CheckEditProxyAuth;
            this.layoutControlItemProxyAuth.Location = new System.Drawing.Point(0, 262);
            this.layoutControlItemProxyAuth.Name = "layoutControlItemProxyAuth";
            this.layoutControlItemProxyAuth.Size = new System.Drawing.Size(560, 23);
            this.layoutControlItemProxyAuth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProxyAuth.TextVisible = false;
            // 
            // layoutControlItemPayrollErrorPath
            // 
            this.layoutControlItemPayrollErrorPath.Control = this.PayrollErrorPathButtonEdit;
            this.layoutControlItemPayrollErrorPath.Location = new System.Drawing.Point(0, 356);
            this.layoutControlItemPayrollErrorPath.Name = "layoutControlItemPayrollErrorPath";
            this.layoutControlItemPayrollErrorPath.Size = new System.Drawing.Size(560, 26);
            this.layoutControlItemPayrollErrorPath.Text = "Payroll Error Path";
            this.layoutControlItemPayrollErrorPath.TextSize = new System.Drawing.Size(153, 13);
            // 
            // MailSettingsXtraTabPage
            // 
            this.MailSettingsXtraTabPage.Controls.Add(this.MailSettingsPanel);
            this.MailSettingsXtraTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.MailSettingsXtraTabPage.Name = "MailSettingsXtraTabPage";
            this.MailSettingsXtraTabPage.Size = new System.Drawing.Size(584, 406);
            this.MailSettingsXtraTabPage.Text = "Mail Settings";
            // 
            // MailSettingsPanel
            // 
            this.MailSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailSettingsPanel.Location = new System.Drawing.Point(0, 0);
            this.MailSettingsPanel.Margin = new System.Windows.Forms.Padding(2);
            this.MailSettingsPanel.Name = "MailSettingsPanel";
            this.MailSettingsPanel.Size = new System.Drawing.Size(584, 406);
            this.MailSettingsPanel.TabIndex = 0;
            // 
            // MailTemplateXtraTabPage
            // 
            this.MailTemplateXtraTabPage.Controls.Add(this.MailTemplatePanel);
            this.MailTemplateXtraTabPage.Margin = new System.Windows.Forms.Padding(2);
            this.MailTemplateXtraTabPage.Name = "MailTemplateXtraTabPage";
            this.MailTemplateXtraTabPage.Size = new System.Drawing.Size(584, 406);
            this.MailTemplateXtraTabPage.Text = "Default Mail Template";
            // 
            // MailTemplatePanel
            // 
            this.MailTemplatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailTemplatePanel.Location = new System.Drawing.Point(0, 0);
            this.MailTemplatePanel.Margin = new System.Windows.Forms.Padding(2);
            this.MailTemplatePanel.Name = "MailTemplatePanel";
            this.MailTemplatePanel.Size = new System.Drawing.Size(584, 406);
            this.MailTemplatePanel.TabIndex = 0;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(614, 458);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraTabControl1;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(594, 438);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // SettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 480);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SettingsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.GeneralSettingsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSettings)).EndInit();
            this.GeneralSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PayrollErrorPathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditProxyAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PayrollEnabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileBackupPathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProxyAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseProxyCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExecuteAfterEachOtherCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeBetweenTasksTimeSpanEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbDataButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DownloadPathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DBBackupPathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SQLiteFileSelector.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RetryCountMailSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditProxyUsername.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDownloadPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDatabaseBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRetryCountMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbDataLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DbLogLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeBetweenTaskLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExecuteAfterEachOtherLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUseProxy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileBackupPathLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProxyAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPayrollErrorPath)).EndInit();
            this.MailSettingsXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MailSettingsPanel)).EndInit();
            this.MailTemplateXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MailTemplatePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage MailSettingsXtraTabPage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraTab.XtraTabPage MailTemplateXtraTabPage;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl MailSettingsPanel;
        private DevExpress.XtraEditors.PanelControl MailTemplatePanel;
        private DevExpress.XtraTab.XtraTabPage GeneralSettingsXtraTabPage;
        private DevExpress.XtraEditors.PanelControl GeneralSettings;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.ButtonEdit SQLiteFileSelector;
        private DevExpress.XtraEditors.ButtonEdit DownloadPathButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit DBBackupPathButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDownloadPath;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDatabaseBackup;
        private DevExpress.XtraEditors.SpinEdit RetryCountMailSpinEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRetryCountMail;
        private DevExpress.XtraEditors.ButtonEdit DbLogButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit DbDataButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem DbDataLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem DbLogLayoutControlItem;
        private DevExpress.XtraEditors.TimeSpanEdit TimeBetweenTasksTimeSpanEdit;
        private DevExpress.XtraLayout.LayoutControlItem TimeBetweenTaskLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit ExecuteAfterEachOtherCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem ExecuteAfterEachOtherLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit ProxyAddressTextEdit;
        private DevExpress.XtraEditors.CheckEdit UseProxyCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUseProxy;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProxyAddress;
        private DevExpress.XtraEditors.CheckEdit PayrollEnabledCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.ButtonEdit FileBackupPathButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem FileBackupPathLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit CheckEditProxyAuth;
        private DevExpress.XtraEditors.TextEdit TextEditProxyPassword;
        private DevExpress.XtraEditors.TextEdit TextEditProxyUsername;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProxyUsername;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProxyPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProxyAuth;
        private DevExpress.XtraEditors.ButtonEdit PayrollErrorPathButtonEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPayrollErrorPath;
    }
}
