/*
 * Draws the lube alarm status history of a LubeSense point as one chart series. When a point is
 * selected, its ultrasound readings are fetched oldest first. Only readings whose lube alarm
 * status is set and shown on graphs are kept. Each kept reading becomes a point whose X is its
 * date and whose Y is the numeric alarm level. An annotation on the same spot carries the status
 * name in the status colour. Non-LubeSense points are ignored, and errors are logged instead of
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using UltraWave_Suite.Lube;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.LubeStatusTrendPanel
{
    /// <summary>
    /// The status trend tile of a LubeSense point: the lube alarm level of each reading whose
    /// status is shown on graphs, in date order, marked with the status name in its colour.
    /// </summary>
    public partial class LubeStatusTrendPanel : UserControl
    {
        private Pesgo pesgo1;

        /// <summary>
        /// The delegate is taken by ref so the += subscription lands on the caller's delegate
        /// variable, not on a copy.
        /// </summary>
        public LubeStatusTrendPanel(ref StaticMeasurementSelectedDelegate StaticMeasurementSelected, MatrixPanel.MatrixPanel MatrixPanel)
        {
            this.BackColor = System.Drawing.Color.White;
            pesgo1 = StaticTrendPanel.TrendChart.CreateChart(this);
            StaticMeasurementSelected += new StaticMeasurementSelectedDelegate(LoadStaticMeasurement);
        }

        private void LoadStaticMeasurement(MeasurementNode StaticMeasurementNode)
        {
            try
            {
                // Other points leave the chart showing the previous LubeSense point.
                if (!StaticMeasurementNode.IsLubeSenseStatic)
                    return;
                // The order clause goes to the query, so readings come oldest first; the X values
                // and the annotation indexes follow that order.
                List<BasicMeasurement> readings = new MeasurementBusinessLogic(Convert.ToInt32(StaticMeasurementNode.NodeID)).RetrieveUltrasoundBasicMeasurements("order by mes_datetime");
                // Only readings with a status pass this filter, which is why LubeAlarmStatus.Value
                // below cannot fail on a missing value.
                readings = readings.FindAll(r => r.LubeAlarmStatus.HasValue && LubeAlarmBusinessLogic.IsLubeAlarmLevelsForGraph((LubeAlarmBusinessLogic.LubeAlarmStatus)r.LubeAlarmStatus.Value));
                // Reset clears the previous point's data and annotations before the chart is sized
                // again.
                pesgo1.PeFunction.Reset();
                pesgo1.PeData.Subsets = 1;
                // Sized before X and Y are written; with no readings left the loop is skipped and
                // the chart is drawn empty.
                pesgo1.PeData.Points = readings.Count;
                for (int p = 0; p < readings.Count; p++)
                {
                    LubeAlarmBusinessLogic.LubeAlarmStatus status = (LubeAlarmBusinessLogic.LubeAlarmStatus)readings[p].LubeAlarmStatus.Value;
                    // OLE Automation dates are days as a double, with the time of day as the
                    // fraction; for example 06:00 adds 0.25.
                    pesgo1.PeData.X[0, p] = readings[p].MeasuredDateTime.ToOADate();
                    pesgo1.PeData.Y[0, p] = (int)LubeAlarmBusinessLogic.GetLubeAlarmLevels(status);
                    // Annotation p is placed on data point p, so each status name sits on its own
                    // marker.
                    pesgo1.PeAnnotation.Graph.X[p] = pesgo1.PeData.X[0, p];
                    pesgo1.PeAnnotation.Graph.Y[p] = pesgo1.PeData.Y[0, p];
                    pesgo1.PeAnnotation.Graph.Text[p] = LubeAlarmBusinessLogic.GetLubeAlarmLevelName(status);
                    pesgo1.PeAnnotation.Graph.Color[p] = LubeAlarmBusinessLogic.GetLubeAlarmColor(status);
                }
                pesgo1.PeAnnotation.Graph.Show = true;
                // Rebuilds the image from the data set above; without it the old chart would stay
                // on screen.
                pesgo1.PeFunction.ReinitializeResetImage();
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("LubeStatusTrendPanel.LoadStaticMeasurement: " + ex, Log.Level.Error);
            }
        }
    }
}
