namespace UltraWave_Suite.Base_Classes.LayoutConfig
{
    /// <summary>
    /// The dashboard the tree opens: the standard one, or the lubrication one (LubeSense trends).
    /// </summary>
    public enum TreeViewDashboardType
    {
        Standard,
        Lubrication
    }

    /// <summary>
    /// The layout chosen for the main window.
    /// </summary>
    public class LayoutSettings
    {
        public TreeViewDashboardType? TreeviewDashboardType { get; set; }

        /// <summary>
        /// How the main tree draws the lines between its nodes.
        /// </summary>
        public Infragistics.Win.UltraWinTree.NodeConnectorStyle ConnectorStyle { get; set; }
    }
}
