// Stand-in for DevExpress.XtraTreeList (with its Columns and Nodes namespaces): an unbound tree
// of nodes holding one value per column, shown in a Windows Forms TreeView (a node's text is
// its values in the shown columns).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class TreeListColumn : Component
    {
        private string fieldName = "";
        private bool visible;
        private int visibleIndex = -1;

        public string Name { get; set; }
        public string Caption { get; set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value)
                {
                    visibleIndex = -1;
                }
                else if (visibleIndex < 0)
                {
                    visibleIndex = 0;
                }
                TreeList?.RefreshTexts();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                TreeList?.RefreshTexts();
            }
        }

        internal TreeList TreeList { get; set; }
    }

    public class TreeListColumnCollection : Collection<TreeListColumn>
    {
        private readonly TreeList treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public TreeListColumn this[string fieldName]
        {
            get { return this.FirstOrDefault(x => x.FieldName == fieldName); }
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (TreeListColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = treeList;
            treeList.RefreshTexts();
        }

        protected override void RemoveItem(int index)
        {
            this[index].TreeList = null;
            base.RemoveItem(index);
            treeList.RefreshTexts();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>
    /// A node: one value per column (by field name), a Tag, child nodes.
    /// </summary>
    public class TreeListNode
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<object> unnamedValues = new List<object>();

        internal TreeListNode(TreeList treeList, TreeListNode parent, int id)
        {
            TreeList = treeList;
            ParentNode = parent;
            Id = id;
            Nodes = new TreeListNodes(this);
            ViewNode = new TreeNode();
            ViewNode.Tag = this;
        }

        internal TreeNode ViewNode { get; private set; }

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }
        public TreeListNodes Nodes { get; private set; }
        public int Id { get; private set; }
        public object Tag { get; set; }

        public bool Expanded
        {
            get { return ViewNode.IsExpanded; }
            set
            {
                if (value)
                {
                    ViewNode.Expand();
                }
                else
                {
                    ViewNode.Collapse();
                }
            }
        }

        /// <summary>
        /// The value for a column given as field name, column index or TreeListColumn.
        /// </summary>
        public object GetValue(object columnID)
        {
            string key = KeyOf(columnID);
            object value;
            if (key != null && values.TryGetValue(key, out value))
            {
                return value;
            }
            if (columnID is int && (int)columnID >= 0 && (int)columnID < unnamedValues.Count)
            {
                return unnamedValues[(int)columnID];
            }
            return null;
        }

        public void SetValue(object columnID, object value)
        {
            string key = KeyOf(columnID);
            if (key != null)
            {
                values[key] = value;
            }
            else if (columnID is int && (int)columnID >= 0)
            {
                while (unnamedValues.Count <= (int)columnID)
                {
                    unnamedValues.Add(null);
                }
                unnamedValues[(int)columnID] = value;
            }
            if (!values.ContainsKey("\0first"))
            {
                values["\0first"] = value;
            }
            UpdateText();
        }

        private string KeyOf(object columnID)
        {
            TreeListColumn column = columnID as TreeListColumn;
            if (column != null)
            {
                return column.FieldName;
            }
            string name = columnID as string;
            if (name != null)
            {
                return name;
            }
            if (columnID is int && TreeList != null && (int)columnID >= 0 && (int)columnID < TreeList.Columns.Count)
            {
                return TreeList.Columns[(int)columnID].FieldName;
            }
            return null;
        }

        /// <summary>
        /// The node shows its values in the shown columns, or its first value when no column is
        /// shown.
        /// </summary>
        internal void UpdateText()
        {
            List<string> parts = new List<string>();
            if (TreeList != null)
            {
                foreach (TreeListColumn column in TreeList.Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
                {
                    parts.Add(Convert.ToString(GetValue(column)));
                }
            }
            object first;
            if (parts.Count == 0 && values.TryGetValue("\0first", out first))
            {
                parts.Add(Convert.ToString(first));
            }
            // The values are joined into one text, and no Caption is ever shown, whereas
            // DevExpress draws each value in its own cell under a column header.
            ViewNode.Text = string.Join("  ", parts);
            foreach (TreeListNode child in Nodes)
            {
                child.UpdateText();
            }
        }

        public override string ToString()
        {
            return ViewNode.Text;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeListNode owner;

        internal TreeListNodes(TreeListNode owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return nodes[index]; }
        }

        internal void Add(TreeListNode node)
        {
            nodes.Add(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        /// <summary>
        /// Only stored: nothing in this stub edits a value, whereas DevExpress lets cells be edited
        /// in place while this is true.
        /// </summary>
        public bool Editable { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        private readonly TreeList owner;
        private bool showHorzLines = true;

        internal TreeListOptionsView(TreeList owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// ShowColumns, ShowIndicator and ShowVertLines are only stored, since the TreeView has no
        /// column headers, indicator or grid lines; in DevExpress they show the column header
        /// panel, the row indicator and the vertical lines.
        /// </summary>
        public bool ShowColumns { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;

        public bool ShowHorzLines
        {
            get { return showHorzLines; }
            // Here this switches the TreeView's lines between nodes, not the horizontal lines
            // between rows that it controls in DevExpress.
            set { showHorzLines = value; owner.View.ShowLines = value; }
        }
    }

    /// <summary>
    /// An unbound tree: nodes are added with AppendNode and hold values per column.
    /// </summary>
    [DesignerCategory("Code")]
    public class TreeList : Control, ISupportInitialize
    {
        private readonly TreeListNode rootHolder;
        private int nextId;

        public TreeList()
        {
            View = new TreeView();
            View.Dock = DockStyle.Fill;
            View.HideSelection = false;
            View.FullRowSelect = true;
            View.MouseDown += (s, e) =>
            {
                TreeNode hit = View.GetNodeAt(e.Location);
                if (hit != null)
                {
                    View.SelectedNode = hit;
                }
                OnMouseDown(e);
            };
            View.MouseUp += (s, e) => OnMouseUp(e);
            View.MouseMove += (s, e) => OnMouseMove(e);
            View.MouseDoubleClick += (s, e) =>
            {
                OnMouseDoubleClick(e);
                OnDoubleClick(e);
            };
            View.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(View);
            Columns = new TreeListColumnCollection(this);
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsView = new TreeListOptionsView(this);
            rootHolder = new TreeListNode(this, null, -1);
            Nodes = rootHolder.Nodes;
        }

        internal TreeView View { get; private set; }

        public TreeListColumnCollection Columns { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public TreeListNodes Nodes { get; private set; }

        public TreeListNode FocusedNode
        {
            get { return View.SelectedNode == null ? null : (TreeListNode)View.SelectedNode.Tag; }
            set { View.SelectedNode = value == null ? null : value.ViewNode; }
        }

        /// <summary>
        /// Adds a node under parentNode (at the top for null). nodeData may be an array of values
        /// for the columns in order, or a DataRow.
        /// </summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            TreeListNode parent = parentNode ?? rootHolder;
            TreeListNode node = new TreeListNode(this, parentNode, nextId++);
            object[] values = nodeData as object[];
            DataRow row = nodeData as DataRow;
            if (row != null)
            {
                values = row.ItemArray;
            }
            if (values != null)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    node.SetValue(i, values[i]);
                }
            }
            node.UpdateText();
            parent.Nodes.Add(node);
            if (parentNode == null)
            {
                View.Nodes.Add(node.ViewNode);
            }
            else
            {
                parentNode.ViewNode.Nodes.Add(node.ViewNode);
            }
            return node;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RefreshTexts();
        }

        internal void RefreshTexts()
        {
            foreach (TreeListNode node in Nodes)
            {
                node.UpdateText();
            }
        }
    }
}
