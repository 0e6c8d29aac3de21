namespace DataExtractionTool.View
{
    partial class RegistrationView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.FieldsTable = new System.Windows.Forms.TableLayoutPanel();
            this.EndpointNameLabel = new System.Windows.Forms.Label();
            this.EndpointNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AddressLabel = new System.Windows.Forms.Label();
            this.AddressTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.UserLabel = new System.Windows.Forms.Label();
            this.UserTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.SSLCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AccountNameLabel = new System.Windows.Forms.Label();
            this.AccountNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AccountPasswordLabel = new System.Windows.Forms.Label();
            this.AccountPasswordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.StatusLabel = new DevExpress.XtraEditors.LabelControl();
            this.RegisterButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.FieldsTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.EndpointNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddressTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSLCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountPasswordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FieldsTable
            // 
            this.FieldsTable.ColumnCount = 2;
            this.FieldsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.FieldsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FieldsTable.Controls.Add(this.EndpointNameLabel, 0, 0);
            this.FieldsTable.Controls.Add(this.EndpointNameTextEdit, 1, 0);
            this.FieldsTable.Controls.Add(this.AddressLabel, 0, 1);
            this.FieldsTable.Controls.Add(this.AddressTextEdit, 1, 1);
            this.FieldsTable.Controls.Add(this.UserLabel, 0, 2);
            this.FieldsTable.Controls.Add(this.UserTextEdit, 1, 2);
            this.FieldsTable.Controls.Add(this.PasswordLabel, 0, 3);
            this.FieldsTable.Controls.Add(this.PasswordTextEdit, 1, 3);
            this.FieldsTable.Controls.Add(this.SSLCheckEdit, 1, 4);
            this.FieldsTable.Controls.Add(this.AccountNameLabel, 0, 5);
            this.FieldsTable.Controls.Add(this.AccountNameTextEdit, 1, 5);
            this.FieldsTable.Controls.Add(this.AccountPasswordLabel, 0, 6);
            this.FieldsTable.Controls.Add(this.AccountPasswordTextEdit, 1, 6);
            this.FieldsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FieldsTable.Location = new System.Drawing.Point(0, 0);
            this.FieldsTable.Name = "FieldsTable";
            this.FieldsTable.Padding = new System.Windows.Forms.Padding(8);
            this.FieldsTable.RowCount = 8;
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.FieldsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FieldsTable.Size = new System.Drawing.Size(460, 216);
            this.FieldsTable.TabIndex = 0;
            // 
            // EndpointNameLabel
            // 
            this.EndpointNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndpointNameLabel.Name = "EndpointNameLabel";
            this.EndpointNameLabel.Text = "Endpoint name";
            this.EndpointNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EndpointNameTextEdit
            // 
            this.EndpointNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EndpointNameTextEdit.Name = "EndpointNameTextEdit";
            this.EndpointNameTextEdit.TabIndex = 0;
            // 
            // AddressLabel
            // 
            this.AddressLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressLabel.Name = "AddressLabel";
            this.AddressLabel.Text = "Web service address";
            this.AddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddressTextEdit
            // 
            this.AddressTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AddressTextEdit.Name = "AddressTextEdit";
            this.AddressTextEdit.TabIndex = 1;
            // 
            // UserLabel
            // 
            this.UserLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserLabel.Name = "UserLabel";
            this.UserLabel.Text = "User (DOMAIN\\user)";
            this.UserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UserTextEdit
            // 
            this.UserTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UserTextEdit.Name = "UserTextEdit";
            this.UserTextEdit.TabIndex = 2;
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PasswordLabel.Name = "PasswordLabel";
            this.PasswordLabel.Text = "Password";
            this.PasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PasswordTextEdit
            // 
            this.PasswordTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PasswordTextEdit.Name = "PasswordTextEdit";
            this.PasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.PasswordTextEdit.TabIndex = 3;
            // 
            // SSLCheckEdit
            // 
            this.SSLCheckEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SSLCheckEdit.EditValue = true;
            this.SSLCheckEdit.Name = "SSLCheckEdit";
            this.SSLCheckEdit.Properties.Caption = "SSL";
            this.SSLCheckEdit.TabIndex = 4;
            // 
            // AccountNameLabel
            // 
            this.AccountNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountNameLabel.Name = "AccountNameLabel";
            this.AccountNameLabel.Text = "Account name";
            this.AccountNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccountNameTextEdit
            // 
            this.AccountNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountNameTextEdit.Name = "AccountNameTextEdit";
            this.AccountNameTextEdit.TabIndex = 5;
            // 
            // AccountPasswordLabel
            // 
            this.AccountPasswordLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountPasswordLabel.Name = "AccountPasswordLabel";
            this.AccountPasswordLabel.Text = "Account password";
            this.AccountPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AccountPasswordTextEdit
            // 
            this.AccountPasswordTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccountPasswordTextEdit.Name = "AccountPasswordTextEdit";
            this.AccountPasswordTextEdit.Properties.UseSystemPasswordChar = true;
            this.AccountPasswordTextEdit.TabIndex = 6;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.StatusLabel);
            this.ButtonPanel.Controls.Add(this.RegisterButton);
            this.ButtonPanel.Controls.Add(this.CancelSimpleButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 216);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(460, 40);
            this.ButtonPanel.TabIndex = 1;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Location = new System.Drawing.Point(12, 13);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(200, 13);
            this.StatusLabel.TabIndex = 2;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.RegisterButton.Location = new System.Drawing.Point(286, 8);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new System.Drawing.Size(80, 24);
            this.RegisterButton.TabIndex = 0;
            this.RegisterButton.Text = "Register";
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // CancelSimpleButton
            // 
            this.CancelSimpleButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.CancelSimpleButton.Location = new System.Drawing.Point(372, 8);
            this.CancelSimpleButton.Name = "CancelSimpleButton";
            this.CancelSimpleButton.Size = new System.Drawing.Size(80, 24);
            this.CancelSimpleButton.TabIndex = 1;
            this.CancelSimpleButton.Text = "Cancel";
            this.CancelSimpleButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // RegistrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 256);
            this.Controls.Add(this.FieldsTable);
            this.Controls.Add(this.ButtonPanel);
            this.MaximizeBox = false;
            this.Name = "RegistrationView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register the Data Extraction Tool";
            this.FieldsTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EndpointNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AddressTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSLCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AccountPasswordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel FieldsTable;
        private System.Windows.Forms.Label EndpointNameLabel;
        private DevExpress.XtraEditors.TextEdit EndpointNameTextEdit;
        private System.Windows.Forms.Label AddressLabel;
        private DevExpress.XtraEditors.TextEdit AddressTextEdit;
        private System.Windows.Forms.Label UserLabel;
        private DevExpress.XtraEditors.TextEdit UserTextEdit;
        private System.Windows.Forms.Label PasswordLabel;
        private DevExpress.XtraEditors.TextEdit PasswordTextEdit;
        private DevExpress.XtraEditors.CheckEdit SSLCheckEdit;
        private System.Windows.Forms.Label AccountNameLabel;
        private DevExpress.XtraEditors.TextEdit AccountNameTextEdit;
        private System.Windows.Forms.Label AccountPasswordLabel;
        private DevExpress.XtraEditors.TextEdit AccountPasswordTextEdit;
        private DevExpress.XtraEditors.PanelControl ButtonPanel;
        private DevExpress.XtraEditors.LabelControl StatusLabel;
        private DevExpress.XtraEditors.SimpleButton RegisterButton;
        private DevExpress.XtraEditors.SimpleButton CancelSimpleButton;
    }
}
