/*
 * Edits the application settings in a dialog. The constructor fetches the stored
 * ApplicationSettings once, hands that instance to the mail-settings and mail-template user
 * controls placed in their tab panels, and copies its values into the editors. CheckedChanged
 * handlers share a helper to enable or disable the layout items that depend on each check box.
 * Saving merges error messages from both user controls with this view's own checks; any message
 * blocks the save and keeps the dialog open. Otherwise the settings are fetched again, overwritten
 * from the editors, saved and confirmed, and the form closes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model.Entities;
using DataExtractionTool.View.Messages;

namespace DataExtractionTool.View
{
    public partial class SettingsView : Form
    {
        private UserControls.Mail.MailSettingsUC mailSettingsuc;
        private UserControls.Mail.MailTemplateDesignerUC designUC;

        public SettingsView()
        {
            this.InitializeComponent();
            // One fetched instance feeds both user controls and LoadValues, so all three tabs
            // start from the same values.
            ApplicationSettings appSettings = LocalStorageController.GetInstance().GetApplicationSettings();

            this.mailSettingsuc = new UserControls.Mail.MailSettingsUC(appSettings);
            this.mailSettingsuc.Dock = DockStyle.Fill;

            this.MailSettingsPanel.Controls.Add(this.mailSettingsuc);

            this.designUC = new UserControls.Mail.MailTemplateDesignerUC(null, null, true, appSettings, false);
            this.designUC.Dock = DockStyle.Fill;

            this.MailTemplatePanel.Controls.Add(this.designUC);

            // Runs after InitializeComponent has wired the CheckedChanged handlers. Setting a
            // check box away from its designer default of false fires its handler; for example, a
            // stored UseProxy of true enables the proxy address and auth items.
            this.LoadValues(appSettings);
        }

        /// <summary>
        /// Speichert die Settings
        /// </summary>
        private void SaveItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            List<string> errormessages = new List<string>();
            // Both user controls' save methods are called before this view's own checks, so they
            // run whatever the checks below decide.
            errormessages.AddRange(this.mailSettingsuc.save());
            errormessages.AddRange(this.designUC.Save());

            // DoValidate checks the editor's current input against its HH:mm:ss mask; a failure
            // becomes one more message.
            if (!this.TimeBetweenTasksTimeSpanEdit.DoValidate())
                errormessages.Add("Invalid timeout specified!");

            if (this.UseProxyCheckEdit.Checked)
            {
                if (String.IsNullOrWhiteSpace(this.ProxyAddressTextEdit.Text))
                {
                    errormessages.Add("Invalid proxy address specified!");
                }

                if (this.CheckEditProxyAuth.Checked)
                {
                    if (String.IsNullOrWhiteSpace(this.TextEditProxyUsername.Text))
                    {
                        errormessages.Add("A username for the proxy is required!");
                    }

                    if (String.IsNullOrWhiteSpace(this.TextEditProxyPassword.Text))
                    {
                        errormessages.Add("A password for the proxy is required!");
                    }
                }
            }
            
            // The payroll error path is required only while payroll is enabled; an empty path with
            // payroll off passes.
            if ( this.PayrollEnabledCheckEdit.Checked && String.IsNullOrWhiteSpace(this.PayrollErrorPathButtonEdit.Text))
            {
                errormessages.Add("A error path for payroll tasks is required!");
            }

            // A single message is enough to stop here: none of this view's fields are written and
            // the form stays open for correction.
            if (errormessages.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, errormessages);
                return;
            }


            ApplicationSettings appSettings = LocalStorageController.GetInstance().GetApplicationSettings();
            appSettings.PathSQLiteFiles = this.SQLiteFileSelector.Text;
            appSettings.DbBackupLocation = this.DBBackupPathButtonEdit.Text;
            appSettings.DownloadLocation = this.DownloadPathButtonEdit.Text;
            // The spin edit holds whole numbers with a minimum of 1, so the decimal-to-int cast
            // drops no fraction; for example, 3 becomes 3.
            appSettings.RetryCountMail = (int) this.RetryCountMailSpinEdit.Value;
            appSettings.DatabaseDataLocation = this.DbDataButtonEdit.Text;
            appSettings.DatabaseLogLocation = this.DbLogButtonEdit.Text;
            // The time-span editor was validated above, so its EditValue is expected to be a
            // TimeSpan here.
            appSettings.TimeBetweenTasks = (TimeSpan) this.TimeBetweenTasksTimeSpanEdit.EditValue;
            appSettings.ExecuteAfterEachOther = this.ExecuteAfterEachOtherCheckEdit.Checked;
            appSettings.UseProxy = this.UseProxyCheckEdit.Checked;
            appSettings.ProxyAddress = this.ProxyAddressTextEdit.Text;
            appSettings.ProxyAuth = this.CheckEditProxyAuth.Checked;
            appSettings.ProxyUsername = this.TextEditProxyUsername.Text;
            // Address and credentials are written from the editors even when proxy use or
            // authentication is unchecked.
            appSettings.ProxyPassword = this.TextEditProxyPassword.Text;
            appSettings.PayrollEnabled = this.PayrollEnabledCheckEdit.Checked;
            appSettings.FileBackupPath = this.FileBackupPathButtonEdit.Text;
            appSettings.PayrollErrorPath = this.PayrollErrorPathButtonEdit.Text;
            appSettings.Save();

            SimpleMessage confirmMessage = new SimpleMessage("Successfully saved Settings!");
            confirmMessage.ShowDialog();
            // Close runs only after the user dismisses the confirmation dialog.
            this.Close();
        }

        private void LoadValues(ApplicationSettings settings)
        {
            this.SQLiteFileSelector.Text = settings.PathSQLiteFiles;
            this.DBBackupPathButtonEdit.Text = settings.DbBackupLocation;
            this.DownloadPathButtonEdit.Text = settings.DownloadLocation;
            this.RetryCountMailSpinEdit.Value = settings.RetryCountMail;
            this.DbDataButtonEdit.Text = settings.DatabaseDataLocation;
            this.DbLogButtonEdit.Text = settings.DatabaseLogLocation;
            this.TimeBetweenTasksTimeSpanEdit.EditValue = settings.TimeBetweenTasks;
            this.ExecuteAfterEachOtherCheckEdit.Checked = settings.ExecuteAfterEachOther;
            this.UseProxyCheckEdit.Checked = settings.UseProxy;
            this.ProxyAddressTextEdit.Text = settings.ProxyAddress;
            this.CheckEditProxyAuth.Checked = settings.ProxyAuth;
            this.TextEditProxyUsername.Text = settings.ProxyUsername;
            this.TextEditProxyPassword.Text = settings.ProxyPassword;
            this.PayrollEnabledCheckEdit.Checked = settings.PayrollEnabled;
            // Set directly because CheckedChanged does not fire when PayrollEnabled is false,
            // which would leave the item's enabled state unchanged.
            this.layoutControlItemPayrollErrorPath.Enabled = settings.PayrollEnabled;
            this.PayrollErrorPathButtonEdit.Text = settings.PayrollErrorPath;
            this.FileBackupPathButtonEdit.Text = settings.FileBackupPath;
            
            // CheckedChanged fires only when the value changes, so when UseProxy is false the
            // handler never runs and the address and auth items must be disabled here, and the
            // credential items, which a stored ProxyAuth enabled, too.
            this.layoutControlItemProxyAddress.Enabled = settings.UseProxy;
            this.layoutControlItemProxyAuth.Enabled = settings.UseProxy;
            this.layoutControlItemProxyUsername.Enabled = this.layoutControlItemProxyPassword.Enabled = settings.UseProxy && settings.ProxyAuth;
        }

        /// <summary>
        /// Makes every given layout item's Enabled match the sender's Checked state; a sender that
        /// is not a CheckEdit leaves the items untouched.
        /// </summary>
        private void UpdateEnabledForLayoutControlItemsFromCheckEdit(
            object sender, params LayoutControlItem[] layoutControlItems)
        {
            var checkEdit = sender as CheckEdit;
            if (checkEdit != null)
            {
                foreach (var layoutControlItem in layoutControlItems)
                {
                    layoutControlItem.Enabled = checkEdit.Checked;
                }
            }
        }

        /// <summary>
        /// Shared by all path ButtonEdits. Cancelling the dialog leaves the text unchanged;
        /// choosing a folder writes it with a trailing separator, so on Windows, picking C:\Data
        /// yields C:\Data\.
        /// </summary>
        private void FolderBrowserButtonClick(object sender, ButtonPressedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                var sendingButtonEdit = sender as ButtonEdit;

                if (sendingButtonEdit != null)
                    sendingButtonEdit.Text = folderBrowserDialog.SelectedPath + Path.DirectorySeparatorChar;
            }

            folderBrowserDialog.Dispose();
        }

        private void ExecuteAfterEachOtherCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            var checkEdit = sender as CheckEdit;
            if (checkEdit != null)
            {
                // The delay between tasks is editable only while tasks are not set to run after
                // each other.
                this.TimeBetweenTasksTimeSpanEdit.Enabled = !checkEdit.Checked;
            }
        }

        private void UseProxyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            var checkEdit = sender as CheckEdit;
            if (checkEdit != null)
            {
                this.UpdateEnabledForLayoutControlItemsFromCheckEdit(
                    sender, 
                    this.layoutControlItemProxyAddress,
                    this.layoutControlItemProxyAuth);

                // Unchecking the proxy also clears authentication; if it was checked, this fires
                // CheckEditProxyAuth_CheckedChanged, which disables the username and password
                // items too.
                if (!checkEdit.Checked)
                {
                    this.CheckEditProxyAuth.Checked = false;
                }               
            }
        }

        private void CheckEditProxyAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Username and password items follow the auth box, so they are editable only while
            // authentication is checked.
            this.UpdateEnabledForLayoutControlItemsFromCheckEdit(
                sender,
                this.layoutControlItemProxyUsername,
                this.layoutControlItemProxyPassword);
        }

        private void PayrollEnabledCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // The payroll error path item is editable only while payroll is enabled, matching the
            // check in SaveItemClick.
            this.UpdateEnabledForLayoutControlItemsFromCheckEdit(
                sender,
                this.layoutControlItemPayrollErrorPath);
        }
    }
}
