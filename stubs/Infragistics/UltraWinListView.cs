// Stand-in for Infragistics' Infragistics.Win.UltraWinListView (WinForms controls suite, not served here): UltraListView as a ListView subclass whose items can be hidden, with keyed sub-item columns and the selection members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// Builds a list view on the WinForms ListView. Items keeps every item, hidden ones included,
    /// and inserts each visible item into the base list after as many visible items as precede it
    /// in Items. Sub-item column i is stored in base sub-item i + 1, because base sub-item 0 is the
    /// main text. Selections made in code go through Quietly, so the base selection callback skips
    /// them. A selection made in the shown list rebuilds SelectedItems from the shown, selected
    /// items. ItemSelectionChanged is raised after either kind of change.
    /// </summary>
    public enum SelectionType { Single }
    public enum UltraListViewStyle { Details, List }

    public class UltraListViewItemSettings
    {
        public DefaultableBoolean AllowEdit { get; set; }
        public SelectionType SelectionType { get; set; }
    }

    public class UltraListViewDetailsViewSettings
    {
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnSorting { get; set; }
        public UIElementBorderStyle ColumnHeaderBorderStyle { get; set; }
        public HeaderStyle ColumnHeaderStyle { get; set; }
        public bool ColumnsShowSortIndicators { get; set; }
        public bool FullRowSelect { get; set; }
    }

    // A column header kept in step with the ListView column it stands for.
    public class UltraListViewColumnBase
    {
        internal readonly ColumnHeader Header = new ColumnHeader();
        public string Text { get { return Header.Text; } set { Header.Text = value; } }
        public int Width { get { return Header.Width; } set { Header.Width = value; } }
    }

    public class UltraListViewMainColumn : UltraListViewColumnBase { }

    public class UltraListViewSubItemColumn : UltraListViewColumnBase
    {
        public UltraListViewSubItemColumn(string key) { Key = key; }
        public string Key { get; set; }
        public DefaultableBoolean AllowSizing { get; set; }
    }

    public class UltraListViewSubItemColumnsCollection
    {
        private readonly List<UltraListViewSubItemColumn> _Columns = new List<UltraListViewSubItemColumn>();
        private readonly UltraListView _Owner;

        internal UltraListViewSubItemColumnsCollection(UltraListView owner) { _Owner = owner; }

        public UltraListViewSubItemColumn this[int index] { get { return _Columns[index]; } }
        public void Add(UltraListViewSubItemColumn column) { _Columns.Add(column); _Owner.Columns.Add(column.Header); }
        public void AddRange(UltraListViewSubItemColumn[] columns) { foreach (UltraListViewSubItemColumn c in columns) Add(c); }
    }

    public class UltraListViewSubItem
    {
        private readonly UltraListViewItem _Item;
        private readonly int _Index;
        internal UltraListViewSubItem(UltraListViewItem item, int index) { _Item = item; _Index = index; }

        public object Value
        {
            get { return _Item.SubItemText(_Index); }
            set { _Item.SetSubItemText(_Index, value == null ? string.Empty : value.ToString()); }
        }
    }

    public class UltraListViewSubItemsCollection
    {
        private readonly UltraListViewItem _Item;
        internal UltraListViewSubItemsCollection(UltraListViewItem item) { _Item = item; }
        public UltraListViewSubItem this[int index] { get { return new UltraListViewSubItem(_Item, index); } }
    }

    // An item: Value is the main column text, SubItems[i] the text of sub-item column i.
    public class UltraListViewItem : ListViewItem
    {
        private bool _Visible = true;
        internal UltraListViewItemsCollection Owner;

        public UltraListViewItem(object value, object[] subItemValues) : base(value == null ? string.Empty : value.ToString())
        {
            if (subItemValues != null)
                foreach (object v in subItemValues) base.SubItems.Add(v == null ? string.Empty : v.ToString());
            SubItems = new UltraListViewSubItemsCollection(this);
        }

        public object Value { get { return Text; } set { Text = value == null ? string.Empty : value.ToString(); } }
        public new UltraListViewSubItemsCollection SubItems { get; private set; }
        public new int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }

        public bool Visible
        {
            get { return _Visible; }
            set { if (_Visible == value) return; _Visible = value; Owner?.Show(this); }
        }

        // Makes this the item with the focus.
        public void Activate() { if (ListView != null) ListView.FocusedItem = this; }

        internal string SubItemText(int index) { return index + 1 < base.SubItems.Count ? base.SubItems[index + 1].Text : string.Empty; }
        internal void SetSubItemText(int index, string text)
        {
            while (base.SubItems.Count <= index + 1) base.SubItems.Add(string.Empty);
            base.SubItems[index + 1].Text = text;
        }
    }

    // All items, hidden ones included; the ListView's own collection holds the visible ones in the same order.
    public class UltraListViewItemsCollection : IEnumerable<UltraListViewItem>
    {
        private readonly List<UltraListViewItem> _Items = new List<UltraListViewItem>();
        private readonly UltraListView _Owner;

        internal UltraListViewItemsCollection(UltraListView owner) { _Owner = owner; }

        public int Count { get { return _Items.Count; } }
        public UltraListViewItem this[int index] { get { return _Items[index]; } }
        public int IndexOf(UltraListViewItem item) { return _Items.IndexOf(item); }

        public UltraListViewItem Add(UltraListViewItem item)
        {
            _Items.Add(item);
            item.Owner = this;
            Show(item);
            return item;
        }
        public void Remove(UltraListViewItem item)
        {
            if (!_Items.Remove(item)) return;
            item.Owner = null;
            _Owner.SelectedItems.Drop(item);
            if (item.ListView != null) item.Remove();
        }
        public void Clear() { foreach (UltraListViewItem i in _Items.ToList()) Remove(i); }

        internal void Show(UltraListViewItem item)
        {
            bool shown = item.ListView != null;
            if (item.Visible && !shown) _Owner.BaseItems.Insert(_Items.TakeWhile(i => i != item).Count(i => i.Visible), item);
            else if (!item.Visible && shown) item.Remove();
        }

        public IEnumerator<UltraListViewItem> GetEnumerator() { return _Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Items.GetEnumerator(); }
    }

    public class UltraListViewSelectedItemsCollection
    {
        private readonly List<UltraListViewItem> _Items = new List<UltraListViewItem>();
        private readonly UltraListView _Owner;

        internal UltraListViewSelectedItemsCollection(UltraListView owner) { _Owner = owner; }

        public int Count { get { return _Items.Count; } }
        public UltraListViewItem this[int index] { get { return _Items[index]; } }

        public void Add(UltraListViewItem item)
        {
            if (_Items.Contains(item)) return;
            if (_Owner.ItemSettings.SelectionType == SelectionType.Single) foreach (UltraListViewItem i in _Items) _Owner.Quietly(() => i.Selected = false);
            if (_Owner.ItemSettings.SelectionType == SelectionType.Single) _Items.Clear();
            _Items.Add(item);
            _Owner.Quietly(() => item.Selected = true);
            _Owner.RaiseItemSelectionChanged();
        }
        public void Clear()
        {
            if (_Items.Count == 0) return;
            foreach (UltraListViewItem i in _Items) _Owner.Quietly(() => i.Selected = false);
            _Items.Clear();
            _Owner.RaiseItemSelectionChanged();
        }
        internal void Drop(UltraListViewItem item) { if (_Items.Remove(item)) _Owner.RaiseItemSelectionChanged(); }
        internal void SetAll(IEnumerable<UltraListViewItem> items) { _Items.Clear(); _Items.AddRange(items); }
    }

    public class ItemSelectionChangedEventArgs : EventArgs
    {
    }
    public delegate void ItemSelectionChangedEventHandler(object sender, ItemSelectionChangedEventArgs e);

    public class ItemDoubleClickEventArgs : EventArgs
    {
    }
    public delegate void ItemDoubleClickEventHandler(object sender, ItemDoubleClickEventArgs e);

    public class UltraListView : ListView, ISupportInitialize
    {
        private int _Quiet;

        public UltraListView()
        {
            Items = new UltraListViewItemsCollection(this);
            SelectedItems = new UltraListViewSelectedItemsCollection(this);
            SubItemColumns = new UltraListViewSubItemColumnsCollection(this);
            MainColumn = new UltraListViewMainColumn();
            Columns.Add(MainColumn.Header);
            base.View = System.Windows.Forms.View.Details;
            FullRowSelect = true;
            HideSelection = false;
        }

        public Appearance Appearance { get; set; } = new Appearance();
        public new UltraListViewItemsCollection Items { get; private set; }
        public new UltraListViewSelectedItemsCollection SelectedItems { get; private set; }
        public UltraListViewSubItemColumnsCollection SubItemColumns { get; private set; }
        public UltraListViewMainColumn MainColumn { get; private set; }
        public UltraListViewItemSettings ItemSettings { get; } = new UltraListViewItemSettings();
        public UltraListViewDetailsViewSettings ViewSettingsDetails { get; } = new UltraListViewDetailsViewSettings();
        internal ListViewItemCollection BaseItems { get { return base.Items; } }

        public new UltraListViewStyle View
        {
            get { return base.View == System.Windows.Forms.View.Details ? UltraListViewStyle.Details : UltraListViewStyle.List; }
            set { base.View = value == UltraListViewStyle.Details ? System.Windows.Forms.View.Details : System.Windows.Forms.View.List; }
        }

        public new event ItemSelectionChangedEventHandler ItemSelectionChanged;
        public event ItemDoubleClickEventHandler ItemDoubleClick;

        internal void Quietly(Action a) { _Quiet++; try { a(); } finally { _Quiet--; } }
        internal void RaiseItemSelectionChanged() { ItemSelectionChanged?.Invoke(this, new ItemSelectionChangedEventArgs()); }

        // A selection made in the shown list replaces SelectedItems.
        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
            if (_Quiet > 0) return;
            SelectedItems.SetAll(Items.Where(i => i.ListView == this && i.Selected));
            RaiseItemSelectionChanged();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            UltraListViewItem item = GetItemAt(e.X, e.Y) as UltraListViewItem;
            if (item != null) ItemDoubleClick?.Invoke(this, new ItemDoubleClickEventArgs());
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
