using System.Collections.Generic;
using System.Windows.Forms;
using DataExtractionTool.Helpers.TransactionDataHandlers;
using DevExpress.XtraEditors;

namespace DataExtractionTool.View.UserControls.TransactionDataHandler.Handlers
{
    /// <summary>
    /// Shared base of the data handler editors: a column of captioned text fields, the required
    /// ones checked by ValidateValues, and GetHandler that builds or updates the handler object.
    /// </summary>
    public abstract class DataHandlerBaseUC : UserControl
    {
        private readonly Dictionary<TextEdit, string> requiredFields = new Dictionary<TextEdit, string>();
        private int nextTop = 8;

        protected DataHandlerBaseUC()
        {
            Size = new System.Drawing.Size(600, 100);
        }

        /// <summary>
        /// Copies the fields into the handler (the one being edited, or a new one) and returns it.
        /// </summary>
        public abstract ITransactionDataHandler GetHandler();

        public List<string> ValidateValues()
        {
            var errors = new List<string>();
            foreach (var field in requiredFields)
            {
                if (string.IsNullOrWhiteSpace(field.Key.Text))
                {
                    errors.Add(field.Value + " is required!");
                }
            }
            return errors;
        }

        protected TextEdit AddField(string caption, string value, bool required, bool multiline = false)
        {
            var label = new LabelControl();
            label.Location = new System.Drawing.Point(8, nextTop + 3);
            label.Text = caption + ":";
            Controls.Add(label);

            TextEdit edit = multiline ? new MemoEdit() : new TextEdit();
            edit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            edit.Location = new System.Drawing.Point(150, nextTop);
            edit.Size = new System.Drawing.Size(Width - 158, multiline ? 80 : 20);
            edit.Text = value;
            Controls.Add(edit);

            nextTop += edit.Height + 6;
            if (required)
            {
                requiredFields.Add(edit, caption);
            }
            return edit;
        }
    }
}
