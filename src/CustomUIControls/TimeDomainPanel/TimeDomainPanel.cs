/*
 * Plays a recorded wave file through a selectable output device, edits chart cursor positions
 * typed into text boxes, and fills the measurement indicator labels. PlayOrStop toggles on
 * isPlayingSong; before starting, it normally runs ProcessWaveFile, which rebuilds the samples as
 * an in-memory 16-bit mono PCM WAV scaled by a gain taken from the first indicator label.
 * ShowIndicatorValues or UpdateIndicatorValues must therefore have put a number in that label
 * before playback. For each cursor text box, Enter saves the current number in
 * m_cursorTextBoxValue, Escape restores it, and Return or Leave pass the text to a position setter
 * and show the string it returns.
 */
using Gigasoft.ProEssentials;
using Gigasoft.ProEssentials.Enums;
using AudioOutput;
using NAudio.Wave;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
	public partial class TimeDomainPanel : UserControl
	{
		private void PlayOrStop()
		{
			// Start branch. With no wave file loaded nothing is started, but the chart is still
			// refreshed at the end.
			if (!isPlayingSong)
			{
				if (m_WaveFile != null)
				{
					nbSamplesPlayed = 0.0;
					// Annotation table cell 0,0 serves as the play/stop button. It is switched to
					// a red Stop and zooming is disabled before the device checks below, and the
					// early returns in this branch do not undo that.
					pesgo1.PeAnnotation.Table.Text[0, 0] = "      Stop";
					pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 255, 0, 0);
					pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.None;
					if (!SelectedOutputDevicePlugin.IsAvailable)
					{
						MessageBox.Show("The selected output driver is not available on this system");
						return;
					}
					// An existing output is reused. If it is already playing the call does
					// nothing, and if paused it resumes from its current point without rebuilding
					// the stream.
					if (waveOut != null)
					{
						if (waveOut.PlaybackState == PlaybackState.Playing)
						{
							return;
						}
						if (waveOut.PlaybackState == PlaybackState.Paused)
						{
							waveOut.Play();
							return;
						}
					}
					try
					{
						// A failure to create the output is reported and aborts the start, leaving
						// isPlayingSong false.
						CreateWaveOut();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
						return;
					}
					ISampleProvider input;
					try
					{
						// Rewind the source so both the raw and the processed paths read from the
						// first byte.
						m_WaveFile.WaveFileStream.Position = 0L;
						// Holding Ctrl when playback is triggered plays the file unchanged.
						// Otherwise the gain-scaled copy built by ProcessWaveFile is played and
						// kept in m_streamProcessed.
						if (Control.ModifierKeys == Keys.Control)
						{
							input = CreateInputStream(m_WaveFile.WaveFileStream, Application.StartupPath + "\\wav files\\" + m_WaveFile.WaveFileName);
						}
						else
						{
							m_streamProcessed = ProcessWaveFile(m_WaveFile);
							input = CreateInputStream(m_streamProcessed, Application.StartupPath + "\\wav files\\" + m_WaveFile.WaveFileName);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Error Loading File");
						return;
					}
					try
					{
						// Delegate.Combine appends CursorReposition to whatever chain the field
						// already holds, and the whole chain is handed to Init as the playback
						// callback.
						m_CursorRepositionDelegate = (CursorRepositionDelegate)Delegate.Combine(m_CursorRepositionDelegate, new CursorRepositionDelegate(CursorReposition));
						waveOut.Init(input, m_CursorRepositionDelegate);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "Error Initializing Output");
						return;
					}
					// Volume is set to full scale and the flag is raised before Play is called.
					setVolumeDelegate(1f);
					isPlayingSong = true;
					waveOut.Play();
				}
			}
			else
			{
				// Stop branch: rewind the source and restore the green Play cell and horizontal
				// zooming.
				StopPlayback();
				m_WaveFile.WaveFileStream.Position = 0L;
				pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";
				pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 50, 205, 50);
				pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
			}
			// BeginInvoke needs a live control handle, so the refresh and redraw are skipped once
			// the control is disposed.
			if (!base.IsDisposed)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					pesgo1.Refresh();
				});
				pesgo1.PeFunction.PartialReinitialize();
				pesgo1.PeFunction.ResetImage(0, 0);
				pesgo1.Invalidate();
			}
		}

		/// <summary>
		/// Builds a new WAV stream from the file's samples multiplied by a gain, or returns null
		/// when the file has no stream. The returned stream is positioned at 0 with a fresh 44-byte
		/// header.
		/// </summary>
		private Stream ProcessWaveFile(UltraWave_Suite.Measurement.WaveFile wavefile)
		{
			Stream stream = wavefile.WaveFileStream;
			if (stream == null)
			{
				return null;
			}
			BinaryReader binaryReader = new BinaryReader(stream);
			Stream scaledStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(scaledStream);
			// A fixed 44-byte header is skipped, matching the size of the header written below.
			stream.Position = 44L;
			int dataLength = (int)(stream.Length - 44);
			// Example: a 16-bit file of 88,244 bytes has 88,200 data bytes, so 44,100 samples.
			// Each sample is read as an Int16 whatever BitsPerSample says, and .Value throws if
			// BitsPerSample is null.
			int sampleCount = dataLength / (wavefile.BitsPerSample.Value / 8);
			int sampleIndex = 0;
			double gain = 1.0;
			double indicatorLevel = Convert.ToDouble(ultraLabel_indicator1_value.Text);
			if (indicatorLevel > 100.0)
			{
				indicatorLevel = 100.0;
			}
			// The level is treated as decibels and turned into an amplitude ratio: 40 gives 10^2 =
			// 100.
			double amplitudeRatio = Math.Pow(10.0, indicatorLevel / 20.0);
			if (m_dynamicMeasurementNode.IsUltraSonic)
			{
				// Because ln(10^(L/20)) is L·ln10/20, this gain is linear in the level, about
				// 0.0909·L + 0.9254. Example: L = 40 gives ln 100 = 4.605, so 0.7893·4.605 +
				// 0.9254 ≈ 4.56. At the cap of 100 it is about 10.01.
				gain = 0.7893 * Math.Log(amplitudeRatio) + 0.9254;
			}
			else
			{
				// Non-ultrasonic measurements always use a fixed gain of 6.
				gain = 6.0;
			}
			while (sampleIndex < sampleCount)
			{
				double sample = binaryReader.ReadInt16();
				double scaledSample = Math.Max(short.MinValue, Math.Min(short.MaxValue, sample * gain));
				// A scaled value outside the Int16 range is clamped to it before the cast, so it
				// saturates instead of wrapping around.
				binaryWriter.Write((short)scaledSample);
				sampleIndex++;
			}
			// Copy the scaled samples out so they can be written after the header.
			byte[] scaledBytes = new byte[(int)scaledStream.Length];
			scaledStream.Position = 0L;
			scaledStream.Read(scaledBytes, 0, (int)scaledStream.Length);
			Stream waveStream = new MemoryStream();
			BinaryWriter waveWriter = new BinaryWriter(waveStream);
			// BinaryWriter's default UTF-8 encoding writes each of these ASCII chars as one byte.
			// The header written here totals 4+4+8+4+2+2+4+4+2+2+4+4 = 44 bytes.
			waveWriter.Write(new char[4]
			{
				'R',
				'I',
				'F',
				'F'
			});
			// The RIFF chunk size is the data length plus the 36 header bytes that follow the size.
			waveWriter.Write(scaledBytes.Length + 36);
			waveWriter.Write(new char[8]
			{
				'W',
				'A',
				'V',
				'E',
				'f',
				'm',
				't',
				' '
			});
			// The fmt chunk is 16 bytes long, format tag 1 (PCM), 1 channel.
			waveWriter.Write(16);
			waveWriter.Write((short)1);
			waveWriter.Write((short)1);
			waveWriter.Write(Convert.ToInt32(wavefile.SampleRate));
			// Byte rate is sample rate × bytes per sample, which holds for one channel. Example:
			// 44,100 Hz at 16 bits gives 88,200.
			waveWriter.Write((wavefile.SampleRate * (wavefile.BitsPerSample / 8)).Value);
			// Block align equals bytes per sample for mono, e.g. 2 for 16 bits.
			waveWriter.Write((short)(wavefile.BitsPerSample / 8));
			waveWriter.Write((short)wavefile.BitsPerSample);
			waveWriter.Write(new char[4]
			{
				'd',
				'a',
				't',
				'a'
			});
			waveWriter.Write(scaledBytes.Length);
			waveStream.Write(scaledBytes, 0, scaledBytes.Length);
			// Rewound so the consumer reads from the RIFF header.
			waveStream.Position = 0L;
			return waveStream;
		}

		/// <summary>
		/// Only arms m_addingPeriodicCursor; a click while a periodic cursor is shown does nothing.
		/// </summary>
		private void btn_addPeriodicCursor_Click(object sender, EventArgs e)
		{
			if (!m_periodicCursorShowed)
			{
				m_addingPeriodicCursor = true;
			}
		}

		private void FrequencyDomainPanel_Resize(object sender, EventArgs e)
		{
		}

		private void ultraExpandableGroupBox_markers_ExpandedStateChanged(object sender, EventArgs e)
		{
			// Collapsing shrinks the panel to the group box's own height; expanding restores the
			// stored panel height.
			if (!ultraExpandableGroupBox_markers.Expanded)
			{
				panel_markers.Height = ultraExpandableGroupBox_markers.Height;
			}
			else
			{
				panel_markers.Height = m_panelMarkersHeigth;
			}
		}

		private void textBox_periodicCursor1_value_Enter(object sender, EventArgs e)
		{
			if (textBox_periodicCursor1_valueX.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor1_valueX.Text);
			}
		}

		private void textBox_periodicCursor1_value_Leave(object sender, EventArgs e)
		{
			if (textBox_periodicCursor1_valueX.Text != string.Empty)
			{
				// The box shows the string the setter returns, which can differ from what was
				// typed.
				textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
			}
		}

		private void textBox_marker1_value_Enter(object sender, EventArgs e)
		{
			if (textBox_marker1_valueX.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_marker1_valueX.Text);
			}
		}

		private void textBox_marker2_value_Enter(object sender, EventArgs e)
		{
			if (textBox_marker2_valueX.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_marker2_valueX.Text);
			}
		}

		private void textBox_marker3_value_Enter(object sender, EventArgs e)
		{
			if (textBox_marker3_valueX.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_marker3_valueX.Text);
			}
		}

		private void textBox_marker1_value_Leave(object sender, EventArgs e)
		{
			if (textBox_marker1_valueX.Text != string.Empty)
			{
				textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
			}
		}

		private void textBox_marker2_value_Leave(object sender, EventArgs e)
		{
			if (textBox_marker2_valueX.Text != string.Empty)
			{
				textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
			}
		}

		private void textBox_marker3_value_Leave(object sender, EventArgs e)
		{
			if (textBox_marker3_valueX.Text != string.Empty)
			{
				textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
			}
		}

		private void textBox_periodicCursor1_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_periodicCursor1_valueX.Text != string.Empty)
				{
					textBox_periodicCursor1_valueX.Text = SetPeriodicCursor1PositionX("P1", textBox_periodicCursor1_valueX.Text);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape restores the value saved on Enter, with at most three decimals.
				textBox_periodicCursor1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_marker1_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_marker1_valueX.Text != string.Empty)
				{
					textBox_marker1_valueX.Text = SetMarkerPositionX("M1", textBox_marker1_valueX.Text);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_marker1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_marker2_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_marker2_valueX.Text != string.Empty)
				{
					textBox_marker2_valueX.Text = SetMarkerPositionX("M2", textBox_marker2_valueX.Text);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_marker2_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_marker3_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_marker3_valueX.Text != string.Empty)
				{
					textBox_marker3_valueX.Text = SetMarkerPositionX("M3", textBox_marker3_valueX.Text);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_marker3_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_delta1_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_delta1_valueX.Text != string.Empty)
				{
					textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_delta1_valueX.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_delta1_value_Enter(object sender, EventArgs e)
		{
			if (textBox_delta1_valueX.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_delta1_valueX.Text);
			}
		}

		private void textBox_delta1_value_Leave(object sender, EventArgs e)
		{
			if (textBox_delta1_valueX.Text != string.Empty)
			{
				textBox_delta1_valueX.Text = SetDeltaCursorPositionX("D1", textBox_delta1_valueX.Text);
			}
		}

		private void textBox_deltaCursor_deltaT_value_Enter(object sender, EventArgs e)
		{
			if (textBox_deltaCursor_deltaT_value.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_deltaCursor_deltaT_value.Text);
			}
		}

		private void textBox_deltaCursor_deltaT_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (textBox_deltaCursor_deltaT_value.Text != string.Empty)
				{
					double num = m_cursorTextBoxValue;
					// The typed text is a time difference, and D2 is placed at D1's x position
					// plus that difference.
					double x = pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + Convert.ToDouble(textBox_deltaCursor_deltaT_value.Text);
					SetDeltaCursorPositionX("D2", x.ToString());
					// The value saved on Enter is kept across the setter call, so a later Escape
					// still restores it. Unlike Leave, Return does not write the setter's result
					// back into the box.
					m_cursorTextBoxValue = num;
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_deltaCursor_deltaT_value.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_deltaCursor_deltaT_value_Leave(object sender, EventArgs e)
		{
			if (textBox_deltaCursor_deltaT_value.Text != string.Empty)
			{
				double x = pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex] + Convert.ToDouble(textBox_deltaCursor_deltaT_value.Text);
				// The box ends up showing the distance actually reached. Example: D1 at 1.2 with
				// 0.5 typed asks for 1.7; if the setter returns "1.75", the box shows 0.55, and
				// that value is saved for Escape.
				textBox_deltaCursor_deltaT_value.Text = (Convert.ToDouble(SetDeltaCursorPositionX("D2", x.ToString())) - pesgo1.PeAnnotation.Line.XAxis[m_deltaOneIndex]).ToString("0.###");
				m_cursorTextBoxValue = Convert.ToDouble(textBox_deltaCursor_deltaT_value.Text);
			}
		}

		private void textBox_periodicCursor_deltaT_value_Enter(object sender, EventArgs e)
		{
			if (textBox_periodicCursor_deltaT_value.Text != string.Empty)
			{
				m_cursorTextBoxValue = Convert.ToDouble(textBox_periodicCursor_deltaT_value.Text);
			}
		}

		private void textBox_periodicCursor_deltaT_value_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				double value = 0.0;
				double value2 = 0.0;
				if (!(textBox_periodicCursor_deltaT_value.Text != string.Empty))
				{
					return;
				}
				// Target x is P1 plus the typed gap. The integer cast truncates target / pointsec
				// to choose the cell index.
				double num = pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex] + Convert.ToDouble(textBox_periodicCursor_deltaT_value.Text);
				int index = (int)(num / (double)pointsec);
				// Reads the chart cells at index and index + 1 to get the two neighbours of the
				// target.
				Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, index, ref value);
				Api.PEvgetcellW(pesgo1.PeSpecial.HObject, 3013, index + 1, ref value2);
				// The nearer neighbour sets the gap, and a tie goes to index + 1. Example: P1 at
				// 0.010, typed 0.0037 and pointsec 0.001 give target 0.0137 and index 13. Cells of
				// 0.013 and 0.014 lie 0.0007 and 0.0003 away, so the gap becomes 0.004.
				if (num - value < value2 - num)
				{
					m_periodicGap = (float)(value - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
					MovePeriodicCursors();
				}
				else
				{
					m_periodicGap = (float)(value2 - pesgo1.PeAnnotation.Line.XAxis[m_periodicOneIndex]);
					MovePeriodicCursors();
				}
				pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				textBox_periodicCursor_deltaT_value.Text = m_cursorTextBoxValue.ToString("0.###");
			}
		}

		private void textBox_periodicCursor_deltaT_value_Leave(object sender, EventArgs e)
		{
			if (textBox_periodicCursor_deltaT_value.Text != string.Empty)
			{
				// On Leave the typed gap is applied as entered, with no search for the nearest
				// cell.
				m_periodicGap = (float)Convert.ToDouble(textBox_periodicCursor_deltaT_value.Text);
				MovePeriodicCursors();
				pesgo1.PeFunction.ReinitializeResetImage();
				pesgo1.Refresh();
			}
		}

		private void ultraExpandableGroupBox_DeltaCursors_ExpandedStateChanged(object sender, EventArgs e)
		{
			if (!ultraExpandableGroupBox_DeltaCursors.Expanded)
			{
				panel_deltaCursors.Height = ultraExpandableGroupBox_DeltaCursors.Height;
			}
			else
			{
				panel_deltaCursors.Height = m_panelDeltaCursorsHeigth;
			}
		}

		private void ultraExpandableGroupBox_PeriodicCursors_ExpandedStateChanged(object sender, EventArgs e)
		{
			if (!ultraExpandableGroupBox_PeriodicCursors.Expanded)
			{
				panel_periodicCursors.Height = ultraExpandableGroupBox_PeriodicCursors.Height;
			}
			else
			{
				panel_periodicCursors.Height = m_panelPeriodicCursorsHeigth;
			}
		}

		private void TimeDomainPanel_Resize(object sender, EventArgs e)
		{
		}

		private void FreqDomainFromTimeDomain_Click(object sender, EventArgs e)
		{
			// Switching to the frequency view is handed to the owning form.
			m_lifeTileViewForm.SwitchFromTimeDomainToFrequencyDomainUS();
		}

		/// <summary>
		/// Sets indicator captions and units by ultrasonic or vibration mode, then loads the stored
		/// measurement by the wave file's MeasurementID to fill the values.
		/// </summary>
		private void ShowIndicatorValues()
		{
			if (m_dynamicMeasurementNode.IsUltraSonic)
			{
				ultraLabel_indicator1_label.Text = _ResManager.GetString("US_indicator1", BLShared.CurrentUICulture);
				ultraLabel_indicator2_label.Text = _ResManager.GetString("US_indicator2", BLShared.CurrentUICulture);
				ultraLabel_indicator3_label.Text = _ResManager.GetString("US_indicator3", BLShared.CurrentUICulture);
				ultraLabel_indicator4_label.Text = _ResManager.GetString("US_indicator4", BLShared.CurrentUICulture);
				// The unit is hidden on the slot that holds the crest factor: slot 4 in ultrasonic
				// mode and slot 3 in vibration mode.
				ultraLabel_indicator3_unit.Visible = true;
				ultraLabel_indicator4_unit.Visible = false;
				ultraLabel_indicator1_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
				ultraLabel_indicator2_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
				ultraLabel_indicator3_unit.Text = _ResManager.GetString("US_unit", BLShared.CurrentUICulture);
			}
			else
			{
				ultraLabel_indicator1_label.Text = _ResManager.GetString("Vib_indicator1", BLShared.CurrentUICulture);
				ultraLabel_indicator2_label.Text = _ResManager.GetString("Vib_indicator2", BLShared.CurrentUICulture);
				ultraLabel_indicator3_label.Text = _ResManager.GetString("Vib_indicator3", BLShared.CurrentUICulture);
				ultraLabel_indicator4_label.Text = _ResManager.GetString("Vib_indicator4", BLShared.CurrentUICulture);
				ultraLabel_indicator3_unit.Visible = false;
				ultraLabel_indicator4_unit.Visible = true;
				ultraLabel_indicator1_unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_indicator2_unit.Text = SensorBusinessLogic.AccelerationMeasureUnit();
				ultraLabel_indicator4_unit.Text = SensorBusinessLogic.VelocityMeasureUnit();
			}
			MeasurementBase measurementBase = new UltraWave_Suite.Measurement.MeasurementBusinessLogic(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType).RetrieveMeasurement(Convert.ToInt32(m_WaveFile.MeasurementID));
			// Values are filled only for the two extended sensor groups; for any other group the
			// value labels keep their previous text. Each cast throws if the retrieved measurement
			// is of another type.
			if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
			{
				ultraLabel_indicator1_value.Text = Convert.ToDouble(((ExtendedMeasurement)measurementBase).MeasuredPrimeValue).ToString("0.##");
				ultraLabel_indicator2_value.Text = Convert.ToDouble(((ExtendedMeasurement)measurementBase).MeasuredPeakValue).ToString("0.##");
				ultraLabel_indicator3_value.Text = Convert.ToDouble(((ExtendedMeasurement)measurementBase).RealPeakValue).ToString("0.##");
				ultraLabel_indicator4_value.Text = Convert.ToDouble(((ExtendedMeasurement)measurementBase).CrestFactor).ToString("0.##");
				ultraLabel_indicator1_value.Visible = true;
				ultraLabel_indicator2_value.Visible = true;
				ultraLabel_indicator3_value.Visible = true;
				ultraLabel_indicator4_value.Visible = true;
			}
			else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
			{
				ultraLabel_indicator1_value.Text = UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)measurementBase).MeasuredPrimeValue), false).ToString("0.##");
				ultraLabel_indicator2_value.Text = UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertAccelerationValue(Convert.ToDouble(((AcceleroDynamicMeasurement)measurementBase).RealPeakValue), false).ToString("0.##");
				ultraLabel_indicator3_value.Text = Convert.ToDouble(((AcceleroDynamicMeasurement)measurementBase).CrestFactor).ToString("0.##");
				ultraLabel_indicator4_value.Text = UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertVelocityValue(Convert.ToDouble(((AcceleroDynamicMeasurement)measurementBase).Speed), false).ToString("0.##");
				ultraLabel_indicator1_value.Visible = true;
				ultraLabel_indicator2_value.Visible = true;
				ultraLabel_indicator3_value.Visible = true;
				ultraLabel_indicator4_value.Visible = true;
			}
		}

		private void UpdateIndicatorValues(double? indicator1Value, double? indicator2Value, double? indicator3Value, double? indicator4Value)
		{
			// Each value is stored and shown with up to two decimals, and a null shows an empty
			// label.
			m_indicator1Value = indicator1Value;
			if (!indicator1Value.HasValue)
			{
				ultraLabel_indicator1_value.Text = "";
			}
			else
			{
				ultraLabel_indicator1_value.Text = Convert.ToDouble(indicator1Value).ToString("0.##");
			}
			m_indicator2Value = indicator2Value;
			if (!indicator2Value.HasValue)
			{
				ultraLabel_indicator2_value.Text = "";
			}
			else
			{
				ultraLabel_indicator2_value.Text = Convert.ToDouble(indicator2Value).ToString("0.##");
			}
			m_indicator3Value = indicator3Value;
			if (!indicator3Value.HasValue)
			{
				ultraLabel_indicator3_value.Text = "";
			}
			else
			{
				ultraLabel_indicator3_value.Text = Convert.ToDouble(indicator3Value).ToString("0.##");
			}
			if (indicator4Value.HasValue)
			{
				// Unlike the first three, a null fourth value leaves m_indicator4Value at its
				// previous number; only the label is cleared.
				m_indicator4Value = Convert.ToDouble(indicator4Value);
				ultraLabel_indicator4_value.Text = Convert.ToDouble(indicator4Value).ToString("0.##");
			}
			else
			{
				ultraLabel_indicator4_value.Text = "";
			}
		}
	}
}
