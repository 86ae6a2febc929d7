using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Login;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
    /// <summary>
    /// The main tree's context menu: a new measurement point under a node, or the point itself
    /// opened for editing.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The node of the active tree node, or null.
        /// </summary>
        private NodeView ActiveTreeNodeView()
        {
            NodeView node = null;
            if (utMainTree.ActiveNode != null)
                NodeBusinessLogic.TreeNodes.TryGetValue(Convert.ToInt32(utMainTree.ActiveNode.Key), out node);
            return node;
        }

        /// <summary>
        /// Offers "new" on a database or branch node and "edit" on a measurement point, to users
        /// who may write; no menu otherwise.
        /// </summary>
        private void cmsMainTree_Opening(object sender, CancelEventArgs e)
        {
            NodeView node = ActiveTreeNodeView();
            if (node == null || !LoginUserManager.AllowToProceed(BLShared.CurrentUser, LoginUserManager.UserRights.Write))
            {
                e.Cancel = true;
                return;
            }
            tsmiNewCategory.Visible = node.NodeType != NodeBusinessLogic.NodeTypes.Category;
            tsmiEditCategory.Visible = node.NodeType == NodeBusinessLogic.NodeTypes.Category;
        }

        private void tsmiNewCategory_Click(object sender, EventArgs e)
        {
            NodeView node = ActiveTreeNodeView();
            if (node == null || node.NodeType == NodeBusinessLogic.NodeTypes.Category)
                return;
            ShowCategoryForm(new frmCategory(BLShared.UIModes.NewEntry, node.NodeID));
        }

        private void tsmiEditCategory_Click(object sender, EventArgs e)
        {
            NodeView node = ActiveTreeNodeView();
            if (node == null || node.NodeType != NodeBusinessLogic.NodeTypes.Category)
                return;
            ShowCategoryForm(new frmCategory(BLShared.UIModes.EditEntry, Convert.ToInt32(node.ParentID), node.NodeID));
        }

        /// <summary>
        /// Shows the point dialog; once it has saved, the tree is read again with the point active.
        /// </summary>
        private void ShowCategoryForm(frmCategory Form)
        {
            try
            {
                using (Form)
                {
                    Form.ShowDialog(this);
                    if (Form.CurrentStatus != BLShared.UIStatus.Completted || !BLShared.CurrentDatabaseID.HasValue)
                        return;
                    DisplayDefaultDatabaseTree(BLShared.CurrentDatabaseID.Value);
                    UltraTreeNode saved = utMainTree.GetNodeByKey(Form.MeasurementNodeID.ToString());
                    if (saved != null)
                    {
                        utMainTree.ActiveNode = saved;
                        saved.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayException(ex, "ShowCategoryForm(frmCategory Form)");
            }
        }
    }
}
