namespace DataExtractionTool.View.UserControls.UCGrids
{
    partial class TaskGrid<T>
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.taskGridC = new DevExpress.XtraGrid.GridControl();
            this.tasksView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.PopUpContext = new DevExpress.XtraBars.Ribbon.RadialMenu(this.components);
            this.openTaskButton = new DevExpress.XtraBars.BarButtonItem();
            this.runTaskButton = new DevExpress.XtraBars.BarButtonItem();
            this.popupBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.deleteTaskButton = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.taskGridC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpContext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // taskGridC
            // 
            this.taskGridC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taskGridC.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(2);
            this.taskGridC.Location = new System.Drawing.Point(0, 0);
            this.taskGridC.MainView = this.tasksView;
            this.taskGridC.Margin = new System.Windows.Forms.Padding(2);
            this.taskGridC.Name = "taskGridC";
            this.taskGridC.Size = new System.Drawing.Size(1247, 591);
            this.taskGridC.TabIndex = 0;
            this.taskGridC.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.tasksView});
            // 
            // tasksView
            // 
            this.tasksView.GridControl = this.taskGridC;
            this.tasksView.Name = "tasksView";
            this.tasksView.OptionsBehavior.Editable = false;
            this.tasksView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.TaskView_RowClick);
            this.tasksView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.ColorCells);
            this.tasksView.DoubleClick += new System.EventHandler(this.TaskView_DoubleClick);
            // 
            // PopUpContext
            // 
            this.PopUpContext.Glyph = global::DataExtractionTool.Properties.Resources.find;
            this.PopUpContext.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openTaskButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.runTaskButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteTaskButton)});
            this.PopUpContext.Manager = this.popupBarManager;
            this.PopUpContext.Name = "PopUpContext";
            // 
            // openTaskButton
            // 
            this.openTaskButton.Caption = "Open";
            this.openTaskButton.CloseRadialMenuOnItemClick = true;
            this.openTaskButton.Id = 0;
            this.openTaskButton.Name = "openTaskButton";
            this.openTaskButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Task_OpenEvent);
            // 
            // runTaskButton
            // 
            this.runTaskButton.Caption = "Run";
            this.runTaskButton.CloseRadialMenuOnItemClick = true;
            this.runTaskButton.Id = 1;
            this.runTaskButton.Name = "runTaskButton";
            this.runTaskButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Task_RunEvent);
            // 
            // popupBarManager
            // 
            this.popupBarManager.DockControls.Add(this.barDockControlTop);
            this.popupBarManager.DockControls.Add(this.barDockControlBottom);
            this.popupBarManager.DockControls.Add(this.barDockControlLeft);
            this.popupBarManager.DockControls.Add(this.barDockControlRight);
            this.popupBarManager.Form = this;
            this.popupBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.openTaskButton,
            this.runTaskButton,
            this.deleteTaskButton});
            this.popupBarManager.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlTop.Size = new System.Drawing.Size(1247, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 591);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlBottom.Size = new System.Drawing.Size(1247, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 591);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1247, 0);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(2);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 591);
            // 
            // deleteTaskButton
            // 
            this.deleteTaskButton.Caption = "Delete";
            this.deleteTaskButton.CloseRadialMenuOnItemClick = true;
            this.deleteTaskButton.Id = 4;
            this.deleteTaskButton.Name = "deleteTaskButton";
            this.deleteTaskButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Task_DeleteEvent);
            // 
            // TaskGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.taskGridC);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "TaskGrid";
            this.Size = new System.Drawing.Size(1247, 591);
            ((System.ComponentModel.ISupportInitialize)(this.taskGridC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tasksView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopUpContext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBarManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl taskGridC;
        private DevExpress.XtraGrid.Views.Grid.GridView tasksView;
        private DevExpress.XtraBars.Ribbon.RadialMenu PopUpContext;
        private DevExpress.XtraBars.BarButtonItem openTaskButton;
        private DevExpress.XtraBars.BarManager popupBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem runTaskButton;
        private DevExpress.XtraBars.BarButtonItem deleteTaskButton;
    }
}
