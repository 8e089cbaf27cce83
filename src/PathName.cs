using System.IO;
using System.Collections.Generic;

namespace JALVORIO.NVC_3000.MONITOR
{
    public static class PathName
    {
        /// <summary>
        /// Each folder path ends with a backslash, so file names can be appended to it directly.
        /// </summary>
        public static string PrgSettingPath = @"c:\NVC3000\PrgSettings\";
        public static string AlarmLogPath = @"c:\NVC3000\AlarmLog\";
        public static string InitSettingPath = @"c:\NVC3000\InitSetting\";
        public static string ExceptionLog = @"c:\NVC3000\ExceptionLog\";
        public static string HistoricalData = @"c:\NVC3000\HistoricalData\";
        public static string PictureData = @"c:\NVC3000\PictureData\";
        public static string Help = @"c:\NVC3000\Help\";
        public static string Debug = @"c:\NVC3000\Debug\";
        public static string PenSetting = @"c:\NVC3000\PenSetting\";
        public static string Copy = @"c:\NVC3000\Copy\";
        public static string UserData = @"c:\NVC3000\UserData\";
        /// <summary>
        /// This path sits inside HistoricalData, so it can only be written once MakeDirectory has
        /// created that folder.
        /// </summary>
        public static string TempFile = @"C:\NVC3000\HistoricalData\Tempo.csv";

        /// <summary>
        /// Creates any folder in the list that is missing. Run it before any setting, log or data
        /// file is written. It is safe to repeat, since existing folders are skipped.
        /// </summary>
        public static void MakeDirectory()
        {
            List<string> paths = new List<string>(){ 
                    PrgSettingPath,
                    AlarmLogPath, 
                    InitSettingPath,
                    ExceptionLog,
                    HistoricalData,
                    PictureData,
                    Help,
                    Debug,
                    PenSetting,
                    Copy,
                    UserData,
                    };

            foreach (string path in paths) if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

        }
    }
}
