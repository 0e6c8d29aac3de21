/*
 * Shows a task's log records in a read-only DevExpress grid. The constructor loads the rows and
 * builds the columns once. After that, BindGrid swaps in a fresh sorted list on each task status
 * change, marshalled to the UI thread, and each time the control becomes visible. The status
 * handler is detached when the control is disposed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.View.UserControls.UCGrids
{
    /// <summary>
    /// The stored log records of one task, newest first; reloaded whenever the task's status
    /// changes.
    /// </summary>
    public class LogGrid : UserControl
    {
        private readonly BaseTask task;

        private DevExpress.XtraGrid.GridControl logGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView logGridView;

        public LogGrid(BaseTask task)
        {
            this.task = task;
            InitializeComponent();

            logGridControl.DataSource = LoadLogs();
            // Columns are generated only here, from the first list. Later BindGrid calls replace
            // the data but keep these columns and their display settings.
            logGridControl.MainView.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(logGridView.Columns, typeof(LogRecord));

            task.TaskStatusChanged += Task_StatusChanged;
            // Without this, the task would keep a reference to the disposed control and keep
            // raising the handler on it.
            Disposed += (sender, e) => task.TaskStatusChanged -= Task_StatusChanged;
        }

        private object LoadLogs()
        {
            // The ID ordering separates records with the same time stamp, putting the higher ID
            // first.
            return task.GetLogsForBatch().OrderByDescending(x => x.TimeOfRecord).ThenByDescending(x => x.ID).ToList();
        }

        public void BindGrid()
        {
            logGridControl.DataSource = LoadLogs();
            logGridControl.Refresh();
        }

        /// <summary>
        /// Status changes may come from worker threads, so the reload is marshalled onto the UI
        /// thread; a grid without a window yet reloads when it is shown.
        /// </summary>
        private void Task_StatusChanged(object sender, EventArgs e)
        {
            if (!IsDisposed && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(BindGrid));
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // This catches up on status changes that were skipped while the control had no window
            // handle.
            if (Visible && !IsDisposed)
            {
                BindGrid();
            }
        }

        private void InitializeComponent()
        {
            this.logGridControl = new DevExpress.XtraGrid.GridControl();
            this.logGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.logGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // logGridControl
            // 
            this.logGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logGridControl.Location = new System.Drawing.Point(0, 0);
            this.logGridControl.MainView = this.logGridView;
            this.logGridControl.Name = "logGridControl";
            this.logGridControl.Size = new System.Drawing.Size(600, 400);
            this.logGridControl.TabIndex = 0;
            this.logGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.logGridView});
            // 
            // logGridView
            // 
            this.logGridView.GridControl = this.logGridControl;
            this.logGridView.Name = "logGridView";
            this.logGridView.OptionsBehavior.Editable = false;
            // 
            // LogGrid
            // 
            this.Controls.Add(this.logGridControl);
            this.Name = "LogGrid";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.logGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
