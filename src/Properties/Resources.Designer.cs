namespace UltraWave_Suite.Properties
{
    /// <summary>
    /// The program's images and files (Resources.resx), in the manner of a generated strongly
    /// typed resource class.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("UltraWave_Suite.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static byte[] bearing_database
        {
            get { return (byte[])ResourceManager.GetObject("bearing_database", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Delete_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap edit
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap GARRALIA_Back
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("GARRALIA_Back", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LubeAlarm_Danger
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LubeAlarm_Danger", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LubeAlarm_Normal
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LubeAlarm_Normal", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LubeAlarm_Warning
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LubeAlarm_Warning", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LUBEexpert_logo_2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LUBEexpert_logo_2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap New_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("New_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Open_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Open_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Paste_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Paste_32x32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap restore_f2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("restore_f2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SDT_Filter_Icon3
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SDT_Filter_Icon3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap search_f2
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search_f2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Text_Document_32x32
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Text_Document_32x32", resourceCulture); }
        }
    }
}
