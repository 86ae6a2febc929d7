using System.Collections.Generic;
using UltraWave_Suite.Views.Node;

namespace UltraWave_Suite.Node
{
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The databases of the tree, in their order, for the database lists.
        /// </summary>
        public List<DatabaseView> RetrieveDatabaseViews()
        {
            return RetrieveDatabases().ConvertAll(database => new DatabaseView { DatabaseID = database.NodeID.Value, DatabaseName = database.NodeName });
        }
    }
}
