/*
 * Parses an authorization document supplied as a string rather than a file, and copies its serial
 * number, product code and five license numbers into an UpdateAuth object. OpenDocument parses
 * p_XMLStream into m_xmlDoc, then LoadParameters runs the three Load methods; each catches and
 * logs its own errors, so one failure does not stop the others. IsLicenseMatch compares a given
 * number against the five loaded values. CreateNewDocument builds a minimal document in memory and
 * stores the result of ToString in p_XMLStream.
 */
using System;
using System.Xml;

using UltraWave_Suite.Base_Classes.License;

namespace UltraWave_Suite.Base_Classes.XML
{
    public class XMLUpdateAuth : XML
    {
        /// <summary>
        /// These are the names used in the document: the root, the child elements read with
        /// ReadElement, and the licenseGroup parent that holds LicenseNr1 to LicenseNr5.
        /// </summary>
        private string m_authElement = "UASAuthorizationInfo";
        private string m_version = "version";
        private string m_datetime = "datetime";

        private string m_serialNr = "serialNr";
        private string m_productCode = "productCode";
        private string m_licenseGroupElement = "licenseGroup";
        private string m_LicenseNr1 = "LicenseNr1";
        private string m_LicenseNr2 = "LicenseNr2";
        private string m_LicenseNr3 = "LicenseNr3";
        private string m_LicenseNr4 = "LicenseNr4";
        private string m_LicenseNr5 = "LicenseNr5";

        /// <summary>
        /// The string goes to the base as its third argument, with null given for the other two.
        /// </summary>
        public XMLUpdateAuth(string XMLStream) : base(null,null,XMLStream)
        {
        }

        /// <summary>
        /// Parses the string with LoadXml. Any failure, such as malformed XML, is rethrown as a
        /// plain Exception with only the original message.
        /// </summary>
        public override void OpenDocument()
        {
            try
            {
                m_xmlDoc.LoadXml(this.p_XMLStream);
                Log.Instance.LogMsg("Opening XML stream.", Log.Level.Verbose);
            }
            catch (System.Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        public void CreateNewDocument()
        {
            Log.Instance.LogMsg("Creating new XML stream.", Log.Level.Warning);
            m_xmlDoc = new System.Xml.XmlDocument();
            CreateNewXML();
        }

        /// <summary>
        /// Runs the three steps independently, so a product code that fails to read still lets the
        /// license numbers load. This method does not call OpenDocument.
        /// </summary>
        public void LoadParameters( ref UpdateAuth li)
        {
            LoadSerialNumber(ref li);
            LoadProductCode(ref li);
            LoadLicenseNumbers(ref li);
        }

        public void LoadSerialNumber(ref UpdateAuth li)
        {
            try
            {
                li.p_serialNr = this.ReadElement(m_serialNr);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading serial number from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading serial number from: \n" + this.ToString(), Log.Level.Verbose);
        }

        public void LoadProductCode(ref UpdateAuth li)
        {
            try
            {
                li.p_productCode = this.ReadElement(m_productCode);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading product code from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading product code from: \n" + this.ToString(), Log.Level.Verbose);
        }

        /// <summary>
        /// If one read throws, the later slots keep their previous values in li.
        /// </summary>
        public void LoadLicenseNumbers(ref UpdateAuth li)
        {
            try
            {
                li.p_LicenseNr1 = this.ReadSubElement(m_licenseGroupElement, m_LicenseNr1);
                li.p_LicenseNr2 = this.ReadSubElement(m_licenseGroupElement, m_LicenseNr2);
                li.p_LicenseNr3 = this.ReadSubElement(m_licenseGroupElement, m_LicenseNr3);
                li.p_LicenseNr4 = this.ReadSubElement(m_licenseGroupElement, m_LicenseNr4);
                li.p_LicenseNr5 = this.ReadSubElement(m_licenseGroupElement, m_LicenseNr5);
            }
            catch (System.Exception e)
            {
                Log.Instance.LogMsg("Error reading license numbers from: \n" + e.Message, Log.Level.Error);
            }
            Log.Instance.LogMsg("Reading license numbers from: \n" + this.ToString(), Log.Level.Verbose);
        }


		/**
		 * Check if a license code matches one of the license codes in the authorisation file that was
		 * supplied server side. This performs a basic check only and does not guarantee a complete
		 * document integrity check.
		 * 
		 * @param	[in] licenseNumber string containing a license code to check
		 * @param   [in] li license info upon which the check is performed
		 * 
		 * @returns true if a match found, false otherwise
		 */
		public bool IsLicenseMatch(string licenseNumber, UpdateAuth li)
		{
			// All five slots are checked without stopping early, and once a slot matches, match
			// stays true. For example, a number equal to p_LicenseNr3 sets match at i = 2, so the
			// result is true. The comparison is ordinal string equality, and a null licenseNumber
			// matches any slot that is null.
			bool match = false;
			for(int i = 0; i < 5; ++i) 
			{
				switch ( i )
				{
					case 0:
						if( li.p_LicenseNr1 == licenseNumber ) match = true;
						break;
					case 1:
						if( li.p_LicenseNr2 == licenseNumber ) match = true;
						break;
					case 2:
						if( li.p_LicenseNr3 == licenseNumber ) match = true;
						break;
					case 3:
						if( li.p_LicenseNr4 == licenseNumber ) match = true;
						break;
					case 4:
						if( li.p_LicenseNr5 == licenseNumber ) match = true;
						break;
					default:
						break;
				}
			}

			return match;
		}

        /// <summary>
        /// Builds a declaration and a root named by m_authElement, with a datetime child set to the
        /// current local time. Unlike the license file, nothing is saved to disk; the result of
        /// ToString goes into p_XMLStream instead.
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

                root = m_xmlDoc.CreateElement(m_authElement);

                XmlElement time = m_xmlDoc.CreateElement(m_datetime);
                time.InnerText = DateTime.Now.ToString();
                root.InsertAfter(time, root.LastChild);
                strNote = strNote + m_datetime + " " + time.InnerText;

                m_xmlDoc.AppendChild(root);
                root = m_xmlDoc.DocumentElement;

                p_XMLStream = ToString();
            }
            catch (Exception e)
            {
                // Logs the header text built so far, then rethrows as a plain Exception with the
                // original message.
                Log.Instance.LogMsg("Error in CreateNewXML (" + strNote + "): " + e.Message, Log.Level.Error);
                throw new Exception(e.Message);
            }
            Log.Instance.LogMsg(strNote, Log.Level.Warning);
        }

    } // class XMLUpdateAuth
} // namespace UltraWave_Suite.Base_Classes.XML
