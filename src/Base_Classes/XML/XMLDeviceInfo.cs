/*
 * Reads a fixed set of device details (version strings, board identifiers and a process id) from
 * an XML file into string properties. A caller creates the object with the default path or an
 * explicit one, then calls LoadDeviceInfo. That method opens the file through OpenDocument, resets
 * every property to an empty string, and fills each one from the element named in the matching tag
 * field. Loading failures are logged rather than thrown, so fields that were not reached stay
 * empty.
 */
using System;

namespace UltraWave_Suite.Base_Classes.XML
{
	internal class XMLDeviceInfo : XML
	{
		/// <summary>
		/// Resolved once, when the type is first used, and shared by every instance to build the
		/// default file path.
		/// </summary>
		private static string m_MyDocFolder = BLShared.GetAllUsersPublicFolder();
        private static string _CompanyLabel = "GARRALIA";

		private string m_infoVersion = null;
		private string m_firmwareVersion = null;
		private string m_kernelVersion = null;
		private string m_fpgaVersion = null;
		private string m_ubootVersion = null;
		private string m_PCBId = null;
        private string m_PCBNr = null;
        private string m_eqNr = null;
		private string m_PCBIssue = null;
		
		private string m_procesId = null;
	
		/// <summary>
		/// These are the element names passed to ReadElement. The PCB id property is read from the
		/// SerialNr element, not from an element named after it.
		/// </summary>
		private string m_infoVersionTag = "InfoVersion";
        private string m_firmwareVersionTag = "FirmwareVersion";
        private string m_kernelVersionTag = "KernelVersion";
        private string m_fpgaVersionTag = "FpgaVersion";
        private string m_ubootVersionTag = "UBootVersion";
		private string m_PCBIdTag = "SerialNr";
        private string m_PCBIssueTag = "PcbIssue";
        private string m_procesIdTag = "ProcesID";
        private string m_PCBNrTag = "PcbNr";
        private string m_eqNrTag = "EqNr";

		/// <summary>
		/// The default location joins the public folder with Documents, the label, UAS and
		/// device.xml. Both constructors pass "DeviceInformation" to the base as the second
		/// argument.
		/// </summary>
		public XMLDeviceInfo() 
			: base(System.IO.Path.Combine(m_MyDocFolder, "Documents", _CompanyLabel, "UAS", "device.xml"), "DeviceInformation")
		{

		}

		public XMLDeviceInfo(string filename) 
			: base(filename, "DeviceInformation")
		{

		}

		/// <summary>
		/// Loads p_FileName into m_xmlDoc. A missing directory or file is logged and rethrown as a
		/// plain Exception carrying only the original message; other load errors, such as malformed
		/// XML, propagate unchanged.
		/// </summary>
		public override void OpenDocument()
		{
			try
			{
				m_xmlDoc.Load(this.p_FileName);
				Log.Instance.LogMsg("Opening XML config file " + this.p_FileName, Log.Level.Verbose);
			}
			catch(System.IO.DirectoryNotFoundException dnfe)
			{
				Log.Instance.LogMsg("XML config file " + this.p_FileName + "not found", Log.Level.Error);
				throw new Exception(dnfe.Message);
			}
			catch(System.IO.FileNotFoundException fnfe)
			{
				Log.Instance.LogMsg("XML config file " + this.p_FileName + "not found", Log.Level.Error);
				throw new Exception(fnfe.Message);
			}
		}

		public void LoadDeviceInfo()
		{
			try
			{
				OpenDocument();

				// Clearing first means a failed open leaves empty strings rather than values from
				// an earlier load. If a read throws partway, the fields before it keep their new
				// values and the rest stay empty.
				p_infoVersion = String.Empty;
				p_firmwareVersion = String.Empty;
				p_kernelVersion = String.Empty;
				p_fpgaVersion = String.Empty;
				p_ubootVersion = String.Empty;
				p_PCBId = String.Empty;
				p_PCBIssue = String.Empty;
				p_procesId = String.Empty;
				p_PCBNr = String.Empty;
                p_eqNr = String.Empty;

				p_infoVersion = ReadElement(m_infoVersionTag);
                p_firmwareVersion = ReadElement(m_firmwareVersionTag);
                p_kernelVersion = ReadElement(m_kernelVersionTag);
                p_fpgaVersion = ReadElement(m_fpgaVersionTag);
                p_ubootVersion = ReadElement(m_ubootVersionTag);
				p_PCBId = ReadElement(m_PCBIdTag);
                p_PCBIssue = ReadElement(m_PCBIssueTag);
                p_procesId = ReadElement(m_procesIdTag);
                p_PCBNr = ReadElement(m_PCBNrTag);
                p_eqNr = ReadElement(m_eqNrTag);
				
			}
			catch (Exception e)
			{
				// Every failure ends here, including the rethrown not-found error from
				// OpenDocument, so LoadDeviceInfo does not pass it on to its caller.
				Log.Instance.LogMsg("Error reading database configuration parameters: " + e.Message, Log.Level.Error);
			}
			// Runs whether or not loading succeeded, logging the current property values.
			Log.Instance.LogMsg("Loading: " + this.ToString(), Log.Level.Verbose);
		}

		public override string ToString() 
		{
			return "XMLDeviceInfo " + "infoVersion " + p_infoVersion + ", firmwareVersion " + p_firmwareVersion + ", kernelVersion " + p_kernelVersion + ", fpgaVersion " + p_fpgaVersion + ", ubootVersion " + p_ubootVersion + ", PCBId " + p_PCBId + ", PCBNr " + p_PCBNr  + ", eqNr " + p_eqNr + ", PCBIssue " + p_PCBIssue+ ", procesId " + p_procesId;
		}

		#region Properties

		public string p_infoVersion
		{
			get { return m_infoVersion; }
			set { m_infoVersion = value; }
		}

        public string p_firmwareVersion
        {
            get { return m_firmwareVersion; }
            set { m_firmwareVersion = value; }
        }

        public string p_kernelVersion
        {
            get { return m_kernelVersion; }
            set { m_kernelVersion = value; }
        }

        public string p_fpgaVersion
        {
            get { return m_fpgaVersion; }
            set { m_fpgaVersion = value; }
        }

        public string p_ubootVersion
        {
            get { return m_ubootVersion; }
            set { m_ubootVersion = value; }
        }

		public string p_PCBId
		{
			get { return m_PCBId; }
			set { m_PCBId = value; }
		}

        public string p_PCBNr
        {
            get { return m_PCBNr; }
            set { m_PCBNr = value; }
        }

        public string p_eqNr
        {
            get { return m_eqNr; }
            set { m_eqNr = value; }
        }

		public string p_PCBIssue
		{
			get { return m_PCBIssue; }
			set { m_PCBIssue = value; }
		}

		public string p_procesId
		{
			get { return m_procesId; }
			set { m_procesId = value; }
		}

		#endregion
	}
}
