/*
 * Shows every task of type T, loaded from the TaskController singleton, in a read-only grid with a
 * right-click radial menu to open, run or delete a row, and a double-click to open one. The
 * constructor maps T to a TaskTypes value once, and OpenTask and Task_RunEvent switch on it to
 * pick the editor view or task controller. Editor completion, task status changes and deletion all
 * end in BindGrid, which reloads the list and rebinds it. Menu actions act on selectedRowhandler,
 * which the last row click sets.
 */
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View.Messages;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraSplashScreen;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace DataExtractionTool.View.UserControls.UCGrids
{
    public partial class TaskGrid<T> : UserControl, IBaseGrid
        where T : Model.Tasks.BaseTask
    {
        /// <summary>
        /// ColorCells looks rows up in this list by ID, so it must be the list the grid is bound
        /// to; LoadData and BindGrid replace it and the DataSource together.
        /// </summary>
        protected List<T> tasks;
        /// <summary>
        /// Row handle from the most recent RowClick, read by all three menu actions.
        /// </summary>
        protected int selectedRowhandler;
        /// <summary>
        /// If T is none of the four checked types, this keeps the enum's default value, and both
        /// switches fall through to their extraction branch.
        /// </summary>
        protected TaskTypes TaskType;
        /// <summary>
        /// Starts false, so OpenTask does nothing until UpdateIsEnabled(true) is called.
        /// </summary>
        protected bool AreEndpointsEnabled { get; set; }
        public TaskGrid()
        {
            InitializeComponent();
            // Exact type comparison: a subclass of one of these task types matches none of the
            // branches.
            Type type = typeof(T);
            if (typeof(BackupTask) == type)
            {
                TaskType = TaskTypes.Backup;
            }
            else if (typeof(ExtractionTask) == type)
            {
                TaskType = TaskTypes.Extraction;
            }
            else if (typeof(RestoreTask) == type)
            {
                TaskType = TaskTypes.Restore;
            }
            else if (typeof(PayrollTask) == type)
            {
                TaskType = TaskTypes.Payroll;
            }
            // Must follow InitializeComponent, since it uses the grid control and view created
            // there.
            InitializeGrid();
        }

        protected void ShowMenu()
        {
            PopUpContext.ShowPopup(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y), true);
        }
        protected void InitializeGrid()
        {
            LoadData();
            taskGridC.DataSource = tasks;
            // Columns are generated from T's properties here only; BindGrid later swaps the data
            // but keeps these columns and their display settings.
            taskGridC.MainView.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(tasksView.Columns, typeof(T));
        }
        protected void LoadData()
        {
            tasks = Controller.TaskController.GetInstance().GetAll<T>();
        }
        public void BindGrid()
        {
            // Task status events can arrive off the UI thread; Invoke runs the reload
            // synchronously on the grid's thread.
            if (taskGridC.InvokeRequired)
            {
                taskGridC.Invoke(new MethodInvoker(delegate
                {
                    LoadData();
                    taskGridC.DataSource = tasks;
                    taskGridC.Refresh();
                }));
            }
            else
            {
                LoadData();
                taskGridC.DataSource = tasks;
                taskGridC.Refresh();
            }
        }
        protected void OpenTask(int rowHandler)
        {
            // Returns silently, so double-clicks and the Open item have no effect while endpoints
            // are disabled.
            if (!this.AreEndpointsEnabled)
            {
                return;
            }
            Helpers.ViewHelper.HelperView editor;
            BaseTask task = (BaseTask)tasksView.GetRow(rowHandler);
            switch (TaskType)
            {
                case TaskTypes.Backup:
                    editor = new BackupTaskView((BackupTask)task);
                    break;
                case TaskTypes.Restore:
                    editor = new RestoreTaskView((RestoreTask)task);
                    break;
                case TaskTypes.Payroll:
                    editor = new PayrollTaskView((PayrollTask)task);
                    break;
                default:
                    editor = new ExtractionTaskView((ExtractionTask)task);
                    break;
            }

            // ShowDialog blocks until the editor closes; DoneEdit may rebind during editing, and
            // the grid is rebound again after closing and asking to sync.
            editor.DoneEdit += Task_DoneEdit;
            editor.ShowDialog();
            MainView.getInstance().AskToSync();
            BindGrid();
        }
        protected void TaskView_RowClick(object sender, RowClickEventArgs e)
        {
            // Recorded for any mouse button, so a left click also changes which row the menu acts
            // on.
            selectedRowhandler = e.RowHandle;
            if (e.Button == MouseButtons.Right)
            {
                ShowMenu();
            }
        }
        protected void TaskView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            // Mouse position is in screen coordinates and must be converted to the grid's client
            // space for the hit test; clicks on headers or empty space open nothing.
            System.Drawing.Point pt = view.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo info = view.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                OpenTask(info.RowHandle);
            }
        }

        private void Task_OpenEvent(object sender, ItemClickEventArgs e)
        {
            OpenTask(selectedRowhandler);
        }

        public void Task_DoneEdit(object sender, EventArgs e)
        {
            BindGrid();
        }
        private void Task_RunEvent(object sender, ItemClickEventArgs e)
        {
            BaseTask task = (BaseTask)tasksView.GetRow(selectedRowhandler);
            // A disabled task or endpoint makes Run a silent no-op.
            if (!task.Enabled || !task.Endpoint.IsEnabled)
            {
                return;
            }
            task.TaskStatusChanged += Task_StatusChanged;
            switch (TaskType)
            {
                case TaskTypes.Backup:
                    BackupTaskController.GetInstance().Execute(task, true);
                    break;
                case TaskTypes.Restore:
                    RestoreTaskController.GetInstance().Execute(task, true);
                    break;
                case TaskTypes.Payroll:
                    PayrollTaskController.GetInstance().Execute(task, true);
                    break;
                default:
                    // Extraction goes through a different Execute overload, taking the concrete
                    // ExtractionTask plus a null and false argument, unlike the other three
                    // controllers.
                    ExtractionTaskController.GetInstance().Execute((ExtractionTask)task, null, false);
                    break;
            }
        }
        protected void Task_StatusChanged(object sender, EventArgs e)
        {
            BindGrid();
        }
        private void ColorCells(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            // Only cells of the IsRunning column are recoloured; the row's ID cell, read as a
            // long, locates the task in the bound list, and an unmatched ID leaves default
            // colours.
            if (e.Column.FieldName == "IsRunning")
            {
                long ID = (long)view.GetRowCellValue(e.RowHandle, view.Columns["ID"]);
                T task = tasks.Find(x => x.ID == ID);
                if (task == null)
                {
                    return;
                }
                // Idle tasks are solid light green; running tasks get a yellow to yellow-green
                // gradient.
                if (!task.IsRunning)
                {
                    e.Appearance.BackColor = System.Drawing.Color.LightGreen;
                    e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
                }
                else
                {
                    e.Appearance.BackColor = System.Drawing.Color.Yellow;
                    e.Appearance.BackColor2 = System.Drawing.Color.YellowGreen;
                }
            }
        }

        /// <summary>
        /// Delete stays enabled regardless of this value.
        /// </summary>
        public void UpdateIsEnabled(bool newValue)
        {
            this.AreEndpointsEnabled = newValue;
            this.openTaskButton.Enabled = newValue;
            this.runTaskButton.Enabled = newValue;
        }

        private void Task_DeleteEvent(object sender, ItemClickEventArgs e)
        {
            BaseTask task = (BaseTask)tasksView.GetRow(selectedRowhandler);
            if (task == null)
            {
                return;
            }
            ConfirmationBox toConfirm = new ConfirmationBox("Are you sure you want to delete this task?");
            if (toConfirm.ShowDialog() == DialogResult.OK)
            {
                // The wait form is closed in finally on both outcomes; on failure the error is
                // shown and the method returns before any refresh.
                SplashScreenManager.ShowDefaultWaitForm(null, "Deleting...");
                try
                {
                    task.Delete();
                }
                catch (Exception ex)
                {
                    SimpleMessage msg = new SimpleMessage(ex.Message);
                    msg.ShowDialog();
                    return;
                }
                finally
                {
                    SplashScreenManager.CloseDefaultWaitForm();
                }

                // This grid is rebound first, then every grid in the main view refreshed, and the
                // sync prompt comes only after the confirmation message is dismissed.
                BindGrid();
                MainView.getInstance().RefreshGrids();
                SimpleMessage deleted = new SimpleMessage("Task has been deleted!");
                deleted.ShowDialog();
                MainView.getInstance().AskToSync();
            }
        }
    }
}
