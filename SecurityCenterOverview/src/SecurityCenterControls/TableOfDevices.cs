using System.Collections.Generic;
using System.Windows.Forms;
using StatusInterfaces;

namespace SecurityCenterControls
{
    /// <summary>A device and the row that shows it.</summary>
    public class deviceElement
    {
        public readonly string deviceLabel;
        public readonly Control myUserControl;
        /// <summary>Starts at the designer's default, "Setup Required".</summary>
        public eDeviceStatus DeviceStatus = eDeviceStatus.DEVICE_SETUP_REQUIRED;
        /// <summary>Set once the status service has reported this device.</summary>
        public bool initializedByServer;

        public deviceElement(eDEVICE_ID deviceID, Control control)
        {
            deviceLabel = TableOfDevices.GetDeviceUniqueName(deviceID);
            myUserControl = control;
        }

        /// <summary>Keeps the status and shows its text on the device's row.</summary>
        public void RefreshStatus(eDeviceStatus status)
        {
            DeviceStatus = status;
            UserControlInstalledHardware row = myUserControl as UserControlInstalledHardware;
            if (row != null)
                row.DeviceStatus = status == eDeviceStatus.DEVICE_READY ? "Ready" : status == eDeviceStatus.DEVICE_SETUP_REQUIRED ? "Setup Required" : "Not Present";
        }
    }

    /// <summary>The devices by unique name.</summary>
    public class TableOfDevices
    {
        private readonly Dictionary<string, deviceElement> _devices = new Dictionary<string, deviceElement>();

        public static string GetDeviceUniqueName(eDEVICE_ID deviceID)
        {
            return deviceID.ToString();
        }

        public void AddValue(string key, deviceElement device)
        {
            _devices[key] = device;
        }

        /// <summary>The device under key, or null.</summary>
        public deviceElement GetValue(string key)
        {
            deviceElement device;
            return _devices.TryGetValue(key, out device) ? device : null;
        }

        public IEnumerable<KeyValuePair<string, deviceElement>> GetValues()
        {
            return _devices;
        }
    }
}
