/*
 * Shows every stored image of one kind as 32×32 icons in a list view and lets the user pick one.
 * The constructor first builds the controls, then loads the images through
 * ImageBusinessLogic.RetrieveImages. Each picture goes into the ImageList, paired with a list item
 * whose Tag holds the image's id. OK, Enter and a double click all run cmdOK_Click, which stores
 * the picked id and the Completted status and closes a modal dialog by setting DialogResult.
 * Cancel and Escape close the dialog with DialogResult.Cancel, leaving SelectedImageID null and
 * CurrentStatus None.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes;

namespace UltraWave_Suite.SystemImage
{
    /// <summary>
    /// Shows the system images of one kind; in SelectImage mode OK hands on the chosen one
    /// (SelectedImageID, CurrentStatus Completted).
    /// </summary>
    public class frmImages : Form
    {
        private ListView lvImages;
        private Button cmdOK;
        private Button cmdCancel;
        private ImageList ilImages;
        private BLShared.UIStatus _CurrentStatus = BLShared.UIStatus.None;
        private int? _SelectedImageID;

        public frmImages(ImageBusinessLogic.ImageTypes ImageType, ImageBusinessLogic.ControlMode Mode)
        {
            Text = "Images";
            ClientSize = new System.Drawing.Size(360, 300);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ilImages = new ImageList();
            ilImages.ImageSize = new System.Drawing.Size(32, 32);
            lvImages = new ListView();
            lvImages.Location = new System.Drawing.Point(10, 10);
            lvImages.Size = new System.Drawing.Size(340, 240);
            // With MultiSelect off, at most one item can be selected, so the count check in
            // cmdOK_Click only has to tell zero from one.
            lvImages.MultiSelect = false;
            lvImages.LargeImageList = ilImages;
            lvImages.DoubleClick += cmdOK_Click;
            cmdOK = new Button();
            cmdOK.Text = "OK";
            cmdOK.Location = new System.Drawing.Point(170, 262);
            cmdOK.Click += cmdOK_Click;
            cmdCancel = new Button();
            cmdCancel.Text = "Cancel";
            cmdCancel.Location = new System.Drawing.Point(260, 262);
            // Setting DialogResult on the button makes a click close a modal form without a
            // handler of its own.
            cmdCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lvImages, cmdOK, cmdCancel });
            // AcceptButton makes Enter run cmdOK_Click, the same path as a click or a double click
            // on an item.
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;

            List<SysImage> images = new ImageBusinessLogic().RetrieveImages(ImageType);
            foreach (SysImage image in images)
            {
                ilImages.Images.Add(image.SystemImage);
                // The image index is the picture just added (Count - 1), so items and pictures
                // stay paired by the order they are added; the caption is the id as text, such as
                // "7".
                ListViewItem item = new ListViewItem(image.ImageID.ToString(), ilImages.Images.Count - 1);
                // Images sets an id on every image it returns, so Tag holds a boxed int that the
                // (int) cast in cmdOK_Click can unbox.
                item.Tag = image.ImageID;
                lvImages.Items.Add(item);
            }
        }

        public BLShared.UIStatus CurrentStatus
        {
            get { return _CurrentStatus; }
        }

        public int? SelectedImageID
        {
            get { return _SelectedImageID; }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK does nothing and the dialog stays open.
            if (lvImages.SelectedItems.Count != 1)
                return;
            _SelectedImageID = (int)lvImages.SelectedItems[0].Tag;
            _CurrentStatus = BLShared.UIStatus.Completted;
            DialogResult = DialogResult.OK;
        }
    }
}
