using System;
using System.Windows.Forms;
using Gigasoft.ProEssentials;
using UltraWave_Suite.Alarm;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    /// <summary>
    /// The static trend tile: the curve of one indicator of the dashboard's point, with its
    /// alarm lines and events. It loads when the dashboard chooses its static point, and shows
    /// another indicator when a value of the readings matrix is clicked.
    /// </summary>
    public partial class StaticTrendPanel : UserControl
    {
        private Pesgo pesgo1;
        private StaticTrendBusinessLogic m_BusinessLogic;

        public StaticTrendPanel(ref StaticMeasurementSelectedDelegate StaticMeasurementSelected, MatrixPanel.MatrixPanel MatrixPanel)
        {
            this.BackColor = System.Drawing.Color.White;
            pesgo1 = TrendChart.CreateChart(this);
            StaticMeasurementSelected += new StaticMeasurementSelectedDelegate(LoadStaticMeasurement);
            MatrixPanel.m_RefreshStaticTrendCurves = new RefreshStaticTrendCurvesDelegate(RefreshCurves);
        }

        /// <summary>
        /// The trend shown; null until a point is loaded.
        /// </summary>
        public StaticTrendBusinessLogic BusinessLogic
        {
            get { return m_BusinessLogic; }
        }

        /// <summary>
        /// Shows the first indicator of the point's sensor.
        /// </summary>
        private void LoadStaticMeasurement(MeasurementNode StaticMeasurementNode)
        {
            m_BusinessLogic = new StaticTrendBusinessLogic(StaticMeasurementNode);
            RefreshCurves(null);
        }

        private void RefreshCurves(AlarmBusinessLogic.FieldsOnTrigger Indicator)
        {
            RefreshCurves((AlarmBusinessLogic.FieldsOnTrigger?)Indicator);
        }

        private void RefreshCurves(AlarmBusinessLogic.FieldsOnTrigger? Indicator)
        {
            try
            {
                if (m_BusinessLogic == null)
                    return;
                m_BusinessLogic.LoadGraph(true, Indicator);
                TrendChart.Draw(pesgo1, m_BusinessLogic.CurveList, m_BusinessLogic.HorizontalLineList, m_BusinessLogic.EventList);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("StaticTrendPanel.RefreshCurves: " + ex, Log.Level.Error);
            }
        }
    }
}
