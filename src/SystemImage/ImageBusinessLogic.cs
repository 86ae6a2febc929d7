namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// The system images (tbl_mast_sysimages) and the kinds they come in.
    /// </summary>
    public partial class ImageBusinessLogic : UltraWave_Suite.Database.DataAccess
    {
        /// <summary>
        /// The kind of an image, stored in img_type.
        /// </summary>
        public enum ImageTypes
        {
            NodeImage = 0
        }
    }
}
