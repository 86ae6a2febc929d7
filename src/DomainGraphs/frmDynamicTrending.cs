/*
 * Declares three enums nested in the dynamic trending form: display modes, draggable graph items
 * and special FFT functions.
 */
namespace UltraWave_Suite.DomainGraphs {
    public partial class frmDynamicTrending : System.Windows.Forms.Form {
        public enum DisplayMode { QuickView, Graph }
        public enum DragObject { MarkerOne, MarkerTwo, DeltaOne, DeltaTwo, PeriodicOne, PeriodicOther, CommentDot, CommentText, None }
        public enum SpecialFFTFunction { None, VibrationVelocity }
    }
}
