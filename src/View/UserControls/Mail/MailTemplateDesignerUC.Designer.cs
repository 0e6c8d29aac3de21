namespace DataExtractionTool.View.UserControls.Mail
{
    partial class MailTemplateDesignerUC
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.TreeList PlaceholderTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameColumn;
        private DevExpress.XtraEditors.PanelControl HeaderPanel;
        private DevExpress.XtraEditors.PanelControl BodyPanel;
        private DevExpress.XtraEditors.LabelControl MailToLabel;
        private DevExpress.XtraEditors.LabelControl SubjectLabel;
        private DevExpress.XtraEditors.LabelControl BodyLabel;
        private System.Windows.Forms.TextBox MailToTextBox;
        private System.Windows.Forms.TextBox SubjectTextBox;
        private System.Windows.Forms.TextBox BodyTextBox;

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
            this.PlaceholderTreeList = new DevExpress.XtraTreeList.TreeList();
            this.NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HeaderPanel = new DevExpress.XtraEditors.PanelControl();
            this.BodyPanel = new DevExpress.XtraEditors.PanelControl();
            this.MailToLabel = new DevExpress.XtraEditors.LabelControl();
            this.SubjectLabel = new DevExpress.XtraEditors.LabelControl();
            this.BodyLabel = new DevExpress.XtraEditors.LabelControl();
            this.MailToTextBox = new System.Windows.Forms.TextBox();
            this.SubjectTextBox = new System.Windows.Forms.TextBox();
            this.BodyTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderTreeList)).BeginInit();
            this.SuspendLayout();
            // 
            // PlaceholderTreeList
            // 
            this.PlaceholderTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.NameColumn});
            this.PlaceholderTreeList.Dock = System.Windows.Forms.DockStyle.Left;
            this.PlaceholderTreeList.Name = "PlaceholderTreeList";
            this.PlaceholderTreeList.Size = new System.Drawing.Size(200, 400);
            this.PlaceholderTreeList.TabIndex = 3;
            this.PlaceholderTreeList.DoubleClick += new System.EventHandler(this.PlaceholderTreeList_DoubleClick);
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = "Placeholders";
            this.NameColumn.FieldName = "Name";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.Visible = true;
            this.NameColumn.VisibleIndex = 0;
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.HeaderPanel.Controls.Add(this.MailToLabel);
            this.HeaderPanel.Controls.Add(this.MailToTextBox);
            this.HeaderPanel.Controls.Add(this.SubjectLabel);
            this.HeaderPanel.Controls.Add(this.SubjectTextBox);
            this.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HeaderPanel.Name = "HeaderPanel";
            this.HeaderPanel.Size = new System.Drawing.Size(400, 60);
            // 
            // MailToLabel
            // 
            this.MailToLabel.Location = new System.Drawing.Point(8, 11);
            this.MailToLabel.Name = "MailToLabel";
            this.MailToLabel.Text = "Mail to (;):";
            // 
            // MailToTextBox
            // 
            this.MailToTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MailToTextBox.Location = new System.Drawing.Point(70, 8);
            this.MailToTextBox.Name = "MailToTextBox";
            this.MailToTextBox.Size = new System.Drawing.Size(322, 20);
            this.MailToTextBox.TabIndex = 0;
            this.MailToTextBox.Enter += new System.EventHandler(this.Edit_Enter);
            // 
            // SubjectLabel
            // 
            this.SubjectLabel.Location = new System.Drawing.Point(8, 37);
            this.SubjectLabel.Name = "SubjectLabel";
            this.SubjectLabel.Text = "Subject:";
            // 
            // SubjectTextBox
            // 
            this.SubjectTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.SubjectTextBox.Location = new System.Drawing.Point(70, 34);
            this.SubjectTextBox.Name = "SubjectTextBox";
            this.SubjectTextBox.Size = new System.Drawing.Size(322, 20);
            this.SubjectTextBox.TabIndex = 1;
            this.SubjectTextBox.Enter += new System.EventHandler(this.Edit_Enter);
            // 
            // BodyPanel
            // 
            this.BodyPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BodyPanel.Controls.Add(this.BodyTextBox);
            this.BodyPanel.Controls.Add(this.BodyLabel);
            this.BodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BodyPanel.Name = "BodyPanel";
            this.BodyPanel.Padding = new System.Windows.Forms.Padding(70, 0, 8, 8);
            // 
            // BodyLabel
            // 
            this.BodyLabel.Location = new System.Drawing.Point(8, 3);
            this.BodyLabel.Name = "BodyLabel";
            this.BodyLabel.Text = "Body:";
            // 
            // BodyTextBox
            // 
            this.BodyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BodyTextBox.Multiline = true;
            this.BodyTextBox.Name = "BodyTextBox";
            this.BodyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.BodyTextBox.TabIndex = 2;
            this.BodyTextBox.Enter += new System.EventHandler(this.Edit_Enter);
            // 
            // MailTemplateDesignerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BodyPanel);
            this.Controls.Add(this.HeaderPanel);
            this.Controls.Add(this.PlaceholderTreeList);
            this.Name = "MailTemplateDesignerUC";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderTreeList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
