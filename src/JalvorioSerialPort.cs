/*
 * Finds USB serial devices and pairs them with COM port names, and extends SerialPort so
 * DataReceived also fires on Mono. EnumComPorts calls EnumUsbDevices, which walks NativeUsbLib's
 * bus three device levels below each hub and keeps devices whose manufacturer string equals a
 * fixed value. It then scans WMI Win32_PnPEntity objects and copies the COM token from each name
 * into list entries whose InstanceID equals that object's DeviceID. On Mono, the first
 * DataReceived subscription starts one background thread that polls BytesToRead while the port is
 * open.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Management;
using NativeUsbLib;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// System.IO.Ports.SerialPortのサブクラスです。
    /// </summary>
    public class JalvorioSerialPort: SerialPort
    {
        /// <summary>
        /// Holds a second copy of the subscribed handlers beside the base event, so the polling
        /// thread can invoke them directly.
        /// </summary>
        private SerialDataReceivedEventHandler _data_received;
        /// <summary>
        /// Set on the first Mono subscription and never cleared, so at most one watcher thread is
        /// started per instance.
        /// </summary>
        private System.Threading.Thread _receive_watcher;

        /// <summary>
        /// Mono の SerialPort は DataReceived を起こさないので、Mono では受信待ちのバイトがあるときに
        /// このクラスが起こす。
        /// </summary>
        public new event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                base.DataReceived += value;
                _data_received += value;
                // The Mono.Runtime type exists only under Mono; elsewhere, or once a watcher
                // exists, the base event alone delivers data.
                if (Type.GetType("Mono.Runtime") == null || _receive_watcher != null) return;
                // The thread is a background thread so it does not keep the process alive at exit.
                _receive_watcher = new System.Threading.Thread(WatchReceived) { IsBackground = true };
                _receive_watcher.Start();
            }
            remove
            {
                base.DataReceived -= value;
                _data_received -= value;
            }
        }

        private void WatchReceived()
        {
            // The loop ends as soon as IsOpen is false, so on Mono the port should be open before
            // the first handler is added. Handlers are raised with null event args every 10 ms
            // while bytes wait, and again on each pass until the bytes are read. Closing the port
            // mid-check ends the thread quietly through the two catches.
            try
            {
                while (IsOpen)
                {
                    if (BytesToRead > 0 && _data_received != null) _data_received(this, null);
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (System.IO.IOException) { }
            catch (InvalidOperationException) { }
        }

        /// <summary>
        /// ポート情報の取得を行います。
        ///  </summary>
        /// <returns></returns>
        public static List<ComPort> EnumComPorts()
        {
            // The result holds only devices whose USB manufacturer string matched.
            List<ComPort> lstFind = EnumUsbDevices();
            //NativeUsbで取得したデバイスに対して、
            // WMIで取得したCOMポート名を補填する
            System.Text.RegularExpressions.Regex rd = new System.Text.RegularExpressions.Regex("(COM[1-9][0-9]?[0-9]?)");
            TimeSpan limit_ts = new TimeSpan(0, 0, 0, 0, 400);            //最大試行時間を設定する
            // The catch only rethrows, so a WMI failure reaches the caller and no list is
            // returned.
            try
            {
                // The WMI class, the collection and each object are released when the scan ends.
                using ManagementClass mcPnPEntity =
                    new ManagementClass("Win32_PnPEntity");
                // Win32_PnpEntity ClassからすべてのPlug&PlayデバイスのDrive情報を取得する
                using ManagementObjectCollection manageObjCol = mcPnPEntity.GetInstances();
                //enumratorから取得した情報を使用してデバイス情報を補填する
                foreach (ManagementObject mo in manageObjCol)
                {
                    using ManagementObject scanned = mo;
                    //  Nameが取れないときはスキップ
                    if (mo.GetPropertyValue("Name") == null) continue;
                    //Nameが正常な場合には、ComX(PORT_NAME)が含まれていれば
                    string m_name = mo.GetPropertyValue("Name").ToString();
                    // The port name is the COM token the regex finds in the name.
                    if (rd.IsMatch(m_name))
                    {
                        // Every entry with a matching InstanceID gets the name, so duplicate
                        // entries all receive the same port.
                        for (int j = 0; j < lstFind.Count; j++)//NativeUsbであつめたデバイスのリストの数だけ探す
                        {
                            // DeviceID is compared with InstanceID as an exact, case-sensitive
                            // string.
                            string m_item = mo.GetPropertyValue("DeviceID").ToString();
                            if (lstFind[j].InstanceID == m_item) //NativeUsbで取得したPNP Device情報がOSのそれと一致する場合はポート名の取得を行う
                            {
                                       // ComPort is a struct, so the indexer returns a copy, and
                                       // the write-back below is what keeps the new PortName in
                                       // the list. The regex never matches COM0, and for a name
                                       // holding COM1234 it takes COM123.
                                       ComPort nvc =  lstFind [ j ] ;
                                        //COMoo(Portname)の文字取得
                                        // "USB Serial Device (COM5)" gives "COM5", whatever other
                                        // brackets the name holds.
                                        nvc.PortName = rd.Match(m_name).Value;
                                       lstFind[j] = nvc ;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            // Devices with no WMI match keep the empty PortName set by the Device constructor.
            return lstFind;
        }

        void GetManagementClass(ManagementClass mcPnPEntity,
            out ManagementObjectCollection manageObjCol)
        {
            manageObjCol = mcPnPEntity.GetInstances();
        }

        /// <summary>
        ///USBController配下を3階層までスキャンし、
        ///製造元が一致するデバイスのポート情報を取得します。
        ///EnumComPortsではここでスキャンした情報にWMIで取得したPORT情報を追加します。
        ///</summary>
        ///
        /// <returns></returns>
        public static List<ComPort> EnumUsbDevices()
        {
            List<ComPort> lstFind = new List<ComPort>();
            UsbBus bus = new UsbBus();
            // Only hubs listed directly under each controller are walked. Devices deeper than the
            // third level below a hub are never visited.
            foreach (UsbController controller in bus.Controller)
            {
                foreach (UsbHub hub in controller.Hubs)
                {
                    foreach (Device device in hub.Devices)
                    {
                        // A device is added whenever its own manufacturer matches, whether or not
                        // its parent matched.
                        if (device.Manufacturer == "TOKYO VALRAVIA CO., LTD.")
                        {
                            lstFind.Add(new ComPort(device));
                        }
                        //下の階層もスキャンをかける
                        foreach (Device subDevice in device.Devices)
                        {
                            if (subDevice.Manufacturer == "TOKYO VALRAVIA CO., LTD.")
                            {
                                lstFind.Add(new ComPort(subDevice));
                            }//下の階層もスキャンをかける
                            foreach (Device subSubDevice in subDevice.Devices)
                            {
                                if (subSubDevice.Manufacturer == "TOKYO VALRAVIA CO., LTD.")
                                {
                                    lstFind.Add(new ComPort(subSubDevice));
                                }
                            }
                        }
                    }
                }
            }
            // Entries follow the traversal order. An empty list means no device matched.
            return lstFind;
        }
    }
    /// <summary>
    ///  ポート情報構造体。
    ///  Device Contextからのパース
    /// </summary>
    public struct ComPort
    {
         /// <summary>
         /// Empty until EnumComPorts finds a COM name for the device.
         /// </summary>
         public string PortName;
         public string DeviceName;
         /// <summary>
         /// Zero when the instance ID has no readable hex value after VID_ or PID_.
         /// </summary>
         public ushort VenderID;
         public ushort ProductID;
         public string InstanceID;
         public string Manufacture;
         public string SerialNumber;
 
        /// <summary>
        /// NativeUsbLibから受信したUsbclass型のDeviceからの
        /// 抜出を行います。
        /// </summary>
        /// <param name="device"></param>
        public ComPort(Device device)
        {
            PortName = "";
            DeviceName = device.DeviceDescription;
            InstanceID = device.InstanceId;
            Manufacture = device.Manufacturer;
            SerialNumber = device.SerialNumber;
            VenderID = 0;
            ProductID = 0;
            string key = "VID_";
            // Index > 0 means a key found at position 0 counts as not found. For example,
            // "USB\VID_1234&PID_5678" gives Index 4, so the four characters from position 8 are
            // "1234" and VenderID becomes 4660.
            int Index = device.InstanceId.IndexOf(key);
            if (Index > 0)          //Contextで見つかっったら
            {
                string VenderKey = device.InstanceId.Substring(Index + key.Length, 4);//keyの設定された場所の4文字
                if (IsHex(VenderKey)) VenderID = Convert.ToUInt16(VenderKey, 16);
                key = "PID_";//同様にPIDを取得
                // PID_ is searched for only once VID_ is found. Substring throws if fewer than
                // four characters follow a key position.
                Index = device.InstanceId.IndexOf(key);
                string ProductKey = device.InstanceId.Substring(Index + key.Length, 4);
                if (IsHex(ProductKey)) ProductID = Convert.ToUInt16(ProductKey, 16);
             }
        }

        /// <summary>
        /// PNPDeviceの名前とinstanceIDから、
        /// SerialPortのParseを実施。
        /// </summary>
        /// <param name="name">
        /// 入力したdevice名
        /// </param>
        /// <param name="instanceid">
        /// 入力されたinstanceID
        /// </param>

        public ComPort(string name, string instanceid)
        {
            try
            {
                // The port name is the text between the first "(" and the first ")". For example,
                // "USB Serial (COM3)" gives PortName "COM3" and DeviceName "USB Serial " with a
                // trailing space.
                int startIndex = name.IndexOf("(");
                int endIndex = name.IndexOf(")");
                PortName = name.Substring(startIndex + 1, endIndex - startIndex - 1);
                DeviceName = name.Substring(0, startIndex);
                InstanceID = instanceid;
                Manufacture = "";
                SerialNumber = "";
             }
            catch
            {
                // A missing bracket or a null name ends up as this plain Exception, and the
                // original error is not attached.
                throw new Exception("ポート名を抽出できませんでした。");
            }
            //デバイス識別情報のパース
            VenderID = 0;
            ProductID = 0;
            string key = "VID_";
            int Index = instanceid.IndexOf(key);
            // Without VID_ past position 0, both IDs stay zero and the constructor shows a message
            // box asking for a driver reinstall.
            if (Index > 0)          //Contextで見つかっったら
            {
                  string VenderKey = instanceid.Substring(Index + key.Length, 4);//keyの設定された場所の4文字
                  if (IsHex(VenderKey)) VenderID = Convert.ToUInt16(VenderKey, 16);
                  key = "PID_";//同様にPIDを取得
                  Index = instanceid.IndexOf(key);
                  string ProductKey = instanceid.Substring(Index + key.Length, 4);
                  if (IsHex(ProductKey)) ProductID = Convert.ToUInt16(ProductKey, 16);
            }
            else System.Windows.Forms.MessageBox.Show("ドライバを再インストールして下さい。");
        }



        /// <summary>
        /// 文字列が Hex の列であるかどうかをチェックする
        /// </summary>
        /// <param name="str"> チェックする文字列 </param>
        /// <returns> true:Hex, false:not Hex </returns>
        private bool IsHex(string str)
        {
            // Null or empty input fails, and Uri.IsHexDigit accepts 0-9, a-f and A-F.
            if (string.IsNullOrEmpty(str)) return false;
            foreach (char ch in str)
            {
                if (!Uri.IsHexDigit(ch)) return false;
            }
            return true;
        }
        /// <summary>
        /// Vender ID　をHex形式であらわし
        /// 先頭に、0x　を付与した４桁の文字列になるように
        /// 変換する
        /// </summary>
        public string HexVenderID
        {
            get
            {
                // For example, VenderID 1234 gives "4d2", which is padded to "0x04d2". The digits
                // are lowercase.
                string hex = Convert.ToString((int)VenderID, 16);
                while (hex.Length < 4)
                {
                    hex = "0" + hex;
                }
                 return "0x" + hex;
             }
        }
        /// <summary>
        /// Product ID　をHex形式であらわし
        /// 先頭に、0x　を付与した４桁の文字列になるように
        /// 変換する
        /// </summary>
        public string HexProductID
        {
            get
            {
                // ProductID 0 yields "0x0000".
                string hex = Convert.ToString((int)ProductID, 16);
                while (hex.Length < 4)
                {
                    hex = "0" + hex;
                }
                return "0x" + hex;
            }
        }
    }
}
