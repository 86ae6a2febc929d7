// Stand-in for Infragistics' Infragistics.Win.UltraWinExplorerBar (WinForms controls suite, not served here): an explorer bar as a FlowLayoutPanel showing each group's caption and one button per item (named by the item's key); a click raises ItemClick.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    public class UltraExplorerBarItem
    {
        private string _Text = string.Empty;
        private bool _Visible = true;
        private bool _Enabled = true;
        internal UltraExplorerBarGroup OwnerGroup;

        public string Key { get; set; }
        public string Text { get { return _Text; } set { _Text = value ?? string.Empty; Changed(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Changed(); } }
        public bool Enabled { get { return _Enabled; } set { _Enabled = value; Changed(); } }
        private void Changed() { OwnerGroup?.Owner?.ShowGroups(); }
    }

    public class UltraExplorerBarItemsCollection
    {
        private readonly List<UltraExplorerBarItem> _Items = new List<UltraExplorerBarItem>();
        private readonly UltraExplorerBarGroup _Group;

        internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup group) { _Group = group; }

        public UltraExplorerBarItem Add(UltraExplorerBarItem item) { item.OwnerGroup = _Group; _Items.Add(item); _Group.Owner?.ShowGroups(); return item; }
        public void AddRange(UltraExplorerBarItem[] items) { foreach (UltraExplorerBarItem i in items) Add(i); }
        public IEnumerator<UltraExplorerBarItem> GetEnumerator() { return _Items.GetEnumerator(); }
    }

    public class UltraExplorerBarGroup
    {
        private string _Text = string.Empty;
        private bool _Visible = true;
        internal UltraExplorerBar Owner;

        public UltraExplorerBarGroup() { Items = new UltraExplorerBarItemsCollection(this); }

        public string Key { get; set; }
        public UltraExplorerBarItemsCollection Items { get; private set; }
        public string Text { get { return _Text; } set { _Text = value ?? string.Empty; Owner?.ShowGroups(); } }
        public bool Visible { get { return _Visible; } set { _Visible = value; Owner?.ShowGroups(); } }
    }

    public class UltraExplorerBarGroupsCollection
    {
        private readonly List<UltraExplorerBarGroup> _Groups = new List<UltraExplorerBarGroup>();
        private readonly UltraExplorerBar _Owner;

        internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner) { _Owner = owner; }

        public UltraExplorerBarGroup Add(UltraExplorerBarGroup group) { group.Owner = _Owner; _Groups.Add(group); _Owner.ShowGroups(); return group; }
        public void AddRange(UltraExplorerBarGroup[] groups) { foreach (UltraExplorerBarGroup g in groups) Add(g); }
        public IEnumerator<UltraExplorerBarGroup> GetEnumerator() { return _Groups.GetEnumerator(); }
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
        public UltraExplorerBarItem Item { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemEventArgs e);

    public class UltraExplorerBar : FlowLayoutPanel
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
            // Every change to a group or item disposes and rebuilds all shown controls here.
            // Groups cannot be collapsed in this stub as they can in the real explorer bar.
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
    }
}
