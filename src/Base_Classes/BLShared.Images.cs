using System.Drawing;

namespace UltraWave_Suite.Base_Classes
{
    public static partial class BLShared
    {
        /// <summary>
        /// A copy of the image of the resources, to keep and draw.
        /// </summary>
        public static Image GetImage(Image ResourceImage)
        {
            return ResourceImage == null ? null : new Bitmap(ResourceImage);
        }
    }
}
