// Stand-in for NativeUsbLib, the Windows USB library (served by no registry).
// It lists the NVC-3000 controller stand-ins (stubs/controller) that run now: each one leaves
// a file "COMn.usb" holding "<pid> <serial>" in the working folder beside its port link "COMn",
// and a controller counts as attached while that process lives. With none running it lists none.
using System.Collections.Generic;
using System.IO;

namespace NativeUsbLib
{
    public class Device
    {
        public string Manufacturer { get; internal set; }
        public string DeviceDescription { get; internal set; }
        public string InstanceId { get; internal set; }
        public string SerialNumber { get; internal set; }
        public List<Device> Devices { get; } = new List<Device>();

        /// <summary>The port name each attached controller's device stands behind.</summary>
        public static Dictionary<string, Device> Attached()
        {
            var found = new Dictionary<string, Device>();
            foreach (string file in Directory.GetFiles(".", "COM*.usb"))
            {
                string[] pidAndSerial = File.ReadAllText(file).Split(new[] { ' ', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
                if (pidAndSerial.Length < 2 || !Directory.Exists("/proc/" + pidAndSerial[0])) continue;
                found[Path.GetFileNameWithoutExtension(file)] = new Device
                {
                    Manufacturer = "TOKYO VALRAVIA CO., LTD.",
                    DeviceDescription = "NVC-3000",
                    InstanceId = @"USB\VID_11A5&PID_0001\" + pidAndSerial[1],
                    SerialNumber = pidAndSerial[1],
                };
            }
            return found;
        }
    }

    public class UsbHub
    {
        public List<Device> Devices { get; } = new List<Device>(Device.Attached().Values);
    }

    public class UsbController
    {
        public List<UsbHub> Hubs { get; } = new List<UsbHub> { new UsbHub() };
    }

    public class UsbBus
    {
        public List<UsbController> Controller { get; } = new List<UsbController> { new UsbController() };
    }
}
