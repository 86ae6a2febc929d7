/*
 * Computes a windowed amplitude spectrum and shows it in the chart control, where the user can
 * mark it up with peaks, markers, cursors and comments. Make_Window_Wave fills fWindow from the
 * configured window type, and Make_CPG_and_ENBW_Coef derives its gain corrections from that same
 * array, so the window has to be built first. FftC2C turns the samples into half-spectrum
 * magnitudes. The spectrum on display lives in MyXData, MyYData and
 * m_highestPeaksInAllSamplesArray, which the markers, cursors, comments and overlay all read.
 * Markers and cursors share the chart's line annotations through their first-index fields, and
 * comments take graph-annotation slots starting at m_vertLinesCounter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.FFT;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.SystemConfig;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    /// <summary>
    /// The spectrum's computation (window, coherent gain, FFT), its highest peaks, the peak
    /// comments, the switches between the views and the export of the wave file.
    /// </summary>
    public partial class FrequencyDomainPanel
    {
        #region Window functions and FFT

        /// <summary>
        /// The window types of the default settings (WindowFuntionType).
        /// </summary>
        public enum WindowTypes
        {
            /// <summary>
            /// These numbers are the stored setting's values: Make_Window_Wave casts the setting's
            /// integer straight to this enum, so renumbering a member changes which window a saved
            /// setting picks.
            /// </summary>
            Rectangular = 0,
            Hanning = 1,
            Hamming = 2,
            Blackman = 3,
            FlatTop = 4
        }

        /// <summary>
        /// Fills fWindow with the coefficients of the window of the default settings.
        /// </summary>
        private void Make_Window_Wave(int Length)
        {
            // The setting is read only when the field is empty and is then cached in sWindowType,
            // so later calls reuse it. If the setting is still empty, the window is rectangular.
            // Convert.ToInt32 throws FormatException on a non-numeric value. An integer outside
            // 0–4 is not rejected by the cast and falls to the default case, which gives a
            // rectangular window.
            if (sWindowType == string.Empty)
                sWindowType = new SysConfigBusinessLogic().RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            WindowTypes window = sWindowType == string.Empty ? WindowTypes.Rectangular : (WindowTypes)Convert.ToInt32(sWindowType);
            // Precondition: fWindow must already hold at least Length elements, because only the
            // first Length entries are written here.
            for (int k = 0; k < Length; k++)
            {
                // Dividing by Length rather than Length - 1 gives the periodic form, with a
                // running from 0 up to just under 2π. For example, a Hanning window with Length 4
                // gives 0, 0.5, 1, 0.5.
                double a = 2 * Math.PI * k / Length;
                switch (window)
                {
                    // Hanning, Hamming and Blackman are the usual cosine-sum windows. The flat-top
                    // line is a five-term cosine sum.
                    case WindowTypes.Hanning: fWindow[k] = 0.5 - 0.5 * Math.Cos(a); break;
                    case WindowTypes.Hamming: fWindow[k] = 0.54 - 0.46 * Math.Cos(a); break;
                    case WindowTypes.Blackman: fWindow[k] = 0.42 - 0.5 * Math.Cos(a) + 0.08 * Math.Cos(2 * a); break;
                    case WindowTypes.FlatTop: fWindow[k] = 0.21557895 - 0.41663158 * Math.Cos(a) + 0.277263158 * Math.Cos(2 * a) - 0.083578947 * Math.Cos(3 * a) + 0.006947368 * Math.Cos(4 * a); break;
                    default: fWindow[k] = 1; break;
                }
            }
        }

        /// <summary>
        /// The coherent power gain correction (the inverse of the window's mean, so that a sine's
        /// peak keeps its amplitude whatever the window) and the equivalent noise bandwidth.
        /// </summary>
        private void Make_CPG_and_ENBW_Coef()
        {
            double sum = 0, sumSquares = 0;
            foreach (double w in fWindow)
            {
                sum += w;
                sumSquares += w * w;
            }
            // Worked values: a rectangular window gives sum = N, so both coefficients are 1. A
            // Hanning window of length N has sum ≈ N/2 and sumSquares ≈ 3N/8, which gives a CPG
            // coefficient of about 2 and an ENBW of about 1.5. An empty window or a zero sum falls
            // back to 1.
            m_cpgCoef = fWindow.Length == 0 || sum == 0 ? 1 : fWindow.Length / sum;
            m_enbwCoef = sum == 0 ? 1 : fWindow.Length * sumSquares / (sum * sum);
        }

        /// <summary>
        /// The amplitudes of the positive half-spectrum of the samples (zero-padded to a power of
        /// two): bin k of N/2 is at k * sample rate / N, its value 2|X(k)|/n for the n samples given
        /// (|X(0)|/n for the mean). Forward false gives the inverse transform's amplitudes.
        /// </summary>
        public static double[] FftC2C(double[] Samples, bool Forward)
        {
            // n is the smallest power of two not below the sample count. For example, 1000 samples
            // give n = 1024, and the samples are copied into re with the rest left at zero. An
            // empty array or a single sample gives n = 1 and an empty result.
            int n = 1;
            while (n < Samples.Length) n <<= 1;
            double[] re = new double[n], im = new double[n];
            Array.Copy(Samples, re, Samples.Length);
            // This is the bit-reversal permutation: j counts in mirrored bit order, and each pair
            // is swapped once (only when i < j). With n = 8, i = 1 gives j = 4 and i = 3 gives j =
            // 6, so 1↔4 and 3↔6 swap, while i = 2 gives j = 2 and stays put.
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            // Iterative radix-2 butterflies over blocks of size len = 2, 4, … n. The angle's sign
            // selects the forward (−) or inverse (+) twiddle factor. Each block's lower half gets
            // u + w·v and its upper half gets u − w·v, done in place.
            for (int len = 2; len <= n; len <<= 1)
            {
                double angle = (Forward ? -2 : 2) * Math.PI / len;
                for (int i = 0; i < n; i += len)
                    for (int k = 0; k < len / 2; k++)
                    {
                        double wr = Math.Cos(angle * k), wi = Math.Sin(angle * k);
                        double ur = re[i + k], ui = im[i + k];
                        double vr = re[i + k + len / 2] * wr - im[i + k + len / 2] * wi;
                        double vi = re[i + k + len / 2] * wi + im[i + k + len / 2] * wr;
                        re[i + k] = ur + vr; im[i + k] = ui + vi;
                        re[i + k + len / 2] = ur - vr; im[i + k + len / 2] = ui - vi;
                    }
            }
            // Only bins 0 to n/2 − 1 are returned. The division uses the real sample count rather
            // than n, so zero padding does not lower the amplitudes, and Math.Max keeps an empty
            // input from dividing by zero. Example: a sine of amplitude A that lands exactly on a
            // bin gives |X| ≈ A·count/2, so 2|X|/count ≈ A.
            double[] magnitudes = new double[n / 2];
            for (int k = 0; k < n / 2; k++)
                magnitudes[k] = Math.Sqrt(re[k] * re[k] + im[k] * im[k]) * (k == 0 ? 1 : 2) / Math.Max(1, Samples.Length);
            return magnitudes;
        }

        #endregion

        #region Highest peaks

        /// <summary>
        /// The highest peaks (frequency and value) in their labels, in the order of the array.
        /// </summary>
        private void ShowHighestPeakValues()
        {
            Control[] xLabels = { label_highPeak1_valueX, label_highPeak2_valueX, label_highPeak3_valueX, label_highPeak4_valueX, label_highPeak5_valueX, label_highPeak6_valueX, label_highPeak7_valueX, label_highPeak8_valueX, label_highPeak9_valueX, label_highPeak10_valueX };
            Control[] yLabels = { label_highPeak1_valueY, label_highPeak2_valueY, label_highPeak3_valueY, label_highPeak4_valueY, label_highPeak5_valueY, label_highPeak6_valueY, label_highPeak7_valueY, label_highPeak8_valueY, label_highPeak9_valueY, label_highPeak10_valueY };
            // The label arrays are built before the thread check. A call from another thread is
            // re-run on the UI thread through Invoke, but only once the handle exists; before
            // that, the labels are set on the calling thread.
            if (InvokeRequired && IsHandleCreated)
            {
                Invoke(new MethodInvoker(ShowHighestPeakValues));
                return;
            }
            // Fills as many label pairs as there are peaks, up to ten. Labels beyond the peak
            // count keep whatever text they had before.
            for (int i = 0; i < xLabels.Length && i < m_highestPeaksInAllSamplesArray.Length; i++)
            {
                xLabels[i].Text = m_highestPeaksInAllSamplesArray[i].X.ToString("0.##");
                yLabels[i].Text = m_highestPeaksInAllSamplesArray[i].Y.ToString("0.###");
            }
        }

        /// <summary>
        /// The peak's number above it on the chart, as the graph annotation of the given index.
        /// </summary>
        private void DrawHighPeakAnnotation(string Text, float X, float Y, int Index)
        {
            // Index selects a graph-annotation slot. Peak numbers are drawn in DarkRed, which
            // keeps them apart from the black comment text that DrawPointComment writes.
            pesgo1.PeAnnotation.Graph.X[Index] = X;
            pesgo1.PeAnnotation.Graph.Y[Index] = Y;
            pesgo1.PeAnnotation.Graph.Text[Index] = Text;
            pesgo1.PeAnnotation.Graph.Color[Index] = Color.DarkRed;
        }

        /// <summary>
        /// The highest peaks of the spectrum shown, highest first (or by frequency).
        /// </summary>
        public PointF[] HighestPeaks
        {
            // Returns the field's array itself, so a caller sees later changes and anything the
            // caller writes changes the markers and cursors that read it.
            get { return m_highestPeaksInAllSamplesArray; }
        }

        /// <summary>
        /// The spectrum shown: frequencies and values.
        /// </summary>
        public List<float> SpectrumX
        {
            get { return MyXData; }
        }

        public List<float> SpectrumY
        {
            get { return MyYData; }
        }

        #endregion

        #region Peak comments

        /// <summary>
        /// Holds the comments shown on the chart. LoadSavedPointComments replaces the whole list,
        /// and removing all comments clears it.
        /// </summary>
        private List<PeakComment> m_peakComments = new List<PeakComment>();

        public List<PeakComment> PeakComments
        {
            get { return m_peakComments; }
        }

        /// <summary>
        /// Comments a point of the spectrum; it is drawn after the peaks' annotations and kept until
        /// saved (tsSavePointComments).
        /// </summary>
        public void AddPointComment(double PeakX, double PeakY, string Comment)
        {
            // The comment text is first placed on the commented point itself. The spectrum type is
            // stored as an integer, so loading and saving only handle the comments of the current
            // acceleration or velocity view.
            PeakComment peakComment = new PeakComment();
            peakComment.PeakXCordinate = PeakX;
            peakComment.PeakYCordinate = PeakY;
            peakComment.CommentXCordinate = PeakX;
            peakComment.CommentYCordinate = PeakY;
            peakComment.CommentText = Comment;
            peakComment.SpecialFFTFunction = (int)m_SpecialFFTFunction;
            m_peakComments.Add(peakComment);
            DrawPointComment(peakComment);
        }

        private void DrawPointComment(PeakComment Comment)
        {
            // Comments take consecutive graph-annotation slots after the first m_vertLinesCounter
            // slots. Each call uses the next free slot and then advances m_commentCounter. Both
            // coordinates are read through .Value, so a comment needs them set.
            int index = m_vertLinesCounter + m_commentCounter;
            pesgo1.PeAnnotation.Graph.X[index] = Comment.CommentXCordinate.Value;
            pesgo1.PeAnnotation.Graph.Y[index] = Comment.CommentYCordinate.Value;
            pesgo1.PeAnnotation.Graph.Text[index] = Comment.CommentText;
            pesgo1.PeAnnotation.Graph.Color[index] = Color.Black;
            m_commentCounter++;
        }

        /// <summary>
        /// The comments saved on the measurement's wave file for this spectrum (acceleration or
        /// velocity), drawn again.
        /// </summary>
        private void LoadSavedPointComments(SensorBusinessLogic.SensorGroups SensorGroup)
        {
            // The list is replaced before the wave file is looked up, so a measurement without a
            // wave file ends with no comments. m_commentCounter is not reset here, so loaded
            // comments are drawn after any slots already in use.
            m_peakComments = new List<PeakComment>();
            WaveFile waveFile = new MeasurementBusinessLogic(m_dynamicMeasurementNode).RetrieveMeasurementWaveFile(m_measurementId, false);
            if (waveFile == null)
                return;
            // Only the comments stored under the current m_SpecialFFTFunction for this wave file
            // are returned and drawn.
            foreach (PeakComment comment in new DomainGraphBusinessLogic().RetrievePeakComments(waveFile.WaveFileID.Value, (int)m_SpecialFFTFunction))
            {
                m_peakComments.Add(comment);
                DrawPointComment(comment);
            }
        }

        /// <summary>
        /// Replaces the saved comments of the wave file for this spectrum with those shown.
        /// </summary>
        public void SavePointComments()
        {
            // When the measurement has no wave file, nothing is saved and the shown comments stay
            // unsaved.
            WaveFile waveFile = new MeasurementBusinessLogic(m_dynamicMeasurementNode).RetrieveMeasurementWaveFile(m_measurementId, false);
            if (waveFile != null)
                new DomainGraphBusinessLogic().SavePeakComments(waveFile.WaveFileID.Value, (int)m_SpecialFFTFunction, m_peakComments);
        }

        #endregion

        #region Views

        /// <summary>
        /// The tile: the chart alone.
        /// </summary>
        public void ShowAsWidget()
        {
            m_isShowedAsWidget = true;
            SetFullControlsVisible(false);
        }

        /// <summary>
        /// The full view: the chart with the toolstrip, the indicators, peaks and cursors.
        /// </summary>
        public void ShowAsFull()
        {
            m_isShowedAsWidget = false;
            SetFullControlsVisible(true);
        }

        /// <summary>
        /// Only ToolStrips that are direct children of the panel are switched. Column 1 of
        /// tableLayoutPanel1 is set to width 240 in the full view and collapsed to 0 in the tile
        /// view.
        /// </summary>
        private void SetFullControlsVisible(bool Visible)
        {
            foreach (Control control in Controls)
                if (control is ToolStrip)
                    control.Visible = Visible;
            flowLayoutPanel1.Visible = Visible;
            tableLayoutPanel1.ColumnStyles[1].Width = Visible ? 240 : 0;
        }

        /// <summary>
        /// The shown reading's own indicators by its sensor group, as the time-domain panel shows
        /// them: labels and units for ultrasound or vibration, values of the extended groups.
        /// </summary>
        private void ShowIndicatorValues()
        {
            Control[] labels = { ultraLabel_indicator1_label, ultraLabel_indicator2_label, ultraLabel_indicator3_label, ultraLabel_indicator4_label };
            Control[] values = { ultraLabel_indicator1_value, ultraLabel_indicator2_value, ultraLabel_indicator3_value, ultraLabel_indicator4_value };
            Control[] units = { ultraLabel_indicator1_unit, ultraLabel_indicator2_unit, ultraLabel_indicator3_unit, ultraLabel_indicator4_unit };
            // Ultrasound uses the ultrasound unit for the first three indicators and none for the
            // fourth (crest factor). Vibration shows acceleration, acceleration, no unit (crest
            // factor) and velocity.
            bool ultraSonic = m_dynamicMeasurementNode.IsUltraSonic;
            string usUnit = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
            string[] unitTexts = ultraSonic ? new[] { usUnit, usUnit, usUnit, string.Empty }
                : new[] { SensorBusinessLogic.AccelerationMeasureUnit(), SensorBusinessLogic.AccelerationMeasureUnit(), string.Empty, SensorBusinessLogic.VelocityMeasureUnit() };
            MeasurementBase measurement = new MeasurementBusinessLogic(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType).RetrieveMeasurement(m_measurementId);
            // A measurement of any other type leaves all four entries null, so the values are
            // shown empty while labels and units are still set.
            double?[] indicators = new double?[4];
            if (measurement is ExtendedMeasurement)
            {
                ExtendedMeasurement us = (ExtendedMeasurement)measurement;
                indicators = new[] { us.MeasuredPrimeValue, us.MeasuredPeakValue, us.RealPeakValue, us.CrestFactor };
            }
            else if (measurement is AcceleroDynamicMeasurement)
            {
                AcceleroDynamicMeasurement vib = (AcceleroDynamicMeasurement)measurement;
                // The two acceleration values and the speed go through the unit conversions, while
                // the crest factor, being a ratio, is shown unconverted.
                indicators = new double?[] { MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(vib.MeasuredPrimeValue), false), MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(vib.RealPeakValue), false),
                    vib.CrestFactor, MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(vib.Speed), false) };
            }
            for (int i = 0; i < 4; i++)
            {
                // The resource keys are built as US_indicator1 to US_indicator4 or Vib_indicator1
                // to Vib_indicator4.
                labels[i].Text = _ResManager.GetString((ultraSonic ? "US_indicator" : "Vib_indicator") + (i + 1), BLShared.CurrentUICulture);
                values[i].Text = indicators[i].HasValue ? indicators[i].Value.ToString("0.##") : string.Empty;
                units[i].Text = unitTexts[i];
            }
        }

        /// <summary>
        /// Asks the chart thread to stop and waits for it (the form closes or another load starts).
        /// </summary>
        public void StopThread_CreateChart()
        {
            // Stop sequence: signal stopThread_CreateChart, wait up to two seconds for the thread
            // to end, abort it if it has not, then set thread_CreateChart_Stopped. When no thread
            // is running, neither event is touched.
            if (m_CreateChartThread != null && m_CreateChartThread.IsAlive)
            {
                stopThread_CreateChart.Set();
                if (!m_CreateChartThread.Join(2000))
                    m_CreateChartThread.Abort();
                thread_CreateChart_Stopped.Set();
            }
        }

        /// <summary>
        /// The spectrum of the dashboard's wave file as acceleration.
        /// </summary>
        public void LoadFrequencyDomainVibAcceleration()
        {
            LoadSpecial(SpecialFFTFunction.VibrationAcceleration);
        }

        /// <summary>
        /// The spectrum of the dashboard's wave file integrated to velocity.
        /// </summary>
        public void LoadFrequencyDomainVibVelocity()
        {
            LoadSpecial(SpecialFFTFunction.VibrationVelocity);
        }

        private void LoadSpecial(SpecialFFTFunction Function)
        {
            // Does nothing when the dashboard has no wave file. The source stream is rewound so
            // that the whole file is copied, and the panel works on its own MemoryStream. The
            // dashboard's measurement node is used when it is set, and the panel's own node
            // otherwise.
            WaveFile waveFile = m_lifeTileViewForm.WaveFile_P;
            if (waveFile == null)
                return;
            waveFile.WaveFileStream.Position = 0;
            MemoryStream copy = new MemoryStream();
            waveFile.WaveFileStream.CopyTo(copy);
            LoadFrequencyDomain(copy, m_lifeTileViewForm.DynamicMeasurementNode ?? m_dynamicMeasurementNode, Convert.ToInt32(waveFile.MeasurementID), Convert.ToInt32(waveFile.NumberOfSamples), Function);
        }

        /// <summary>
        /// The context menu of the chart: the Y limits.
        /// </summary>
        private void AddCustomMenu()
        {
            // The menu is built only once per chart. It is assigned through Invoke when called off
            // the chart's thread.
            if (pesgo1.ContextMenuStrip != null)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(_ResManager.GetString("YAxisValues_txt", BLShared.CurrentUICulture), null, tsYAxisValues_Click);
            if (pesgo1.InvokeRequired)
                pesgo1.Invoke(new MethodInvoker(() => pesgo1.ContextMenuStrip = menu));
            else
                pesgo1.ContextMenuStrip = menu;
        }

        #endregion

        #region Markers and cursors

        /// <summary>
        /// The bin of the spectrum nearest the frequency.
        /// </summary>
        private int NearestBin(double Frequency)
        {
            // Linear scan. The strict < keeps the lower bin on a tie: with X = {0, 10, 20}, a
            // frequency of 14 gives bin 1, and 15 (equally far from 10 and 20) also gives bin 1.
            // An empty list returns 0.
            int nearest = 0;
            for (int i = 1; i < MyXData.Count; i++)
                if (Math.Abs(MyXData[i] - Frequency) < Math.Abs(MyXData[nearest] - Frequency))
                    nearest = i;
            return nearest;
        }

        /// <summary>
        /// A vertical line at the bin's frequency; gives its index among the line annotations.
        /// </summary>
        private int DrawCursorLine(int Index, int Bin, Color LineColor)
        {
            // A negative Index appends a new line at the end. Any other index overwrites that
            // line, which is how a cursor that has already been drawn is moved.
            if (Index < 0)
                Index = pesgo1.PeAnnotation.Line.XAxis.Count;
            pesgo1.PeAnnotation.Line.XAxis[Index] = MyXData[Bin];
            pesgo1.PeAnnotation.Line.XAxisColor[Index] = LineColor;
            return Index;
        }

        /// <summary>
        /// Marker 1, then marker 2, on the bin nearest the frequency (the highest peak when none is
        /// given), with its frequency and value.
        /// </summary>
        public void AddMarker(double? Frequency)
        {
            // Once both markers are shown, further calls do nothing until one of them is removed.
            if (MyXData == null || MyXData.Count == 0 || (m_markerOneShowed && m_markerTwoShowed))
                return;
            // With no frequency given, the marker goes to the peak chosen by m_markerCounter,
            // taken modulo the peak count. The first marker added goes to peak 0 and the second to
            // peak 1. In this case at least one highest peak must exist.
            int bin = NearestBin(Frequency ?? m_highestPeaksInAllSamplesArray[m_markerCounter % m_highestPeaksInAllSamplesArray.Length].X);
            if (!m_markerOneShowed)
            {
                m_marker1Index = DrawCursorLine(m_marker1Index, bin, Color.Green);
                textBox_marker1_valueX.Text = MyXData[bin].ToString("0.##");
                label_marker1_valueY.Text = MyYData[bin].ToString("0.###");
                m_markerOneShowed = true;
            }
            else
            {
                m_marker2Index = DrawCursorLine(m_marker2Index, bin, Color.Green);
                textBox_marker2_valueX.Text = MyXData[bin].ToString("0.##");
                label_marker2_valueY.Text = MyYData[bin].ToString("0.###");
                m_markerTwoShowed = true;
            }
            // Every marker added is appended to m_markersCoord. Removing a single marker does not
            // take its entry out here.
            m_markersCoord.Add(new PointF(MyXData[bin], MyYData[bin]));
            m_markerCounter++;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// The two delta cursors on the bins nearest the frequencies, with the frequency between
        /// them and the RMS of the spectrum between them.
        /// </summary>
        public void SetDeltaCursors(double Frequency1, double Frequency2)
        {
            if (MyXData == null || MyXData.Count == 0)
                return;
            // Both cursors go on their nearest bins. The second line always sits right after the
            // first, at m_deltaOneIndex + 1.
            int bin1 = NearestBin(Frequency1), bin2 = NearestBin(Frequency2);
            m_deltaOneIndex = DrawCursorLine(m_deltaOneIndex, bin1, Color.Blue);
            DrawCursorLine(m_deltaOneIndex + 1, bin2, Color.Blue);
            m_deltaCursorsCoord = new List<PointF> { new PointF(MyXData[bin1], MyYData[bin1]), new PointF(MyXData[bin2], MyYData[bin2]) };
            textBox_delta1_valueX.Text = MyXData[bin1].ToString("0.##");
            textBox_delta2_valueX.Text = MyXData[bin2].ToString("0.##");
            textBox_deltaCursor_deltaF_value.Text = Math.Abs(MyXData[bin2] - MyXData[bin1]).ToString("0.##");
            // This is the square root of the sum of squared bin values from the lower bin to the
            // higher bin, both included. For example, bins with values 3 and 4 give 5.
            double energy = 0;
            for (int i = Math.Min(bin1, bin2); i <= Math.Max(bin1, bin2); i++)
                energy += MyYData[i] * MyYData[i];
            ultraLabel_deltaCursor_RMSdeltaF_value.Text = Math.Sqrt(energy).ToString("0.###");
            m_deltaCursorShowed = true;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Six periodic cursors at whole multiples of the frequency (a fundamental and its
        /// harmonics), each on its nearest bin.
        /// </summary>
        public void SetPeriodicCursors(double Frequency)
        {
            if (MyXData == null || MyXData.Count == 0 || Frequency <= 0)
                return;
            Control[] labels = { textBox_periodicCursor1_valueX, label_periodicCursor2_valueX, label_periodicCursor3_valueX, label_periodicCursor4_valueX, label_periodicCursor5_valueX, label_periodicCursor6_valueX };
            m_periodicCursorsCoord = new List<PointF>();
            // Cursors sit at 1× to 6× the frequency. For example, 50 gives 50, 100, … 300, and any
            // multiple past the end of the spectrum lands on the last bin.
            for (int n = 1; n <= 6; n++)
            {
                int bin = NearestBin(Frequency * n);
                // On the first draw each line is appended, and the first one's index is kept.
                // Later calls overwrite the six consecutive lines that start at
                // m_periodicOneIndex.
                int index = DrawCursorLine(m_periodicOneIndex < 0 ? -1 : m_periodicOneIndex + n - 1, bin, Color.Orange);
                if (n == 1)
                    m_periodicOneIndex = index;
                labels[n - 1].Text = MyXData[bin].ToString("0.##");
                m_periodicCursorsCoord.Add(new PointF(MyXData[bin], MyYData[bin]));
            }
            textBox_periodicCursor_deltaF_value.Text = Frequency.ToString("0.##");
            m_periodicCursorShowed = true;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Removes the markers and cursors and empties their texts; the peaks' labels and the
        /// comments stay on the chart.
        /// </summary>
        private void removeAllCursorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pesgo1.PeAnnotation.Line.XAxis.Clear();
            pesgo1.PeAnnotation.Line.XAxisColor.Clear();
            // Empties every control whose name contains "_value" among the direct children of the
            // three cursor group panels.
            foreach (Control text in new Control[] { ultraExpandableGroupBoxPanel1, ultraExpandableGroupBoxPanel2, ultraExpandableGroupBoxPanel3 }.SelectMany(panel => panel.Controls.Cast<Control>()).Where(control => control.Name.Contains("_value")))
                text.Text = string.Empty;
            // The vertical-line and comment counters are saved and restored around Init, so
            // comments already drawn keep their slots and new ones follow them.
            int vertLinesCounter = m_vertLinesCounter, commentCounter = m_commentCounter;
            this.Init();
            m_vertLinesCounter = vertLinesCounter;
            m_commentCounter = commentCounter;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        private void removeMarker1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_markerOneShowed = false;
            RemoveCursorLines(ref m_marker1Index, 1, textBox_marker1_valueX, label_marker1_valueY);
        }

        private void removeMarker2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_markerTwoShowed = false;
            RemoveCursorLines(ref m_marker2Index, 1, textBox_marker2_valueX, label_marker2_valueY);
        }

        private void removeDeltaCursorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_deltaCursorShowed = false;
            RemoveCursorLines(ref m_deltaOneIndex, 2, textBox_delta1_valueX, textBox_delta2_valueX, textBox_deltaCursor_deltaF_value, ultraLabel_deltaCursor_RMSdeltaF_value);
        }

        private void removePeriodicCursorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_periodicCursorShowed = false;
            RemoveCursorLines(ref m_periodicOneIndex, 6, textBox_periodicCursor1_valueX, label_periodicCursor2_valueX, label_periodicCursor3_valueX, label_periodicCursor4_valueX,
                label_periodicCursor5_valueX, label_periodicCursor6_valueX, textBox_periodicCursor_deltaF_value);
        }

        /// <summary>
        /// Takes the Count lines from Index off the chart (the lines after them move down) and
        /// empties the cursor's texts; the cursor is drawn anew when added again.
        /// </summary>
        private void RemoveCursorLines(ref int Index, int Count, params Control[] Texts)
        {
            foreach (Control text in Texts)
                text.Text = string.Empty;
            // A cursor that was never drawn (index −1) only has its texts emptied.
            int removed = Index;
            if (removed < 0)
                return;
            // Rebuilds the line annotations without the Count lines that start at removed. For
            // example, with marker 1 at 0, the delta cursors at 1–2 and the periodic cursors at
            // 3–8, removing the delta cursors moves the periodic cursors to 1–6.
            List<int> kept = Enumerable.Range(0, pesgo1.PeAnnotation.Line.XAxis.Count).Where(i => i < removed || i >= removed + Count).ToList();
            double[] x = kept.Select(i => pesgo1.PeAnnotation.Line.XAxis[i]).ToArray();
            Color[] colors = kept.Select(i => pesgo1.PeAnnotation.Line.XAxisColor[i]).ToArray();
            pesgo1.PeAnnotation.Line.XAxis.Clear();
            pesgo1.PeAnnotation.Line.XAxisColor.Clear();
            for (int i = 0; i < x.Length; i++)
            {
                pesgo1.PeAnnotation.Line.XAxis[i] = x[i];
                pesgo1.PeAnnotation.Line.XAxisColor[i] = colors[i];
            }
            // Index is set to −1 before the shifts below, so the removed cursor's own field is not
            // shifted and its next draw appends fresh lines. Only indices above the removed block
            // are lowered by Count.
            Index = -1;
            if (m_marker1Index > removed) m_marker1Index -= Count;
            if (m_marker2Index > removed) m_marker2Index -= Count;
            if (m_deltaOneIndex > removed) m_deltaOneIndex -= Count;
            if (m_periodicOneIndex > removed) m_periodicOneIndex -= Count;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        #endregion

        #region Overlay

        /// <summary>
        /// Subset colours cycle through these four, so a fifth reading reuses the first colour.
        /// </summary>
        private static readonly Color[] OverlayColors = { Color.DodgerBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkViolet };

        /// <summary>
        /// The spectra of the point's readings on one chart, one subset each (labelled with the
        /// reading's date); readings without a valid wave file are left out.
        /// </summary>
        public void LoadOverlay(Node.MeasurementNode DynamicMeasurementNode, List<int> MeasurementIDs, SpecialFFTFunction Function)
        {
            // Each reading is drawn with CreateChart in turn, and its points, its subset label and
            // its m_maxY are collected before the chart is rebuilt with one subset per reading.
            this.Init();
            m_dynamicMeasurementNode = DynamicMeasurementNode;
            MeasurementBusinessLogic handler = new MeasurementBusinessLogic(DynamicMeasurementNode);
            SysConfigBusinessLogic settings = new SysConfigBusinessLogic();
            m_FrequencyUnitType = settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FrequencyUnit);
            m_FrequencyUnitValue = SensorBusinessLogic.FrequencyUnit();
            List<List<float>> xData = new List<List<float>>(), yData = new List<List<float>>();
            List<string> labels = new List<string>();
            double maxY = 0;
            foreach (int measurementID in MeasurementIDs)
            {
                WaveFile waveFile = handler.RetrieveMeasurementWaveFile(measurementID, true);
                if (waveFile == null || !waveFile.IsValid())
                    continue;
                // Sensitivity and the manual flag are set per reading before CreateChart, because
                // they change between readings.
                m_amplification = handler.RetrieveSensitivity(measurementID);
                m_isManual = handler.IsManualMeasurement(measurementID);
                CreateChart(waveFile.WaveFileStream, DynamicMeasurementNode, measurementID, Convert.ToInt32(waveFile.NumberOfSamples),
                    settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.VelocityUnit), settings.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.AccelerationUnit),
                    m_FrequencyUnitType, SensorBusinessLogic.VelocityMeasureUnit(), SensorBusinessLogic.AccelerationMeasureUnit(), Function);
                xData.Add(MyXData);
                yData.Add(MyYData);
                labels.Add(pesgo1.PeString.SubsetLabels[0]);
                maxY = Math.Max(maxY, m_maxY);
            }
            // Every subset has as many points as the longest spectrum, and shorter ones are padded
            // with X = 0 and Y = 0. When no reading is valid, there are zero subsets and zero
            // points.
            pesgo1.PeData.Subsets = xData.Count;
            pesgo1.PeData.Points = xData.Count == 0 ? 0 : xData.Max(x => x.Count);
            for (int subset = 0; subset < xData.Count; subset++)
            {
                pesgo1.PeString.SubsetLabels[subset] = labels[subset];
                pesgo1.PeColor.SubsetColors[subset] = OverlayColors[subset % OverlayColors.Length];
                for (int point = 0; point < pesgo1.PeData.Points; point++)
                {
                    pesgo1.PeData.X[subset, point] = point < xData[subset].Count ? xData[subset][point] : 0;
                    pesgo1.PeData.Y[subset, point] = point < yData[subset].Count ? yData[subset][point] : 0;
                }
            }
            // Leaves 15% headroom above the highest peak among all readings; for example, a
            // maximum of 2.0 gives a Y limit of 2.3.
            pesgo1.PeGrid.Configure.ManualMaxY = maxY * 1.15;
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Overlays the spectrum of another reading of the point, chosen in GraphOptions, in the
        /// dashboard's overlay tab.
        /// </summary>
        private void tsbtn_OverlayFFT_Click(object sender, EventArgs e)
        {
            using (GraphOptions options = new GraphOptions(m_dynamicMeasurementNode, m_measurementId))
            {
                options.ShowDialog();
                if (options.GetCurrentStatus != BLShared.UIStatus.Completted || options.SelectedMeasurementIdList.Count == 0)
                    return;
                // The current reading comes first, so it gets the first subset and colour, and the
                // readings chosen in the dialog follow it.
                List<int> measurementIDs = new List<int> { m_measurementId };
                measurementIDs.AddRange(options.SelectedMeasurementIdList);
                OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel overlay = new OverlayFrequencyDomainPanel.OverlayFrequencyDomainPanel(m_lifeTileViewForm);
                m_lifeTileViewForm.AddOverlayFFTPanel(overlay);
                overlay.LoadOverlay(m_dynamicMeasurementNode, measurementIDs, m_SpecialFFTFunction);
            }
        }

        #endregion

        #region Toolstrip

        private void tsbtn_AddMarker_Click(object sender, EventArgs e)
        {
            AddMarker(null);
        }

        private void tsbtn_AddDeltaCursor_Click(object sender, EventArgs e)
        {
            // The two highest peaks set the delta cursors, so at least two peaks must exist.
            if (MyXData != null && MyXData.Count > 0)
                SetDeltaCursors(m_highestPeaksInAllSamplesArray[0].X, m_highestPeaksInAllSamplesArray[1].X);
        }

        private void tsbtn_AddPeriodicCursor_Click(object sender, EventArgs e)
        {
            // The highest peak is taken as the fundamental for the six periodic cursors.
            SetPeriodicCursors(m_highestPeaksInAllSamplesArray[0].X);
        }

        private void tsbtn_BackToLiveTileView_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.BackToLiveTileView();
        }

        private void tsbtn_TimeDomainFromFreqDomain_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromFrequencyDomainToTimeDomain();
        }

        private void tsbtn_FreqDomainAcceleration_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainVibAcc();
        }

        private void tsbtn_FreqDomainVelocity_Click(object sender, EventArgs e)
        {
            m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainVibVelo();
        }

        private void tsSavePointComments_Click(object sender, EventArgs e)
        {
            SavePointComments();
        }

        /// <summary>
        /// Comments marker 1's point (the highest peak when marker 1 is not shown) with the text
        /// the user types.
        /// </summary>
        private void tsbtn_AddPointComment_Click(object sender, EventArgs e)
        {
            if (MyXData == null || MyXData.Count == 0)
                return;
            // The comment goes on the bin under marker 1's line when marker 1 is shown, and on the
            // highest peak otherwise.
            int bin = NearestBin(m_markerOneShowed ? pesgo1.PeAnnotation.Line.XAxis[m_marker1Index] : m_highestPeaksInAllSamplesArray[0].X);
            using (Form prompt = new Form())
            {
                TextBox comment = new TextBox { Dock = DockStyle.Top };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                prompt.Text = tsbtn_AddPointComment.ToolTipText;
                prompt.ClientSize = new Size(300, comment.Height + ok.Height);
                prompt.Controls.AddRange(new Control[] { comment, ok });
                prompt.AcceptButton = ok;
                // An empty text or a closed prompt adds nothing, but the chart is still redrawn.
                if (prompt.ShowDialog() == DialogResult.OK && comment.Text != string.Empty)
                    AddPointComment(MyXData[bin], MyYData[bin], comment.Text);
            }
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Takes the comments off the chart; saving then removes the saved ones too.
        /// </summary>
        private void removeAllPointCommentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the comment slots after the first m_vertLinesCounter slots are blanked, so the
            // peak annotations stay.
            for (int i = 0; i < m_commentCounter; i++)
                pesgo1.PeAnnotation.Graph.Text[m_vertLinesCounter + i] = string.Empty;
            m_commentCounter = 0;
            m_peakComments.Clear();
            pesgo1.PeFunction.ReinitializeResetImage();
        }

        /// <summary>
        /// Writes the dashboard's wave file, as it is, to the file the user picks.
        /// </summary>
        private void tsbtn_ExportWav_Click(object sender, EventArgs e)
        {
            WaveFile waveFile = m_lifeTileViewForm.WaveFile_P;
            if (waveFile == null)
                return;
            saveFileDialog1.Filter = "Wave files (*.wav)|*.wav";
            saveFileDialog1.FileName = waveFile.WaveFileName;
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                ExportWaveFile(saveFileDialog1.FileName);
        }

        public void ExportWaveFile(string FileName)
        {
            // Precondition: the dashboard must hold a wave file. The stream is rewound before
            // copying and again afterwards, so later readers start at the beginning. File.Create
            // overwrites an existing file.
            Stream stream = m_lifeTileViewForm.WaveFile_P.WaveFileStream;
            stream.Position = 0;
            using (FileStream file = File.Create(FileName))
                stream.CopyTo(file);
            stream.Position = 0;
        }

        /// <summary>
        /// The Y limits of the spectrum from frmYValues.
        /// </summary>
        private void tsYAxisValues_Click(object sender, EventArgs e)
        {
            // The form opens with the chart's current Y limits. Nothing changes unless it reports
            // bChanged.
            using (frmYValues form = new frmYValues(DynamicMode.Spectrum))
            {
                form.MinValue = pesgo1.PeGrid.Configure.ManualMinY;
                form.MaxValue = pesgo1.PeGrid.Configure.ManualMaxY;
                form.ShowDialog();
                if (!form.bChanged)
                    return;
                // Manual Min/Max scaling must be switched on for the chart to use the new limits.
                pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                pesgo1.PeGrid.Configure.ManualMinY = form.MinValue;
                pesgo1.PeGrid.Configure.ManualMaxY = form.MaxValue;
                pesgo1.PeFunction.ReinitializeResetImage();
                pesgo1.Invalidate();
            }
        }

        #endregion
    }
}
