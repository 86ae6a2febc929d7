/*
 * Sends software and device update checks to an Extranet service through one wrapped proxy. Each
 * request is filled with the executing assembly's version and with serial and licence numbers read
 * from licence data. A response that is not OK is turned into an exception carrying the server
 * message. The credentials are fixed when the proxy is built in the constructor, so every request
 * reuses them. The file also holds a path and name pair for a file transfer, and a tally of
 * database items that were added, missing or deleted.
 */
using System;
using System.Reflection;
using WebserviceInterface;
using UltraWave_Suite.Base_Classes.License;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using UltraWave_Suite.Base_Classes.XML;

namespace UltraWave_Suite.Base_Classes
{
    /// <summary>
    /// Wrapper class for Extranet access
    /// </summary>
    public class ExtranetProxyClient
    {
        /// <summary>
        /// Created once in the constructor and used by both update requests, so it lives as long as
        /// this client.
        /// </summary>
        private ExtranetProxy m_Extranet;
        private string m_UserName;
        private string m_Password;
        /// <summary>
        /// An empty string when the two-argument constructor is used; it is only passed on to
        /// LicenseLogic in the device update request.
        /// </summary>
        private string m_CustomLicenseFilePath;

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtranetProxyClient(string _UserName, string _Password)
            : this(_UserName, _Password, "")
        {
        }
            
        /// <summary>
        /// Constructor for use with custom license file
        /// </summary>
        public ExtranetProxyClient(string _UserName, string _Password, string _CustomLicenseFilePath)
        {
            m_UserName = _UserName;
            m_Password = _Password;
            m_CustomLicenseFilePath = _CustomLicenseFilePath;

            // The proxy gets the executing assembly's short name along with the credentials, so
            // requests identify themselves by that assembly.
            m_Extranet = new ExtranetProxy(
                m_UserName,
                m_Password,
                Assembly.GetExecutingAssembly().GetName().Name,
                false);
        }

        /// <summary>
        /// checks for software updates
        /// </summary>
        /// <returns>the Extranet update information</returns>
        public UpdateRequestResponse CreateSoftwareUpdateRequest(SDT.SharedClasses.Enums.Environment _environment)
        {
            ExtranetResponse extranetResponse;
            UpdateRequestResponse updateRequestResponse;
            SoftwareUpdateRequest softwareUpdateRequest = new SoftwareUpdateRequest();

            Int32 version = Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));

            XMLLicenseInfo xmlLicenseInfo = new XMLLicenseInfo();
            LicenseInfo li = new LicenseInfo();
            // The document is opened before any licence values are read from it.
            xmlLicenseInfo.OpenDocument();
            // Fills li from the opened document; the serial used below comes from this object.
            xmlLicenseInfo.LoadLicenceParameters(ref li);
            // The serial number is held as text in the licence data and is parsed here, so text
            // that is not a number makes Convert.ToInt32 throw.
            softwareUpdateRequest.requestingSoftwareInfo.serialNo = Convert.ToInt32(li.p_SerialNr);
            softwareUpdateRequest.requestingSoftwareInfo.softwareCode = SDT.SharedClasses.Enums.SoftwareCode.UltraWave_SUITE;              
            softwareUpdateRequest.requestingSoftwareInfo.versionNo = version;
            softwareUpdateRequest.requestingSoftwareInfo.licenseNo = xmlLicenseInfo.LoadLicenceNo();
            softwareUpdateRequest.environment = _environment;

            // Sends the request through the field directly; the device request reaches the same
            // proxy through the Extranet property.
            extranetResponse = m_Extranet.CreateUpdateRequest(softwareUpdateRequest);

            // Any status other than OK ends the call with an exception holding the server message,
            // so callers never see a failed response object.
            if (extranetResponse.status != ExtranetResponse.Status.OK)
            {
                throw new Exception(extranetResponse.message);
            }

            // On success the first entry in the response objects is taken as the update
            // information; the cast throws if that entry is of another type.
            updateRequestResponse = (UpdateRequestResponse)extranetResponse.objects[0];
            return updateRequestResponse;
        }

        /// <summary>
        /// Checks for Device updates
        /// </summary>
        /// <param name="_deviceInfo">Information about the hardware</param>
        /// <returns>The Extranet update information</returns>
        public UpdateRequestResponse CreateDeviceUpdateRequest(SDTDeviceInfo _deviceInfo, SDT.SharedClasses.Enums.Environment _environment, bool _forceUpdate)
        {
            ExtranetResponse extranetResponse;
            UpdateRequestResponse updateRequestResponse;

            HardwareUpdateRequest hardwareUpdateRequest = new HardwareUpdateRequest();

            // Same dot-stripping version scheme as the software request, so both requests report
            // the same number.
            Int32 version = Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));

            XMLLicenseInfo xmlLicenseInfo = new XMLLicenseInfo();
            // Built with the custom licence path given to the constructor, or an empty path when
            // none was given.
            LicenseLogic licenseLogic = new LicenseLogic(m_CustomLicenseFilePath);
            xmlLicenseInfo.OpenDocument();

            hardwareUpdateRequest.environment = _environment;
            hardwareUpdateRequest.forceUpdate = _forceUpdate;
            hardwareUpdateRequest.requestingSoftwareInfo.softwareCode = SDT.SharedClasses.Enums.SoftwareCode.UltraWave_SUITE;
            hardwareUpdateRequest.requestingSoftwareInfo.versionNo = version;
            // Unlike the software request, the serial is read from the static p_Serial member of
            // LicenseLogic rather than from the XML licence parameters.
            hardwareUpdateRequest.requestingSoftwareInfo.serialNo = LicenseLogic.p_Serial;
            hardwareUpdateRequest.requestingSoftwareInfo.licenseNo = xmlLicenseInfo.LoadLicenceNo();
            hardwareUpdateRequest.updatingSoftwareInfo.softwareCode = SDT.SharedClasses.Enums.SoftwareCode.UltraWave_SUITE;
            // The requesting software carries the assembly version, while the updating software
            // version is set to the constant 5.
            hardwareUpdateRequest.updatingSoftwareInfo.versionNo = 5;
            hardwareUpdateRequest.deviceInfo = _deviceInfo;

            extranetResponse = Extranet.CreateUpdateRequest(hardwareUpdateRequest);
            
            if (extranetResponse.status != ExtranetResponse.Status.OK)
            {
                throw new Exception(extranetResponse.message);
            }

            // As in the software request, only the first response object is returned.
            updateRequestResponse = (UpdateRequestResponse)extranetResponse.objects[0];
            return updateRequestResponse;
        }

        #region properties

        /// <summary>
        /// Read-only access to the proxy created in the constructor.
        /// </summary>
        private ExtranetProxy Extranet
        {
            get { return m_Extranet; }            
        }
        #endregion
    }


    /// <summary>
    /// Path and name of a file to transfer
    /// </summary>
    class FTPFile
    {
        private string m_filePath;
        private string m_fileName;

        public FTPFile()
        {
            
        }

        /// <summary>
        /// The parameterless constructor leaves both values null until the properties are set.
        /// </summary>
        public FTPFile(string filePath, string fileName)
        {
            m_filePath = filePath;
            m_fileName = fileName;
        }

        #region properties
        public string p_filePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        public string p_fileName
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        #endregion
    }

    /// <summary>
    /// Summarizes the number and type of database items that have been verified, were missing and that have been inserted
    /// </summary>
    public class Statistics
    {
        public int NewCategories
        {
            set { _Categories = value; }
            get { return _Categories; }
        }

        public string SoftIDMissing
        {
            // Each assignment appends a newline and the value rather than replacing the text, so
            // setting A and then B yields the text with a newline before A and another before B.
            set { _SoftIDMissing += "\n" + value; }
            get { return _SoftIDMissing; }
        }

        public int NewAlarms
        {
            set { _Alarms = value; }
            get { return _Alarms; }
        }

        public int NewOperators
        {
            set { _Operators = value; }
            get { return _Operators; }
        }

        public int NewGreaseTypes
        {
            set { _GreaseTypes = value; }
            get { return _GreaseTypes; }
        }

        public int NewBearingTypes
        {
            set { _BearingTypes = value; }
            get { return _BearingTypes; }
        }

        public int NewGreaseGunTypes
        {
            set { _GreaseGunTypes = value; }
            get { return _GreaseGunTypes; }
        }

        public int NewSurveys
        {
            set { _Surveys = value; }
            get { return _Surveys; }
        }

        public int NewMeasurements
        {
            set { _Measurements = value; }
            get { return _Measurements; }
        }

        public int NewEvents
        {
            set { _Events = value; }
            get { return _Events; }
        }

        public int NewRescueNodes
        {
            set { _RescueNodes = value; }
            get { return _RescueNodes; }
        }

        public string DeletedNodeNames
        {
            // Unlike SoftIDMissing, assigning here replaces the previous text.
            set { _DeletedNodeNames = value; }
            get { return _DeletedNodeNames; }
        }

        /// <summary>
        /// All counters start at zero and both texts start empty, so a new Statistics reports
        /// nothing added, missing or deleted.
        /// </summary>
        private int _Categories = 0;
        private int _Alarms = 0;
        private int _Operators = 0;
        private int _GreaseTypes = 0;
        private int _GreaseGunTypes = 0;
        private int _Surveys = 0;
        private int _Measurements = 0;
        private int _Events = 0;
        private int _RescueNodes = 0;
        private int _BearingTypes = 0;
        private string _SoftIDMissing = string.Empty;   
        private string _DeletedNodeNames = string.Empty;
    
    }
}
