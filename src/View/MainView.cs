/*
 * Runs the main window as one instance per process. getInstance builds it on first use or after it
 * has been disposed, and the constructor fills the tab control with grids. Task creation and added
 * endpoints end in AskToSync, which offers a server sync and then reloads the grids and the
 * endpoint list. Registered extraction tasks trigger a refresh on each status change, but only
 * once the window has a handle. Server checks of the endpoints decide whether the grids and the
 * new-task buttons can be used; these checks run on load and after an endpoint is added or
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Extensions;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.UCGrids;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;

namespace DataExtractionTool.View
{
    /// <summary>
    /// Main window: the task grids, the connections, the endpoints and the menu to create tasks,
    /// change the settings and sync with the server. One instance per process.
    /// </summary>
    public partial class MainView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The single window, replaced by getInstance once it has been disposed.
        /// </summary>
        private static MainView instance;
        /// <summary>
        /// Guards creation so that two threads calling getInstance at once cannot each build a
        /// window.
        /// </summary>
        private static readonly object instanceLock = new object();

        /// <summary>
        /// Extraction tasks uploading right now; their status changes refresh the grids.
        /// </summary>
        private readonly List<ExtractionTask> listenedTasks = new List<ExtractionTask>();
        /// <summary>
        /// Grid row handle of the last clicked endpoint row, or -1 when none is chosen.
        /// </summary>
        private int selectedEndpointRow = -1;

        public static MainView getInstance()
        {
            lock (instanceLock)
            {
                // A disposed form cannot be shown again, so a closed and disposed window makes the
                // next call build a new one with fresh grids and settings.
                if (instance == null || instance.IsDisposed)
                {
                    instance = new MainView();
                }
                return instance;
            }
        }

        private MainView()
        {
            InitializeComponent();

            // Read only here, so a change to the payroll setting takes effect only when a new
            // window is built.
            bool payrollEnabled = LocalStorageController.GetInstance().GetApplicationSettings().PayrollEnabled;

            // The grids are generic, so they are built here rather than in the designer file.
            List<XtraTabPage> pages = new List<XtraTabPage>();
            // Tabs follow the order of the pages list; with payroll disabled this code adds five
            // pages: backup, restore, extraction, connections and endpoints.
            AddGrid(new TaskGrid<BackupTask>(), BackupTabPage, pages);
            AddGrid(new TaskGrid<RestoreTask>(), RestoreTabPage, pages);
            if (payrollEnabled)
            {
                AddGrid(new TaskGrid<PayrollTask>(), PayrollTabPage, pages);
            }
            else
            {
                // The payroll page is not added, and hiding its button leaves no menu path to
                // create a payroll task.
                NewPayrollTaskBarButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            AddGrid(new TaskGrid<ExtractionTask>(), ExtractionTabPage, pages);
            AddGrid(new ConnectionGrid(), ConnectionsTabPage, pages);
            // The endpoints page gets no new grid here; it is only appended last.
            pages.Add(EndpointsTabPage);
            MainTabControl.TabPages.AddRange(pages.ToArray());
        }

        /// <summary>
        /// Docks the grid to fill its page, then appends the page to the list that sets the tab
        /// order.
        /// </summary>
        private static void AddGrid(Control grid, XtraTabPage page, List<XtraTabPage> pages)
        {
            grid.Dock = DockStyle.Fill;
            page.Controls.Add(grid);
            pages.Add(page);
        }

        #region Members the other views call

        /// <summary>
        /// Asks whether to send the connectors and tasks to the server now, and does so. The
        /// views call it after every change, so the grids are reloaded here too.
        /// </summary>
        public void AskToSync()
        {
            ConfirmationBox confirmation = new ConfirmationBox("Do you want to sync the connectors and tasks with the server now?");
            // The grids are reloaded whether or not the user agrees, so a change made without
            // syncing still shows.
            if (confirmation.ShowDialog() == DialogResult.OK)
            {
                Sync();
            }
            RefreshGrids();
        }

        /// <summary>
        /// Reloads every grid of the window.
        /// </summary>
        public void RefreshGrids()
        {
            // Status events may arrive off the UI thread; BeginInvoke queues this same method on
            // the UI thread and returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshGrids));
                return;
            }

            foreach (Control grid in this.GetAllControlsOfType<IBaseGrid>())
            {
                ((IBaseGrid)grid).BindGrid();
            }
            // Endpoints are rebound from local storage after the task and connection grids.
            BindEndpoints();
        }

        /// <summary>
        /// Follows a running extraction task so the grids show its status.
        /// </summary>
        public void AddTaskToListener(ExtractionTask task)
        {
            // Locking makes the check and the add one step, so two calls for the same task cannot
            // both subscribe.
            lock (listenedTasks)
            {
                // A task already in the list is ignored, so its handler is attached once and each
                // status change refreshes once.
                if (task == null || listenedTasks.Contains(task))
                {
                    return;
                }
                listenedTasks.Add(task);
                task.TaskStatusChanged += ListenedTask_StatusChanged;
            }
            // The refresh runs after the lock is released, so no UI work happens while the list is
            // held.
            RefreshIfShown();
        }

        public void RemoveTaskToListener(ExtractionTask task)
        {
            lock (listenedTasks)
            {
                // List.Remove returns false for a task that was never added, which skips the
                // unsubscribe and the refresh.
                if (task == null || !listenedTasks.Remove(task))
                {
                    return;
                }
                task.TaskStatusChanged -= ListenedTask_StatusChanged;
            }
            RefreshIfShown();
        }

        #endregion

        #region Helpers

        private void ListenedTask_StatusChanged(object sender, EventArgs e)
        {
            RefreshIfShown();
        }

        /// <summary>
        /// Scheduler runs use this window only as a listener and never show it, so there is
        /// nothing to refresh then.
        /// </summary>
        private void RefreshIfShown()
        {
            // Without a handle BeginInvoke cannot queue the refresh, and a disposed window has no
            // grids to update.
            if (IsHandleCreated && !IsDisposed)
            {
                RefreshGrids();
            }
        }

        /// <summary>
        /// Checks the endpoints with the server and allows editing only while one is enabled.
        /// </summary>
        private void UpdateEndpointState()
        {
            WebserviceController webserviceController = new WebserviceController();
            webserviceController.CheckEndpoints();
            // Editing is allowed while at least one endpoint is enabled; with three endpoints of
            // which one is enabled, anyEnabled is true.
            bool anyEnabled = !webserviceController.AllEndpointsDisabled();

            foreach (Control grid in this.GetAllControlsOfType<IBaseGrid>())
            {
                ((IBaseGrid)grid).UpdateIsEnabled(anyEnabled);
            }
            NewBackupTaskBarButton.Enabled = anyEnabled;
            NewRestoreTaskBarButton.Enabled = anyEnabled;
            NewPayrollTaskBarButton.Enabled = anyEnabled;
            NewExtractionTaskBarButton.Enabled = anyEnabled;
            // Rebinds the endpoint grid after the check so its rows are read again from local
            // storage.
            BindEndpoints();
        }

        private void BindEndpoints()
        {
            EndpointGridC.DataSource = LocalStorageController.GetInstance().GetListObjects<Endpoint>();
            // PopulateColumns rebuilds the columns from the data source, so the display rules for
            // Endpoint must be applied after it or they would be lost.
            EndpointGridC.MainView.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(EndpointsView.Columns, typeof(Endpoint));
            EndpointGridC.Refresh();
        }

        private void Sync()
        {
            SplashScreenManager.ShowDefaultWaitForm(null, "Syncing...");
            try
            {
                new PollController().SyncEverything();
            }
            catch (Exception ex)
            {
                // On failure the wait form is closed before the message opens, and the return
                // skips the close below, so each path closes it once.
                SplashScreenManager.CloseDefaultWaitForm();
                new SimpleMessage("Sync failed: " + ex.Message).ShowDialog();
                return;
            }
            SplashScreenManager.CloseDefaultWaitForm();
        }

        /// <summary>
        /// Shows a task view for a new task, then offers a sync (which reloads the grids).
        /// </summary>
        private void OpenNewTask(Helpers.ViewHelper.HelperView view)
        {
            // The dialog result is not checked, so the sync prompt also appears after the user
            // cancels the task view.
            view.ShowDialog();
            AskToSync();
        }

        #endregion

        #region Events

        private void MainView_Load(object sender, EventArgs e)
        {
            // Checks the endpoints once the window loads, so editing starts disabled when no
            // endpoint is enabled.
            UpdateEndpointState();
        }

        private void NewBackupTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenNewTask(new BackupTaskView());
        }

        private void NewRestoreTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenNewTask(new RestoreTaskView());
        }

        private void NewPayrollTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenNewTask(new PayrollTaskView());
        }

        private void NewExtractionTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OpenNewTask(new ExtractionTaskView(null));
        }

        private void Settings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Closing the settings does not reload the grids.
            new SettingsView().ShowDialog();
        }

        private void PollSettings_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new PollSettingsView().ShowDialog();
        }

        private void SyncNow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike AskToSync, a sync from the menu does not reload the grids.
            Sync();
        }

        private void CloseWindow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        private void EndpointsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only records the handle; DeleteEndpointButton_Click reads the row from it later.
            selectedEndpointRow = e.RowHandle;
        }

        private void AddEndpointButton_Click(object sender, EventArgs e)
        {
            // The endpoint check and the sync prompt follow only when registration returns OK.
            if (new RegistrationView(false).ShowDialog() == DialogResult.OK)
            {
                UpdateEndpointState();
                AskToSync();
            }
        }

        private void DeleteEndpointButton_Click(object sender, EventArgs e)
        {
            // GetRow returns null for an invalid handle such as the starting -1, so nothing
            // happens until a row has been clicked.
            Endpoint endpoint = (Endpoint)EndpointsView.GetRow(selectedEndpointRow);
            if (endpoint == null)
            {
                return;
            }

            ConfirmationBox confirmation = new ConfirmationBox("Are you sure you want to delete this endpoint?");
            if (confirmation.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                endpoint.Delete();
            }
            catch (Exception ex)
            {
                // After a failed delete the selection is kept and the endpoints are not checked
                // again.
                new SimpleMessage(ex.Message).ShowDialog();
                return;
            }

            // Clears the stored handle so a later delete click without a new selection does
            // nothing; the check that follows can disable editing if the deleted endpoint was the
            // last enabled one.
            selectedEndpointRow = -1;
            UpdateEndpointState();
            new SimpleMessage("Endpoint has been deleted!").ShowDialog();
        }

        #endregion
    }
}
