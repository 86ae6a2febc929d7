using System.Drawing;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// An image the program shows (an icon of a node, a level...).
    /// </summary>
    public class SysImage
    {
        public SysImage(Image OriginalImage)
        {
            OriginalSystemImage = OriginalImage;
        }

        public Image OriginalSystemImage { get; set; }
    }
}
