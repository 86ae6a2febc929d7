using System.Xml;

namespace UltraWave_Suite.Base_Classes.XML
{
    /// <summary>
    /// Base of the program's XML documents: a file (or, without a file name, an XML text in
    /// p_XMLStream) with one root element, whose values are read from the root's children and
    /// grandchildren.
    /// </summary>
    public abstract class XML
    {
        protected XmlDocument m_xmlDoc = new XmlDocument();
        protected string m_rootElement;
        protected string m_additionalNote = string.Empty;
        private string m_FileName;
        private string m_XMLStream;

        public XML(string FileName) : this(FileName, "Configuration")
        {
        }

        public XML(string FileName, string RootElement) : this(FileName, RootElement, null)
        {
        }

        public XML(string FileName, string RootElement, string XMLStream)
        {
            m_FileName = FileName;
            m_rootElement = RootElement;
            m_XMLStream = XMLStream;
        }

        /// <summary>
        /// Loads the document.
        /// </summary>
        public abstract void OpenDocument();

        /// <summary>
        /// Builds an empty document in place of a missing one.
        /// </summary>
        protected virtual void CreateNewXML()
        {
        }

        /// <summary>
        /// The text of the root's child Tag; null when there is none.
        /// </summary>
        public string ReadElement(string Tag)
        {
            XmlElement element = m_xmlDoc.DocumentElement == null ? null : m_xmlDoc.DocumentElement[Tag];
            return element == null ? null : element.InnerText;
        }

        /// <summary>
        /// The text of the element Tag under the root's child Parent; null when there is none.
        /// </summary>
        public string ReadSubElement(string Parent, string Tag)
        {
            XmlElement parent = m_xmlDoc.DocumentElement == null ? null : m_xmlDoc.DocumentElement[Parent];
            XmlElement element = parent == null ? null : parent[Tag];
            return element == null ? null : element.InnerText;
        }

        /// <summary>
        /// Sets the text of the element Tag under the root's child Parent, adding both when missing,
        /// and saves the file.
        /// </summary>
        public void WriteSubElement(string Parent, string Tag, string Value)
        {
            XmlElement parent = m_xmlDoc.DocumentElement[Parent];
            if (parent == null)
                parent = (XmlElement)m_xmlDoc.DocumentElement.AppendChild(m_xmlDoc.CreateElement(Parent));
            XmlElement element = parent[Tag];
            if (element == null)
                element = (XmlElement)parent.AppendChild(m_xmlDoc.CreateElement(Tag));
            element.InnerText = Value;
            if (m_FileName != null)
                m_xmlDoc.Save(m_FileName);
        }

        /// <summary>
        /// The document as XML text.
        /// </summary>
        public override string ToString()
        {
            return m_xmlDoc.OuterXml;
        }

        public string p_FileName
        {
            get { return m_FileName; }
        }

        public string p_XMLStream
        {
            get { return m_XMLStream; }
            set { m_XMLStream = value; }
        }
    }
}
