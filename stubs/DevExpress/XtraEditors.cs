// Stand-in for DevExpress.XtraEditors: forms, editors, labels, buttons and panels as plain
// Windows Forms controls. Each editor wraps one ordinary control (TextBox, ComboBox,
// NumericUpDown, CheckBox, PictureBox) and keeps its value in EditValue.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Something editors take their look from (a LayoutControl).
    /// </summary>
    public interface IStyleController
    {
    }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>
    /// Base of all editors: holds the edit value, raises EditValueChanged (on the editor and on
    /// its Properties) whenever it changes, from the user or from code, and hosts the inner
    /// Windows Forms control that shows it.
    /// </summary>
    [DesignerCategory("Code")]
    public abstract class BaseEdit : Control
    {
        public event EventHandler EditValueChanged;

        private readonly RepositoryItem properties;
        private object editValue;
        private int updating;
        private string toolTip;
        private System.Windows.Forms.ToolTip toolTipComponent;

        protected BaseEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            InnerControl = CreateInnerControl();
            InnerControl.Dock = DockStyle.Fill;
            Controls.Add(InnerControl);
            InnerControl.Click += (s, e) => OnClick(e);
            InnerControl.DoubleClick += (s, e) => OnDoubleClick(e);
            InnerControl.MouseDown += (s, e) => OnMouseDown(e);
            InnerControl.MouseUp += (s, e) => OnMouseUp(e);
            InnerControl.KeyDown += InnerKeyDown;
            InnerControl.KeyUp += (s, e) => OnKeyUp(e);
            InnerControl.KeyPress += (s, e) => OnKeyPress(e);
            InnerControl.TextChanged += (s, e) => OnTextChanged(e);
            OnPropertiesChanged();
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 20); }
        }

        /// <summary>
        /// The Windows Forms control that shows and edits the value.
        /// </summary>
        protected Control InnerControl { get; private set; }

        public RepositoryItem Properties
        {
            get { return properties; }
        }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        /// <summary>
        /// The stub only stores the controller and takes no look from it, whereas DevExpress
        /// applies the style controller's appearance to the editor.
        /// </summary>
        public IStyleController StyleController { get; set; }

        /// <summary>
        /// The stub only stores the menu manager; no menu is built from it.
        /// </summary>
        public IDXMenuManager MenuManager { get; set; }

        public bool EnterMoveNextControl { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                if (toolTipComponent == null)
                {
                    toolTipComponent = new System.Windows.Forms.ToolTip();
                }
                toolTipComponent.SetToolTip(InnerControl, value ?? "");
            }
        }

        protected bool IsUpdating
        {
            get { return updating > 0; }
        }

        /// <summary>
        /// Checks the current input; editors with rules (masks, time spans) override this.
        /// </summary>
        public virtual bool DoValidate()
        {
            // In this stub the base check raises no Validating or Validated event and always
            // passes, whereas DevExpress's DoValidate runs the editor's validation events and
            // returns their result.
            return true;
        }

        public new bool Focus()
        {
            return InnerControl.Focus();
        }

        public virtual BaseEditViewInfo GetViewInfo()
        {
            return new BaseEditViewInfo(this);
        }

        protected abstract RepositoryItem CreateRepositoryItem();

        protected abstract Control CreateInnerControl();

        /// <summary>
        /// Shows the current edit value in the inner control.
        /// </summary>
        protected abstract void UpdateDisplay();

        /// <summary>
        /// Turns a value given from code into the kind the editor keeps (a bool, a decimal ...).
        /// </summary>
        protected virtual object ConvertEditValue(object value)
        {
            return value;
        }

        /// <summary>
        /// Stores a new value; raises EditValueChanged when it differs from the old one.
        /// </summary>
        protected void SetEditValue(object value, bool updateDisplay)
        {
            value = ConvertEditValue(value);
            bool changed = !Equals(editValue, value);
            editValue = value;
            if (updateDisplay && InnerControl != null)
            {
                RunUpdating(UpdateDisplay);
            }
            if (changed)
            {
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        protected void RunUpdating(Action action)
        {
            updating++;
            try
            {
                action();
            }
            finally
            {
                updating--;
            }
        }

        protected virtual void OnEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(this, e);
            properties?.RaiseEditValueChanged(this, e);
        }

        /// <summary>
        /// Applies the Properties object to the inner control.
        /// </summary>
        protected internal virtual void OnPropertiesChanged()
        {
            properties.Appearance.ApplyTo(InnerControl);
            if (properties.Appearance.Options.UseBackColor && !properties.Appearance.BackColor.IsEmpty)
            {
                BackColor = properties.Appearance.BackColor;
            }
        }

        private void InnerKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (!e.Handled && EnterMoveNextControl && e.KeyCode == Keys.Enter && !(InnerControl is TextBox && ((TextBox)InnerControl).Multiline))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                Control container = Parent;
                while (container != null && !(container is ContainerControl))
                {
                    container = container.Parent;
                }
                (container ?? Parent)?.SelectNextControl(InnerControl, true, true, true, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTipComponent != null)
            {
                toolTipComponent.Dispose();
                toolTipComponent = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A one-line text box. EditValue is whatever was set from code until the user types; then
    /// it is the typed string.
    /// </summary>
    public class TextEdit : BaseEdit
    {
        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)base.Properties; }
        }

        public override string Text
        {
            get { return InnerControl == null ? "" : InnerControl.Text; }
            set { EditValue = value; }
        }

        public override bool DoValidate()
        {
            return Properties.Mask.IsValid(Text);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTextEdit();
        }

        protected override Control CreateInnerControl()
        {
            TextBox box = new TextBox();
            box.TextChanged += InnerTextChanged;
            return box;
        }

        protected virtual void InnerTextChanged(object sender, EventArgs e)
        {
            if (!IsUpdating)
            {
                SetEditValue(InnerControl.Text, false);
            }
        }

        protected override void UpdateDisplay()
        {
            InnerControl.Text = FormatEditValue(EditValue);
        }

        protected virtual string FormatEditValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "";
            }
            return value.ToString();
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox box = InnerControl as TextBox;
            if (box == null)
            {
                return;
            }
            RepositoryItemTextEdit p = Properties;
            // A MaxLength of 0 gives the TextBox's 32767-character limit in this stub, whereas
            // DevExpress treats 0 as no limit at all.
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            box.ReadOnly = p.ReadOnly;
            box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }

        public override BaseEditViewInfo GetViewInfo()
        {
            return new TextEditViewInfo(this, InnerControl);
        }
    }

    /// <summary>
    /// A text box with buttons at its right (one "..." button when none are given); a click
    /// raises ButtonClick on the editor and on its Properties.
    /// </summary>
    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;

        private readonly ArrayList buttonControls = new ArrayList();

        /// <summary>
        /// A small button that draws its caption itself, since Mono clips button text at editor
        /// height.
        /// </summary>
        private sealed class CaptionButton : Button
        {
            public string Caption = "";

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding | TextFormatFlags.SingleLine);
            }
        }

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)base.Properties; }
        }

        /// <summary>
        /// Whether the editor shows Properties.Buttons as buttons; editors whose inner control
        /// brings its own (a lookup's drop-down, a spin's arrows) do not.
        /// </summary>
        protected virtual bool ShowsButtons
        {
            // SpinEdit, TimeSpanEdit and LookUpEdit return false here, so buttons added to their
            // Properties.Buttons are never shown in this stub. DevExpress draws such buttons
            // beside the editor's own.
            get { return true; }
        }

        private void PerformClick(EditorButton button)
        {
            OnClickButton(new ButtonPressedEventArgs(button));
        }

        protected virtual void OnClickButton(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemButtonEdit();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Before the handle exists, Properties.Buttons is still empty, so code that reads
            // Buttons[0] right after construction finds no button in this stub. In DevExpress that
            // default button is already there.
            if (ShowsButtons && Properties.Buttons.Count == 0)
            {
                Properties.Buttons.Add(new EditorButton());
            }
            RebuildButtons();
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RebuildButtons();
        }

        private void RebuildButtons()
        {
            foreach (Button old in buttonControls)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            buttonControls.Clear();
            if (!ShowsButtons)
            {
                return;
            }
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                EditorButton target = editorButton;
                CaptionButton button = new CaptionButton();
                button.Caption = editorButton.DisplayText;
                button.Enabled = !Properties.ReadOnly;
                button.Width = Math.Max(22, TextRenderer.MeasureText(button.Caption, Font).Width + 10);
                button.Dock = DockStyle.Right;
                button.TabStop = false;
                button.Click += (s, e) => PerformClick(target);
                buttonControls.Add(button);
                Controls.Add(button);
            }
            InnerControl.BringToFront();
        }
    }

    /// <summary>
    /// A multi-line text box.
    /// </summary>
    public class MemoEdit : TextEdit
    {
        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)base.Properties; }
        }

        public bool UseOptimizedRendering { get; set; }

        protected override Size DefaultSize
        {
            get { return new Size(100, 96); }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMemoEdit();
        }

        protected override Control CreateInnerControl()
        {
            TextBox box = (TextBox)base.CreateInnerControl();
            box.Multiline = true;
            box.AcceptsReturn = true;
            box.ScrollBars = ScrollBars.Vertical;
            box.WordWrap = true;
            return box;
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox box = (TextBox)InnerControl;
            box.ScrollBars = Properties.ScrollBars;
            box.WordWrap = Properties.WordWrap;
        }

        public override BaseEditViewInfo GetViewInfo()
        {
            return new MemoEditViewInfo(this, InnerControl);
        }
    }

    /// <summary>
    /// A number box with up/down arrows. EditValue and Value are decimals, kept within
    /// Properties.MinValue and MaxValue unless those are equal (then there is no limit).
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        // The widest range the inner NumericUpDown gets when there is no limit.
        private const decimal NoLimit = 999999999999m;

        public SpinEdit()
        {
            SetEditValue(0m, true);
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get
            {
                object value = EditValue;
                return value == null ? 0m : (decimal)value;
            }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return InnerControl == null ? "" : InnerControl.Text; }
            set { EditValue = value; }
        }

        protected override bool ShowsButtons
        {
            get { return false; }
        }

        private NumericUpDown Spin
        {
            get { return (NumericUpDown)InnerControl; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemSpinEdit();
        }

        protected override Control CreateInnerControl()
        {
            NumericUpDown spin = new NumericUpDown();
            spin.Minimum = -NoLimit;
            spin.Maximum = NoLimit;
            spin.ValueChanged += SpinValueChanged;
            spin.TextChanged += InnerTextChanged;
            return spin;
        }

        /// <summary>
        /// A number the user types counts at once (kept within the limits).
        /// </summary>
        protected override void InnerTextChanged(object sender, EventArgs e)
        {
            decimal typed;
            if (!IsUpdating && decimal.TryParse(Spin.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed))
            {
                SetEditValue(typed, false);
            }
        }

        private void SpinValueChanged(object sender, EventArgs e)
        {
            if (!IsUpdating)
            {
                SetEditValue(Spin.Value, false);
            }
        }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return null;
            }
            string text = value as string;
            if (text != null)
            {
                decimal parsed;
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out parsed))
                {
                    return base.EditValue;
                }
                return Properties.Clamp(parsed);
            }
            return Properties.Clamp(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
        }

        protected override void UpdateDisplay()
        {
            RepositoryItemSpinEdit p = Properties;
            NumericUpDown spin = Spin;
            spin.Minimum = -NoLimit;
            spin.Maximum = NoLimit;
            if (p.HasLimits)
            {
                spin.Minimum = Math.Max(-NoLimit, Math.Min(p.MinValue, p.MaxValue));
                spin.Maximum = Math.Min(NoLimit, Math.Max(p.MinValue, p.MaxValue));
            }
            spin.DecimalPlaces = DecimalPlacesFromMask(p.Mask.EditMask);
            object value = base.EditValue;
            decimal shown = value == null ? 0m : (decimal)value;
            spin.Value = Math.Max(spin.Minimum, Math.Min(spin.Maximum, shown));
        }

        private static int DecimalPlacesFromMask(string mask)
        {
            Match match = Regex.Match(mask ?? "", "^[fFnNdD](\\d+)$");
            return match.Success ? Math.Min(10, int.Parse(match.Groups[1].Value)) : 0;
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Spin.ReadOnly = Properties.ReadOnly;
            RunUpdating(UpdateDisplay);
        }
    }

    /// <summary>
    /// A text box holding a TimeSpan, typed as hours:minutes:seconds (days.hours:minutes:seconds
    /// when days may be edited). EditValue is always a TimeSpan.
    /// </summary>
    public class TimeSpanEdit : ButtonEdit
    {
        public TimeSpanEdit()
        {
            SetEditValue(TimeSpan.Zero, true);
            InnerControl.Leave += (s, e) => DoValidate();
        }

        public new RepositoryItemTimeSpanEdit Properties
        {
            get { return (RepositoryItemTimeSpanEdit)base.Properties; }
        }

        protected override bool ShowsButtons
        {
            get { return false; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemTimeSpanEdit();
        }

        /// <summary>
        /// True when the typed text is a time span; it then becomes the edit value.
        /// </summary>
        public override bool DoValidate()
        {
            TimeSpan value;
            if (!TryParse(Text, out value))
            {
                return false;
            }
            SetEditValue(value, true);
            return true;
        }

        protected override void InnerTextChanged(object sender, EventArgs e)
        {
            TimeSpan value;
            if (!IsUpdating && TryParse(InnerControl.Text, out value))
            {
                SetEditValue(value, false);
            }
        }

        protected override object ConvertEditValue(object value)
        {
            if (value is TimeSpan)
            {
                return value;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).TimeOfDay;
            }
            TimeSpan parsed;
            if (value != null && TryParse(value.ToString(), out parsed))
            {
                return parsed;
            }
            return TimeSpan.Zero;
        }

        protected override string FormatEditValue(object value)
        {
            if (!(value is TimeSpan))
            {
                return "";
            }
            TimeSpan span = (TimeSpan)value;
            string sign = span < TimeSpan.Zero ? "-" : "";
            span = span.Duration();
            if (Properties.AllowEditDays && span.Days > 0)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}{1}.{2:00}:{3:00}:{4:00}", sign, span.Days, span.Hours, span.Minutes, span.Seconds);
            }
            return string.Format(CultureInfo.InvariantCulture, "{0}{1:00}:{2:00}:{3:00}", sign, (long)span.TotalHours, span.Minutes, span.Seconds);
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RunUpdating(UpdateDisplay);
        }

        /// <summary>
        /// Reads "h:mm", "h:mm:ss" (any number of hours) or "d.hh:mm:ss".
        /// </summary>
        private static bool TryParse(string text, out TimeSpan value)
        {
            value = TimeSpan.Zero;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            string[] parts = text.Trim().Split(':');
            long hours;
            int minutes;
            int seconds = 0;
            if ((parts.Length == 2 || parts.Length == 3)
                && long.TryParse(parts[0], NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out hours)
                && int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out minutes) && minutes < 60
                && (parts.Length == 2 || (int.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out seconds) && seconds < 60)))
            {
                value = TimeSpan.FromHours(Math.Abs(hours)) + new TimeSpan(0, minutes, seconds);
                if (parts[0].StartsWith("-"))
                {
                    value = value.Negate();
                }
                return true;
            }
            return TimeSpan.TryParse(text.Trim(), CultureInfo.InvariantCulture, out value);
        }
    }

    /// <summary>
    /// A drop-down list of the rows of Properties.DataSource. EditValue is the chosen row's
    /// ValueMember value (the row itself without a ValueMember); the box shows the row's
    /// DisplayMember value, or NullText when nothing is chosen.
    /// </summary>
    public class LookUpEdit : ButtonEdit
    {
        private sealed class Entry
        {
            public object Row;
            public object Value;
            public string Text;

            public override string ToString()
            {
                return Text;
            }
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        public override string Text
        {
            get
            {
                object row = GetSelectedDataRow();
                return row == null ? "" : Properties.GetDisplayText(row);
            }
            set
            {
                foreach (object row in Properties.GetRows())
                {
                    if (Properties.GetDisplayText(row) == value)
                    {
                        EditValue = Properties.GetKeyValue(row);
                        return;
                    }
                }
            }
        }

        protected override bool ShowsButtons
        {
            get { return false; }
        }

        private ComboBox Combo
        {
            get { return (ComboBox)InnerControl; }
        }

        /// <summary>
        /// The data source row whose value is the current EditValue, or null.
        /// </summary>
        public object GetSelectedDataRow()
        {
            return Properties.GetDataSourceRowByKeyValue(EditValue);
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        protected override Control CreateInnerControl()
        {
            ComboBox combo = new ComboBox();
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DrawItem += DrawComboItem;
            combo.SelectedIndexChanged += ComboSelectedIndexChanged;
            return combo;
        }

        protected override void InnerTextChanged(object sender, EventArgs e)
        {
        }

        private void ComboSelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsUpdating)
            {
                return;
            }
            Entry entry = Combo.SelectedItem as Entry;
            SetEditValue(entry == null ? null : entry.Value, false);
            OnTextChanged(EventArgs.Empty);
        }

        private void DrawComboItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string text;
            Color color = e.ForeColor;
            if (e.Index >= 0 && e.Index < Combo.Items.Count)
            {
                text = Combo.Items[e.Index].ToString();
            }
            else
            {
                text = Properties.NullText;
                color = SystemColors.GrayText;
            }
            TextRenderer.DrawText(e.Graphics, text, e.Font ?? Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Reloads the list from the data source and selects the entry of the current value.
        /// </summary>
        internal void RefreshItems()
        {
            RunUpdating(() =>
            {
                ComboBox combo = Combo;
                combo.BeginUpdate();
                combo.Items.Clear();
                foreach (object row in Properties.GetRows())
                {
                    // Each row appears as one line of display text in this stub, whereas
                    // DevExpress's lookup popup shows every visible column of Properties.Columns.
                    combo.Items.Add(new Entry { Row = row, Value = Properties.GetKeyValue(row), Text = Properties.GetDisplayText(row) });
                }
                combo.EndUpdate();
                UpdateDisplay();
            });
        }

        protected override void UpdateDisplay()
        {
            ComboBox combo = Combo;
            int index = -1;
            object value = base.EditValue;
            for (int i = 0; i < combo.Items.Count && value != null; i++)
            {
                if (Equals(((Entry)combo.Items[i]).Value, value))
                {
                    index = i;
                    break;
                }
            }
            if (combo.SelectedIndex != index)
            {
                combo.SelectedIndex = index;
            }
            combo.Invalidate();
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Combo.Enabled = !Properties.ReadOnly;
            Combo.Invalidate();
        }
    }

    /// <summary>
    /// A check box. EditValue is a bool; CheckedChanged fires whenever the value changes, from
    /// the user or from code.
    /// </summary>
    public class CheckEdit : BaseEdit
    {
        public event EventHandler CheckedChanged;

        public CheckEdit()
        {
            SetEditValue(false, true);
        }

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(75, 19); }
        }

        private CheckBox Box
        {
            get { return (CheckBox)InnerControl; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemCheckEdit();
        }

        protected override Control CreateInnerControl()
        {
            CheckBox box = new CheckBox();
            box.CheckedChanged += (s, e) =>
            {
                if (!IsUpdating)
                {
                    SetEditValue(Box.Checked, false);
                }
            };
            return box;
        }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return false;
            }
            if (value is bool)
            {
                return value;
            }
            string text = value as string;
            if (text != null)
            {
                bool parsed;
                return bool.TryParse(text, out parsed) && parsed;
            }
            return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        protected override void UpdateDisplay()
        {
            Box.Checked = Checked;
        }

        protected override void OnEditValueChanged(EventArgs e)
        {
            base.OnEditValueChanged(e);
            CheckedChanged?.Invoke(this, e);
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            CheckBox box = Box;
            box.Text = Properties.Caption;
            box.AutoCheck = !Properties.ReadOnly;
            bool glyphRight = Properties.GlyphAlignment == HorzAlignment.Far;
            box.CheckAlign = glyphRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            box.TextAlign = Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight
                : Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            OnTextChanged(EventArgs.Empty);
        }
    }

    /// <summary>
    /// Shows an image. EditValue is the Image (an array of bytes is read as an image).
    /// </summary>
    public class PictureEdit : BaseEdit
    {
        public new RepositoryItemPictureEdit Properties
        {
            get { return (RepositoryItemPictureEdit)base.Properties; }
        }

        public Image Image
        {
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(100, 96); }
        }

        private PictureBox Picture
        {
            get { return (PictureBox)InnerControl; }
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemPictureEdit();
        }

        protected override Control CreateInnerControl()
        {
            return new PictureBox();
        }

        protected override object ConvertEditValue(object value)
        {
            byte[] bytes = value as byte[];
            if (bytes != null && bytes.Length > 0)
            {
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    return new Bitmap(Image.FromStream(stream));
                }
            }
            return value as Image;
        }

        protected override void UpdateDisplay()
        {
            Picture.Image = EditValue as Image;
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            PictureBox picture = Picture;
            switch (Properties.SizeMode)
            {
                // StretchHorizontal and StretchVertical stretch the image along both axes in this
                // stub, whereas DevExpress stretches only the named axis.
                case PictureSizeMode.Stretch:
                case PictureSizeMode.StretchHorizontal:
                case PictureSizeMode.StretchVertical:
                    picture.SizeMode = PictureBoxSizeMode.StretchImage;
                    break;
                // Squeeze becomes plain Zoom in this stub, so a small image is enlarged to fill
                // the box. DevExpress's Squeeze shows an image that fits at its own size and only
                // shrinks one that is too large.
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze:
                    picture.SizeMode = PictureBoxSizeMode.Zoom;
                    break;
                default:
                    picture.SizeMode = PictureBoxSizeMode.Normal;
                    break;
            }
            picture.BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    /// <summary>
    /// A text label that sizes itself to its text.
    /// </summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public IStyleController StyleController { get; set; }
    }

    public class SimpleButton : Button
    {
        public IStyleController StyleController { get; set; }
    }

    /// <summary>
    /// A container panel with a DevExpress border style.
    /// </summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle;

        public PanelControl()
        {
            BorderStyle = BorderStyles.Default;
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
