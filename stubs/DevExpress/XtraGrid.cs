// Stand-in for DevExpress.XtraGrid (GridControl, the Views.Base / Views.Grid views, Columns and
// Views.Grid.ViewInfo hit info): a GridControl hosting a Windows Forms DataGridView that its
// GridView fills with the rows and visible columns of the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// GridControlNavigator holds only a Margin here and is never shown on the grid, unlike the
    /// DevExpress embedded navigator, which is a bar of record navigation buttons the grid can
    /// display.
    /// </summary>
    public class GridControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class ViewRepositoryCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
            {
                Add(view);
            }
        }

        protected override void InsertItem(int index, BaseView item)
        {
            if (!Contains(item))
            {
                base.InsertItem(index, item);
            }
        }
    }

    /// <summary>
    /// Shows its DataSource (a list, binding list, DataTable, DataView or DataSet) through its
    /// MainView. Row handles are indexes into the data source.
    /// </summary>
    [DesignerCategory("Code")]
    public class GridControl : Control, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;

        private object dataSource;
        private BaseView mainView;
        private IBindingList boundList;
        private int initCount;

        public GridControl()
        {
            Grid = new DataGridView();
            Grid.Dock = DockStyle.Fill;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.MultiSelect = false;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.RowHeadersWidth = 24;
            Controls.Add(Grid);
            ViewCollection = new ViewRepositoryCollection();
            EmbeddedNavigator = new GridControlNavigator();
        }

        /// <summary>
        /// The DataGridView that shows the main view.
        /// </summary>
        internal DataGridView Grid { get; private set; }

        public ViewRepositoryCollection ViewCollection { get; private set; }

        public GridControlNavigator EmbeddedNavigator { get; private set; }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (boundList != null)
                {
                    boundList.ListChanged -= BoundListChanged;
                }
                dataSource = value;
                boundList = DataHelper.GetList(dataSource, null) as IBindingList;
                if (boundList != null)
                {
                    boundList.ListChanged += BoundListChanged;
                }
                RefreshDataSource();
            }
        }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                mainView = value;
                if (mainView != null)
                {
                    if (!ViewCollection.Contains(mainView))
                    {
                        ViewCollection.Add(mainView);
                    }
                    if (mainView.GridControl != this)
                    {
                        mainView.GridControl = this;
                    }
                }
                RefreshDataSource();
            }
        }

        internal bool IsInitializing
        {
            get { return initCount > 0; }
        }

        /// <summary>
        /// The rows of the data source, or null without one.
        /// </summary>
        internal IList GetRows()
        {
            return DataHelper.GetList(dataSource, null);
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            RefreshDataSource();
        }

        /// <summary>
        /// Binds the main view to the current data source now.
        /// </summary>
        public void ForceInitialize()
        {
            RefreshDataSource();
        }

        internal void RefreshDataSource()
        {
            if (initCount == 0 && mainView != null)
            {
                mainView.RefreshData();
            }
        }

        public override void Refresh()
        {
            RefreshDataSource();
            base.Refresh();
        }

        private void BoundListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && mainView is ColumnView)
            {
                ((ColumnView)mainView).RefreshRow(e.NewIndex);
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(RefreshDataSource));
            }
            else
            {
                RefreshDataSource();
            }
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A column of a grid view: the data field it shows, its caption, whether and where it is
    /// shown, and its display format.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class GridColumn : Component
    {
        private string fieldName = "";
        private string caption;
        private bool visible;
        private int visibleIndex = -1;

        public GridColumn()
        {
            DisplayFormat = new FormatInfo();
            DisplayFormat.Changed += (s, e) => OnChanged();
        }

        public string Name { get; set; }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? ""; OnChanged(); }
        }

        public string Caption
        {
            get { return caption ?? DataHelper.SplitCaption(fieldName); }
            set { caption = value; OnChanged(); }
        }

        /// <summary>
        /// Shown columns have a VisibleIndex of 0 or more; a new column is hidden.
        /// </summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                if (visible && visibleIndex < 0)
                {
                    visibleIndex = View == null ? 0 : View.Columns.Count(x => x.visible && x != this);
                }
                else if (!visible)
                {
                    visibleIndex = -1;
                }
                OnChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                visibleIndex = value;
                visible = value >= 0;
                OnChanged();
            }
        }

        public FormatInfo DisplayFormat { get; private set; }

        internal Type ColumnType { get; set; }

        public ColumnView View { get; internal set; }

        private void OnChanged()
        {
            View?.LayoutChanged();
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView view;

        internal GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        /// <summary>
        /// The column showing a field, or null.
        /// </summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(x => string.Equals(x.FieldName, fieldName, StringComparison.Ordinal));
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn column in columns)
            {
                Add(column);
            }
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = view;
            view.LayoutChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.LayoutChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn column in this)
            {
                column.View = null;
            }
            base.ClearItems();
            view.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// A view of a grid control's data.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseView : Component, ISupportInitialize
    {
        public event EventHandler DoubleClick;

        private GridControl gridControl;
        private int initCount;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return gridControl; }
            set
            {
                if (gridControl == value)
                {
                    return;
                }
                if (gridControl != null)
                {
                    Detach(gridControl.Grid);
                }
                gridControl = value;
                if (gridControl != null)
                {
                    Attach(gridControl.Grid);
                    if (gridControl.MainView == null)
                    {
                        gridControl.MainView = this;
                    }
                }
            }
        }

        protected bool IsInitializing
        {
            get { return initCount > 0 || gridControl == null || gridControl.IsInitializing; }
        }

        /// <summary>
        /// Whether this view is the one its grid control shows.
        /// </summary>
        protected bool IsShown
        {
            get { return gridControl != null && gridControl.MainView == this; }
        }

        public abstract void PopulateColumns();

        public abstract void RefreshData();

        public virtual void LayoutChanged()
        {
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
            {
                initCount--;
            }
            if (initCount == 0 && IsShown)
            {
                RefreshData();
            }
        }

        protected virtual void Attach(DataGridView grid)
        {
            grid.MouseDoubleClick += GridMouseDoubleClick;
        }

        protected virtual void Detach(DataGridView grid)
        {
            grid.MouseDoubleClick -= GridMouseDoubleClick;
        }

        private void GridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (IsShown)
            {
                DoubleClick?.Invoke(this, e);
            }
        }
    }

    public class ColumnViewOptionsBehavior
    {
        internal event EventHandler Changed;

        private bool editable = true;

        public bool Editable
        {
            get { return editable; }
            set { editable = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }

    /// <summary>
    /// Arguments of CustomDrawCell: set Appearance colours to recolour the cell (BackColor2
    /// makes a gradient), or draw it yourself and set Handled.
    /// </summary>
    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText)
        {
            Cache = cache;
            Bounds = bounds;
            Appearance = appearance;
            RowHandle = rowHandle;
            Column = column;
            CellValue = cellValue;
            DisplayText = displayText;
        }

        public GraphicsCache Cache { get; private set; }

        public Graphics Graphics
        {
            get { return Cache.Graphics; }
        }

        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    /// <summary>
    /// A view made of columns over the rows of the data source.
    /// </summary>
    public abstract class ColumnView : BaseView
    {
        protected ColumnView()
        {
            Columns = new GridColumnCollection(this);
            OptionsBehavior = new ColumnViewOptionsBehavior();
            OptionsBehavior.Changed += (s, e) => LayoutChanged();
        }

        public GridColumnCollection Columns { get; private set; }

        public ColumnViewOptionsBehavior OptionsBehavior { get; private set; }

        /// <summary>
        /// The rows of the grid control's data source (empty without one).
        /// </summary>
        protected IList Rows
        {
            get { return (GridControl == null ? null : GridControl.GetRows()) ?? new object[0]; }
        }

        /// <summary>
        /// The data source row of a handle (a DataRowView for tables), or null.
        /// </summary>
        public object GetRow(int rowHandle)
        {
            IList rows = Rows;
            return rowHandle >= 0 && rowHandle < rows.Count ? rows[rowHandle] : null;
        }

        /// <summary>
        /// A field's value in a row, also for hidden columns and fields without a column.
        /// </summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            return column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        }

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            return DataHelper.GetValue(GetRow(rowHandle), fieldName);
        }

        public abstract int FocusedRowHandle { get; set; }

        internal abstract void RefreshRow(int rowHandle);

        /// <summary>
        /// Makes one shown column per field of the data source's rows.
        /// </summary>
        public override void PopulateColumns()
        {
            ColumnsLocked = true;
            try
            {
                Columns.Clear();
                AddFieldColumns(Rows);
            }
            finally
            {
                ColumnsLocked = false;
            }
            RefreshData();
        }

        /// <summary>
        /// While set, column changes do not refill the grid.
        /// </summary>
        protected bool ColumnsLocked { get; set; }

        protected void AddFieldColumns(IList rows)
        {
            int index = 0;
            foreach (PropertyDescriptor property in DataHelper.GetItemProperties(rows))
            {
                GridColumn column = new GridColumn();
                column.FieldName = property.Name;
                column.ColumnType = property.PropertyType;
                column.VisibleIndex = index++;
                Columns.Add(column);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// DevExpress defines many more hit test kinds (group panel, footer, filter panel, row edges
    /// and others). This stub has only these five, and CalcHitInfo maps every DataGridView hit onto
    /// them. A point over any other area comes back as EmptyRow when it is inside the grid's client
    /// rectangle, and as None otherwise.
    /// </summary>
    public enum GridHitTest
    {
        None,
        RowCell,
        RowIndicator,
        Column,
        EmptyRow
    }

    public class GridHitInfo
    {
        public GridHitInfo()
        {
            RowHandle = GridControl.InvalidRowHandle;
        }

        public GridHitTest HitTest { get; internal set; }
        public int RowHandle { get; internal set; }
        public GridColumn Column { get; internal set; }

        public bool InRow
        {
            get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; }
        }

        public bool InRowCell
        {
            get { return HitTest == GridHitTest.RowCell; }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; private set; }
    }

    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    /// <summary>
    /// The usual table view: one grid row per data source row, one grid column per shown
    /// column (ordered by VisibleIndex). Columns are made from the data source's fields when
    /// none exist yet. Edits in an editable view are written back to the row.
    /// </summary>
    public class GridView : ColumnView
    {
        public event RowClickEventHandler RowClick;
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        private bool rebuilding;

        private DataGridView Grid
        {
            get { return GridControl == null ? null : GridControl.Grid; }
        }

        public override int FocusedRowHandle
        {
            get
            {
                DataGridView grid = Grid;
                if (grid == null || grid.CurrentRow == null || !(grid.CurrentRow.Tag is int))
                {
                    return GridControl.InvalidRowHandle;
                }
                return (int)grid.CurrentRow.Tag;
            }
            set
            {
                DataGridViewRow row = FindGridRow(value);
                DataGridViewColumn column = Grid == null ? null : Grid.Columns.GetFirstColumn(DataGridViewElementStates.Visible);
                if (row != null && column != null)
                {
                    Grid.CurrentCell = row.Cells[column.Index];
                }
            }
        }

        /// <summary>
        /// What lies at a point given in the grid control's coordinates.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            GridHitInfo info = new GridHitInfo();
            DataGridView grid = Grid;
            if (grid == null)
            {
                return info;
            }
            Point p = grid.PointToClient(GridControl.PointToScreen(point));
            DataGridView.HitTestInfo hit = grid.HitTest(p.X, p.Y);
            if (hit.RowIndex >= 0 && hit.RowIndex < grid.Rows.Count && grid.Rows[hit.RowIndex].Tag is int)
            {
                info.RowHandle = (int)grid.Rows[hit.RowIndex].Tag;
            }
            if (hit.ColumnIndex >= 0 && hit.ColumnIndex < grid.Columns.Count)
            {
                info.Column = grid.Columns[hit.ColumnIndex].Tag as GridColumn;
            }
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    info.HitTest = info.RowHandle >= 0 ? GridHitTest.RowCell : GridHitTest.None;
                    break;
                case DataGridViewHitTestType.RowHeader:
                    info.HitTest = info.RowHandle >= 0 ? GridHitTest.RowIndicator : GridHitTest.None;
                    break;
                case DataGridViewHitTestType.ColumnHeader:
                    info.HitTest = GridHitTest.Column;
                    break;
                default:
                    info.HitTest = grid.ClientRectangle.Contains(p) ? GridHitTest.EmptyRow : GridHitTest.None;
                    break;
            }
            return info;
        }

        public override void LayoutChanged()
        {
            if (!rebuilding && !ColumnsLocked)
            {
                RefreshData();
            }
        }

        /// <summary>
        /// Refills the grid from the data source, keeping the focused row.
        /// </summary>
        public override void RefreshData()
        {
            DataGridView grid = Grid;
            if (grid == null || IsInitializing || !IsShown || rebuilding)
            {
                return;
            }
            rebuilding = true;
            try
            {
                IList rows = Rows;
                if (Columns.Count == 0 && GridControl.DataSource != null)
                {
                    AddFieldColumns(rows);
                }
                int focused = FocusedRowHandle;
                grid.SuspendLayout();
                grid.Rows.Clear();
                grid.Columns.Clear();
                grid.ReadOnly = !OptionsBehavior.Editable;
                grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grid.ScrollBars = ScrollBars.Vertical;
                PropertyDescriptorCollection properties = DataHelper.GetItemProperties(rows);
                List<GridColumn> shown = Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex).ToList();
                foreach (GridColumn column in shown)
                {
                    PropertyDescriptor property = properties.Find(column.FieldName, false);
                    Type type = column.ColumnType ?? (property == null ? typeof(object) : property.PropertyType);
                    // Only bool fields get a check box column, and every other type gets a plain
                    // text box column. DevExpress instead picks a default in-place editor by field
                    // type, for example a date editor for DateTime.
                    DataGridViewColumn gridColumn = type == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                    gridColumn.Name = column.FieldName;
                    gridColumn.HeaderText = column.Caption;
                    gridColumn.Tag = column;
                    gridColumn.ValueType = Nullable.GetUnderlyingType(type) ?? type;
                    gridColumn.MinimumWidth = 20;
                    gridColumn.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                    gridColumn.ReadOnly = property == null || property.IsReadOnly;
                    // Automatic sorting lets a header click reorder the DataGridView rows. Each
                    // row keeps its data source index in Tag, so after sorting, row handles still
                    // equal data source indexes. In DevExpress, data row handles follow the view's
                    // sorted order, and GetDataSourceRowIndex maps a handle back to the source
                    // index.
                    gridColumn.SortMode = DataGridViewColumnSortMode.Automatic;
                    grid.Columns.Add(gridColumn);
                }
                if (shown.Count > 0)
                {
                    for (int handle = 0; handle < rows.Count; handle++)
                    {
                        object[] values = shown.Select(x => ToCellValue(GetRowCellValue(handle, x))).ToArray();
                        int index = grid.Rows.Add(values);
                        grid.Rows[index].Tag = handle;
                    }
                }
                grid.ResumeLayout();
                if (focused >= 0 && focused < rows.Count)
                {
                    FocusedRowHandle = focused;
                }
            }
            finally
            {
                rebuilding = false;
            }
        }

        /// <summary>
        /// Rereads one row's values from the data source.
        /// </summary>
        internal override void RefreshRow(int rowHandle)
        {
            DataGridViewRow row = FindGridRow(rowHandle);
            if (row == null)
            {
                return;
            }
            rebuilding = true;
            try
            {
                foreach (DataGridViewColumn gridColumn in Grid.Columns)
                {
                    row.Cells[gridColumn.Index].Value = ToCellValue(GetRowCellValue(rowHandle, gridColumn.Tag as GridColumn));
                }
            }
            finally
            {
                rebuilding = false;
            }
        }

        private static object ToCellValue(object value)
        {
            return value == DBNull.Value ? null : value;
        }

        private DataGridViewRow FindGridRow(int rowHandle)
        {
            DataGridView grid = Grid;
            if (grid == null)
            {
                return null;
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                if (row.Tag is int && (int)row.Tag == rowHandle)
                {
                    return row;
                }
            }
            return null;
        }

        protected override void Attach(DataGridView grid)
        {
            base.Attach(grid);
            grid.CellMouseClick += GridCellMouseClick;
            grid.CellPainting += GridCellPainting;
            grid.CellValueChanged += GridCellValueChanged;
            grid.DataError += GridDataError;
        }

        protected override void Detach(DataGridView grid)
        {
            base.Detach(grid);
            grid.CellMouseClick -= GridCellMouseClick;
            grid.CellPainting -= GridCellPainting;
            grid.CellValueChanged -= GridCellValueChanged;
            grid.DataError -= GridDataError;
        }

        private void GridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (!IsShown || e.RowIndex < 0 || !(Grid.Rows[e.RowIndex].Tag is int))
            {
                return;
            }
            int handle = (int)Grid.Rows[e.RowIndex].Tag;
            if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0)
            {
                Grid.CurrentCell = Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            }
            Rectangle cell = Grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            Point point = GridControl.PointToClient(Grid.PointToScreen(new Point(cell.X + e.X, cell.Y + e.Y)));
            RowClick?.Invoke(this, new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, point.X, point.Y, e.Delta), handle));
        }

        /// <summary>
        /// Writes a cell the user edited back into the data source row.
        /// </summary>
        private void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (rebuilding || e.RowIndex < 0 || e.ColumnIndex < 0 || !(Grid.Rows[e.RowIndex].Tag is int))
            {
                return;
            }
            int handle = (int)Grid.Rows[e.RowIndex].Tag;
            GridColumn column = (GridColumn)Grid.Columns[e.ColumnIndex].Tag;
            try
            {
                DataHelper.SetValue(GetRow(handle), column.FieldName, Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            }
            catch (Exception)
            {
                RefreshRow(handle);
            }
        }

        private void GridDataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.ThrowException = false;
        }

        private void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (CustomDrawCell == null || e.RowIndex < 0 || e.ColumnIndex < 0 || !IsShown)
            {
                return;
            }
            DataGridViewRow row = Grid.Rows[e.RowIndex];
            if (!(row.Tag is int))
            {
                return;
            }
            GridColumn column = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            int handle = (int)row.Tag;
            string text = Convert.ToString(e.FormattedValue);
            AppearanceObject appearance = new AppearanceObject();
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(new GraphicsCache(e.Graphics), e.CellBounds, appearance, handle, column, GetRowCellValue(handle, column), text);
            CustomDrawCell(this, args);
            if (args.Handled)
            {
                e.Handled = true;
                return;
            }
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            if (appearance.Options.UseForeColor && !appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = appearance.ForeColor;
            }
            if (appearance.Options.UseFont && appearance.Font != null)
            {
                e.CellStyle.Font = appearance.Font;
            }
            bool ownBack = !selected && appearance.Options.UseBackColor && !appearance.BackColor.IsEmpty;
            if (!ownBack && args.DisplayText == text)
            {
                return;
            }
            DataGridViewPaintParts parts = DataGridViewPaintParts.All;
            if (ownBack)
            {
                Rectangle bounds = e.CellBounds;
                Color second = appearance.BackColor2.IsEmpty ? appearance.BackColor : appearance.BackColor2;
                if (bounds.Width > 0 && bounds.Height > 0)
                {
                    using (LinearGradientBrush brush = new LinearGradientBrush(bounds, appearance.BackColor, second, LinearGradientMode.Vertical))
                    {
                        e.Graphics.FillRectangle(brush, bounds);
                    }
                }
                parts &= ~(DataGridViewPaintParts.Background | DataGridViewPaintParts.SelectionBackground);
            }
            if (args.DisplayText != text)
            {
                parts &= ~DataGridViewPaintParts.ContentForeground;
            }
            e.Paint(e.CellBounds, parts);
            if (args.DisplayText != text)
            {
                Color color = selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                TextRenderer.DrawText(e.Graphics, args.DisplayText, e.CellStyle.Font, Rectangle.Inflate(e.CellBounds, -2, 0), color,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            e.Handled = true;
        }
    }
}
