// Stand-in for Infragistics' Infragistics.Win namespace (WinForms controls suite, not served here): appearance holders, shared enums and value-list items that the program's callers use.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
    /// <summary>
    /// This stub's DefaultableBoolean has no Default member, so True is its first value and what an
    /// unset field of this type holds; a new FontData therefore reads Bold, Italic and Underline as
    /// True. Infragistics defines Default as well, and unset Infragistics font settings report
    /// Default.
    /// </summary>
    public enum DefaultableBoolean { True, False }
    public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }
    public enum AlphaBlendMode { OnWhiteSurface }
    public enum AutoCompleteMode { None, Append, Suggest }
    public enum AutoSuggestFilterMode { Contains }
    public enum DropDownStyle { DropDown, DropDownList }
    public enum EditCheckStyle { Default, Button }
    public enum EmbeddableElementDisplayStyle { FlatBorderless, Office2007, UltraFlat, WindowsVista }
    public enum GradientAlignment { Default, Element }
    public enum GradientStyle { Default, None, Horizontal, Vertical }
    public enum HAlign { Default, Left }
    public enum HeaderStyle { Standard, WindowsXPCommand }
    public enum ImageBackgroundOrigin { Default, Container }
    public enum ImageBackgroundStyle { Default, Stretched }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum UIElementBorderStyle { None, Dotted, Rounded4Thick, Solid, TwoColor, WindowsVista }
    public enum UIElementButtonStyle { FlatBorderless, Office2007RibbonButton, Windows7, WindowsVistaButton }

    // Font settings of an Appearance; values are only kept.
    public class FontData
    {
        public string Name { get; set; }
        public float SizeInPoints { get; set; }
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public DefaultableBoolean Underline { get; set; }
    }

    // Look-only settings: every value is kept, nothing is drawn from them.
    public class Appearance
    {
        public Appearance() { Reset(); }

        public int AlphaLevel { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Alpha BackColorAlpha { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Alpha BorderAlpha { get; set; }
        public Color BorderColor { get; set; }
        public FontData FontData { get; private set; }
        public Color ForeColor { get; set; }
        public Alpha ForegroundAlpha { get; set; }
        public object Image { get; set; }
        public Alpha ImageAlpha { get; set; }
        public Image ImageBackground { get; set; }
        public Alpha ImageBackgroundAlpha { get; set; }
        public ImageBackgroundOrigin ImageBackgroundOrigin { get; set; }
        public ImageBackgroundStyle ImageBackgroundStyle { get; set; }
        public TextTrimming TextTrimming { get; set; }
        public HAlign TextHAlign { get; set; }

        public void Reset()
        {
            AlphaLevel = 0; BackColor = Color.Empty; BackColor2 = Color.Empty; BorderColor = Color.Empty; ForeColor = Color.Empty;
            BackColorAlpha = BorderAlpha = ForegroundAlpha = ImageAlpha = ImageBackgroundAlpha = Alpha.Default;
            BackGradientAlignment = GradientAlignment.Default; BackGradientStyle = GradientStyle.Default;
            Image = null; ImageBackground = null; ImageBackgroundOrigin = ImageBackgroundOrigin.Default;
            ImageBackgroundStyle = ImageBackgroundStyle.Default; TextTrimming = TextTrimming.Default; TextHAlign = HAlign.Default;
            FontData = new FontData();
        }
        public void ResetBackColor() { BackColor = Color.Empty; }
        public void ResetBorderColor() { BorderColor = Color.Empty; }
        public void ResetForeColor() { ForeColor = Color.Empty; }
    }

    // One entry of a value list: the value kept (DataValue), the text shown and, when bound, the list object it came from.
    public class ValueListItem
    {
        private string _DisplayText;

        public ValueListItem() { }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; _DisplayText = displayText; }

        public object DataValue { get; set; }
        public string DisplayText
        {
            get { return _DisplayText ?? (DataValue == null ? string.Empty : DataValue.ToString()); }
            set { _DisplayText = value; }
        }
        public object ListObject { get; internal set; }
        public string ForceApplyResources { get; set; }
        public override string ToString() { return DisplayText; }

        // Data values match when equal or when they print the same (an int key against a long from the database).
        internal static bool ValuesMatch(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return (a == null || a is DBNull) && (b == null || b is DBNull);
            return a.Equals(b) || a.ToString() == b.ToString();
        }
    }

    // Items of an editor's value list; changes go through the owner so the shown list follows.
    public class ValueListItemsCollection
    {
        private readonly List<ValueListItem> _Items = new List<ValueListItem>();
        private readonly Action _Changed;

        public ValueListItemsCollection(Action changed) { _Changed = changed; }

        public int Count { get { return _Items.Count; } }
        public ValueListItem this[int index] { get { return _Items[index]; } }

        public ValueListItem Add(object dataValue, string displayText)
        {
            ValueListItem item = new ValueListItem(dataValue, displayText);
            Add(item);
            return item;
        }
        public ValueListItem Add(ValueListItem item) { _Items.Add(item); _Changed?.Invoke(); return item; }
        public void AddRange(ValueListItem[] items) { _Items.AddRange(items); _Changed?.Invoke(); }
        public void Clear() { _Items.Clear(); _Changed?.Invoke(); }
        public int IndexOf(ValueListItem item) { return _Items.IndexOf(item); }
        internal void SetAll(IEnumerable<ValueListItem> items) { _Items.Clear(); _Items.AddRange(items); _Changed?.Invoke(); }

        public IEnumerator<ValueListItem> GetEnumerator() { return _Items.GetEnumerator(); }
    }

    // An element of a control's drawn surface; its context is the grid object it shows (cell, column, row).
    public class UIElement
    {
        private readonly object[] _Context;

        public UIElement(params object[] context) { _Context = context; }

        public object GetContext(Type type)
        {
            foreach (object o in _Context)
                if (o != null && type.IsInstanceOfType(o)) return o;
            return null;
        }
    }
}
