using System;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// Lists the system images of one kind to pick one.
    /// </summary>
    public partial class frmImages : Form
    {
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        private ListView lvImages;
        private Button cmdSelect;

        public frmImages(ImageBusinessLogic.ImageTypes ImageType, ImageBusinessLogic.ControlMode Mode)
        {
            lvImages = new ListView { Name = "lvImages", Dock = DockStyle.Top, Height = 200, View = View.LargeIcon, MultiSelect = false, LargeImageList = new ImageList { ImageSize = new System.Drawing.Size(32, 32) } };
            cmdSelect = new Button { Name = "cmdSelect", Text = "Select", Top = 210, Left = 200, Width = 75 };
            cmdSelect.Click += new EventHandler(cmdSelect_Click);
            lvImages.DoubleClick += new EventHandler(cmdSelect_Click);
            Controls.AddRange(new Control[] { lvImages, cmdSelect });
            Text = "Images";
            ClientSize = new System.Drawing.Size(290, 245);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            foreach (SysImage image in new ImageBusinessLogic().RetrieveImages(ImageType))
            {
                if (image.OriginalSystemImage != null)
                    lvImages.LargeImageList.Images.Add(image.ImageID.ToString(), image.OriginalSystemImage);
                lvImages.Items.Add(new ListViewItem(image.ImageID.ToString(), image.ImageID.ToString()) { Tag = image.ImageID });
            }
        }

        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        /// <summary>
        /// The id of the image picked, or null.
        /// </summary>
        public int? SelectedImageID { get; private set; }

        private void cmdSelect_Click(object sender, EventArgs e)
        {
            if (lvImages.SelectedItems.Count == 0)
                return;
            SelectedImageID = (int)lvImages.SelectedItems[0].Tag;
            _CurrentStatus = BLShared.UIStatus.Completted;
            Close();
        }
    }
}
