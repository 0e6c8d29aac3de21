namespace DataExtractionTool.View
{
    partial class PollSettingsView
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl SettingsPanel;
        private DevExpress.XtraEditors.CheckEdit AllowPollingCheckEdit;
        private DevExpress.XtraEditors.CheckEdit AllowInsertsCheckEdit;
        private DevExpress.XtraEditors.CheckEdit AllowUpdateCheckEdit;
        private DevExpress.XtraEditors.CheckEdit AllowDeleteCheckEdit;
        private DevExpress.XtraEditors.LabelControl EndpointLabelControl;
        private DevExpress.XtraEditors.LookUpEdit EndpointLookUpEdit;
        private DevExpress.XtraTab.XtraTabControl MailTabControl;
        private DevExpress.XtraTab.XtraTabPage UpdateFilesMailTab;
        private DevExpress.XtraTab.XtraTabPage PollingMailTab;
        private DevExpress.XtraEditors.PanelControl ButtonsPanel;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CloseButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SettingsPanel = new DevExpress.XtraEditors.PanelControl();
            this.AllowPollingCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AllowInsertsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AllowUpdateCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.AllowDeleteCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.EndpointLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.EndpointLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.MailTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.UpdateFilesMailTab = new DevExpress.XtraTab.XtraTabPage();
            this.PollingMailTab = new DevExpress.XtraTab.XtraTabPage();
            this.ButtonsPanel = new DevExpress.XtraEditors.PanelControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CloseButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.MailTabControl)).BeginInit();
            this.MailTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // SettingsPanel
            // 
            this.SettingsPanel.Controls.Add(this.AllowPollingCheckEdit);
            this.SettingsPanel.Controls.Add(this.AllowInsertsCheckEdit);
            this.SettingsPanel.Controls.Add(this.AllowUpdateCheckEdit);
            this.SettingsPanel.Controls.Add(this.AllowDeleteCheckEdit);
            this.SettingsPanel.Controls.Add(this.EndpointLabelControl);
            this.SettingsPanel.Controls.Add(this.EndpointLookUpEdit);
            this.SettingsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.SettingsPanel.Name = "SettingsPanel";
            this.SettingsPanel.Size = new System.Drawing.Size(680, 96);
            // 
            // AllowPollingCheckEdit
            // 
            this.AllowPollingCheckEdit.Location = new System.Drawing.Point(12, 10);
            this.AllowPollingCheckEdit.Name = "AllowPollingCheckEdit";
            this.AllowPollingCheckEdit.Properties.Caption = "Allow polling";
            this.AllowPollingCheckEdit.Size = new System.Drawing.Size(150, 19);
            this.AllowPollingCheckEdit.TabIndex = 0;
            this.AllowPollingCheckEdit.ToolTip = "Let the server send queries, update-files tasks and commands to this tool.";
            // 
            // AllowInsertsCheckEdit
            // 
            this.AllowInsertsCheckEdit.Location = new System.Drawing.Point(170, 10);
            this.AllowInsertsCheckEdit.Name = "AllowInsertsCheckEdit";
            this.AllowInsertsCheckEdit.Properties.Caption = "Allow inserts";
            this.AllowInsertsCheckEdit.Size = new System.Drawing.Size(150, 19);
            this.AllowInsertsCheckEdit.TabIndex = 1;
            // 
            // AllowUpdateCheckEdit
            // 
            this.AllowUpdateCheckEdit.Location = new System.Drawing.Point(328, 10);
            this.AllowUpdateCheckEdit.Name = "AllowUpdateCheckEdit";
            this.AllowUpdateCheckEdit.Properties.Caption = "Allow updates";
            this.AllowUpdateCheckEdit.Size = new System.Drawing.Size(150, 19);
            this.AllowUpdateCheckEdit.TabIndex = 2;
            // 
            // AllowDeleteCheckEdit
            // 
            this.AllowDeleteCheckEdit.Location = new System.Drawing.Point(486, 10);
            this.AllowDeleteCheckEdit.Name = "AllowDeleteCheckEdit";
            this.AllowDeleteCheckEdit.Properties.Caption = "Allow deletes";
            this.AllowDeleteCheckEdit.Size = new System.Drawing.Size(150, 19);
            this.AllowDeleteCheckEdit.TabIndex = 3;
            // 
            // EndpointLabelControl
            // 
            this.EndpointLabelControl.Location = new System.Drawing.Point(14, 51);
            this.EndpointLabelControl.Name = "EndpointLabelControl";
            this.EndpointLabelControl.Text = "Polling endpoint:";
            // 
            // EndpointLookUpEdit
            // 
            this.EndpointLookUpEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.EndpointLookUpEdit.Location = new System.Drawing.Point(120, 48);
            this.EndpointLookUpEdit.Name = "EndpointLookUpEdit";
            this.EndpointLookUpEdit.Properties.NullText = "Please select an endpoint";
            this.EndpointLookUpEdit.Size = new System.Drawing.Size(546, 20);
            this.EndpointLookUpEdit.TabIndex = 4;
            // 
            // MailTabControl
            // 
            this.MailTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MailTabControl.Name = "MailTabControl";
            this.MailTabControl.SelectedTabPage = this.UpdateFilesMailTab;
            this.MailTabControl.TabIndex = 5;
            this.MailTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.UpdateFilesMailTab,
            this.PollingMailTab});
            // 
            // UpdateFilesMailTab
            // 
            this.UpdateFilesMailTab.Image = global::DataExtractionTool.Properties.Resources.Envelope;
            this.UpdateFilesMailTab.Name = "UpdateFilesMailTab";
            this.UpdateFilesMailTab.Text = "Update files task mail";
            // 
            // PollingMailTab
            // 
            this.PollingMailTab.Image = global::DataExtractionTool.Properties.Resources.Envelope;
            this.PollingMailTab.Name = "PollingMailTab";
            this.PollingMailTab.Text = "Polling query mail";
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Controls.Add(this.SaveButton);
            this.ButtonsPanel.Controls.Add(this.CloseButton);
            this.ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonsPanel.Name = "ButtonsPanel";
            this.ButtonsPanel.Size = new System.Drawing.Size(680, 44);
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.SaveButton.Location = new System.Drawing.Point(488, 10);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(85, 24);
            this.SaveButton.TabIndex = 6;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.CloseButton.Location = new System.Drawing.Point(581, 10);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(85, 24);
            this.CloseButton.TabIndex = 7;
            this.CloseButton.Text = "Cancel";
            this.CloseButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // PollSettingsView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 560);
            this.Controls.Add(this.MailTabControl);
            this.Controls.Add(this.ButtonsPanel);
            this.Controls.Add(this.SettingsPanel);
            this.Name = "PollSettingsView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Poll settings";
            ((System.ComponentModel.ISupportInitialize)(this.MailTabControl)).EndInit();
            this.MailTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
