using System.Drawing;

namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// The navigation pin icon of the default settings; null until one is chosen.
        /// </summary>
        public static Image NavigationPin;
    }
}
