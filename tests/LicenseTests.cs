/*
 * Covers the licence side: the licence XML file read section by section, LicenseLogic's static
 * flags after loading that file, and the creation of an empty file when none exists. It also
 * parses an update authorization from an XML string and checks the update notice the main window
 * shows at start for newer versions in the extranet folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using UltraWave_Suite.Base_Classes.License;
using UltraWave_Suite.Base_Classes.XML;
using Xunit;

namespace UltraWave_Suite.Tests
{
    [Collection("Database")]
    public class LicenseTests
    {
        [Fact]
        public void LicenceFileReadBackAndRefusedAuthorizationLeavesFlagsFalse()
        {
            // A fresh subfolder per run keeps runs apart and is deleted with its file in finally.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "license_uas2.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Configuration><Time>now</Time>" +
                "<LicenseParameters><Serial>4711</Serial><HardwareCode>HW-1</HardwareCode><Username>Ann</Username><Company>Acme</Company></LicenseParameters>" +
                "<DynamicNetworkLicenseParameters><DynamicNetworkLicense>222</DynamicNetworkLicense></DynamicNetworkLicenseParameters>" +
                "<StaticNetworkLicenseParameters><StaticNetworkLicense>333</StaticNetworkLicense></StaticNetworkLicenseParameters>" +
                "<StaticLUBExpertLicenseParameters><StaticLUBExpertLicense>444</StaticLUBExpertLicense></StaticLUBExpertLicenseParameters></Configuration>");
            try
            {
                XMLLicenseInfo xml = new XMLLicenseInfo(file);
                LicenseInfo li = new LicenseInfo();
                // OpenDocument comes before the loaders. Each loader then fills li by ref from its
                // own section.
                xml.OpenDocument();
                xml.LoadLicenceParameters(ref li);
                xml.LoadDynamicNetworkLicenceParameters(ref li);
                xml.LoadStaticNetworkLicenceParameters(ref li);
                xml.LoadStaticLUBExpertLicenceParameters(ref li);
                // The file has no dealer section, so the dealer number stays null.
                xml.LoadDealerLicenceParameters(ref li);
                Assert.Equal(new[] { "4711", "HW-1", "Ann", "Acme", "222", "333", "444", null },
                    new[] { li.p_SerialNr, li.p_HardwareCode, li.p_Username, li.p_Company, li.p_DynamicNetworkUAS2LicenseNr,
                        li.p_StaticNetworkUAS2LicenseNr, li.p_StaticLUBExpertUAS2LicenseNr, li.p_DealerUAS2LicenseNr });
                // No dealer number: the dynamic network number is the first one present.
                Assert.Equal(222L, xml.LoadLicenceNo());

                // The instance is discarded; only its effect on LicenseLogic's static properties
                // is checked. With this file the serial stays 0 and all four flags stay false.
                new LicenseLogic(file);
                Assert.Equal(0, LicenseLogic.p_Serial);
                Assert.False(LicenseLogic.p_DynamicNetworkUAS2License || LicenseLogic.p_DealerUAS2License
                    || LicenseLogic.p_StaticNetworkUAS2License || LicenseLogic.p_StaticLUBExpertUAS2License);
            }
            finally
            {
                // Deleting recursively removes the subfolder and the licence file.
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void MissingLicenceFileIsCreatedEmpty()
        {
            // Neither the file nor its folder exists beforehand.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "license_uas2.xml");
            try
            {
                XMLLicenseInfo xml = new XMLLicenseInfo(file);
                xml.OpenDocument();
                // OpenDocument creates the missing file, and the folder with it, since the finally
                // block deletes that folder.
                Assert.True(File.Exists(file));
                // An empty licence file yields licence number 0.
                Assert.Equal(0L, xml.LoadLicenceNo());
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void UpdateAuthorizationParsedAndMatched()
        {
            // Unlike XMLLicenseInfo, XMLUpdateAuth takes the XML text itself, not a path.
            XMLUpdateAuth xml = new XMLUpdateAuth("<UASAuthorizationInfo><serialNr>4711</serialNr><productCode>UAS</productCode>" +
                "<licenseGroup><LicenseNr1>111</LicenseNr1><LicenseNr2>222</LicenseNr2><LicenseNr5>555</LicenseNr5></licenseGroup></UASAuthorizationInfo>");
            UpdateAuth auth = new UpdateAuth();
            xml.OpenDocument();
            xml.LoadParameters(ref auth);
            // LicenseNr3 and LicenseNr4 are absent and read as null.
            Assert.Equal(new[] { "4711", "UAS", "111", "222", null, null, "555" },
                new[] { auth.p_serialNr, auth.p_productCode, auth.p_LicenseNr1, auth.p_LicenseNr2, auth.p_LicenseNr3, auth.p_LicenseNr4, auth.p_LicenseNr5 });
            // A number matches if it is any of the group's numbers: 555 is LicenseNr5, while 333
            // appears nowhere.
            Assert.True(xml.IsLicenseMatch("555", auth));
            Assert.False(xml.IsLicenseMatch("333", auth));
            // Assert.Throws needs exactly Exception, not a subclass, from OpenDocument on
            // malformed XML.
            Assert.Throws<Exception>(() => new XMLUpdateAuth("<broken").OpenDocument());
        }

        /// <summary>
        /// The main window shows the update notice when the Extranet's folder holds a newer
        /// version of the software than the running one, and none for the same version or no folder.
        /// </summary>
        [Fact]
        public void StartShowsUpdateNoticeOnlyForNewerVersion()
        {
            int version = Convert.ToInt32(typeof(MainForm).Assembly.GetName().Version.ToString().Replace(".", ""));
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet");
            // With no extranet folder there is no notice.
            Assert.Equal(MainForm.PopupTypes.none, NoticeAtStart());
            Directory.CreateDirectory(folder);
            try
            {
                File.WriteAllText(Path.Combine(folder, "UltraWave_SUITE_" + version + ".zip"), "");
                // Only UltraWave_SUITE_ zips count: the same version, or a newer-numbered firmware
                // file, gives no notice.
                File.WriteAllText(Path.Combine(folder, "firmware_" + (version + 1) + ".bin"), "");
                Assert.Equal(MainForm.PopupTypes.none, NoticeAtStart());
                // A zip numbered version + 1 triggers the update notice.
                File.WriteAllText(Path.Combine(folder, "UltraWave_SUITE_" + (version + 1) + ".zip"), "");
                Assert.Equal(MainForm.PopupTypes.UASupdate, NoticeAtStart());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Shows a fresh main window and returns its private _Popup. The notice form must be
        /// visible with "newer version" in its first control exactly when that value is UASupdate.
        /// </summary>
        private static MainForm.PopupTypes NoticeAtStart()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                MainForm.PopupTypes popup = StartTests.Field<MainForm.PopupTypes>(form, "_Popup");
                Form notice = StartTests.Field<Form>(form, "_PopupForm");
                Assert.Equal(popup == MainForm.PopupTypes.UASupdate, notice != null && notice.Visible && notice.Controls[0].Text.Contains("newer version"));
                form.Close();
                return popup;
            }
        }
    }
}
