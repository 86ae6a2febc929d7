/*
 * Exercises the time-domain and frequency-domain graph panels through the main window against the
 * test database. SinePoint seeds a point, one reading row and a 16-bit mono WAV of a known sine in
 * the wave folder. Open loads a graph and pumps the message loop until each panel's chart thread
 * has finished. Private controls and handlers are reached by reflection through StartTests.Field,
 * Text and Invoke. Each test then compares the panels' results (scaled samples, FFT peaks,
 * cursors, comments, export, overlay and playback) with values worked out from the sine. Settings
 * rows in tbl_mast_sysconfig are updated in place, so they hold for every later open in the same
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.DomainGraphs;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using Xunit;

namespace UltraWave_Suite.Tests
{
    /// <summary>
    /// Sharing the "Database" xUnit collection keeps these tests from running in parallel with the
    /// other classes that use the same database and UI.
    /// </summary>
    [Collection("Database")]
    public class GraphTests
    {
        /// <summary>
        /// 512 Hz at 8192 Hz is 16 samples per cycle, so 1024 samples hold 64 whole cycles (0.125
        /// s). The FFT bin width is 8192 / 1024 = 8 Hz, which puts the tone exactly on bin 64. An
        /// amplitude of 10000 stays inside the 16-bit range.
        /// </summary>
        private const int SampleRate = 8192, Samples = 1024, Frequency = 512, Amplitude = 10000;

        /// <summary>
        /// A dynamic accelerometer (or ultrasound) point with one reading (sensitivity 20 dB) whose
        /// wave file is a 512 Hz sine of 1024 16-bit samples at 8192 Hz; gives the point and the reading.
        /// </summary>
        internal static int[] SinePoint(string Name, int StoredSamples = Samples, string SoftID = "0x0E01")
        {
            // Each point gets its own machine, named after the point.
            int point = TestDatabase.AddPoint(Name, TrendTests.Machine(Name + " machine"), SoftID);
            // SoftID "0x0E01" writes the accelerometer row and any other soft id writes the
            // ultrasound row, both with sensitivity 20. The arguments bind in order as @p0 point,
            // @p1 date and @p2 soft id.
            int measurement = Convert.ToInt32(TestDatabase.Sql(SoftID == "0x0E01" ? "insert into tbl_tran_measur_acceleroextended (node_id, mes_softid, mes_rms, mes_realpeak, mes_speed, mes_sensivity, mes_datetime) values (@p0, @p2, 0.5, 0.7, 3.1, 20, @p1) returning mes_id;"
                : "insert into tbl_tran_measur_ultraextended (node_id, mes_softid, mes_rms, mes_peak, mes_realpeak, mes_sensivity, mes_datetime) values (@p0, @p2, 40, 42, 45, 20, @p1) returning mes_id;", point, new DateTime(2026, 2, 1), SoftID));
            // The point id in the file name keeps the wave files of different points apart in the
            // shared folder.
            string name = "sine_" + point + ".wav";
            File.WriteAllBytes(Path.Combine(MeasurementBusinessLogic.WaveFileFolder(), name), SineWave());
            // StoredSamples only sets the recorded sample count; the file always holds 1024
            // frames. This lets a caller record fewer samples than the data chunk actually
            // contains.
            TestDatabase.Sql("insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) values (@p0, @p1, @p2, @p3, @p4, 16);", measurement, point, name, SampleRate, StoredSamples);
            // The pair is [point id, measurement id], the order Open hands to LoadGraph.
            return new[] { point, measurement };
        }

        /// <summary>
        /// Sample k is 10000 * sin(pi * k / 8). For example, k = 1 gives sin(22.5 deg) * 10000 =
        /// 3827, and k = 4 gives the peak of 10000.
        /// </summary>
        private static short Count(int k)
        {
            return (short)Math.Round(Amplitude * Math.Sin(2 * Math.PI * Frequency * k / SampleRate));
        }

        /// <summary>
        /// Builds the canonical 44-byte PCM header followed by the samples, 2092 bytes in all.
        /// </summary>
        private static byte[] SineWave()
        {
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            // The tags are written as char arrays because BinaryWriter.Write(string) would add a
            // length prefix. The RIFF size is 36 + 2048 = 2084, the bytes that follow that field.
            writer.Write("RIFF".ToCharArray()); writer.Write(36 + Samples * 2); writer.Write("WAVEfmt ".ToCharArray());
            // fmt chunk: size 16, format 1 (PCM), 1 channel, 8192 Hz, byte rate 8192 * 2 = 16384,
            // block align 2, 16 bits per sample.
            writer.Write(16); writer.Write((short)1); writer.Write((short)1); writer.Write(SampleRate); writer.Write(SampleRate * 2); writer.Write((short)2); writer.Write((short)16);
            // The data chunk holds 1024 samples * 2 bytes = 2048 bytes.
            writer.Write("data".ToCharArray()); writer.Write(Samples * 2);
            // BinaryWriter writes each short little-endian, as WAV requires.
            for (int k = 0; k < Samples; k++)
                writer.Write(Count(k));
            return stream.ToArray();
        }

        /// <summary>
        /// Opens the graph from the main window and waits for both panels to be drawn.
        /// </summary>
        private static LiveTileView.LiveTileViewForm Open(MainForm Main, int[] Point, DomainGraphBusinessLogic.DomainGraphs Graph)
        {
            // The point and reading come from SinePoint's pair, with no special FFT function.
            Main.LoadGraph(Point[0], Point[1], Graph, frmDynamicTrending.SpecialFFTFunction.None);
            LiveTileView.LiveTileViewForm dashboard = Main.LiveTileViewForm;
            // Both panels are awaited whichever graph was asked for, so both charts are finished
            // before any assertion.
            foreach (Control panel in new Control[] { StartTests.Field<TimeDomainPanel>(dashboard, "timeDomainPanel"), StartTests.Field<FrequencyDomainPanel>(dashboard, "frequencyDomainPanel") })
            {
                // Each panel builds its chart on m_CreateChartThread. DoEvents keeps the UI thread
                // pumping so that work sent back to it can finish. A null thread means none was
                // started.
                Thread thread = StartTests.Field<Thread>(panel, "m_CreateChartThread");
                while (thread != null && thread.IsAlive)
                    Application.DoEvents();
            }
            // One more pump handles messages posted as the threads ended.
            Application.DoEvents();
            return dashboard;
        }

        /// <summary>
        /// Works for any private control, text boxes and labels alike.
        /// </summary>
        private static string Text(Control Panel, string Name)
        {
            return StartTests.Field<Control>(Panel, Name).Text;
        }

        /// <summary>
        /// Reaches private instance handlers such as Leave and Click events. An exception inside
        /// the handler surfaces wrapped in a TargetInvocationException.
        /// </summary>
        private static void Invoke(object Target, string Method, params object[] Arguments)
        {
            Target.GetType().GetMethod(Method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Target, Arguments);
        }

        [Fact]
        public void TimeDomainShowsScaledSamplesAndKeepsSavedCursors()
        {
            int[] point = SinePoint("Spindle");
            using (MainForm main = new MainForm())
            {
                main.Show();
                TimeDomainPanel time = StartTests.Field<TimeDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.TimeDomain), "timeDomainPanel");
                // counts / 65535 * 5 V, the 20 dB gain undone, over 0.1 V per unit.
                Assert.Equal(Enumerable.Range(0, Samples).Select(k => (float)(Count(k) / 65535.0 * 5 / 10 / 0.1)), time.WaveformY);
                // Times start at one sample period, 1/8192 s, rather than at zero, and end at
                // 1024/8192 = 0.125 s.
                Assert.Equal(1.0 / SampleRate, time.WaveformX[0], 9);
                Assert.Equal(Samples * 1.0 / SampleRate, time.WaveformX[Samples - 1], 9);
                // The sign is dropped because the highest peak may be a trough. 10000 / 65535 * 5
                // is about 0.763.
                Assert.Equal((float)(Amplitude / 65535.0 * 5), Math.Abs(time.HighestPeaks[0].Y), 3);

                // Typing 0.0100 s and firing Leave snaps marker 1 to a sample: 0.01 * 8192 = 81.92
                // rounds to 82, shown as 0.01001.
                TextBox marker = StartTests.Field<TextBox>(time, "textBox_marker1_valueX");
                marker.Text = "0.0100";
                Invoke(time, "textBox_marker1_value_Leave", marker, EventArgs.Empty);
                // Put on the nearest sample: the 82nd, at 82/8192 s.
                Assert.Equal(82.0 / SampleRate, time.CursorTimes["M1"], 9);
                // The toolbar adds a delta cursor and a periodic cursor, and each must fill its
                // value box.
                StartTests.Field<ToolStripButton>(time, "tsbtn_AddDeltaCursor").PerformClick();
                StartTests.Field<ToolStripButton>(time, "tsbtn_AddPeriodicCursor").PerformClick();
                string[] boxes = { "textBox_marker1_valueX", "textBox_delta1_valueX", "textBox_periodicCursor1_valueX" };
                string[] shown = boxes.Select(b => StartTests.Field<TextBox>(time, b).Text).ToArray();
                Assert.Equal("0.01001", shown[0]);
                // No box may be left empty.
                Assert.DoesNotContain("", shown);
                // Closing here lets the reopen below show that the cursor times and their texts
                // were kept.
                main.LiveTileViewForm.Close();

                // Reopened, the cursors are back with their times in their boxes.
                time = StartTests.Field<TimeDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.TimeDomain), "timeDomainPanel");
                Assert.Equal(82.0 / SampleRate, time.CursorTimes["M1"], 9);
                Assert.Equal(shown, boxes.Select(b => StartTests.Field<TextBox>(time, b).Text));
                main.LiveTileViewForm.Close();

                // A data chunk one frame longer than the stored sample count stops at the array's end.
                time = StartTests.Field<TimeDomainPanel>(Open(main, SinePoint("Spindle 2", Samples - 1), DomainGraphBusinessLogic.DomainGraphs.TimeDomain), "timeDomainPanel");
                // Only the recorded 1023 samples are plotted, although the file holds 1024.
                Assert.Equal(Enumerable.Range(0, Samples - 1).Select(k => (float)(Count(k) / 65535.0 * 5 / 10 / 0.1)), time.WaveformY);
                Assert.Equal((float)(Amplitude / 65535.0 * 5), Math.Abs(time.HighestPeaks[0].Y), 3);
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void FftPeakAtTheSineForEachWindowAndCommentsAndExportKept()
        {
            int[] point = SinePoint("Shaft");
            // The peak's RMS value: the amplitude in units times sqrt(2)/2, whatever the window.
            float expected = (float)(Amplitude / 65535.0 * 5 * Math.Sqrt(2) / 2);
            // For example, 0.76295 * 0.70711 gives an expected RMS of about 0.5395.
            using (MainForm main = new MainForm())
            {
                main.Show();
                // Every value of WindowTypes is tried in turn.
                foreach (FrequencyDomainPanel.WindowTypes window in Enum.GetValues(typeof(FrequencyDomainPanel.WindowTypes)))
                {
                    // cfg_key 5 of type 0 holds the window as its enum number and is written
                    // before each open, so the panel loads with that window.
                    TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value=@p0 where cfg_type=0 and cfg_key=5;", ((int)window).ToString());
                    FrequencyDomainPanel fft = StartTests.Field<FrequencyDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain), "frequencyDomainPanel");
                    // The tone lands exactly on bin 64, so the peak's frequency is 512 with no
                    // tolerance.
                    Assert.Equal(Frequency, fft.HighestPeaks[0].X);
                    // The tolerance is 0.1 % of the expected RMS, and the failure message names
                    // the window.
                    Assert.True(Math.Abs(fft.HighestPeaks[0].Y - expected) < expected * 1e-3, window + ": " + fft.HighestPeaks[0].Y);
                    main.LiveTileViewForm.Close();
                }

                // In RPM the frequencies are 60 times the Hz; back in Hz they are Hz again.
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='1' where cfg_type=0 and cfg_key=12;");
                // This open runs with cfg_key 12 set to 1.
                LiveTileView.LiveTileViewForm dashboard = Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain);
                FrequencyDomainPanel panel = StartTests.Field<FrequencyDomainPanel>(dashboard, "frequencyDomainPanel");
                // 512 * 60 = 30720.
                Assert.Equal(Frequency * 60, panel.HighestPeaks[0].X);
                // Reset before the velocity switch below, so that redraw and every later open are
                // in Hz again.
                TestDatabase.Sql("update tbl_mast_sysconfig set cfg_value='0' where cfg_type=0 and cfg_key=12;");
                // The velocity spectrum of the 0x0E01 sensor: the acceleration over 2 pi f, in mm/s.
                dashboard.SwitchFromTimeDomainToFrequencyDomainVibVelo();
                // The switch restarts the chart thread, and the test waits on it directly (it must
                // exist here).
                for (Thread thread = StartTests.Field<Thread>(panel, "m_CreateChartThread"); thread.IsAlive; )
                    Application.DoEvents();
                Assert.Equal(Frequency, panel.HighestPeaks[0].X);
                // For example, 0.5395 * 9806.7 / (2 * pi * 512 = 3217.0) comes to about 1.645
                // mm/s.
                Assert.Equal(expected * 9806.7 / (2 * Math.PI * Frequency), panel.HighestPeaks[0].Y, 2);
                main.LiveTileViewForm.Close();

                panel = StartTests.Field<FrequencyDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain), "frequencyDomainPanel");
                // Markers on the two highest peaks, delta cursors on the nearest bins (8 Hz apart),
                // periodic cursors on the harmonics; the comment typed goes on marker 1's point.
                Invoke(panel, "tsbtn_AddMarker_Click", null, EventArgs.Empty);
                // The second click puts marker 2 on the second-highest peak.
                Invoke(panel, "tsbtn_AddMarker_Click", null, EventArgs.Empty);
                // Marker 1's Y label shows the peak's value formatted as "0.###".
                Assert.Equal(new[] { "512", panel.HighestPeaks[0].Y.ToString("0.###") }, new[] { Text(panel, "textBox_marker1_valueX"), Text(panel, "label_marker1_valueY") });
                // The cursors snap to 8 Hz bins: 501 goes to 504 (3 Hz away rather than 5 Hz from
                // 496), and 600 is bin 75. Their delta is 600 - 504 = 96.
                panel.SetDeltaCursors(501, 600);
                Assert.Equal("96", Text(panel, "textBox_deltaCursor_deltaF_value"));
                // A periodic cursor at 128 Hz fills six boxes with 128 and its multiples up to 6 *
                // 128 = 768.
                panel.SetPeriodicCursors(128);
                string[] periodic = { "textBox_periodicCursor1_valueX", "label_periodicCursor2_valueX", "label_periodicCursor3_valueX", "label_periodicCursor4_valueX", "label_periodicCursor5_valueX", "label_periodicCursor6_valueX" };
                Assert.Equal(new[] { "128", "256", "384", "512", "640", "768" }, periodic.Select(l => Text(panel, l)));
                // BearingTests.Answering performs the click and answers the dialog it opens. The
                // callback fills the dialog's only text box and accepts it.
                BearingTests.Answering(StartTests.Field<ToolStripButton>(panel, "tsbtn_AddPointComment").PerformClick, dialog =>
                {
                    dialog.Controls.OfType<TextBox>().Single().Text = "Shaft tone";
                    dialog.AcceptButton.PerformClick();
                });
                // Saving stores the comment in the database, where the final reopen finds it.
                Invoke(panel, "tsSavePointComments_Click", null, EventArgs.Empty);
                // Each removal item takes its lines off the chart and empties its texts.
                Gigasoft.ProEssentials.Pesgo chart = StartTests.Field<Gigasoft.ProEssentials.Pesgo>(panel, "pesgo1");
                double marker2 = chart.PeAnnotation.Line.XAxis[1];
                // Removing marker 1 shifts the other lines down: marker 2 moves to index 0,
                // followed by the delta cursors at 504 and 600 and the periodic cursor at 128.
                StartTests.Field<ToolStripMenuItem>(panel, "removeMarker1ToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { marker2, 504, 600, 128 }, new[] { 0, 1, 2, 3 }.Select(i => chart.PeAnnotation.Line.XAxis[i]));
                // Once every other item is removed, no annotation line and no in-memory comment
                // may remain.
                foreach (string item in new[] { "removeMarker2", "removeDeltaCursors", "removePeriodicCursor", "removeAllPointComments" })
                    StartTests.Field<ToolStripMenuItem>(panel, item + "ToolStripMenuItem").PerformClick();
                Assert.Equal(0, chart.PeAnnotation.Line.XAxis.Count);
                Assert.Empty(panel.PeakComments);
                // SelectMany over strings yields their characters, so the result is empty only if
                // every text is empty.
                Assert.Empty(new[] { "textBox_marker1_valueX", "textBox_marker2_valueX", "textBox_delta1_valueX", "textBox_deltaCursor_deltaF_value" }.Concat(periodic).SelectMany(l => Text(panel, l)));
                string exported = Path.Combine(Path.GetTempPath(), "export_" + point[0] + ".wav");
                panel.ExportWaveFile(exported);
                // The export must match the generated WAV byte for byte, header included.
                Assert.Equal(SineWave(), File.ReadAllBytes(exported));
                main.LiveTileViewForm.Close();

                // The removals were never saved, so the reopened panel loads the single comment
                // saved earlier at 512 Hz.
                panel = StartTests.Field<FrequencyDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain), "frequencyDomainPanel");
                PeakComment comment = panel.PeakComments.Single();
                Assert.Equal(new object[] { "Shaft tone", (double)Frequency }, new object[] { comment.CommentText, comment.PeakXCordinate });
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void CommentAfterRemovingAllCursorsGoesAfterThePeakLabels()
        {
            int[] point = SinePoint("Fan");
            using (MainForm main = new MainForm())
            {
                main.Show();
                FrequencyDomainPanel panel = StartTests.Field<FrequencyDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain), "frequencyDomainPanel");
                // Each comment is followed by "remove all cursors", so the second comment is added
                // after a removal.
                foreach (string comment in new[] { "Blade pass", "Second" })
                {
                    BearingTests.Answering(StartTests.Field<ToolStripButton>(panel, "tsbtn_AddPointComment").PerformClick, dialog =>
                    {
                        dialog.Controls.OfType<TextBox>().Single().Text = comment;
                        dialog.AcceptButton.PerformClick();
                    });
                    StartTests.Field<ToolStripMenuItem>(panel, "removeAllCursorsToolStripMenuItem").PerformClick();
                }
                Gigasoft.ProEssentials.PeArray<string> texts = StartTests.Field<Gigasoft.ProEssentials.Pesgo>(panel, "pesgo1").PeAnnotation.Graph.Text;
                // The peak labels run from "#1" to "#10", and the two comments follow them in the
                // order they were typed.
                Assert.Equal(new[] { "#1", "#10", "Blade pass", "Second" }, new[] { 0, texts.Count - 3, texts.Count - 2, texts.Count - 1 }.Select(i => texts[i]));
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void OverlayOfAnotherReadingChosenInGraphOptions()
        {
            int[] point = SinePoint("Rotor");
            // A second reading of the same point, dated after the first and with other indicator
            // values (0.4, 0.6, 2.9).
            int second = Convert.ToInt32(TestDatabase.Sql("insert into tbl_tran_measur_acceleroextended (node_id, mes_softid, mes_rms, mes_realpeak, mes_speed, mes_sensivity, mes_datetime) values (@p0, '0x0E01', 0.4, 0.6, 2.9, 20, @p1) returning mes_id;", point[0], new DateTime(2026, 3, 1)));
            // It reuses the first reading's wave file, so both spectra are identical.
            TestDatabase.Sql("insert into tbl_trans_wavefiles (mes_id, node_id, wave_name, sample_rate, noof_samples, bits_persample) values (@p0, @p1, @p2, @p3, @p4, 16);", second, point[0], "sine_" + point[0] + ".wav", SampleRate, Samples);
            using (MainForm main = new MainForm())
            {
                main.Show();
                LiveTileView.LiveTileViewForm dashboard = Open(main, point, DomainGraphBusinessLogic.DomainGraphs.FreqDomain);
                // The indicators are those of the reading shown, not of the newer one.
                FrequencyDomainPanel fft = StartTests.Field<FrequencyDomainPanel>(dashboard, "frequencyDomainPanel");
                // The shown values include 0.5, 0.7 and 3.1 from the first reading's row, not 0.4,
                // 0.6 and 2.9 from the second's.
                Assert.Equal(new[] { "0.5", "0.7", "1.4", "3.1" }, new[] { 1, 2, 3, 4 }.Select(i => Text(fft, "ultraLabel_indicator" + i + "_value")));
                // The options dialog is opened for the alarm category of the point and the reading
                // on display.
                GraphOptions options = new GraphOptions(NodeBusinessLogic.RetrieveAlarmCategory(point[0]), point[1]);
                options.Show();
                ListView list = StartTests.Field<ListView>(options, "lstOverlay");
                // Only the other reading is offered for overlay, tagged with its measurement id.
                Assert.Equal(second, list.Items.Cast<ListViewItem>().Single().Tag);
                list.Items[0].Checked = true;
                // Applying with the item checked completes the dialog and reports exactly that id.
                Invoke(options, "cmdApplySetting_Click", null, EventArgs.Empty);
                Assert.Equal(BLShared.UIStatus.Completted, options.GetCurrentStatus);
                Assert.Equal(new[] { second }, options.SelectedMeasurementIdList);

                // The overlay panel is built and loaded directly, with both readings' ids.
                OverlayFrequencyDomainPanel overlay = new OverlayFrequencyDomainPanel(dashboard);
                dashboard.AddOverlayFFTPanel(overlay);
                overlay.LoadOverlay(NodeBusinessLogic.RetrieveAlarmCategory(point[0]), new List<int> { point[1], second }, FrequencyDomainPanel.SpecialFFTFunction.None);
                // pesgo1 is looked up on FrequencyDomainPanel because GetField on the derived type
                // does not return its base class's private fields.
                Gigasoft.ProEssentials.Pesgo chart = (Gigasoft.ProEssentials.Pesgo)typeof(FrequencyDomainPanel).GetField("pesgo1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(overlay);
                // Subset 0 is the first reading and subset 1 the second.
                Assert.Equal(2, chart.PeData.Subsets);
                // Point 64 is bin 64, that is 64 * 8 = 512 Hz.
                Assert.Equal(Frequency, chart.PeData.X[1, 64]);
                Assert.Equal(chart.PeData.Y[0, 64], chart.PeData.Y[1, 64]);
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void PlaybackPlaysAWholeWaveCopy()
        {
            int[] point = SinePoint("Pulley");
            using (MainForm main = new MainForm())
            {
                main.Show();
                TimeDomainPanel time = StartTests.Field<TimeDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.TimeDomain), "timeDomainPanel");
                // PlayOrStop toggles, and from stopped it starts playback.
                Invoke(time, "PlayOrStop");
                Assert.True(time.IsPlaying);
                // The played copy is a whole RIFF file: its size field counts the 36 bytes after it.
                byte[] played = StartTests.Field<MemoryStream>(time, "m_streamProcessed").ToArray();
                // Bytes 4 to 7 hold the RIFF size, which is the total length minus 8. The clip
                // check reads sample 4 at byte 44 + 4 * 2 = 52, where 10000 * 6 = 60000 would pass
                // 32767.
                Assert.Equal(played.Length - 8, BitConverter.ToInt32(played, 4));
                // The sine's peak (sample 4) times the gain of 6 is past the 16 bits: it is clipped, not wrapped.
                Assert.Equal(short.MaxValue, BitConverter.ToInt16(played, 44 + 4 * 2));
                main.LiveTileViewForm.Close();
            }
        }

        [Fact]
        public void UltrasoundWaveformInMicrovolts()
        {
            // Soft id "0x0301" makes SinePoint write the ultrasound reading row.
            int[] point = SinePoint("Valve", Samples, "0x0301");
            using (MainForm main = new MainForm())
            {
                main.Show();
                // Sample 1 is 3827 counts: 3827 / 65535 * 5 / 10 * 1e6 is about 29198 µV.
                TimeDomainPanel time = StartTests.Field<TimeDomainPanel>(Open(main, point, DomainGraphBusinessLogic.DomainGraphs.TimeDomain), "timeDomainPanel");
                // counts / 65535 * 5 V, the 20 dB gain undone, in µV.
                Assert.Equal((float)(Count(1) / 65535.0 * 5 / 10 * 1e6), time.WaveformY[1], 1);
                // The axis label must name the same unit.
                Assert.Equal("µV", StartTests.Field<Gigasoft.ProEssentials.Pesgo>(time, "pesgo1").PeString.YAxisLabel);
                main.LiveTileViewForm.Close();
            }
        }
    }
}
