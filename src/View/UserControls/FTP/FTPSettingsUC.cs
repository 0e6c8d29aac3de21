/*
 * A settings editor for one FTP connection. The constructors fill the editors, from passed
 * settings when editing. TestConnection checks the required fields and opens and closes a test
 * connection with FtpClient. Only after that succeeds does it copy the editor values into
 * FTPSettings, creating the object if it is null. Save repeats the test, calls FTPSettings.Save
 * and raises Save; Cancel reloads edited settings and raises Close. The task type decides whether
 * the location row is visible and whether its text goes to Location or Filename.
 */
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Model;
using DataExtractionTool.View.UserControls.FTP.Events;
using DataExtractionTool.View.UserControls.SourceEditorTransaction;
using System;
using System.Net;
using System.Net.FtpClient;
using System.Windows.Forms;

namespace DataExtractionTool.View.UserControls.FTP
{
    public partial class FTPSettingsUC : UserControl, IFtpSettingsUserControl
    {
        /// <summary>
        /// Raised only after a successful test and FTPSettings.Save, carrying the updated settings
        /// object.
        /// </summary>
        public event EventHandler<FtpConnectionUCEventArgs> Save;
        public event EventHandler<EventArgs> Close;

        #region Fields

        /// <summary>
        /// Set by the constructor to New or Edit; it is returned by GetConnectionOpeningType and
        /// decides whether Cancel reloads the settings.
        /// </summary>
        private TypeConnectionOpening typeOpening;
        protected TaskTypes m_taskType;

        #endregion

        #region Properties

        public FTPSettings FTPSettings { get; set; }

        protected TaskTypes TaskType
        {
            // Restore hides the location row; no other value makes it visible again.
            set
            {
                if (value == TaskTypes.Restore)
                {
                    layoutControlItemFTPLocation.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }

                m_taskType = value;
            }
            get
            {
                return m_taskType;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for a newly created FTP connection
        /// </summary>
        public FTPSettingsUC(TaskTypes type = TaskTypes.Backup)
        {
            InitializeComponent();

            typeOpening = TypeConnectionOpening.New;

            TaskType = type;
        }

        /// <summary>
        /// Constructor for an edited FTP connection
        /// </summary>
        public FTPSettingsUC(FTPSettings settings, TaskTypes type = TaskTypes.Backup)
        {
            InitializeComponent();

            FTPSettings = settings;

            // Must come before SetValues, which reads TaskType to choose between Location and
            // Filename.
            TaskType = type;

            SetValues();

            typeOpening = TypeConnectionOpening.Edit;
        }

        #endregion

        #region Methods

        private void SetValues()
        {
            nameTextEdit.EditValue = FTPSettings.Name;

            ftpAddressTextEdit.EditValue = FTPSettings.Address;

            usernameTextEdit.EditValue = FTPSettings.Username;

            passwordTextEdit.EditValue = FTPSettings.Password;

            portSpinEdit.EditValue = FTPSettings.Port;

            passiveModeToggleSwitch.EditValue = FTPSettings.PassiveMode;

            timeoutSpinEdit.Value = FTPSettings.Timeout;

            // Only exactly Backup shows Location; any other task type shows Filename in the same
            // editor.
            saveDownloadLocationTextEdit.EditValue = TaskType == TaskTypes.Backup ? FTPSettings.Location : FTPSettings.Filename;
        }

        private bool TestConnection()
        {
            // Null editor values become empty strings, so the blank check below treats them as
            // missing.
            string name = nameTextEdit.EditValue == null ? "" : nameTextEdit.EditValue.ToString();
            string address = ftpAddressTextEdit.EditValue == null ? "" : ftpAddressTextEdit.EditValue.ToString();
            string username = usernameTextEdit.EditValue == null ? "" : usernameTextEdit.EditValue.ToString();
            string password = passwordTextEdit.EditValue == null ? "" : passwordTextEdit.EditValue.ToString();
            string location = saveDownloadLocationTextEdit.EditValue == null ? "" : saveDownloadLocationTextEdit.EditValue.ToString();
            var port = (int)portSpinEdit.Value;
            var passiveMode = (bool)passiveModeToggleSwitch.EditValue;
            var timeout = (int)timeoutSpinEdit.Value;

            // Name, address, username and password must all be non-blank, while location may be
            // empty; for example a username of "  " shows the error dialog, returns false and
            // leaves FTPSettings untouched.
            if (!(string.IsNullOrWhiteSpace(name) || string.IsNullOrWhiteSpace(address) || string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password)))
            {
                FtpClient connection = new FtpClient();
                connection.Credentials = new NetworkCredential(username, password);
                connection.Host = address;
                connection.Port = port;
                // The spin value, with a designer default of 25000, is passed unchanged as the
                // client's connect timeout.
                connection.ConnectTimeout = timeout;

                if (passiveMode)
                {
                    connection.DataConnectionType = FtpDataConnectionType.AutoPassive;
                }
                else
                {
                    connection.DataConnectionType = FtpDataConnectionType.PORT;
                }

                try
                {
                    // The connection is only opened and closed, with no file transfer, so success
                    // means the server accepted the connect.
                    connection.Connect();

                    connection.Disconnect();

                    connectionTestLabel.Text = "Success";
                }
                catch (Exception)
                {
                    // A failed attempt sets the label to "Failed", shows the dialog and returns
                    // before any field of FTPSettings is written.
                    connection.Disconnect();
                    connectionTestLabel.Text = "Failed";
                    new Dialog(TypeMessage.Error, "Please check the FTP Settings!").ShowDialog();
                    return false;
                }

                // For a new connection the settings object exists only after the first successful
                // test, so FTPSettings stays null until then.
                if (FTPSettings == null)
                {
                    FTPSettings = new FTPSettings();
                }

                FTPSettings.Name = name;
                FTPSettings.Address = address;
                FTPSettings.Username = username;
                FTPSettings.Password = password;

                // Any task type that includes the Backup flag stores the text as Location; all
                // others store it as Filename.
                if (TaskType.HasFlag(TaskTypes.Backup))
                {
                    FTPSettings.Location = location;
                }
                else
                {
                    FTPSettings.Filename = location;
                }

                FTPSettings.Port = port;
                FTPSettings.PassiveMode = passiveMode;
                FTPSettings.Timeout = timeout;


                return true;
            }

            new Dialog(TypeMessage.Error, "Please check the FTP Settings!").ShowDialog();

            return false;
        }

        /// <summary>
        /// Has the same side effects as the button: it updates the label, may show a dialog and, on
        /// success, overwrites FTPSettings.
        /// </summary>
        public bool IsConnectionValid()
        {
            return TestConnection();
        }

        public string GetDisplayName()
        {
            return "FTP Connection";
        }


        public TypeConnectionOpening GetConnectionOpeningType()
        {
            return typeOpening;
        }

        #endregion

        #region EventHandlers

        private void TestConnectionButton_Click(object sender, EventArgs e)
        {
            TestConnection();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            // The connection is tested again here, so an unreachable server blocks saving even
            // after an earlier successful test.
            if (IsConnectionValid())
            {
                FTPSettings.Save();

                Save?.Invoke(this, new FtpConnectionUCEventArgs(FTPSettings));
            }
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Fields copied by an earlier successful test into the edited, stored settings are
            // read back from the store, so the caller's object keeps its saved values.
            if (typeOpening == TypeConnectionOpening.Edit)
            {
                FTPSettings.Load(FTPSettings.ID);
            }

            // Close is raised for both new and edited connections, after any reload.
            Close?.Invoke(this, new EventArgs());
        }


        #endregion
    }
}
