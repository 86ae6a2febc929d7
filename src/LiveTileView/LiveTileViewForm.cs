/*
 * Shows a fixed two-by-two tile grid for a set of readings-matrix lines and measurement nodes. The
 * readings matrix sits top left and the static trend top right; the bottom row holds either the
 * two lube trend tiles or the time and frequency domain tiles, depending on IsLubSensePanel.
 * Maximising a tile is cancelled and its panel is instead moved onto a full-size page of a
 * header-less wizard tab control, and BackToLiveTileView moves it back and reselects the grid
 * page. Wave data flows from LoadDynamic through FindLastRelatedDynamic into WaveFile_P, whose
 * setter invokes the delegate fields that were handed by reference to the time and frequency
 * panels. Only the constructor with arguments builds the tiles; after the default constructor,
 * members that use matrixPanel or the tiles find them null.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.CustomUIControls.FrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel;
using UltraWave_Suite.CustomUIControls.LubeStatusTrendPanel;
using UltraWave_Suite.CustomUIControls.MatrixPanel;
using UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel;
using UltraWave_Suite.CustomUIControls.StaticTrendPanel;
using UltraWave_Suite.CustomUIControls.TimeDomainPanel;
using UltraWave_Suite.Measurement;
using UltraWave_Suite.Node;
using UltraWave_Suite.ReadingsMatrix.Model;

namespace UltraWave_Suite.LiveTileView
{
    /// <summary>
    ///   This form shows the readings matrix and the trend and graph tiles of the selected measurements
    /// </summary>
    public partial class LiveTileViewForm : Form
    {
        private int originalExStyle = -1;
        private bool enableFormLevelDoubleBuffering = true;

        #region Private Variables
        /// <summary>
        /// Created first in CreateTiles because the static and lube trend panels receive it in
        /// their constructors; RefreshTiles pushes new matrix lines into it.
        /// </summary>
        private MatrixPanel matrixPanel;
        private StaticTrendPanel staticTrendPanel;
        /// <summary>
        /// Stays null in the lube layout, which is why StopThread and the closing handler check it
        /// before stopping its chart thread.
        /// </summary>
        private TimeDomainPanel timeDomainPanel;
        private FrequencyDomainPanel frequencyDomainPanel;
        /// <summary>
        /// The two lube panels and their tiles exist only in the lube layout; in the other layout
        /// they stay null.
        /// </summary>
        private LubeBaseLineTrendPanel lubeBaseLineTrendPanel;
        private LubeStatusTrendPanel lubeStatusTrendPanel;
        private UltraTile readingsMatrixTile;
        private UltraTile staticTrendTile;
        private UltraTile timeDomainTile;
        private UltraTile frequencyDomainTile;
        private UltraTile lubeBaseLineTrendTile;
        private UltraTile lubeStatusTrendTile;
        /// <summary>
        /// Element 0's Measurement is the one both LoadDynamic overloads use, so the list must hold
        /// at least one line whenever they run.
        /// </summary>
        private List<MatrixLine> m_MatrixLineList;
        /// <summary>
        /// Read only by IsLubSensePanel to pick the bottom-row layout.
        /// </summary>
        private List<MeasurementNode> m_MeasurementNodeList;
        /// <summary>
        /// Searched by FindLastRelatedDynamic, which looks up a node by its parent ID as key and
        /// scans that node's children by text.
        /// </summary>
        private UltraTree m_utMainTree;
        /// <summary>
        /// Told in the FormClosed handler that this form is gone.
        /// </summary>
        private MainForm m_mainForm;
        private WaveFile m_WaveFile;
        /// <summary>
        /// Set by LoadDynamic and FindLastRelatedDynamic and passed together with the wave file to
        /// both delegates in the WaveFile_P setter; LoadDynamic clears it when no dynamic data
        /// applies.
        /// </summary>
        private MeasurementNode m_dynamicMeasurementNode;
        /// <summary>
        /// When true, IsLubSensePanel returns false, so the time and frequency domain tiles are
        /// built.
        /// </summary>
        private bool _DynamicNode;

        /// <summary>
        /// Invoked by the WaveFile_P setter: the first receives the wave file itself, the copy
        /// delegate receives a separate stream copy. They are passed by ref to the time domain,
        /// frequency domain and trend panel constructors, so those panels can set them.
        /// </summary>
        public WavFileSelectedDelegate m_WavFileSelected;
        public WavFileCopySelectedDelegate m_WavFileCopySelected;
        public StaticMeasurementSelectedDelegate m_StaticMeasurementSelected;

        /// <summary>
        /// Supplies the localised titles of every tile except the readings matrix tile, whose title
        /// is a literal.
        /// </summary>
        readonly ResourceManager _ResManager = new ResourceManager("UltraWave_Suite.LiveTileView.LiveTileViewStrings", Assembly.GetExecutingAssembly());
        #endregion

        #region Public Class Functions
        /// <summary>
        ///   Default Constructor Form Object
        /// </summary>
        public LiveTileViewForm()
        {
            InitializeComponent();

        }

        /// <summary>
        ///   Creates the form for the given matrix lines and measurement nodes and builds its tiles
        /// </summary>
        public LiveTileViewForm(List<MatrixLine> MatrixLineList, List<MeasurementNode> measurementNodeList, UltraTree utMainTree, MainForm mainform, Boolean dynamicNode)
        {
            // Must come before CreateTiles, which adds tiles to ultraTilePanel1 created here.
            InitializeComponent();
            this.m_MatrixLineList = MatrixLineList;
            this.m_MeasurementNodeList = measurementNodeList;
            this.m_utMainTree = utMainTree;
            this.m_mainForm = mainform;
            this._DynamicNode = dynamicNode;
            // Runs last because IsLubSensePanel inside it reads m_MeasurementNodeList and
            // _DynamicNode, and the trend panels need the matrix lines.
            CreateTiles();
        }
        #endregion

        #region Public Property

        /// <summary>
        /// Holds whatever the last LoadDynamic call left: a dynamic node, the static measurement
        /// itself for extended measurements, or null.
        /// </summary>
        public MeasurementNode DynamicMeasurementNode
        {
            get { return m_dynamicMeasurementNode; }
        }

        #endregion

        #region Public Class Functions

        /// <summary>
        ///   Calls the stop thread functions of the time and frequency domain panel
        /// </summary>
        public void StopThread()
        {
            // Both checks are needed because only one of the two panels' layouts exists at a time,
            // and in the lube layout neither panel is built.
            if (this.timeDomainPanel != null)
            {
                this.timeDomainPanel.StopThread_CreateChart();
            }
            if (this.frequencyDomainPanel != null)
            {
                this.frequencyDomainPanel.StopThread_CreateChart();
            }

        }

        /// <summary>
        ///   Determines the most recent dynamic that is related to this static.
        /// </summary>
        /// <returns>
        /// The last valid wave file of the related dynamic measurement, or null if there is none.
        /// </returns>
        public WaveFile FindLastRelatedDynamic(MeasurementNode staticMeasurementNode, ref MeasurementNode dynamicMeasurementNode)
        {

            WaveFile localWaveFile = null;

            // Builds the sibling name prefix from the text before the first '('; for example
            // "Bearing(ST)" splits into "Bearing" and "ST)", giving the prefix "Bearing(DY".
            string[] nodeNameDy = staticMeasurementNode.NodeName.Split('(');
            if (nodeNameDy.Length > 0)
            {
                string nodeNameNew = nodeNameDy[0] + "(DY";
                
                // The related dynamic is searched among the children of the tree node whose key is
                // the static measurement's ParentID as an integer string.
                UltraTreeNode staticTreeNode = this.m_utMainTree.GetNodeByKey(Convert.ToInt32(staticMeasurementNode.ParentID).ToString());
                string nodeKey = string.Empty;
                // The first child whose text starts with the prefix wins; later matches are
                // ignored.
                for (int i = 0; i < staticTreeNode.Nodes.Count; i++)
                {
                    if (staticTreeNode.Nodes[i].Text.StartsWith(nodeNameNew))
                    {
                        nodeKey = staticTreeNode.Nodes[i].Key;
                        break;
                    }
                }
                // With no matching child the method returns null and leaves the ref argument as it
                // was.
                if (nodeKey != string.Empty)
                {
                    MeasurementBusinessLogic measurementBL = new MeasurementBusinessLogic(Convert.ToInt32(nodeKey));
                    // The ref argument is updated as soon as a match is found, even if the wave
                    // file below turns out null or invalid.
                    dynamicMeasurementNode = measurementBL.MeasurementNode;
                    localWaveFile = measurementBL.RetrieveLastMeasurementWaveFile();
                    // An invalid wave file is reported as null, so callers never receive one.
                    if (localWaveFile != null && !localWaveFile.IsValid())
                    {
                        localWaveFile = null;
                    }
                }
            }
            return localWaveFile;
        }

        /// <summary>
        /// Loads dynamic data: the last sample when this is a static view
        /// In case of Extended measurements: - the last sample from the extended measurement for option RefreshDynRelatedToStatic not selected or 
        ///                                    - the correct sample from the extended measurement for this option selected
        /// </summary>
        public void LoadDynamic(int measurementNb)
        {
            // Only a view of a single measurement node or the lube layout loads dynamic data; any
            // other view just clears the dynamic node. The measurementNb argument is not read.
            if (matrixPanel.SingleMeasurementNode || IsLubSensePanel())
            {
                // Extended measurements carry their own samples, so the wave file comes from the
                // measurement itself instead of a related dynamic sibling.
                if (this.m_MatrixLineList[0].Measurement.IsExtended)  
                {
                    // With either static-only licence, the method returns without changing the
                    // wave file or the dynamic node.
                    if (UltraWave_Suite.Base_Classes.License.LicenseLogic.p_StaticNetworkUAS2License == true || UltraWave_Suite.Base_Classes.License.LicenseLogic.p_StaticLUBExpertUAS2License == true)
                    {
                        return;
                    }
                    else
                    {
                        MeasurementBusinessLogic measurementBL = new MeasurementBusinessLogic(Convert.ToInt32(this.m_MatrixLineList[0].Measurement.NodeID));
                        WaveFile localWaveFile = measurementBL.RetrieveLastMeasurementWaveFile();
                        this.m_dynamicMeasurementNode = this.m_MatrixLineList[0].Measurement;
                        // A null or invalid last wave file leaves WaveFile_P and the panels
                        // showing the previous file.
                        if (localWaveFile != null && localWaveFile.IsValid())
                        {
                            WaveFile_P = localWaveFile;
                        }
                    }

                }
                else
                {
                    // Only the dynamic or dealer licence looks up a related dynamic. Because the
                    // WaveFile_P setter ignores null, finding none keeps the previous wave file.
                    if (UltraWave_Suite.Base_Classes.License.LicenseLogic.p_DynamicNetworkUAS2License == true || UltraWave_Suite.Base_Classes.License.LicenseLogic.p_DealerUAS2License == true)
                    {
                        WaveFile_P = FindLastRelatedDynamic(this.m_MatrixLineList[0].Measurement,
                                                                    ref this.m_dynamicMeasurementNode);
                    }
                    // first tell the main form to use the static measurement selected event, in order
                    // for it to use the m_WaveFile information on the global level
                    // then   tell the presentation layer to fetch information from the m_WaveFile attributes on the global level
                    if (this.m_StaticMeasurementSelected != null)
                    {
                        // This notification is sent whatever the licence, after the wave file has
                        // been updated.
                        this.m_StaticMeasurementSelected(this.m_MatrixLineList[0].Measurement);
                    }
                }
            }
            else
            {
                // WaveFile_P is not cleared here, so the last wave file stays held.
                this.m_dynamicMeasurementNode = null;
            }
        }

        /// <summary>
        /// Loads dynamic data: the last sample when this is a static view
        /// In case of Extended measurements: - the last sample from the extended measurement for option RefreshDynRelatedToStatic not selected or 
        ///                                    - the correct sample from the extended measurement for this option selected
        ///                      
        /// If synchronization of all graphs is switched on, the sample connected to the sample number of the other graphs will be shown
        /// </summary>
        public void LoadDynamic(int nodeId, int measurementId, int measurementNb)
        {
            try
            {
                // Only measurement number 1 loads a wave file; every other number just clears the
                // dynamic node.
                if (measurementNb == 1)
                {
                    if (this.m_MatrixLineList[0].Measurement.IsExtended)  
                    {
                        if (UltraWave_Suite.Base_Classes.License.LicenseLogic.p_StaticNetworkUAS2License == true || UltraWave_Suite.Base_Classes.License.LicenseLogic.p_StaticLUBExpertUAS2License == true)
                        {
                            return;
                        }
                        else
                        {
                            MeasurementBusinessLogic measurementBL = null;
                            // MainForm.mut is a mutex that serialises building the business logic
                            // object. It is released in finally, so a failing constructor neither
                            // holds the mutex nor loads anything, since measurementBL stays null.
                            if (MainForm.mut.WaitOne())
                            {
                                try
                                {
                                    measurementBL = new MeasurementBusinessLogic(Convert.ToInt32(this.m_MatrixLineList[0].Measurement.NodeID));
                                }
                                catch (Exception e)
                                {

                                }
                                finally
                                {
                                    MainForm.mut.ReleaseMutex();
                                }
                            }
                           

                            if (measurementBL != null)
                            {
                                // Loads the wave file of the given measurementId rather than the
                                // last one, which lets synchronised graphs show the same sample.
                                WaveFile localWaveFile = measurementBL.RetrieveMeasurementWaveFile(measurementId, true);
                                this.m_dynamicMeasurementNode = this.m_MatrixLineList[0].Measurement;
                                if (localWaveFile != null && localWaveFile.IsValid())
                                {
                                    WaveFile_P = localWaveFile;
                                }
                            }                            

                        }

                    }
                    else
                    {
                        // Unlike the single-argument overload, the non-extended case builds the
                        // business logic from the nodeId argument instead of searching the tree
                        // for a related dynamic.
                        MeasurementBusinessLogic measurementBL = null;
                        if (MainForm.mut.WaitOne())
                        {
                            try
                            {
                                measurementBL = new MeasurementBusinessLogic(nodeId);
                            }
                            catch (Exception e)
                            {

                            }
                            finally
                            {
                                MainForm.mut.ReleaseMutex();
                            }
                        }

                        if (measurementBL != null)
                        {

                            if (UltraWave_Suite.Base_Classes.License.LicenseLogic.p_DynamicNetworkUAS2License == true ||
                                UltraWave_Suite.Base_Classes.License.LicenseLogic.p_DealerUAS2License == true)
                            {
                                this.m_dynamicMeasurementNode = measurementBL.MeasurementNode;
                                // Not checked with IsValid here; a null result is ignored by the
                                // setter.
                                WaveFile_P = measurementBL.RetrieveMeasurementWaveFile(measurementId, true);
                            }

                            // first tell the main form to use the static measurement selected event, in order
                            // for it to use the m_WaveFile information on the global level
                            // then   tell the presentation layer to fetch information from the m_WaveFile attributes on the global level
                            if (this.m_StaticMeasurementSelected != null)
                            {
                                // Sent only when the business logic object could be built,
                                // whatever the licence.
                                this.m_StaticMeasurementSelected(this.m_MatrixLineList[0].Measurement);
                            }
                        }
                    }
                }
                else
                {
                    this.m_dynamicMeasurementNode = null;
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// gets and sets the WAV based information selected
        /// </summary>
        public WaveFile WaveFile_P
        {
            get
            {
                return this.m_WaveFile;
            }
            set
            {
                try
                {
                    // Assigning the instance that is already held does nothing, so the time and
                    // frequency panels are not reloaded or notified twice for the same wave file.
                    // A null value is ignored, so the held wave file stays in step with the panels.
                    if (value != null && !ReferenceEquals(this.m_WaveFile, value))
                    {
                        // set the global WAV based model
                        this.m_WaveFile = value;
                        // CopyTo reads from the current position, so the stream is rewound first;
                        // afterwards the original stream's position is left at its end.
                        this.m_WaveFile.WaveFileStream.Position = 0;
                        // The copy gives the second delegate a stream of its own, separate from
                        // the stream held by m_WaveFile.
                        Stream waveFileStreamCopy = new MemoryStream();
                        this.m_WaveFile.WaveFileStream.CopyTo(waveFileStreamCopy);
                        // Update the specific UI widgets of the main form according to the WAV based model
                        // Fast load of time domain and frequency domain only the first time the live view is loaded
                        if (this.m_WavFileSelected != null)
                        {
                            // The original wave file goes out before the stream copy, so the time
                            // domain side is updated first.
                            m_WavFileSelected(this.m_WaveFile, this.m_dynamicMeasurementNode);
                        }

                        // slow load to get the right load
                        if (this.m_WavFileCopySelected != null)
                        {
                            // MeasurementID and NumberOfSamples are converted with
                            // Convert.ToInt32, so a value outside the int range throws, and the
                            // surrounding catch ends the setter.
                            this.m_WavFileCopySelected(waveFileStreamCopy, this.m_dynamicMeasurementNode, Convert.ToInt32(this.m_WaveFile.MeasurementID), Convert.ToInt32(this.m_WaveFile.NumberOfSamples), FrequencyDomainPanel.SpecialFFTFunction.None);
                        }

                    }

                }
                catch (Exception e1)
                {

                }
            }
        }

        /// <summary>
        /// Clears the flag and, like TurnOnFormLevelDoubleBuffering, leaves the maximise box
        /// enabled.
        /// </summary>
        public void TurnOffFormLevelDoubleBuffering()
        {
            this.enableFormLevelDoubleBuffering = false;
            base.MaximizeBox = true;
        }


        /// <summary>
        /// Sets the flag back to its initial value of true and keeps the maximise box enabled.
        /// </summary>
        public void TurnOnFormLevelDoubleBuffering()
        {
            this.enableFormLevelDoubleBuffering = true;
            base.MaximizeBox = true;
        }

        #endregion

        #region Private Class Functions
        /// <summary>
        /// Called once from the constructor. The grid is fixed at two columns and two rows by the
        /// designer, and PositionInNormalMode takes (column, row), so the matrix is at (0,0) and
        /// the static trend at (1,0).
        /// </summary>
        private void CreateTiles()
        {

            ultraTilePanel1.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.OnWhiteSurface;

            #region Matrix Tile

            // Carries no Tag, unlike the other tiles, whose Tag strings are matched in
            // ultraTilePanel1_TileStateChanging.
            readingsMatrixTile = new UltraTile("Readings Matrix");
            readingsMatrixTile.Settings.HeaderPosition = TileHeaderPosition.Top;
            readingsMatrixTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
            readingsMatrixTile.Settings.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            readingsMatrixTile.Settings.Appearance.BackColor = Color.White;
            readingsMatrixTile.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.OnWhiteSurface;
            readingsMatrixTile.ForeColor = Color.White;
            readingsMatrixTile.PositionInNormalMode = new Point(0, 0);
            // Must be built before the trend panels, which each receive this instance.
            matrixPanel = new MatrixPanel(m_MatrixLineList);
            readingsMatrixTile.Control = matrixPanel;
            ultraTilePanel1.Tiles.Add(readingsMatrixTile);
            #endregion

            #region UltraTile Static Trend Tile

            staticTrendTile = new UltraTile(_ResManager.GetString("StaticTrendWidgetTitle", BLShared.CurrentUICulture));
            // This Tag doubles as the key of the tab page the panel moves to on expansion, so both
            // strings must stay equal.
            staticTrendTile.Tag = "StaticTrend";
            staticTrendTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
            staticTrendTile.Settings.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            staticTrendTile.Settings.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
            staticTrendTile.Settings.Appearance.BackColor = Color.White;
            staticTrendTile.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.OnWhiteSurface;
            staticTrendTile.ForeColor = Color.White;
            staticTrendTile.PositionInNormalMode = new Point(1, 0);
            staticTrendPanel = new StaticTrendPanel(ref m_StaticMeasurementSelected, matrixPanel);
            staticTrendTile.Control = staticTrendPanel;
            ultraTilePanel1.Tiles.Add(staticTrendTile);
            
            #endregion

            #region LubeSense Trend Tiles
            // Exactly one of the two bottom-row pairs is built, so the panel fields of the other
            // pair stay null.
            if (IsLubSensePanel())
            {
                #region UltraTile Base Line Trend Tile

                this.lubeBaseLineTrendTile = new UltraTile(this._ResManager.GetString("BaseLineTrendWidgetTitle", BLShared.CurrentUICulture));
                this.lubeBaseLineTrendTile.Tag = "BaseLineTrend";
                this.lubeBaseLineTrendTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
                this.lubeBaseLineTrendTile.Settings.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                this.lubeBaseLineTrendTile.Settings.HeaderAppearance.TextHAlign = HAlign.Left;
                this.lubeBaseLineTrendTile.Settings.Appearance.BackColor = Color.White;
                this.lubeBaseLineTrendTile.AlphaBlendMode = AlphaBlendMode.OnWhiteSurface;
                this.lubeBaseLineTrendTile.ForeColor = Color.White;
                // Bottom-left cell, the same cell the time domain tile takes in the other layout.
                this.lubeBaseLineTrendTile.PositionInNormalMode = new Point(0, 1);
                this.lubeBaseLineTrendPanel = new LubeBaseLineTrendPanel(ref m_StaticMeasurementSelected, matrixPanel);
                this.lubeBaseLineTrendTile.Control = this.lubeBaseLineTrendPanel;
                ultraTilePanel1.Tiles.Add(this.lubeBaseLineTrendTile);

                #endregion

                #region UltraTile Status Trend Tile

                this.lubeStatusTrendTile = new UltraTile(this._ResManager.GetString("StatusTrendWidgetTitle", BLShared.CurrentUICulture));
                this.lubeStatusTrendTile.Tag = "StatusTrend";
                this.lubeStatusTrendTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
                this.lubeStatusTrendTile.Settings.HeaderAppearance.FontData.Bold = DefaultableBoolean.True;
                this.lubeStatusTrendTile.Settings.HeaderAppearance.TextHAlign = HAlign.Left;
                this.lubeStatusTrendTile.Settings.Appearance.BackColor = Color.White;
                this.lubeStatusTrendTile.AlphaBlendMode = AlphaBlendMode.OnWhiteSurface;
                this.lubeStatusTrendTile.ForeColor = Color.White;
                this.lubeStatusTrendTile.PositionInNormalMode = new Point(1, 1);
                this.lubeStatusTrendPanel = new LubeStatusTrendPanel(ref m_StaticMeasurementSelected, matrixPanel);
                this.lubeStatusTrendTile.Control = this.lubeStatusTrendPanel;
                ultraTilePanel1.Tiles.Add(this.lubeStatusTrendTile);

                #endregion
            }
            #endregion
            else
            {
                #region UltraTile Time Domain Tile

                timeDomainTile = new UltraTile(_ResManager.GetString("TimeDomainWidgetTitle", BLShared.CurrentUICulture));
                timeDomainTile.Tag = "TimeDomain";
                timeDomainTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
                timeDomainTile.Settings.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                timeDomainTile.Settings.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
                timeDomainTile.Settings.Appearance.BackColor = Color.White;
                timeDomainTile.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.OnWhiteSurface;
                timeDomainTile.ForeColor = Color.White;
                timeDomainTile.PositionInNormalMode = new Point(0, 1);

                // CreateTiles runs only from the constructor, where this field is still null when
                // this check runs.
                if (this.timeDomainPanel != null)
                {
                    this.timeDomainPanel.StopThread_CreateChart();
                }

                // Gets the wave-file delegate by ref and this form, so it can call back for tab
                // switches.
                timeDomainPanel = new TimeDomainPanel(ref m_WavFileSelected, this);
                timeDomainTile.Control = timeDomainPanel;
                ultraTilePanel1.Tiles.Add(timeDomainTile);

                #endregion

                #region UltraTile Frequency Domain Tile

                frequencyDomainTile = new UltraTile(_ResManager.GetString("FrequencyDomainWidgetTitle", BLShared.CurrentUICulture));
                frequencyDomainTile.Tag = "FrequencyDomain";
                frequencyDomainTile.Settings.HeaderAppearance.FontData.Name = "Segoe UI";
                frequencyDomainTile.Settings.HeaderAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                frequencyDomainTile.Settings.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
                frequencyDomainTile.Settings.Appearance.BackColor = Color.White;
                frequencyDomainTile.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.OnWhiteSurface;
                frequencyDomainTile.ForeColor = Color.White;
                frequencyDomainTile.PositionInNormalMode = new Point(1, 1);
                // Gets the stream-copy delegate instead, matching the second call in the
                // WaveFile_P setter.
                frequencyDomainPanel = new FrequencyDomainPanel(ref m_WavFileCopySelected, this);
                frequencyDomainTile.Control = frequencyDomainPanel;
                ultraTilePanel1.Tiles.Add(frequencyDomainTile);
            }
            #endregion
              }

        /// <summary>
        /// Returns true for one lube static node, or for exactly two nodes where one is lube static
        /// and the other a temperature in either order. For example, [temperature, lube static]
        /// gives true, while [lube static, vibration] gives false unless the lubrication dashboard
        /// rule below applies.
        /// </summary>
        private bool IsLubSensePanel()
        {
            // A dynamic node always gets the time and frequency layout, whatever the node list
            // holds.
            if (this._DynamicNode)
            {
                return false;
            }

            bool m_LubSensePanel = (this.m_MeasurementNodeList.Count == 1
                                    && this.m_MeasurementNodeList[0].IsLubeSenseStatic)
                                   ||
                                   (this.m_MeasurementNodeList.Count == 2
                                    && ((this.m_MeasurementNodeList[0].IsLubeSenseStatic
                                         && this.m_MeasurementNodeList[1].IsTemperature) ||
                                        (this.m_MeasurementNodeList[1].IsLubeSenseStatic
                                         && this.m_MeasurementNodeList[0].IsTemperature)));

            // On a lubrication tree dashboard, any lube static node in a list of any length is
            // enough; an empty list stays false.
            if (!m_LubSensePanel && BLShared.LayoutSettings != null &&
                BLShared.LayoutSettings.TreeviewDashboardType == Base_Classes.LayoutConfig.TreeViewDashboardType.Lubrication)
            {
                foreach (MeasurementNode measNode in this.m_MeasurementNodeList)
                {
                    if (measNode.IsLubeSenseStatic)
                    {
                        m_LubSensePanel = true;
                        break;
                    }
                }
            }
            return m_LubSensePanel;
        }

        private void LiveTileViewForm_Load(object sender, EventArgs e)
        {
            // DoubleBuffered is protected on Control, so it is reached through reflection with
            // non-public instance binding flags.
            var pi = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance); pi.SetValue(this, true, null);
        }

        #endregion

        private void LiveTileViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The chart threads are stopped before the form goes away; in the lube layout both
            // panels are null and nothing is stopped.
            if (this.frequencyDomainPanel != null)
            {
                this.frequencyDomainPanel.StopThread_CreateChart();
            }
            if (this.timeDomainPanel != null)
            {
                this.timeDomainPanel.StopThread_CreateChart();
            }
        }

        /// <summary>
        /// Only the matrix panel is refreshed; the trend and graph panels keep their data. The
        /// stored list is replaced too, so later LoadDynamic calls use the new element 0.
        /// </summary>
        public void RefreshTiles(List<MatrixLine> MatrixLineList)
        {
            m_MatrixLineList = MatrixLineList;
            matrixPanel.Refresh(MatrixLineList);
        }

        /// <summary>
        /// The tile's own state change is always cancelled, so tiles never grow inside the grid.
        /// Instead, adding the panel to a page's panel reparents it out of the tile, and the
        /// matching tab is selected.
        /// </summary>
        private void ultraTilePanel1_TileStateChanging(object sender, TileStateChangingEventArgs e)
        {
            string tileTag = ((UltraTile)e.Tile).Tag.ToString();
            e.Cancel = true;

            #region Expand Static Trend
            if (tileTag == "StaticTrend")
            {
                StaticTrendPanel _StaticTrendPanel = staticTrendPanel;
                ultraPanel1.ClientArea.Controls.Add(_StaticTrendPanel);
                _StaticTrendPanel.Dock = DockStyle.Fill;
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["StaticTrend"];
            }
            #endregion
            #region Expand BaseLine Trend
            else if (tileTag == "BaseLineTrend")
            {
                LubeBaseLineTrendPanel _LubeBaseLineTrendPanel = lubeBaseLineTrendPanel;
                ultraPanel5.ClientArea.Controls.Add(_LubeBaseLineTrendPanel);
                _LubeBaseLineTrendPanel.Dock = DockStyle.Fill;
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["BaseLineTrend"];
            }
            #endregion
            #region Expand Status Trend
            else if (tileTag == "StatusTrend")
            {
                LubeStatusTrendPanel _LubeStatusTrendPanel = lubeStatusTrendPanel;
                ultraPanel6.ClientArea.Controls.Add(_LubeStatusTrendPanel);
                _LubeStatusTrendPanel.Dock = DockStyle.Fill;
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["StatusTrend"];
            }
            #endregion
            #region Expand Time Domain
            else if (tileTag == "TimeDomain")
            {
                // With no measurement node loaded the time domain panel stays in its tile, and
                // since the change is already cancelled nothing happens.
                if (timeDomainPanel.MeasurementNode_P == null)
                {
                    return;
                }
                TimeDomainPanel _timeDomainPanel = timeDomainPanel;
                ultraPanel2.ClientArea.Controls.Add(_timeDomainPanel);
                _timeDomainPanel.Dock = DockStyle.Fill;

                // Switches the panel to its full-size display before its page is shown.
                _timeDomainPanel.ShowAsFull();
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["TimeDomain"];
            }
            #endregion
            #region Expand FFT

            else if (tileTag == "FrequencyDomain")
            {
                // Same rule as the time domain: no loaded measurement means no expansion.
                if (frequencyDomainPanel.MeasurementNode_P == null)
                {
                    return;
                }
                FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
                ultraPanel3.ClientArea.Controls.Add(_fftPanel);
                _fftPanel.Dock = DockStyle.Fill;

                _fftPanel.ShowAsFull();
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["FrequencyDomain"];
            }
            #endregion
        }

        /// <summary>
        /// Adds the overlay FFT panel
        /// </summary>
        /// <param name="overlayFrequencyDomainPanel">The overlay frequency domain panel.</param>
        public void AddOverlayFFTPanel(OverlayFrequencyDomainPanel overlayFrequencyDomainPanel)
        {
            // Clearing first keeps at most one overlay panel on the page.
            ultraPanel4.ClientArea.Controls.Clear();
            ultraPanel4.ClientArea.Controls.Add(overlayFrequencyDomainPanel);
            overlayFrequencyDomainPanel.Dock = DockStyle.Fill;
            overlayFrequencyDomainPanel.ShowAsFull();
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["OverlayFFT"];
        }

        /// <summary>
        /// The shared back button is excluded from the grid, time domain, frequency domain and
        /// overlay pages, so it only shows on the static, base-line and status trend pages.
        /// </summary>
        private void btnBackToLiveTileView_Click(object sender, EventArgs e)
        {
            BackToLiveTileView();
        }

        /// <summary>
        /// Setting a tile's Control reparents the panel back from its full page. Time and frequency
        /// are restored together when both sit on full pages, for example after
        /// SwitchFromFrequencyDomainToTimeDomain left the frequency panel in ultraPanel3.
        /// </summary>
        public void BackToLiveTileView()
        {
            #region Back from Static Trend
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["StaticTrend"])
            {
                staticTrendTile.Control = staticTrendPanel;
            }
            #endregion
            #region Back from BaseLine Trend
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["BaseLineTrend"])
            {
                lubeBaseLineTrendTile.Control = lubeBaseLineTrendPanel;
            }
            #endregion
            #region Back from Status Trend
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["StatusTrend"])
            {
                lubeStatusTrendTile.Control = lubeStatusTrendPanel;
            }
            #endregion
            #region Back from Time Domain
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["TimeDomain"])
            {
                timeDomainTile.Control = timeDomainPanel;
                timeDomainPanel.ShowAsWidget();
                // A control left in ultraPanel3 means the frequency panel is still on its full
                // page and would otherwise be missing from its tile.
                if (this.ultraPanel3.ClientArea.Controls.Count > 0)
                {
                    frequencyDomainTile.Control = frequencyDomainPanel;
                    frequencyDomainPanel.ShowAsWidget();
                }
               
            }
            #endregion
            #region Back from Frequency Domain
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["FrequencyDomain"])
            {
                frequencyDomainTile.Control = frequencyDomainPanel;
                frequencyDomainPanel.ShowAsWidget();
                if (this.ultraPanel2.ClientArea.Controls.Count > 0)
                {
                    timeDomainTile.Control = timeDomainPanel;
                    timeDomainPanel.ShowAsWidget();
                }
            }
            #endregion
            // The grid page is selected in every case, including from the overlay page, where no
            // panel is moved.
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["LiveTileView"];
        }

        public void BackToFrequencyDomainFullView()
        {
            #region Back from Overlay FFT
            // Only acts when the overlay page is showing; it moves the frequency panel back onto
            // its full page.
            if (ultraTabControl1.SelectedTab == ultraTabControl1.Tabs["OverlayFFT"])
            {
                FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
                ultraPanel3.ClientArea.Controls.Add(_fftPanel);
                _fftPanel.Dock = DockStyle.Fill;

                _fftPanel.ShowAsFull();
                ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["FrequencyDomain"];
            }
            #endregion
        }
        public void SwitchFromTimeDomainToFrequencyDomainUS()
        {
            // Both branches add the frequency panel and select its page; the first also clears
            // whatever the page held.
            if (this.ultraPanel3.ClientArea.Controls.Count > 0)
            {
                FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
                this.ultraPanel3.ClientArea.Controls.Clear();
                this.ultraPanel3.ClientArea.Controls.Add(_fftPanel);
                _fftPanel.Dock = DockStyle.Fill;

                _fftPanel.ShowAsFull();
            }
            else
            {
                FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
                this.ultraPanel3.ClientArea.Controls.Add(_fftPanel);
                _fftPanel.Dock = DockStyle.Fill;

                _fftPanel.ShowAsFull();
            }
            this.ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["FrequencyDomain"];
        }

        private void LiveTileViewForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets the main form drop its reference to this form once it has closed.
            m_mainForm.LiveTileViewFormClear();
        }

        public void SwitchFromTimeDomainToFrequencyDomainVibAcc()
        {
            // Clears the page before re-adding the frequency panel so it is its only child, then
            // loads the acceleration spectrum before its page is selected.
            this.ultraPanel3.ClientArea.Controls.Clear();
            FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
            this.ultraPanel3.ClientArea.Controls.Add(_fftPanel);
            _fftPanel.Dock = DockStyle.Fill;
            _fftPanel.ShowAsFull();

            this.frequencyDomainPanel.LoadFrequencyDomainVibAcceleration();
            this.ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["FrequencyDomain"];

        }

        public void SwitchFromTimeDomainToFrequencyDomainVibVelo()
        {
            // Same sequence as the acceleration switch, but loads the velocity spectrum.
            this.ultraPanel3.ClientArea.Controls.Clear();
            FrequencyDomainPanel _fftPanel = frequencyDomainPanel;
            this.ultraPanel3.ClientArea.Controls.Add(_fftPanel);
            _fftPanel.Dock = DockStyle.Fill;
            _fftPanel.ShowAsFull();
            
            this.frequencyDomainPanel.LoadFrequencyDomainVibVelocity();
            this.ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["FrequencyDomain"];

        }

        public  void SwitchFromFrequencyDomainToTimeDomain()
        {

            // Moves the time domain panel onto its full page without clearing the frequency page,
            // which BackToLiveTileView later detects.
            this.ultraPanel2.ClientArea.Controls.Clear();
            TimeDomainPanel _fftPanel = timeDomainPanel;
            this.ultraPanel2.ClientArea.Controls.Add(_fftPanel);
            _fftPanel.Dock = DockStyle.Fill;
            _fftPanel.ShowAsFull();
            this.ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["TimeDomain"];
        }
    }
}
