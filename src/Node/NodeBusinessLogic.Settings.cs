using System.Collections.Generic;
using UltraWave_Suite.Views.Node;

namespace UltraWave_Suite.Node
{
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The databases as the database lists show them, in their order.
        /// </summary>
        public List<DatabaseView> RetrieveDatabaseViews()
        {
            List<DatabaseView> views = new List<DatabaseView>();
            foreach (DatabaseNode database in RetrieveDatabases())
                views.Add(new DatabaseView { DatabaseID = database.NodeID.Value, DatabaseName = database.NodeName });
            return views;
        }
    }
}
