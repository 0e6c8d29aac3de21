using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View
{
    /// <summary>
    /// Shows one message or a list of messages, one per line, with an OK button.
    /// </summary>
    public partial class Dialog : XtraForm
    {
        /// <summary>
        /// True once the user pressed OK; closing the window any other way leaves it false.
        /// </summary>
        public bool Ok { get; private set; }

        public Dialog(TypeMessage type, string message)
            : this(type, new List<string> { message })
        {
        }

        public Dialog(TypeMessage type, List<string> messages)
        {
            InitializeComponent();

            this.Text = type.ToString();
            this.MessageMemoEdit.Text = string.Join(Environment.NewLine, messages ?? new List<string>());
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Ok = true;
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
