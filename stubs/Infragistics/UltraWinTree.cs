// Stand-in for Infragistics' Infragistics.Win.UltraWinTree (WinForms controls suite, not served here): UltraTree as a TreeView subclass whose UltraTreeNodes carry keys, check states and visibility, with the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>
    /// Imitates Infragistics' tree on a WinForms TreeView. Each TreeNodesCollection keeps every
    /// node of one parent, hidden ones too, and inserts only visible nodes into the TreeView's own
    /// collection, at their place among the visible siblings. Check states and selection are kept
    /// on the nodes and the tree and pushed to the TreeView inside Quietly. Quietly raises a
    /// counter, so OnAfterSelect and OnAfterCheck skip changes the stub makes itself. Clicks in the
    /// shown tree update ActiveNode, SelectedNodes and CheckedState, and raise AfterSelect.
    /// </summary>
    public enum NodeStyle { Standard }
    public enum SelectType { SingleAutoDrag }
    public enum UltraTreeDisplayStyle { WindowsVista }
    public enum NodePosition { First, Last, Next }
    public enum NodeConnectorStyle { None, Custom, Dotted, Dashed, Solid, Inset, Raised }

    /// <summary>
    /// These settings are only stored in this stub; in Infragistics they change how nodes are drawn
    /// and how they can be selected.
    /// </summary>
    public class Override
    {
        public NodeStyle NodeStyle { get; set; }
        public DefaultableBoolean ReserveImageSpace { get; set; }
        public SelectType SelectionType { get; set; }
    }

    // The nodes under one parent, hidden ones included; only visible nodes sit in the TreeView's own collection.
    public class TreeNodesCollection
    {
        private readonly List<UltraTreeNode> _Nodes = new List<UltraTreeNode>();
        private readonly TreeNodeCollection _Shown;

        internal TreeNodesCollection(TreeNodeCollection shown, UltraTreeNode parentNode, UltraTree tree)
        {
            _Shown = shown;
            ParentNode = parentNode;
            RootTree = tree;
        }

        internal UltraTreeNode ParentNode { get; private set; }
        internal UltraTree RootTree { get; private set; }
        internal UltraTree Tree { get { return RootTree ?? ParentNode?.Control; } }

        public int Count { get { return _Nodes.Count; } }
        public UltraTreeNode this[int index] { get { return _Nodes[index]; } }
        public UltraTreeNode this[string key] { get { return _Nodes.Find(n => n.Key == key); } }
        public int IndexOf(UltraTreeNode node) { return _Nodes.IndexOf(node); }

        public UltraTreeNode Add(string key, string text) { return Add(new UltraTreeNode(key, text)); }
        public UltraTreeNode Add(UltraTreeNode node) { Insert(_Nodes.Count, node); return node; }

        public void Insert(int index, UltraTreeNode node)
        {
            node.OwnerCollection?.Remove(node);
            _Nodes.Insert(Math.Max(0, Math.Min(index, _Nodes.Count)), node);
            node.OwnerCollection = this;
            if (node.Visible) Show(node);
            Tree?.NodeAdded(node);
        }

        public void Remove(UltraTreeNode node)
        {
            if (!_Nodes.Remove(node)) return;
            node.OwnerCollection = null;
            Tree?.NodeRemoved(node);
            if (node.TreeView != null) node.Remove();
        }

        public void Clear() { foreach (UltraTreeNode n in _Nodes.ToList()) Remove(n); }

        // Puts a visible node into the TreeView's collection at its place among the visible nodes.
        internal void Show(UltraTreeNode node)
        {
            if (node.TreeView != null || node.BaseParentSet) return;
            int at = _Nodes.TakeWhile(n => n != node).Count(n => n.Visible);
            _Shown.Insert(at, node);
            node.ApplyCheck();
        }

        internal void Hide(UltraTreeNode node) { if (_Shown.Contains(node)) node.Remove(); }

        public IEnumerator<UltraTreeNode> GetEnumerator() { return _Nodes.GetEnumerator(); }
    }

    public class SelectedNodesCollection
    {
        internal readonly List<UltraTreeNode> List = new List<UltraTreeNode>();
        public int Count { get { return List.Count; } }
        public UltraTreeNode this[int index] { get { return List[index]; } }
    }

    public class UltraTreeNode : TreeNode
    {
        private bool _Visible = true;
        private CheckState _CheckedState = CheckState.Unchecked;

        public UltraTreeNode(string key, string text) : base(text ?? string.Empty)
        {
            Name = key ?? string.Empty;
            Nodes = new TreeNodesCollection(base.Nodes, this, null);
        }

        public string Key { get { return Name; } set { Name = value; } }
        public new TreeNodesCollection Nodes { get; private set; }
        public UltraTree Control { get { return OwnerCollection?.Tree; } }
        internal TreeNodesCollection OwnerCollection { get; set; }
        internal bool BaseParentSet { get { return base.Parent != null; } }
        internal bool CheckedStateSet { get; private set; }

        public bool Visible
        {
            get { return _Visible; }
            set
            {
                if (_Visible == value) return;
                _Visible = value;
                if (OwnerCollection == null) return;
                if (value) OwnerCollection.Show(this); else OwnerCollection.Hide(this);
            }
        }

        public CheckState CheckedState
        {
            get { return _CheckedState; }
            set
            {
                _CheckedState = value;
                CheckedStateSet = true;
                Control?.UseCheckBoxes();
                ApplyCheck();
            }
        }

        internal void ApplyCheck()
        {
            bool c = _CheckedState == CheckState.Checked;
            if (base.Checked == c) return;
            if (Control != null) Control.Quietly(() => base.Checked = c); else base.Checked = c;
        }
        internal void SetCheckedFromView(bool value) { _CheckedState = value ? CheckState.Checked : CheckState.Unchecked; }

        public bool Selected
        {
            get { UltraTree t = Control; return t != null && t.SelectedNodes.List.Contains(this); }
            set { Control?.SetSelected(this, value); }
        }

        // Moves this node into the given collection at the given index.
        public void Reposition(TreeNodesCollection nodes, int index)
        {
            if (OwnerCollection == nodes && nodes.IndexOf(this) < index) index--;
            nodes.Insert(index, this);
        }

        // Moves this node next to (or before, first or last among the siblings of) the given node.
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            if (node == this || node.OwnerCollection == null) return;
            TreeNodesCollection target = node.OwnerCollection;
            OwnerCollection?.Remove(this);
            int at = target.IndexOf(node);
            switch (position)
            {
                case NodePosition.First: at = 0; break;
                case NodePosition.Last: at = target.Count; break;
                case NodePosition.Next: at = at + 1; break;
            }
            target.Insert(at, this);
        }
    }

    public class SelectEventArgs : EventArgs
    {
    }
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public class UltraTree : TreeView, ISupportInitialize
    {
        private UltraTreeNode _ActiveNode;
        private int _Quiet;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(base.Nodes, null, this);
            HideSelection = false;
        }

        public new TreeNodesCollection Nodes { get; private set; }
        public SelectedNodesCollection SelectedNodes { get; } = new SelectedNodesCollection();
        public Override Override { get; set; } = new Override();
        /// <summary>
        /// BorderStyle and DisplayStyle are only stored in this stub and leave the TreeView's look
        /// as it is; in Infragistics they change how the tree is drawn.
        /// </summary>
        public new UIElementBorderStyle BorderStyle { get; set; }
        public UltraTreeDisplayStyle DisplayStyle { get; set; }
        private NodeConnectorStyle _NodeConnectorStyle = NodeConnectorStyle.Dotted;
        // The lines between the nodes: None hides them, any other style shows the plain lines.
        public NodeConnectorStyle NodeConnectorStyle
        {
            get { return _NodeConnectorStyle; }
            set { _NodeConnectorStyle = value; ShowLines = value != NodeConnectorStyle.None; }
        }
        public DefaultableBoolean DrawsFocusRect { get; set; }

        public new event AfterNodeSelectEventHandler AfterSelect;
        public event EventHandler SelectionDragStart;

        public UltraTreeNode ActiveNode
        {
            get { return _ActiveNode; }
            set { _ActiveNode = value; Quietly(() => SelectedNode = value != null && value.TreeView == this ? value : null); }
        }

        // Finds a node anywhere in the tree by key, hidden nodes included.
        public UltraTreeNode GetNodeByKey(string key) { return Find(Nodes, key); }
        private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
        {
            foreach (UltraTreeNode n in nodes)
            {
                if (n.Key == key) return n;
                UltraTreeNode found = Find(n.Nodes, key);
                if (found != null) return found;
            }
            return null;
        }

        public UltraTreeNode GetNodeFromPoint(Point point) { return GetNodeAt(point) as UltraTreeNode; }

        internal void Quietly(Action a) { _Quiet++; try { a(); } finally { _Quiet--; } }

        internal void UseCheckBoxes() { if (!CheckBoxes) Quietly(() => CheckBoxes = true); }

        internal void NodeAdded(UltraTreeNode node)
        {
            if (node.CheckedStateSet) UseCheckBoxes();
            node.ApplyCheck();
            foreach (UltraTreeNode child in node.Nodes) NodeAdded(child);
        }

        internal void NodeRemoved(UltraTreeNode node)
        {
            SelectedNodes.List.Remove(node);
            if (_ActiveNode == node) _ActiveNode = null;
        }

        // Selection here is single: selecting a node replaces the selection and raises AfterSelect.
        internal void SetSelected(UltraTreeNode node, bool selected)
        {
            if (selected == SelectedNodes.List.Contains(node)) return;
            if (selected)
            {
                SelectedNodes.List.Clear();
                SelectedNodes.List.Add(node);
                Quietly(() => SelectedNode = node.TreeView == this ? node : null);
            }
            else SelectedNodes.List.Remove(node);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            if (_Quiet > 0) return;
            UltraTreeNode node = e.Node as UltraTreeNode;
            _ActiveNode = node;
            SelectedNodes.List.Clear();
            if (node != null) SelectedNodes.List.Add(node);
            AfterSelect?.Invoke(this, new SelectEventArgs());
        }

        // A check box ticked in the shown tree sets the node's CheckedState.
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            UltraTreeNode node = e.Node as UltraTreeNode;
            if (node == null || _Quiet > 0) return;
            node.SetCheckedFromView(e.Node.Checked);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            SelectionDragStart?.Invoke(this, EventArgs.Empty);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
