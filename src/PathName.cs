/*
 * Builds one folder path per data category under a single root, and creates any of them that are
 * missing when MakeDirectory is called. All paths are fixed at type initialization and end with a
 * separator.
 */
using System.IO;
using System.Collections.Generic;

namespace JALVORIO.NVC_3000.MONITOR
{
    public static class PathName
    {
        /// <summary>
        /// Windows では c:\NVC3000 、それ以外ではホームフォルダの下の NVC3000 にすべてのフォルダを置く。
        /// </summary>
        private static readonly string Root = Path.Combine(
            System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? @"c:\" : System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile),
            "NVC3000");

        /// <summary>
        /// Each folder path ends with a separator, so file names can be appended to it directly.
        /// </summary>
        public static string Folder(string name)
        {
            // Example on Windows: Folder("Help") returns c:\NVC3000\Help\ , so a file name can be
            // appended directly.
            return Path.Combine(Root, name) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Static initializers run in declaration order, so Root must stay declared above these
        /// fields or Folder would combine with a null root.
        /// </summary>
        public static string PrgSettingPath = Folder("PrgSettings");
        public static string AlarmLogPath = Folder("AlarmLog");
        public static string InitSettingPath = Folder("InitSetting");
        public static string ExceptionLog = Folder("ExceptionLog");
        public static string HistoricalData = Folder("HistoricalData");
        public static string PictureData = Folder("PictureData");
        public static string Help = Folder("Help");
        public static string Debug = Folder("Debug");
        public static string PenSetting = Folder("PenSetting");
        public static string Copy = Folder("Copy");
        public static string UserData = Folder("UserData");
        /// <summary>
        /// Depends on HistoricalData being initialized first; it is a file path, so MakeDirectory
        /// does not create it.
        /// </summary>
        public static string TempFile = HistoricalData + "Tempo.csv";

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

            // Only missing folders are created; CreateDirectory also creates the NVC3000 root and
            // any other parent that does not exist yet.
            foreach (string path in paths) if (!Directory.Exists(path)) { Directory.CreateDirectory(path); }

        }
    }
}
