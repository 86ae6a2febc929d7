using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// Reading the system images (tbl_mast_sysimages: img_id, img_type, img_data as PNG bytes).
    /// </summary>
    public partial class ImageBusinessLogic : DataAccess
    {
        /// <summary>
        /// What frmImages is opened for.
        /// </summary>
        public enum ControlMode
        {
            SelectImage = 0
        }

        /// <summary>
        /// The image of the id, or null when there is none.
        /// </summary>
        public SysImage RetrieveImage(int ImageID)
        {
            List<SysImage> images = Images(ExecuteTable("select img_id, img_data from tbl_mast_sysimages where img_id=@img_id;", Parameter("img_id", ImageID)));
            return images.Count == 0 ? null : images[0];
        }

        /// <summary>
        /// Every image of the kind, by id.
        /// </summary>
        public List<SysImage> RetrieveImages(ImageTypes ImageType)
        {
            return Images(ExecuteTable("select img_id, img_data from tbl_mast_sysimages where img_type=@img_type order by img_id;", Parameter("img_type", (int)ImageType)));
        }

        private static List<SysImage> Images(DataTable Table)
        {
            List<SysImage> images = new List<SysImage>();
            foreach (DataRow row in Table.Rows)
            {
                if (row["img_data"] == DBNull.Value)
                    continue;
                using (MemoryStream stream = new MemoryStream((byte[])row["img_data"]))
                {
                    SysImage image = new SysImage(new Bitmap(stream));
                    image.ImageID = Convert.ToInt32(row["img_id"]);
                    images.Add(image);
                }
            }
            return images;
        }
    }
}
