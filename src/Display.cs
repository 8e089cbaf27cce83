/*
 * Switches the display to one of nine preferred modes and later restores the original, through
 * EnumDisplaySettings and ChangeDisplaySettings. The constructor fills the static RequireModes
 * list and records the current mode in CurrentSetting. Push applies the first enumerated mode
 * equal to a required mode, and Pop reapplies CurrentSetting, so Pop depends on a constructor
 * having run first.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace JALVORIO.NVC_3000.MONITOR
{
    public class Display
    {
        /// <summary>
        /// Push sets this to High plus the index, in RequireModes, of the required mode that
        /// matched.
        /// </summary>
        private DisplayResolution state;   

        /// <summary>
        /// Preferred modes in priority order; each constructor call appends nine entries.
        /// </summary>
        public static List<DevMode> RequireModes = new List<DevMode>();
        public static DevMode CurrentSetting = default(DevMode);
        public static DevMode MatchedSetting = default(DevMode);


        //--------------------

        public Display(out bool isSuccess)
        {
            //Create DEVMODE List

            for (int i = 0; i < 9; i++)
            {
                DevMode tempMode = new DevMode();
                // Entries 0-2 are 1366x768, 3-5 are 1280x800 and 6-8 are 1024x768; within each
                // group i % 3 picks 32, 16, then 8 bits per pixel, e.g. i = 4 gives 1280x800 at 16
                // bits.
                if (i<3)
                {
                    tempMode.dmPelsWidth = 1366;
                    tempMode.dmPelsHeight = 768;
                }
                else if (i>2 && i<6)
                {
                    tempMode.dmPelsWidth = 1280;
                    tempMode.dmPelsHeight = 800;
                }
                else
                {
                    tempMode.dmPelsWidth = 1024;
                    tempMode.dmPelsHeight = 768;
                }

                

                switch (i % 3)
                {
                    case 0: tempMode.dmBitsPerPel = 32; break;
                    case 1: tempMode.dmBitsPerPel = 16;break;
                    case 2: tempMode.dmBitsPerPel = 8; break;
                }

                RequireModes.Add(tempMode);
            }

            //Current DEVMODE Checking (dmSize preset, as EnumDisplaySettings requires)
            CurrentSetting = DevMode;
            // Mode number -1 asks EnumDisplaySettings for the current settings; isSuccess is false
            // if that call returns 0.
            isSuccess = GetCurrentSettings(ref CurrentSetting);
            
        }

        public bool Push()//bool using for change success. failure. etc..
        {
            List<DevMode> tempModes = GetDisplaySettings();

            // Enumerated modes are scanned from last to first, and for each one the required modes
            // in list order; the first pair equal under DevMode's == operator is applied and its
            // result ends the search.
            for (int i = tempModes.Count-1; i >= 0; i--)
            {
                DevMode tempMode = tempModes[i];

                state = DisplayResolution.High;
                foreach (DevMode requireMode in RequireModes)
                {
                    if (tempMode == requireMode)
                    {
                        DevMode chgMode = tempMode;
                        ReturnCodes result =  NativeMethods.ChangeDisplaySettings(ref chgMode, 0);
                        if (result == ReturnCodes.DISP_CHANGE_SUCCESSFUL)
                        {
                            return true;
                        }
                        return false;
                    }

                    // Advanced once per non-matching required mode, so a match at index 2 leaves
                    // state two steps above High.
                    state = (DisplayResolution)((byte)state + 1);
                }
            }
            return false;
        }

        public bool Pop()
        {
            ReturnCodes result = NativeMethods.ChangeDisplaySettings(ref CurrentSetting, 0);

            if (result == ReturnCodes.DISP_CHANGE_SUCCESSFUL)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Get List of Display Settings
        /// </summary>
        public List<DevMode> GetDisplaySettings()
        {
            List<DevMode> deviceModes = new List<DevMode>();
            DevMode tempMode = this.DevMode;
            int j = 0;
            int result = 1;
            // Mode indices are requested from 0 upward until EnumDisplaySettings returns 0, with
            // tempMode reused as the buffer for each call.
            while (result != 0)
            {
                result = GetSettings(ref tempMode, j++);
                if (result != 0)
                    deviceModes.Add(tempMode);
            }
            return deviceModes;
        }

        public bool GetCurrentSettings(ref DevMode devmode)
        {
            int result = GetSettings(ref devmode, -1);
            if (result != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public DevMode DevMode
        {
            get
            {
                DevMode devMode = new DevMode();

                devMode.dmDeviceName = new string(new char[32]);
                devMode.dmFormName = new string(new char[32]);

                // EnumDisplaySettings needs dmSize set to the marshaled size of the structure
                // before it fills it in.
                devMode.dmSize = (short)(Marshal.SizeOf(devMode));
                return devMode;
            }
        }

        private int GetSettings(ref DevMode devmode, int iModeNum)
        {
            // A null device name selects the display device the calling thread runs on.
            return NativeMethods.EnumDisplaySettings(null, iModeNum, ref devmode);
        }
    }
}
