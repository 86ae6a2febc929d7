namespace UltraWave_Suite.Views.Node
{
    /// <summary>
    /// A database (root node) as the database lists show it.
    /// </summary>
    public class DatabaseView
    {
        public int DatabaseID { get; set; }
        public string DatabaseName { get; set; }

        public override string ToString()
        {
            return DatabaseName;
        }
    }
}
