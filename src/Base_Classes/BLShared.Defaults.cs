namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// The navigation-pin icon chosen in the default settings.
        /// </summary>
        public static System.Drawing.Image NavigationPin;
    }
}
