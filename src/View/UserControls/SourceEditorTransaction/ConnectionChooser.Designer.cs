namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    partial class ConnectionChooser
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
            this.ChooserTable = new System.Windows.Forms.TableLayoutPanel();
            this.ConnectionLabel = new System.Windows.Forms.Label();
            this.ConnectionLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.NewConnectionButton = new DevExpress.XtraEditors.SimpleButton();
            this.EditConnectionButton = new DevExpress.XtraEditors.SimpleButton();
            this.ChooserTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ChooserTable
            // 
            this.ChooserTable.ColumnCount = 4;
            this.ChooserTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ChooserTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ChooserTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ChooserTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ChooserTable.Controls.Add(this.ConnectionLabel, 0, 0);
            this.ChooserTable.Controls.Add(this.ConnectionLookUpEdit, 1, 0);
            this.ChooserTable.Controls.Add(this.NewConnectionButton, 2, 0);
            this.ChooserTable.Controls.Add(this.EditConnectionButton, 3, 0);
            this.ChooserTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.ChooserTable.Location = new System.Drawing.Point(0, 0);
            this.ChooserTable.Name = "ChooserTable";
            this.ChooserTable.RowCount = 1;
            this.ChooserTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.ChooserTable.Size = new System.Drawing.Size(450, 30);
            this.ChooserTable.TabIndex = 0;
            // 
            // ConnectionLabel
            // 
            this.ConnectionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectionLabel.Name = "ConnectionLabel";
            this.ConnectionLabel.Text = "Connection :";
            this.ConnectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConnectionLookUpEdit
            // 
            this.ConnectionLookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ConnectionLookUpEdit.Name = "ConnectionLookUpEdit";
            this.ConnectionLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ConnectionLookUpEdit.Properties.NullText = "Select a connection";
            this.ConnectionLookUpEdit.TabIndex = 0;
            // 
            // NewConnectionButton
            // 
            this.NewConnectionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NewConnectionButton.Enabled = false;
            this.NewConnectionButton.Name = "NewConnectionButton";
            this.NewConnectionButton.TabIndex = 1;
            this.NewConnectionButton.Text = "New...";
            this.NewConnectionButton.Click += new System.EventHandler(this.NewConnectionButton_Click);
            // 
            // EditConnectionButton
            // 
            this.EditConnectionButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditConnectionButton.Enabled = false;
            this.EditConnectionButton.Name = "EditConnectionButton";
            this.EditConnectionButton.TabIndex = 2;
            this.EditConnectionButton.Text = "Edit...";
            this.EditConnectionButton.Click += new System.EventHandler(this.EditConnectionButton_Click);
            // 
            // ConnectionChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ChooserTable);
            this.Name = "ConnectionChooser";
            this.Size = new System.Drawing.Size(450, 40);
            this.ChooserTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ConnectionLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel ChooserTable;
        private System.Windows.Forms.Label ConnectionLabel;
        private DevExpress.XtraEditors.LookUpEdit ConnectionLookUpEdit;
        private DevExpress.XtraEditors.SimpleButton NewConnectionButton;
        private DevExpress.XtraEditors.SimpleButton EditConnectionButton;
    }
}
