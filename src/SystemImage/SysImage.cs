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

        public SysImage()
        {
        }

        public int? ImageID { get; set; }
        public ImageBusinessLogic.ImageTypes ImageType { get; set; }
        public Image OriginalSystemImage { get; set; }

        /// <summary>
        /// The picture at the size the tree shows (16 x 16).
        /// </summary>
        public Image SystemImage
        {
            get { return OriginalSystemImage == null ? null : new Bitmap(OriginalSystemImage, 16, 16); }
        }
    }
}
