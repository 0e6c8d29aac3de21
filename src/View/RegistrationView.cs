using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using DataExtractionTool.View.Messages;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View
{
    /// <summary>
    /// Registers the tool with a web service endpoint. Started by Program it is the first
    /// window and opens the main window once registered; from the main window it adds a
    /// further endpoint and closes with OK.
    /// </summary>
    public partial class RegistrationView : XtraForm, IWebserviceListener
    {
        private readonly bool startedByProgram;

        public RegistrationView(bool startedByProgram)
        {
            InitializeComponent();
            this.startedByProgram = startedByProgram;
        }

        private List<string> CheckValues()
        {
            List<string> messages = new List<string>();
            Uri address;
            if (!Uri.TryCreate(AddressTextEdit.Text.Trim(), UriKind.Absolute, out address))
                messages.Add("A valid web service address is required!");

            // The web service client splits the user into domain and name at the backslash.
            string[] user = UserTextEdit.Text.Split('\\');
            if (user.Length != 2 || string.IsNullOrWhiteSpace(user[0]) || string.IsNullOrWhiteSpace(user[1]))
                messages.Add("The web service user must be given as DOMAIN\\user!");

            if (string.IsNullOrWhiteSpace(AccountNameTextEdit.Text))
                messages.Add("An account name is required!");

            if (string.IsNullOrEmpty(AccountPasswordTextEdit.Text))
                messages.Add("An account password is required!");

            return messages;
        }

        private Endpoint CreateEndpoint()
        {
            string address = AddressTextEdit.Text.Trim();
            return new Endpoint
            {
                EndpointName = string.IsNullOrWhiteSpace(EndpointNameTextEdit.Text) ? address : EndpointNameTextEdit.Text.Trim(),
                EndpointAddress = address,
                Username = UserTextEdit.Text.Trim(),
                Password = PasswordTextEdit.Text,
                SSL = SSLCheckEdit.Checked
            };
        }

        private void SetBusy(bool busy)
        {
            FieldsTable.Enabled = !busy;
            RegisterButton.Enabled = !busy;
            StatusLabel.Text = busy ? "Registering..." : string.Empty;
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            List<string> messages = CheckValues();
            if (messages.Count > 0)
            {
                HelpController.getInstance().displayMessage(TypeMessage.Error, messages);
                return;
            }

            SetBusy(true);
            new WebserviceController().RegisterDataExtractionTool(this, AccountNameTextEdit.Text.Trim(),
                AccountPasswordTextEdit.Text, CreateEndpoint());
        }

        /// <summary>
        /// The registration's answer: the tool's GUID when it succeeded, the service's message
        /// otherwise. On success the endpoint is stored with the GUID as its key; the first
        /// registration also gives the settings their key and name.
        /// </summary>
        public void updateStatus(string message, bool succeeded)
        {
            SetBusy(false);
            if (!succeeded)
            {
                new Dialog(TypeMessage.Error, message).ShowDialog();
                return;
            }

            Endpoint endpoint = CreateEndpoint();
            endpoint.UniqueKey = message;
            endpoint.Save();

            ApplicationSettings settings = LocalStorageController.GetInstance().GetApplicationSettings();
            if (startedByProgram || string.IsNullOrWhiteSpace(settings.UniqueKey))
            {
                settings.UniqueKey = message;
                settings.Name = AccountNameTextEdit.Text.Trim();
                settings.Save();
            }

            if (startedByProgram)
            {
                // This form stays the application's main form, hidden, until the main window closes.
                Hide();
                MainView mainView = MainView.getInstance();
                mainView.FormClosed += (s, e) => Close();
                mainView.Show();
            }
            else
            {
                new SimpleMessage("Endpoint has been registered!").ShowDialog();
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
