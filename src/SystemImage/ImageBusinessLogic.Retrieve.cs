using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// Reading the system images of tbl_mast_sysimages.
    /// </summary>
    public partial class ImageBusinessLogic : DataAccess
    {
        /// <summary>
        /// What the image list is opened for.
        /// </summary>
        public enum ControlMode
        {
            SelectImage
        }

        /// <summary>
        /// The image with this id, or null.
        /// </summary>
        public SysImage RetrieveImage(int ImageID)
        {
            List<SysImage> images = Images("select img_id, img_type, img_data from tbl_mast_sysimages where img_id=@img_id;", Parameter("img_id", ImageID));
            return images.Count == 0 ? null : images[0];
        }

        /// <summary>
        /// The images of one kind, in the order they were added.
        /// </summary>
        public List<SysImage> RetrieveImages(ImageTypes ImageType)
        {
            return Images("select img_id, img_type, img_data from tbl_mast_sysimages where img_type=@img_type order by img_id;", Parameter("img_type", (int)ImageType));
        }

        private List<SysImage> Images(string SQL, IDataParameter Parameter)
        {
            List<SysImage> images = new List<SysImage>();
            foreach (DataRow row in ExecuteTable(SQL, Parameter).Rows)
            {
                SysImage image = new SysImage();
                image.ImageID = Convert.ToInt32(row["img_id"]);
                image.ImageType = (ImageTypes)Convert.ToInt32(row["img_type"]);
                if (row["img_data"] != DBNull.Value)
                    image.OriginalSystemImage = Image.FromStream(new MemoryStream((byte[])row["img_data"]));
                images.Add(image);
            }
            return images;
        }
    }
}
