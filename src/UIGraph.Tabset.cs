/*
 * Keeps one set of graph state per tab of the UIGraph form and moves that state between the form's
 * shared static fields and a Tabset object. SetParameter copies the form's current axis ranges,
 * unit selections, checkbox states and display data into the tab. On a tab's first call it loads
 * fixed defaults instead. GetParameter writes the saved values back into the form's statics and
 * unit combo boxes. One constructor binds to the tab that is already selected. The other creates a
 * new tab page under LockClass._lock_TabSets and builds the tab's message boxes. The enums at the
 * end name positions in these lists and in data records.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using JALVORIO.NVC_3000.MONITOR.Properties;

    #region Tabset: per-tab state and the tab pages

    public partial class UIGraph : Form
    {
        /// <summary>
        /// Form-wide display flags and axis state shared by all tabs; a Tabset keeps its own copy
        /// of these values.
        /// </summary>
        private static bool _renew_display_f = true;
        private static bool _axis_change_f = false;
        private static int _selected_y_axis = 0;
        private static float _press_coefficient = 1.0F;
        public static ExtendedScreen _ex1 = null;
        public static ExtendedScreen _ex2 = null;
        private static readonly Point ORIGIN = new Point(796, 89);

        public static readonly string NO_DATA = "";
        public static readonly string NO_SERIAL = "Serial No";

        /// <summary>
        /// Per-tab snapshot of the graph settings, file paths, communication flags and write
        /// queues; everything it reads or writes on the form goes through the static Instance.
        /// </summary>
        public class Tabset
        {
            #region Declare variables
            /// <summary>
            /// Either the tab that was selected when the object was built, or the page created by
            /// AddTabPage.
            /// </summary>
            public TabPage mypage;
            /// <summary>
            /// Filled by GetControlFromActivePage with the controls taken from the previous page.
            /// </summary>
            private List<Control> _controls_on_page;
            /// <summary>
            /// Lock objects for the two failed-write lists. The locks cover only reading or
            /// replacing a list reference, not changes made to a list afterwards.
            /// </summary>
            private object obj_t;
            private object obj_s;

            /// <summary>
            /// Backing field of Data_T_EntityL.
            /// </summary>
            private int t;

            private List<Pen> _pen_sets_l;
            /// <summary>
            /// Both marks start at NvcMonitor.UNCONECTED.
            /// </summary>
            public float _mark_temp;
            public float _mark_press;
            /// <summary>
            /// False until the first SetParameter call, which loads defaults and then sets it;
            /// later calls copy the form's live state instead.
            /// </summary>
            public bool DisplaiedOnceFL { get; set; }
            public bool settedPEntityFL { get; set; }
            public bool settedTEntityFL { get; set; }
            public int OpenMinuUserL { get; set; }
            public int OpenMinuSysL { get; set; }
            public MyMessageBox ConnectL { get; set; }
            public MyMessageBox ConectSlaveL { get; set; }
            public MyMessageBox DisconnectL { get; set; }
            public bool FirstSetFinishedL {get; set;}

            /// <summary>
            /// These two are read and replaced through FailWriteDatasTL and FailWriteDatasSL, which
            /// take obj_t and obj_s.
            /// </summary>
            private List<List<string>> _fail_write_t { get; set; }
            private List<List<string>> _fail_write_s { get; set; }
            public int TempIndexL { get; set; }
            public int OldTempEntityL { get; set; }
            public int Data_P_EntityL { get; set; }
            public int Data_T_EntityL
            {
                get { return this.t; }
                set { this.t = value; }
            }
            public int PressIndexL { get; set; }
            public int OldPressEntityL { get; set; }
            public DateTime StartXAxL { get; set; }
            public DateTime EndXAxL { get; set; }
            public TimeSpan XSpanL { get; set; }
            public int StartRYAxL { get; set; }
            public int EndRYAxL { get; set; }
            public int SpanRYAxL { get; set; }
            public float StartTYAxL { get; set; }
            public float EndTYAxL { get; set; }
            public float SpanTYAxL { get; set; }
            public float StartPYAxL { get; set; }
            public float EndPYAxL { get; set; }
            public float SpanPYAxL { get; set; }
            public List<AllData> DisplayDataL { get; set; }
    
            public string SerialNoL { get; set; }

            public string FilePathL { get; set; }

            public int LoopNumSysL { get; set; }
            public int LoopNumUserL { get; set; }            

            /// <summary>
            /// Both accessors lock obj_t, so they must not be used before obj_t is created.
            /// </summary>
            public List<List<string>> FailWriteDatasTL
            {
                get { lock (this.obj_t) { return this._fail_write_t; } }
                set
                {
                    lock (this.obj_t) { this._fail_write_t = value; }
                }
            }
            public List<List<string>> FailWriteDatasSL
            {
                get { lock (this.obj_s) { return this._fail_write_s; } }
                set
                {
                    lock(this.obj_s)
                    {
                        this._fail_write_s = value;
                    }
                }
            }
            public bool AutoScaleFL { get; set; }
            public bool CommunicatoinFL { get; set; }            
            public bool RecordFL { get; set; }
            public bool RecordedFL { get; set; }

            public bool CanCommunicationFL { get; set; }          
            

            public bool ReNewDisplayFL { get; set; }
            public List<Pen> PenSetsL
            {
                get
                {
                    return this._pen_sets_l;
                }
                set
                {
                    this._pen_sets_l = value;
                }
            }
   
            public List<bool> DisplayCheckBoxL { get; set; }
            public List<bool> SettingCheckBoxL { get; set; }
            public List<bool> AxisDisplayL { get; set; }
            public List<Int32> AxisTurnL { get; set; }
            public string HistoricalFileFllPathL { get; set; }
            public string UserDataFileFllPathL {get; set;}

            public bool ButtonStartEnabledL { get; set; }
            public int Save_IntervalL { get; set; }
            public bool ModelNameLWrited { get; set; }
            public bool ModelNameLWritedUserFile { get; set; }
            public string ModelNameL { get; set; }
            public bool ConectionsLWrited { get; set; }
            public bool ConectionsLWritedUserFile { get; set; }


            public List<string> ConectionsL { get; set; }
            public List<BigAllData> Last60SecBigAllData {get; set;}
           #endregion

            /// <summary>
            /// Binds to the tab that is already selected and creates no page and no message boxes.
            /// It ends with ReNewDisplayFL true and CanCommunicationFL false.
            /// </summary>
            public Tabset(string sirial_no)
            {
                this._fail_write_t = new List<List<string>>();
                this._fail_write_s = new List<List<string>>();
                // The locks must exist before the FailWriteDatas setters below run, because those
                // setters lock on obj_t and obj_s.
                this.obj_t = new object();
                this.obj_s = new object();
                this.RecordFL = false;
                this.RecordedFL = false;
                this.AutoScaleFL = false;
                this._controls_on_page = new List<Control>();
                this.DisplayDataL = new List<AllData>();
                this._pen_sets_l = new List<Pen>();
                this.FailWriteDatasTL = new List<List<string>>();
                this.FailWriteDatasSL = new List<List<string>>();
                this.DisplayCheckBoxL = new List<bool>();
                this.SettingCheckBoxL = new List<bool>();
                this.AxisDisplayL = new List<bool>(){true, true, true, true};
                this.AxisTurnL = new List<Int32>() { 0, 3, 2, 1 };
                this.Last60SecBigAllData = new List<BigAllData>();
                this.FirstSetFinishedL = false;
                this.ConectionsL = new List<string>();
                this.SerialNoL = sirial_no;
                this.ButtonStartEnabledL = true;
                this.ModelNameLWrited = false;
                this.ModelNameLWritedUserFile = false;
                this.ConectionsLWrited = false;
                this.ConectionsLWritedUserFile = false;
                this.Save_IntervalL = 1;
                this._mark_temp = NvcMonitor.UNCONECTED;
                this._mark_press = NvcMonitor.UNCONECTED;
                this.DisplaiedOnceFL = false;
                // DisplaiedOnceFL is false here, so SetParameter takes its default branch. The
                // flags it sets are partly overwritten by the assignments after it.
                SetParameter();
                // The tab control must have a selected tab at this point.
                this.mypage = Instance.tabControl1.TabPages[Instance.tabControl1.SelectedIndex];
                this.OldTempEntityL = 1;
                this.OldPressEntityL = 1;
                CommunicatoinFL = false;
                CanCommunicationFL = false;
                // This overrides the false that SetParameter's default branch just stored.
                ReNewDisplayFL = true;
                this.LoopNumSysL = 0;
                this.LoopNumUserL = 0;
                this.OpenMinuUserL = 1;
                this.OpenMinuSysL = 1;
                this.settedPEntityFL = false;
                this.settedTEntityFL = false;
            }

            /// <summary>
            /// Creates a new tab page for the serial number, builds its message boxes and takes its
            /// communication flag from can_communication.
            /// </summary>
            public Tabset(string sirial_no, bool can_communication)
            {
                // Clears the form-wide x-axis start. SetParameter below still takes its default
                // branch because DisplaiedOnceFL is false.
                UIGraph.StartXAx = default(DateTime);
                this._fail_write_t = new List<List<string>>();
                this._fail_write_s = new List<List<string>>();
                this.obj_t = new object();
                this.obj_s = new object();
                this.RecordFL = false;
                this.RecordedFL = false;
                this.AutoScaleFL = false;
                this._pen_sets_l = new List<Pen>();
                this._controls_on_page = new List<Control>();
                this.DisplayDataL = new List<AllData>();
                this.FailWriteDatasTL = new List<List<string>>();
                this.FailWriteDatasSL = new List<List<string>>();
                this.DisplayCheckBoxL = new List<bool>();
                this.SettingCheckBoxL = new List<bool>();
                this.AxisDisplayL = new List<bool>() { true, true, true, true };
                this.AxisTurnL = new List<Int32>() { 0, 3, 2, 1 };
                this.Last60SecBigAllData = new List<BigAllData>();
                this.ConectionsL = new List<string>();
                this.FirstSetFinishedL = false;
                this.SerialNoL = sirial_no;
                // The page is created before SetParameter, so a ".csv" name is already selected
                // when the checkbox states are read.
                AddTabPage(sirial_no, this.CommunicatoinFL);
                this.ModelNameLWrited = false;
                this.ModelNameLWritedUserFile = false;
                this.ConectionsLWrited = false;
                this.ConectionsLWritedUserFile = false;
                this.Save_IntervalL = 1;
                this._mark_temp = NvcMonitor.UNCONECTED;
                this._mark_press = NvcMonitor.UNCONECTED;
                this.DisplaiedOnceFL = false;
                SetParameter();
                this.ButtonStartEnabledL = true;
                this.OldTempEntityL = 1;
                this.OldPressEntityL = 1;
                MakeMyMessageBox(this.SerialNoL);
                this.CommunicatoinFL = false;
                CanCommunicationFL = can_communication;
                // Display renewal starts on only when the tab can communicate.
                ReNewDisplayFL = this.CanCommunicationFL;
                this.LoopNumSysL = 0;
                this.LoopNumUserL = 0;
                this.OpenMinuUserL = 1;
                this.OpenMinuSysL = 1;
                this.settedPEntityFL = false;
                this.settedTEntityFL = false;
            }

        /// <summary>
        /// Builds the three notices for this serial number, each titled "Infomation". ConnectL uses
        /// the one-argument constructor, and the other two get fixed text, a "Yes" button and two
        /// flags.
        /// </summary>
        public void MakeMyMessageBox(string serialno)
        {
            DisconnectL = new MyMessageBox(serialno, "の通信が途絶えました", "", "", "Yes", false, true);
            DisconnectL.Text = "Infomation";
            ConnectL = new MyMessageBox(serialno);
            ConnectL.Text = "Infomation";
            ConectSlaveL = new MyMessageBox(serialno, "が再接続されました。", "", "", "Yes", false, true);
            ConectSlaveL.Text = "Infomation";

        }

        /// <summary>
        /// Runs under the tab-set lock. A new page is made only when Instance.TabSets already
        /// exists; otherwise the tab that is currently selected is reused.
        /// </summary>
        private void AddTabPage(string sirial_no, bool can_communication)
        {
            lock (LockClass._lock_TabSets)
            {
                if (Instance.TabSets != null)
                {
                    this.mypage = new TabPage(sirial_no);
                    this.mypage.BackColor = Instance.BACK_COLOR;
                    Instance.tabControl1.TabPages.Add(this.mypage);
                    // Compares the last three characters, case-sensitive: "log.csv" gives "csv"
                    // and is selected, while "LOG.CSV" is not. Names shorter than three characters
                    // make Substring throw.
                    if (sirial_no.Substring(sirial_no.Length - 3, 3) == "csv") MadeTagActivate();
                    this.GetControlFromActivePage();
                }
                else
                {
                    this.mypage = Instance.tabControl1.SelectedTab;
                }
            }
        }
        /// <summary>
        /// Selects this tab without running the form's tab-change handler. The handler is detached
        /// first and reattached only after SelectedIndex and _active_page are set.
        /// </summary>
        private void MadeTagActivate()
        {
            Instance.tabControl1.SelectedIndexChanged -= Instance.tabControl1_SelectedIndexChanged;
            Instance.tabControl1.SelectedIndex = Instance.tabControl1.TabPages.IndexOf(this.mypage);
            Instance._active_page = this.mypage;
            Instance.tabControl1.SelectedIndexChanged += Instance.tabControl1_SelectedIndexChanged;
        }

        /// <summary>
        /// Copies the previous page's controls into a list first and then re-parents them. Adding a
        /// control to another page takes it off its old parent, so the old page's collection is not
        /// changed while it is being enumerated. Nothing happens when there is no previous page.
        /// </summary>
        public void GetControlFromActivePage()
        {
            if (Instance._old_page != null)
            {
                foreach (Control c in Instance._old_page.Controls)
                {
                    this._controls_on_page.Add(c);
                }
                foreach (Control i in this._controls_on_page)
                {
                    Instance._active_page.Controls.Add(i);                    
                }                
            }
        }

        public void SetParameter()
        {
            // On the first call: an x span of INIT_X_AX seconds, an end time of the start plus
            // that span times DIV_NUM_X, and the full revolution, temperature and pressure ranges.
            if (!this.DisplaiedOnceFL)
            {
                this.XSpanL = new TimeSpan(0, 0, 0, UIGraph.INIT_X_AX);
                this.StartXAxL = DateTime.Now;
                this.EndXAxL = this.StartXAxL + UIGraph.MultiplyTimeSpan(this.XSpanL, DIV_NUM_X);
                this.StartRYAxL = 0;
                this.EndRYAxL = UIGraph.REVOLUTION_MAX;
                this.SpanRYAxL = UIGraph.REV_SPAN_MAX;
                this.StartTYAxL = UIGraph.TEMP_CELSIUS_MIN;
                this.EndTYAxL = UIGraph.TEMP_CELSIUS_MAX;
                this.SpanTYAxL = UIGraph.TEMP_SPAN_MAX;
                this.StartPYAxL = 0.0F;
                this.EndPYAxL = UIGraph.P_MBAR_HPA_MAX;
                this.SpanPYAxL = UIGraph.P_MBAR_HPA_SPANMAX;
                this.OldTempEntityL = 1;
                this.TempIndexL = 0;
                this.OldPressEntityL = 1;
                this.PressIndexL = 0;
                this.CommunicatoinFL = false;
                this.ReNewDisplayFL = false;
                this.DisplaiedOnceFL = true;
                this.Data_P_EntityL = 0;
                this.Data_T_EntityL = 0;
            }
            else
            {
                // On later calls the tab takes whatever axis ranges the form currently shows.
                this.StartXAxL = UIGraph.StartXAx;
                this.EndXAxL = UIGraph.EndXAx;
                this.XSpanL = UIGraph.XTimeSpan;
                this.StartRYAxL = UIGraph.StartYRAx;
                this.EndRYAxL = UIGraph.EndYRAx;
                this.SpanRYAxL = UIGraph.YRSpanNow;
                this.StartTYAxL = UIGraph.StartYTAx;
                this.EndTYAxL = UIGraph.EndYTAx;
                this.SpanTYAxL = UIGraph.YTSpanNow;
                this.StartPYAxL = UIGraph.StartYPAx;
                this.EndPYAxL = UIGraph.EndYPAx;
                this.SpanPYAxL = UIGraph.YPSpanNow;

                // Only when more than five failed temperature writes are queued (six or more) are
                // the units read from WholeData[0]. A negative unit there leaves the previous
                // value in place.
                if (this.FailWriteDatasTL.Count > 5)
                {
                    lock (LockClass._lock_WholeData)
                    {
                        if (!(Instance.WholeData[0].PDataEntity < 0)) this.Data_P_EntityL = UIGraph.Instance.WholeData[0].PDataEntity;
                        if (!(Instance.WholeData[0].TDataEntity < 0)) this.Data_T_EntityL = UIGraph.Instance.WholeData[0].TDataEntity;
                    }
                }
                this.PressIndexL = Instance.comboBoxPEntity1.SelectedIndex;
                this.TempIndexL = Instance.comboBoxTEntity1.SelectedIndex;
                // The entity is the combo index plus one, so index 0 gives 1. No selection (-1)
                // gives 0.
                this.OldPressEntityL = PressIndexL + 1;
                this.OldTempEntityL = TempIndexL + 1;                
                this.ReNewDisplayFL = UIGraph.RenewDisplayF;
            }

            int i = 0;
            // Checkbox states are rebuilt in the order the form's checkboxes come, which matches
            // the CHECKBOX and SETTING_FLAG enums.
            this.DisplayCheckBoxL.Clear();
            foreach (CheckBox c in Instance.DisplayCheckBox1)
            {
                this.DisplayCheckBoxL.Add(c.Checked);
                i++;
            }
            i = 0;
            this.SettingCheckBoxL.Clear();
            foreach (CheckBox c in Instance.SettingCheckBox)
            {
                this.SettingCheckBoxL.Add(c.Checked);
                i++;
            }
            lock (LockClass._lock_DisplayData)
            {
                // ToList makes a new list, so later additions to the form's DisplayData do not
                // reach this snapshot; the items themselves are shared.
                this.DisplayDataL = Instance.DisplayData.ToList();
            }
            SetAxisTurnL();
        }

        /// <summary>
        /// Fills AxisTurnL positions 1 to 3 (temperature, pressure, revolution, in AXIS_FLAG order)
        /// from each axis box's x position: X / 50 + 1. X 0 gives 1, and X 120 gives 3 by integer
        /// division. Position 0 keeps its constructor value.
        /// </summary>
        public void SetAxisTurnL()
        {
            int i = 1;
            List<PictureBox> list = new List<PictureBox>() { 
                Instance.pictureBox11TempAx,
                Instance.pictureBox10PressAx,
                Instance.pictureBox9RevAx,
            };
            foreach (PictureBox p in list)
            {
                this.AxisTurnL[i] = p.Location.X / 50 + 1;
                i++;
            }
        }

        /// <summary>
        /// Restores this tab's axis ranges, unit selections and renew flag onto the form. Checkbox
        /// states and display data are not written back here.
        /// </summary>
        public void GetParameter()
        {
            UIGraph.StartXAx = this.StartXAxL;
            UIGraph.EndXAx = this.EndXAxL;
            UIGraph.XTimeSpan = this.XSpanL;
            UIGraph.StartYRAx = this.StartRYAxL;
            UIGraph.EndYRAx = this.EndRYAxL;
            UIGraph.YRSpanNow = this.SpanRYAxL;
            UIGraph.StartYTAx = this.StartTYAxL;
            UIGraph.EndYTAx = this.EndTYAxL;
            UIGraph.YTSpanNow = this.SpanTYAxL;
            UIGraph.StartYPAx = this.StartPYAxL;
            UIGraph.EndYPAx = this.EndPYAxL;
            UIGraph.YPSpanNow = this.SpanPYAxL;
            // A pressure entity below 1 is raised to 1, so PressIndexL is at least 0 before it
            // becomes the combo index. The temperature entity is not clamped.
            if (this.OldPressEntityL < 1) this.OldPressEntityL = 1;
            this.PressIndexL = this.OldPressEntityL - 1;
            this.TempIndexL = this.OldTempEntityL - 1;

            Instance.comboBoxPEntity1.SelectedIndex = this.PressIndexL;
            Instance.comboBoxTEntity1.SelectedIndex = this.TempIndexL;

            UIGraph.RenewDisplayF = this.ReNewDisplayFL;

        }
        }
        #endregion

        /// <summary>
        /// Positions in DisplayCheckBoxL.
        /// </summary>
        public enum CHECKBOX
        {
            Press1 = 0,
            VaporT = 1,
            BathT = 2,
            CoolerT = 3,
            Revolution = 4,
            Mark = 5,
        }

        /// <summary>
        /// Values 1 to 3 match the AxisTurnL positions that SetAxisTurnL fills.
        /// </summary>
        public enum AXIS_FLAG
        {
            non = 0,
            Temp = 1,
            Press = 2,
            Rev = 3,
        }

        /// <summary>
        /// Field positions 0 through 11 within one record.
        /// </summary>
        public enum File_Row_Order
        {
            MeasurDate = 0,
            MeasurTime = 1,
            Elapsed = 2,
            Pressure = 3,
            VaperT = 4,
            BathT = 5,
            CirculateT = 6,
            Rotation = 7,
            MarkPress = 8,
            Mode = 9,
            Alarm = 10,
            SaveOrNot = 11,
        } 

        /// <summary>
        /// Positions in SettingCheckBoxL.
        /// </summary>
        public enum SETTING_FLAG
        {
            AutoSelect = 0,
            Slave = 1,
        }

        public enum Line_Setting
        {
            LinePressure = 0,
            LineVaperTemp = 1,
            LineBathTemp = 2,
            LineCoolerTemp = 3,
            LineRevolutions = 4,
            LineMarkPress = 5  
        }

        /// <summary>
        /// Pressure units. The combo index plus one from SetParameter gives these values.
        /// </summary>
        public enum P_Entity
        {
            /// <summary>不明な設定です。</summary>
            _ = 0,
            hPa = 1,
            kPa = 2,
            mBar = 3,
            mmHg = 4,
            Torr = 5
        }


        /// <summary>
        /// Temperature units. Index 0 again means none.
        /// </summary>
        public enum T_Entity
        {
            non = 0,
            celsius = 1,
            kelvin = 2
        }
        public enum PICTUREBOXES
        {
            pictureBox1Pressure = 0,
            pictureBox2VaperT = 1,
            pictureBox3BathT = 2,
            pictureBox4CoolerT = 3,
            pictureBox5Revolution = 4,
            pictureBox6MarkPress = 5,
            pictureBox7MarkTemp = 6,            
        }


        private delegate void MyDelegate();

        private enum Modes
        {
            Stop = 0,
            Manual = 1,
            Auto = 2,
            Prrogram = 3,
            Step = 4
        }

        /// <summary>
        /// Positions in the _visible_change_set_* lists: the axis's high and low text boxes.
        /// </summary>
        private enum GRAPH_INDEX
        {
            ColorRld_Text = 7,
            ColorRld_Text_ = 8,
        }

        private enum Pen_Propaty
        {
            width = 0,
            type = 1,
            color = 2,
        }
        private enum RapidTravers
        {
            non = 0,
            Left = 1,
            Right = 2,
        }
        /// <summary>
        /// Three ints with the same field order as the Win32 NMHDR notification header. A C# struct
        /// is laid out sequentially by default.
        /// </summary>
        private struct NMHDR
        {
            public int hwndFrom;
            public int idfrom;
            public int code;
        }
        /// <summary>
        /// Distinguishes a new connection, a reconnection and no change.
        /// </summary>
        private enum PatternNew
        {
            newconnect = 0,
            reconnect = 1,
            unchanged = 2,
        }
    }
}
