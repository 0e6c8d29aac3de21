namespace DataExtractionTool.View.UserControls.FTP
{
    partial class FTPSettingsUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FTPSettingsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.timeoutSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.connectionTestLabel = new DevExpress.XtraEditors.LabelControl();
            this.testConnectionButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveDownloadLocationTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.usernameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ftpAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.passiveModeToggleSwitch = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFTPAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFTPUsername = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFTPPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFTPLocation = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTestConnection = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlLabelTestConnection = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancelButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSaveButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassiveMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemTimeout = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControl)).BeginInit();
            this.FTPSettingsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDownloadLocationTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passiveModeToggleSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPUsername)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTestConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLabelTestConnection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSaveButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassiveMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTimeout)).BeginInit();
            this.SuspendLayout();
            // 
            // FTPSettingsLayoutControl
            // 
            this.FTPSettingsLayoutControl.Controls.Add(this.timeoutSpinEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.nameTextEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.saveButton);
            this.FTPSettingsLayoutControl.Controls.Add(this.cancelButton);
            this.FTPSettingsLayoutControl.Controls.Add(this.connectionTestLabel);
            this.FTPSettingsLayoutControl.Controls.Add(this.testConnectionButton);
            this.FTPSettingsLayoutControl.Controls.Add(this.saveDownloadLocationTextEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.passwordTextEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.usernameTextEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.ftpAddressTextEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.portSpinEdit);
            this.FTPSettingsLayoutControl.Controls.Add(this.passiveModeToggleSwitch);
            this.FTPSettingsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FTPSettingsLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.FTPSettingsLayoutControl.Name = "FTPSettingsLayoutControl";
            this.FTPSettingsLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(408, 299, 250, 350);
            this.FTPSettingsLayoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            this.FTPSettingsLayoutControl.Root = this.layoutControlGroup;
            this.FTPSettingsLayoutControl.Size = new System.Drawing.Size(464, 223);
            this.FTPSettingsLayoutControl.TabIndex = 0;
            this.FTPSettingsLayoutControl.Text = "FTPSettingsLayoutControl";
            // 
            // timeoutSpinEdit
            // 
            this.timeoutSpinEdit.EditValue = new decimal(new int[] {
            25000,
            0,
            0,
            0});
            this.timeoutSpinEdit.Location = new System.Drawing.Point(120, 133);
            this.timeoutSpinEdit.Name = "timeoutSpinEdit";
            this.timeoutSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.timeoutSpinEdit.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeoutSpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.timeoutSpinEdit.Size = new System.Drawing.Size(214, 20);
            this.timeoutSpinEdit.StyleController = this.FTPSettingsLayoutControl;
            this.timeoutSpinEdit.TabIndex = 14;
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Location = new System.Drawing.Point(120, 12);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Size = new System.Drawing.Size(332, 20);
            this.nameTextEdit.StyleController = this.FTPSettingsLayoutControl;
            this.nameTextEdit.TabIndex = 12;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(152, 183);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(300, 22);
            this.saveButton.StyleController = this.FTPSettingsLayoutControl;
            this.saveButton.TabIndex = 11;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(12, 183);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(136, 22);
            this.cancelButton.StyleController = this.FTPSettingsLayoutControl;
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // connectionTestLabel
            // 
            this.connectionTestLabel.Location = new System.Drawing.Point(398, 157);
            this.connectionTestLabel.Name = "connectionTestLabel";
            this.connectionTestLabel.Size = new System.Drawing.Size(54, 13);
            this.connectionTestLabel.StyleController = this.FTPSettingsLayoutControl;
            this.connectionTestLabel.TabIndex = 9;
            this.connectionTestLabel.Text = "Connection";
            // 
            // testConnectionButton
            // 
            this.testConnectionButton.Location = new System.Drawing.Point(12, 157);
            this.testConnectionButton.Name = "testConnectionButton";
            this.testConnectionButton.Size = new System.Drawing.Size(382, 22);
            this.testConnectionButton.StyleController = this.FTPSettingsLayoutControl;
            this.testConnectionButton.TabIndex = 8;
            this.testConnectionButton.Text = "Test Connection";
            this.testConnectionButton.Click += new System.EventHandler(this.TestConnectionButton_Click);
            // 
            // saveDownloadLocationTextEdit
            // 
            this.saveDownloadLocationTextEdit.EditValue = "";
            this.saveDownloadLocationTextEdit.Location = new System.Drawing.Point(120, 109);
            this.saveDownloadLocationTextEdit.Name = "saveDownloadLocationTextEdit";
            this.saveDownloadLocationTextEdit.Size = new System.Drawing.Size(332, 20);
            this.saveDownloadLocationTextEdit.StyleController = this.FTPSettingsLayoutControl;
            this.saveDownloadLocationTextEdit.TabIndex = 7;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.EditValue = "";
            this.passwordTextEdit.EnterMoveNextControl = true;
            this.passwordTextEdit.Location = new System.Drawing.Point(120, 85);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.Mask.EditMask = ".{1,}";
            this.passwordTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(332, 20);
            this.passwordTextEdit.StyleController = this.FTPSettingsLayoutControl;
            this.passwordTextEdit.TabIndex = 6;
            // 
            // usernameTextEdit
            // 
            this.usernameTextEdit.EditValue = "";
            this.usernameTextEdit.EnterMoveNextControl = true;
            this.usernameTextEdit.Location = new System.Drawing.Point(120, 61);
            this.usernameTextEdit.Name = "usernameTextEdit";
            this.usernameTextEdit.Properties.Mask.EditMask = ".{1,}";
            this.usernameTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.usernameTextEdit.Size = new System.Drawing.Size(332, 20);
            this.usernameTextEdit.StyleController = this.FTPSettingsLayoutControl;
            this.usernameTextEdit.TabIndex = 5;
            // 
            // ftpAddressTextEdit
            // 
            this.ftpAddressTextEdit.EditValue = "";
            this.ftpAddressTextEdit.EnterMoveNextControl = true;
            this.ftpAddressTextEdit.Location = new System.Drawing.Point(120, 36);
            this.ftpAddressTextEdit.Name = "ftpAddressTextEdit";
            this.ftpAddressTextEdit.Properties.Mask.EditMask = ".{1,}";
            this.ftpAddressTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.ftpAddressTextEdit.Size = new System.Drawing.Size(224, 20);
            this.ftpAddressTextEdit.StyleController = this.FTPSettingsLayoutControl;
            this.ftpAddressTextEdit.TabIndex = 4;
            // 
            // portSpinEdit
            // 
            this.portSpinEdit.EditValue = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.portSpinEdit.Location = new System.Drawing.Point(378, 36);
            this.portSpinEdit.Name = "portSpinEdit";
            this.portSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.portSpinEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.portSpinEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.portSpinEdit.Size = new System.Drawing.Size(74, 20);
            this.portSpinEdit.StyleController = this.FTPSettingsLayoutControl;
            this.portSpinEdit.TabIndex = 13;
            // 
            // passiveModeToggleSwitch
            // 
            this.passiveModeToggleSwitch.EditValue = true;
            this.passiveModeToggleSwitch.Location = new System.Drawing.Point(338, 133);
            this.passiveModeToggleSwitch.Name = "passiveModeToggleSwitch";
            this.passiveModeToggleSwitch.Properties.Appearance.Options.UseTextOptions = true;
            this.passiveModeToggleSwitch.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.passiveModeToggleSwitch.Properties.Caption = "Passive Mode";
            this.passiveModeToggleSwitch.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.passiveModeToggleSwitch.Size = new System.Drawing.Size(114, 19);
            this.passiveModeToggleSwitch.StyleController = this.FTPSettingsLayoutControl;
            this.passiveModeToggleSwitch.TabIndex = 15;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFTPAddress,
            this.layoutControlItemFTPUsername,
            this.layoutControlItemFTPPassword,
            this.layoutControlItemFTPLocation,
            this.layoutControlItemTestConnection,
            this.layoutControlLabelTestConnection,
            this.layoutControlItemCancelButton,
            this.layoutControlItemSaveButton,
            this.layoutControlName,
            this.layoutControlItemPort,
            this.layoutControlItemPassiveMode,
            this.layoutControlItemTimeout});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Size = new System.Drawing.Size(464, 223);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItemFTPAddress
            // 
            this.layoutControlItemFTPAddress.Control = this.ftpAddressTextEdit;
            this.layoutControlItemFTPAddress.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemFTPAddress.Name = "layoutControlItemFTPAddress";
            this.layoutControlItemFTPAddress.Size = new System.Drawing.Size(336, 25);
            this.layoutControlItemFTPAddress.Text = "FTP Address:";
            this.layoutControlItemFTPAddress.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItemFTPUsername
            // 
            this.layoutControlItemFTPUsername.Control = this.usernameTextEdit;
            this.layoutControlItemFTPUsername.Location = new System.Drawing.Point(0, 49);
            this.layoutControlItemFTPUsername.Name = "layoutControlItemFTPUsername";
            this.layoutControlItemFTPUsername.Size = new System.Drawing.Size(444, 24);
            this.layoutControlItemFTPUsername.Text = "Username:";
            this.layoutControlItemFTPUsername.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItemFTPPassword
            // 
            this.layoutControlItemFTPPassword.Control = this.passwordTextEdit;
            this.layoutControlItemFTPPassword.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItemFTPPassword.Name = "layoutControlItemFTPPassword";
            this.layoutControlItemFTPPassword.Size = new System.Drawing.Size(444, 24);
            this.layoutControlItemFTPPassword.Text = "Password:";
            this.layoutControlItemFTPPassword.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItemFTPLocation
            // 
            this.layoutControlItemFTPLocation.Control = this.saveDownloadLocationTextEdit;
            this.layoutControlItemFTPLocation.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItemFTPLocation.Name = "layoutControlItemFTPLocation";
            this.layoutControlItemFTPLocation.Size = new System.Drawing.Size(444, 24);
            this.layoutControlItemFTPLocation.Text = "Location to save files:";
            this.layoutControlItemFTPLocation.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItemTestConnection
            // 
            this.layoutControlItemTestConnection.Control = this.testConnectionButton;
            this.layoutControlItemTestConnection.Location = new System.Drawing.Point(0, 145);
            this.layoutControlItemTestConnection.Name = "layoutControlItemTestConnection";
            this.layoutControlItemTestConnection.Size = new System.Drawing.Size(386, 26);
            this.layoutControlItemTestConnection.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemTestConnection.TextVisible = false;
            // 
            // layoutControlLabelTestConnection
            // 
            this.layoutControlLabelTestConnection.Control = this.connectionTestLabel;
            this.layoutControlLabelTestConnection.Location = new System.Drawing.Point(386, 145);
            this.layoutControlLabelTestConnection.Name = "layoutControlLabelTestConnection";
            this.layoutControlLabelTestConnection.Size = new System.Drawing.Size(58, 26);
            this.layoutControlLabelTestConnection.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlLabelTestConnection.TextVisible = false;
            // 
            // layoutControlItemCancelButton
            // 
            this.layoutControlItemCancelButton.Control = this.cancelButton;
            this.layoutControlItemCancelButton.Location = new System.Drawing.Point(0, 171);
            this.layoutControlItemCancelButton.Name = "layoutControlItemCancelButton";
            this.layoutControlItemCancelButton.Size = new System.Drawing.Size(140, 32);
            this.layoutControlItemCancelButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancelButton.TextVisible = false;
            // 
            // layoutControlItemSaveButton
            // 
            this.layoutControlItemSaveButton.Control = this.saveButton;
            this.layoutControlItemSaveButton.Location = new System.Drawing.Point(140, 171);
            this.layoutControlItemSaveButton.Name = "layoutControlItemSaveButton";
            this.layoutControlItemSaveButton.Size = new System.Drawing.Size(304, 32);
            this.layoutControlItemSaveButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSaveButton.TextVisible = false;
            // 
            // layoutControlName
            // 
            this.layoutControlName.Control = this.nameTextEdit;
            this.layoutControlName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlName.Name = "layoutControlName";
            this.layoutControlName.Size = new System.Drawing.Size(444, 24);
            this.layoutControlName.Text = "Name:";
            this.layoutControlName.TextSize = new System.Drawing.Size(105, 13);
            // 
            // layoutControlItemPort
            // 
            this.layoutControlItemPort.Control = this.portSpinEdit;
            this.layoutControlItemPort.Location = new System.Drawing.Point(336, 24);
            this.layoutControlItemPort.MinSize = new System.Drawing.Size(50, 25);
            this.layoutControlItemPort.Name = "layoutControlItemPort";
            this.layoutControlItemPort.Size = new System.Drawing.Size(108, 25);
            this.layoutControlItemPort.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemPort.Text = "Port";
            this.layoutControlItemPort.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemPort.TextLocation = DevExpress.Utils.Locations.Left;
            this.layoutControlItemPort.TextSize = new System.Drawing.Size(20, 13);
            this.layoutControlItemPort.TextToControlDistance = 10;
            // 
            // layoutControlItemPassiveMode
            // 
            this.layoutControlItemPassiveMode.Control = this.passiveModeToggleSwitch;
            this.layoutControlItemPassiveMode.Location = new System.Drawing.Point(326, 121);
            this.layoutControlItemPassiveMode.Name = "layoutControlItemPassiveMode";
            this.layoutControlItemPassiveMode.Size = new System.Drawing.Size(118, 24);
            this.layoutControlItemPassiveMode.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPassiveMode.TextVisible = false;
            // 
            // layoutControlItemTimeout
            // 
            this.layoutControlItemTimeout.Control = this.timeoutSpinEdit;
            this.layoutControlItemTimeout.Location = new System.Drawing.Point(0, 121);
            this.layoutControlItemTimeout.Name = "layoutControlItemTimeout";
            this.layoutControlItemTimeout.Size = new System.Drawing.Size(326, 24);
            this.layoutControlItemTimeout.Text = "Timeout";
            this.layoutControlItemTimeout.TextSize = new System.Drawing.Size(105, 13);
            // 
            // FTPSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FTPSettingsLayoutControl);
            this.Name = "FTPSettingsUC";
            this.Size = new System.Drawing.Size(464, 223);
            ((System.ComponentModel.ISupportInitialize)(this.FTPSettingsLayoutControl)).EndInit();
            this.FTPSettingsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timeoutSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveDownloadLocationTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.usernameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ftpAddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passiveModeToggleSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPUsername)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFTPLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTestConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlLabelTestConnection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancelButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSaveButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassiveMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTimeout)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl FTPSettingsLayoutControl;
        private DevExpress.XtraEditors.TextEdit ftpAddressTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFTPAddress;
        private DevExpress.XtraEditors.TextEdit saveDownloadLocationTextEdit;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit usernameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFTPUsername;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFTPPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFTPLocation;
        private DevExpress.XtraEditors.LabelControl connectionTestLabel;
        private DevExpress.XtraEditors.SimpleButton testConnectionButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTestConnection;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlLabelTestConnection;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancelButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSaveButton;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPort;
        private DevExpress.XtraEditors.SpinEdit portSpinEdit;
        private DevExpress.XtraEditors.SpinEdit timeoutSpinEdit;
        private DevExpress.XtraEditors.CheckEdit passiveModeToggleSwitch;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassiveMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTimeout;
    }
}
