/*
 * Shows a message in a modal dialog whose single OK button sets DialogResult.OK and closes it;
 * callers use it to report results and errors.
 */
using System;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.Messages
{
    /// <summary>
    /// A message with an OK button.
    /// </summary>
    public partial class SimpleMessage : XtraForm
    {
        public SimpleMessage(string message)
        {
            InitializeComponent();
            this.MessageLabel.Text = message;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
