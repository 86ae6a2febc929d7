using System;
using System.Data;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// The nodes an import of readings creates: branch nodes and measurement points below the
    /// database shown.
    /// </summary>
    public partial class NodeBusinessLogic
    {
        /// <summary>
        /// The node that takes imported readings that have no place in the tree yet: the root of
        /// the database shown; null when none is loaded.
        /// </summary>
        public Nullable<int> RetrieveRescueNodeID()
        {
            if (!BLShared.CurrentDatabaseID.HasValue)
                return null;
            object id = _DataAccess.RetrieveNodeID(BLShared.CurrentDatabaseID.Value);
            return id == null ? (int?)null : Convert.ToInt32(id);
        }

        /// <summary>
        /// Adds a branch node, last of its parent's children, and gives its id. NodeName170 is the
        /// name the IXVILIO handheld knows it by.
        /// </summary>
        public Nullable<int> SaveTreeNodeAndRetrieveID(int ParentID, string NodeName, string NodeName170, IDbTransaction Trans)
        {
            return _DataAccess.InsertNode(ParentID, NodeName, NodeName170, NodeTypes.Node);
        }

        /// <summary>
        /// Adds a measurement point of the sensor with the SoftID below the parent and gives it.
        /// </summary>
        public MeasurementNode SaveCategoryAndRetrieve(string CategoryName, int ParentID, string SoftID, IDbTransaction Trans)
        {
            Nullable<int> nodeID = _DataAccess.InsertNode(ParentID, CategoryName, string.Empty, NodeTypes.Category);
            if (nodeID == null)
                return null;
            MeasurementNode category = new MeasurementNode();
            category.NodeID = nodeID;
            category.NodeName = CategoryName;
            category.ParentID = ParentID;
            category.CategoryDetail = new CategoryDetail();
            category.CategoryDetail.CategoryID = nodeID;
            category.CategoryDetail.CategorySensor = new SensorBusinessLogic().RetrieveSensor(SoftID);
            category.CategoryDetail.DetailID = _DataAccess.InsertCategoryDetail(nodeID.Value, SoftID);
            return category;
        }
    }
}
