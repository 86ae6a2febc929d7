// Stand-in for SDT.SharedClasses, the maker's shared data classes exchanged with the Extranet web
// service: update requests, the device and software descriptions they carry, the update images of
// the answer, and their enums. Plain data holders with the members the program calls.
using System.Collections.Generic;
using SDT.SharedClasses.Enums;

namespace SDT.SharedClasses.Enums
{
    /// <summary>Which Extranet installation a request goes to.</summary>
    public enum Environment
    {
        prod
    }

    /// <summary>The programs and handheld parts that the Extranet knows.</summary>
    public enum SoftwareCode
    {
        UltraWave_SUITE
    }

    /// <summary>Kinds of update image; a handheld image is copied to the device by its kind.</summary>
    public enum UpdateImageType
    {
        program,
        firmware,
        kernel,
        fpga,
        uboot,
        default_uImage,
        script,
        script_sbin_fw_setupfile_sh,
        tar
    }
}

namespace SDT.SharedClasses
{
    /// <summary>A program asking the Extranet: which program, its version, serial and licence number.</summary>
    public class SoftwareInfo
    {
        public SoftwareCode softwareCode;
        public int versionNo;
        public int serialNo;
        public long licenseNo;
    }

    /// <summary>The handheld's board and the versions of its parts.</summary>
    public class SDTDeviceInfo
    {
        public int p_PcbNr;
        public int p_DeviceNr;
        public string p_PcbSerialId;
        public int p_PcbIssue;
        public int kernelVersionNo;
        public int fpgaVersionNo;
        public int firmwareVersionNo;
        public int ubootVersionNo;
    }

    /// <summary>Asks for a newer version of the requesting program.</summary>
    public class SoftwareUpdateRequest
    {
        public SoftwareInfo requestingSoftwareInfo = new SoftwareInfo();
        public Environment environment;
    }

    /// <summary>Asks for newer images of the handheld's parts.</summary>
    public class HardwareUpdateRequest
    {
        public SoftwareInfo requestingSoftwareInfo = new SoftwareInfo();
        public SoftwareInfo updatingSoftwareInfo = new SoftwareInfo();
        public SDTDeviceInfo deviceInfo;
        public bool forceUpdate;
        public Environment environment;
    }

    /// <summary>Asks for the authorization of the licence numbers of a program.</summary>
    public class LicenseAuthorizationRequest
    {
        public SoftwareInfo requestingSoftwareInfo = new SoftwareInfo();
        public Environment environment;
    }

    /// <summary>One update image: where to fetch it and where it goes on the handheld.</summary>
    public class UpdateImage
    {
        public int id;
        public UpdateImageType imageType;
        public string imageTypeDisplayName;
        public string imageDescription;
        public int version;
        public string ftpHost;
        public string ftpUserName;
        public string ftpPassword;
        public string filePath;
        public string fileName;
        public string targetFilePath;
        public string targetFileName;
        public string tempFileName;

        public string fullTargetFilePath
        {
            get { return targetFilePath + targetFileName; }
        }
    }

    /// <summary>The answer to an update request: the images newer than the requester's.</summary>
    public class UpdateRequestResponse
    {
        public List<UpdateImage> updateImages = new List<UpdateImage>();
    }
}
