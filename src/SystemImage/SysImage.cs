using System.Drawing;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// An image the program shows (an icon of a node, a level...); ImageID is its row in
    /// tbl_mast_sysimages when it is stored there.
    /// </summary>
    public class SysImage
    {
        public SysImage(Image OriginalImage)
        {
            OriginalSystemImage = OriginalImage;
        }

        public int? ImageID { get; set; }
        public Image OriginalSystemImage { get; set; }

        /// <summary>
        /// A copy of the image, to keep and draw.
        /// </summary>
        public Image SystemImage
        {
            get { return Base_Classes.BLShared.GetImage(OriginalSystemImage); }
        }
    }
}
