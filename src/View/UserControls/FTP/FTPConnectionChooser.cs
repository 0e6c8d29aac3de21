/*
 * Lets the user pick one stored FTP setting from a lookup list, or create or change one in a modal
 * editor dialog. BindLookUp loads the list from local storage, shows each entry by Name and
 * selects by ID. The New and Edit buttons hand an FTPSettingsUC, built with the chooser's task
 * type, to OpenEditor. When the editor saves, the list is rebound with the saved setting selected.
 * FTPSettings reads the lookup's current row, so it is null while nothing is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DataExtractionTool.Controller;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model;
using DataExtractionTool.View.UserControls.FTP.Events;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.FTP
{
    /// <summary>
    /// Picks one of the stored FTP settings, or adds or edits one through FTPSettingsUC.
    /// </summary>
    public class FTPConnectionChooser : IFTPConnectionChooser
    {
        private readonly TaskTypes taskType;

        private LookUpEdit FtpLookUpEdit;
        private SimpleButton NewButton;
        private SimpleButton EditButton;

        public override FTPSettings FTPSettings
        {
            // Gives null when no row is selected or the row is not an FTPSettings.
            get { return FtpLookUpEdit.GetSelectedDataRow() as FTPSettings; }
        }

        public FTPConnectionChooser(FTPSettings settings, TaskTypes type)
        {
            taskType = type;
            // Must run before BindLookUp, since the lookup field is null until the controls are
            // created.
            InitializeComponent();
            BindLookUp(settings);
        }

        /// <summary>
        /// Reloads the stored settings and selects the one with the ID of the given setting.
        /// </summary>
        private void BindLookUp(FTPSettings selected)
        {
            List<FTPSettings> list = LocalStorageController.GetInstance().GetListObjects<FTPSettings>();

            FtpLookUpEdit.Properties.DataSource = list;
            FtpLookUpEdit.Properties.DisplayMember = "Name";
            FtpLookUpEdit.Properties.ForceInitialize();
            FtpLookUpEdit.Properties.PopulateColumns();
            GridColumnDisplay.ColumnsDisplay(FtpLookUpEdit.Properties.Columns, typeof(FTPSettings));

            // Matching by ID picks the entry of the list just loaded rather than the passed
            // object; if no entry has that ID, the selection stays empty and the lookup shows its
            // NullText.
            FtpLookUpEdit.EditValue = selected == null ? null : list.FirstOrDefault(x => x.ID == selected.ID);
        }

        /// <summary>
        /// Shows the editor in a dialog; a saved setting becomes the selection.
        /// </summary>
        private void OpenEditor(FTPSettingsUC editor)
        {
            using (XtraForm form = new XtraForm())
            {
                form.Text = editor.GetDisplayName();
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = editor.Size;
                editor.Dock = DockStyle.Fill;
                form.Controls.Add(editor);

                // Rebinding here makes a newly added setting appear in the list and become the
                // selection before the dialog closes.
                editor.Save += (sender, e) =>
                {
                    BindLookUp(e.FTPSettings);
                    form.Close();
                };
                editor.Close += (sender, e) => form.Close();

                // Shown modally with this control as owner; the using block disposes the form, and
                // with it the hosted editor, once it closes.
                form.ShowDialog(this);
            }
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            OpenEditor(new FTPSettingsUC(taskType));
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // With nothing selected, Edit opens a blank editor, the same as New.
            FTPSettings selected = FTPSettings;
            OpenEditor(selected == null ? new FTPSettingsUC(taskType) : new FTPSettingsUC(selected, taskType));
        }

        private void InitializeComponent()
        {
            this.FtpLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.NewButton = new DevExpress.XtraEditors.SimpleButton();
            this.EditButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.FtpLookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // FtpLookUpEdit
            // 
            this.FtpLookUpEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.FtpLookUpEdit.Location = new System.Drawing.Point(3, 3);
            this.FtpLookUpEdit.Name = "FtpLookUpEdit";
            this.FtpLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FtpLookUpEdit.Properties.NullText = "Please select FTP settings";
            this.FtpLookUpEdit.Size = new System.Drawing.Size(434, 20);
            this.FtpLookUpEdit.TabIndex = 0;
            // 
            // NewButton
            // 
            this.NewButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.NewButton.Location = new System.Drawing.Point(443, 2);
            this.NewButton.Name = "NewButton";
            this.NewButton.Size = new System.Drawing.Size(80, 23);
            this.NewButton.TabIndex = 1;
            this.NewButton.Text = "New...";
            this.NewButton.Click += new System.EventHandler(this.NewButton_Click);
            // 
            // EditButton
            // 
            this.EditButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.EditButton.Location = new System.Drawing.Point(527, 2);
            this.EditButton.Name = "EditButton";
            this.EditButton.Size = new System.Drawing.Size(80, 23);
            this.EditButton.TabIndex = 2;
            this.EditButton.Text = "Edit...";
            this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // FTPConnectionChooser
            // 
            this.Controls.Add(this.FtpLookUpEdit);
            this.Controls.Add(this.NewButton);
            this.Controls.Add(this.EditButton);
            this.Name = "FTPConnectionChooser";
            this.Size = new System.Drawing.Size(610, 30);
            ((System.ComponentModel.ISupportInitialize)(this.FtpLookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
