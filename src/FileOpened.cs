/*
 * Holds the state of one opened file: its full path, its list index, its serial number and two
 * button flags. The constructor builds a WarningFileOpen from the path and index once.
 */
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR.Properties;

namespace JALVORIO.NVC_3000.MONITOR
{
    public class FileOpened
    {
        private WarningFileOpen _warnning_messBox;
        public WarningFileOpen WarnningMessBox
        {
            get { return this._warnning_messBox; }
            set { this._warnning_messBox = value; }
        }
        public string FullPath { get; set; }
        public int ListIndex { get; set; }
        public bool PushButtonF { get; set; }
        public bool ButtonAnserF { get; set; }
        public string SerialNo { get; set; }

        public FileOpened(string full_path, int list_index, string serial_no)
        {
            // The flags start with PushButtonF false and ButtonAnserF true.
            this.PushButtonF = false;
            this.ButtonAnserF = true;
            this.FullPath = full_path;
            this.ListIndex = list_index;
            this.SerialNo = serial_no;
            // The box gets the constructor's path and index, and it is not rebuilt if FullPath or
            // ListIndex are changed later.
            this._warnning_messBox = new WarningFileOpen(this.FullPath, this.ListIndex);
        }
      

    }
}
