/*
 * Fills the main window for the current database and keeps its measurement grid in step with the
 * main tree. The constructor fills the main tree, both survey trees and the "add to list" menu.
 * Selecting a tree node then refills the grid. Tree nodes are keyed by their node id as text, and
 * LoadMeasurements parses that key back to look the node up in NodeBusinessLogic.TreeNodes, so the
 * tree keys and that dictionary must agree. The grid gets one of two DataTable shapes, and the
 * table name picks its band. Errors caught here go through DisplayException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.MeasurementParameter;
using UltraWave_Suite.Node;
using UltraWave_Suite.Views.TreeView;

namespace UltraWave_Suite
{
    /// <summary>
    /// The main window: the tree of the database shown, the measurement grid of the active tree
    /// node and the bottom pane of actions.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Holds the localized message texts, looked up by key together with
        /// BLShared.CurrentUICulture.
        /// </summary>
        private ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.MainFormStrings", Assembly.GetExecutingAssembly());

        public MainForm()
        {
            InitializeComponent();
            this.Load += new System.EventHandler(this.MainForm_Update_Load);
            // Without a current database the main tree stays empty, while FillSurveyList clears
            // the survey trees on its own.
            if (BLShared.CurrentDatabaseID.HasValue)
                DisplayDefaultDatabaseTree(BLShared.CurrentDatabaseID.Value);
            FillSurveyList(utSDT270);
            FillSurveyList(utIXVILIO);
            LoadAndCreate_AddToListMeanu();
        }

        /// <summary>
        /// Fills the main tree with the database's nodes and measurement points, each keyed by its
        /// node id, and makes the database root active.
        /// </summary>
        public void DisplayDefaultDatabaseTree(int DatabaseID)
        {
            try
            {
                // Clearing first lets this run again, for example after a download from the
                // handheld, without duplicating nodes.
                utMainTree.Nodes.Clear();
                foreach (NodeView node in new NodeBusinessLogic().RetrieveTree(DatabaseID))
                {
                    // A node goes under its parent only if the parent was added earlier.
                    // RetrieveTree must therefore list parents first, because a node whose parent
                    // is not yet in the tree lands at the root.
                    UltraTreeNode parent = node.ParentID.HasValue ? utMainTree.GetNodeByKey(node.ParentID.Value.ToString()) : null;
                    if (parent != null)
                        parent.Nodes.Add(node.NodeID.ToString(), node.NodeName);
                    else
                        utMainTree.Nodes.Add(node.NodeID.ToString(), node.NodeName);
                }
                utMainTree.ExpandAll();
                // The root is looked up with the database id as its key, so it must carry that id
                // as its node id.
                utMainTree.ActiveNode = utMainTree.GetNodeByKey(DatabaseID.ToString());
                LoadMeasurements();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "DisplayDefaultDatabaseTree(int DatabaseID)");
            }
        }

        /// <summary>
        /// Fills the measurement grid for the active tree node: a measurement point shows its
        /// readings, newest first; any other node the measurement points below it.
        /// </summary>
        public void LoadMeasurements()
        {
            try
            {
                NodeView node = null;
                // The key is the node id as text; an id missing from TreeNodes leaves node null
                // and empties the grid.
                if (utMainTree.ActiveNode != null)
                    NodeBusinessLogic.TreeNodes.TryGetValue(Convert.ToInt32(utMainTree.ActiveNode.Key), out node);
                if (node == null)
                    ugMeasurementList.DataSource = null;
                else if (node is CategoryView)
                    ugMeasurementList.DataSource = MeasurementTable((CategoryView)node);
                else
                    ugMeasurementList.DataSource = CategoryTable(node);
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadMeasurements()");
            }
        }

        /// <summary>
        /// The readings of the point that the measurement parameters let through, in the band of
        /// their kind ("ExtMeasureViewList" for dynamic ultrasound readings,
        /// "AcceleroDynamicMeasureViewList" for dynamic accelerometer readings), values in the
        /// units of the default settings.
        /// </summary>
        private DataTable MeasurementTable(CategoryView Category)
        {
            // The flags passed to RetrieveMeasurements and the limit applied from the measurement
            // parameters decide which readings appear.
            List<MeasurementBase> measurements = new MesParaBusinessLogic().ApplyMeasurementLimit(new MeasurementBusinessLogic(Category.NodeID).RetrieveMeasurements(true, false, false, false));
            // The table name picks the grid band. An extended accelerometer gets the accelerometer
            // band, any other extended sensor gets the ultrasound band, and a basic sensor gets
            // the plain band.
            DataTable table = new DataTable(Category.CategorySensor.IsExtended
                ? (Category.CategorySensor.SensorGroupType == Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended ? "AcceleroDynamicMeasureViewList" : "ExtMeasureViewList")
                : "MeasureViewList");
            table.Columns.Add("CategoryID", typeof(int));
            table.Columns.Add("MeasurementID", typeof(int));
            table.Columns.Add("Date", typeof(DateTime));
            table.Columns.Add("Reading", typeof(double));
            table.Columns.Add("Unit", typeof(string));
            table.Columns.Add("Velocity", typeof(double));
            foreach (MeasurementBase measurement in measurements)
            {
                // A reading without a prime value becomes DBNull, so its cell shows empty rather
                // than zero.
                object reading = measurement.MeasuredPrimeValue.HasValue ? (object)DisplayValue(Category.CategorySensor, measurement.MeasuredPrimeValue.Value) : DBNull.Value;
                AcceleroStaticMeasurement accelero = measurement as AcceleroStaticMeasurement;
                // Velocity is filled only for an AcceleroStaticMeasurement that has a speed; every
                // other reading gets DBNull.
                object velocity = accelero != null && accelero.Speed.HasValue ? (object)MeasurementBusinessLogic.ConvertVelocityValue(accelero.Speed.Value, false) : DBNull.Value;
                // The values must follow the column order added above.
                table.Rows.Add(Category.NodeID, measurement.MeasurementID, measurement.MeasuredDateTime, reading, DisplayUnit(Category.CategorySensor), velocity);
            }
            return table;
        }

        /// <summary>
        /// Converts the same sensor groups that DisplayUnit gives a configured unit for, so both
        /// switches must list the same groups or a value and its unit disagree.
        /// </summary>
        private static double DisplayValue(Sensor.Sensor CategorySensor, double Value)
        {
            switch (CategorySensor.SensorGroupType)
            {
                case Sensor.SensorBusinessLogic.SensorGroups.Tempreture:
                case Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return MeasurementBusinessLogic.ConvertTemperatureValue(Value, false);
                case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return MeasurementBusinessLogic.ConvertAccelerationValue(Value, false);
                default:
                    return Value;
            }
        }

        private static string DisplayUnit(Sensor.Sensor CategorySensor)
        {
            switch (CategorySensor.SensorGroupType)
            {
                case Sensor.SensorBusinessLogic.SensorGroups.Tempreture:
                case Sensor.SensorBusinessLogic.SensorGroups.Humidity_Temperature:
                    return Sensor.SensorBusinessLogic.TemperatureMeasureUnit();
                case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Basic:
                case Sensor.SensorBusinessLogic.SensorGroups.Accelerometer_Extended:
                    return Sensor.SensorBusinessLogic.AccelerationMeasureUnit();
                default:
                    // SensorGroupID.Value throws when the sensor has no group id;
                    // LoadMeasurements' handler then reports it.
                    return new Sensor.SensorBusinessLogic().RetrieveSensorGroup(CategorySensor.SensorGroupID.Value).SensorGroupUnit;
            }
        }

        /// <summary>
        /// The measurement points below the node, one row each, with the alarm level of each.
        /// </summary>
        private static DataTable CategoryTable(NodeView Node)
        {
            DataTable table = new DataTable("CategoryViewList");
            table.Columns.Add("CategoryID", typeof(int));
            table.Columns.Add("Point", typeof(string));
            table.Columns.Add("Sensor", typeof(string));
            table.Columns.Add("AlarmLevel", typeof(string));
            // Every cached node is scanned on each call, and the rows come out in the dictionary's
            // order.
            foreach (NodeView node in NodeBusinessLogic.TreeNodes.Values)
            {
                CategoryView category = node as CategoryView;
                if (category != null && IsBelow(category, Node))
                    table.Rows.Add(category.NodeID, category.NodeName, category.CategorySensor, NodeBusinessLogic.RetrieveAlarmCategory(category.NodeID).AlarmLevel);
            }
            return table;
        }

        /// <summary>
        /// Walks up through parent ids until Ancestor is met, the top is reached or an id is
        /// missing from TreeNodes. Node itself is never compared, so a point is not below itself.
        /// For example, with point 7 under 3 and 3 under 1, asking about Ancestor 1 checks 3 and
        /// then 1, which returns true. The comparison is by reference, so Ancestor must be the
        /// instance held in TreeNodes.
        /// </summary>
        private static bool IsBelow(NodeView Node, NodeView Ancestor)
        {
            NodeView parent;
            // The loop condition assigns parent before the step reads parent.ParentID.
            for (int? id = Node.ParentID; id.HasValue && NodeBusinessLogic.TreeNodes.TryGetValue(id.Value, out parent); id = parent.ParentID)
                if (parent == Ancestor)
                    return true;
            return false;
        }

        private void utMainTree_AfterSelect(object sender, SelectEventArgs e)
        {
            LoadMeasurements();
        }

        /// <summary>
        /// Logs the error with the method it happened in and shows its message.
        /// </summary>
        public void DisplayException(Exception Ex, string Method)
        {
            // The log gets the whole exception text, while the user sees only its message.
            Log.Instance.LogMsg("MainForm." + Method + ": " + Ex, Log.Level.Error);
            MessageBox.Show(Ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
