// Stand-in for DevExpress.XtraBars and DevExpress.XtraBars.Ribbon (RadialMenu): bars shown as
// a Windows Forms MenuStrip (the main menu) or ToolStrip inside the form's BarDockControls,
// and popup menus as a ContextMenuStrip; clicking an item raises its ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public enum BarItemVisibility
    {
        Always,
        Never,
        OnlyInCustomizing,
        OnlyInRuntime
    }

    public enum BarItemPaintStyle
    {
        Standard,
        Caption,
        CaptionInMenu,
        CaptionGlyph
    }

    [Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        PaintStyle = 4
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>
    /// One appearance of an item in a bar, sub menu or popup menu.
    /// </summary>
    public class BarItemLink
    {
        internal BarItemLink(BarItem item, BarItemPaintStyle paintStyle)
        {
            Item = item;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; private set; }
        public BarItemPaintStyle PaintStyle { get; private set; }
    }

    /// <summary>
    /// How the designer lists the links of a bar or menu.
    /// </summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(item)
        {
            UserDefine = userDefine;
            PaintStyle = paintStyle;
        }

        public BarItem Item { get; set; }
        public BarLinkUserDefines UserDefine { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        internal event EventHandler Changed;

        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (LinkPersistInfo link in links)
            {
                Add(link);
            }
        }

        protected override void InsertItem(int index, LinkPersistInfo item)
        {
            base.InsertItem(index, item);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal IEnumerable<BarItemLink> ToLinks()
        {
            foreach (LinkPersistInfo info in this)
            {
                if (info.Item != null)
                {
                    yield return new BarItemLink(info.Item,
                        (info.UserDefine & BarLinkUserDefines.PaintStyle) != 0 ? info.PaintStyle : BarItemPaintStyle.Standard);
                }
            }
        }
    }

    /// <summary>
    /// A command with a caption and image. Every menu or tool strip entry made for it follows
    /// its caption, image, enabled state and visibility.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public abstract class BarItem : Component
    {
        public event ItemClickEventHandler ItemClick;

        private string caption = "";
        private Image glyph;
        private bool enabled = true;
        private BarItemVisibility visibility;
        private readonly List<ToolStripItem> shownAs = new List<ToolStripItem>();

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; UpdateShown(); }
        }

        public Image Glyph
        {
            get { return glyph; }
            set { glyph = value; UpdateShown(); }
        }

        /// <summary>
        /// This stub only stores the value and no strip entry ever shows it. DevExpress uses the
        /// large image for large-glyph links and in ribbons.
        /// </summary>
        public Image LargeGlyph { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; UpdateShown(); }
        }

        public BarItemVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; UpdateShown(); }
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public BarManager Manager { get; internal set; }

        internal bool IsShown
        {
            get { return visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime; }
        }

        /// <summary>
        /// Raises ItemClick as a click on the item does; the sender is the bar manager when
        /// there is one.
        /// </summary>
        internal void PerformClick(BarItemLink link)
        {
            if (enabled)
            {
                ItemClick?.Invoke(Manager != null ? (object)Manager : this, new ItemClickEventArgs(this, link));
            }
        }

        /// <summary>
        /// Makes the Windows Forms entry for one link of this item.
        /// </summary>
        internal virtual ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem stripItem = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            stripItem.Click += (s, e) => PerformClick(link);
            Track(stripItem, link);
            return stripItem;
        }

        protected void Track(ToolStripItem stripItem, BarItemLink link)
        {
            stripItem.Tag = link;
            shownAs.Add(stripItem);
            stripItem.Disposed += (s, e) => shownAs.Remove(stripItem);
            Apply(stripItem);
        }

        private void Apply(ToolStripItem stripItem)
        {
            BarItemLink link = (BarItemLink)stripItem.Tag;
            stripItem.Text = caption;
            stripItem.Image = glyph;
            stripItem.Enabled = enabled;
            stripItem.Visible = IsShown;
            bool inMenu = stripItem.Owner is ToolStripDropDown || stripItem.Owner is MenuStrip || stripItem is ToolStripMenuItem;
            if (!inMenu && glyph != null && (link == null || link.PaintStyle == BarItemPaintStyle.Standard))
            {
                stripItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
                stripItem.ToolTipText = caption;
            }
            else
            {
                stripItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        private void UpdateShown()
        {
            foreach (ToolStripItem stripItem in shownAs.ToArray())
            {
                Apply(stripItem);
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>
        /// Whether a radial menu closes when this item is clicked (the plain popup menu always
        /// closes).
        /// </summary>
        public bool CloseRadialMenuOnItemClick { get; set; }
    }

    /// <summary>
    /// An item that opens a sub menu of its links.
    /// </summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public LinksInfo LinksPersistInfo { get; private set; }

        internal override ToolStripItem CreateStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripDropDownItem stripItem = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            BarManager.AddLinks(stripItem.DropDownItems, LinksPersistInfo.ToLinks(), true);
            Track(stripItem, link);
            return stripItem;
        }
    }

    public class BarOptions
    {
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A row of links docked at an edge of the manager's form; the main menu is drawn as a
    /// MenuStrip, other bars as a ToolStrip.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class Bar : Component
    {
        private BarDockStyle dockStyle = BarDockStyle.Top;
        private bool visible = true;

        public Bar()
        {
            LinksPersistInfo = new LinksInfo();
            LinksPersistInfo.Changed += (s, e) => Manager?.Rebuild();
            OptionsBar = new BarOptions();
            BarName = "";
            Text = "";
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarOptions OptionsBar { get; private set; }
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; internal set; }

        public BarDockStyle DockStyle
        {
            get { return dockStyle; }
            set { dockStyle = value; Manager?.Rebuild(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Manager?.Rebuild(); }
        }
    }

    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (Bar bar in bars)
            {
                Add(bar);
            }
        }

        protected override void InsertItem(int index, Bar item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
            manager.Rebuild();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Manager = null;
            base.RemoveItem(index);
            manager.Rebuild();
        }
    }

    public class BarManagerItemsCollection : Collection<BarItem>
    {
        private readonly BarManager manager;

        internal BarManagerItemsCollection(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(BarItem[] items)
        {
            foreach (BarItem item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, BarItem item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
        }
    }

    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager manager;

        internal BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, BarDockControl item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
            manager.Rebuild();
        }
    }

    /// <summary>
    /// An edge strip of the form that holds the bars docked there; its size follows them.
    /// </summary>
    [DesignerCategory("Code")]
    public class BarDockControl : Panel
    {
        public BarManager Manager { get; internal set; }
    }

    /// <summary>
    /// Owns the bars and items of a form and shows the bars in the form's dock controls.
    /// Item clicks are raised with the manager as sender.
    /// </summary>
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Control form;
        private Bar mainMenu;
        private int initCount;
        private readonly List<ToolStrip> strips = new List<ToolStrip>();

        public BarManager()
        {
            Bars = new Bars(this);
            Items = new BarManagerItemsCollection(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public Bars Bars { get; private set; }
        public BarManagerItemsCollection Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public int MaxItemId { get; set; }

        public Control Form
        {
            get { return form; }
            set { form = value; Rebuild(); }
        }

        public Bar MainMenu
        {
            get { return mainMenu; }
            set { mainMenu = value; Rebuild(); }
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
            Rebuild();
        }

        /// <summary>
        /// Adds strip entries for links to a strip's item list.
        /// </summary>
        internal static void AddLinks(ToolStripItemCollection target, IEnumerable<BarItemLink> links, bool inMenu)
        {
            foreach (BarItemLink link in links)
            {
                target.Add(link.Item.CreateStripItem(link, inMenu));
            }
        }

        /// <summary>
        /// Recreates the strips of all bars in the dock controls (making a dock control on the
        /// form when the designer gave none for an edge).
        /// </summary>
        internal void Rebuild()
        {
            if (initCount > 0 || form == null)
            {
                return;
            }
            foreach (ToolStrip strip in strips)
            {
                strip.Parent?.Controls.Remove(strip);
                strip.Dispose();
            }
            strips.Clear();
            foreach (BarDockControl dock in DockControls)
            {
                dock.Size = dock.Dock == DockStyle.Left || dock.Dock == DockStyle.Right ? new Size(0, dock.Height) : new Size(dock.Width, 0);
            }
            foreach (Bar bar in Bars.OrderByDescending(x => x.DockRow).ThenByDescending(x => x.DockCol))
            {
                // This stub skips None and Standalone bars, so they never appear. DevExpress shows
                // a None bar floating and a Standalone bar inside a StandaloneBarDockControl.
                if (!bar.Visible || bar.DockStyle == BarDockStyle.None || bar.DockStyle == BarDockStyle.Standalone)
                {
                    continue;
                }
                DockStyle edge = bar.DockStyle == BarDockStyle.Left ? DockStyle.Left : bar.DockStyle == BarDockStyle.Right ? DockStyle.Right
                    : bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                BarDockControl dock = DockControls.FirstOrDefault(x => x.Dock == edge);
                if (dock == null)
                {
                    dock = new BarDockControl();
                    dock.Dock = edge;
                    DockControls.Add(dock);
                    form.Controls.Add(dock);
                }
                bool isMenu = bar == mainMenu;
                ToolStrip strip = isMenu ? new MenuStrip() : new ToolStrip();
                strip.Text = bar.Text;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                // Every strip stretches across its dock whatever OptionsBar holds, since MultiLine
                // and UseWholeRow are never read here. DevExpress uses them to wrap a bar's links
                // and to give a bar a full row of its own.
                strip.Stretch = true;
                if (edge == DockStyle.Left || edge == DockStyle.Right)
                {
                    strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                }
                AddLinks(strip.Items, bar.LinksPersistInfo.ToLinks(), isMenu);
                strip.Dock = edge;
                strips.Add(strip);
                dock.Controls.Add(strip);
                Size preferred = strip.PreferredSize;
                if (edge == DockStyle.Left || edge == DockStyle.Right)
                {
                    dock.Width += preferred.Width;
                }
                else
                {
                    dock.Height += preferred.Height;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ToolStrip strip in strips)
                {
                    strip.Dispose();
                }
                strips.Clear();
            }
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    using System.Windows.Forms;
    using DevExpress.XtraBars;

    /// <summary>
    /// A round menu in DevExpress; here a plain context menu of its links, shown at a screen
    /// point.
    /// </summary>
    public class RadialMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip shown;

        public RadialMenu()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public RadialMenu(IContainer container) : this()
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }
        public Image Glyph { get; set; }

        public void AddItem(BarItem item)
        {
            LinksPersistInfo.Add(new LinkPersistInfo(item));
        }

        /// <summary>
        /// openMenu is ignored, and the links always open at once as a context menu. DevExpress
        /// uses it to choose whether the radial menu is shown expanded or collapsed.
        /// </summary>
        public void ShowPopup(Point screenPoint, bool openMenu)
        {
            if (shown != null)
            {
                shown.Close();
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (LinkPersistInfo info in LinksPersistInfo)
            {
                // Items added in code join the manager, so their clicks come from it.
                if (info.Item != null && info.Item.Manager == null && Manager != null)
                {
                    Manager.Items.Add(info.Item);
                }
            }
            BarManager.AddLinks(menu.Items, LinksPersistInfo.ToLinks(), true);
            menu.Closed += (s, e) =>
            {
                // Disposed later, as the clicked entry's handler may still be running.
                ContextMenuStrip closed = (ContextMenuStrip)s;
                Timer timer = new Timer();
                timer.Interval = 1;
                timer.Tick += (t, a) => { timer.Dispose(); closed.Dispose(); };
                timer.Start();
                if (shown == closed)
                {
                    shown = null;
                }
            };
            shown = menu;
            menu.Show(screenPoint);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
