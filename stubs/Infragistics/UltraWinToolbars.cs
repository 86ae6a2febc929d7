// Stand-in for Infragistics' Infragistics.Win.UltraWinToolbars (WinForms controls suite, not served here): the toolbars manager component and its dock areas, which this program only lays out (it defines no tools).
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right }
    public enum FormDisplayStyle { RoundedSizable }
    public enum ToolbarStyle { Office2013 }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        public UltraToolbarsManager(IContainer container) { container?.Add(this); }

        public int DesignerFlags { get; set; }
        public ContainerControl DockWithinContainer { get; set; }
        public Type DockWithinContainerBaseType { get; set; }
        public FormDisplayStyle FormDisplayStyle { get; set; }
        public ToolbarStyle Style { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    // An empty strip docked at one edge of the form, where toolbars would sit.
    public class UltraToolbarsDockArea : Control
    {
        private DockedPosition _DockedPosition;

        public DockedPosition DockedPosition
        {
            get { return _DockedPosition; }
            set
            {
                _DockedPosition = value;
                Dock = value == DockedPosition.Top ? DockStyle.Top : value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left : DockStyle.Right;
            }
        }
        public int InitialResizeAreaExtent { get; set; }
        public UltraToolbarsManager ToolbarsManager { get; set; }
    }
}
