/*
 * Shows the base-line trend of a LubeSense point. The constructor builds the chart and hooks
 * LoadStaticMeasurement onto the caller's selection delegate. Each selected LubeSense static point
 * gets a fresh business logic object, whose curves, horizontal lines and events are drawn on that
 * chart. Other points are ignored, and errors while loading are logged instead of thrown.
 */
using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel
{
    /// <summary>
    /// The base-line trend tile of a LubeSense point: its initial and final readings.
    /// </summary>
    public partial class LubeBaseLineTrendPanel : UserControl
    {
        private Pesgo pesgo1;
        private LubeBaseLineTrendBusinessLogic m_BusinessLogic;

        /// <summary>
        /// The delegate is taken by ref so the += below adds the handler to the caller's own
        /// delegate variable; on a by-value copy the subscription would not reach the caller.
        /// </summary>
        public LubeBaseLineTrendPanel(ref StaticMeasurementSelectedDelegate StaticMeasurementSelected, MatrixPanel.MatrixPanel MatrixPanel)
        {
            this.BackColor = System.Drawing.Color.White;
            pesgo1 = TrendChart.CreateChart(this);
            StaticMeasurementSelected += new StaticMeasurementSelectedDelegate(LoadStaticMeasurement);
        }

        public LubeBaseLineTrendBusinessLogic BusinessLogic
        {
            get { return m_BusinessLogic; }
        }

        private void LoadStaticMeasurement(MeasurementNode StaticMeasurementNode)
        {
            try
            {
                // For any other point, the chart and BusinessLogic keep what the last LubeSense
                // point loaded.
                if (!StaticMeasurementNode.IsLubeSenseStatic)
                    return;
                // A new object per selection, so BusinessLogic always describes the point drawn
                // last.
                m_BusinessLogic = new LubeBaseLineTrendBusinessLogic(StaticMeasurementNode);
                m_BusinessLogic.LoadGraph(false, true, null);
                TrendChart.Draw(pesgo1, m_BusinessLogic.CurveList, m_BusinessLogic.HorizontalLineList, m_BusinessLogic.EventList);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("LubeBaseLineTrendPanel.LoadStaticMeasurement: " + ex, Log.Level.Error);
            }
        }
    }
}
