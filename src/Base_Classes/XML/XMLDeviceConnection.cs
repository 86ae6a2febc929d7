namespace UltraWave_Suite.Base_Classes.XML
{
    /// <summary>
    /// The handheld's custom network address that the user last used, kept in
    /// device_connection.xml beside the other UAS files.
    /// </summary>
    internal class XMLDeviceConnection : XML
    {
        private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "GARRALIA";

        private string m_connectionElement = "SDT270Connection";
        private string m_ipTag = "IPAddress";

        public XMLDeviceConnection()
            : base(System.IO.Path.Combine(m_MyDocFolder, "Documents", _CompanyLabel, "UAS", "device_connection.xml"), "DeviceConnection")
        {
        }

        /// <summary>
        /// Loads the file; a missing one is created empty.
        /// </summary>
        public override void OpenDocument()
        {
            if (System.IO.File.Exists(this.p_FileName))
            {
                m_xmlDoc.Load(this.p_FileName);
                return;
            }
            m_xmlDoc = new System.Xml.XmlDocument();
            CreateNewXML();
        }

        /// <summary>
        /// The stored address; false when none is stored.
        /// </summary>
        public bool LoadSDT270IP(ref string IP)
        {
            OpenDocument();
            string stored = ReadSubElement(m_connectionElement, m_ipTag);
            if (string.IsNullOrEmpty(stored))
                return false;
            IP = stored;
            return true;
        }

        public void StoreSDT270IP(string IP)
        {
            OpenDocument();
            WriteSubElement(m_connectionElement, m_ipTag, IP);
        }

        protected override void CreateNewXML()
        {
            m_xmlDoc.AppendChild(m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null));
            m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(this.p_FileName));
            m_xmlDoc.Save(this.p_FileName);
        }
    }
}
