namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// The layout chosen for the main window; null until one is chosen.
        /// </summary>
        public static LayoutConfig.LayoutSettings LayoutSettings;
    }
}
