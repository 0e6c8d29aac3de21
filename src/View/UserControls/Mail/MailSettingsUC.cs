/*
 * Edits the application mail settings in place: the constructor copies the current values into the
 * editors, and save() validates them and writes them back. Required SMTP fields are found by
 * reflection through MailValidationAttribute on ApplicationSettings properties, and that check is
 * skipped when mail goes through the server. A non-blank sender address is always checked for
 * format. Values are written only when there are no errors, with strings trimmed. Storing the
 * settings is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Reflection;
using System.Windows.Forms;
using DataExtractionTool.Helpers;
using DataExtractionTool.Helpers.Attributes;

namespace DataExtractionTool.View.UserControls.Mail
{
    /// <summary>
    /// Edits the mail server settings: SMTP host, port, SSL, sender address and credentials, or
    /// sending through the web service instead.
    /// </summary>
    public class MailSettingsUC : UserControl
    {
        /// <summary>
        /// Edited in place; save() writes into this same object.
        /// </summary>
        private readonly ApplicationSettings settings;

        private DevExpress.XtraEditors.TextEdit HostTextEdit;
        private DevExpress.XtraEditors.SpinEdit HostPortSpinEdit;
        private DevExpress.XtraEditors.CheckEdit SSLCheckEdit;
        private DevExpress.XtraEditors.TextEdit EmailAddressTextEdit;
        private DevExpress.XtraEditors.TextEdit EmailUsernameTextEdit;
        private DevExpress.XtraEditors.TextEdit EmailPasswordTextEdit;
        private DevExpress.XtraEditors.CheckEdit SendMailViaServerCheckEdit;

        public MailSettingsUC(ApplicationSettings settings)
        {
            this.settings = settings;
            InitializeComponent();

            HostTextEdit.Text = settings.Host;
            HostPortSpinEdit.Value = settings.HostPort;
            SSLCheckEdit.Checked = settings.SSL;
            EmailAddressTextEdit.Text = settings.EmailAddress;
            EmailUsernameTextEdit.Text = settings.EmailUsername;
            EmailPasswordTextEdit.Text = settings.EmailPassword;
            SendMailViaServerCheckEdit.Checked = settings.SendMailViaServer;
        }

        /// <summary>
        /// Writes the values into the settings when they are valid and returns the errors
        /// otherwise. The SMTP fields marked MailValidation are required unless mail goes through
        /// the server. The caller stores the settings.
        /// </summary>
        public List<string> save()
        {
            // Keys must equal ApplicationSettings property names, since they are matched against
            // the attributed properties and then used by name to set the values. A renamed
            // property must be renamed here too.
            var values = new Dictionary<string, object>
            {
                { "Host", HostTextEdit.Text },
                { "HostPort", (int)HostPortSpinEdit.Value },
                { "EmailAddress", EmailAddressTextEdit.Text },
                { "EmailUsername", EmailUsernameTextEdit.Text },
                { "EmailPassword", EmailPasswordTextEdit.Text }
            };

            var errors = new List<string>();
            if (!SendMailViaServerCheckEdit.Checked)
            {
                foreach (PropertyInfo property in typeof(ApplicationSettings).GetProperties())
                {
                    var attribute = (MailValidationAttribute)Attribute.GetCustomAttribute(property, typeof(MailValidationAttribute));
                    // Skips properties with no attribute, those whose attribute turns validation
                    // off, and those not among the keys above, such as SSL.
                    if (attribute == null || !attribute.NeedsToBeValidated || !values.ContainsKey(property.Name))
                    {
                        continue;
                    }
                    object value = values[property.Name];
                    // The port must be positive and strings must be non-blank. For example, port 0
                    // or a host of "  " adds that property's ValidationMessage.
                    if (value is int ? (int)value <= 0 : string.IsNullOrWhiteSpace((string)value))
                    {
                        errors.Add(attribute.ValidationMessage);
                    }
                }
            }

            // Runs whether or not mail goes through the server, but only when an address is filled
            // in. For example, "abc" makes MailAddress throw a FormatException.
            if (!string.IsNullOrWhiteSpace(EmailAddressTextEdit.Text))
            {
                try
                {
                    new MailAddress(EmailAddressTextEdit.Text.Trim());
                }
                catch (FormatException)
                {
                    errors.Add("Invalid email address: " + EmailAddressTextEdit.Text);
                }
            }

            // Returning before any write leaves the settings unchanged when anything is invalid.
            if (errors.Count > 0)
            {
                return errors;
            }

            foreach (var pair in values)
            {
                // Strings are stored trimmed, so " smtp.host " is saved as "smtp.host". The port
                // is stored as the int taken from the spin edit.
                typeof(ApplicationSettings).GetProperty(pair.Key).SetValue(settings, pair.Value is string ? ((string)pair.Value).Trim() : pair.Value, null);
            }
            // These two flags are not in the dictionary, so they are never validated and are
            // written as they stand.
            settings.SSL = SSLCheckEdit.Checked;
            settings.SendMailViaServer = SendMailViaServerCheckEdit.Checked;
            // An empty list tells the caller the values were written.
            return errors;
        }

        /// <summary>
        /// Places the label at x 8, three pixels below the top of the editor it sits beside.
        /// </summary>
        private static DevExpress.XtraEditors.LabelControl AddLabel(Control parent, string text, int top)
        {
            var label = new DevExpress.XtraEditors.LabelControl();
            label.Location = new System.Drawing.Point(8, top + 3);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private void InitializeComponent()
        {
            this.HostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.HostPortSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.SSLCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EmailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EmailUsernameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.EmailPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SendMailViaServerCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.SuspendLayout();
            // 
            // HostTextEdit
            // 
            AddLabel(this, "SMTP host:", 8);
            this.HostTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.HostTextEdit.Location = new System.Drawing.Point(110, 8);
            this.HostTextEdit.Name = "HostTextEdit";
            this.HostTextEdit.Size = new System.Drawing.Size(380, 20);
            this.HostTextEdit.TabIndex = 0;
            // 
            // HostPortSpinEdit
            // 
            AddLabel(this, "Port:", 34);
            this.HostPortSpinEdit.Location = new System.Drawing.Point(110, 34);
            this.HostPortSpinEdit.Name = "HostPortSpinEdit";
            this.HostPortSpinEdit.Properties.IsFloatValue = false;
            this.HostPortSpinEdit.Properties.MaxValue = new decimal(65535);
            this.HostPortSpinEdit.Properties.MinValue = new decimal(0);
            this.HostPortSpinEdit.Size = new System.Drawing.Size(100, 20);
            this.HostPortSpinEdit.TabIndex = 1;
            // 
            // SSLCheckEdit
            // 
            this.SSLCheckEdit.Location = new System.Drawing.Point(220, 34);
            this.SSLCheckEdit.Name = "SSLCheckEdit";
            this.SSLCheckEdit.Properties.Caption = "Use SSL";
            this.SSLCheckEdit.Size = new System.Drawing.Size(120, 19);
            this.SSLCheckEdit.TabIndex = 2;
            // 
            // EmailAddressTextEdit
            // 
            AddLabel(this, "Sender address:", 60);
            this.EmailAddressTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.EmailAddressTextEdit.Location = new System.Drawing.Point(110, 60);
            this.EmailAddressTextEdit.Name = "EmailAddressTextEdit";
            this.EmailAddressTextEdit.Size = new System.Drawing.Size(380, 20);
            this.EmailAddressTextEdit.TabIndex = 3;
            // 
            // EmailUsernameTextEdit
            // 
            AddLabel(this, "Username:", 86);
            this.EmailUsernameTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.EmailUsernameTextEdit.Location = new System.Drawing.Point(110, 86);
            this.EmailUsernameTextEdit.Name = "EmailUsernameTextEdit";
            this.EmailUsernameTextEdit.Size = new System.Drawing.Size(380, 20);
            this.EmailUsernameTextEdit.TabIndex = 4;
            // 
            // EmailPasswordTextEdit
            // 
            AddLabel(this, "Password:", 112);
            this.EmailPasswordTextEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.EmailPasswordTextEdit.Location = new System.Drawing.Point(110, 112);
            this.EmailPasswordTextEdit.Name = "EmailPasswordTextEdit";
            this.EmailPasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.EmailPasswordTextEdit.Size = new System.Drawing.Size(380, 20);
            this.EmailPasswordTextEdit.TabIndex = 5;
            // 
            // SendMailViaServerCheckEdit
            // 
            this.SendMailViaServerCheckEdit.Location = new System.Drawing.Point(108, 140);
            this.SendMailViaServerCheckEdit.Name = "SendMailViaServerCheckEdit";
            this.SendMailViaServerCheckEdit.Properties.Caption = "Send mail via the server (web service) instead of SMTP";
            this.SendMailViaServerCheckEdit.Size = new System.Drawing.Size(380, 19);
            this.SendMailViaServerCheckEdit.TabIndex = 6;
            // 
            // MailSettingsUC
            // 
            this.Controls.Add(this.HostTextEdit);
            this.Controls.Add(this.HostPortSpinEdit);
            this.Controls.Add(this.SSLCheckEdit);
            this.Controls.Add(this.EmailAddressTextEdit);
            this.Controls.Add(this.EmailUsernameTextEdit);
            this.Controls.Add(this.EmailPasswordTextEdit);
            this.Controls.Add(this.SendMailViaServerCheckEdit);
            this.Name = "MailSettingsUC";
            this.Size = new System.Drawing.Size(500, 170);
            this.ResumeLayout(false);
        }
    }
}
