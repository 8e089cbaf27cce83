/*
 * Turns decoded device messages into per-unit measurement records, alarm-list entries, CSV rows
 * and graph history, and holds the form's shared axis, data and control properties along with its
 * load and close handlers. nvc_Recieved writes one field of the record passed in per command and,
 * for alarms, updates _alarm_and_warning through SetAlarmAtSet or SetAlartmAtReset. Assigning
 * LastData then pushes the record through serial-number lookup, tab updates, mark-value
 * carry-over, CSV row building, the 60-entry buffer and WholeData in that order. It returns early
 * when the serial number is missing or no channel holds a reading. The X and Y axis range
 * properties guard each backing field with its own lock object, and most of their setters raise
 * AxisChangeF.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR.Properties;
using System.Threading;
using System.Media;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// Applies one decoded command to the record passed in as ald and returns that same record.
        /// Each case fills only the fields that belong to its command, so a full record is built up
        /// over several calls. A cast fails with InvalidCastException when data does not match the
        /// type the case expects, and the exception is rethrown to the caller.
        /// </summary>
        private BigAllData nvc_Recieved(enumCommand cmd, object data,BigAllData ald)
        {
            BigAllData bad = new BigAllData();
            bad.ConnectEquipment = new List<string>();
            // From here on bad refers to the caller's object, so every assignment below changes
            // ald itself and not a fresh record.
            bad = ald;

            try
            {
                switch (cmd)
                {
                    case enumCommand.ModelName:
                        {
                            bad.ModelName = data.ToString();
                            break;
                        }
                    case enumCommand.SoftVersion:
                        {
                            // Keeps only the first four characters, and _nvc_ver gets the parsed
                            // number. A version string shorter than four characters makes
                            // Substring throw ArgumentOutOfRangeException. When the text is not a
                            // valid float, TryParse sets _nvc_ver to 0.
                            bad.SoftVersion = data.ToString().Substring(0, 4);
                            float.TryParse(bad.SoftVersion, out _nvc_ver);
                            break;
                        }
                    case enumCommand.ConnectEquipment:
                        {
                            // The list object from data is stored as is, so later inserts into
                            // ConnectEquipment, such as the serial number added in the LastData
                            // setter, go into that same list.
                            bad.ConnectEquipment = (List<string>)data;
                            break;
                        }
                    case enumCommand.SerialNo:
                        {
                            bad.SerialNo = data.ToString();
                            break;
                        }
                    case enumCommand.OpeMode:
                        {
                            bad.AllDataInBig.Mode = (int)data;
                            break;
                        }
                    case enumCommand.ElaspedTime:
                        {
                            bad.AllDataInBig.Elapsed = (TimeSpan)data;
                            break;
                        }
                    case enumCommand.MarkTemp:
                        {
                            TempAndUnit tempAndunit = (TempAndUnit)data;
                            bad.AllDataInBig.MarkTemp = tempAndunit.Temp;
                            // Each temperature command overwrites TDataEntity with its own unit,
                            // so the unit of the most recent temperature message is the one the
                            // record keeps.
                            bad.AllDataInBig.TDataEntity = (int)tempAndunit.Unit;
                            break;
                        }
                    case enumCommand.MarkPress:
                        {
                            PressureAndUnit pressureAndUnit = (PressureAndUnit)data;
                            bad.AllDataInBig.PDataEntity = (int)pressureAndUnit.Unit;

                            // The integer reading takes precedence over the float one. If
                            // IntPressure is 0 the float is truncated toward zero, so 12.7 becomes
                            // 12. If both come out as 0, MarkPress keeps its previous value while
                            // the unit is still updated.
                            if (pressureAndUnit.IntPressure != 0)
                                bad.AllDataInBig.MarkPress = pressureAndUnit.IntPressure;
                            else if((int)pressureAndUnit.floatPressure != 0)
                                bad.AllDataInBig.MarkPress = (int)pressureAndUnit.floatPressure;
                            break;
                        }
                    case enumCommand.Pressure:
                        {
                            PressureAndUnit pressureAndUnit = (PressureAndUnit)data;
                            bad.AllDataInBig.PDataEntity = (int)pressureAndUnit.Unit;

                            // A kPa reading is stored from the float field and any other unit from
                            // the integer field. With kPa, 101.3 is stored as 101.3, and the
                            // integer field is not read at all.
                            if (pressureAndUnit.Unit == enumPressUnit.kPa)
                            {
                                bad.AllDataInBig.Pressure = pressureAndUnit.floatPressure;
                            }
                            else
                            {
                                bad.AllDataInBig.Pressure = pressureAndUnit.IntPressure;
                            }
                            break;
                        }
                    case enumCommand.VaporTemp:
                        {
                            TempAndUnit tuni = (TempAndUnit)data;
                            bad.AllDataInBig.VaperT = tuni.Temp;
                            bad.AllDataInBig.TDataEntity = (int)tuni.Unit;
                            break;
                        }
                    case enumCommand.BusTemp:
                        {
                            TempAndUnit tuni = (TempAndUnit)data;
                            bad.AllDataInBig.BathT = tuni.Temp;
                            bad.AllDataInBig.TDataEntity = (int)tuni.Unit;
                            break;
                        }
                    case enumCommand.CoolantTemp:
                        {
                            TempAndUnit tuni = (TempAndUnit)data;
                            bad.AllDataInBig.CoolerT = tuni.Temp;
                            bad.AllDataInBig.TDataEntity = (int)tuni.Unit;
                            break;
                        }
                    case enumCommand.Rotation:
                        {
                            bad.AllDataInBig.Revolution = (int)data;
                            break;
                        }
                    case enumCommand.Alarm:
                        {
                            AlarmUnit alu = (AlarmUnit)data;

                            // Alarm codes at or above K1LDetect in the enum's order are recorded
                            // as no alarm, so they never reach the alarm list.
                            if ((int)alu.Alarm >= (int)enumAlarm.K1LDetect)
                                (alu.Alarm) = enumAlarm.None;
                            bad.AllDataInBig.Alarm = (int)alu.Alarm;
                            bad.AllDataInBig.AlarmSet = (int)alu.Info;
                            // The serial number is taken again from the port list, so the alarm
                            // list is keyed by the serial of the COM port this record came from.
                            bad.SerialNo = GetSerialNoFromCom(bad.PortName);

                            // Returns at once when no alarm is present and the list is already
                            // empty, because neither SetAlarmAtSet nor SetAlartmAtReset would have
                            // anything to add or remove.
                            if ((int)alu.Alarm == 0 && _alarm_and_warning.Count == 0) return bad;

                            if (alu.Info == enumSetReset.Set)
                            {
                                SetAlarmAtSet(alu, bad);
                            }
                            if (alu.Info == enumSetReset.Reset)
                            {
                                SetAlartmAtReset(alu, bad);
                            }
                            break;
                        }
                }
            }
            catch
            {
                throw;
            }

            return bad;
        }

        /// <summary>
        /// Adds a set alarm for a unit to _alarm_and_warning and records it through CareAlarmFile,
        /// unless the same alarm is already listed for that serial number.
        /// </summary>
        private void SetAlarmAtSet(AlarmUnit alu, BigAllData lbd)
        {
            bool dontDouble = false;

            // The duplicate check matches on both the alarm kind and the serial number, so the
            // same alarm on two different units produces two entries.
            for (int i = 0; i < _alarm_and_warning.Count; i++)
            {
                if (_alarm_and_warning[i].AUnit.Alarm == alu.Alarm && _alarm_and_warning[i].SerialNo == lbd.SerialNo)
                {
                    dontDouble = true;
                    break;
                }
            }

            // An alarm that ranks below PumpOverCurrent in enum order removes this unit's entries
            // at or above PumpOverCurrent. The loop runs backward so that RemoveAt does not shift
            // entries that have not been checked yet.
            if (alu.Alarm < enumAlarm.PumpOverCurrent)
            {
                for (int i = _alarm_and_warning.Count - 1; i >= 0; i--)
                {
                    if (_alarm_and_warning[i].SerialNo == lbd.SerialNo &&  _alarm_and_warning[i].AUnit.Alarm >= enumAlarm.PumpOverCurrent)
                    {
                        _alarm_and_warning.RemoveAt(i);
                    }
                }
            }

            //警報、警告の種類が無い場合は、リストに新たに追加する。警報ファイルのへ警報の種類を記入する
            if (!dontDouble)
            {
                CareAlarmFile(alu, lbd);
                // The new entry stores the serial number resolved from the port name, together
                // with the alarm and the record's measurement time.
                _alarm_and_warning.Add(Alarm.AlarmInstance.SetAlarmData(GetSerialNoFromCom(lbd.PortName),alu, lbd.AllDataInBig.DateTimeMeasure));
            }
        }

        /// <summary>
        /// Removes the first list entry that matches the reset, then calls CareAlarmFile and stops.
        /// Because &amp;&amp; binds tighter than ||, an entry matches when it has the same alarm
        /// and serial, or when the reset alarm is None and the serial matches. With None, the first
        /// entry for that unit is removed whatever its kind.
        /// </summary>
        private void SetAlartmAtReset(AlarmUnit alu, BigAllData lbd)
        {
            //リセットした警報や警告の種類が警報、警告リストにあった場合は、そのデータを削除する。警報ファイルの解除なら年月日時分を記入する
            for (int i = 0; i < _alarm_and_warning.Count; i++)
            {
                if (_alarm_and_warning[i].AUnit.Alarm == alu.Alarm && _alarm_and_warning[i].SerialNo == lbd.SerialNo
                    || alu.Alarm == enumAlarm.None && _alarm_and_warning[i].SerialNo == lbd.SerialNo)
                {
                    _alarm_and_warning.RemoveAt(i);
                    CareAlarmFile(alu, lbd);
                    return;
                }
            }
        }

        /// <summary>
        /// Looks up the serial number of the port with this name in _list_port. When several ports
        /// share the name, the last one in the list wins. When none match, the fixed fallback text
        /// is returned instead of null.
        /// </summary>
        private string GetSerialNoFromCom(string com)
        {
            string sn = null;

            foreach (ComPort cp in _list_port)
            {
                if (cp.PortName == com) sn = cp.SerialNumber;
            }
            if (sn == null) sn = "不明";

            return sn;
        }

        private static int SelectedYAxis { get { return _selected_y_axis; } set { _selected_y_axis = value; } }
        private static bool RenewDisplayF { get { return _renew_display_f; } set { _renew_display_f = value; } }
        private static bool AxisChangeF { get { return _axis_change_f; } set { _axis_change_f = value; } }
        private static bool MeasureBarF { get { return _measure_bar_f; } set { _measure_bar_f = value; } }

        private TimeSpan RapidTraverse { get { return (_rapid_traverse); } set { _rapid_traverse = value; } }
        private TimeSpan QuickReturn { get { return (_quick_return); } set { _quick_return = value; } }
        /// <summary>
        /// Length of one X-axis division. The setter raises AxisChangeF before it takes the lock.
        /// </summary>
        private static TimeSpan XTimeSpan
        {
            get
            {
                lock (LockClass._lock_XTimeSpan)
                    return (_x_timespan);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_XTimeSpan)
                    _x_timespan = value;
            }
        }
        /// <summary>
        /// Each axis bound has its own lock object, so a start and end pair is not read or written
        /// as one atomic unit. A reader can see a new start together with an old end.
        /// </summary>
        private static DateTime StartXAx
        {
            get
            {
                lock (LockClass._lock_StartXAx)
                    return (_start_xax);
            }
            set
            {
                lock (LockClass._lock_StartXAx)
                    _start_xax = value;
            }
        }
        private static DateTime EndXAx
        {
            get
            {
                lock (LockClass._lock_EndXAx)
                    return (_end_xax);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_EndXAx)
                    _end_xax = value;
            }
        }
        private static float YTSpanNow
        {
            get
            {
                lock (LockClass._lock_YTSpanNow)
                    return (_yt_span_now);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_YTSpanNow)
                    _yt_span_now = value;
            }
        }
        private static float YPSpanNow
        {
            get
            {
                lock (LockClass._lock_YPSpanNow)
                    return (_yp_span_now);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_YPSpanNow)
                    _yp_span_now = value;
            }
        }
        private static int YRSpanNow
        {
            get
            {
                lock (LockClass._lock_YRSpanNow)
                    return (_yr_span_now);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_YRSpanNow)
                    _yr_span_now = value;
            }
        }
        private static float StartYTAx
        {
            get
            {
                lock (LockClass._lock_StartYTAx)
                    return (_start_ytax);
            }
            set
            {
                AxisChangeF = true;
                lock (LockClass._lock_StartYTAx)
                    _start_ytax = value;
            }
        }
        private static float EndYTAx
        {
            get 
            {
                lock (LockClass._lock_EndYTAx)
                return (_end_ytax); 
            }
            set 
            {
                AxisChangeF = true;
                lock (LockClass._lock_EndYTAx)          
                _end_ytax = value; 
            }
        }
        private static float StartYPAx
        {
            get 
            {
                lock (LockClass._lock_StartYPAx)
                return (_start_ypax); 
            }
            set 
            {
                AxisChangeF = true; 
                lock (LockClass._lock_StartYPAx)          
                _start_ypax = value; 
            }
        }
        private static float EndYPAx
        {
            get 
            {
                lock (LockClass._lock_EndYPAx) 
                return (_end_ypax); 
            }
            set 
            {
                AxisChangeF = true; lock (LockClass._lock_EndYPAx)
                _end_ypax = value; 
            }
        }
        private static int StartYRAx
        {
            get 
            {
                lock (LockClass._lock_StartYRAx) 
                return (_start_yrax); 
            }
            set 
            {
                lock (LockClass._lock_StartYRAx) 
                _start_yrax = value; 
            }
        }
        private static int EndYRAx 
        {
            get 
            {
                lock (LockClass._lock_EndYRAx) 
                return (_end_yrax); 
            }
            set 
            { 
                AxisChangeF = true; lock (LockClass._lock_EndYRAx) 
                _end_yrax = value; 
            }
        }

        /// <summary>
        /// Setting a list with more than ten entries rebuilds the derived contents through
        /// GetNewWholeDataContents. A null value makes the Count check throw.
        /// </summary>
        public List<AllData> WholeData
        {
            get { return _whole_data; }
            set
            {
                _whole_data = value;
                if (value.Count > 10)
                    GetNewWholeDataContents();
            }
        }

        public List<AllData> DisplayData
        {
            get { return _display_datas; }
            set { _display_datas = value; }
        }

        /// <summary>
        /// Assigning a record runs the whole intake pipeline for one sample. The getter only
        /// returns _last_data, which SetWholeData also overwrites.
        /// </summary>
        public BigAllData LastData
        {
            get { return _last_data; }
            set
            {
                //同じ世代のものにリセットする
                value.AllDataInBig.DateTimeMeasure = new DateTime(value.AllDataInBig.DateTimeMeasure.Year, value.AllDataInBig.DateTimeMeasure.Month,value.AllDataInBig.DateTimeMeasure.Day, value.AllDataInBig.DateTimeMeasure.Hour, value.AllDataInBig.DateTimeMeasure.Minute,value.AllDataInBig.DateTimeMeasure.Second, 0);

               // Replaces SerialNo with the serial of the tab whose monitor uses the same port. A
               // record whose port matches no monitor keeps the SerialNo it already had.
               value= AddSerialNoBigAllData(value);

                // The unit's own serial number is put at the head of the connected-equipment list,
                // with '.' turned into '_'. A record without a serial number is dropped below.
                if (value.ConnectEquipment.Count != 0 && value.SerialNo != null)
                {
                    string sno = value.SerialNo;
                    value.ConnectEquipment.Insert(0, sno.Replace(".", "_"));
                }

                if (value.SerialNo==null)
                {
                    return;
                }
                else 
                {
                    // Connection list and model name reach the tab before the availability check,
                    // so even a record with no readings updates them.
                    SetConectionEachTab(value);
                    SetModelNameEachTab(value);

                    // Stops when every channel, including the mark pressure, holds the unconnected
                    // marker.
                    if (!CheckDataAvailable(value))
                    {
                        return;
                    }

                    // Both mark steps use this one tab index. They can fill an unconnected mark
                    // value from the tab's stored value, or store a new one in the tab.
                    int index = GetIndexFromSerialNo(value.SerialNo);
                    value = SetMarkTemp(value, index);
                    value = SetMarkPress(value, index);

                    // Checked a second time without the mark pressure, so a record whose only
                    // reading is the mark pressure is dropped after the mark state has been saved
                    // in the tab.
                    if (!CheckDataAvailableOnlyMP(value))
                    {
                        return;
                    }

                    // CSV rows, the 60-second buffer and the graph history are updated in this
                    // order, each from the same record.
                    SetWriteData(value);
                    SetLast60SecBigAllData(value);
                    SetWholeData(value);
             }
        }
        }

        /// <summary>
        /// Returns false only when all six channels, bath, cooler, vapor, pressure, revolution and
        /// mark pressure, equal NvcMonitor.UNCONECTED. A single live channel is enough to keep the
        /// record.
        /// </summary>
        private bool  CheckDataAvailable(BigAllData bad)
        {
            bool returnval=true;

            if (bad.AllDataInBig.BathT == NvcMonitor.UNCONECTED && bad.AllDataInBig.CoolerT == NvcMonitor.UNCONECTED && bad.AllDataInBig.VaperT == NvcMonitor.UNCONECTED
                && bad.AllDataInBig.Pressure == NvcMonitor.UNCONECTED && bad.AllDataInBig.Revolution == NvcMonitor.UNCONECTED&&bad.AllDataInBig.MarkPress==NvcMonitor.UNCONECTED)
                returnval = false;

            return returnval;
        }

        /// <summary>
        /// Same test as CheckDataAvailable without the mark pressure. It returns false when the
        /// other five channels are all unconnected.
        /// </summary>
        private bool CheckDataAvailableOnlyMP(BigAllData bad)
        {
            bool returnval = true;

            if (bad.AllDataInBig.BathT == NvcMonitor.UNCONECTED && bad.AllDataInBig.CoolerT == NvcMonitor.UNCONECTED && bad.AllDataInBig.VaperT == NvcMonitor.UNCONECTED
                && bad.AllDataInBig.Pressure == NvcMonitor.UNCONECTED && bad.AllDataInBig.Revolution == NvcMonitor.UNCONECTED)
                returnval = false;

            return returnval;
        }

        /// <summary>
        /// Walks the tabs and, for each monitor whose port name matches the record's, copies that
        /// tab's serial number into the record. The lock covers one tab per pass, and the bounds
        /// check skips tabs beyond NvcMonList or with a null entry.
        /// </summary>
        private BigAllData AddSerialNoBigAllData(BigAllData bad)
        {
             for (int n = 0; n < TabsetsCount(); n++)
                {
                    lock (LockClass._lock_NvcMon)
                    {
                        if (n < NvcMonList.Count && NvcMonList[n] != null)
                        {
                            if (bad.PortName == NvcMonList[n].PortName)
                            {
                                bad.SerialNo =GetTabsetsSerialNoL(n);
                            }
                        }
                    }
                 }
            return bad;
        }

        /// <summary>
        /// An empty connection list leaves the tab's list unchanged. A non-empty one replaces it
        /// with the record's list object, not with a copy.
        /// </summary>
        private void SetConectionEachTab(BigAllData bad)
        {
            if (bad.ConnectEquipment.Count != 0)
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[GetIndexFromSerialNo(bad.SerialNo)].ConectionsL=bad.ConnectEquipment;
                }
            }
        }

        /// <summary>
        /// Null or empty model names are ignored, so the tab keeps the last real model name it
        /// received.
        /// </summary>
        private void SetModelNameEachTab(BigAllData bad)
        {
            lock (LockClass._lock_TabSets)
            {
                if (!string.IsNullOrEmpty(bad.ModelName))
                    TabSets[GetIndexFromSerialNo(bad.SerialNo)].ModelNameL = bad.ModelName;
            }
        }

        /// <summary>
        /// Keeps the tab's mark temperature and the record in step. A new connected value is stored
        /// in the tab. An unconnected value in the record is replaced with the tab's stored one, so
        /// the last known mark stays in view.
        /// </summary>
        private BigAllData SetMarkTemp(BigAllData bad,int index)
        {
            lock (LockClass._lock_TabSets)
            {
                if (TabSets[index]._mark_temp != bad.AllDataInBig.MarkTemp && bad.AllDataInBig.MarkTemp != NvcMonitor.UNCONECTED)
                    TabSets[index]._mark_temp = bad.AllDataInBig.MarkTemp;
                else if (TabSets[index]._mark_temp != bad.AllDataInBig.MarkTemp && bad.AllDataInBig.MarkTemp == NvcMonitor.UNCONECTED)
                    bad.AllDataInBig.MarkTemp = TabSets[index]._mark_temp;
            }

            return bad;
        }

        /// <summary>
        /// Scales a new mark pressure by one tenth and stores it in the tab. An unconnected reading
        /// is either filled from the tab or cleared in the tab, depending on the operating mode.
        /// </summary>
        private BigAllData SetMarkPress(BigAllData bad, int index)
        {
            lock (LockClass._lock_TabSets)
            {
                if (TabSets[index]._mark_press != bad.AllDataInBig.MarkPress && bad.AllDataInBig.MarkPress != NvcMonitor.UNCONECTED)
                {
                    float cal;
                    // kPa keeps one decimal, so 1234 becomes 123.4. Other units are rounded away
                    // from zero, so 1235 becomes 124 and -1235 becomes -124.
                    if (bad.AllDataInBig.PDataEntity == (int)enumPressUnit.kPa)
                    {
                        cal = (bad.AllDataInBig.MarkPress / 10f);
                    }
                    else
                        cal = (int)Math.Round((bad.AllDataInBig.MarkPress / 10f), MidpointRounding.AwayFromZero);

                    bad.AllDataInBig.MarkPress = cal;
                    TabSets[index]._mark_press = bad.AllDataInBig.MarkPress;
                }
                else if (TabSets[index]._mark_press != bad.AllDataInBig.MarkPress && bad.AllDataInBig.MarkPress == NvcMonitor.UNCONECTED && bad.AllDataInBig.Mode == (int)enumOpeMode.Auto) //前回と違ってマークがアンコネクトなら、濃縮中かどうかを判断して、そのまま維持するか、アンコネクトした状態にするかを判断する。
                    bad.AllDataInBig.MarkPress = TabSets[index]._mark_press;
                else if (TabSets[index]._mark_press != bad.AllDataInBig.MarkPress && bad.AllDataInBig.MarkPress == NvcMonitor.UNCONECTED && bad.AllDataInBig.Mode != (int)enumOpeMode.Auto)
                    TabSets[index]._mark_press = NvcMonitor.UNCONECTED;

                // With auto-select on and display box 0 checked, a known mark pressure also turns
                // on display box 5 of that tab.
                if (checkBox1AutoSelect.Checked && TabSets[index].DisplayCheckBoxL[0] && TabSets[index]._mark_press != NvcMonitor.UNCONECTED)
                {
                    TabSets[index].DisplayCheckBoxL[5] = true;
                }
            }

            return bad;
        }

        /// <summary>
        /// Builds the CSV rows for one sample and queues them on the tab. Rows are built only when
        /// at least one unit entity is known. The first row is always queued, and the second only
        /// while the tab is recording and the sample falls on the save interval.
        /// </summary>
        private void SetWriteData(BigAllData bad)
        {
            int index = GetIndexFromSerialNo(bad.SerialNo);
            List<string> OutPut1Line1 = new List<string>();
            List<string> OutPut2Line1 = new List<string>();
            if (bad.AllDataInBig.PDataEntity != NvcMonitor.UNCONECTED || bad.AllDataInBig.TDataEntity != NvcMonitor.UNCONECTED)
                MakeDataCsv(bad,ref OutPut1Line1,ref OutPut2Line1);
            
            if (OutPut1Line1.Count != 0)
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[index].FailWriteDatasTL.Add(OutPut1Line1);
                }
            }
            if (GetTabsetsRecordF(index) && OutPut2Line1.Count != 0)
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[index].FailWriteDatasSL.Add(OutPut2Line1);
                }
            }
        }

        /// <summary>
        /// Fills lst1 with the eleven-column row on every call. lst2 gets a separate copy only when
        /// the seconds since _save_start_sec are a multiple of the tab's save interval and
        /// recording is on; otherwise it stays as the caller passed it.
        /// </summary>
        private void MakeDataCsv(BigAllData bad, ref List<string> lst1, ref List<string> lst2)
        {
            int i;

            int index = GetIndexFromSerialNo(bad.SerialNo);
            List<string> OutPut1Line1 = new List<string>();
            List<string> OutPut2Line1 = new List<string>();

            OutPut1Line1.Add(bad.AllDataInBig.DateTimeMeasure.ToShortDateString());
            OutPut1Line1.Add(bad.AllDataInBig.DateTimeMeasure.ToLongTimeString());
            OutPut1Line1.Add(bad.AllDataInBig.Elapsed.ToString());
            OutPut1Line1.Add(bad.AllDataInBig.Pressure.ToString());
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.VaperT));
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.BathT));
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.CoolerT));
            OutPut1Line1.Add(bad.AllDataInBig.Revolution.ToString());
            OutPut1Line1.Add(bad.AllDataInBig.MarkPress.ToString());
            OutPut1Line1.Add(GetModeString(bad.AllDataInBig.Mode));
            if (bad.AllDataInBig.Alarm != 0)
                OutPut1Line1.Add(_alarms_list[bad.AllDataInBig.Alarm]);
            else OutPut1Line1.Add("");

            // ToList makes a separate list, so changes to one row do not affect the other.
            OutPut2Line1 = OutPut1Line1.ToList<string>();

            lst1 = OutPut1Line1;

            // Seconds are counted within the minute, so a negative difference wraps. With second 5
            // and start 50, i is -45 + 60 = 15, which matches an interval of 5.
            if ((i = bad.AllDataInBig.DateTimeMeasure.Second - _save_start_sec) < 0)
                i += 60;

            lock (LockClass._lock_TabSets)
            {
                if (i % TabSets[index].Save_IntervalL == 0 && GetTabsetsRecordF(index))
                    lst2 = OutPut2Line1;
            }
        }

        /// <summary>
        /// Returns the same eleven columns as the other overload. The alarm column is always read
        /// from _alarms_list by code, including code 0, where the other overload writes an empty
        /// string.
        /// </summary>
        private List<string> MakeDataCsv(BigAllData bad)
        {
            int index = GetIndexFromSerialNo(bad.SerialNo);
            List<string> OutPut1Line1 = new List<string>();

            OutPut1Line1.Add(bad.AllDataInBig.DateTimeMeasure.ToShortDateString());
            OutPut1Line1.Add(bad.AllDataInBig.DateTimeMeasure.ToLongTimeString());
            OutPut1Line1.Add(bad.AllDataInBig.Elapsed.ToString());
            OutPut1Line1.Add(bad.AllDataInBig.Pressure.ToString());
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.VaperT));
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.BathT));
            OutPut1Line1.Add(FloatToStringOneDecimalPlaces(bad.AllDataInBig.CoolerT));
            OutPut1Line1.Add(bad.AllDataInBig.Revolution.ToString());
            OutPut1Line1.Add(bad.AllDataInBig.MarkPress.ToString());
            OutPut1Line1.Add(GetModeString(bad.AllDataInBig.Mode));
            OutPut1Line1.Add(_alarms_list[bad.AllDataInBig.Alarm]);
            return OutPut1Line1;
        }

        /// <summary>
        /// Keeps at most 60 deep copies per tab. Once 60 are held, the oldest is removed before the
        /// new one is added, so each tab holds a rolling window of its latest samples.
        /// </summary>
        private void SetLast60SecBigAllData(BigAllData bad)
        {
            int index = 0;

            if (bad.SerialNo != null)
            {
                index = GetIndexFromSerialNo(bad.SerialNo);

                lock (LockClass._lock_TabSets)
                {
                    if (TabSets[index].Last60SecBigAllData.Count >= 60)
                    {
                        TabSets[index].Last60SecBigAllData.RemoveAt(0);
                    }

                    TabSets[index].Last60SecBigAllData.Add(bad.DeepCopyMyData());
                }
            }
        }

        /// <summary>
        /// Adds the sample to WholeData only when its serial matches a communicating tab and that
        /// tab is the active one. _last_data is overwritten once for every tab that can
        /// communicate, whether or not the serial matches.
        /// </summary>
        private void SetWholeData(BigAllData bad)
        {
            for (int n = 0; n < TabsetsCount(); n++)
            {
                if (GetTabsetsCommunicatoinF(n) && GetTabsetsCanCommunicationF(n))
                {
                    if (bad.SerialNo == GetTabsetsSerialNoL(n) && GetIndexFromSerialNo(GetTabsetsSerialNoL(n)) == ActiveTabIndex)
                    {
                        lock (LockClass._lock_WholeData)
                        {
                            WholeData.Add(bad.AllDataInBig.DeepCopyMyData());
                            WholeDataCount();

                            // wd_no is the zero-based position of the entry just added. Entries 0,
                            // 1000, 2000 and so on start a new thousand-entry block. At position
                            // 1000, for example, the record is added to _file_content only if that
                            // list holds exactly one entry; otherwise the contents are rebuilt.
                            int wd_no = _wholedata_count - 1;

                            if (wd_no % 1000 == 0)
                            {
                                //ファイルを作る回数よりも多かったら（グラフ用のファイルが作られた後だったら）。
                                if (wd_no / 1000 == _file_content.Count)
                                    _file_content.Add(bad.AllDataInBig);
                                else
                                    GetNewWholeDataContents();
                            }
                        }
                    }

                    _last_data = bad.DeepCopyMyData();
                    if (bad.SerialNo!=null)
                    {
                        _last_data_change_f = true;
                    }
                }
            }
        }

        /// <summary>
        /// Caches the entry count of WholeData, or 0 when the list is null. SetWholeData reads the
        /// cached value right after adding an entry.
        /// </summary>
        private void WholeDataCount()
        {
            if (WholeData != null)
                _wholedata_count = WholeData.Count;
            else
                _wholedata_count = 0;
        }

        public static Display MyDisplay
        {
            get { return _my_display; }
            set { _my_display = value; }
        }

        public static Dictionary<string, string> SettingDatas
        {
            get { return _setting_datas; }
            set { _setting_datas = value; }
        }
        public List<Tabset> TabSets
        {
            get { return _tab_sets; }
            set { _tab_sets = value; }
        }

        /// <summary>
        /// Index of the tab whose data SetWholeData adds to WholeData.
        /// </summary>
        public int ActiveTabIndex { get; set; }

        private List<Label> XAx
        {
            get { return _x_ax; }
            set { _x_ax = value; }
        }
        private List<Label> XAxDay
        {
            get { return _x_ax_day; }
            set { _x_ax_day = value; }
        }
        /// <summary>
        /// Each label list uses its own lock object, held only while the reference is read or
        /// replaced, not while the labels themselves are changed.
        /// </summary>
        private List<Label> YAxT
        {
            get { lock (LockClass._lock_YAxR) return (_y_ax_t); }
            set { lock (LockClass._lock_YAxR) _y_ax_t = value; }
        }
        private List<Label> YAxP
        {
            get { lock (LockClass._lock_YAxP) return (_y_ax_p); }
            set { lock (LockClass._lock_YAxP) _y_ax_p = value; }
        }
        private List<Label> YAxR
        {
            get { lock (LockClass._lock_YAxR) return (_y_ax_r); }
            set { lock (LockClass._lock_YAxR) _y_ax_r = value; }
        }
        private List<List<Label>> YAxes
        {
            get { return (_y_axes); }
            set { _y_axes = value; }
        }
        private List<PictureBox> YAxPicturebox
        {
            get { return (_y_ax_picturebox); }
            set { _y_ax_picturebox = value; }
        }
        private List<PictureBox> PenPictureBox1
        {
            get { return (_pen_picturebox1); }
            set { _pen_picturebox1 = value; }
        }
        private List<TextBox> ValueTextBox1
        {
            get { return (_value_textebox1); }
            set { _value_textebox1 = value; }
        }
        private List<Label> EntityLabel1
        {
            get { return (_entity_label1); }
            set { _entity_label1 = value; }
        }
        public List<CheckBox> DisplayCheckBox1
        {
            get { return (_display_checkbox1); }
            set { _display_checkbox1 = value; }
        }
        private List<CheckBox> SettingCheckBox
        {
            get { return (_setting_checkbox); }
            set { _setting_checkbox = value; }
        }
        public static UIGraph Instance
        {
            get { return (_instance); }
            set { _instance = value; }
        }

        private List<NvcMonitor> NvcMonList
        {
            get { return (_nvc_mon); }
            set { _nvc_mon = value; }
        }
        public float PressCofficient
        {
            get { return (_press_coefficient); }
            set { _press_coefficient = value; }
        }

        private int TDataEntity
        {
            get { return (_t_data_entity); }
            set { _t_data_entity = value; }
        }
        private int TDisplayEntity
        {
            get { return (_t_display_entity); }
            set { _t_display_entity = value; }
        }

        public float TCorrectionValue
        {
            get { return (_t_correction_value); }
            set { _t_correction_value = value; }
        }

        public float TCorrectionValueFromCelsius { get; set; }
        private int ExtensionXStart { get; set; }
        private int ExtensionYStart { get; set; }
        private int ExtensionXEnd { get; set; }
        private int ExtensionYEnd { get; set; }

        public CommonMessBox ComMessBox { get; set; }

        /// <summary>
        /// Deletes the temporary historical-data files and then writes out pending user-file rows.
        /// </summary>
        private void UIGraph_FormClosing(object sender, FormClosingEventArgs e)
        {
            UIGraph_FormClosing_Substance();
        }

        private void UIGraph_FormClosing_Substance()
        {
            // All files under the historical-data folder are listed, including those in
            // subfolders.
            string[] files = Directory.GetFiles(JALVORIO.NVC_3000.MONITOR.PathName.HistoricalData, "*", SearchOption.AllDirectories);
            string delname = "削除されます。";

            foreach (string fname in files)
            {
                // Files whose names end with the marker suffix, and files another handle has
                // locked, are left in place. A failed delete is tried once more after 10 ms, and a
                // second failure throws out of the close handler.
                if (fname.Substring(fname.Length - delname.Length, delname.Length) != delname && IsFileLocked(fname) == false)
                {
                    //ロングパスで作成された、256文字以上のフォルダは削除に失敗する。そのため、削除されることを示す表示に変更
                    try
                    {
                        File.Delete(fname);
                    }
                    catch
                    {
                        Thread.Sleep(10);
                        if (fname.Substring(fname.Length - delname.Length, delname.Length) != delname && IsFileLocked(fname) == false)
                            File.Delete(fname);
                    }
                }
            }

            WriteDataAtStop();
        }

        /// <summary>
        /// For each tab that can communicate and has queued rows in FailWriteDatasSL, writes them
        /// through WriteDataUserFile unless that tab's user file is locked. n follows the foreach
        /// position so the tab index and the element stay paired. The whole pass runs under the
        /// TabSets lock.
        /// </summary>
        private void WriteDataAtStop()
        {
            int n = 0;

            lock (LockClass._lock_TabSets)
            {
                foreach (Tabset ts in TabSets)
                {
                    if (GetTabsetsCanCommunicationF(n))
                    {
                        if (ts.FailWriteDatasSL.Count != 0 && IsFileLocked(TabSets[n].UserDataFileFllPathL) == false)
                            WriteDataUserFile(n);
                    }
                    n++;
                }
            }
        }

        private void UIGraph_Load(object sender, EventArgs e)
        {
            // Button and bitmap lists are paired by position, so both must keep the same order and
            // at least thirteen entries for SetPath.
            List<Button> btn = new List<Button>() { button3StartPoint, button4QuickReturn, button5Back, button6Stop,
                button7Next,button8RapidTraverse, button9EndPoint, button10Up, button11Down, button12YExtend,button13YReduce,
                button14XExtend, button15XReduce };
            List<Bitmap> filename = new List<Bitmap>() { Resources.StartPointBlack, Resources.QuickReturnBlack, Resources.BackBlack, Resources.StopBlack, 
                Resources.NextBlack, Resources.RapidTraverseBlack, Resources.EndPointBlack, Resources.UpBlack, Resources.DownBlack, 
                Resources.ExtendVBlack, Resources.ReduceVBlack, Resources.ExtendHBlack, Resources.ReduceHBlack};

            SetPath(btn, filename);
            textBoxElapsed1.Text = "00:00:00";
            // Startup steps run in this fixed order. SetYaxis comes near the end and reads
            // PressCofficient and the axis label lists when it runs.
            ReadSetting();
            SetXaxisLabelSpan();
            MakeFileTempHistoricalData();
            WriteVersion();
            InitTimer();
            CheckCanCommunicationFL();
            SettabControl1();
            EntryEventComboBox();
            TBoxSetLocation();
            InitGroupBoxLamp();
            InitTooltips();

            // With two or more tabs, the first tab is selected explicitly.
            if (TabsetsCount() >= 2)
                tabControl1.SelectedIndex = 0;

            SetToolStripMenuItemEnabledFalse();
            label_SizeChangedEventEntry();
            SetHelpFile();
            DestructionNeedlessData();
            CheckAlarm();
            CheckMarkPress();
            MarkTempVisibleFalse();
            SetYaxis();
            SetWindowSize();
            SetEnabledNoDataControl(false);
        }

        /// <summary>
        /// Gives each of the first thirteen buttons the bitmap at the same index. Either list
        /// having fewer than thirteen entries throws ArgumentOutOfRangeException.
        /// </summary>
        private void SetPath(List<Button> btn, List<Bitmap> filename)
        {
            for (int i = 0; i < 13; i++)
            {
                btn[i].BackgroundImage = filename[i];
            }
        }

        /// <summary>
        /// Loads key,value pairs from init_setting.csv in Shift_JIS into SettingDatas when the file
        /// exists. Otherwise it writes the current SettingDatas to a new file in the same format.
        /// On reading, a line without a comma throws IndexOutOfRangeException, and a repeated key
        /// throws ArgumentException from Dictionary.Add.
        /// </summary>
        private void ReadSetting()
        {
            if (File.Exists(PathName.InitSettingPath + "\\init_setting.csv"))
            {
                IEnumerable<string> lines = File.ReadLines(PathName.InitSettingPath + "\\init_setting.csv", Encoding.GetEncoding("shift_jis"));
                string[] val = new string[3];
                foreach (var readline in lines)
                {
                    val = readline.Split(',');
                    SettingDatas.Add(val[0], val[1]);
                }
            }
            else
            {
                using (StreamWriter write = new StreamWriter(PathName.InitSettingPath + "\\init_setting.csv", true, Encoding.GetEncoding("shift_jis")))
                {
                    foreach (var dic in SettingDatas)
                    {
                        write.WriteLine(dic.Key + "," + dic.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the three Y-axis label sets and their spans. Pressure runs from 0 to PressureMax
        /// times PressCofficient, truncated to an int: a maximum of 100 with a coefficient of 7.5
        /// gives 750.
        /// </summary>
        private void SetYaxis()
        {
            YTSpanNow = InitSetYAxisLabelFlo(YAxT, TEMP_CELSIUS_MAX, TEMP_CELSIUS_MIN);
            YPSpanNow = InitSetYAxisLabelFlo(YAxP, (int)(PressureMax * PressCofficient), 0f);
            YRSpanNow = InitSetYAxisLabelInt(YAxR, REVOLUTION_MAX, 0);
        }

        /// <summary>
        /// Resets the X-axis labels and the span text boxes only while there is no display data,
        /// under the display-data lock.
        /// </summary>
        private void SetXaxisLabelSpan()
        {
            lock (LockClass._lock_DisplayData)
            {
                if (!DisplayData.Any())
                {
                    InitSetXAxisLabel();
                    InitSetXAxisSpan();
                }
            }
        }

        /// <summary>
        /// Labels the X axis from the current time in steps of INIT_X_AX seconds. Label 0 becomes
        /// StartXAx and label 5 becomes EndXAx. _x_timespan is written directly, so the XTimeSpan
        /// setter and its lock are bypassed here.
        /// </summary>
        private void InitSetXAxisLabel()
        {
            _x_timespan = new TimeSpan(0, 0, 0, INIT_X_AX);
            DateTime InitDate = DateTime.Now;
            int i = 0;

            foreach (Label lab in XAx)
            {
                lab.Text = InitDate.ToString("T");
                XAxDay[i].Text = InitDate.ToString("d");
                if (i == 0) StartXAx = InitDate;
                if (i == 5) EndXAx = InitDate;
                InitDate += _x_timespan;
                i++;
            }
        }

        /// <summary>
        /// Splits the X span into its parts for the four text boxes. A span of 90 seconds shows 0
        /// days, 0 hours, 1 minute and 30 seconds.
        /// </summary>
        private void InitSetXAxisSpan()
        {
            textBox14XScaleD.Text = XTimeSpan.Days.ToString();
            textBox15XScaleH.Text = XTimeSpan.Hours.ToString();
            textBox16XScaleM.Text = XTimeSpan.Minutes.ToString();
            textBox17XScaleS.Text = XTimeSpan.Seconds.ToString();
        }
    }
}
