// Stand-in for Infragistics' Infragistics.Win.UltraWinEditors editors (WinForms controls suite, not served here): text, numeric, combo, check, picture and track-bar editors as thin subclasses of the matching WinForms controls, with the members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw }
}

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double }
    public enum TrackBarViewStyle { Office2007 }

    // A button shown at one edge of an editor; a click raises the editor's EditorButtonClick.
    public class EditorButton
    {
        private bool _Visible = true;
        private bool _Enabled = true;
        internal Button UIButton;

        public EditorButton() : this(null) { }
        public EditorButton(string key) { Key = key; }

        public string Key { get; set; }
        public object Tag { get; set; }
        private string _Text;
        public string Text { get { return _Text; } set { _Text = value; if (UIButton != null) UIButton.Text = value ?? "…"; } }
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool Visible { get { return _Visible; } set { _Visible = value; if (UIButton != null) UIButton.Visible = value; } }
        public bool Enabled { get { return _Enabled; } set { _Enabled = value; if (UIButton != null) UIButton.Enabled = value; } }
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    // Buttons on one side of an editor; each gets a small WinForms button inside the editor.
    public class EditorButtonsCollection
    {
        private readonly List<EditorButton> _Buttons = new List<EditorButton>();
        private readonly Control _Owner;
        private readonly bool _Right;
        private readonly Action<EditorButton> _Click;

        internal EditorButtonsCollection(Control owner, bool right, Action<EditorButton> click) { _Owner = owner; _Right = right; _Click = click; }

        public EditorButton this[int index] { get { return _Buttons[index]; } }

        public EditorButton Add(EditorButton button)
        {
            _Buttons.Add(button);
            int size = Math.Max(16, _Owner.Height - 4);
            button.UIButton = new Button { Text = button.Text ?? "…", Width = size, Height = size, Visible = button.Visible, Enabled = button.Enabled, Name = button.Key };
            button.UIButton.Click += (s, e) => _Click(button);
            _Owner.Controls.Add(button.UIButton);
            Arrange();
            _Owner.Resize += (s, e) => Arrange();
            return button;
        }

        private void Arrange()
        {
            int x = _Right ? _Owner.ClientSize.Width : 0;
            foreach (EditorButton b in _Buttons)
            {
                if (_Right) { x -= b.UIButton.Width; b.UIButton.Location = new Point(x, 0); b.UIButton.Anchor = AnchorStyles.Top | AnchorStyles.Right; }
                else { b.UIButton.Location = new Point(x, 0); x += b.UIButton.Width; }
            }
        }
    }

    // Shared part of the text-box based editors: look-only settings, editor buttons, ValueChanged on every text change.
    public abstract class TextEditorBase : TextBox, ISupportInitialize
    {
        protected TextEditorBase()
        {
            ButtonsLeft = new EditorButtonsCollection(this, false, OnEditorButtonClick);
            ButtonsRight = new EditorButtonsCollection(this, true, OnEditorButtonClick);
        }

        public Appearance Appearance { get; set; } = new Appearance();
        /// <summary>
        /// BorderStyle, Appearance and DisplayStyle are only stored in this stub, so the editor
        /// keeps the plain TextBox look, while the real editor draws with them.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        public EditorButtonsCollection ButtonsLeft { get; private set; }
        public EditorButtonsCollection ButtonsRight { get; private set; }

        public event EventHandler ValueChanged;
        public event EditorButtonEventHandler EditorButtonClick;
        public event EventHandler AfterExitEditMode;

        protected virtual void OnEditorButtonClick(EditorButton button) { EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(button)); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, EventArgs.Empty); }
        // Mono validates every child of a form that closes; as on Windows, only the editor the user is in is validated.
        protected override void OnValidating(CancelEventArgs e)
        {
            Form form = FindForm();
            if (Visible && (Focused || (form != null && form.ActiveControl == this))) base.OnValidating(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraTextEditor : TextEditorBase
    {
    }

    // A numeric text box: Value parses the text as NumericType; an empty text gives DBNull when Nullable, else 0.
    public class UltraNumericEditor : TextEditorBase
    {
        public NumericType NumericType { get; set; }
        /// <summary>
        /// MinValue, MaxValue and MaskInput are only stored in this stub: Value neither enforces
        /// the range nor applies the mask, unlike the real editor.
        /// </summary>
        public object MaxValue { get; set; }
        public object MinValue { get; set; }
        public bool Nullable { get; set; }
        public string NullText { get; set; }
        public string MaskInput { get; set; }
        public char PromptChar { get; set; }

        public object Value
        {
            get
            {
                string s = Text.Trim();
                if (NumericType == NumericType.Double)
                {
                    double d;
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return d;
                }
                else
                {
                    int i; double d;
                    if (int.TryParse(s, NumberStyles.Integer, CultureInfo.CurrentCulture, out i)) return i;
                    if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) return (int)Math.Round(d);
                }
                if (Nullable) return DBNull.Value;
                return NumericType == NumericType.Double ? (object)0d : 0;
            }
            set
            {
                if (value == null || value is DBNull || (value is string && ((string)value).Trim().Length == 0)) { Text = string.Empty; return; }
                if (NumericType == NumericType.Double) Text = Convert.ToDouble(value, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture);
                else Text = Convert.ToInt32(Convert.ToDouble(value, CultureInfo.CurrentCulture)).ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    // A combo box over a value list: Items hold ValueListItems (added directly or built from DataSource with
    // ValueMember/DisplayMember); Value is the selected item's DataValue.
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        private object _DataSource;
        private string _DisplayMember = string.Empty;
        private string _ValueMember = string.Empty;

        public UltraComboEditor()
        {
            Items = new ValueListItemsCollection(SyncItems);
            ButtonsLeft = new EditorButtonsCollection(this, false, b => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(b)));
            ButtonsRight = new EditorButtonsCollection(this, true, b => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(b)));
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance ButtonAppearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }
        /// <summary>
        /// AutoCompleteMode and AutoSuggestFilterMode are only stored in this stub and offer no
        /// completion or suggestions, unlike the real editor.
        /// </summary>
        public new Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public AutoSuggestFilterMode AutoSuggestFilterMode { get; set; }
        /// <summary>
        /// ReadOnly is only stored in this stub and does not stop the user from changing the
        /// selection, unlike the real editor.
        /// </summary>
        public bool ReadOnly { get; set; }
        public EditorButtonsCollection ButtonsLeft { get; private set; }
        public EditorButtonsCollection ButtonsRight { get; private set; }
        public new ValueListItemsCollection Items { get; private set; }

        public event EventHandler ValueChanged;
        public event EditorButtonEventHandler EditorButtonClick;

        public new Infragistics.Win.DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDown ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public new object DataSource { get { return _DataSource; } set { _DataSource = value; Rebind(); } }
        public new string DisplayMember { get { return _DisplayMember; } set { _DisplayMember = value ?? string.Empty; Rebind(); } }
        public new string ValueMember { get { return _ValueMember; } set { _ValueMember = value ?? string.Empty; Rebind(); } }

        // An index past the list (e.g. 0 on a list still empty) selects nothing new, as the editor does.
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { if (value >= -1 && value < base.Items.Count) base.SelectedIndex = value; }
        }

        public new ValueListItem SelectedItem
        {
            get { return base.SelectedItem as ValueListItem; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        public object Value
        {
            get { ValueListItem item = SelectedItem; return item == null ? null : item.DataValue; }
            set
            {
                for (int i = 0; i < Items.Count; i++)
                    if (ValueListItem.ValuesMatch(Items[i].DataValue, value)) { SelectedIndex = i; return; }
                SelectedIndex = -1;
            }
        }

        // Empties the list, the binding and the text.
        public void Clear()
        {
            _DataSource = null;
            Items.Clear();
            Text = string.Empty;
        }

        public new void DropDown() { DroppedDown = true; }

        private void Rebind()
        {
            if (_DataSource == null) return;
            List<ValueListItem> items = new List<ValueListItem>();
            foreach (object o in ListRows.Of(_DataSource))
            {
                ValueListItem item = new ValueListItem(ListRows.Read(o, _ValueMember), Convert.ToString(ListRows.Read(o, _DisplayMember)));
                item.ListObject = o;
                items.Add(item);
            }
            Items.SetAll(items);
        }

        private void SyncItems()
        {
            BeginUpdate();
            base.Items.Clear();
            foreach (ValueListItem item in Items) base.Items.Add(item);
            EndUpdate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // Reads the rows of a bound list and one named field of a row (DataRowView or plain object).
    internal static class ListRows
    {
        public static IEnumerable Of(object dataSource)
        {
            object list = ListBindingHelper.GetList(dataSource);
            return list as IEnumerable ?? new object[0];
        }

        public static object Read(object row, string member)
        {
            if (string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd == null ? null : pd.GetValue(row);
        }
    }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public UIElementButtonStyle ButtonStyle { get; set; }
        public EditCheckStyle Style
        {
            get { return base.Appearance == System.Windows.Forms.Appearance.Button ? EditCheckStyle.Button : EditCheckStyle.Default; }
            set { base.Appearance = value == EditCheckStyle.Button ? System.Windows.Forms.Appearance.Button : System.Windows.Forms.Appearance.Normal; }
        }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraPictureBox : PictureBox
    {
        public Color BorderShadowColor { get; set; }
    }

    public class MidpointSettings
    {
        public int Value { get; set; }
    }

    // A track bar whose Min/MaxValue and ValueObject map onto the WinForms range and value.
    public class UltraTrackBar : TrackBar
    {
        public int MinValue { get { return Minimum; } set { Minimum = value; } }
        public int MaxValue { get { return Maximum; } set { Maximum = value; } }
        public object ValueObject { get { return Value; } set { Value = Convert.ToInt32(value); } }
        /// <summary>
        /// MidpointSettings and ViewStyle are only stored in this stub, which draws a plain
        /// WinForms track bar.
        /// </summary>
        public MidpointSettings MidpointSettings { get; } = new MidpointSettings();
        public TrackBarViewStyle ViewStyle { get; set; }
    }
}
