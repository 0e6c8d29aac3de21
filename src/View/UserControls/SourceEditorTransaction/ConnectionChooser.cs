/*
 * Lets a task view pick a stored connection of one connection type from a lookup, or create or
 * edit one in a modal ConnectionView. UpdateLookUp does most of the work. It reloads the list from
 * ConnectorController for the given ConStringAttribute, keeps the current pick (or else the
 * remembered connection) selected by type and ID, and enables the buttons only when a type is set.
 * OpenEditor builds the matching editor and waits for its Save event. If a connection was saved,
 * it becomes the remembered connection and the list is reloaded so that it is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Helpers.Connectors;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.View.ConnectionViews;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Picks a stored connection of the current connection type, or adds or edits one through
    /// ConnectionView.
    /// </summary>
    public partial class ConnectionChooser : SourceEditor
    {
        /// <summary>
        /// Passed to every editor opened here, so the editor's test and restore handling follow the
        /// task.
        /// </summary>
        private readonly TaskTypes taskType;
        /// <summary>
        /// Holds the type last given to UpdateLookUp. While it is null, both buttons do nothing.
        /// </summary>
        private ConStringAttribute currentAttribute;

        /// <summary>
        /// The task's connection when the chooser was opened; it is selected again whenever its
        /// type is shown and the user has picked nothing else.
        /// </summary>
        private ParentConnectionString connection;

        public ConnectionChooser(TaskTypes taskType)
        {
            InitializeComponent();
            this.taskType = taskType;
        }

        public ConnectionChooser(IConnector connector, ConStringAttribute attribute, TaskTypes taskType)
            : this(taskType)
        {
            // Set before UpdateLookUp so that the task's existing connection is preselected on the
            // first load.
            connection = connector == null ? null : connector.getConnectionString();
            UpdateLookUp(attribute);
        }

        public override void UpdateLookUp(ConStringAttribute attribute)
        {
            // Read before the data source is replaced, and the current pick wins over the
            // remembered connection, so the user's choice survives a reload of the same type.
            ParentConnectionString previous = GetConnector() ?? connection;
            currentAttribute = attribute;

            List<ParentConnectionString> connections = new List<ParentConnectionString>();
            if (attribute != null)
            {
                connections = ConnectorController.getInstance().getListConnectionObjects(attribute)
                    .Cast<ParentConnectionString>().ToList();
            }

            ConnectionLookUpEdit.Properties.DataSource = connections;
            ConnectionLookUpEdit.Properties.DisplayMember = "DisplayName";
            ConnectionLookUpEdit.Properties.ForceInitialize();
            ConnectionLookUpEdit.Properties.PopulateColumns();
            if (attribute != null)
            {
                GridColumnDisplay.ColumnsDisplay(ConnectionLookUpEdit.Properties.Columns, attribute.TypeOfObject);
            }

            // A connection of another type is not in the list, so nothing is selected then.
            ConnectionLookUpEdit.EditValue = previous == null ? null :
                connections.FirstOrDefault(x => x.GetType() == previous.GetType() && x.ID == previous.ID);

            // With no type the list is empty and both buttons stay disabled.
            NewConnectionButton.Enabled = attribute != null;
            EditConnectionButton.Enabled = attribute != null;
        }

        public override ParentConnectionString GetConnector()
        {
            return ConnectionLookUpEdit.GetSelectedDataRow() as ParentConnectionString;
        }

        /// <summary>
        /// Opens the editor in a ConnectionView and, once it saved, lists and selects the saved
        /// connection.
        /// </summary>
        private void OpenEditor(ParentConnectionString toEdit)
        {
            IConnectionUserControl editor =
                ConnectorController.getInstance().getConnectionUCByMapping(currentAttribute.MatchingUC, toEdit);
            editor.SetTaskType(taskType);

            ParentConnectionString saved = null;
            // The handler only captures the connection. Closing the view without saving leaves
            // saved null, so the list is not touched.
            editor.Save += (sender, e) => saved = e.Connection;

            using (ConnectionView view = new ConnectionView(editor))
            {
                view.ShowDialog();
            }

            if (saved != null)
            {
                connection = saved;
                // Cleared so that UpdateLookUp falls back to the saved connection instead of
                // keeping the old pick.
                ConnectionLookUpEdit.EditValue = null;
                UpdateLookUp(currentAttribute);
            }
        }

        private void NewConnectionButton_Click(object sender, EventArgs e)
        {
            if (currentAttribute != null)
            {
                OpenEditor(null);
            }
        }

        private void EditConnectionButton_Click(object sender, EventArgs e)
        {
            ParentConnectionString selected = GetConnector();
            if (currentAttribute != null && selected != null)
            {
                OpenEditor(selected);
            }
        }
    }
}
