// Stand-in for Infragistics' Infragistics.Win.UltraWinGrid (WinForms controls suite, not served here): UltraGrid as a DataGridView subclass and UltraCombo as a ComboBox subclass over one band of rows read from the bound DataSource, with the layout, row, cell and event members this program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinGrid
{
    public enum Activation { AllowEdit, Disabled }
    public enum AllowAddNew { No }
    public enum AllowColMoving { NotAllowed }
    public enum AllowColSizing { None }
    public enum AllowColSwapping { NotAllowed }
    public enum AutoFitStyle { ResizeAllColumns }
    public enum CellClickAction { CellSelect, EditAndSelectText }
    public enum ColumnAutoSizeMode { None }
    public enum ColumnStyle { Default, FormattedText }
    public enum HeaderClickAction { SortMulti }
    public enum RowSizing { AutoFree }
    public enum ScrollBounds { ScrollToFill }
    public enum ScrollStyle { Immediate }
    public enum ViewStyle { SingleBand }
    public enum ViewStyleBand { OutlookGroupBy }
    public enum UltraComboStyle { DropDown, DropDownList }

    // What a grid-like control does when its layout or data changes.
    internal interface IGridOwner
    {
        void ColumnChanged(UltraGridColumn column);
        void RowChanged(UltraGridRow row);
        void RowsChanged();
        void SelectionChanged(UltraGridRow row);
    }

    public class UltraGridColumnHeader
    {
        private string _Caption;
        internal UltraGridColumn Column;

        public string Caption
        {
            get { return _Caption ?? Column?.Key; }
            set { _Caption = value; Column?.Changed(); }
        }
        public int VisiblePosition { get; set; }
    }

    public class UltraGridColumn
    {
        private bool _Hidden;
        private int _Width = 100;

        public UltraGridColumn(string key)
        {
            Key = key;
            Header = new UltraGridColumnHeader { Column = this };
        }

        public string Key { get; private set; }
        public UltraGridColumnHeader Header { get; private set; }
        public UltraGridBand Band { get; internal set; }
        public int Index { get { return Band == null ? -1 : Band.Columns.IndexOf(this); } }
        public bool Hidden { get { return _Hidden; } set { _Hidden = value; Changed(); } }
        public int Width { get { return _Width; } set { _Width = value; Changed(); } }
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode { get; set; }
        public string ForceApplyResources { get; set; }
        public ColumnStyle Style { get; set; }
        public DefaultableBoolean CellMultiLine { get; set; }
        internal PropertyDescriptor Property;

        internal void Changed() { Band?.Owner?.ColumnChanged(this); }
    }

    public class ColumnsCollection : IEnumerable<UltraGridColumn>
    {
        private readonly List<UltraGridColumn> _Columns = new List<UltraGridColumn>();
        private readonly UltraGridBand _Band;

        internal ColumnsCollection(UltraGridBand band) { _Band = band; }

        public int Count { get { return _Columns.Count; } }
        public UltraGridColumn this[int index] { get { return _Columns[index]; } }
        public UltraGridColumn this[string key]
        {
            get
            {
                UltraGridColumn c = _Columns.Find(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase));
                if (c == null) throw new ArgumentException("No column '" + key + "'.");
                return c;
            }
        }
        public bool Exists(string key) { return _Columns.Exists(x => string.Equals(x.Key, key, StringComparison.OrdinalIgnoreCase)); }
        public int IndexOf(UltraGridColumn column) { return _Columns.IndexOf(column); }
        public void Add(UltraGridColumn column) { column.Band = _Band; _Columns.Add(column); }
        public void AddRange(object[] columns) { foreach (UltraGridColumn c in columns) Add(c); }
        internal void SetAll(IEnumerable<UltraGridColumn> columns) { _Columns.Clear(); foreach (UltraGridColumn c in columns) Add(c); }

        public IEnumerator<UltraGridColumn> GetEnumerator() { return _Columns.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Columns.GetEnumerator(); }
    }

    public class UltraGridBand
    {
        private bool _ColHeadersVisible = true;

        /// <summary>
        /// parentIndex is ignored because this stub keeps a single band, while the real grid builds
        /// child bands under a parent band.
        /// </summary>
        public UltraGridBand(string key, int parentIndex)
        {
            Key = key;
            Columns = new ColumnsCollection(this);
        }

        public string Key { get; internal set; }
        public ColumnsCollection Columns { get; private set; }
        public bool ColHeadersVisible { get { return _ColHeadersVisible; } set { _ColHeadersVisible = value; Owner?.RowsChanged(); } }
        internal IGridOwner Owner;
    }

    public class BandsCollection
    {
        internal readonly List<UltraGridBand> List = new List<UltraGridBand>();

        public int Count { get { return List.Count; } }
        public UltraGridBand this[int index] { get { return List[index]; } }
    }

    // Bands laid out in the designer; their column settings apply once data of that shape is bound.
    public class BandsSerializer
    {
        internal readonly List<UltraGridBand> List = new List<UltraGridBand>();
        public void Add(UltraGridBand band) { List.Add(band); }
    }

    public class GroupByBox
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
    }

    /// <summary>
    /// The Override settings are only stored in this stub. The grid stays read-only with full-row
    /// selection whatever AllowUpdate, CellClickAction, AllowColSizing or HeaderClickAction hold,
    /// while the real grid applies them.
    /// </summary>
    public class UltraGridOverride
    {
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAlternateAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColMoving AllowColMoving { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public AllowColSwapping AllowColSwapping { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
    }

    // The drawn surface of a grid: finds the cell under a client point.
    public class GridUIElement : UIElement
    {
        private readonly UltraGrid _Grid;
        internal GridUIElement(UltraGrid grid) { _Grid = grid; }
        public UIElement ElementFromPoint(Point point) { return _Grid == null ? null : _Grid.ElementAt(point); }
    }

    public class UltraGridLayout
    {
        internal UltraGridLayout(IGridOwner owner, UltraGrid grid)
        {
            Owner = owner;
            UIElement = new GridUIElement(grid);
        }

        internal IGridOwner Owner;
        public Appearance Appearance { get; set; } = new Appearance();
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyle ViewStyle { get; set; }
        /// <summary>
        /// ViewStyleBand and the GroupByBox are only stored in this stub. It never shows a group-by
        /// area or groups rows, unlike the real grid.
        /// </summary>
        public ViewStyleBand ViewStyleBand { get; set; }
        public BandsCollection Bands { get; } = new BandsCollection();
        public BandsSerializer BandsSerializer { get; } = new BandsSerializer();
        public GridUIElement UIElement { get; private set; }
        internal IBindingList BoundList { get; private set; }

        // Reads the bound list into band 0 and its rows. Columns laid out in the designer keep their settings.
        internal List<UltraGridRow> Bind(object dataSource)
        {
            List<UltraGridRow> rows = new List<UltraGridRow>();
            Bands.List.Clear();
            BoundList = null;
            if (dataSource == null) return rows;

            object list = dataSource is DataTable ? ((DataTable)dataSource).DefaultView : ListBindingHelper.GetList(dataSource);
            BoundList = list as IBindingList;
            PropertyDescriptorCollection props = ItemProperties(list);
            string key = null;
            DataTable table = (list as DataView)?.Table;
            if (table != null) key = table.TableName;

            UltraGridBand band = BandsSerializer.List.Find(b => b.Key == key) ?? BandsSerializer.List.FirstOrDefault();
            if (band == null) band = new UltraGridBand(key ?? ItemType(list)?.Name, -1);
            if (key != null) band.Key = key;
            band.Owner = Owner;

            List<UltraGridColumn> columns = new List<UltraGridColumn>();
            foreach (PropertyDescriptor pd in props)
            {
                // List-valued fields, which the real grid shows as child bands, are dropped in
                // this stub, so related rows are not shown.
                if (typeof(IList).IsAssignableFrom(pd.PropertyType)) continue;
                UltraGridColumn col = band.Columns.FirstOrDefault(c => string.Equals(c.Key, pd.Name, StringComparison.OrdinalIgnoreCase)) ?? new UltraGridColumn(pd.Name);
                col.Property = pd;
                columns.Add(col);
            }
            columns.AddRange(band.Columns.Where(c => !columns.Contains(c)));
            band.Columns.SetAll(columns);
            Bands.List.Add(band);

            if (list is IEnumerable)
                foreach (object o in (IEnumerable)list)
                    rows.Add(new UltraGridRow(band, o));
            return rows;
        }

        private static Type ItemType(object list)
        {
            foreach (Type i in list.GetType().GetInterfaces())
                if (i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)) return i.GetGenericArguments()[0];
            return null;
        }

        // The fields of the list's rows: from the list itself when it describes them (DataView), else from its item type.
        private static PropertyDescriptorCollection ItemProperties(object list)
        {
            if (list is ITypedList) return ((ITypedList)list).GetItemProperties(null);
            Type t = ItemType(list);
            if (t != null) return TypeDescriptor.GetProperties(t);
            if (list is IEnumerable)
                foreach (object o in (IEnumerable)list)
                    if (o != null) return TypeDescriptor.GetProperties(o);
            return PropertyDescriptorCollection.Empty;
        }
    }

    public class UltraGridCell
    {
        private object _Value;
        private bool _Overridden;

        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }

        public UltraGridRow Row { get; private set; }
        public UltraGridColumn Column { get; private set; }

        // Reads and writes the bound field; a read-only or unbound field keeps its value in the cell.
        public object Value
        {
            get
            {
                if (_Overridden || Column.Property == null) return _Value;
                return Column.Property.GetValue(Row.ListObject);
            }
            set
            {
                if (Column.Property != null && !Column.Property.IsReadOnly)
                {
                    Column.Property.SetValue(Row.ListObject, value);
                    if (Row.ListObject is DataRowView) ((DataRowView)Row.ListObject).EndEdit();
                }
                else { _Value = value; _Overridden = true; }
                Row.Band.Owner?.RowChanged(Row);
            }
        }
        public string Text { get { object v = Value; return v == null || v is DBNull ? string.Empty : Convert.ToString(v); } }
        /// <summary>
        /// The mask mode is ignored and the result is always Text, while the real cell can give
        /// either the raw text or the masked text.
        /// </summary>
        public string GetText(MaskMode maskMode) { return Text; }
    }

    public class CellsCollection
    {
        private readonly UltraGridRow _Row;
        private readonly Dictionary<UltraGridColumn, UltraGridCell> _Cells = new Dictionary<UltraGridColumn, UltraGridCell>();

        internal CellsCollection(UltraGridRow row) { _Row = row; }

        public UltraGridCell this[int index] { get { return this[_Row.Band.Columns[index]]; } }
        public UltraGridCell this[string key] { get { return this[_Row.Band.Columns[key]]; } }
        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                UltraGridCell cell;
                if (!_Cells.TryGetValue(column, out cell)) _Cells[column] = cell = new UltraGridCell(_Row, column);
                return cell;
            }
        }
        public IEnumerator<UltraGridCell> GetEnumerator() { return _Row.Band.Columns.Select(c => this[c]).GetEnumerator(); }
    }

    public class UltraGridRow
    {
        private bool _Hidden;
        private bool _Selected;
        private Activation _Activation;

        internal UltraGridRow(UltraGridBand band, object listObject)
        {
            Band = band;
            ListObject = listObject;
            Cells = new CellsCollection(this);
        }

        public UltraGridBand Band { get; private set; }
        public object ListObject { get; private set; }
        public CellsCollection Cells { get; private set; }
        internal RowsCollection Owner;
        public int Index { get { return Owner == null ? -1 : Owner.IndexOf(this); } }
        public bool Hidden { get { return _Hidden; } set { _Hidden = value; Band.Owner?.RowChanged(this); } }
        public Activation Activation { get { return _Activation; } set { _Activation = value; Band.Owner?.RowChanged(this); } }
        public bool Selected
        {
            get { return _Selected; }
            set { if (_Selected == value) return; _Selected = value; Band.Owner?.SelectionChanged(this); }
        }
        internal void SetSelected(bool value) { _Selected = value; }

        public override string ToString()
        {
            string member = (Band.Owner as UltraCombo)?.DisplayMember;
            if (!string.IsNullOrEmpty(member) && Band.Columns.Exists(member)) return Cells[member].Text;
            return Convert.ToString(ListObject);
        }
    }

    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        private readonly List<UltraGridRow> _Rows = new List<UltraGridRow>();
        private readonly IGridOwner _Owner;

        internal RowsCollection(IGridOwner owner) { _Owner = owner; }

        public int Count { get { return _Rows.Count; } }
        public UltraGridRow this[int index] { get { return _Rows[index]; } }
        public int IndexOf(UltraGridRow row) { return _Rows.IndexOf(row); }

        // Puts the row at the given position among the rows.
        public void Move(UltraGridRow row, int index)
        {
            _Rows.Remove(row);
            _Rows.Insert(Math.Max(0, Math.Min(index, _Rows.Count)), row);
            _Owner.RowsChanged();
        }
        internal void SetAll(IEnumerable<UltraGridRow> rows)
        {
            _Rows.Clear();
            foreach (UltraGridRow r in rows) { r.Owner = this; _Rows.Add(r); }
        }

        public IEnumerator<UltraGridRow> GetEnumerator() { return _Rows.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Rows.GetEnumerator(); }
    }

    public class SelectedRowsCollection
    {
        private readonly RowsCollection _Rows;
        internal SelectedRowsCollection(RowsCollection rows) { _Rows = rows; }
        private List<UltraGridRow> Current { get { return _Rows.Where(r => r.Selected).ToList(); } }
        public int Count { get { return Current.Count; } }
        public UltraGridRow this[int index] { get { return Current[index]; } }
    }

    public class Selected
    {
        internal Selected(RowsCollection rows) { Rows = new SelectedRowsCollection(rows); }
        public SelectedRowsCollection Rows { get; private set; }
    }

    public class ClickCellEventArgs : EventArgs
    {
        public ClickCellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; private set; }
    }
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);

    public class InitializeRowEventArgs : EventArgs
    {
        public InitializeRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; private set; }
    }
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

    // A grid over one band: rows come from DataSource, the DataGridView shows them unbound, row i there is Rows[i] here.
    public class UltraGrid : DataGridView, IGridOwner
    {
        private object _DataSource;
        private UltraGridRow _ActiveRow;
        private bool _Syncing;
        private bool _UserInput;

        public UltraGrid()
        {
            DisplayLayout = new UltraGridLayout(this, this);
            Rows = new RowsCollection(this);
            Selected = new Selected(Rows);
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            ReadOnly = true;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
        }

        public UltraGridLayout DisplayLayout { get; private set; }
        public new RowsCollection Rows { get; private set; }
        public Selected Selected { get; private set; }

        public event ClickCellEventHandler ClickCell;
        public event InitializeRowEventHandler InitializeRow;

        public new object DataSource { get { return _DataSource; } set { _DataSource = value; Rebind(); } }

        public UltraGridRow ActiveRow
        {
            get { return _ActiveRow; }
            set
            {
                _ActiveRow = value;
                int i = value == null ? -1 : Rows.IndexOf(value);
                Sync(() =>
                {
                    DataGridViewColumn first = base.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                    CurrentCell = i < 0 || first == null || !base.Rows[i].Visible ? null : base.Rows[i].Cells[first.Index];
                });
            }
        }

        private void Rebind()
        {
            if (DisplayLayout.BoundList != null) DisplayLayout.BoundList.ListChanged -= BoundList_ListChanged;
            _ActiveRow = null;
            Rows.SetAll(DisplayLayout.Bind(_DataSource));
            if (DisplayLayout.BoundList != null) DisplayLayout.BoundList.ListChanged += BoundList_ListChanged;
            foreach (UltraGridRow r in Rows) InitializeRow?.Invoke(this, new InitializeRowEventArgs(r));
            ShowRows();
        }

        // Follows changes of the bound list: a changed item is shown again, other changes re-read the rows,
        // keeping the hidden, selected and active state of rows that are still there.
        private void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged && e.NewIndex >= 0 && e.NewIndex < Rows.Count)
            {
                ((IGridOwner)this).RowChanged(Rows[e.NewIndex]);
                InitializeRow?.Invoke(this, new InitializeRowEventArgs(Rows[e.NewIndex]));
                return;
            }
            if (e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted || e.ListChangedType == ListChangedType.PropertyDescriptorChanged) { Rebind(); return; }
            Dictionary<object, UltraGridRow> old = new Dictionary<object, UltraGridRow>();
            foreach (UltraGridRow r in Rows) old[RowKey(r.ListObject)] = r;
            object active = _ActiveRow == null ? null : RowKey(_ActiveRow.ListObject);
            List<UltraGridRow> rows = new List<UltraGridRow>();
            UltraGridBand band = DisplayLayout.Bands.Count > 0 ? DisplayLayout.Bands[0] : null;
            _ActiveRow = null;
            foreach (object o in DisplayLayout.BoundList)
            {
                UltraGridRow was, row = new UltraGridRow(band, o);
                if (old.TryGetValue(RowKey(o), out was)) { row.Hidden = was.Hidden; row.SetSelected(was.Selected); row.Activation = was.Activation; }
                if (active != null && RowKey(o).Equals(active)) _ActiveRow = row;
                rows.Add(row);
            }
            Rows.SetAll(rows);
            foreach (UltraGridRow r in Rows) if (!old.ContainsKey(RowKey(r.ListObject))) InitializeRow?.Invoke(this, new InitializeRowEventArgs(r));
            ShowRows();
        }

        private static object RowKey(object listObject) { return (listObject as DataRowView)?.Row ?? listObject; }

        private void Sync(Action a)
        {
            if (_Syncing) return;
            _Syncing = true;
            try { a(); } catch (InvalidOperationException) { } finally { _Syncing = false; }
        }

        void IGridOwner.RowsChanged() { ShowRows(); }

        // Rebuilds the shown columns and rows from the band and Rows.
        private void ShowRows()
        {
            Sync(() =>
            {
                base.Rows.Clear();
                base.Columns.Clear();
                if (DisplayLayout.Bands.Count == 0) return;
                UltraGridBand band = DisplayLayout.Bands[0];
                ColumnHeadersVisible = band.ColHeadersVisible;
                foreach (UltraGridColumn c in band.Columns)
                {
                    int i = base.Columns.Add(c.Key, c.Header.Caption);
                    base.Columns[i].Visible = !c.Hidden;
                    base.Columns[i].Width = Math.Max(5, c.Width);
                }
                foreach (UltraGridRow r in Rows)
                {
                    int i = base.Rows.Add(band.Columns.Select(c => r.Cells[c].Value).ToArray());
                    base.Rows[i].Visible = !r.Hidden;
                    base.Rows[i].Selected = r.Selected;
                }
            });
        }

        void IGridOwner.ColumnChanged(UltraGridColumn column)
        {
            int i = column.Index;
            if (i < 0 || i >= base.Columns.Count) return;
            Sync(() =>
            {
                base.Columns[i].Visible = !column.Hidden;
                base.Columns[i].Width = Math.Max(5, column.Width);
                base.Columns[i].HeaderText = column.Header.Caption;
            });
        }

        void IGridOwner.RowChanged(UltraGridRow row)
        {
            int i = row.Index;
            if (i < 0 || i >= base.Rows.Count) return;
            Sync(() =>
            {
                for (int c = 0; c < row.Band.Columns.Count && c < base.Columns.Count; c++)
                    base.Rows[i].Cells[c].Value = row.Cells[c].Value;
                if (row.Hidden && CurrentCell != null && CurrentCell.RowIndex == i) CurrentCell = null;
                base.Rows[i].Visible = !row.Hidden;
            });
        }

        void IGridOwner.SelectionChanged(UltraGridRow row)
        {
            int i = row.Index;
            if (i >= 0 && i < base.Rows.Count) Sync(() => base.Rows[i].Selected = row.Selected);
        }

        // Selections made with mouse or keyboard in the shown grid are copied to the rows.
        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (_Syncing || !_UserInput) return;
            for (int i = 0; i < base.Rows.Count && i < Rows.Count; i++) Rows[i].SetSelected(base.Rows[i].Selected);
        }

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            if (_Syncing || !_UserInput) return;
            if (CurrentCell != null && CurrentCell.RowIndex < Rows.Count) _ActiveRow = Rows[CurrentCell.RowIndex];
        }

        protected override void OnMouseDown(MouseEventArgs e) { _UserInput = true; try { base.OnMouseDown(e); } finally { _UserInput = false; } }
        protected override void OnKeyDown(KeyEventArgs e) { _UserInput = true; try { base.OnKeyDown(e); } finally { _UserInput = false; } }

        // A FormattedText column draws the text of its markup: <br/> breaks the line, the other tags are not shown.
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            base.OnCellFormatting(e);
            UltraGridColumn column = DisplayLayout.Bands.Count == 0 || e.ColumnIndex < 0 || e.ColumnIndex >= DisplayLayout.Bands[0].Columns.Count ? null : DisplayLayout.Bands[0].Columns[e.ColumnIndex];
            if (column == null || column.Style != ColumnStyle.FormattedText || !(e.Value is string)) return;
            // Tags are removed rather than rendered, so bold, colour and similar markup that the
            // real FormattedText column draws appears here as plain text.
            e.Value = Regex.Replace(Regex.Replace((string)e.Value, "<br ?/>", Environment.NewLine), "<[^>]*>", string.Empty);
            if (column.CellMultiLine == DefaultableBoolean.True) e.CellStyle.WrapMode = DataGridViewTriState.True;
            e.FormattingApplied = true;
        }

        protected override void OnCellClick(DataGridViewCellEventArgs e)
        {
            base.OnCellClick(e);
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex >= Rows.Count) return;
            UltraGridRow row = Rows[e.RowIndex];
            _ActiveRow = row;
            ClickCell?.Invoke(this, new ClickCellEventArgs(row.Cells[e.ColumnIndex]));
        }

        internal UIElement ElementAt(Point point)
        {
            HitTestInfo hit = HitTest(point.X, point.Y);
            if (hit.Type != DataGridViewHitTestType.Cell || hit.RowIndex >= Rows.Count) return new UIElement();
            UltraGridRow row = Rows[hit.RowIndex];
            UltraGridCell cell = row.Cells[hit.ColumnIndex];
            return new UIElement(cell, cell.Column, row);
        }
    }

    // A drop-down over the rows of DataSource: the list shows each visible row's DisplayMember text; Value is the
    // selected row's ValueMember cell.
    public class UltraCombo : ComboBox, IGridOwner, ISupportInitialize
    {
        private object _DataSource;
        private string _DisplayMember = string.Empty;
        private string _ValueMember = string.Empty;
        private UltraGridRow _SelectedRow;
        private bool _Syncing;

        public UltraCombo()
        {
            DisplayLayout = new UltraGridLayout(this, null);
            Rows = new RowsCollection(this);
            base.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public UltraGridLayout DisplayLayout { get; private set; }
        public RowsCollection Rows { get; private set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public EmbeddableElementDisplayStyle DisplayStyle { get; set; }

        public event EventHandler ValueChanged;

        public new UltraComboStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? UltraComboStyle.DropDownList : UltraComboStyle.DropDown; }
            set { base.DropDownStyle = value == UltraComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }
        public new object DataSource { get { return _DataSource; } set { _DataSource = value; Rebind(); } }
        public new string DisplayMember { get { return _DisplayMember; } set { _DisplayMember = value ?? string.Empty; ShowRows(); } }
        public new string ValueMember { get { return _ValueMember; } set { _ValueMember = value ?? string.Empty; } }

        public UltraGridRow SelectedRow
        {
            get { return _SelectedRow; }
            set
            {
                if (value != null && value.Activation == Activation.Disabled) { ShowSelection(); return; }
                if (_SelectedRow == value) return;
                if (_SelectedRow != null) _SelectedRow.SetSelected(false);
                _SelectedRow = value;
                if (value != null) value.SetSelected(true);
                ShowSelection();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public object Value
        {
            get
            {
                if (_SelectedRow == null) return null;
                if (string.IsNullOrEmpty(_ValueMember) || !_SelectedRow.Band.Columns.Exists(_ValueMember)) return _SelectedRow.ListObject;
                return _SelectedRow.Cells[_ValueMember].Value;
            }
            set { SelectedRow = RowOf(value); }
        }

        private UltraGridRow RowOf(object value)
        {
            if (value == null || string.IsNullOrEmpty(_ValueMember)) return null;
            return Rows.FirstOrDefault(r => r.Band.Columns.Exists(_ValueMember) && ValueListItem.ValuesMatch(r.Cells[_ValueMember].Value, value));
        }

        // The value outlives a new list, as in the real control: the new row holding it is the selected
        // row; ValueChanged tells only of a value that no row holds any more.
        private void Rebind()
        {
            object value = Value;
            Rows.SetAll(DisplayLayout.Bind(_DataSource));
            _SelectedRow = RowOf(value);
            _SelectedRow?.SetSelected(true);
            ShowRows();
            if (value != null && _SelectedRow == null) ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void ShowSelection()
        {
            _Syncing = true;
            try { base.SelectedItem = _SelectedRow != null && !_SelectedRow.Hidden ? _SelectedRow : null; if (_SelectedRow == null) base.SelectedIndex = -1; }
            finally { _Syncing = false; }
        }

        void IGridOwner.RowsChanged() { ShowRows(); }

        // Rebuilds the shown list from the visible rows.
        private void ShowRows()
        {
            _Syncing = true;
            try
            {
                BeginUpdate();
                base.Items.Clear();
                foreach (UltraGridRow r in Rows) if (!r.Hidden) base.Items.Add(r);
                EndUpdate();
            }
            finally { _Syncing = false; }
            ShowSelection();
        }

        /// <summary>
        /// Column changes are ignored because this drop-down lists only each row's display text,
        /// while the real UltraCombo drops down a grid of columns.
        /// </summary>
        void IGridOwner.ColumnChanged(UltraGridColumn column) { }
        void IGridOwner.RowChanged(UltraGridRow row) { ShowRows(); }
        void IGridOwner.SelectionChanged(UltraGridRow row)
        {
            if (row.Selected) SelectedRow = row;
            else if (_SelectedRow == row) SelectedRow = null;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_Syncing) SelectedRow = base.SelectedItem as UltraGridRow;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
