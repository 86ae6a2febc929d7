// Stand-in for Infragistics' Infragistics.Win.Misc controls (WinForms controls suite, not served here): label, button, group boxes, panel and tile panel as thin subclasses of the matching WinForms controls, with the members this program calls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
    public enum GroupBoxBorderStyle { Rounded4 }
    public enum TileHeaderPosition { Top }

    public class UltraLabel : Label
    {
        public bool WrapText { get; set; } = true;
    }

    public class UltraButton : Button
    {
        /// <summary>
        /// Appearance is only stored in this stub and is never applied to colours, borders or
        /// fonts, unlike Infragistics, where appearance objects style the control; the other
        /// Appearance and HeaderAppearance properties here are kept the same way.
        /// </summary>
        public Appearance Appearance { get; set; } = new Appearance();
        public UIElementButtonStyle ButtonStyle { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public bool ShowOutline { get; set; } = true;
        public DefaultableBoolean UseOsThemes { get; set; }
    }

    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public GroupBoxBorderStyle BorderStyle { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // A group box whose content panel can be collapsed; ExpandedSize is the size when expanded.
    public class UltraExpandableGroupBox : GroupBox, ISupportInitialize
    {
        private bool _Expanded = true;
        private Size _ExpandedSize;

        public Size ExpandedSize
        {
            get { return _ExpandedSize; }
            set { _ExpandedSize = value; if (_Expanded) Size = value; }
        }
        public bool Expanded
        {
            get { return _Expanded; }
            set
            {
                if (_Expanded == value) return;
                _Expanded = value;
                foreach (Control c in Controls) c.Visible = value;
                Height = value ? _ExpandedSize.Height : Font.Height + 6;
                if (ExpandedStateChanged != null) ExpandedStateChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler ExpandedStateChanged;
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraExpandableGroupBoxPanel : Panel
    {
        public UltraExpandableGroupBoxPanel() { Dock = DockStyle.Fill; }
    }

    // The inner area of an UltraPanel that holds its child controls.
    public class UltraPanelClientArea : Panel
    {
        public UltraPanelClientArea() { Dock = DockStyle.Fill; }
    }

    public class UltraPanel : Panel
    {
        public UltraPanel()
        {
            ClientArea = new UltraPanelClientArea();
            Controls.Add(ClientArea);
        }
        public UltraPanelClientArea ClientArea { get; private set; }
        public Appearance Appearance { get; set; } = new Appearance();
    }

    public class TileSettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public TileHeaderPosition HeaderPosition { get; set; }
    }

    // A tile: a header line with its caption and the hosted Control filling the rest. A double-click on
    // the header asks the owning panel for a change of the tile's state (TileStateChanging); this stand-in
    // keeps no tile states, so nothing follows when no handler cancels it.
    public class UltraTile : Panel
    {
        private readonly Label _Header;
        private Control _Control;

        public UltraTile(string caption)
        {
            _Header = new Label { Dock = DockStyle.Top, Height = 20, Text = caption };
            _Header.DoubleClick += (s, e) => Owner?.OnTileStateChanging(this);
            Controls.Add(_Header);
        }

        public TileSettings Settings { get; } = new TileSettings();
        public AlphaBlendMode AlphaBlendMode { get; set; }
        public Point PositionInNormalMode { get; set; }
        internal UltraTilePanel Owner { get; set; }

        // Setting the control moves it into the tile, below the header.
        public Control Control
        {
            get { return _Control; }
            set
            {
                if (_Control != null && _Control.Parent == this) Controls.Remove(_Control);
                _Control = value;
                if (value != null)
                {
                    value.Dock = DockStyle.Fill;
                    Controls.Add(value);
                    value.BringToFront();
                }
            }
        }
    }

    public class TileStateChangingEventArgs : CancelEventArgs
    {
        public TileStateChangingEventArgs(UltraTile tile) { Tile = tile; }
        public UltraTile Tile { get; private set; }
    }
    public delegate void TileStateChangingEventHandler(object sender, TileStateChangingEventArgs e);

    public class TilesCollection
    {
        private readonly List<UltraTile> _Tiles = new List<UltraTile>();
        private readonly UltraTilePanel _Owner;

        internal TilesCollection(UltraTilePanel owner) { _Owner = owner; }

        public void Add(UltraTile tile)
        {
            tile.Owner = _Owner;
            _Tiles.Add(tile);
            _Owner.Controls.Add(tile);
            _Owner.PerformLayout();
        }
        public IEnumerator<UltraTile> GetEnumerator() { return _Tiles.GetEnumerator(); }
    }

    // Lays its tiles out on a grid of cells by each tile's PositionInNormalMode.
    public class UltraTilePanel : Panel, ISupportInitialize
    {
        public UltraTilePanel() { Tiles = new TilesCollection(this); }

        public TilesCollection Tiles { get; private set; }
        public TileSettings TileSettings { get; } = new TileSettings();
        public Appearance Appearance { get; set; } = new Appearance();
        public AlphaBlendMode AlphaBlendMode { get; set; }
        public bool AnimationsEnabled { get; set; }
        public int MaximumColumns { get; set; }
        public int MaximumRows { get; set; }
        public int MinimumColumns { get; set; }
        public int MinimumRows { get; set; }
        public Size NormalModeDimensions { get; set; }

        public event TileStateChangingEventHandler TileStateChanging;

        internal void OnTileStateChanging(UltraTile tile)
        {
            TileStateChanging?.Invoke(this, new TileStateChangingEventArgs(tile));
        }

        /// <summary>
        /// The grid is sized from MinimumColumns, MinimumRows and the furthest tile position only.
        /// MaximumColumns, MaximumRows and NormalModeDimensions are ignored, unlike Infragistics,
        /// where the maximums cap the grid. For example, a 600 by 400 panel with tiles at (0,0),
        /// (1,0) and (0,1) gets two columns and two rows of 300 by 200 cells.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int cols = Math.Max(1, Math.Max(MinimumColumns, 1)), rows = Math.Max(1, Math.Max(MinimumRows, 1));
            foreach (UltraTile t in Tiles)
            {
                cols = Math.Max(cols, t.PositionInNormalMode.X + 1);
                rows = Math.Max(rows, t.PositionInNormalMode.Y + 1);
            }
            int w = ClientSize.Width / cols, h = ClientSize.Height / rows;
            foreach (UltraTile t in Tiles)
                t.Bounds = new Rectangle(t.PositionInNormalMode.X * w, t.PositionInNormalMode.Y * h, w, h);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
