/*
 * Keeps license data in an XML file, by default license_uas2.xml under the public folder. One
 * parent element holds serial, hardware code, user name and company, and four more parents each
 * hold one license number. Each Load method copies values into the given LicenseInfo, and each
 * Store method writes from it, through the base class's sub-element helpers; all of them log
 * errors instead of throwing and then log ToString. OpenDocument creates a fresh file when the
 * file or its directory is missing, and LoadLicenceNo picks the first non-empty license number in
 * a fixed order.
 */
using System;
using System.Xml;

using UltraWave_Suite.Base_Classes.License;

namespace UltraWave_Suite.Base_Classes.XML
{
	internal class XMLLicenseInfo : XML
	{
		/// <summary>
		/// Resolved once per type and used both for the default path and by DeleteDocument.
		/// </summary>
		private static string m_AllUsersPublicFolder = BLShared.GetAllUsersPublicFolder();
		private static string _CompanyLabel = "GARRALIA";

		/// <summary>
		/// These are parent element names: one for the general block and one for each license kind.
		/// </summary>
		private string m_licenseElement = "LicenseParameters";
        private string m_licenseDealerElement = "DealerLicenseParameters";
        private string m_licenseStaticNetworkElement = "StaticNetworkLicenseParameters";
        private string m_licenseStaticLUBExpertElement = "StaticLUBExpertLicenseParameters";
        private string m_licenseDynamicNetworkElement = "DynamicNetworkLicenseParameters";
        /// <summary>
        /// These are child element names, read and written beneath the parents above.
        /// </summary>
        private string m_licenseSerialNr = "Serial";
		private string m_licenseHwCode = "HardwareCode";
        private string m_licenseDealerLicenseNr = "DealerLicense";
        private string m_licenseStaticNetworkLicenseNr = "StaticNetworkLicense";
        private string m_licenseStaticLUBExpertLicenseNr = "StaticLUBExpertLicense";
        private string m_licenseDynamicNetworkLicenseNr = "DynamicNetworkLicense";
        private string m_licenseUsername = "Username";
		private string m_licenseCompanyName = "Company";

		/// <summary>
		/// m_additionalNote is set in both constructors because CreateNewXML writes it into the
		/// Note element of any newly created file.
		/// </summary>
		public XMLLicenseInfo() : base(System.IO.Path.Combine(m_AllUsersPublicFolder, "Documents", _CompanyLabel, "UAS", "license_uas2.xml"))
		{
			m_additionalNote = "Licence information";
		}

		public XMLLicenseInfo(string fullFileName) : base(fullFileName)
		{
			m_additionalNote = "Licence information";
		}

		/// <summary>
		/// Always targets the default path, not p_FileName, so an instance built with an explicit
		/// file name still removes the default file. A delete failure is only logged.
		/// </summary>
		public void DeleteDocument()
		{
			if (System.IO.File.Exists(System.IO.Path.Combine(m_AllUsersPublicFolder, "Documents", _CompanyLabel, "UAS", "license_uas2.xml")))
			{
				try
				{
					System.IO.File.Delete(System.IO.Path.Combine(m_AllUsersPublicFolder, "Documents", _CompanyLabel, "UAS", "license_uas2.xml"));
				}
				catch (System.Exception e)
				{
					Log.Instance.LogMsg(e.Message, Log.Level.Error);
				}
			}
		}

		/// <summary>
		/// Loads p_FileName. If the file or its directory is missing, it logs a warning and builds
		/// and saves a new document instead; it throws, with the original not-found message, only
		/// if that also fails. Other load errors propagate unchanged.
		/// </summary>
		public override void OpenDocument()
		{
			try
			{
				m_xmlDoc.Load(this.p_FileName);
				Log.Instance.LogMsg("Opening XML file " + this.p_FileName, Log.Level.Verbose);
			}
			catch (System.IO.DirectoryNotFoundException dnfe)
			{
				Log.Instance.LogMsg("XML file " + this.p_FileName + "not found", Log.Level.Warning);
				try 
				{
					CreateNewDocument();
				}
				catch 
				{
					throw new Exception(dnfe.Message);
				}
			}
			catch (System.IO.FileNotFoundException fnfe)
			{
				Log.Instance.LogMsg("XML file " + this.p_FileName + "not found", Log.Level.Warning);
				try 
				{
					CreateNewDocument();
				}
				catch 
				{
					throw new Exception(fnfe.Message);
				}
			}
		}

		/// <summary>
		/// Replaces m_xmlDoc with an empty document first, so CreateNewXML starts with no existing
		/// declaration or root.
		/// </summary>
		public void CreateNewDocument()
		{
			Log.Instance.LogMsg("Creating new XML file " + this.p_FileName, Log.Level.Warning);
			m_xmlDoc = new System.Xml.XmlDocument();
			CreateNewXML();
		}

        /// <summary>
        /// Does not call OpenDocument itself. Reads the dealer number from its own parent element
        /// and logs rather than throws on failure; the three Load methods that follow do the same
        /// for their own license kinds.
        /// </summary>
        public void LoadDealerLicenceParameters(ref LicenseInfo li)
        {
            try
            {
                li.p_DealerUAS2LicenseNr = this.ReadSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading dealer license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        public void LoadStaticNetworkLicenceParameters(ref LicenseInfo li)
        {
            try
            {
                li.p_StaticNetworkUAS2LicenseNr = this.ReadSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading static network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        public void LoadStaticLUBExpertLicenceParameters(ref LicenseInfo li)
        {
            try
            {
                li.p_StaticLUBExpertUAS2LicenseNr = this.ReadSubElement(m_licenseStaticLUBExpertElement, m_licenseStaticLUBExpertLicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading static LUBExpert license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

        public void LoadDynamicNetworkLicenceParameters(ref LicenseInfo li)
        {
            try
            {
                li.p_DynamicNetworkUAS2LicenseNr = this.ReadSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading dynamic network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
        }

		/// <summary>
		/// Reads the four general fields in order. If one read throws, the fields after it keep
		/// whatever li already held.
		/// </summary>
		public void LoadLicenceParameters(ref LicenseInfo li)
		{
			try
			{
				li.p_Company = this.ReadSubElement(m_licenseElement, m_licenseCompanyName);
				li.p_Username = this.ReadSubElement(m_licenseElement, m_licenseUsername);
                li.p_HardwareCode = this.ReadSubElement(m_licenseElement, m_licenseHwCode);
                li.p_SerialNr = this.ReadSubElement(m_licenseElement, m_licenseSerialNr);
			}
			catch (System.Exception e)
			{
				Log.Instance.LogMsg("Error reading license parameters: " + e.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Reading: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Returns the first non-empty number in the order dealer, dynamic network, static network,
		/// static LUBExpert, or 0 if all are empty. For example, an empty dealer entry and a
		/// dynamic network entry of "12345" give 12345 without the static entries being read.
		/// </summary>
		public Int64 LoadLicenceNo()
		{
			try
			{
                string readLicenseNr = this.ReadSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr);
                if (readLicenseNr != null && readLicenseNr != String.Empty)
                {
                    return Convert.ToInt64(readLicenseNr);
                }
                readLicenseNr = this.ReadSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr);
                if (readLicenseNr != null && readLicenseNr != String.Empty)
                {
                    return Convert.ToInt64(readLicenseNr);
                }
                readLicenseNr = this.ReadSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr);
                if (readLicenseNr != null && readLicenseNr != String.Empty)
                {
                    return Convert.ToInt64(readLicenseNr);
                }
                readLicenseNr = this.ReadSubElement(m_licenseStaticLUBExpertElement, m_licenseStaticLUBExpertLicenseNr);
                if (readLicenseNr != null && readLicenseNr != String.Empty)
                {
                    return Convert.ToInt64(readLicenseNr);
                }
			}
			catch(Exception)
			{
				// Catches both read failures and values Convert.ToInt64 rejects. A dealer entry of
				// "12a" therefore gives 0, even if a later entry holds a valid number.
				return 0;
			}
            return 0;
		}

        /// <summary>
        /// Writes the dealer number under its parent element. The three Store methods that follow
        /// do the same for their own license kinds, and all of them log failures instead of
        /// throwing.
        /// </summary>
        public void StoreDealerLicenceParameters(LicenseInfo li)
        {
            try
            {
                this.WriteSubElement(m_licenseDealerElement, m_licenseDealerLicenseNr, li.p_DealerUAS2LicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error writing dealer license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        public void StoreStaticNetworkLicenceParameters(LicenseInfo li)
        {
            try
            {
                this.WriteSubElement(m_licenseStaticNetworkElement, m_licenseStaticNetworkLicenseNr, li.p_StaticNetworkUAS2LicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error writing static network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        public void StoreStaticLUBExpertLicenceParameters(LicenseInfo li)
        {
            try
            {
                this.WriteSubElement(m_licenseStaticLUBExpertElement, m_licenseStaticLUBExpertLicenseNr, li.p_StaticLUBExpertUAS2LicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error writing static LUBExpert license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

        public void StoreDynamicNetworkLicenceParameters(LicenseInfo li)
        {
            try
            {
                this.WriteSubElement(m_licenseDynamicNetworkElement, m_licenseDynamicNetworkLicenseNr, li.p_DynamicNetworkUAS2LicenseNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error writing dynamic network license parameters: " + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
        }

		/// <summary>
		/// Writes serial, hardware code, user name and company in that order. A failure skips the
		/// remaining writes, while the earlier ones may already have been applied.
		/// </summary>
		public void StoreLicenceParameters(LicenseInfo li)
		{
			try
			{
                this.WriteSubElement(m_licenseElement, m_licenseSerialNr, li.p_SerialNr);
				this.WriteSubElement(m_licenseElement, m_licenseHwCode, li.p_HardwareCode);
				this.WriteSubElement(m_licenseElement, m_licenseUsername, li.p_Username);
				this.WriteSubElement(m_licenseElement, m_licenseCompanyName, li.p_Company);
			}
			catch (System.Exception e)
			{
				Log.Instance.LogMsg("Error writing license parameters: " + e.Message, Log.Level.Error);
			}
			Log.Instance.LogMsg("Writing: " + this.ToString(), Log.Level.Verbose);
		}

		/// <summary>
		/// Builds a minimal document: the declaration, then a root named by m_rootElement with a
		/// Time child holding the current local time and a Note child holding m_additionalNote,
		/// saved to p_FileName. Errors are logged together with the header text built so far and
		/// rethrown as a plain Exception with the original message.
		/// </summary>
		protected override void CreateNewXML()
		{
			XmlElement root;
			string strNote = "new XML header: ";
			try
			{
				XmlDeclaration xmldecl;
				xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);

				root = m_xmlDoc.CreateElement(m_rootElement);

				XmlElement time = m_xmlDoc.CreateElement("Time");
				time.InnerText = DateTime.Now.ToString();
				// With no children yet, LastChild is null and InsertAfter places the node first;
				// the Note then goes after it.
				root.InsertAfter(time, root.LastChild);
				strNote = strNote + "Time " + time.InnerText;

				// add licence info
				time = m_xmlDoc.CreateElement("Note");
				time.InnerText = m_additionalNote;
				root.InsertAfter(time, root.LastChild);
				strNote = strNote + "Note " + time.InnerText;

				m_xmlDoc.AppendChild(root);
				root = m_xmlDoc.DocumentElement;

				if (!System.IO.Directory.Exists(this.p_FileName))
				{
					// Creates every missing folder on the path to the file and does nothing for
					// folders that already exist.
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.p_FileName));
				}
				m_xmlDoc.Save(this.p_FileName);
			}
			catch (Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + strNote + "): " + e.Message, Log.Level.Error);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(strNote, Log.Level.Warning);
		}

		/// <summary>
		/// Joins the element-name fields into one line for the verbose log entries written after
		/// each load and store.
		/// </summary>
		public override string ToString() 
		{
			return "XMLAppConfig: " + "DealerLicenceNr " + m_licenseDealerLicenseNr + 
                ", StaticNetworkLicenceNr " + m_licenseStaticNetworkLicenseNr +
                ", StaticLUBExpertLicenceNr " + m_licenseStaticLUBExpertLicenseNr + 
                ", DynamicNetworkLicenceNr " + m_licenseDynamicNetworkLicenseNr +
                ", SerialNr " + m_licenseSerialNr + 
                ", HardwareCode " + m_licenseHwCode + ", Username " + m_licenseUsername + ", Company " + m_licenseCompanyName;
		}

		#region Properties

		#endregion
	}
	
}
