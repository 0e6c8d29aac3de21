/*
 * Shows a message in a modal dialog with OK and Cancel buttons. Each button sets DialogResult
 * before closing, so callers compare the ShowDialog result with DialogResult.OK and act only on
 * confirmation.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.Messages
{
    /// <summary>
    /// Asks a question; ShowDialog returns OK when confirmed and Cancel otherwise.
    /// </summary>
    public partial class ConfirmationBox : XtraForm
    {
        public ConfirmationBox(string message)
        {
            InitializeComponent();
            this.MessageLabel.Text = message;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void CancelSimpleButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
