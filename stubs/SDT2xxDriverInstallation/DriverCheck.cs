// Stand-in for SDT2xxDriverInstallation, the maker's USB driver check of the connected handheld (a
// device that can't be had here). The handheld counts as connected, its drivers ready, when the
// folder that stands for its file system (setting "handheldFolder", see FSM.DotNetSSH) exists; its
// kind is the setting "handheldDevice" (SDT270MK1, SDT270MK2 or SDT340).
using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

namespace SDT2xxDriverInstallation.Enums
{
    public enum ConnectionStatus
    {
        NoDeviceConnected,
        DriversReady
    }
}

namespace SDT2xxDriverInstallation.Classes
{
    using SDT2xxDriverInstallation.Enums;

    /// <summary>The result of a driver check: whether a device is ready and which one.</summary>
    public class ConnectionCheckResponse
    {
        public ConnectionStatus ConnectionStatus { get; set; }
        public string DeviceKind { get; set; }

        public bool IsSDT270MK1DeviceConnected() { return Is("SDT270MK1"); }
        public bool IsSDT270MK2DeviceConnected() { return Is("SDT270MK2"); }
        public bool IsSDT340DeviceConnected() { return Is("SDT340"); }

        private bool Is(string Kind)
        {
            return ConnectionStatus == ConnectionStatus.DriversReady && string.Equals(DeviceKind, Kind, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Checks the handheld as the settings describe it.</summary>
        public static ConnectionCheckResponse Check()
        {
            string folder = ConfigurationManager.AppSettings["handheldFolder"];
            bool ready = !string.IsNullOrEmpty(folder) && Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder));
            return new ConnectionCheckResponse
            {
                ConnectionStatus = ready ? ConnectionStatus.DriversReady : ConnectionStatus.NoDeviceConnected,
                DeviceKind = ready ? ConfigurationManager.AppSettings["handheldDevice"] : null
            };
        }
    }
}

namespace SDT2xxDriverInstallation.UIControls
{
    using SDT2xxDriverInstallation.Classes;

    /// <summary>The panel that checks the connected handheld and shows the result.</summary>
    public class SDT2xxDriverCheckPanel : UserControl
    {
        private readonly Label _Status = new Label { Dock = DockStyle.Fill };

        public SDT2xxDriverCheckPanel()
        {
            Controls.Add(_Status);
        }

        /// <summary>Checks now and gives the result.</summary>
        public ConnectionCheckResponse GetConnectionCheckResponse
        {
            get
            {
                ConnectionCheckResponse response = ConnectionCheckResponse.Check();
                _Status.Text = response.ConnectionStatus == Enums.ConnectionStatus.DriversReady ? response.DeviceKind + " connected" : "No device connected";
                return response;
            }
        }
    }
}
