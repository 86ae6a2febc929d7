// Stand-in for Infragistics' Infragistics.Win.UltraWinExplorerBar (WinForms controls suite, not served here): an explorer bar as a FlowLayoutPanel showing each group's caption and one button per item (named by the item's key); a click raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItem
    {
        private string _Text = string.Empty;
        private bool _Visible = true;
        private bool _Enabled = true;
        internal UltraExplorerBarGroup OwnerGroup;

        public UltraExplorerBarItem() { }
        public UltraExplorerBarItem(string key) { Key = key; }

        public string Key { get; set; }
        public object Tag { get; set; }
        public UltraExplorerBarGroup Group { get { return OwnerGroup; } }
        public string Text { get { return _Text; } set { _Text = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Changed(); } }
        public bool Enabled { get { return _Enabled; } set { _Enabled = value; Changed(); } }
        private void Changed() { OwnerGroup?.Owner?.ShowGroups(); }
    }

    public class UltraExplorerBarItemsCollection : IEnumerable<UltraExplorerBarItem>
    {
        private readonly List<UltraExplorerBarItem> _Items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup _Group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { _Group = group; }

        public int Count { get { return _Items.Count; } }
        public UltraExplorerBarItem this[int index] { get { return _Items[index]; } }
        public UltraExplorerBarItem this[string key] { get { return _Items.Find(i => i.Key == key); } }
        public bool Exists(string key) { return _Items.Exists(i => i.Key == key); }
        public UltraExplorerBarItem Add(string key, string text) { return Add(new UltraExplorerBarItem(key) { Text = text }); }
        public UltraExplorerBarItem Add(UltraExplorerBarItem item) { item.OwnerGroup = _Group; _Items.Add(item); _Group.Owner?.ShowGroups(); return item; }
        public void AddRange(UltraExplorerBarItem[] items) { foreach (UltraExplorerBarItem i in items) Add(i); }
        public void Remove(UltraExplorerBarItem item) { _Items.Remove(item); _Group.Owner?.ShowGroups(); }
        public IEnumerator<UltraExplorerBarItem> GetEnumerator() { return _Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Items.GetEnumerator(); }
    }

    public class UltraExplorerBarGroup
    {
        private string _Text = string.Empty;
        private bool _Visible = true;
        internal UltraExplorerBar Owner;

        public UltraExplorerBarGroup() { Items = new UltraExplorerBarItemsCollection(this); }
        public UltraExplorerBarGroup(string key) : this() { Key = key; }

        public string Key { get; set; }
        public object Tag { get; set; }
        public UltraExplorerBarItemsCollection Items { get; private set; }
        public string Text { get { return _Text; } set { _Text = value ?? string.Empty; Owner?.ShowGroups(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Owner?.ShowGroups(); } }
    }

    public class UltraExplorerBarGroupsCollection : IEnumerable<UltraExplorerBarGroup>
    {
        private readonly List<UltraExplorerBarGroup> _Groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar _Owner;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner) { _Owner = owner; }

        public int Count { get { return _Groups.Count; } }
        public UltraExplorerBarGroup this[int index] { get { return _Groups[index]; } }
        public UltraExplorerBarGroup this[string key] { get { return _Groups.Find(g => g.Key == key); } }
        public bool Exists(string key) { return _Groups.Exists(g => g.Key == key); }
        public UltraExplorerBarGroup Add(string key, string text) { return Add(new UltraExplorerBarGroup(key) { Text = text }); }
        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group) { group.Owner = _Owner; _Groups.Add(group); _Owner.ShowGroups(); return group; }
        public void AddRange(UltraExplorerBarGroup[] groups) { foreach (UltraExplorerBarGroup g in groups) Add(g); }
        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() { return _Groups.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Groups.GetEnumerator(); }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class UltraExplorerBar : FlowLayoutPanel, ISupportInitialize
    {
        public UltraExplorerBar()
        {
            Groups = new UltraExplorerBarGroupsCollection(this);
            FlowDirection = FlowDirection.LeftToRight;
            WrapContents = true;
            AutoScroll = true;
        }

        public UltraExplorerBarGroupsCollection Groups { get; private set; }

        public event ItemClickEventHandler ItemClick;

        // Rebuilds the shown captions and item buttons from Groups.
        internal void ShowGroups()
        {
            SuspendLayout();
            foreach (Control c in new ArrayList(Controls)) { Controls.Remove(c); c.Dispose(); }
            foreach (UltraExplorerBarGroup g in Groups)
            {
                if (!g.Visible) continue;
                Label caption = new Label { Text = g.Text, AutoSize = true, Name = g.Key };
                Controls.Add(caption);
                SetFlowBreak(caption, true);
                foreach (UltraExplorerBarItem item in g.Items)
                {
                    if (!item.Visible) continue;
                    UltraExplorerBarItem clicked = item;
                    Button b = new Button { Text = item.Text, Name = item.Key, Enabled = item.Enabled, AutoSize = true, Tag = item };
                    b.Click += (s, e) => ItemClick?.Invoke(this, new ItemEventArgs(clicked));
                    Controls.Add(b);
                }
            }
            ResumeLayout();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
