/*
 * Determines which licences this PC holds by reading the licence file and asking the Extranet to
 * authorize the licence number. Each serial or licence number is kept only when that authorization
 * confirms it. Results live in static properties, so each new LicenseLogic resets and recomputes
 * them for the whole program. RequestAuthorization makes the web request, and IsConfirmed checks
 * one number against the parsed authorization.
 */
using System;
using System.Reflection;
using SDT.SharedClasses;
using WebserviceInterface;
using UltraWave_Suite.Base_Classes.XML;

namespace UltraWave_Suite.Base_Classes.License
{
    /// <summary>
    /// The licences of this PC: the serial and licence numbers of the licence file, each counted
    /// only when the authorization that the Extranet returns for them confirms it.
    /// </summary>
    public class LicenseLogic
    {
        /// <summary>
        /// Written only by the constructor; 0 and false mean unlicensed, which is also the state
        /// after any error.
        /// </summary>
        public static int p_Serial { get; private set; }
        public static bool p_DynamicNetworkUAS2License { get; private set; }
        public static bool p_DealerUAS2License { get; private set; }
        public static bool p_StaticNetworkUAS2License { get; private set; }
        public static bool p_StaticLUBExpertUAS2License { get; private set; }

        /// <summary>
        /// Reads the licence file (the default one when the path is empty) and sets the flags; any
        /// failure, or a refused authorization, leaves them all unset.
        /// </summary>
        public LicenseLogic(string CustomLicenseFilePath)
        {
            // Reset first so that a failure anywhere below leaves every flag unset, rather than
            // keeping the results of an earlier construction.
            p_Serial = 0;
            p_DynamicNetworkUAS2License = false;
            p_DealerUAS2License = false;
            p_StaticNetworkUAS2License = false;
            p_StaticLUBExpertUAS2License = false;

            XMLLicenseInfo xmlLicenseInfo = string.IsNullOrEmpty(CustomLicenseFilePath) ? new XMLLicenseInfo() : new XMLLicenseInfo(CustomLicenseFilePath);
            LicenseInfo li = new LicenseInfo();
            try
            {
                // Each Load call fills its part of li in turn; an error in any of them goes to the
                // catch before the Extranet is asked.
                xmlLicenseInfo.OpenDocument();
                xmlLicenseInfo.LoadLicenceParameters(ref li);
                xmlLicenseInfo.LoadDealerLicenceParameters(ref li);
                xmlLicenseInfo.LoadDynamicNetworkLicenceParameters(ref li);
                xmlLicenseInfo.LoadStaticNetworkLicenceParameters(ref li);
                xmlLicenseInfo.LoadStaticLUBExpertLicenceParameters(ref li);

                string authorization = RequestAuthorization(li, xmlLicenseInfo.LoadLicenceNo());
                // A refused authorization returns with everything still unset.
                if (authorization == null)
                    return;
                XMLUpdateAuth xmlUpdateAuth = new XMLUpdateAuth(authorization);
                UpdateAuth auth = new UpdateAuth();
                xmlUpdateAuth.OpenDocument();
                xmlUpdateAuth.LoadParameters(ref auth);

                // The serial counts only when the file's value is non-empty and equal to the
                // authorized one. A non-numeric serial makes Convert.ToInt32 throw, and the catch
                // then leaves all four licence flags false.
                if (!string.IsNullOrEmpty(li.p_SerialNr) && auth.p_serialNr == li.p_SerialNr)
                    p_Serial = Convert.ToInt32(li.p_SerialNr);
                p_DealerUAS2License = IsConfirmed(li.p_DealerUAS2LicenseNr, xmlUpdateAuth, auth);
                p_DynamicNetworkUAS2License = IsConfirmed(li.p_DynamicNetworkUAS2LicenseNr, xmlUpdateAuth, auth);
                p_StaticNetworkUAS2License = IsConfirmed(li.p_StaticNetworkUAS2LicenseNr, xmlUpdateAuth, auth);
                p_StaticLUBExpertUAS2License = IsConfirmed(li.p_StaticLUBExpertUAS2LicenseNr, xmlUpdateAuth, auth);
            }
            catch (Exception e)
            {
                // The error is only logged; construction still succeeds, with all flags unset.
                Log.Instance.LogMsg("Error reading the licence: " + e.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Asks the Extranet to authorize the licence; gives its authorization document, or null
        /// when it refuses.
        /// </summary>
        private static string RequestAuthorization(LicenseInfo li, long LicenseNo)
        {
            int serial;
            // A missing or non-numeric serial leaves serial at 0, and 0 is sent as it is.
            Int32.TryParse(li.p_SerialNr, out serial);
            LicenseAuthorizationRequest request = new LicenseAuthorizationRequest();
            request.requestingSoftwareInfo.softwareCode = SDT.SharedClasses.Enums.SoftwareCode.UltraWave_SUITE;
            request.requestingSoftwareInfo.versionNo = Convert.ToInt32(Assembly.GetExecutingAssembly().GetName().Version.ToString().Replace(".", ""));
            request.requestingSoftwareInfo.serialNo = serial;
            request.requestingSoftwareInfo.licenseNo = LicenseNo;
            request.environment = SDT.SharedClasses.Enums.Environment.prod;

            ExtranetResponse response = new ExtranetProxy("", "", Assembly.GetExecutingAssembly().GetName().Name, false).CreateLicenseAuthorizationRequest(request);
            // Any status other than OK is logged with the response message and treated as a
            // refusal.
            if (response.status != ExtranetResponse.Status.OK)
            {
                Log.Instance.LogMsg("Licence not authorized: " + response.message, Log.Level.Warning);
                return null;
            }
            // On OK, the first returned object is taken as the text of the authorization document.
            return (string)response.objects[0];
        }

        /// <summary>
        /// An empty licence number is never confirmed, and IsLicenseMatch is not called for it.
        /// </summary>
        private static bool IsConfirmed(string LicenseNumber, XMLUpdateAuth Authorization, UpdateAuth Auth)
        {
            return !string.IsNullOrEmpty(LicenseNumber) && Authorization.IsLicenseMatch(LicenseNumber, Auth);
        }
    }
}
