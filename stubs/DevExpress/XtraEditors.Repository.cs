// Stand-in for DevExpress.XtraEditors.Repository, .Controls, .Mask and .ViewInfo: the
// "Properties" objects of the editors, their buttons, lookup columns, masks and the view info
// used to measure a memo's text, written on plain Windows Forms.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Close,
        Right,
        Left,
        Up,
        Down,
        OK,
        Plus,
        Minus,
        Redo,
        Undo,
        Delete,
        Ellipsis,
        Combo,
        SpinUp,
        SpinDown,
        SpinRight,
        SpinLeft,
        DropDown,
        Search,
        Clear,
        Separator
    }

    public enum BorderStyles
    {
        Default,
        NoBorder,
        Simple,
        Flat,
        HotFlat,
        UltraFlat,
        Style3D,
        Office2003
    }

    public enum PictureSizeMode
    {
        Clip,
        Stretch,
        Zoom,
        StretchHorizontal,
        StretchVertical,
        Squeeze
    }

    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }

    /// <summary>
    /// A button shown at the right of a ButtonEdit; a click raises ButtonClick.
    /// </summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }

        /// <summary>
        /// The sign the plain button shows for its kind.
        /// </summary>
        internal string DisplayText
        {
            get
            {
                // This stub shows a text sign on each button, whereas DevExpress paints a glyph
                // for the kind; Left, Right, SpinLeft, SpinRight, Redo, Undo, Search and Ellipsis
                // all fall to the default "..." here.
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.DropDown:
                    case ButtonPredefines.Down:
                    case ButtonPredefines.SpinDown:
                        return "v";
                    case ButtonPredefines.Up:
                    case ButtonPredefines.SpinUp:
                        return "^";
                    case ButtonPredefines.Plus:
                        return "+";
                    case ButtonPredefines.Minus:
                        return "-";
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Clear:
                        return "x";
                    case ButtonPredefines.OK:
                        return "OK";
                    case ButtonPredefines.Glyph:
                    case ButtonPredefines.Separator:
                        return "";
                    default:
                        return "...";
                }
            }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler CollectionChanged;

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// A column of a lookup's data source: its field, whether it is shown and how its values
    /// are formatted.
    /// </summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo()
        {
            Visible = true;
            FormatString = "";
        }

        public LookUpColumnInfo(string fieldName) : this()
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        internal string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            IFormattable formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(FormatString))
            {
                return formattable.ToString(FormatString, null);
            }
            return value.ToString();
        }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        /// <summary>
        /// The column for a field name, or null when the lookup has no such column.
        /// </summary>
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo column in this)
                {
                    if (string.Equals(column.FieldName, fieldName, StringComparison.Ordinal))
                    {
                        return column;
                    }
                }
                return null;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        Custom
    }

    public class MaskProperties
    {
        internal event EventHandler Changed;

        private MaskType maskType;
        private string editMask = "";

        public MaskType MaskType
        {
            get { return maskType; }
            set { maskType = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public string EditMask
        {
            get { return editMask; }
            set { editMask = value ?? ""; Changed?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>
        /// Whether a text satisfies the mask: a regular expression mask must match the whole
        /// text; a blank text passes. Other mask kinds accept any text here.
        /// </summary>
        internal bool IsValid(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            // Only a RegEx mask is checked in this stub, and only when DoValidate asks; Numeric,
            // DateTime, Simple, Regular and Custom masks accept any text here, whereas DevExpress
            // enforces the mask while the user types.
            if (maskType == MaskType.RegEx && editMask.Length > 0)
            {
                return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + editMask + ")$");
            }
            return true;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings object behind an editor's Properties; changes are pushed to the editor,
    /// batched between BeginInit and EndInit.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event EventHandler EditValueChanged;

        private int initCount;
        private bool readOnly;
        private BorderStyles borderStyle;
        private string nullText = "";

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        public AppearanceObject Appearance { get; private set; }

        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>
        /// The stub only stores this mode and raises EditValueChanged at once in every mode,
        /// whereas DevExpress's Buffered mode delays the event until input pauses.
        /// </summary>
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; OnPropertiesChanged(); }
        }

        public string NullText
        {
            get { return nullText; }
            set { nullText = value ?? ""; OnPropertiesChanged(); }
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
            OnPropertiesChanged();
        }

        protected internal void OnPropertiesChanged()
        {
            if (initCount == 0 && OwnerEdit != null)
            {
                OwnerEdit.OnPropertiesChanged();
            }
        }

        internal void RaiseEditValueChanged(object sender, EventArgs e)
        {
            EditValueChanged?.Invoke(sender, e);
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private bool useSystemPasswordChar;

        public RepositoryItemTextEdit()
        {
            Mask = new MaskProperties();
            Mask.Changed += (s, e) => OnPropertiesChanged();
        }

        public MaskProperties Mask { get; private set; }

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; OnPropertiesChanged(); }
        }

        public bool UseSystemPasswordChar
        {
            get { return useSystemPasswordChar; }
            set { useSystemPasswordChar = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }

        /// <summary>
        /// The collection starts empty in this stub, whereas DevExpress puts one default button
        /// into a new button editor's collection; ButtonEdit adds the "..." button only when its
        /// window handle is created.
        /// </summary>
        public EditorButtonCollection Buttons { get; private set; }

        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(sender, e);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        private bool wordWrap = true;

        public ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnPropertiesChanged(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>
    /// Limits of a SpinEdit. Equal MinValue and MaxValue mean no limit.
    /// </summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        private decimal minValue;
        private decimal maxValue;
        private bool isFloatValue = true;

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; OnPropertiesChanged(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; OnPropertiesChanged(); }
        }

        public bool IsFloatValue
        {
            get { return isFloatValue; }
            set { isFloatValue = value; OnPropertiesChanged(); }
        }

        internal bool HasLimits
        {
            get { return minValue != maxValue; }
        }

        internal decimal Clamp(decimal value)
        {
            if (!isFloatValue)
            {
                value = Math.Round(value, 0);
            }
            if (HasLimits)
            {
                value = Math.Max(minValue, Math.Min(maxValue, value));
            }
            return value;
        }
    }

    public class RepositoryItemTimeSpanEdit : RepositoryItemButtonEdit
    {
        private bool allowEditDays = true;

        public bool AllowEditDays
        {
            get { return allowEditDays; }
            set { allowEditDays = value; OnPropertiesChanged(); }
        }
    }

    /// <summary>
    /// Data source and columns of a LookUpEdit. Without a ValueMember a row is its own value;
    /// without a DisplayMember a row shows as its text.
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = "";
        private string valueMember = "";

        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection();
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnDataChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? ""; OnDataChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? ""; OnDataChanged(); }
        }

        public LookUpColumnInfoCollection Columns { get; private set; }

        /// <summary>
        /// The rows of the data source (an empty list when there is none).
        /// </summary>
        internal IList GetRows()
        {
            return DataHelper.GetList(dataSource, null) ?? new object[0];
        }

        internal object GetKeyValue(object row)
        {
            return valueMember.Length == 0 ? row : DataHelper.GetValue(row, valueMember);
        }

        internal object GetDataSourceRowByKeyValue(object keyValue)
        {
            if (keyValue == null)
            {
                return null;
            }
            foreach (object row in GetRows())
            {
                if (Equals(GetKeyValue(row), keyValue))
                {
                    return row;
                }
            }
            return null;
        }

        internal string GetDisplayText(object row)
        {
            if (row == null)
            {
                return "";
            }
            if (displayMember.Length == 0)
            {
                return DataHelper.IsSimpleType(row.GetType()) || Columns.Count == 0
                    ? Convert.ToString(row) : DataHelper.GetValue(row, Columns[0].FieldName)?.ToString() ?? "";
            }
            object value = DataHelper.GetValue(row, displayMember);
            LookUpColumnInfo column = Columns[displayMember];
            return column != null ? column.GetDisplayText(value) : Convert.ToString(value);
        }

        /// <summary>
        /// Makes one column per field of the data source's rows (none for a list of strings or
        /// other simple values).
        /// </summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            IList rows = GetRows();
            if (rows.Count > 0 && rows[0] != null && DataHelper.IsSimpleType(rows[0].GetType()))
            {
                return;
            }
            foreach (PropertyDescriptor property in DataHelper.GetItemProperties(rows))
            {
                LookUpColumnInfo column = new LookUpColumnInfo(property.Name);
                if (property.PropertyType == typeof(DateTime))
                {
                    column.FormatType = FormatType.DateTime;
                }
                Columns.Add(column);
            }
        }

        /// <summary>
        /// Binds the editor to the current data source now.
        /// </summary>
        public void ForceInitialize()
        {
            OnDataChanged();
        }

        private void OnDataChanged()
        {
            LookUpEdit edit = OwnerEdit as LookUpEdit;
            if (edit != null)
            {
                edit.RefreshItems();
            }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "Check";
        private HorzAlignment glyphAlignment;

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? ""; OnPropertiesChanged(); }
        }

        public HorzAlignment GlyphAlignment
        {
            get { return glyphAlignment; }
            set { glyphAlignment = value; OnPropertiesChanged(); }
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode sizeMode;

        public PictureSizeMode SizeMode
        {
            get { return sizeMode; }
            set { sizeMode = value; OnPropertiesChanged(); }
        }

        public Image InitialImage { get; set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>
    /// Geometry of an editor as currently shown.
    /// </summary>
    public class BaseEditViewInfo
    {
        internal BaseEditViewInfo(BaseEdit owner)
        {
            OwnerEdit = owner;
            Bounds = new Rectangle(Point.Empty, owner.Size);
            ClientRect = owner.ClientRectangle;
            BorderPainter = new BorderPainter(0);
        }

        public BaseEdit OwnerEdit { get; private set; }
        public Rectangle Bounds { get; protected set; }
        public Rectangle ClientRect { get; protected set; }
        public ObjectPainter BorderPainter { get; protected set; }
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        internal TextEditViewInfo(TextEdit owner, Control textBox) : base(owner)
        {
            TextBox box = textBox as TextBox;
            int border = box != null && box.BorderStyle != System.Windows.Forms.BorderStyle.None ? 2 : 0;
            BorderPainter = new BorderPainter(border);
            Rectangle client = textBox.ClientRectangle;
            client.Offset(textBox.Left + border, textBox.Top + border);
            MaskBoxRect = client;
            ClientRect = new Rectangle(textBox.Left + border, textBox.Top + border,
                Math.Max(0, textBox.Width - 2 * border), Math.Max(0, textBox.Height - 2 * border));
        }

        public Rectangle MaskBoxRect { get; private set; }
    }

    /// <summary>
    /// Measures the wrapped height of a memo's text at a given width.
    /// </summary>
    public class MemoEditViewInfo : TextEditViewInfo, IHeightAdaptable
    {
        internal MemoEditViewInfo(MemoEdit owner, Control textBox) : base(owner, textBox)
        {
        }

        public int CalcHeight(GraphicsCache cache, int width)
        {
            string text = OwnerEdit.Text;
            if (string.IsNullOrEmpty(text))
            {
                text = " ";
            }
            Size size = TextRenderer.MeasureText(cache.Graphics, text, OwnerEdit.Font, new Size(Math.Max(1, width), int.MaxValue),
                TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            return size.Height;
        }
    }
}
