/*
 * Base editor for connection objects. A subclass passes a stored connection or an empty one, plus
 * caption/property name pairs, and one row per pair is built into FieldsTable by reflection. The
 * editors dictionary links each property to its control, and CopyValues writes all of them back to
 * the connection. Test and Save both go through TestConnection, which copies first. Save stores
 * the connection and raises Save only after a successful test, while Cancel only raises Close. The
 * task type is read at test time, so SetTaskType must come before any test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DataExtractionTool.DataExtractionWebservice;
using DataExtractionTool.Helpers.Attributes;
using DataExtractionTool.Model.ConnectionsModels;
using DataExtractionTool.View.ConnectionViews;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DataExtractionTool.View.UserControls.SourceEditorTransaction
{
    /// <summary>
    /// Shared editor of the connection types: one row per (caption, property) pair of the
    /// subclass (a check box for bool properties, a text box otherwise), Test connection, Save
    /// and Cancel. Values go into the connection only on Test and Save.
    /// </summary>
    public partial class ConnectionEditorUC : UserControl, IConnectionUserControl
    {
        public event EventHandler<ConnectionUCEventArgs> Save;
        public event EventHandler<EventArgs> Close;

        protected ParentConnectionString Connection;
        protected TaskTypes TaskType = TaskTypes.Extraction;
        private readonly TypeConnectionOpening typeOpening;
        /// <summary>
        /// Keyed by PropertyInfo, so a property listed twice makes AddField throw on the duplicate
        /// key.
        /// </summary>
        private readonly Dictionary<PropertyInfo, Control> editors = new Dictionary<PropertyInfo, Control>();

        /// <summary>
        /// Edits the stored connection, or the empty one when none is given. The fields are
        /// caption and property name pairs.
        /// </summary>
        protected ConnectionEditorUC(ParentConnectionString stored, ParentConnectionString empty, params string[] fields)
        {
            InitializeComponent();

            Connection = stored ?? empty;
            typeOpening = stored == null ? TypeConnectionOpening.New : TypeConnectionOpening.Edit;

            // Pairs are read two at a time, and an odd trailing caption without a property name is
            // skipped; for example, five strings give two rows.
            for (int i = 0; i + 1 < fields.Length; i += 2)
            {
                AddField(fields[i], fields[i + 1]);
            }

            // A last row takes the free space, so the field rows keep their height.
            FieldsTable.RowCount++;
            FieldsTable.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        }

        private void AddField(string caption, string propertyName)
        {
            // The property name must exist on the connection's runtime type, or property is null
            // and the next line throws.
            PropertyInfo property = Connection.GetType().GetProperty(propertyName);
            object value = property.GetValue(Connection, null);
            Control editor;

            // Bool properties become check boxes with the caption on the box itself, so the label
            // in the first column is left blank.
            if (property.PropertyType == typeof(bool))
            {
                CheckEdit checkEdit = new CheckEdit();
                checkEdit.Properties.Caption = caption;
                checkEdit.Checked = (bool)value;
                editor = checkEdit;
                caption = string.Empty;
            }
            else if (propertyName == "FilePath")
            {
                // FilePath gets a browse button that writes the chosen file name into the box.
                ButtonEdit buttonEdit = new ButtonEdit();
                buttonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
                buttonEdit.Properties.ButtonClick += FileButtonClick;
                buttonEdit.Text = (string)value;
                editor = buttonEdit;
            }
            else
            {
                TextEdit textEdit = new TextEdit();
                // The text is masked only for a property named exactly Password.
                textEdit.Properties.UseSystemPasswordChar = propertyName == "Password";
                textEdit.Text = (string)value;
                editor = textEdit;
            }

            editor.Name = propertyName + "Edit";
            editor.Dock = DockStyle.Fill;

            Label label = new Label();
            label.Text = caption;
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // The current count becomes the new row's index and the table grows by one; each field
            // row is fixed at 28 pixels.
            int row = FieldsTable.RowCount++;
            FieldsTable.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            FieldsTable.Controls.Add(label, 0, row);
            FieldsTable.Controls.Add(editor, 1, row);
            editors.Add(property, editor);
        }

        /// <summary>
        /// Sets a check box field, e.g. when the task type decides it.
        /// </summary>
        protected void SetCheckField(string propertyName, bool value)
        {
            // Looks the field up by property name, and ignores an unknown name or a field that is
            // not a check box.
            CheckEdit checkEdit = editors.FirstOrDefault(x => x.Key.Name == propertyName).Value as CheckEdit;
            if (checkEdit != null)
            {
                checkEdit.Checked = value;
            }
        }

        private void CopyValues()
        {
            foreach (KeyValuePair<PropertyInfo, Control> field in editors)
            {
                CheckEdit checkEdit = field.Value as CheckEdit;
                // Text boxes give strings, so every property that is not a bool is set from a
                // string.
                object value = checkEdit != null ? (object)checkEdit.Checked : field.Value.Text;
                field.Key.SetValue(Connection, value, null);
            }
        }

        private bool TestConnection()
        {
            CopyValues();

            bool success;
            try
            {
                // An exception from the test counts as failure and is shown in an error dialog
                // instead of leaving the click handler.
                success = Connection.TestConnection(TaskType == TaskTypes.Restore);
            }
            catch (Exception ex)
            {
                success = false;
                new Dialog(TypeMessage.Error, ex.Message).ShowDialog();
            }

            // Stored on the connection after every test, so a later failed test clears an earlier
            // success.
            Connection.WasTestedSuccesfully = success;
            TestResultLabel.Text = success ? "Success" : "Failed";
            return success;
        }

        public virtual void SetTaskType(TaskTypes type)
        {
            TaskType = type;
        }

        /// <summary>
        /// Copies the fields into the connection and tests it, like the Test button.
        /// </summary>
        public bool IsConnectionValid()
        {
            return TestConnection();
        }

        public string GetDisplayName()
        {
            // Reads the ConStringAttribute of the connection's class, inherited ones included.
            // Without one, the name falls back to Connection.
            ConStringAttribute attribute = (ConStringAttribute)Connection.GetType()
                .GetCustomAttributes(typeof(ConStringAttribute), true).FirstOrDefault();
            return attribute != null ? attribute.Name : "Connection";
        }

        public TypeConnectionOpening GetConnectionOpeningType()
        {
            return typeOpening;
        }

        private void FileButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ((Control)sender).Text = dialog.FileName;
                }
            }
        }

        private void TestButton_Click(object sender, EventArgs e)
        {
            TestConnection();
        }

        /// <summary>
        /// Only a connection that passes the test is stored.
        /// </summary>
        private void SaveButton_Click(object sender, EventArgs e)
        {
            // Validation copies the fields into the connection first, so a failed save still
            // leaves the edited values in it.
            if (!IsConnectionValid())
            {
                new Dialog(TypeMessage.Error, "Please check the connection settings!").ShowDialog();
                return;
            }

            // Saved before the event is raised, so listeners such as ConnectionChooser receive a
            // stored connection.
            Connection.Save();
            Save?.Invoke(this, new ConnectionUCEventArgs(Connection));
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Only raises Close; closing the hosting window is left to the listener.
            Close?.Invoke(this, new EventArgs());
        }
    }
}
