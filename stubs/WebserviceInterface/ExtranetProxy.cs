// Stand-in for WebserviceInterface, the client of the maker's Extranet web service (a server that
// can't be reached here). Update requests are answered from a local folder of update images, named
// by the setting "extranetUpdateFolder" (relative to the program's folder): a file named
// <kind>_<version>.<ext> is an image of that kind (a SoftwareCode for a program, an UpdateImageType
// for a handheld part) and version; each image is fetched from that folder (its file:// address
// as the image's FTP host). Every licence authorization is refused.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;

namespace WebserviceInterface
{
    /// <summary>The service's answer: a status, its message and the objects it returns.</summary>
    public class ExtranetResponse
    {
        public enum Status
        {
            OK,
            Refused,
            Error
        }

        public Status status;
        public string message = string.Empty;
        public List<object> objects = new List<object>();
    }

    public class ExtranetProxy
    {
        private string m_UserName;
        private string m_Password;

        public ExtranetProxy(string UserName, string Password, string Caller, bool UseProxy)
        {
            m_UserName = UserName;
            m_Password = Password;
        }

        /// <summary>
        /// Images of the requesting program newer than its version.
        /// </summary>
        public ExtranetResponse CreateUpdateRequest(SoftwareUpdateRequest Request)
        {
            return Answer(Request.requestingSoftwareInfo.softwareCode.ToString(), kind => Request.requestingSoftwareInfo.versionNo);
        }

        /// <summary>
        /// Images of the handheld's parts newer than the device's (all of them when forced); program
        /// images compare with the version of the software being updated.
        /// </summary>
        public ExtranetResponse CreateUpdateRequest(HardwareUpdateRequest Request)
        {
            return Answer(null, kind =>
            {
                if (Request.forceUpdate)
                    return int.MinValue;
                switch (kind)
                {
                    case UpdateImageType.firmware: return Request.deviceInfo.firmwareVersionNo;
                    case UpdateImageType.kernel: return Request.deviceInfo.kernelVersionNo;
                    case UpdateImageType.fpga: return Request.deviceInfo.fpgaVersionNo;
                    case UpdateImageType.uboot: return Request.deviceInfo.ubootVersionNo;
                    default: return Request.updatingSoftwareInfo.versionNo;
                }
            });
        }

        /// <summary>
        /// Refuses every licence authorization.
        /// </summary>
        public ExtranetResponse CreateLicenseAuthorizationRequest(LicenseAuthorizationRequest Request)
        {
            ExtranetResponse response = new ExtranetResponse();
            response.status = ExtranetResponse.Status.Refused;
            response.message = "The licence authorization was refused.";
            return response;
        }

        /// <summary>
        /// Lists the folder's images of the software code (or, when null, of the handheld's image
        /// kinds) whose version is above the one CurrentVersion gives for their kind.
        /// </summary>
        private ExtranetResponse Answer(string SoftwareCode, Func<UpdateImageType, int> CurrentVersion)
        {
            ExtranetResponse response = new ExtranetResponse();
            string folder = ConfigurationManager.AppSettings["extranetUpdateFolder"];
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder)))
            {
                response.status = ExtranetResponse.Status.Error;
                response.message = "The Extranet cannot be reached.";
                return response;
            }

            UpdateRequestResponse answer = new UpdateRequestResponse();
            string[] files = Directory.GetFiles(folder);
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                string name = Path.GetFileName(file);
                string stem = name.Split('.')[0];
                int separator = stem.LastIndexOf('_');
                int version;
                if (separator <= 0 || !int.TryParse(stem.Substring(separator + 1), out version))
                    continue;
                string kind = stem.Substring(0, separator);
                UpdateImageType type = UpdateImageType.program;
                if (SoftwareCode != null ? kind != SoftwareCode : !Enum.TryParse(kind, out type))
                    continue;
                if (version <= CurrentVersion(type))
                    continue;

                UpdateImage image = new UpdateImage();
                image.id = answer.updateImages.Count + 1;
                image.imageType = type;
                image.imageTypeDisplayName = kind;
                image.imageDescription = kind + " " + version;
                image.version = version;
                image.ftpHost = new Uri(folder + Path.DirectorySeparatorChar).AbsoluteUri;
                image.ftpUserName = m_UserName;
                image.ftpPassword = m_Password;
                image.filePath = string.Empty;
                image.fileName = name;
                image.targetFilePath = "/home/";
                image.targetFileName = kind + Path.GetExtension(name);
                image.tempFileName = name;
                answer.updateImages.Add(image);
            }
            response.status = ExtranetResponse.Status.OK;
            response.objects.Add(answer);
            return response;
        }
    }
}
