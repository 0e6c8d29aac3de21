// Stand-in for DevExpress.XtraLayout and DevExpress.XtraLayout.Utils: a LayoutControl that
// places the controls of its items in rows from top to bottom, with their captions, inside
// framed groups, drawn with plain Windows Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never,
        OnlyInCustomization,
        OnlyInRuntime
    }

    /// <summary>
    /// Inner spacing of a layout item or group; note the order left, right, top, bottom.
    /// </summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all)
        {
        }

        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }

        public int Width
        {
            get { return Left + Right; }
        }

        public int Height
        {
            get { return Top + Bottom; }
        }

        public static readonly Padding Empty = new Padding(0);
    }
}

namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }

    public enum SizeConstraintsType
    {
        Default,
        SupportHorzAlignment,
        Custom
    }

    /// <summary>
    /// RowIndex and ColumnIndex are stored but never read when items are placed in this stub,
    /// whereas DevExpress uses them to place the items of a group that is in table layout mode.
    /// </summary>
    public class OptionsTableLayoutItem
    {
        public int RowIndex { get; set; }
        public int ColumnIndex { get; set; }
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>
    /// UseDefaultDragAndDropRendering is stored but has no effect here, since this stub offers no
    /// dragging of layout items, unlike DevExpress, whose customization mode lets the user drag
    /// items to new places.
    /// </summary>
    public class LayoutControlOptionsView
    {
        public bool UseDefaultDragAndDropRendering { get; set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(Point point)
        {
            Point = point;
            Allow = true;
        }

        /// <summary>
        /// Whether the layout control's own context menu is shown after the handlers ran.
        /// </summary>
        public bool Allow { get; set; }

        public Point Point { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// Common part of layout items and groups: caption, designer location and size (used to
    /// order the items into rows and to share a row's width), visibility and enabled state.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        private string text = "";
        private bool textVisible = true;
        private Point location;
        private Size size;
        private LayoutVisibility visibility;
        private bool enabled = true;
        private Locations textLocation;
        private Size textSize;
        private int textToControlDistance = 5;
        private TextAlignModeItem textAlignMode;
        private Utils.Padding? padding;

        protected BaseLayoutItem()
        {
            OptionsTableLayoutItem = new OptionsTableLayoutItem();
            CustomizationFormText = "";
        }

        public string Name { get; set; }

        public string CustomizationFormText { get; set; }

        public OptionsTableLayoutItem OptionsTableLayoutItem { get; private set; }

        public SizeConstraintsType SizeConstraintsType { get; set; }

        public Size MinSize { get; set; }

        public LayoutControlGroup Parent { get; internal set; }

        /// <summary>
        /// The layout control the item belongs to, found through its groups.
        /// </summary>
        public LayoutControl Owner
        {
            get
            {
                BaseLayoutItem item = this;
                while (item.Parent != null)
                {
                    item = item.Parent;
                }
                LayoutControlGroup root = item as LayoutControlGroup;
                return root == null ? null : root.OwnerControl;
            }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; OnChanged(); }
        }

        public bool TextVisible
        {
            get { return textVisible; }
            set { textVisible = value; OnChanged(); }
        }

        public Point Location
        {
            get { return location; }
            set { location = value; OnChanged(); }
        }

        public Size Size
        {
            get { return size; }
            set { size = value; OnChanged(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; OnChanged(); }
        }

        public bool Visible
        {
            get { return visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization; }
        }

        /// <summary>
        /// Disabling an item disables its control; disabling a group disables every control
        /// inside it.
        /// </summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                ApplyEnabled();
                OnChanged();
            }
        }

        public Locations TextLocation
        {
            get { return textLocation; }
            set { textLocation = value; OnChanged(); }
        }

        public Size TextSize
        {
            get { return textSize; }
            set { textSize = value; OnChanged(); }
        }

        public int TextToControlDistance
        {
            get { return textToControlDistance; }
            set { textToControlDistance = value; OnChanged(); }
        }

        public TextAlignModeItem TextAlignMode
        {
            get { return textAlignMode; }
            set { textAlignMode = value; OnChanged(); }
        }

        public Utils.Padding Padding
        {
            get { return padding ?? Utils.Padding.Empty; }
            set { padding = value; OnChanged(); }
        }

        internal bool HasPadding
        {
            get { return padding.HasValue; }
        }

        /// <summary>
        /// Enabled here and in every enclosing group.
        /// </summary>
        internal bool EffectiveEnabled
        {
            get { return enabled && (Parent == null || Parent.EffectiveEnabled); }
        }

        internal virtual void ApplyEnabled()
        {
        }

        protected void OnChanged()
        {
            LayoutControl owner = Owner;
            if (owner != null)
            {
                owner.RequestLayout();
            }
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public override string ToString()
        {
            return text.Length > 0 ? text : Name ?? GetType().Name;
        }
    }

    /// <summary>
    /// An item that shows one control with its caption.
    /// </summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control control;

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                ApplyEnabled();
                OnChanged();
            }
        }

        internal override void ApplyEnabled()
        {
            if (control != null)
            {
                control.Enabled = EffectiveEnabled;
            }
        }

        public override string ToString()
        {
            if (Text.Length == 0 && string.IsNullOrEmpty(Name) && control != null)
            {
                return control.Text.Length > 0 ? control.Text : control.Name;
            }
            return base.ToString();
        }
    }

    public class LayoutGroupItemCollection : Collection<BaseLayoutItem>
    {
        private readonly LayoutControlGroup owner;

        internal LayoutGroupItemCollection(LayoutControlGroup owner)
        {
            this.owner = owner;
        }

        public void AddRange(BaseLayoutItem[] items)
        {
            foreach (BaseLayoutItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            if (item.Parent != null && item.Parent != owner)
            {
                item.Parent.Items.Remove(item);
            }
            base.InsertItem(index, item);
            item.Parent = owner;
            item.ApplyEnabled();
            owner.ItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Parent = null;
            base.RemoveItem(index);
            owner.ItemsChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseLayoutItem item in this)
            {
                item.Parent = null;
            }
            base.ClearItems();
            owner.ItemsChanged();
        }
    }

    /// <summary>
    /// A group of items, drawn in a frame with its caption when its borders are visible.
    /// </summary>
    public class LayoutControlGroup : BaseLayoutItem
    {
        private bool groupBordersVisible = true;

        public LayoutControlGroup()
        {
            Items = new LayoutGroupItemCollection(this);
            EnableIndentsWithoutBorders = DefaultBoolean.Default;
        }

        public LayoutGroupItemCollection Items { get; private set; }

        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        public bool GroupBordersVisible
        {
            get { return groupBordersVisible; }
            set { groupBordersVisible = value; OnChanged(); }
        }

        internal LayoutControl OwnerControl { get; set; }

        internal override void ApplyEnabled()
        {
            foreach (BaseLayoutItem item in Items)
            {
                item.ApplyEnabled();
            }
        }

        internal void ItemsChanged()
        {
            OnChanged();
        }

        /// <summary>
        /// This group and all items inside it, depth first.
        /// </summary>
        internal IEnumerable<BaseLayoutItem> AllItems()
        {
            yield return this;
            foreach (BaseLayoutItem item in Items)
            {
                LayoutControlGroup group = item as LayoutControlGroup;
                if (group != null)
                {
                    foreach (BaseLayoutItem inner in group.AllItems())
                    {
                        yield return inner;
                    }
                }
                else
                {
                    yield return item;
                }
            }
        }
    }

    /// <summary>
    /// Places the controls of its items. Items are ordered into rows by their designer
    /// location (each item its own row when no locations are given), rows run top to bottom
    /// and share out the width in proportion to the items' designer widths. Captions are drawn
    /// left of (or above) the controls, aligned to one width. Rows holding tall controls (grids,
    /// panels, memos ...) take the spare height; the control scrolls when the rows do not fit.
    /// </summary>
    [DesignerCategory("Code")]
    public class LayoutControl : ScrollableControl, ISupportInitialize, IStyleController
    {
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        private const int ItemPad = 2;
        private const int GroupPad = 5;
        private const int RootPad = 10;

        private sealed class Caption
        {
            public Rectangle Bounds;
            public string Text;
            public bool Enabled;
            public bool IsGroup;
            public Font Font;
            public Color ForeColor;
        }

        private readonly List<Caption> captions = new List<Caption>();
        private LayoutControlGroup root;
        private int initCount;
        private bool arranging;
        private int captionWidth;
        private Form customizationForm;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            AutoScroll = true;
            OptionsCustomizationForm = new OptionsCustomizationForm();
            OptionsView = new LayoutControlOptionsView();
            LayoutControlGroup defaultRoot = new LayoutControlGroup();
            defaultRoot.Name = "Root";
            defaultRoot.GroupBordersVisible = false;
            defaultRoot.TextVisible = false;
            defaultRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            Root = defaultRoot;
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                {
                    root.OwnerControl = null;
                }
                root = value;
                if (root != null)
                {
                    root.OwnerControl = this;
                    root.ApplyEnabled();
                }
                RequestLayout();
            }
        }

        public OptionsCustomizationForm OptionsCustomizationForm { get; private set; }

        public LayoutControlOptionsView OptionsView { get; private set; }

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
            RequestLayout();
        }

        internal void RequestLayout()
        {
            if (initCount == 0 && !arranging)
            {
                PerformLayout();
                Invalidate();
            }
        }

        /// <summary>
        /// Shows a small window listing every item, where items can be hidden and shown again.
        /// </summary>
        public void ShowCustomizationForm()
        {
            // Unlike the DevExpress customization form, where items are dragged to rearrange the
            // layout, this one is only a checked list of every item under the root: unchecking an
            // item sets its Visibility to Never and checking it sets Always.
            if (customizationForm != null && !customizationForm.IsDisposed)
            {
                customizationForm.Activate();
                return;
            }
            Form form = new Form();
            form.Text = "Customization";
            form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ShowInTaskbar = false;
            form.Size = new Size(260, 320);
            CheckedListBox list = new CheckedListBox();
            list.Dock = DockStyle.Fill;
            list.CheckOnClick = true;
            foreach (BaseLayoutItem item in root.AllItems().Where(x => x != root))
            {
                list.Items.Add(item, item.Visibility != LayoutVisibility.Never);
            }
            list.ItemCheck += (s, e) =>
            {
                ((BaseLayoutItem)list.Items[e.Index]).Visibility = e.NewValue == CheckState.Checked ? LayoutVisibility.Always : LayoutVisibility.Never;
            };
            form.Controls.Add(list);
            customizationForm = form;
            form.Show(FindForm());
        }

        private void HideCustomizationForm()
        {
            if (customizationForm != null && !customizationForm.IsDisposed)
            {
                customizationForm.Close();
            }
            customizationForm = null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(e.Location);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Allow)
            {
                ContextMenuStrip menu = new ContextMenuStrip();
                menu.Items.Add("Customize Layout", null, (s, a) => ShowCustomizationForm());
                menu.Closed += (s, a) => BeginInvoke(new MethodInvoker(menu.Dispose));
                menu.Show(this, e.Location);
            }
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            RequestLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (initCount == 0 && !arranging)
            {
                ArrangeItems();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Caption caption in captions)
            {
                Color color = caption.Enabled ? caption.ForeColor : SystemColors.GrayText;
                if (caption.IsGroup)
                {
                    Rectangle frame = caption.Bounds;
                    int captionHeight = caption.Font.Height + 6;
                    using (SolidBrush header = new SolidBrush(SystemColors.ControlLight))
                    {
                        if (caption.Text != null)
                        {
                            e.Graphics.FillRectangle(header, frame.X, frame.Y, frame.Width, captionHeight);
                        }
                    }
                    ControlPaint.DrawBorder(e.Graphics, frame, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                    if (caption.Text != null)
                    {
                        TextRenderer.DrawText(e.Graphics, caption.Text, caption.Font, new Rectangle(frame.X + 6, frame.Y, frame.Width - 12, captionHeight),
                            color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    }
                }
                else
                {
                    TextRenderer.DrawText(e.Graphics, caption.Text, caption.Font, caption.Bounds, color,
                        TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                }
            }
        }

        private void ArrangeItems()
        {
            if (root == null)
            {
                return;
            }
            arranging = true;
            SuspendLayout();
            try
            {
                captions.Clear();
                captionWidth = 0;
                foreach (LayoutControlItem item in root.AllItems().OfType<LayoutControlItem>())
                {
                    // Only CustomSize items are left out of the shared caption width, so AutoSize
                    // captions are aligned to the common width like UseParentOptions ones, whereas
                    // in DevExpress an AutoSize caption takes just the width of its own text.
                    if (IsShown(item) && HasLeftCaption(item) && item.TextAlignMode != TextAlignModeItem.CustomSize)
                    {
                        captionWidth = Math.Max(captionWidth, MeasureCaption(item).Width);
                    }
                }

                int height = PreferredHeight(root);
                Size client = ClientSize;
                if (height > client.Height)
                {
                    AutoScrollMinSize = new Size(0, height);
                }
                else if (AutoScrollMinSize != Size.Empty)
                {
                    AutoScrollMinSize = Size.Empty;
                }
                client = ClientSize;
                Point offset = AutoScrollPosition;
                HashSet<Control> placed = new HashSet<Control>();
                Arrange(root, new Rectangle(offset.X, offset.Y, client.Width, Math.Max(client.Height, height)), placed);

                // Controls of hidden items (or of items in hidden groups) are hidden too.
                foreach (LayoutControlItem item in root.AllItems().OfType<LayoutControlItem>())
                {
                    if (item.Control != null && !placed.Contains(item.Control))
                    {
                        item.Control.Visible = false;
                    }
                }
            }
            finally
            {
                ResumeLayout(false);
                arranging = false;
            }
            Invalidate();
        }

        private static bool IsShown(BaseLayoutItem item)
        {
            for (BaseLayoutItem i = item; i != null; i = i.Parent)
            {
                if (!i.Visible)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool HasLeftCaption(BaseLayoutItem item)
        {
            // A Right caption counts as a left one here and is drawn to the left of the control,
            // and HasTopCaption likewise draws a Bottom caption above it, unlike DevExpress, which
            // places such captions right of or below the control.
            return item.TextVisible && (item.TextLocation == Locations.Default || item.TextLocation == Locations.Left || item.TextLocation == Locations.Right);
        }

        private static bool HasTopCaption(BaseLayoutItem item)
        {
            return item.TextVisible && (item.TextLocation == Locations.Top || item.TextLocation == Locations.Bottom);
        }

        private Size MeasureCaption(BaseLayoutItem item)
        {
            return TextRenderer.MeasureText(item.Text.Length > 0 ? item.Text : " ", Font);
        }

        /// <summary>
        /// The items of a group ordered into rows.
        /// </summary>
        private static List<List<BaseLayoutItem>> BuildRows(LayoutControlGroup group)
        {
            // DevExpress gives each item the bounds of its Location and Size in the layout tree;
            // this stub instead forms a row from the visible items sharing one Location.Y and
            // splits the row's width by their Size.Width, so an item spanning several rows of its
            // neighbours gets a row of its own.
            List<BaseLayoutItem> visible = group.Items.Where(x => x.Visible).ToList();
            List<List<BaseLayoutItem>> rows = new List<List<BaseLayoutItem>>();
            bool positioned = visible.Select(x => x.Location).Distinct().Count() > 1;
            if (!positioned)
            {
                foreach (BaseLayoutItem item in visible)
                {
                    rows.Add(new List<BaseLayoutItem> { item });
                }
                return rows;
            }
            foreach (var row in visible.GroupBy(x => x.Location.Y).OrderBy(x => x.Key))
            {
                rows.Add(row.OrderBy(x => x.Location.X).ToList());
            }
            return rows;
        }

        /// <summary>
        /// Whether the control keeps its own height (one-line editors, labels, buttons) rather
        /// than growing with spare room.
        /// </summary>
        private static bool IsFixedHeight(Control control)
        {
            if (control == null)
            {
                return true;
            }
            if (control is MemoEdit || control is PictureEdit)
            {
                return false;
            }
            TextBox box = control as TextBox;
            if (box != null)
            {
                return !box.Multiline;
            }
            return control is BaseEdit || control is Label || control is ButtonBase || control is ComboBox
                || control is UpDownBase || control is DateTimePicker;
        }

        /// <summary>
        /// Editors and labels have a natural height; other controls take the item's height.
        /// </summary>
        private static bool HasNaturalHeight(Control control)
        {
            return control != null && IsFixedHeight(control) && !(control is ButtonBase);
        }

        private static int NaturalHeight(Control control)
        {
            Label label = control as Label;
            if (label != null && label.AutoSize)
            {
                return label.PreferredHeight;
            }
            return control.Height;
        }

        private bool IsStretchable(BaseLayoutItem item)
        {
            LayoutControlGroup group = item as LayoutControlGroup;
            if (group != null)
            {
                return group.Items.Any(x => x.Visible && IsStretchable(x));
            }
            LayoutControlItem controlItem = item as LayoutControlItem;
            return controlItem != null && !IsFixedHeight(controlItem.Control);
        }

        private Rectangle ContentRect(LayoutControlGroup group, Rectangle outer)
        {
            if (group.GroupBordersVisible)
            {
                Rectangle frame = Rectangle.Inflate(outer, -ItemPad, -ItemPad);
                int top = frame.Top + (group.TextVisible ? Font.Height + 6 + GroupPad : GroupPad);
                return new Rectangle(frame.Left + GroupPad, top, frame.Width - 2 * GroupPad, frame.Bottom - GroupPad - top);
            }
            Utils.Padding padding;
            if (group.HasPadding)
            {
                padding = group.Padding;
            }
            else
            {
                bool indent = group == root && group.EnableIndentsWithoutBorders != DefaultBoolean.False;
                padding = new Utils.Padding(indent ? RootPad : 0);
            }
            return new Rectangle(outer.Left + padding.Left, outer.Top + padding.Top,
                Math.Max(0, outer.Width - padding.Width), Math.Max(0, outer.Height - padding.Height));
        }

        private int PreferredHeight(BaseLayoutItem item)
        {
            LayoutControlGroup group = item as LayoutControlGroup;
            if (group != null)
            {
                Rectangle probe = new Rectangle(0, 0, 1000, 1000);
                int chrome = probe.Height - ContentRect(group, probe).Height;
                return chrome + BuildRows(group).Sum(row => row.Max(x => PreferredHeight(x)));
            }
            LayoutControlItem controlItem = item as LayoutControlItem;
            int captionHeight = HasTopCaption(item) ? MeasureCaption(item).Height + 2 : 0;
            if (controlItem != null && HasNaturalHeight(controlItem.Control))
            {
                return Math.Max(NaturalHeight(controlItem.Control), HasLeftCaption(item) ? MeasureCaption(item).Height : 0) + 2 * ItemPad + captionHeight;
            }
            int height = item.Size.Height;
            if (height <= 0)
            {
                height = (controlItem != null && controlItem.Control != null ? controlItem.Control.Height : 10) + 2 * ItemPad + captionHeight;
            }
            if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MinSize.Height > 0)
            {
                height = Math.Max(height, item.MinSize.Height);
            }
            return height;
        }

        private void Arrange(LayoutControlGroup group, Rectangle outer, HashSet<Control> placed)
        {
            if (group != root && group.GroupBordersVisible)
            {
                captions.Add(new Caption
                {
                    Bounds = Rectangle.Inflate(outer, -ItemPad, -ItemPad),
                    Text = group.TextVisible ? group.Text : null,
                    Enabled = group.EffectiveEnabled,
                    IsGroup = true,
                    Font = Font,
                    ForeColor = ForeColor
                });
            }
            Rectangle content = ContentRect(group, outer);
            List<List<BaseLayoutItem>> rows = BuildRows(group);
            int[] heights = rows.Select(row => row.Max(x => PreferredHeight(x))).ToArray();
            bool[] stretch = rows.Select(row => row.Any(IsStretchable)).ToArray();

            // Spare (or missing) height goes to the rows with tall controls, in proportion to
            // their heights; rows never shrink below 30 pixels.
            int spare = content.Height - heights.Sum();
            int stretchTotal = Enumerable.Range(0, rows.Count).Where(i => stretch[i]).Sum(i => heights[i]);
            if (spare != 0 && stretchTotal > 0)
            {
                int given = 0;
                int last = Array.LastIndexOf(stretch, true);
                for (int i = 0; i < rows.Count; i++)
                {
                    if (!stretch[i])
                    {
                        continue;
                    }
                    int share = i == last ? spare - given : (int)((long)spare * heights[i] / stretchTotal);
                    given += share;
                    heights[i] = Math.Max(30, heights[i] + share);
                }
            }

            int y = content.Top;
            for (int r = 0; r < rows.Count; r++)
            {
                List<BaseLayoutItem> row = rows[r];
                int known = row.Where(x => x.Size.Width > 0).Sum(x => x.Size.Width);
                int knownCount = row.Count(x => x.Size.Width > 0);
                int fallback = knownCount > 0 ? known / knownCount : 100;
                int total = row.Sum(x => x.Size.Width > 0 ? x.Size.Width : fallback);
                int x0 = content.Left;
                int used = 0;
                for (int i = 0; i < row.Count; i++)
                {
                    BaseLayoutItem item = row[i];
                    int weight = item.Size.Width > 0 ? item.Size.Width : fallback;
                    int width = i == row.Count - 1 ? content.Width - used : (int)((long)content.Width * weight / Math.Max(1, total));
                    Rectangle cell = new Rectangle(x0 + used, y, Math.Max(0, width), heights[r]);
                    used += width;
                    LayoutControlGroup inner = item as LayoutControlGroup;
                    if (inner != null)
                    {
                        Arrange(inner, cell, placed);
                    }
                    else if (item is LayoutControlItem)
                    {
                        ArrangeItem((LayoutControlItem)item, cell, placed);
                    }
                }
                y += heights[r];
            }
        }

        private void ArrangeItem(LayoutControlItem item, Rectangle cell, HashSet<Control> placed)
        {
            Rectangle inner = Rectangle.Inflate(cell, -ItemPad, -ItemPad);
            Control control = item.Control;
            Rectangle controlRect = inner;
            if (HasLeftCaption(item))
            {
                // A CustomSize caption is never made narrower than its measured text here, whereas
                // DevExpress uses the TextSize width as given and clips longer text.
                int width = item.TextAlignMode == TextAlignModeItem.CustomSize ? Math.Max(item.TextSize.Width, MeasureCaption(item).Width) : captionWidth;
                int distance = Math.Max(0, item.TextToControlDistance);
                int captionHeight = control != null && HasNaturalHeight(control) ? Math.Min(inner.Height, NaturalHeight(control)) : MeasureCaption(item).Height;
                AddCaption(item, new Rectangle(inner.Left, inner.Top, width, Math.Max(captionHeight, MeasureCaption(item).Height)));
                controlRect = new Rectangle(inner.Left + width + distance, inner.Top, Math.Max(0, inner.Width - width - distance), inner.Height);
            }
            else if (HasTopCaption(item))
            {
                int captionHeight = MeasureCaption(item).Height + 2;
                AddCaption(item, new Rectangle(inner.Left, inner.Top, inner.Width, captionHeight));
                controlRect = new Rectangle(inner.Left, inner.Top + captionHeight, inner.Width, Math.Max(0, inner.Height - captionHeight));
            }
            if (control == null)
            {
                return;
            }
            if (control.Parent != this)
            {
                Controls.Add(control);
            }
            if (HasNaturalHeight(control))
            {
                controlRect.Height = Math.Min(controlRect.Height, NaturalHeight(control));
            }
            controlRect.Width = Math.Max(0, controlRect.Width);
            controlRect.Height = Math.Max(0, controlRect.Height);
            control.Bounds = controlRect;
            control.Visible = true;
            placed.Add(control);
        }

        private void AddCaption(LayoutControlItem item, Rectangle bounds)
        {
            captions.Add(new Caption
            {
                Bounds = bounds,
                Text = item.Text,
                Enabled = item.EffectiveEnabled,
                Font = Font,
                ForeColor = ForeColor
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                HideCustomizationForm();
            }
            base.Dispose(disposing);
        }
    }
}
