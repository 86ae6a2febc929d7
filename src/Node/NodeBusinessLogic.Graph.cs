
namespace UltraWave_Suite.Node
{
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The path of the node from the database root ("\" between names), with the node's own
        /// name when WithNode, else the path of its parent.
        /// </summary>
        public static string RetrieveFullPath(int NodeID, bool WithNode)
        {
            NodeBusinessLogic nodes = new NodeBusinessLogic();
            if (WithNode)
                return nodes.RetrieveNodeFullPath(NodeID);
            Views.TreeView.NodeView node = nodes.RetrieveNode(NodeID);
            return node == null || !node.ParentID.HasValue ? string.Empty : nodes.RetrieveNodeFullPath(node.ParentID.Value);
        }
    }
}
