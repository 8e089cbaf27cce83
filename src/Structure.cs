/*
 * Defines the value types the monitor shares: a display resolution level, an alarm paired with its
 * enumSetReset info, a pressure with its unit, and the Win32 display-mode structure with the two
 * user32 calls it is passed to. DevMode is filled by EnumDisplaySettings and handed to
 * ChangeDisplaySettings, and its equality looks only at width, height and color depth.
 * PressEntityChange holds multiplication factors for converting a pressure between units.
 */
using System.Runtime.InteropServices;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 表示の解像度
    /// </summary>
    public enum DisplayResolution : byte { High, Middle, Low };

    public struct AlarmUnit
    {
        public enumAlarm Alarm;
        public enumSetReset Info;
    }
    /// <summary>
    /// 全ての情報を包含した構造体
    /// </summary>
    public struct PressureAndUnit
    {
       /// <summary>
        /// 実際の単位
        /// </summary>
        public JALVORIO.NVC_3000.MONITOR.enumPressUnit Unit;
        /// <summary>
        /// 単位合わせ後の圧力
        /// </summary>
        public float floatPressure;
        /// <summary>
        /// 真空キメ用に値を単純に乗じて0を整える値
        /// </summary>
        public int IntPressure;
    }

    #region Win32 の表示設定と圧力単位の換算係数
    /// <summary>
    /// Two 32-bit ints laid out like Win32 POINTL, so inside DevMode it takes the same eight bytes
    /// as the native position field.
    /// </summary>
    public struct POINTL { public int x; public int y; }

    /// <summary>
    /// Win32 の DEVMODE（表示用）。EnumDisplaySettings / ChangeDisplaySettings に渡す。
    /// 比較は解像度と色深度だけで行う。
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct DevMode
    {
        /// <summary>
        /// ByValTStr with SizeConst 32 marshals the name inline as a fixed 32-character ANSI
        /// buffer, matching the native fixed-size field so every later field lands at its Win32
        /// offset.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public short dmSpecVersion;
        public short dmDriverVersion;
        /// <summary>
        /// Win32 reads dmSize as the structure's byte size, so it must hold the marshaled size, for
        /// example from Marshal.SizeOf, before the struct is passed to EnumDisplaySettings.
        /// </summary>
        public short dmSize;
        public short dmDriverExtra;
        public int dmFields;
        public POINTL dmPosition;
        public int dmDisplayOrientation;
        public int dmDisplayFixedOutput;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public short dmLogPixels;
        public int dmBitsPerPel;
        public int dmPelsWidth;
        public int dmPelsHeight;
        public int dmDisplayFlags;
        public int dmDisplayFrequency;
        public int dmICMMethod;
        public int dmICMIntent;
        public int dmMediaType;
        public int dmDitherType;
        public int dmReserved1;
        public int dmReserved2;
        public int dmPanningWidth;
        public int dmPanningHeight;

        /// <summary>
        /// Two modes are equal when width, height and bits per pixel match; frequency, orientation
        /// and the rest are ignored, so 1920×1080 at 32 bits and 60 Hz equals 1920×1080 at 32 bits
        /// and 75 Hz.
        /// </summary>
        public static bool operator ==(DevMode a, DevMode b)
        {
            return a.dmPelsWidth == b.dmPelsWidth && a.dmPelsHeight == b.dmPelsHeight && a.dmBitsPerPel == b.dmBitsPerPel;
        }
        public static bool operator !=(DevMode a, DevMode b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is DevMode && this == (DevMode)obj; }
        /// <summary>
        /// XOR of the same three fields keeps equal modes on equal hashes; different modes can
        /// still collide, as 1024×768 and 768×1024 at one depth do.
        /// </summary>
        public override int GetHashCode() { return dmPelsWidth ^ dmPelsHeight ^ dmBitsPerPel; }
    }

    internal static class NativeMethods
    {
        /// <summary>
        /// Returns nonzero when mode number modeNum exists and was copied into devMode, and zero
        /// once modeNum passes the last mode; a null deviceName means the current display.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int EnumDisplaySettings(string deviceName, int modeNum, ref DevMode devMode);
        /// <summary>
        /// The native result is read as ReturnCodes; flags of 0 apply the mode dynamically without
        /// saving it to the registry.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern ReturnCodes ChangeDisplaySettings(ref DevMode devMode, int flags);
    }

    /// <summary>
    /// 圧力の補正係数
    /// </summary>
    /// 
    internal static class PressEntityChange
    {
        /// <summary>
        /// 表示換算用
        /// </summary>
        internal const float HPA_TO_HPA = 1.0f;
        /// <summary>
        /// Each constant is the factor a value in the first unit is multiplied by to get the second
        /// unit; for example 1013 hPa × 0.7500616 ≈ 759.8 mmHg.
        /// </summary>
        internal const float HPA_TO_MBAR = 1.0f;
        internal const float HPA_TO_KPA = 0.1f;
        internal const float HPA_TO_MMHG = 0.7500616f;
        internal const float HPA_TO_TORR = 0.7500617f;
        internal const float KPA_TO_HPA = 10.0f;
        internal const float KPA_TO_KPA = 1.0f;
        internal const float KPA_TO_MBAR = 10.0f;
        internal const float KPA_TO_MMHG = 7.5006156f;
        internal const float KPA_TO_TORR = 7.500617f;
        internal const float MBAR_TO_HPA = 1.0f;
        internal const float MBAR_TO_KPA = 0.1f;
        internal const float MBAR_TO_MBAR = 1.0f;
        internal const float MBAR_TO_MMHG = 0.7500616f;
        internal const float MBAR_TO_TORR = 0.7500617f;
        internal const float MMHG_TO_HPA = 1.3332238f;
        internal const float MMHG_TO_KPA = 0.13332239f;
        internal const float MMHG_TO_MBAR = 1.3332238f;
        internal const float MMHG_TO_MMHG = 1.0f;
        internal const float MMHG_TO_TORR = 1.0000001f;
        internal const float TORR_TO_HPA = 1.3332237f;
        internal const float TORR_TO_KPA = 0.13332237f;
        internal const float TORR_TO_MBAR = 1.3332237f;
        internal const float TORR_TO_MMHG = 0.9999999f;
        internal const float TORR_TO_TORR = 1.0f;
    }

    #endregion
}
