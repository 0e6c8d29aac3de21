/*
 * Shows the saved connections of the type picked in the lookup and lets the user open, add or
 * delete them through modal dialogs. The constructor loads the available types from
 * ConnectorController and binds their names to the lookup. Changing the lookup, or calling
 * BindGrid, rebuilds the grid for the type whose Name equals the lookup text. A right click on a
 * row records its handle and shows a radial menu whose Open and Delete items act on that recorded
 * row. After a connection is opened, added or deleted, MainView is asked to sync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.View.ConnectionViews;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using DevExpress.XtraEditors.Controls;

namespace DataExtractionTool.View.UserControls.UCGrids
{
    public partial class ConnectionGrid : UserControl, IBaseGrid
    {
        /// <summary>
        /// Every handler maps the lookup text back to one of these entries by Name.
        /// </summary>
        private readonly List<ConStringAttribute> listAttributes;

        /// <summary>
        /// Set on each row click, with any button, and not reset when the grid is rebound; Open and
        /// Delete read it.
        /// </summary>
        private int selectedRowhandler;
        public ConnectionGrid()
        {
            InitializeComponent();

            // Must run before BindLookUp, which builds the lookup's data source from this list.
            listAttributes = ConnectorController.getInstance().getListConnectionTypes();

            BindLookUp();
        }

        private void BindLookUp()
        {
            ConnectionTypeLookUp.Properties.DataSource = listAttributes.Select((x => x.Name)).ToList();
            ConnectionTypeLookUp.Properties.EditValueChanged += ConTypeChangeLookUpChanged;


        }


        private void ConTypeChangeLookUpChanged(object sender, EventArgs e)
        {
            // Equals is case-sensitive; text that matches no name gives null.
            var att = listAttributes.FirstOrDefault((x => x.Name.Equals(ConnectionTypeLookUp.Text)));

            // A cleared lookup matches no type, so the grid keeps its rows, as BindGrid does.
            if (att != null)
            {
                rebindGridForType(att);
            }

        }

        private void OpenConnectionClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ConStringAttribute selectedAtt = listAttributes.FirstOrDefault((x => x.Name.Equals(ConnectionTypeLookUp.Text)));
            // The row comes from the handle stored at the last row click, not from the grid's
            // current focus.
            ParentConnectionString rowObject = (ParentConnectionString)sqlMainView.GetRow(selectedRowhandler);

            IConnectionUserControl ownerUcControl =
                ConnectorController.getInstance().getConnectionUCByMapping(selectedAtt.MatchingUC, rowObject);

            // Only SQL Server rows are checked for IsRestore; when it is set, the control is
            // switched to the Restore task type before the dialog is built.
            SqlServerConnectionStrings sqlCon = rowObject as SqlServerConnectionStrings;
            if (sqlCon != null && sqlCon.IsRestore)
            {
                ownerUcControl.SetTaskType(DataExtractionWebservice.TaskTypes.Restore);
            }
            ConnectionView conForm = new ConnectionView(ownerUcControl);

            conForm.ShowDialog();
            conForm.Dispose();

            // ShowDialog blocks until the form closes, so the grid is rebuilt afterwards to show
            // any edits.
            BindGrid();

            MainView.getInstance().AskToSync();
        }

        private void rebindGridForType(ConStringAttribute att)
        {
            List<BaseModel> list = ConnectorController.getInstance().getListConnectionObjects(att);
            Type objType = null;

            // Each branch casts the untyped list to a list of the concrete type, so the grid takes
            // its columns from that type's properties. A type that matches no branch leaves the
            // data source unchanged and objType null.
            if (att.TypeOfObject == typeof(SqlServerConnectionStrings))
            {
                sqlConGrid.DataSource = list.Cast<SqlServerConnectionStrings>().ToList();
                objType = typeof(SqlServerConnectionStrings);

            }
            else if (att.TypeOfObject == typeof(OracleConnectionString))
            {
                sqlConGrid.DataSource = list.Cast<OracleConnectionString>().ToList();
                objType = typeof(OracleConnectionString);
            }
            else if (att.TypeOfObject == typeof(ExcelConnectionString))
            {
                sqlConGrid.DataSource = list.Cast<ExcelConnectionString>().ToList();
                objType = typeof(ExcelConnectionString);
            }
            else if (att.TypeOfObject == typeof(AccessConnectionString))
            {
                sqlConGrid.DataSource = list.Cast<AccessConnectionString>().ToList();
                objType = typeof(AccessConnectionString);
            }
            else if (att.TypeOfObject == typeof(SmoConnection))
            {
                sqlConGrid.DataSource = list.Cast<SmoConnection>().ToList();
                objType = typeof(SmoConnection);
            }
            else if (att.TypeOfObject == typeof(OdbcConnectionString))
            {
                sqlConGrid.DataSource = list.Cast<OdbcConnectionString>().ToList();
                objType = typeof(OdbcConnectionString);
            }

            // ForceInitialize makes the grid set up its view before PopulateColumns regenerates
            // the columns from the new data source, replacing those of the previous type.
            sqlConGrid.ForceInitialize();
            sqlConGrid.MainView.PopulateColumns();

            // GridColumnDisplay then adjusts the generated columns for objType.
            GridColumnDisplay.ColumnsDisplay(sqlMainView.Columns, objType);

            sqlConGrid.Refresh();
        }

        public void BindGrid()
        {
            var att = listAttributes.FirstOrDefault((x => x.Name.Equals(ConnectionTypeLookUp.Text)));

            if (att != null)
            {
                rebindGridForType(att);

            }
        }

        private void sqlConnView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            selectedRowhandler = e.RowHandle;

            if (e.Button == MouseButtons.Right)
            {
                showMenu();
            }
        }

        private void showMenu()
        {
            // The menu opens at the mouse pointer's screen position.
            PopUpContext.ShowPopup(new System.Drawing.Point(Cursor.Position.X, Cursor.Position.Y), true);
        }


        private void AddConButton_Click(object sender, EventArgs e)
        {
            ConStringAttribute selectedAtt = listAttributes.FirstOrDefault((x => x.Name.Equals(ConnectionTypeLookUp.Text)));

            // With no type chosen, the lookup text matches no entry and the click does nothing.
            if (selectedAtt == null)
            {
                return;
            }

            IConnectionUserControl ownerUcControl =
             ConnectorController.getInstance().getConnectionUCByMapping(selectedAtt.MatchingUC);

            ConnectionView conForm = new ConnectionView(ownerUcControl);

            conForm.ShowDialog();
            conForm.Dispose();
            MainView.getInstance().AskToSync();
        }

        private void DeleteConnection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ParentConnectionString rowObject = (ParentConnectionString)sqlMainView.GetRow(selectedRowhandler);

            // A handle that yields no row object ends here.
            if (rowObject == null)
            {
                return;
            }

            // Deletion is refused while LocalStorageController reports that a task uses this
            // connector.
            if (LocalStorageController.GetInstance().IsConnectorInUse(rowObject))
            {
                SimpleMessage message = new SimpleMessage("Selected connector is currently in use by a task!");

                message.ShowDialog();
                return;
            }


            ConfirmationBox confW = new ConfirmationBox("Are you sure you want to delete this connector?");


            if (confW.ShowDialog() == DialogResult.OK)
            {
                // The finally block closes this wait form on success and on failure, including the
                // return in the catch block.
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm(null, "Deleting...");
                try
                {
                    rowObject.Delete();
                }

                catch (Exception ex)
                {
                    View.Messages.SimpleMessage simp =
                            new SimpleMessage(ex.Message);

                    simp.ShowDialog();
                    // On failure, only the error message is shown; the rebinding, refresh and sync
                    // below are skipped.
                    return;
                }

                finally
                {
                    DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();
                }

                BindGrid();

                // BindGrid rebuilds only this grid; RefreshGrids lets MainView update its other
                // grids.
                MainView.getInstance().RefreshGrids();

                SimpleMessage message = new SimpleMessage("Connector" + " has been deleted!");

                message.ShowDialog();

                MainView.getInstance().AskToSync();
            }


        }

        /// <summary>
        /// Enables or disables Open and Add; the Delete item is left as it is.
        /// </summary>
        public void UpdateIsEnabled(bool newValue)
        {
            OpenConnection.Enabled = newValue;
            AddConButton.Enabled = newValue;
        }
    }
}
