namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    partial class ConnectionEditorUC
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.FieldsTable = new System.Windows.Forms.TableLayoutPanel();
            this.ButtonPanel = new DevExpress.XtraEditors.PanelControl();
            this.TestButton = new DevExpress.XtraEditors.SimpleButton();
            this.TestResultLabel = new DevExpress.XtraEditors.LabelControl();
            this.SaveButton = new DevExpress.XtraEditors.SimpleButton();
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).BeginInit();
            this.ButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FieldsTable
            // 
            this.FieldsTable.ColumnCount = 2;
            this.FieldsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.FieldsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FieldsTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FieldsTable.Location = new System.Drawing.Point(0, 0);
            this.FieldsTable.Name = "FieldsTable";
            this.FieldsTable.Padding = new System.Windows.Forms.Padding(8);
            this.FieldsTable.RowCount = 0;
            this.FieldsTable.Size = new System.Drawing.Size(460, 260);
            this.FieldsTable.TabIndex = 0;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.TestButton);
            this.ButtonPanel.Controls.Add(this.TestResultLabel);
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Controls.Add(this.CancelButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ButtonPanel.Location = new System.Drawing.Point(0, 260);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(460, 40);
            this.ButtonPanel.TabIndex = 1;
            // 
            // TestButton
            // 
            this.TestButton.Location = new System.Drawing.Point(8, 8);
            this.TestButton.Name = "TestButton";
            this.TestButton.Size = new System.Drawing.Size(110, 24);
            this.TestButton.TabIndex = 0;
            this.TestButton.Text = "Test connection";
            this.TestButton.Click += new System.EventHandler(this.TestButton_Click);
            // 
            // TestResultLabel
            // 
            this.TestResultLabel.Location = new System.Drawing.Point(126, 13);
            this.TestResultLabel.Name = "TestResultLabel";
            this.TestResultLabel.Size = new System.Drawing.Size(120, 13);
            this.TestResultLabel.TabIndex = 1;
            // 
            // SaveButton
            // 
            this.SaveButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.SaveButton.Location = new System.Drawing.Point(286, 8);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(80, 24);
            this.SaveButton.TabIndex = 2;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.CancelButton.Location = new System.Drawing.Point(372, 8);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(80, 24);
            this.CancelButton.TabIndex = 3;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ConnectionEditorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FieldsTable);
            this.Controls.Add(this.ButtonPanel);
            this.Name = "ConnectionEditorUC";
            this.Size = new System.Drawing.Size(460, 300);
            ((System.ComponentModel.ISupportInitialize)(this.ButtonPanel)).EndInit();
            this.ButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel FieldsTable;
        private DevExpress.XtraEditors.PanelControl ButtonPanel;
        private DevExpress.XtraEditors.SimpleButton TestButton;
        private DevExpress.XtraEditors.LabelControl TestResultLabel;
        private DevExpress.XtraEditors.SimpleButton SaveButton;
        private DevExpress.XtraEditors.SimpleButton CancelButton;
    }
}
