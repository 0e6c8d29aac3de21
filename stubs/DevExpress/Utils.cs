// Stand-in for DevExpress.Utils (and its Drawing, Win and Menu sub-namespaces) and
// DevExpress.UserSkins: enums, appearance and format objects and the drawing helpers the
// program's views use, written on plain System.Drawing / Windows Forms.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public enum HorzAlignment
    {
        Default,
        Near,
        Center,
        Far
    }

    public enum Locations
    {
        Default,
        Left,
        Top,
        Right,
        Bottom
    }

    public enum FormatType
    {
        None,
        Numeric,
        DateTime,
        Custom
    }

    /// <summary>
    /// A format type and string applied to values shown as text.
    /// </summary>
    public class FormatInfo
    {
        public event EventHandler Changed;

        private FormatType formatType;
        private string formatString = "";

        public FormatType FormatType
        {
            get { return formatType; }
            set { formatType = value; OnChanged(); }
        }

        public string FormatString
        {
            get { return formatString; }
            set { formatString = value ?? ""; OnChanged(); }
        }

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            IFormattable formattable = value as IFormattable;
            // FormatType is never read here, so a non-empty format string is applied to any
            // IFormattable value. DevExpress, by contrast, ignores the format string while
            // FormatType is None.
            if (formattable != null && formatString.Length > 0)
            {
                return formattable.ToString(formatString, null);
            }
            return value.ToString();
        }

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject owner;
        private HorzAlignment hAlignment;

        internal TextOptions(AppearanceObject owner)
        {
            this.owner = owner;
        }

        public HorzAlignment HAlignment
        {
            get { return hAlignment; }
            set { hAlignment = value; owner.OnChanged(); }
        }
    }

    /// <summary>
    /// Colours, font and text alignment of a control or a drawn cell. Empty colours and a null
    /// font mean "not set"; setting one also switches on its Use option.
    /// </summary>
    public class AppearanceObject
    {
        public event EventHandler Changed;

        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions(this);
        }

        public AppearanceOptions Options { get; private set; }

        public TextOptions TextOptions { get; private set; }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Options.UseBackColor = true; OnChanged(); }
        }

        public Color BackColor2
        {
            get { return backColor2; }
            // This stub only stores the value: ApplyTo never uses it, and setting it turns on no
            // Use option. DevExpress paints it as the second colour of a gradient background.
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Options.UseForeColor = true; OnChanged(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; Options.UseFont = true; OnChanged(); }
        }

        internal void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Copies the set colours, font and alignment onto a Windows Forms control.
        /// </summary>
        internal void ApplyTo(Control control)
        {
            if (control == null)
            {
                return;
            }
            if (Options.UseBackColor && !backColor.IsEmpty)
            {
                control.BackColor = backColor;
            }
            if (Options.UseForeColor && !foreColor.IsEmpty)
            {
                control.ForeColor = foreColor;
            }
            if (Options.UseFont && font != null)
            {
                control.Font = font;
            }
            // Options.UseTextOptions is not checked, so any alignment other than Default is
            // applied. DevExpress applies text options only while UseTextOptions is true.
            if (TextOptions.HAlignment != HorzAlignment.Default)
            {
                TextBox textBox = control as TextBox;
                if (textBox != null)
                {
                    textBox.TextAlign = TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                        : TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
                }
                Label label = control as Label;
                if (label != null)
                {
                    label.TextAlign = TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight
                        : TextOptions.HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
                }
            }
        }
    }

    /// <summary>
    /// Shared helpers for reading rows and fields of a data source (lists, binding lists,
    /// DataTables, DataViews, DataSets).
    /// </summary>
    internal static class DataHelper
    {
        public static IList GetList(object dataSource, string dataMember)
        {
            if (dataSource == null)
            {
                return null;
            }
            DataSet dataSet = dataSource as DataSet;
            if (dataSet != null && string.IsNullOrEmpty(dataMember))
            {
                return dataSet.Tables.Count > 0 ? dataSet.Tables[0].DefaultView : null;
            }
            DataTable table = dataSource as DataTable;
            if (table != null)
            {
                return table.DefaultView;
            }
            IListSource listSource = dataSource as IListSource;
            if (listSource != null)
            {
                return listSource.GetList();
            }
            IList list = dataSource as IList;
            if (list != null)
            {
                return list;
            }
            IEnumerable enumerable = dataSource as IEnumerable;
            if (enumerable != null && !(dataSource is string))
            {
                ArrayList copy = new ArrayList();
                foreach (object item in enumerable)
                {
                    copy.Add(item);
                }
                return copy;
            }
            return new object[] { dataSource };
        }

        /// <summary>
        /// The fields of the list's element: the columns of a DataView, else the public
        /// properties of the element type (taken from the list's generic argument or its first
        /// item).
        /// </summary>
        public static PropertyDescriptorCollection GetItemProperties(IList list)
        {
            if (list == null)
            {
                return PropertyDescriptorCollection.Empty;
            }
            ITypedList typedList = list as ITypedList;
            if (typedList != null)
            {
                return typedList.GetItemProperties(null);
            }
            Type elementType = GetElementType(list);
            if (elementType != null && elementType != typeof(object))
            {
                return TypeDescriptor.GetProperties(elementType);
            }
            if (list.Count > 0 && list[0] != null)
            {
                return TypeDescriptor.GetProperties(list[0]);
            }
            return PropertyDescriptorCollection.Empty;
        }

        private static Type GetElementType(IList list)
        {
            Type type = list.GetType();
            if (type.IsArray)
            {
                return type.GetElementType();
            }
            foreach (Type i in type.GetInterfaces())
            {
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>))
                {
                    return i.GetGenericArguments()[0];
                }
            }
            return null;
        }

        public static bool IsSimpleType(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        public static object GetValue(object row, string field)
        {
            if (row == null || string.IsNullOrEmpty(field))
            {
                return null;
            }
            DataRowView rowView = row as DataRowView;
            if (rowView != null)
            {
                return rowView.Row.Table.Columns.Contains(field) ? rowView[field] : null;
            }
            DataRow dataRow = row as DataRow;
            if (dataRow != null)
            {
                return dataRow.Table.Columns.Contains(field) ? dataRow[field] : null;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, false);
            return property == null ? null : property.GetValue(row);
        }

        public static void SetValue(object row, string field, object value)
        {
            if (row == null || string.IsNullOrEmpty(field))
            {
                return;
            }
            DataRowView rowView = row as DataRowView;
            DataRow dataRow = rowView != null ? rowView.Row : row as DataRow;
            if (dataRow != null)
            {
                if (dataRow.Table.Columns.Contains(field))
                {
                    dataRow[field] = ConvertTo(value, dataRow.Table.Columns[field].DataType) ?? DBNull.Value;
                }
                return;
            }
            PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, false);
            if (property != null && !property.IsReadOnly)
            {
                property.SetValue(row, ConvertTo(value, property.PropertyType));
            }
        }

        public static object ConvertTo(object value, Type type)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
            {
                return value;
            }
            TypeConverter converter = TypeDescriptor.GetConverter(target);
            if (converter.CanConvertFrom(value.GetType()))
            {
                return converter.ConvertFrom(value);
            }
            return Convert.ChangeType(value, target);
        }

        /// <summary>
        /// "FirstName" becomes "First Name", as captions made from field names read.
        /// </summary>
        public static string SplitCaption(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return fieldName;
            }
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fieldName.Length; i++)
            {
                char c = fieldName[i];
                if (i > 0 && char.IsUpper(c) && char.IsLower(fieldName[i - 1]))
                {
                    sb.Append(' ');
                }
                sb.Append(c == '_' ? ' ' : c);
            }
            return sb.ToString();
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// Wraps the Graphics object the custom-draw and measuring code works with.
    /// </summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; private set; }

        /// <summary>
        /// The Graphics belongs to whoever created it (often a paint event), so it is not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public GraphicsCache Cache { get; set; }
    }

    public class ObjectPainter
    {
        public virtual Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e)
        {
            return e.Bounds;
        }
    }

    /// <summary>
    /// Adds or removes a border of fixed width around a rectangle.
    /// </summary>
    public class BorderPainter : ObjectPainter
    {
        private readonly int width;

        public BorderPainter(int width)
        {
            this.width = width;
        }

        public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(width, width);
            return r;
        }
    }
}

namespace DevExpress.Utils.Win
{
    using DevExpress.Utils.Drawing;

    /// <summary>
    /// View infos that can measure the height their content needs at a given width.
    /// </summary>
    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>
    /// Marks the object that supplies editors' context menus (a BarManager).
    /// </summary>
    public interface IDXMenuManager
    {
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>
    /// The skins are look-alike themes; the stand-in draws with plain Windows Forms, so there is
    /// nothing to register.
    /// </summary>
    public static class BonusSkins
    {
        public static void Register()
        {
        }
    }
}
