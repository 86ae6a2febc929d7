using System;
using System.Collections.Generic;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.LiveTileView;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite
{
    /// <summary>
    /// The dashboard of a measurement point (LiveTileViewForm): its readings matrix and trends, or
    /// the time-domain or FFT graph of one of its dynamic readings.
    /// </summary>
    public partial class MainForm
    {
        private LiveTileViewForm m_LiveTileViewForm;

        /// <summary>
        /// The dashboard open; null when none is.
        /// </summary>
        public LiveTileViewForm LiveTileViewForm
        {
            get { return m_LiveTileViewForm; }
        }

        /// <summary>
        /// Opens the point's dashboard; for a graph, on the point's newest dynamic reading.
        /// </summary>
        public void LoadGraph(int CategoryID, DomainGraphBusinessLogic.DomainGraphs Graph, frmDynamicTrending.SpecialFFTFunction Function)
        {
            LoadGraph(CategoryID, null, Graph, Function);
        }

        /// <summary>
        /// Opens the point's dashboard (replacing the one open): the readings matrix and trends, or
        /// with TimeDomain or FreqDomain the graph of the reading's wave file in full view.
        /// </summary>
        public void LoadGraph(int CategoryID, int? MeasurementID, DomainGraphBusinessLogic.DomainGraphs Graph, frmDynamicTrending.SpecialFFTFunction Function)
        {
            try
            {
                MeasurementBusinessLogic.RefershMeasurementViews(CategoryID);
                MeasurementBusinessLogic.RefreshAlarmLevel(CategoryID);
                MeasurementNode category = NodeBusinessLogic.RetrieveAlarmCategory(CategoryID);
                List<MeasurementNode> categories = new List<MeasurementNode> { category };
                List<MatrixLine> lines = ReadingsMatrixBusinessLogic.GetMatrixLinesWithAlarmLevels(categories);

                if (m_LiveTileViewForm != null)
                    m_LiveTileViewForm.Close();
                m_LiveTileViewForm = new LiveTileViewForm(lines, categories, utMainTree, this, Graph != DomainGraphBusinessLogic.DomainGraphs.None);
                m_LiveTileViewForm.Show(this);

                if (Graph == DomainGraphBusinessLogic.DomainGraphs.None)
                {
                    m_LiveTileViewForm.LoadDynamic(1);
                    return;
                }
                MeasurementBusinessLogic measurements = new MeasurementBusinessLogic(CategoryID);
                WaveFile waveFile = MeasurementID.HasValue ? measurements.RetrieveMeasurementWaveFile(MeasurementID.Value, false) : measurements.RetrieveLastMeasurementWaveFile();
                if (waveFile == null)
                    return;
                m_LiveTileViewForm.LoadDynamic(CategoryID, Convert.ToInt32(waveFile.MeasurementID), 1);
                if (Graph == DomainGraphBusinessLogic.DomainGraphs.TimeDomain)
                    m_LiveTileViewForm.SwitchFromFrequencyDomainToTimeDomain();
                else if (Function == frmDynamicTrending.SpecialFFTFunction.VibrationVelocity)
                    m_LiveTileViewForm.SwitchFromTimeDomainToFrequencyDomainVibVelo();
                else
                    m_LiveTileViewForm.SwitchFromTimeDomainToFrequencyDomainUS();
            }
            catch (Exception ex)
            {
                DisplayException(ex, "LoadGraph(int CategoryID, int? MeasurementID, DomainGraphs Graph, SpecialFFTFunction Function)");
            }
        }

        /// <summary>
        /// The dashboard closed.
        /// </summary>
        public void LiveTileViewFormClear()
        {
            m_LiveTileViewForm = null;
        }
    }
}
