namespace DataExtractionTool.View.UserControls.UCGrids
{
    public partial class ConnectionGrid
    {
        private global::System.ComponentModel.IContainer components;
        private global::DevExpress.XtraLayout.LayoutControl layoutControl1;
        private global::DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private global::DevExpress.XtraBars.Ribbon.RadialMenu PopUpContext;
        private global::DevExpress.XtraBars.BarButtonItem OpenConnection;
        private global::DevExpress.XtraBars.BarButtonItem DeleteConnection;
        private global::DevExpress.XtraBars.BarManager barManager1;
        private global::DevExpress.XtraBars.BarDockControl barDockControlTop;
        private global::DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private global::DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private global::DevExpress.XtraBars.BarDockControl barDockControlRight;
        private global::DevExpress.XtraLayout.LayoutControl layoutControl2;
        private global::DevExpress.XtraLayout.LayoutControlGroup Root;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private global::DevExpress.XtraEditors.LookUpEdit ConnectionTypeLookUp;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private global::DevExpress.XtraEditors.SimpleButton AddConButton;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private global::DevExpress.XtraGrid.GridControl sqlConGrid;
        private global::DevExpress.XtraGrid.Views.Grid.GridView sqlMainView;
        private global::DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private global::DevExpress.XtraBars.BarButtonItem barButtonItemDeleteConnection;



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            this.layoutControl1 = new global::DevExpress.XtraLayout.LayoutControl();
            this.layoutControl2 = new global::DevExpress.XtraLayout.LayoutControl();
            this.sqlConGrid = new global::DevExpress.XtraGrid.GridControl();
            this.sqlMainView = new global::DevExpress.XtraGrid.Views.Grid.GridView();
            this.AddConButton = new global::DevExpress.XtraEditors.SimpleButton();
            this.ConnectionTypeLookUp = new global::DevExpress.XtraEditors.LookUpEdit();
            this.barManager1 = new global::DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
            this.OpenConnection = new global::DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemDeleteConnection = new global::DevExpress.XtraBars.BarButtonItem();
            this.Root = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup1 = new global::DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new global::DevExpress.XtraLayout.LayoutControlItem();
            this.DeleteConnection = new global::DevExpress.XtraBars.BarButtonItem();
            this.PopUpContext = new global::DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.sqlConGrid)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sqlMainView)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ConnectionTypeLookUp.Properties)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.PopUpContext)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.layoutControl2);
            this.layoutControl1.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new global::System.Windows.Forms.Padding(2);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new global::System.Drawing.Size(519, 391);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 

            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.sqlConGrid);
            this.layoutControl2.Controls.Add(this.AddConButton);
            this.layoutControl2.Controls.Add(this.ConnectionTypeLookUp);
            this.layoutControl2.Location = new global::System.Drawing.Point(12, 12);
            this.layoutControl2.Margin = new global::System.Windows.Forms.Padding(2);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.Root;
            this.layoutControl2.Size = new global::System.Drawing.Size(495, 367);
            this.layoutControl2.TabIndex = 4;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // sqlConGrid
            // 
            this.sqlConGrid.Location = new global::System.Drawing.Point(12, 38);
            this.sqlConGrid.MainView = this.sqlMainView;
            this.sqlConGrid.Name = "sqlConGrid";
            this.sqlConGrid.Size = new global::System.Drawing.Size(471, 317);
            this.sqlConGrid.TabIndex = 8;
            this.sqlConGrid.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.sqlMainView});
            // 
            // sqlMainView
            // 
            this.sqlMainView.GridControl = this.sqlConGrid;
            this.sqlMainView.Name = "sqlMainView";
            this.sqlMainView.OptionsBehavior.Editable = false;
            this.sqlMainView.RowClick += new global::DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.sqlConnView_RowClick);
            // 
            // AddConButton
            // 
            this.AddConButton.Location = new global::System.Drawing.Point(389, 12);
            this.AddConButton.Name = "AddConButton";
            this.AddConButton.Size = new global::System.Drawing.Size(94, 22);
            this.AddConButton.StyleController = this.layoutControl2;
            this.AddConButton.TabIndex = 7;
            this.AddConButton.Text = "Add Connection";
            this.AddConButton.Click += new global::System.EventHandler(this.AddConButton_Click);
            // 
            // ConnectionTypeLookUp
            // 
            this.ConnectionTypeLookUp.Location = new global::System.Drawing.Point(106, 12);
            this.ConnectionTypeLookUp.MenuManager = this.barManager1;
            this.ConnectionTypeLookUp.Name = "ConnectionTypeLookUp";
            this.ConnectionTypeLookUp.Properties.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
            new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ConnectionTypeLookUp.Properties.NullText = "Select a Connection Type";
            this.ConnectionTypeLookUp.Size = new global::System.Drawing.Size(279, 20);
            this.ConnectionTypeLookUp.StyleController = this.layoutControl2;
            this.ConnectionTypeLookUp.TabIndex = 6;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new global::DevExpress.XtraBars.BarItem[] {
            this.OpenConnection,
            this.barButtonItemDeleteConnection});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new global::System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new global::System.Windows.Forms.Padding(2);
            this.barDockControlTop.Size = new global::System.Drawing.Size(519, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new global::System.Drawing.Point(0, 391);
            this.barDockControlBottom.Margin = new global::System.Windows.Forms.Padding(2);
            this.barDockControlBottom.Size = new global::System.Drawing.Size(519, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new global::System.Drawing.Point(0, 0);
            this.barDockControlLeft.Margin = new global::System.Windows.Forms.Padding(2);
            this.barDockControlLeft.Size = new global::System.Drawing.Size(0, 391);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = global::System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new global::System.Drawing.Point(519, 0);
            this.barDockControlRight.Margin = new global::System.Windows.Forms.Padding(2);
            this.barDockControlRight.Size = new global::System.Drawing.Size(0, 391);
            // 
            // OpenConnection
            // 
            this.OpenConnection.Caption = "Open";
            this.OpenConnection.CloseRadialMenuOnItemClick = true;
            this.OpenConnection.Id = 0;
            this.OpenConnection.Name = "OpenConnection";
            this.OpenConnection.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.OpenConnectionClick);
            // 
            // barButtonItemDeleteConnection
            // 
            this.barButtonItemDeleteConnection.Caption = "Delete";
            this.barButtonItemDeleteConnection.CloseRadialMenuOnItemClick = true;
            this.barButtonItemDeleteConnection.Id = 2;
            this.barButtonItemDeleteConnection.Name = "barButtonItemDeleteConnection";
            this.barButtonItemDeleteConnection.ItemClick += new global::DevExpress.XtraBars.ItemClickEventHandler(this.DeleteConnection_ItemClick);
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem5});
            this.Root.Location = new global::System.Drawing.Point(0, 0);
            this.Root.Name = "Root";
            this.Root.Size = new global::System.Drawing.Size(495, 367);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.ConnectionTypeLookUp;
            this.layoutControlItem3.CustomizationFormText = "Connection types :";
            this.layoutControlItem3.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new global::System.Drawing.Size(377, 26);
            this.layoutControlItem3.Text = "Connection types :";
            this.layoutControlItem3.TextSize = new global::System.Drawing.Size(91, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.AddConButton;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new global::System.Drawing.Point(377, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new global::System.Drawing.Size(98, 26);
            this.layoutControlItem4.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.sqlConGrid;
            this.layoutControlItem5.CustomizationFormText = "layoutControlItem5";
            this.layoutControlItem5.Location = new global::System.Drawing.Point(0, 26);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new global::System.Drawing.Size(475, 321);
            this.layoutControlItem5.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = global::DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new global::DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1});
            this.layoutControlGroup1.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new global::System.Drawing.Size(519, 391);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.layoutControl2;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new global::System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new global::System.Drawing.Size(499, 371);
            this.layoutControlItem1.TextSize = new global::System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // DeleteConnection
            // 
            this.DeleteConnection.Id = -1;
            this.DeleteConnection.Name = "DeleteConnection";
            // 
            // PopUpContext
            // 
            this.PopUpContext.Glyph = global::DataExtractionTool.Properties.Resources.find;
            this.PopUpContext.LinksPersistInfo.AddRange(new global::DevExpress.XtraBars.LinkPersistInfo[] {
            new global::DevExpress.XtraBars.LinkPersistInfo(this.OpenConnection),
            new global::DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemDeleteConnection)});
            this.PopUpContext.Manager = this.barManager1;
            this.PopUpContext.Name = "PopUpContext";
            // 
            // ConnectionGrid
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new global::System.Windows.Forms.Padding(2);
            this.Name = "ConnectionGrid";
            this.Size = new global::System.Drawing.Size(519, 391);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.sqlConGrid)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.sqlMainView)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.ConnectionTypeLookUp.Properties)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.PopUpContext)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
