namespace UltraWave_Suite.Views.TreeView
{
    /// <summary>
    /// A node as the main tree shows it: a database root, a branch or a measurement point.
    /// </summary>
    public class NodeView
    {
        public int NodeID { get; set; }
        public string NodeName { get; set; }
        public int? ParentID { get; set; }
        public int NodeOrder { get; set; }
        public UltraWave_Suite.Node.NodeBusinessLogic.NodeTypes NodeType { get; set; }

        public override string ToString()
        {
            return NodeName;
        }
    }

    /// <summary>
    /// A measurement point in the main tree, with its sensor.
    /// </summary>
    public class CategoryView : NodeView
    {
        public UltraWave_Suite.Sensor.Sensor CategorySensor { get; set; }
    }
}
