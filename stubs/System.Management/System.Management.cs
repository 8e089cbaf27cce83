// Stand-in for WMI (System.Management), which Mono leaves unimplemented.
// Win32_PnPEntity lists the attached controller stand-ins that NativeUsbLib lists, each with
// Name "NVC-3000 (COMn)" and DeviceID equal to its USB InstanceId.
using System.Collections.Generic;
using NativeUsbLib;

namespace System.Management
{
    public class ManagementObject : IDisposable
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        internal ManagementObject(string name, string deviceId)
        {
            _properties["Name"] = name;
            _properties["DeviceID"] = deviceId;
        }

        public object GetPropertyValue(string propertyName)
        {
            object value;
            // An unknown property gives null in this stub, unlike WMI, which throws
            // ManagementException.
            return _properties.TryGetValue(propertyName, out value) ? value : null;
        }

        public void Dispose() { }
    }

    public class ManagementObjectCollection : List<ManagementObject>, IDisposable
    {
        public void Dispose() { }
    }

    public class ManagementClass : IDisposable
    {
        private readonly string _path;

        public ManagementClass(string path)
        {
            _path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            var instances = new ManagementObjectCollection();
            // Every class but Win32_PnPEntity gives no instances here, unlike WMI, which
            // enumerates the named class.
            if (_path != "Win32_PnPEntity") return instances;
            foreach (KeyValuePair<string, Device> port in Device.Attached())
                instances.Add(new ManagementObject(port.Value.DeviceDescription + " (" + port.Key + ")", port.Value.InstanceId));
            return instances;
        }

        public void Dispose() { }
    }
}
