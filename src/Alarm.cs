/*
 * Shows active alarms and warnings in a topmost grid window. The constructor that takes a list
 * builds six grid columns, fills a fixed catalog of alarm and warning names and descriptions, and
 * publishes the form through the static AlarmInstance. SetAlarmData turns an incoming alarm unit
 * into a display record by looking up its name and description in that catalog. WriteCells runs on
 * every paint with the list held by UIGraph, resizes the grid to the list length and fills it in
 * reverse order. Disposal of components is guarded by a lock from LockClass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    public class Alarm:Form
    {
        /// <summary>
        /// Catalog of template entries, one per alarm or warning code, filled by
        /// InitAlarmWarningList; SetAlarmData reads names and descriptions from it.
        /// </summary>
        private List<AlarmAndWarning> _aw_list;
        private System.ComponentModel.IContainer components = null;
        private static Alarm _AlarmInstance;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// This constructor leaves the catalog empty, adds no columns and does not set
        /// AlarmInstance, so SetAlarmData and WriteCells depend on state that only the list
        /// constructor sets up.
        /// </summary>
        public Alarm()
        {
            InitializeComponent();
            _aw_list = new List<AlarmAndWarning>();
        }
        /// <summary>
        /// Columns must exist before any row is written, and the catalog must be filled before
        /// SetAlarmData runs; the last step publishes this form through AlarmInstance.
        /// </summary>
        public Alarm(List<AlarmAndWarning> alarm_and_warning)
        {
           
            InitializeComponent();
            _aw_list = new List<AlarmAndWarning>();
            InitDataGridView();
            InitAlarmWarningList();

            AlarmInstance = this;
        }
        private void InitDataGridView()
        {
            // Columns are built by hand below, so auto-generation is off; their order fixes the
            // cell indices 0 to 5 used in WriteCells.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.AllowUserToAddRows = false;
            DataGridViewTextBoxColumn cols1 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn cols2 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn cols3 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn cols4 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn cols5 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn cols6 = new DataGridViewTextBoxColumn();
            cols1.Name = "Column1";
            cols1.HeaderText = "SerialNo"; 
            cols2.Name = "Column2";
            cols2.HeaderText = "ErrorNo"; 
            cols3.Name = "Column3";
            cols3.HeaderText = "状況"; 
            cols4.Name = "Column4";
            cols4.HeaderText = "時刻"; 
            cols5.Name = "Column5";
            cols5.HeaderText = "名称"; 
            cols6.Name = "Column5";
            cols6.HeaderText = "内容";

            dataGridView1.Columns.Add(cols1);
            dataGridView1.Columns.Add(cols2);
            dataGridView1.Columns.Add(cols3);     
            dataGridView1.Columns.Add(cols4);
            dataGridView1.Columns.Add(cols5);
            dataGridView1.Columns.Add(cols6);
            // Anchoring on all four sides makes the grid grow and shrink with the form, and
            // AllCells sizes each column to fit its header and contents.
            dataGridView1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right);
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            
        }
        /// <summary>
        /// Every entry has no serial number or time and is in Reset state; only the code, English
        /// name and Japanese description matter, since SetAlarmData copies the name and
        /// description. The None entry goes first because SetAlarmData falls back to index 0.
        /// </summary>
        private void InitAlarmWarningList()
        {            
            /*アラームの内容*/
            _aw_list.Add(new AlarmAndWarning(null,(int)enumAlarm.None, enumSetReset.Reset,null, "Good", "正常です。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.PowerFailure, enumSetReset.Reset, null, "Power Failure", "停電発生アラームが発生しました。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.VaporSensor, enumSetReset.Reset, null, "Vaper Sensor", "ベーパーセンサ異常です。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.PressureSensor, enumSetReset.Reset, null, "Pressure Sensor", "圧力センサ異常です。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.Leak, enumSetReset.Reset, null, "Leak", "リークが出来ません。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.HighPressure, enumSetReset.Reset, null, "High Pressure", "圧力が高すぎます。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.EepromData, enumSetReset.Reset, null, "EEPROM DATA", "EEPROMのデータが壊れています。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.EepromWrite, enumSetReset.Reset, null, "EEPROM Write", "EEPROMへの書き込みが出来ません。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.Communication, enumSetReset.Reset, null, "Communication", "通信が出来ません。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.NVC_NVC, enumSetReset.Reset, null, "NVC-NVC", "NVC間に異常があります。"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.InverterPump, enumSetReset.Reset, null, "Inverter Pump", "インバーターポンプ"));
            _aw_list.Add(new AlarmAndWarning(null , (int)enumAlarm.ControlValve, enumSetReset.Reset, null, "Control Valve", "制御弁の接続に問題があります。"));
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.SystemAlarm, enumSetReset.Reset, null, "System Alarm", "システムに問題が発生しました。"));
            
                        
            /*ウォニングの内容*/
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.DecompressionCapacityShortage, enumSetReset.Reset, null, "DecompressionCapacityShortage", "減圧能力不足です。"));
            // Warnings use the same enumAlarm type and the same list, so SetAlarmData treats them
            // exactly like alarms.
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.PressureDrop, enumSetReset.Reset, null, "PressureDrop", "圧力が低下しています。"));
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.PressureRise, enumSetReset.Reset, null, "PressureRiser", "圧力が過昇しています。"));
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.GradientPressureDrop, enumSetReset.Reset, null, "GradientPressureDrop", "勾配圧力が低下しています。"));
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.GradientPressureRise, enumSetReset.Reset, null, "GradientPressureRise", "勾配圧力が過昇しています。"));
            _aw_list.Add(new AlarmAndWarning(null, (int)enumAlarm.SlopeDecompressionCapacityShortage, enumSetReset.Reset, null, "SlopeDecompressionCapacityShortage", "勾配減圧に能力が不足しています。"));           
            
        }

        /// <summary>
        /// Static handle to the form built by the list constructor; WriteCells reaches the grid
        /// through it, so it must be set before WriteCells runs.
        /// </summary>
        public static Alarm AlarmInstance
        {
            get
            {
                return _AlarmInstance;
            }
            set
            {
                _AlarmInstance = value;
            }
        }

        

        /// <summary>
        /// Places the window at x 0, y 300 and keeps it above other windows.
        /// </summary>
        private void Alarm_Load(object sender, EventArgs e)
        {
            this.Location = new System.Drawing.Point(0, 300);
            this.TopMost = true;
        }

        /// <summary>
        /// Every repaint rewrites the grid from the list in UIGraph, so the grid shows that list as
        /// it stands at paint time.
        /// </summary>
        private void Alarm_Paint(object sender, PaintEventArgs e)
        {
            WriteCells(UIGraph._alarm_and_warning);
        }


        /// <summary>
        /// Returns a new record rather than changing the catalog entry. For au.Alarm of Leak, the
        /// result carries the given serial and time, au.Info as its state, and the name and
        /// description of the Leak entry; a code absent from the catalog returns the None entry
        /// itself, unchanged.
        /// </summary>
        public AlarmAndWarning SetAlarmData(string serial_no, AlarmUnit au, DateTime dt)
        {
            AlarmAndWarning new_aw = _aw_list[0];
            foreach (AlarmAndWarning aw in _aw_list)
            {
                // There is no break, so if two entries shared a code the later one would win.
                if (aw.AUnit.Alarm == au.Alarm)
                {
                    new_aw = new AlarmAndWarning(serial_no, (int)aw.AUnit.Alarm, au.Info, dt, aw.Name, aw.Sense);
                }
            }
            return new_aw;
        }

        public void WriteCells(List<AlarmAndWarning> aaw)
        {
            // Rows are filled from the bottom: the index starts at the last row and falls by one
            // per item, so with three items the first goes to row 2 and the third to row 0.
            int aaw_cnt = aaw.Count - 1;
            //行を追加する
            if (AlarmInstance.dataGridView1.Rows.Count < aaw.Count)
            {
                // Adds only the shortfall; with 2 rows shown and 5 items, 3 rows are added.
                AlarmInstance.dataGridView1.Rows.Add(aaw.Count - AlarmInstance.dataGridView1.Rows.Count);
            }
            //行を削除する
            else if (AlarmInstance.dataGridView1.Rows.Count > aaw.Count)
            {
                // Removes the surplus one row at a time from the end.
                for (int n = AlarmInstance.dataGridView1.Rows.Count - aaw.Count; n > 0; n--)
                    AlarmInstance.dataGridView1.Rows.RemoveAt(dataGridView1.RowCount - 1);
            }
            // An empty list leaves the grid with no rows, and the form then disposes itself.
            if (dataGridView1.RowCount == 0)
                this.Dispose();
            foreach (AlarmAndWarning _aaw_ in aaw)
            {
                if (aaw_cnt >= 0)
                {
                    AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[0].Value = _aaw_.SerialNo;
                    // Error numbers are shown with at least two digits: 7 becomes "07", while 12
                    // stays "12".
                    if ((int)_aaw_.AUnit.Alarm < 10)
                        AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[1].Value = "0" + ((int)_aaw_.AUnit.Alarm).ToString();
                    else
                        AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[1].Value = ((int)_aaw_.AUnit.Alarm).ToString();
                    // The state column shows the name of the set/reset enum value.
                    AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[2].Value = _aaw_.AUnit.Info.ToString();
                    AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[3].Value = _aaw_.OccurrenceTime.ToString();
                    AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[4].Value = _aaw_.Name;
                    AlarmInstance.dataGridView1.Rows[aaw_cnt].Cells[5].Value = _aaw_.Sense;
                }
                aaw_cnt -= 1;
            }
        }
        /// <summary>
        /// Selecting cell 0,0 needs at least one row and one column, since the grid indexer throws
        /// otherwise.
        /// </summary>
        public void ReDrawdataGridView()
        {
            dataGridView1.SelectAll();
            dataGridView1[0, 0].Selected = true;

        }
        #region Release resoureces.
        /// <summary>
        /// Components are disposed while holding LockClass._lock_TabSets, so this does not overlap
        /// other code holding that lock; base disposal runs after the lock is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            lock (LockClass._lock_TabSets)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Method in design window.
        /// <summary>
        /// Builds the read-only grid and heading label, fixes the window size and maximum, and
        /// wires the Load and Paint handlers; the columns are added later by InitDataGridView.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(12, 34);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(552, 186);
            this.dataGridView1.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(37, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(177, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "アラームが発生しています。";
            // 
            // Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 232);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Location = new System.Drawing.Point(0, 300);
            this.MaximumSize = new System.Drawing.Size(800, 270);
            this.Name = "Alarm";
            this.Text = "Alarm";
            this.Load += new System.EventHandler(this.Alarm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Alarm_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
