/*
 * Shows a restore task's query in a multiline text box beside a tree of placeholders bound to
 * RestoreTask. Double-clicking a node inserts its Tag string at the caret, and the caller reads
 * the edited text back through GetQuery.
 */
using System;
using System.Windows.Forms;
using DataExtractionTool.Helpers;
using DataExtractionTool.Model.Tasks;

namespace DataExtractionTool.View.Query
{
    /// <summary>
    /// Edits the query a restore task runs after the restore. Placeholders (%%RestoreTask.Name%%
    /// and the like, double-click in the tree to insert) are replaced when the query runs.
    /// </summary>
    public class QueryCreatorUC : UserControl
    {
        private DevExpress.XtraTreeList.TreeList PlaceholderTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameColumn;
        private DevExpress.XtraEditors.LabelControl HintLabel;
        private System.Windows.Forms.TextBox QueryTextBox;

        public QueryCreatorUC(RestoreTask task)
        {
            InitializeComponent();
            TreeListHelper.BindItemsToTreeList(PlaceholderTreeList, typeof(RestoreTask));
            QueryTextBox.Text = task.Query;
        }

        public string GetQuery()
        {
            return QueryTextBox.Text;
        }

        private void PlaceholderTreeList_DoubleClick(object sender, EventArgs e)
        {
            // Nodes without a string Tag are ignored, and so is the case of no focused node.
            var token = PlaceholderTreeList.FocusedNode?.Tag as string;
            if (token == null)
            {
                return;
            }
            // Replaces the current selection, or inserts at the caret when nothing is selected.
            QueryTextBox.SelectedText = token;
            QueryTextBox.Focus();
        }

        /// <summary>
        /// Controls dock in reverse order of adding: the tree takes the left edge, the label takes
        /// the top of the rest, and the text box fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlaceholderTreeList = new DevExpress.XtraTreeList.TreeList();
            this.NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.HintLabel = new DevExpress.XtraEditors.LabelControl();
            this.QueryTextBox = new System.Windows.Forms.TextBox();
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
            this.PlaceholderTreeList.TabIndex = 1;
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
            // HintLabel
            // 
            this.HintLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Padding = new System.Windows.Forms.Padding(4);
            this.HintLabel.Text = "Query run on the restored database (optional). Double-click a placeholder to insert it.";
            // 
            // QueryTextBox
            // 
            this.QueryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.QueryTextBox.Multiline = true;
            this.QueryTextBox.Name = "QueryTextBox";
            this.QueryTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.QueryTextBox.TabIndex = 0;
            // 
            // QueryCreatorUC
            // 
            this.Controls.Add(this.QueryTextBox);
            this.Controls.Add(this.HintLabel);
            this.Controls.Add(this.PlaceholderTreeList);
            this.Name = "QueryCreatorUC";
            this.Size = new System.Drawing.Size(600, 400);
            ((System.ComponentModel.ISupportInitialize)(this.PlaceholderTreeList)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
