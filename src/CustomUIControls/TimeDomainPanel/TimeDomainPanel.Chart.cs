using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Gigasoft.ProEssentials.Enums;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;

namespace UltraWave_Suite.CustomUIControls.TimeDomainPanel
{
    /// <summary>
    /// contains all initial values 
    /// </summary>
    /// 
    public partial class TimeDomainPanel : UserControl
    {
        /// <summary>
        /// Builds the time-domain chart for one wave file: reads the header fields and 16-bit
        /// samples, scales them, ranks the highest peaks, marks them and sets up the Play/Stop
        /// table and the date label. Every failure is logged and swallowed, so the caller never
        /// sees an exception.
        /// </summary>
        public void CreateChart(WaveFile waveFile, MeasurementNode dynamicMeasurementNode, bool withRawValues)
        {            
            try
            {
                float min = 0;
                float max = 0;

                // Both peak arrays are zeroed before the scan, so results from the previous file
                // never survive into this chart. A zero entry is what lets the first real peaks be
                // inserted.
                for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
                {
                    m_highestPeaksInAllSamplesArray[i] = new PointF(0, 0);
                }

                for (int i = 0; i < m_highestPeaksInPositiveSamplesArray.Count(); i++)
                {
                    m_highestPeaksInPositiveSamplesArray[i] = new PointF(0, 0);
                }
                
                if (this.pesgo1 == null)
                {
                    return;
                }
                // Reset and Reinitialize are marshalled to the thread that owns the chart control.
                // The property writes further down are not, so this method is expected to run
                // where those direct writes are allowed.
                if (!pesgo1.IsDisposed)
                {
                    pesgo1.Invoke((MethodInvoker)(() =>
                    {
                        pesgo1.PeFunction.Reset();
                    }));

                    pesgo1.Invoke((MethodInvoker)(() =>
                   {
                       pesgo1.PeFunction.Reinitialize();
                   }));
                }
                pesgo1.PeConfigure.PrepareImages = true;
               
                CreateSimpleSGraph();
                AddCustomMenu();
                //#################################################################################

                // START
                ////##################################### FORM YOUR WAVE FILE DETAILS #################################################
                Stream s = waveFile.WaveFileStream;
                r = new BinaryReader(s);
                ASCIIEncoding en = new ASCIIEncoding();
                // Reseting the Position of s
                s.Position = 0;
                // Locate the start of a particular section of the wavefile , i.e., Header chunkid
                chunk_id = en.GetString(r.ReadBytes(4));
                // Locate the start of a particular section of the wavefile , i.e., Header dchunksize
                s.Position = 4;
                int dChunkSize = r.ReadInt32();
                // Locate the start of a particular section of the wavefile , i.e., Header format
                s.Position = 8;
                format = en.GetString(r.ReadBytes(4));
                // Locate the start of a particular section of the wavefile , i.e., Header chunk name
                s.Position = 12;
                chunkName = en.GetString(r.ReadBytes(4));
                // Locate the start of a particular section of the wavefile , i.e., Header chunk length
                s.Position = 16;
                chunkLength = r.ReadInt32();
                // Locate the start of a particular section of the wavefile , i.e., Header compression code 
                s.Position = 20;
                compressionCode = r.ReadInt16();
                // Locate the start of a particular section of the wavefile , i.e., Header number of channels
                s.Position = 22;
                numberOfchannels = r.ReadInt16();
                // Locate the start of a particular section of the wavefile , i.e., Header sample rate
                s.Position = 24;
                sampleRate = r.ReadInt32();
                // Locate the start of a particular section of the wavefile , i.e., Header byte rate
                s.Position = 28;
                byteRate = r.ReadInt32();
                // Locate the start of a particular section of the wavefile , i.e., Header block align
                s.Position = 32;
                blockAlign = r.ReadInt16();
                // Locate the start of a particular section of the wavefile , i.e., Header bits per sample
                s.Position = 34;
                bitsPerSample = r.ReadInt16();
                //locate next chunk

                int sum = 0;
                // A format chunk length of 18 means two extra bytes follow the 16-byte format
                // block. The position then moves to 38 and sum records the 2-byte shift for both
                // the length and the data start.
                if (chunkLength == 18)
                {
                    s.Position = 38;
                    sum = 2;
                }

                // These two reads skip the next chunk's id and size. Their values are not used,
                // and the data is assumed to start at 44 plus sum.
                en.GetString(r.ReadBytes(4));
                r.ReadInt32();
                // Sample frames = (stream length - 44-byte header - sum) / bytes per frame. For
                // example, 16-bit mono is 2 bytes per frame, so a 20,044-byte stream with sum 0
                // gives 10,000 frames. bitsPerSample below 8 makes the divisor zero and throws.
                length = (int)((s.Length - 44 - sum) / (bitsPerSample / 8 * numberOfchannels));

                // A count one above the file's stated NumberOfSamples is reduced to that stated
                // count. This keeps the arrays the size the measurement reports.
                if (length == m_WaveFile.NumberOfSamples + 1)
                {
                    length = (double)(m_WaveFile.NumberOfSamples);
                }
                avgbytes = sampleRate * ((bitsPerSample / 8) * numberOfchannels);
                // Duration in seconds is data bytes divided by bytes per second. For example,
                // 10,000 frames at 2 bytes and 20,000 bytes/s gives 0.5 s, and pointsec is then
                // 0.00005 s per sample.
                secs = (length * (bitsPerSample / 8) * numberOfchannels) / avgbytes;

                // The data start is 44, or 46 when the format chunk carried the 2 extra bytes.
                s.Position = 44;
                s.Position = s.Position + sum;
                pointsec = secs / length;

                // START
                // Define the X/Y data arrays
                pesgo1.PeData.Subsets = 1;
                pesgo1.PeData.Points = (int)length;
                MyYData = new float[(int)length];
                MyXData = new double[(int)length];
                //############### Write data in X/Y data arrays #####################
                // save the MIN and MAX values for Y axis when we deal with Manual Scale
                // you can ignore it if you are going to use auto scale

                if (m_amplification == null)
                {
                    // With no amplification known, samples are plotted as raw integers. The scaled
                    // branch below would have no gain to divide by.
                    m_isManual = true;
                }
                int count = 0;
                // The loop reads one Int16 per pass while at least two bytes remain, up to the
                // end of the arrays.
                while (s.Position <= s.Length - 2 && count < MyYData.Length)
                {
                    // X is one-based in time: the first sample sits at pointsec, not at zero.
                    MyXData[count] = pointsec * count + pointsec;
                    double SingleData = System.Convert.ToInt32(r.ReadInt16());
                    if (m_isManual)
                    {
                        MyYData[count] = (float)SingleData;
                        // F the mic sensor data is a raw date type
                    }
                    else
                    {
                        // Counts are mapped onto 5 V over 65535 steps, and the amplification in dB
                        // is undone by dividing by 10^(dB/20). For example, 40 dB divides by 100.
                        // The ultrasonic result is then multiplied by 1,000,000. Other sensors are
                        // divided by 0.1.
                        if (dynamicMeasurementNode.IsUltraSonic)
                            // If the senosr type is ultrasonic
                            MyYData[count] = (float)(System.Convert.ToDouble(SingleData) / 65535 * 5 / Math.Pow(10, System.Convert.ToDouble(m_amplification) / 20) * 1000000);
                        else
                            // If the senosr type is non- ultrasonic, says BAN , EMG or BATV
                            MyYData[count] = (float)(System.Convert.ToDouble(SingleData) / 65535 * 5 / Math.Pow(10, System.Convert.ToDouble(m_amplification) / 20) / 0.1);
                    }

                    // min and max start at 0, so the range always includes zero. A signal that is
                    // entirely positive still gets a minimum of 0.
                    if (MyYData[count] > max)
                        max = (float)MyYData[count];
                    if (MyYData[count] < min)
                        min = (float)MyYData[count];
                    count++;
                }

                for (int j = 0; j < MyYData.Length; j++)
                {
                    var isHighPeak = false;
                    //If the first value of the arrray
                    if (j == 0 && MyYData.Length != 0)
                    {
                        // Positive samples count as peaks when they are local maxima, and zero or
                        // negative samples when they are local minima. Both directions are treated
                        // as peaks.
                        if (MyYData[j] > 0)
                        {
                            if (MyYData[j] > MyYData[j + 1])
                            {
                                isHighPeak = true;
                            }
                        }
                        else
                        {
                            if (MyYData[j] < MyYData[j + 1])
                            {
                                isHighPeak = true;
                            }
                        }
                    }
                    //If the last value of array
                    else if (j == MyYData.Length - 1 && MyYData.Length > 1)
                    {
                        if (MyYData[j] > 0)
                        {
                            if (MyYData[j] > MyYData[j - 1])
                            {
                                isHighPeak = true;
                            }
                        }
                        else
                        {
                            if (MyYData[j] < MyYData[j - 1])
                            {
                                isHighPeak = true;
                            }
                        }
                    }
                    else
                    {
                        //if its positive value
                        if (MyYData[j] > 0)
                        {
                            //check if value is greaterthan previous and next value then its peak value
                            if (MyYData[j] > MyYData[j - 1] && MyYData[j] > MyYData[j + 1])
                            {
                                isHighPeak = true;
                            }
                        }
                        //else if its negative
                        else
                        {
                            //check if value is smallerthan previous and next value then its peak value
                            if (MyYData[j] < MyYData[j - 1] && MyYData[j] < MyYData[j + 1])
                            {
                                isHighPeak = true;
                            }
                        }
                    }

                    // Insertion into a fixed-size array that is sorted by descending magnitude.
                    // Later entries shift down one place, and the smallest falls off the end.
                    if (isHighPeak)
                    {
                        // Order array of Both High and Low peak value 
                        for (int i = 0; i < m_highestPeaksInAllSamplesArray.Count(); i++)
                        {
                            // ">=" puts a new peak ahead of earlier peaks of equal magnitude. The
                            // array is sorted by absolute value, so large negative troughs rank
                            // alongside positive peaks.
                            if (Math.Abs(MyYData[j]) >= Math.Abs(m_highestPeaksInAllSamplesArray[i].Y))
                            {
                                for (int k = m_highestPeaksInAllSamplesArray.Count() - 1; k > i; k--)
                                {
                                    m_highestPeaksInAllSamplesArray[k] = m_highestPeaksInAllSamplesArray[k - 1];
                                }
                                // The slot is updated field by field. This only changes the stored
                                // point if the array holds PointF values directly, which the
                                // element assignments above also rely on.
                                m_highestPeaksInAllSamplesArray[i].Y = MyYData[j];
                                m_highestPeaksInAllSamplesArray[i].X = (float)MyXData[j];
                                break;
                            }
                        }

                        // Order array of only High peak value 

                        for (int i = 0; i < m_highestPeaksInPositiveSamplesArray.Count(); i++)
                        {
                            // Only positive peaks greater than the current entry are ranked here.
                            // Ties keep the earlier peak, unlike the all-values ranking above.
                            if (MyYData[j] >= 0 && MyYData[j] > m_highestPeaksInPositiveSamplesArray[i].Y)
                            {
                                for (int k = m_highestPeaksInPositiveSamplesArray.Count() - 1; k > i; k--)
                                {
                                    m_highestPeaksInPositiveSamplesArray[k] = m_highestPeaksInPositiveSamplesArray[k - 1];
                                }
                                m_highestPeaksInPositiveSamplesArray[i].Y = MyYData[j];
                                m_highestPeaksInPositiveSamplesArray[i].X = (float)MyXData[j];
                                break;
                            }
                        }
                    }
                }

                // The radio button decides which ranking is shown. The shown code then reads
                // m_highestPeaksArray, which it never assigns, so that call is expected to fill
                // it.
                ShowHighestPeakValues(radbtn_allValues.Checked);

                // Peak annotations continue the vertical-line numbering, and m_highestPeakIndex
                // remembers where the peak markers begin.
                m_highestPeakIndex = m_vertLinesCounter;
                for (int i = 0; i < m_highestPeaksArray.Count(); i++)
                {
                    DrawHighPeakAnnotation("#" + (i + 1).ToString(), m_highestPeaksArray[i].X, m_highestPeaksArray[i].Y, m_vertLinesCounter);
                    m_vertLinesCounter++;
                }
                // The stream is rewound so later readers, such as playback, start from the header.
                s.Position = 0;
                pesgo1.PeData.UsingXDataii = true;
                pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                // The Y range is padded 25% beyond the extremes. Because min is never above zero,
                // a flat or all-positive signal still keeps zero in view.
                pesgo1.PeGrid.Configure.ManualMaxY = max * 1.25;
                pesgo1.PeGrid.Configure.ManualMinY = min * 1.25;
                // The X and Y arrays are passed to the chart through the raw API with fixed
                // property ids. The count passed must match the Points value set earlier.
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 3013, MyXData, (int)length);
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, MyYData, (int)length);

                MeasurementBusinessLogic measurementBusinessLogic = new MeasurementBusinessLogic(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);
                DateTime date = measurementBusinessLogic.RetrieveMeasurementDateTime(Convert.ToInt32(m_WaveFile.MeasurementID));
                // The subset label carries the measurement date, which comes from the measurement
                // record rather than the wave file.
                pesgo1.PeString.SubsetLabels[0] = date.ToString();
                // count is the number of samples actually read, so the cursor starts at the middle
                // of the real data.
                pesgo1.PeUserInterface.Cursor.Point = count / 2;  // Put cursor at mid of the grid
                pesgo1.PeUserInterface.Cursor.Mode = CursorMode.DataCross;
                pesgo1.PeUserInterface.Cursor.MouseCursorControl = true;
                pesgo1.PeUserInterface.HotSpot.Data = true;
                pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.Medium;
                pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Medium;
                // Vertical Right Scrollbar
                pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;   // allow you to pan the graph
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;   // allow PE to zoom scrolling thumb 
                pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = MouseWheelFunction.HorizontalZoom;  // use mouse wheel for zooming
                pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5;
                pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2;
                pesgo1.PePlot.Option.BarGlassEffect = true;
                pesgo1.PePlot.ZoomWindow.Show = true;
                pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = AnnotationZoomWindow.InsideWindow;
                pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
                pesgo1.PePlot.Method = SGraphPlottingMethod.Line;
                pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
                pesgo1.PeUserInterface.Dialog.PlotCustomization = false;
                pesgo1.PeUserInterface.Cursor.PromptTracking = true;
                pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues;
                pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.Text;
                // X axis is Sec Type
                pesgo1.PeData.SpeedBoost = 1;
                pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;
                pesgo1.PeColor.BitmapGradientMode = false;
                pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;
                pesgo1.PeUserInterface.Allow.FocalRect = false;                                           // Not to show border when a hotspot is selected

                pesgo1.PeConfigure.PrepareImages = true;
                pesgo1.PeConfigure.CacheBmp = true;
                pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.Transparent;

                pesgo1.PeData.AutoScaleData = false;
                pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;
                pesgo1.PePlot.Option.LineShadows = false;          // No line shadow
                pesgo1.PeGrid.Option.CustomGridNumbersX = true;


                // START
                // MAKE TABLE ANNOTATION
                pesgo1.PeAnnotation.Show = true;
                pesgo1.PeAnnotation.Table.Working = 0;
                pesgo1.PeAnnotation.Table.Rows = 2;
                pesgo1.PeAnnotation.Table.Columns = 1;
                pesgo1.PeAnnotation.Table.Type[0, 0] = LegendAnnotationType.BackgroundColor;           // set the lanemd background color
                
                // The hotspot table cell acts as the Play/Stop button. Its text and colour must
                // follow isPlayingSong so the next click does the matching action.
                if (isPlayingSong == true)
                {
                    pesgo1.PeAnnotation.Table.Text[0, 0] = " ";
                    pesgo1.PeAnnotation.Table.Text[0, 0] = "      Stop";             // Set the button to Stop, while play song
                    pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 255, 0, 0);
                }
                else
                {
                    pesgo1.PeAnnotation.Table.Text[0, 0] = " ";
                    pesgo1.PeAnnotation.Table.Text[0, 0] = "      Play";              // Set the button to Play, while not playing song
                    pesgo1.PeAnnotation.Table.Color[0, 0] = Color.FromArgb(255, 50, 205, 50);                     // set the lanemd color
                }
                pesgo1.PeAnnotation.Table.HotSpot[0, 0] = true;
                pesgo1.PeAnnotation.Table.Show = true;
                // Table Annotation Configuration Methods
                pesgo1.PeAnnotation.Table.Location = SGraphTALocation.TopLeft;               // Locate the table at top left hand corner
                pesgo1.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.Plot;
                pesgo1.PeAnnotation.Table.X = 70;
                pesgo1.PeAnnotation.Table.Y = 0;
                pesgo1.PeAnnotation.Table.AxisLocation = SGraphTAAxisLocation.Plot;
                pesgo1.PeAnnotation.Table.BackColor = Color.Empty;
                pesgo1.PeAnnotation.Table.HeaderRows = 0;
                pesgo1.PeAnnotation.Table.HeaderColumn = false;
                pesgo1.PeAnnotation.Table.Border = TABorder.DropShadow;
                pesgo1.PeAnnotation.Table.TextSize = 105;
                // STOP
                pesgo1.PeData.NullDataValue = -999999;                                 // Value to skip graphing
                LoadSavedCursors();
                pesgo1.PeAnnotation.Graph.Show = true;
                // make the graph is surface shading mode
                pesgo1.PeData.Filter2D = Filter2D.Average;
                // if using 3D Mode  different
                pesgo1.PeConfigure.Composite2D3D = Composite2D3D.Only3D;
                pesgo1.PeFunction.Force3dxNewColors = true;
                // When using Filter2D = IsoLine or IsoBand you must -
                // force new colors every time it is built
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;
                // When using Filter2D = IsoLine or IsoBand you must -
                // force vertice  every time it is built
                pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;
                pesgo1.PeUserInterface.Menu.ViewingStyle = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.BorderType = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.FontSize = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.DataPrecision = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.DataShadow = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.GridBold = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.GridInFront = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.GridLine = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.GridBands = MenuControl.Show;
                pesgo1.PeUserInterface.Menu.CustomizeDialog = MenuControl.Show;
                if (dynamicMeasurementNode.IsUltraSonic)
                {
                    // Ultrasonic data takes its unit label from resources, and all other sensors
                    // use "g".
                    pesgo1.PeString.YAxisLabel = _ResManager.GetString("String23", Base_Classes.BLShared.CurrentUICulture);
                }
                else
                {
                    pesgo1.PeString.YAxisLabel = "g";
                }
                pesgo1.PeFunction.Force3dxNewColors = true;
                // When using Filter2D = IsoLine or IsoBand you must -
                // force new colors every time it is built
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;
                // A failure while rebuilding the image is ignored, for example when the control is
                // disposed between the check and the Invoke. The refresh below is still attempted.
                try
                {

                if(!pesgo1.IsDisposed)
                {
                    pesgo1.Invoke((MethodInvoker)(() =>
                    {
                        pesgo1.PeFunction.ReinitializeResetImage();
                    }));
                }
                }
                catch(Exception)
                {

                }

                try
                {

                    if (!pesgo1.IsDisposed)
                    {
                        // BeginInvoke queues the refresh and hides the loading indicator without
                        // waiting for them to run.
                        this.BeginInvoke((MethodInvoker)(pesgo1.Refresh));
                        this.BeginInvoke((MethodInvoker)(this.HideLoading));
                    }
                }
                catch (Exception ex)
                {
                    Log.Instance.LogMsg(ex.Message + ": Module Name - TimeDomainPanel" + " : FunctionName - CreateChart --> 1", Log.Level.Error);
                }
                // STOP

            }
            catch (Exception ex)
            {
                // Any failure, including a bad header, a short stream or a database error, leaves
                // the chart partly built. The failure is only logged.
                Log.Instance.LogMsg(ex.Message + ": Module Name - TimeDomainPanel" + " : FunctionName - CreateChart --> 2", Log.Level.Error);
            }
        }
    }
//******************************************************************************************
}
