using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using System.IO;
using UltraWave_Suite.Node;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Measurement;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
	public partial class FrequencyDomainPanel : UserControl
	{
		#region Functions
		
		private void CreateSimpleSGraph()
		{
            //*****************************
            //Set for FFT startup the MouseDragging orientation and properties to Both x and y axes continuously as long as the mouse button is down
            //*****************************
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true;
            pesgo1.PeUserInterface.Scrollbar.MouseDraggingY = true;

            //*****************************
            // Set some defaults and initialize a few items
            //*****************************
            // Set Bar Bevel Style
            pesgo1.PePlot.Option.BarGlassEffect = true;
            pesgo1.PePlot.Option.AreaGradientStyle = PlotGradientStyle.Rainbow;
            pesgo1.PePlot.Option.AreaBevelStyle = BevelStyle.InsetLight;
            pesgo1.PePlot.Option.SplineGradientStyle = PlotGradientStyle.Rainbow;
            pesgo1.PePlot.Option.SplineBevelStyle = SplineBevelStyle.InsetLight;
            pesgo1.PePlot.Option.AreaBorder = 1;
            
            //Sets the Preparation of Images to True
            pesgo1.PeConfigure.PrepareImages = true;
            // Set Line Shadow

            pesgo1.PePlot.DataShadows = DataShadows.Shadows;

            // Disable unnecessary items
            pesgo1.PeUserInterface.Allow.FocalRect = false; // This is the dotted box created by ctrl+drags around a pie chart

            // Set the type of graph
            pesgo1.PePlot.Method = SGraphPlottingMethod.Bar;

            // Show both grid lines
            pesgo1.PeGrid.LineControl = GridLineControl.Both;
            pesgo1.PeGrid.Style = GridStyle.Dot;
            pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.HorzAndVert; // Horizontal and Vertical zooming
            pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.FramedRect;
            pesgo1.PeString.MainTitle = ""; // Setting the Title
            pesgo1.PeString.SubTitle = " ";
            pesgo1.PeString.YAxisLabel = ""; //Setting Y Axis Label
            pesgo1.PeString.XAxisLabel = m_FrequencyUnitValue;  //Setting X Axis Label
            pesgo1.PeString.SubsetLabels[0] = ""; //Setting Label on the Legend
            pesgo1.PeColor.SubsetColors[0] = Color.DodgerBlue;
            pesgo1.PeLegend.SubsetLineTypes[0] = LineType.MediumSolid; // For the legend icon
            pesgo1.PeLegend.SimplePoint = true;
            pesgo1.PeLegend.SimpleLine = true;
            pesgo1.PeLegend.Style = Gigasoft.ProEssentials.Enums.LegendStyle.OneLineTopOfAxis;
            pesgo1.PeGrid.Option.MultiAxisStyle = MultiAxisStyle.SeparateAxes;
            pesgo1.PePlot.Option.GradientBars = 8;
            pesgo1.PeConfigure.TextShadows = TextShadows.Shadows;
            // Larger More Readable Font for the Titles
            pesgo1.PeFont.MainTitle.Bold = true; //Set font for Graph Main Title
            pesgo1.PeFont.SubTitle.Bold = true;  //Set font for Graph Sub Title
            // More Readable Font for the Axis
            pesgo1.PeFont.Label.Bold = true; //Set font for Graph Labels
            pesgo1.PeFont.Label.Font = "Arial"; //Set font for Graph Labels
            pesgo1.PePlot.Option.LineShadows = true;
            //Sets the font size of the graph
            pesgo1.PeFont.FontSize = FontSize.Large;
            // Scroll Zooming - makes the mouse wheel zoom a bit smoother
            pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
            // Change the decimal placing
            pesgo1.PeData.Precision = DataPrecision.ThreeDecimals;
            // Turn on and off text anti-aliasing, depending on the type of monitor
            pesgo1.PeFont.Fixed = true;
            // Narrow Grid Bands
            pesgo1.PeColor.BitmapGradientMode = true;
            // Add style to Graph
            pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;
            // Allow enhanced resolution print images
            pesgo1.PeSpecial.DpiX = 800;
            pesgo1.PeSpecial.DpiY = 600;
            //Use DirectX rendering engine in order tos upport transparency
            pesgo1.PeConfigure.RenderEngine = RenderEngine.Direct3D;
            //Enables anti-aliased graphic rendering
            pesgo1.PeConfigure.AntiAliasGraphics = true;
            //Enables anti-aliased text rendering
            pesgo1.PeConfigure.AntiAliasText = true;
            pesgo1.PeConfigure.BorderTypes = TABorder.Inset;
            // Ensure ticks (e.g along the bottom x axis) are present
            pesgo1.PeGrid.Option.ShowTickMarkY = ShowTickMarks.Outside;
            pesgo1.PeGrid.Option.ShowTickMarkX = ShowTickMarks.Outside; // Enable showing ticks along the bottom x axis
            // Set black colors
            pesgo1.ForeColor = Color.Black;
            pesgo1.PeColor.Text = Color.Black;
            pesgo1.PeFont.Label.Bold = true; //Set font for Graph Labels
            pesgo1.PeFont.Label.Font = "Arial"; //Set font for Graph Labels
            pesgo1.PeConfigure.TextShadows = TextShadows.NoShadows;
        }

		
        /// <summary>
        /// Creates the chart from any FFT file.
        /// </summary>
        /// <param name="waveFileStream">Wave (fft) file stream.</param>
        /// <param name="dynamicMeasurementNode">Dynamic node.</param>
        /// <param name="measurementId">Measurement Id.</param>
        /// <param name="numberOfSamples">Number of samples.</param>
        /// <param name="velocityUnitType">Velocity unit type.</param>
        /// <param name="accelerationUnitType">Acceleration unit type.</param>
        /// <param name="frequencyUnitType">Frequency unit type.</param>
        /// <param name="velocityUnitValue">Velocity unit value.</param>
        /// <param name="accelerationUnitValue">Acceleration unit value.</param>
        /// <param name="specialFFTFunction">Special FFT function.</param>
		public void CreateChart(Stream waveFileStream,Object dynamicMeasurementNode, Object measurementId, Object numberOfSamples, Object velocityUnitType, Object accelerationUnitType, Object frequencyUnitType, Object velocityUnitValue, Object accelerationUnitValue, Object specialFFTFunction)
        {
			try
			{
				// Timing starts here so that the elapsed seconds measured at the end cover the
				// whole load, transform and plot.
				m_timeSpend = DateTime.Now;
				m_numberOfSamples = (int)numberOfSamples;
				m_measurementId = (int)measurementId;
				string uVelocityType = (string)velocityUnitType;
				string uAccelerationType = (string)accelerationUnitType;
				string uFrequencyType = (string)frequencyUnitType;
				string uVelocityValue = (string)velocityUnitValue;
				string uAccelerationValue = (string)accelerationUnitValue;

				//Clear any old values in PointF Array - earlier values are being printed in Peaks sometimes
				for (int index = 0; index < m_highestPeaksInAllSamplesArray.Count(); index++)
				{
					m_highestPeaksInAllSamplesArray[index] = new PointF(0,0);
				}
				
                if (pesgo1 == null) return;

                // Invoke runs Reset and Reinitialize on the thread that owns the chart. This
                // matters because CreateChart finishes with BeginInvoke calls, which suggests it
                // can be called from a worker thread.
                if ( !pesgo1.IsDisposed )
                    pesgo1.Invoke(new MethodInvoker(() => { pesgo1.PeFunction.Reset(); }));
                if ( !pesgo1.IsDisposed )
                    pesgo1.Invoke(new MethodInvoker(() => { pesgo1.PeFunction.Reinitialize(); }));
                
				pesgo1.PeConfigure.PrepareImages = true;
				CreateSimpleSGraph();
				
				AddCustomMenu();
			
				MeasurementNode dynamicMeasurementNodeLocal = (MeasurementNode)dynamicMeasurementNode;
				SpecialFFTFunction specialFFTFunctionLocal = (SpecialFFTFunction)specialFFTFunction;
				m_SpecialFFTFunction = specialFFTFunctionLocal;
				
				fs = waveFileStream;
				r = new BinaryReader(fs);
				// The header fields are read at the fixed offsets of the canonical RIFF/WAVE
				// layout: the fmt chunk size at 16, the channel count at 22, the sample rate at 24
				// and the bits per sample at 34.
				fs.Position = 16;
				this.chunkLength = r.ReadInt32();

				fs.Position = 22;
				this.channel = r.ReadInt16();

				fs.Position = 24;
				this.samplerate = r.ReadInt32();

				fs.Position = 34;
				this.bitspersample = r.ReadInt16();

				int addition = 0;
				// A fmt chunk of 18 bytes carries a 2-byte extension. That shifts the start of the
				// sample data from 44 to 46, so the 2 bytes are taken off the data length and
				// added to the read position.
				if (this.chunkLength == 18)
				{
					fs.Position = 38;
					addition = 2;
				}
				// This is the number of sample frames. For example, a mono 16-bit file of 2044
				// bytes gives (2044 - 44) / (2 * 1) = 1000 frames.
				this.length = (int)(fs.Length - 44 - addition) / ((this.bitspersample / 8) * this.channel);
				// A frame count that is exactly one more than the stored sample count is trimmed
				// back, so the loop below reads the expected number of samples.
				if (length == (m_numberOfSamples + 1)) length = m_numberOfSamples;
				this.avgbytes = this.samplerate * ((this.bitspersample / 8) * this.channel);

				this.secs = (this.length * ((this.bitspersample / 8) * this.channel)) / this.avgbytes;
				fs.Position = 44;
				fs.Position = fs.Position + addition;
				int m_len = 2;
			
				// 0.693147181 is ln 2, so this line computes ceil(log2(length)). The loop then
				// doubles m_len from 2, which gives the next power of two. For length 1000, log2
				// is about 9.97, power is 10, and m_len is 2 doubled 9 times, which is 1024.
				int power=(int)System.Math.Ceiling(System.Math.Log(this.length)/0.693147181);
				for (int i=1;i<power;i++) m_len += m_len;
			
				MyYData = new List<float>();
            	MyXData = new List<float>();
				
            	// This is the spacing between frequency bins in Hz. For example, 8000 samples per
            	// second over 1000 samples gives 8 Hz per bin.
            	pointsec = samplerate / length;
            	// Frequency unit type 1 is RPM. Bin spacing and X values are multiplied by 60 to
            	// convert cycles per second into revolutions per minute.
            	if (m_FrequencyUnitType != string.Empty && Convert.ToInt32(m_FrequencyUnitType) == 1)
				{
					pointsec = pointsec*60; // If RPM selected.
                    m_FrequencyUnitCoef = 60;
				}
				else
				{
					m_FrequencyUnitCoef = 1;
				}
				
				// The window must have one coefficient per sample, because each sample k is
				// multiplied by fWindow[k] below. The window therefore has to be built before the
				// read loop.
				fWindow = new double[(int)this.length];
				Make_Window_Wave((int)(length));
				Make_CPG_and_ENBW_Coef();
				//Setting manual mode if no Amplification value is stored in the database
            	if (m_amplification == null)
            	{
                	m_isManual = true;
            	}

            	double[] px = new double[(int)length];
            	for (int k = 0; k < this.length; k++)
            	{
                	// Each branch reads exactly one Int16 per sample, except the ultrasound k == 0
                	// case, which reads nothing. That keeps the stream position matched to the
                	// sample index.
                	if(m_isManual == true)
                	{
                    	double tmp = Math.Abs(r.ReadInt16()) * fWindow[k];
                    	px[k] = tmp;
                   	}
                    else
                    {
                        if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Ultrasound_Extended)
                        {
							if(k==0)
							{
								px[k]=0;
							}
							else
							{
								// The raw count is scaled by 5 / 65535 to volts, then divided by
								// the amplifier gain 10^(dB/20), then multiplied by 1e6. For
								// example, 20 dB gives a divisor of 10. The windowed value is
								// squared.
								double tmp = Math.Pow((Convert.ToDouble(r.ReadInt16()) / 65535 * 5 / Math.Pow(10, Convert.ToDouble(m_amplification) / 20)* 1000000    ) * fWindow[k],2);
	                        	px[k] = tmp;
							}	
                        }
                        if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended)
                        {
                            // Same count-to-volts scaling and dB gain removal as the ultrasound
                            // branch, but the windowed value is divided by 0.1 and not squared.
                            double tmp = (Convert.ToDouble(r.ReadInt16()) / 65535 * 5 / Math.Pow(10, Convert.ToDouble(m_amplification) / 20)) * fWindow[k] / 0.1 ;
                            px[k] = tmp;
                        }
                    }
                	
                }
            	// The window is released once it has been applied, to free memory before the
            	// transform allocates its own arrays.
            	fWindow = null;

            	double[] x = FftC2C(px, true);
            	GC.Collect();
            	double temp = 1;
            	
            	// temp is the output unit factor. It stays 1 unless an inch-based velocity unit or
            	// a non-default acceleration unit is selected for an accelerometer.
            	if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType == SensorBusinessLogic.SensorGroups.Accelerometer_Extended )
            	{
            		if(m_SpecialFFTFunction==SpecialFFTFunction.VibrationVelocity)
            		{
            			if(uVelocityType!=string.Empty && Convert.ToInt32(uVelocityType)==1)
            				temp=MeasurementBusinessLogic.VelocityUnitConvertFactor(Convert.ToInt32(uVelocityType));
            		}
            		else
            		{
            			if(uAccelerationType!=string.Empty && (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(uAccelerationType)==SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared)
            				temp=MeasurementBusinessLogic.AcceleratonUnitConvertFactor(Convert.ToInt32(uAccelerationType));
            			else if(uAccelerationType!=string.Empty && (SensorBusinessLogic.AccelerationUnits)Convert.ToInt32(uAccelerationType)==SensorBusinessLogic.AccelerationUnits.InchPerSecSquared)
            				temp=MeasurementBusinessLogic.AcceleratonUnitConvertFactor(Convert.ToInt32(uAccelerationType));
            		}
            	}

            	// For ultrasonic measurements the four lowest bins are zeroed, so they can never
            	// become a ranked peak or set the Y-axis maximum.
            	if (m_dynamicMeasurementNode.IsUltraSonic == true && x.Length > 0)
            	{
            		x[0] = 0;
            		x[1] = 0;          
                	x[2] = 0;          
                	x[3] = 0;          
            	}
				double maxValueOfY=0;
            	int counter = 0;
            	for (int i = 0; i < x.Length; i++)
            	{
                	double multipy = 1;
                	// This converts acceleration to velocity by dividing by 2*pi*f, where f = bin
                	// spacing * counter, and scaling by 9806.7 (g in mm/s²). Bin 0 is skipped
                	// because f would be zero and the division would blow up.
                	if (m_SpecialFFTFunction == SpecialFFTFunction.VibrationVelocity && counter > 0)
                	{
                    	multipy = (9806.7 / (2 * Math.PI * (samplerate / length) * counter));
                	}

            		// temp coefficient of acceleration denendent vib.vel.
            		double magnitude = x[i] * multipy * temp;
            		double nextMagnitude = 0;

            		// The next bin is given the same unit, window and CPG corrections as the
            		// current one, so the peak test compares like with like.
            		if (i < x.Length - 1)
            		{
                		nextMagnitude = x[i + 1] * multipy * temp;
                		// Multiplying by sqrt(2)/2 turns a peak amplitude into an RMS value, which
                		// matches the "(RMS)" label on the Y axis.
                		nextMagnitude = nextMagnitude * (Math.Sqrt(2) / 2);
                		nextMagnitude = nextMagnitude * m_cpgCoef;
                    	
                	}
                
					// Corrected FFT values after converstion of window function
                	magnitude = magnitude * (Math.Sqrt(2) / 2);
                	// Corrected FFT value after converstion according to CPG diferences
                	magnitude = magnitude * m_cpgCoef;

                    // This is the X value of bin counter. For example, with 8000 samples per
                    // second, 512 bins and counter 10: 2 * 8000 * 10 / (4 * 512) = 78.125. The 2L
                    // keeps the product in long arithmetic before it is converted to float.
                    float tmp = (float)(2L * samplerate * counter) / (4 * x.Length);

                    MyXData.Add(tmp * m_FrequencyUnitCoef);

                    MyYData.Add((float)magnitude);
                	if (magnitude > maxValueOfY) maxValueOfY = magnitude;
                	
                	// Determine Peak Points
					bool IsPeak = false;
					// The first point has no left neighbour, so it is compared only with the next
					// bin. A positive value is a peak if it is higher than the next bin. A zero or
					// negative value counts if it is lower.
					if (counter == 0 && x.Length >0) // First point
					{
						if (MyYData[i] > 0)
						{
							if (MyYData[counter] > nextMagnitude)
							{
								IsPeak = true;
							}
						}
						else if (MyYData[counter] < nextMagnitude)
						{
							IsPeak = true;
						}
					}
					else if (counter == (x.Length - 1) && x.Length > 1)  // Last Point
					{
						// Ultrasonic peaks above 2300 Hz are ignored (tmp is in Hz, before the RPM
						// factor).
						if ((m_dynamicMeasurementNode.IsUltraSonic &&  tmp <= 2300)  ||  m_dynamicMeasurementNode.IsUltraSonic == false)
						{
							if (MyYData[counter] > 0)
							{
								if (MyYData[counter] > MyYData[counter - 1])
								{
									IsPeak = true;
								}
							}
							else if (MyYData[counter] < MyYData[counter - 1])
							{
								IsPeak = true;
							}
						}
					}
					else  // In between points
					{
						// An interior peak must be above both neighbours, or below both when the
						// value is zero or negative.
						if ((m_dynamicMeasurementNode.IsUltraSonic && tmp <= 2300) || m_dynamicMeasurementNode.IsUltraSonic == false)
						{
	
								if (MyYData[counter] > 0)
								{
									if ((MyYData[counter] > MyYData[counter - 1]) && (MyYData[counter] > nextMagnitude))
									{
										IsPeak = true;
									}
								}
								else if ((MyYData[counter] < MyYData[counter - 1]) && (MyYData[counter] < nextMagnitude))
								{
									IsPeak = true;
								}
							
						}
					}
					
					if (IsPeak)
					{
						// The array is kept sorted by descending absolute magnitude. A new peak is
						// put at the first slot it beats, the lower entries shift down one place,
						// and the last entry drops off. Duplicates of equal size do not displace
						// existing entries.
						for (int peaksCounter = 0; peaksCounter < m_highestPeaksInAllSamplesArray.Count(); peaksCounter++)
						{
							if (Math.Abs(MyYData[counter]) > Math.Abs(m_highestPeaksInAllSamplesArray[peaksCounter].Y))
							{
								for (int index = (m_highestPeaksInAllSamplesArray.Count() - 1); index > peaksCounter; index--)
								{
									m_highestPeaksInAllSamplesArray[index] = m_highestPeaksInAllSamplesArray[index - 1];
								}
								// PointF is a struct, so its fields are set directly on the array
								// element. A copy would not change the array.
								m_highestPeaksInAllSamplesArray[peaksCounter].Y = MyYData[counter];
								m_highestPeaksInAllSamplesArray[peaksCounter].X = MyXData[counter];
								break;
							}
						}
					}
					counter++;
            	}

            	this.m_maxY = maxValueOfY;

                //Free unmanaged memory by the Garbage collector
            	x = null;
            	GC.Collect();
                
				// Ranking is always by magnitude. This optional reordering by X happens only after
				// all bins are processed, so it does not affect which peaks were kept.
				if(radbtn_OrderByFrequency.Checked)
				{
					m_highestPeaksInAllSamplesArray = m_highestPeaksInAllSamplesArray.OrderBy(p => p.X).ToArray();
				}
				
            
				// Show the calculated and determined "Highest peaks in all samples" values 
            	ShowHighestPeakValues();				
				
				
            	// Annotate peak values
            	m_highestPeakIndex = m_vertLinesCounter;
            	// Each annotation takes the next vertical-line slot. m_highestPeakIndex records
            	// where this chart's peak markers start.
            	for (int intPeaksCounter = 0; intPeaksCounter < m_highestPeaksInAllSamplesArray.Count(); intPeaksCounter++)
            	{
            		DrawHighPeakAnnotation("#" + (intPeaksCounter + 1).ToString(), m_highestPeaksInAllSamplesArray[intPeaksCounter].X, m_highestPeaksInAllSamplesArray[intPeaksCounter].Y, m_vertLinesCounter);
            		m_vertLinesCounter++;
            	}
            	
                pesgo1.PeData.Subsets = 1;
                pesgo1.PeData.Points = MyYData.Count;
                pesgo1.PeGrid.Configure.ManualScaleControlY = ManualScaleControl.MinMax;
                // 15% headroom above the largest magnitude leaves room for the peak labels.
                pesgo1.PeGrid.Configure.ManualMaxY = maxValueOfY * 1.15;
                pesgo1.PeGrid.Configure.ManualMinY = 0;
                // Only the maximum X is fixed, and only for the sensor cases below. The first
                // factor in each branch is 60 times the Hz limit, to match the RPM scale.
                pesgo1.PeGrid.Configure.ManualScaleControlX = ManualScaleControl.Max;
                
                if (m_dynamicMeasurementNode.IsUltraSonic == true)
                {
                	if (uFrequencyType != string.Empty)
		            {
		                if (Convert.ToInt32(uFrequencyType) == 1)
		                {
		                    pesgo1.PeGrid.Configure.ManualMaxX = 13800;
		                }
		                else
		                {
		                    pesgo1.PeGrid.Configure.ManualMaxX = 2300;
		                }
		            }
                }
                else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E01")
                {
                    if (uFrequencyType != string.Empty)
                    {
                        if (Convert.ToInt32(uFrequencyType) == 1)
                        {
                            pesgo1.PeGrid.Configure.ManualMaxX = 60000;
                        }
                        else
                        {
                            pesgo1.PeGrid.Configure.ManualMaxX = 1000;
                        }
                    }
                }
                else if (m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SoftID == "0x0E02")
                {
                	if (uFrequencyType != string.Empty)
                    {
                        if (Convert.ToInt32(uFrequencyType) == 1)
                        {
                            pesgo1.PeGrid.Configure.ManualMaxX = 600000;
                        }
                        else
                        {
                            pesgo1.PeGrid.Configure.ManualMaxX = 10000;
                        }
                    }
                }
                

                // Set arrays - This is the fastest and most efficient way to send X&Y values to the control!
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2135, MyXData.ToArray(), MyXData.Count);
                Gigasoft.ProEssentials.Api.PEvsetW(pesgo1.PeSpecial.HObject, 2140, MyYData.ToArray(), MyYData.Count);

                //Set title in chart for a measurement
                MeasurementBusinessLogic measurementBLObj = new MeasurementBusinessLogic(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);
                DateTime measurementDate = measurementBLObj.RetrieveMeasurementDateTime(m_measurementId);
                pesgo1.PeString.SubsetLabels[0] = measurementDate.ToString();

                //Drag to Zoom Option
                pesgo1.PeUserInterface.Cursor.Mode = CursorMode.NoCursor;
                pesgo1.PeUserInterface.Cursor.MouseCursorControl = true; // Mouse cursor enabled
                // Make the X Axis Clickable - for instructions
                pesgo1.PeUserInterface.HotSpot.Data = true;
                pesgo1.PeUserInterface.HotSpot.XAxisLineAnnotation = AnnotationHotSpot.Value; // Make the X Axis Clickable - for instructions
                pesgo1.PeUserInterface.HotSpot.GraphAnnotation = AnnotationHotSpot.Value;

                // Allow Mouse Dragging
                pesgo1.PeUserInterface.Scrollbar.MouseDraggingX = true; // Mouse dragging enabled along the x-axis
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.MouseWheelFunction = MouseWheelFunction.ZoomEntireGraph; // Mouse wheel zooms entire graph (horizontally)
                pesgo1.PeUserInterface.Allow.Zooming = AllowZooming.Horizontal;
                // Make the Mouse Wheel Zoom Faster and Smoother
                pesgo1.PeUserInterface.Scrollbar.MouseWheelZoomSmoothness = 5; // Mouse wheel zooming - 5 times new/old size
                pesgo1.PeUserInterface.Scrollbar.PinchZoomSmoothness = 2; // Trackpad zooming - 2 times new/old size

                // Bar glass effect
                pesgo1.PePlot.Option.BarGlassEffect = true;

                // Select Line Chart
                pesgo1.PePlot.ZoomWindow.Show = true;
                pesgo1.PeAnnotation.Line.XAxisZoomWindow[0] = AnnotationZoomWindow.Visible;
                pesgo1.PePlot.ZoomWindow.ShowAnnotations = true;
                pesgo1.PePlot.Method = SGraphPlottingMethod.Line;

                // Scroll (dragging Axis numbers, not zooming)
                pesgo1.PeUserInterface.Scrollbar.DisableThumbTracking = false;
                pesgo1.PeUserInterface.Scrollbar.ScrollingHorzZoom = true;
                pesgo1.PeUserInterface.Scrollbar.ScrollingScaleControl = true;
                pesgo1.PeUserInterface.Dialog.PlotCustomization = false;

                // Cursor and Cursor Lock
                pesgo1.PeUserInterface.Cursor.PromptTracking = true; // Turns on the cursor
                pesgo1.PeUserInterface.Cursor.PromptStyle = CursorPromptStyle.XYValues; // Thats the style of the cursor
                pesgo1.PeUserInterface.Cursor.PromptLocation = CursorPromptLocation.BottomLeft; // Location of the cursor

                // Speesdboost helps to display a data graph very quickly
                pesgo1.PeData.SpeedBoost = 10;

                //Set Auto Padding - Width
                pesgo1.PeGrid.Configure.AutoMinMaxPadding = 1;

                // Narrow Grid Bands
                pesgo1.PeColor.BitmapGradientMode = false;

                // Add style to Graph
                pesgo1.PeColor.QuickStyle = QuickStyle.LightInset;

                // Disable unnecessary items
                pesgo1.PeUserInterface.Allow.FocalRect = false; // This is the dotted box created by ctrl+drags around a pie chart

                //Sets the Preparation of Images to True
                pesgo1.PeConfigure.PrepareImages = true;

                //Sets the Caching of a Bitmap to True
                pesgo1.PeConfigure.CacheBmp = true;

                //Set the zoom style to not hide the graph behind the zoom grid
                pesgo1.PeUserInterface.Allow.ZoomStyle = ZoomStyle.FramedRect;

                //Sets Auto Scaling to False
                pesgo1.PeData.AutoScaleData = false;

                //Sets Line Type to Solid to "0"
                pesgo1.PePlot.SubsetLineTypes[0] = LineType.ThinSolid;

                //Line Shadow to false
                pesgo1.PePlot.Option.LineShadows = false;

                // Show custom X Axis grid numbers
                pesgo1.PeGrid.Option.CustomGridNumbersX = true;

                // Enable Annotations for marking Maximum & Minimum markers
                pesgo1.PeAnnotation.Show = true;
                pesgo1.PeAnnotation.Graph.Show = true;
                
                //Filtering FFT chart using simple 2D filters
                pesgo1.PeData.Filter2D = Filter2D.Sharp;
                
                //Enabling the zoom window
                pesgo1.PeConfigure.Composite2D3D = Composite2D3D.ZoomWindow;
                
                //Disabling performance speed settings in order to create the 2D graph
                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;
                
                //Set border to Pesgo control
				pesgo1.PeConfigure.BorderTypes = TABorder.SingleLine;

                //Set the style, border type, size of the font, and precision used in context menus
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

                // Set the y axis label
                if (dynamicMeasurementNodeLocal.IsUltraSonic)
                {
                    pesgo1.PeString.YAxisLabel = _ResManager.GetString("String22", UltraWave_Suite.Base_Classes.BLShared.CurrentUICulture);
                }
                else if (specialFFTFunctionLocal == SpecialFFTFunction.VibrationAcceleration)
                {
                    pesgo1.PeString.YAxisLabel = (string)uAccelerationValue + "(RMS)";
                }
                else if (specialFFTFunctionLocal == SpecialFFTFunction.VibrationVelocity)
                {
                    pesgo1.PeString.YAxisLabel = (string)uVelocityValue + "(RMS)";
                }
                
                //Loading saved point comments
                LoadSavedPointComments(m_dynamicMeasurementNode.CategoryDetail.CategorySensor.SensorGroupType);
				
				// Quickly Refresh Graph
                pesgo1.PeFunction.Force3dxNewColors = true;
                pesgo1.PeFunction.Force3dxVerticeRebuild = true;

                // The chart is rebuilt with all settings and data in place before the loading
                // indicator is stopped and a repaint is queued on the UI thread.
                if (!pesgo1.IsDisposed) pesgo1.Invoke(new MethodInvoker(() => { pesgo1.PeFunction.ReinitializeResetImage(); }));
                
                this.BeginInvoke(new MethodInvoker(StopLoading));
            	this.BeginInvoke(new MethodInvoker(pesgo1.Refresh));
                
                
            	double showTimeSpend = DateTime.Now.Subtract(m_timeSpend).TotalSeconds;
			}
            catch (Exception ex)
            {
            	Log.Instance.LogMsg(ex.Message + ": Module Name - FrequencyDomainPanel" + " : FunctionName - CreateChart", Log.Level.Error);
            }
		}
		
		///<summary>
        ///Mean
        ///</summary>
        public double Mean(double[] x)
        {
            double mean               = 0;
            
            for (int index            = 0; index < x.Length; index++)
            {
                mean                  += x[index];                
            }
            // An empty array gives 0 / 0, which is NaN for doubles, not an exception.
            mean                      = mean / x.Length;
            return                    mean;
        }
        
       #endregion
	}
}
