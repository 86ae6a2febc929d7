// Stand-in for Infragistics' Infragistics.Win.UltraWinTabControl (WinForms controls suite, not served here): UltraTabControl as a TabControl subclass whose UltraTabs are keyed and point at their UltraTabPageControl pages, with shared controls shown on every tab that does not exclude them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Imitates a tab control on a WinForms TabControl. Each UltraTab is keyed and points at its
    /// page. ShowTabs rebuilds TabPages from the visible tabs in Tabs order, keeping other pages
    /// after them; it runs when tabs are added, shown or hidden, or when EndInit runs. The shared
    /// controls are then moved onto the selected tab's page, or onto SharedControlsPage when no tab
    /// is selected or that tab excludes them.
    /// </summary>
    public enum TabLayoutStyle { MultiRowAutoSize }
}

namespace Infragistics.Win.UltraWinTabControl
{
    public enum UltraTabControlStyle { Office2007Ribbon, Wizard }
    public enum ViewStyle { Office2003 }

    public class UltraTabPageControl : TabPage
    {
        internal UltraTab Tab;
    }

    // Holds the controls shared by all tabs; it is never shown as a tab of its own.
    public class UltraTabSharedControlsPage : Panel
    {
    }

    public class UltraTab
    {
        private string _Text = string.Empty;
        private bool _Visible = true;
        private UltraTabPageControl _TabPage;
        internal UltraTabControl Owner;

        public string Key { get; set; }
        public string ForceApplyResources { get; set; }
        public List<Control> ExcludedSharedControls { get; } = new List<Control>();

        public string Text
        {
            get { return _Text; }
            set { _Text = value ?? string.Empty; if (_TabPage != null) _TabPage.Text = _Text; }
        }
        public UltraTabPageControl TabPage
        {
            get { return _TabPage; }
            set { _TabPage = value; if (value != null) { value.Tab = this; value.Text = _Text; } }
        }
        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; Owner?.ShowTabs(); }
        }
    }

    public class UltraTabsCollection : IEnumerable<UltraTab>
    {
        private readonly List<UltraTab> _Tabs = new List<UltraTab>();
        private readonly UltraTabControl _Owner;

        internal UltraTabsCollection(UltraTabControl owner) { _Owner = owner; }

        public UltraTab this[string key] { get { return _Tabs.Find(t => t.Key == key); } }
        public void AddRange(UltraTab[] tabs) { foreach (UltraTab t in tabs) { t.Owner = _Owner; _Tabs.Add(t); } _Owner.ShowTabs(); }

        public IEnumerator<UltraTab> GetEnumerator() { return _Tabs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _Tabs.GetEnumerator(); }
    }

    public class UltraTabControl : TabControl, ISupportInitialize
    {
        private bool _Arranging;

        public UltraTabControl() { Tabs = new UltraTabsCollection(this); }

        public UltraTabsCollection Tabs { get; private set; }
        public UltraTabSharedControlsPage SharedControlsPage { get; set; }
        public List<Control> SharedControls { get; } = new List<Control>();
        /// <summary>
        /// Style, ViewStyle and TabLayoutStyle are only stored in this stub; in Infragistics they
        /// change how the control and its tabs are drawn.
        /// </summary>
        public UltraTabControlStyle Style { get; set; }
        public ViewStyle ViewStyle { get; set; }
        public Infragistics.Win.UltraWinTabs.TabLayoutStyle TabLayoutStyle { get; set; }

        public new UltraTab SelectedTab
        {
            get { return (base.SelectedTab as UltraTabPageControl)?.Tab; }
            set
            {
                if (value == null || value.TabPage == null || !TabPages.Contains(value.TabPage)) return;
                base.SelectedTab = value.TabPage;
                PlaceSharedControls();
            }
        }

        protected override Control.ControlCollection CreateControlsInstance() { return new TabControls(this); }

        // Shows the pages of the visible tabs in the order of Tabs.
        internal void ShowTabs()
        {
            if (_Arranging) return;
            _Arranging = true;
            try
            {
                TabPage selected = base.SelectedTab;
                List<TabPage> wanted = Tabs.Where(t => t.Visible && t.TabPage != null).Select(t => (TabPage)t.TabPage).ToList();
                List<TabPage> others = TabPages.Cast<TabPage>().Where(p => !(p is UltraTabPageControl) || ((UltraTabPageControl)p).Tab == null).ToList();
                if (!TabPages.Cast<TabPage>().SequenceEqual(wanted.Concat(others)))
                {
                    TabPages.Clear();
                    foreach (TabPage p in wanted.Concat(others)) TabPages.Add(p);
                    if (selected != null && TabPages.Contains(selected)) base.SelectedTab = selected;
                }
            }
            finally { _Arranging = false; }
            PlaceSharedControls();
        }

        private void PlaceSharedControls()
        {
            UltraTab tab = SelectedTab;
            foreach (Control c in SharedControls)
            {
                Control host = tab != null && !tab.ExcludedSharedControls.Contains(c) ? (Control)tab.TabPage : SharedControlsPage;
                if (host != null && c.Parent != host) { host.Controls.Add(c); c.BringToFront(); }
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_Arranging) PlaceSharedControls();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { ShowTabs(); }

        // Keeps the shared-controls page out of the tab pages.
        private class TabControls : TabControl.ControlCollection
        {
            public TabControls(UltraTabControl owner) : base(owner) { }
            public override void Add(Control value)
            {
                if (value is UltraTabSharedControlsPage) return;
                base.Add(value);
            }
        }
    }
}
