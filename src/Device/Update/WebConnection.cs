using System.Collections.Generic;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Base_Classes.XML;

namespace UltraWave_Suite.Device.Update
{
    /// <summary>
    /// The older update flow's question to the update server: which parts of the handheld described
    /// by its info file have newer images, where they lie (path and file per part, server and its
    /// login) and the program and archive images that go with them. Asks the Extranet.
    /// </summary>
    internal class WebConnection
    {
        /// <summary>
        /// One image of a list: its file and its path on the server.
        /// </summary>
        internal class ImageFile
        {
            public string p_fileName;
            public string p_filePath;
        }

        private XMLDeviceInfo _DeviceInfo;
        private UpdateRequestResponse _Response;

        public WebConnection(XMLDeviceInfo DeviceInfo)
        {
            _DeviceInfo = DeviceInfo;
        }

        /// <summary>
        /// Asks the Extranet for the images newer than the handheld's parts.
        /// </summary>
        public void GetXMLFile()
        {
            SDTDeviceInfo device = new SDTDeviceInfo();
            int.TryParse(_DeviceInfo.p_firmwareVersion, out device.firmwareVersionNo);
            int.TryParse(_DeviceInfo.p_kernelVersion, out device.kernelVersionNo);
            int.TryParse(_DeviceInfo.p_fpgaVersion, out device.fpgaVersionNo);
            int.TryParse(_DeviceInfo.p_ubootVersion, out device.ubootVersionNo);
            _Response = new ExtranetProxyClient("", "").CreateDeviceUpdateRequest(device, Environment.prod, false);
        }

        /// <summary>
        /// Takes each part's image (none: its file name stays null) and the lists from the answer.
        /// </summary>
        public void ParseXMLParameters()
        {
            foreach (UpdateImage image in _Response.updateImages)
            {
                p_Server = image.ftpHost;
                p_Username = image.ftpUserName;
                p_Password = image.ftpPassword;
                switch (image.imageType)
                {
                    case UpdateImageType.firmware: p_FirmwareFilename = image.fileName; p_FirmwarePath = image.filePath; break;
                    case UpdateImageType.kernel: p_KernelFilename = image.fileName; p_KernelPath = image.filePath; break;
                    case UpdateImageType.fpga: p_FpgaFilename = image.fileName; p_FpgaPath = image.filePath; break;
                    case UpdateImageType.uboot: p_UbootFilename = image.fileName; p_UbootPath = image.filePath; break;
                    case UpdateImageType.tar: p_tarImageList.Add(new ImageFile { p_fileName = image.fileName, p_filePath = image.filePath }); break;
                    case UpdateImageType.program: p_programImageList.Add(new ImageFile { p_fileName = image.fileName, p_filePath = image.filePath }); break;
                }
            }
        }

        #region Properties

        public string p_Server { get; private set; }
        public string p_Username { get; private set; }
        public string p_Password { get; private set; }
        public string p_FirmwareFilename { get; private set; }
        public string p_FirmwarePath { get; private set; }
        public string p_KernelFilename { get; private set; }
        public string p_KernelPath { get; private set; }
        public string p_FpgaFilename { get; private set; }
        public string p_FpgaPath { get; private set; }
        public string p_UbootFilename { get; private set; }
        public string p_UbootPath { get; private set; }
        public string p_customerMsg { get; private set; }
        public List<ImageFile> p_tarImageList { get; } = new List<ImageFile>();
        public List<ImageFile> p_libImageList { get; } = new List<ImageFile>();
        public List<ImageFile> p_programImageList { get; } = new List<ImageFile>();

        #endregion
    }
}
