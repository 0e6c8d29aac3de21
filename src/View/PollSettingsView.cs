/*
 * Loads the stored poll settings and application settings once, when the form is built, and shows
 * them in check boxes, an endpoint picker and two mail template designers. Only the save handler
 * writes them back. It first gathers errors from the endpoint check and from both designers, and
 * nothing is stored unless that combined list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using DataExtractionTool.Model.Tasks;
using DataExtractionTool.View.Messages;
using DataExtractionTool.View.UserControls.Mail;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View
{
    /// <summary>
    /// Edits the poll settings (what the server may ask of this tool, and the endpoint polled),
    /// the mail template of update-files tasks and the polling mail template of the settings.
    /// </summary>
    public partial class PollSettingsView : XtraForm
    {
        /// <summary>
        /// pollSettings and appSettings are loaded once in the constructor. The same instances are
        /// changed and saved later, so edits live only in memory until SavePollSettings and Save
        /// run.
        /// </summary>
        private readonly PollController pollController = new PollController();
        private readonly PollSettings pollSettings;
        private readonly ApplicationSettings appSettings;
        private readonly MailTemplateDesignerUC updateFilesDesignerUC;
        private readonly MailTemplateDesignerUC pollingDesignerUC;

        public PollSettingsView()
        {
            InitializeComponent();

            pollSettings = pollController.GetPollSettings();
            appSettings = LocalStorageController.GetInstance().GetApplicationSettings();

            // The update-files designer receives the task type and the template object held by
            // pollSettings.
            updateFilesDesignerUC = new MailTemplateDesignerUC(typeof(UpdateFilesTask), pollSettings.UpdateFileTaskMailTemplate);
            updateFilesDesignerUC.Dock = DockStyle.Fill;
            UpdateFilesMailTab.Controls.Add(updateFilesDesignerUC);

            // The polling designer receives no task type and no template, only appSettings; that
            // same object is saved by the save handler.
            pollingDesignerUC = new MailTemplateDesignerUC(null, null, false, appSettings, true);
            pollingDesignerUC.Dock = DockStyle.Fill;
            PollingMailTab.Controls.Add(pollingDesignerUC);

            List<Endpoint> endpoints = LocalStorageController.GetInstance().GetListObjects<Endpoint>();
            EndpointLookUpEdit.Properties.DataSource = endpoints;
            EndpointLookUpEdit.Properties.DisplayMember = "EndpointName";
            EndpointLookUpEdit.Properties.ForceInitialize();
            EndpointLookUpEdit.Properties.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(EndpointLookUpEdit.Properties.Columns, typeof(Endpoint));
            // The stored endpoint is matched by ID against the freshly loaded list, so the editor
            // gets an instance from its own data source. If no ID matches, FirstOrDefault yields
            // null and nothing is selected.
            if (pollSettings.Endpoint != null)
            {
                EndpointLookUpEdit.EditValue = endpoints.FirstOrDefault(x => x.ID == pollSettings.Endpoint.ID);
            }

            AllowPollingCheckEdit.Checked = pollSettings.AllowPolling;
            AllowInsertsCheckEdit.Checked = pollSettings.AllowInserts;
            AllowUpdateCheckEdit.Checked = pollSettings.AllowUpdate;
            AllowDeleteCheckEdit.Checked = pollSettings.AllowDelete;
        }

        /// <summary>
        /// Stores everything when it is valid; otherwise lists what is wrong and stays open.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            var errors = new List<string>();
            // Yields the Endpoint row from the data source, or null when nothing is selected.
            var endpoint = (Endpoint)EndpointLookUpEdit.GetSelectedDataRow();
            // An endpoint is required only while polling is allowed. With polling off, a null
            // endpoint passes and is stored as it is.
            if (AllowPollingCheckEdit.Checked && endpoint == null)
            {
                errors.Add("Please select the endpoint to poll!");
            }
            // Both designers are saved before the error check, so their messages join the list.
            // For example, polling on with no endpoint plus one designer error shows two messages
            // together.
            errors.AddRange(updateFilesDesignerUC.Save());
            errors.AddRange(pollingDesignerUC.Save());

            if (errors.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, errors);
                return;
            }

            // The settings object is changed only after validation passes, so a failed save leaves
            // it as loaded.
            pollSettings.AllowPolling = AllowPollingCheckEdit.Checked;
            pollSettings.AllowInserts = AllowInsertsCheckEdit.Checked;
            pollSettings.AllowUpdate = AllowUpdateCheckEdit.Checked;
            pollSettings.AllowDelete = AllowDeleteCheckEdit.Checked;
            pollSettings.Endpoint = endpoint;
            pollController.SavePollSettings(pollSettings);
            appSettings.Save();

            new SimpleMessage("Successfully saved poll settings!").ShowDialog();
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
