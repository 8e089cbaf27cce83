/*
 * Starts and stops data acquisition for the active tab and sets the graph's X and Y axis ranges.
 * The connect handler switches the tab's monitor between Start and Stop trend under the monitor
 * lock, prepares a history file by creating it, clearing it or asking whether to discard shown
 * data, and switches auto-scale on if it is off. The auto-scale handler toggles the tab's
 * auto-scale flag, updates which scale text boxes can be edited, recomputes the X range from
 * WholeData and redraws. The Y-range helpers scan DisplayData for revolution and pressure
 * extremes, widen them to rounded limits with margin and clamp them to zero and the configured
 * maxima. They write shared fields such as StartYPAx, EndYPAx and YPSpanNow, which later steps
 * read, so their call order matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Media;
using JALVORIO.NVC_3000.MONITOR.Properties;


namespace JALVORIO.NVC_3000.MONITOR {
    /// <summary>
    /// グラフ表示
    /// </summary>
    public partial class UIGraph : Form {

        #region ===================== 通信　========================
        /// <summary>
        /// Com接続ボタンを押したときの処理
        /// </summary>
        private void button16Com_Click_Substance() {
            // The in-progress mark is set here and cleared at the end of the method, after every
            // branch.
            _under_button16Com = true;
            bool filesize_ok = true;
            bool nvc_delete = false;
            // Only the null test runs under the lock. A null slot sends the method to the error
            // branch, which leaves the file and trend untouched.
            lock (LockClass._lock_NvcMon) {
                if (NvcMonList[ActiveTabIndex] == null) nvc_delete = true;
            }
            if (!nvc_delete) {
                // If the tab is already communicating, this press stops it. Otherwise the else
                // branch starts it.
                if (GetTabsetsCommunicatoinF(ActiveTabIndex)) {
                    lock (LockClass._lock_NvcMon) {
                        NvcMonList[ActiveTabIndex].Trend = enumTrend.Stop;
                    }
                    Thread.Sleep(10);
                    _last_data_change_f = false;
                    SetTabsetsCommunicatoinF(ActiveTabIndex, false);
                    // ButtonTextCheng swaps between the two captions, so the button text stays
                    // correct only while it matches the communication flag.
                    ButtonTextCheng(buttonCom1, "通信開始", "通信停止");
                    // button2AutoScale_Click_Substance toggles auto-scale rather than setting it.
                    // With the record flag on, this flips auto-scale from whatever state it is in.
                    if (GetTabsetsRecordF(ActiveTabIndex))
                        button2AutoScale_Click_Substance();
                }
                else {
                    // With no history file yet, a temp file is made whose name has the serial
                    // inserted four characters before the end. For example, "temp.csv" with serial
                    // "A1" gives "tempA1.csv". MakeDataFile also registers that path for the tab.
                    if (GetTabsetsHisFileFllPathL(ActiveTabIndex) == null)
                        MakeDataFile(PathName.TempFile.Insert(PathName.TempFile.Length - 4,
                                                              GetTabsetsSerialNoL(ActiveTabIndex)),
                                                              GetTabsetsSerialNoL(ActiveTabIndex));
                    // FileInfo.Length throws FileNotFoundException if the file does not exist, so
                    // a registered path must point to an existing file.
                    long file_size = GetFileSize(GetTabsetsHisFileFllPathL(ActiveTabIndex));
                    // Files of 1000 bytes or less are cleared without asking. Larger ones go
                    // through CareExistOldData, which can veto the start by returning false.
                    if (file_size > 1000) filesize_ok = CareExistOldData();
                    else ClearOldDatas();
                    if (filesize_ok) {
                        InitSetXAxisLabel();
                        // Auto-scale is only switched on, never off, here. SetFlag refuses when
                        // fewer than 2 points exist, and the rest of that handler is then skipped.
                        if (!GetTabsetsAutoScaleF(ActiveTabIndex))
                            button2AutoScale_Click_Substance();
                        lock (LockClass._lock_NvcMon) {
                            NvcMonList[ActiveTabIndex].Trend = enumTrend.Start;
                        }
                        SetTabsetsCommunicatoinF(ActiveTabIndex, true);
                        SetCheckBox(); // 通信を始めたタブのチェックボックスをタブ切替時と同じく設定する
                        _last_data_change_f = false;
                        ButtonTextCheng(buttonCom1, "通信開始", "通信停止");
                    }
                }
            } else {
                // A missing monitor object marks the tab as unable to communicate before the error
                // box is shown.
                SetTabsetsCanCommunicationF(ActiveTabIndex, false);
                ComErrorMessageBox("通信が開始出来ません。\r\nNVC3000を再起動して下さい。");
            }
            _under_button16Com = false;
        }

        /// <summary>
        /// Gives the file length in bytes. The caller compares it against 1000.
        /// </summary>
        private long GetFileSize(string fullpath) {
            long length;
            System.IO.FileInfo fi = new System.IO.FileInfo(fullpath);
            length = fi.Length;
            return length;
        }

        /// <summary>
        /// The file is deleted, recreated empty and the in-memory data cleared only when the file
        /// is not locked. On a locked file only the dialog is shown, and its Yes/No answer is not
        /// read.
        /// </summary>
        private void ClearOldDatas() {
            if (!IsFileLocked(GetTabsetsHisFileFllPathL(ActiveTabIndex))) {
                File.Delete(GetTabsetsHisFileFllPathL(ActiveTabIndex));
                MakeDataFile(GetTabsetsHisFileFllPathL(ActiveTabIndex), GetTabsetsSerialNoL(ActiveTabIndex));
                ClearWholeData(); ClearDisplayData();
            } else {
                MessageBox.Show(GetTabsetsHisFileFllPathL(ActiveTabIndex).ToString() +
                                "\r\nファイルが開けません。\r\n本ソフトの再起動で再開出来る場合があります。", "Error",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
            }
        }

        /// <summary>
        ///  通信開始時の旧Dataの取扱い
        /// </summary>
        /// <returns></returns>
        private bool CareExistOldData() {
            // With fewer than 10 points shown there is nothing to ask about: the old data is
            // discarded as for Yes. Otherwise false means "do not start" unless the user answers Yes.
            bool r1 = false;
            var result = DialogResult.Yes;
            List<AllData> display_data = new List<AllData>();
            // The display list is copied under the lock so that the count is taken and the dialog
            // shown without holding _lock_DisplayData.
            lock (LockClass._lock_DisplayData) {
                display_data = DisplayData.ToList();
            }
            if (display_data.Count >= 10) {
                result = MessageBox.Show("通信を開始します。\r\n「はい」で表示中のDATAは削除されます。\r\n" +
                                "「いいえ」全保存でデータを残すことが出来ます。",
                                           "Question", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }
            if (result == DialogResult.Yes) {
                ClearWholeData();
                ClearDisplayData();
                // The file is deleted and recreated at the same path, so the path registered for
                // the tab stays the same but the file is empty.
                File.Delete(GetTabsetsHisFileFllPathL(ActiveTabIndex));
                MakeDataFile(GetTabsetsHisFileFllPathL(ActiveTabIndex), GetTabsetsSerialNoL(ActiveTabIndex));
                r1 = true;
            } else if (result == DialogResult.No) {
                r1 = false;
            }
            return r1;
        }

        /// <summary>
        /// データファイルを新規作成する
        /// </summary>
        /// <param name="filepath">FullPathFile名を受け取ります</param>
        /// <param name="serialno"></param>
        private void MakeDataFile(string filepath, string serialno) {
            // Opening with append=true creates the file if it is missing and keeps any existing
            // content. The writer is closed at once, so this only ensures the file exists, encoded
            // as shift_jis.
            StreamWriter sw = new StreamWriter(filepath, true, Encoding.GetEncoding("shift_jis"));
            // The path is stored for the tab whose SerialNoL matches serialno. This may differ
            // from ActiveTabIndex.
            SetTabsetsHisFileFllPathL(GetIndexFromSerialNo(serialno), filepath);
            sw.Close();

            // モデル入力していない時はModelNameを非表示状態にする
            lock (LockClass._lock_TabSets) {
                // The model-name flag is reset on the active tab, not on the tab found by serial
                // number.
                TabSets[ActiveTabIndex].ModelNameLWrited = false;
            }
        }

        /// <summary>
        /// Linear search over TabSets. If no tab matches, the loop runs out and the result equals
        /// TabSets' count; with 3 tabs and no match it returns 3, one past the last index.
        /// </summary>
        public int GetIndexFromSerialNo(string serialno) {
            int i = 0;
            lock (LockClass._lock_TabSets) {
                foreach (Tabset set in TabSets) {
                    if (set.SerialNoL == serialno) break;
                    else i++;
                }
            }
            return i;
        }

        /// <summary>
        /// ファイルの存在確認
        /// </summary>
        /// <param name="filename">FullPath-File名を受け取ります。</param>
        /// <returns></returns>
        private static bool FileExistCheck(string filename) {
            bool r1 = false;
            if (File.Exists(filename)) r1 = true;
            return r1;
        }

        /// <summary>
        /// Buttonのテキストを入れ替える
        /// </summary>
        /// <param name="bttn">入れ替え対象のボタン</param>
        /// <param name="str1">ボタンにはじめからあるテキスト</param>
        /// <param name="str2">ボタンに入れ替えるテキスト</param>
        private void ButtonTextCheng(Button bttn, string str1, string str2) {
            // Any text other than str1, including str2 or something else, is replaced by str1. So
            // an unexpected caption resets to str1.
            if (bttn.Text == str1) bttn.Text = str2;
            else bttn.Text = str1;
        }
        #endregion


        #region =====自動設定=========================================
        /// <summary>
        /// オートスケールボタンを押したときの処理
        /// </summary>
        private void button2AutoScale_Click(object sender, EventArgs e) {
            button2AutoScale_Click_Substance();
        }

        /// <summary>
        /// 自動設定ボタン
        /// </summary>
        private void button2AutoScale_Click_Substance() {
            // The mark is cleared on the refused-toggle return and at the end.
            _under_Autoscale_button = true;
            pictureBox13Marker_MouseUp_substace();
            // Both spans are zeroed before the toggle, so they are reset even when SetFlag
            // refuses.
            QuickReturn = new TimeSpan(0, 0, 0, 0);
            RapidTraverse = new TimeSpan(0, 0, 0, 0);
            // SetFlag toggles auto-scale. It returns false only when switching on with fewer than
            // 2 points; then the mark is lowered and nothing else runs.
            if (!SetFlag()) { _under_Autoscale_button = false; return; }
            TextboxScaleCare();
            YAxisRemoveSelect();
            // The X range is recomputed only when the Range box is checked and no tab change is in
            // progress. Otherwise the current X range is kept.
            if (checkBoxRange.Checked && !_under_TabChange_f) SetXaxisAutoScale();
            GetNewDisplayData();
            CareDisplay();
            _under_Autoscale_button = false;
        }

        /// <summary>
        /// Differs from button2AutoScale_Click_Substance in two ways. It uses SetFlag2, which
        /// toggles even with fewer than 2 points, and it always recomputes the X range, ignoring
        /// checkBoxRange and the tab-change flag.
        /// </summary>
        private void button2AutoScale_Click_Substance2() {
            _under_Autoscale_button = true;
            pictureBox13Marker_MouseUp_substace();
            QuickReturn = new TimeSpan(0, 0, 0, 0);
            RapidTraverse = new TimeSpan(0, 0, 0, 0);
            // SetFlag2 returns true on both of its branches.
            if (!SetFlag2()) return;
            TextboxScaleCare();
            YAxisRemoveSelect();
            SetXaxisAutoScale();
            GetNewDisplayData();
            CareDisplay();
            _under_Autoscale_button = false;
        }

        /// <summary>
        /// RenewDisplayF is set on every call, including a refused one.
        /// </summary>
        private bool SetFlag() {
            RenewDisplayF = true;
            bool r1 = false;
            if (GetTabsetsAutoScaleF(ActiveTabIndex) == true) {
                SetTabsetsAutoScaleF(ActiveTabIndex, false);
                button2AutoScale.Text = "オートスケール";
                r1 = true;
            } else if (_wholedata_count >= 2) {
                SetTabsetsAutoScaleF(ActiveTabIndex, true);
                button2AutoScale.Text = "フリースケール";
                r1 = true;
            }
            return r1;
        }

        /// <summary>
        /// Always toggles and always returns true.
        /// </summary>
        private bool SetFlag2() {
            RenewDisplayF = true;
            bool r1 = false;
            if (GetTabsetsAutoScaleF(ActiveTabIndex) == true) {
                SetTabsetsAutoScaleF(ActiveTabIndex, false);
                button2AutoScale.Text = "オートスケール";
                r1 = true;
            } else {
                SetTabsetsAutoScaleF(ActiveTabIndex, true);
                button2AutoScale.Text = "フリースケール";
                r1 = true;
            }
            return r1;
        }

        private void TextboxScaleCare() {
            // Both scale boxes are locked only when auto-scale is on and the Range box is checked.
            if (GetTabsetsAutoScaleF(ActiveTabIndex) && checkBoxRange.Checked) {
                textBox13YScale.Enabled = false;
                textBox13YScale.BackColor = DISABLE_TEXTBOX_COLOR;
                textBox13YScale.ForeColor = TEXTBOX_FORE;
                textBox14XScaleD.Enabled = false;
                textBox14XScaleD.BackColor = DISABLE_TEXTBOX_COLOR;
                textBox14XScaleD.ForeColor = TEXTBOX_FORE;
                textBox15XScaleH.Enabled = false;
                textBox15XScaleH.BackColor = DISABLE_TEXTBOX_COLOR;
                textBox15XScaleH.ForeColor = TEXTBOX_FORE;
                textBox16XScaleM.Enabled = false;
                textBox16XScaleM.BackColor = DISABLE_TEXTBOX_COLOR;
                textBox16XScaleM.ForeColor = TEXTBOX_FORE;
                textBox17XScaleS.Enabled = false;
                textBox17XScaleS.BackColor = DISABLE_TEXTBOX_COLOR;
                textBox17XScaleS.ForeColor = TEXTBOX_FORE;
            } else {
                // The else branch enables only the X-scale boxes and resets their back colour. The
                // Y-scale box and all fore colours are left as they were.
                textBox14XScaleD.Enabled = true;
                textBox14XScaleD.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox15XScaleH.Enabled = true;
                textBox15XScaleH.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox16XScaleM.Enabled = true;
                textBox16XScaleM.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox17XScaleS.Enabled = true;
                textBox17XScaleS.BackColor = ENABLE_TEXTBOX_COLOR;
            }
        }

        private void YAxisRemoveSelect() {
            pictureBox9RevAx.BackColor = BACK_COLOR;
            pictureBox10PressAx.BackColor = BACK_COLOR;
            pictureBox11TempAx.BackColor = BACK_COLOR;
            ReleaseAxPictureBox();
            // Deselects any Y axis: all three axis pictures get the background colour, and
            // SelectedYAxis is reset to 0.
            SelectedYAxis = 0;
        }

        /// <summary>
        /// X軸設定(自動設定 ＆ 測定データー有)
        /// </summary>
        private void SetXaxisAutoScale() {
            lock (LockClass._lock_WholeData) {
                TimeSpan measurement_time;
                // The index of the last point comes from _wholedata_count, not WholeData.Count, so
                // the two must agree for this read.
                int i = _wholedata_count - 1;
                if (WholeData.Any()) {
                    StartXAx = WholeData[0].DateTimeMeasure;
                    measurement_time = WholeData[i].DateTimeMeasure - WholeData[0].DateTimeMeasure;
                    // Records shorter than 10 s get a fixed 2 s per division instead of a division
                    // of the measured time.
                    if (measurement_time < new TimeSpan(0, 0, 0, 10)) XTimeSpan = new TimeSpan(0, 0, 0, 2);
                    else XTimeSpan = DivisionTimeSpan(measurement_time, DIV_NUM_X);
                    // One extra second per division pads the end. If DIV_NUM_X were 10 and a 100 s
                    // record gave a 10 s division, EndXAx would be StartXAx + 110 s.
                    EndXAx = StartXAx.Add(MultiplyTimeSpan(XTimeSpan + new TimeSpan(0, 0, 0, 1), DIV_NUM_X));
                }
            }
            // Text boxes and labels are refreshed outside the WholeData lock.
            RefleshXTSpanTBox();
            SetXAxisLabel();
        }

        /// <summary>
        /// X軸設定(初期値ボタン ＆ 測定データ全て)
        /// </summary>
        private void SetXAxisDataAll() {
            DateTime range;
            DateTime start;
            DateTime end;
            lock (LockClass._lock_WholeData) {
                // Element 0 and element _wholedata_count-1 are read before the count is checked,
                // so WholeData must hold data here.
                start = WholeData[0].DateTimeMeasure;
                end = WholeData[_wholedata_count - 1].DateTimeMeasure;
            }
            if (_wholedata_count >= 8) {
                StartXAx = start;
                // The division is truncated to whole seconds, then raised by 1 s if the axis would
                // end before the last point. If DIV_NUM_X were 10, a 95 s record gives 9.5 s, cut
                // to 9 s, so the end is 90 s < 95 s and the division becomes 10 s, giving an end
                // of 100 s.
                XTimeSpan = CutMsSpan(DivisionTimeSpan((end - start), DIV_NUM_X));
                EndXAx = start.Add(MultiplyTimeSpan(XTimeSpan, DIV_NUM_X));
                if (CutFractionDatetimeMs(EndXAx) < CutFractionDatetimeMs(end)) XTimeSpan += new TimeSpan(0, 0, 0, 1);
                EndXAx = StartXAx.Add(MultiplyTimeSpan(XTimeSpan, DIV_NUM_X));
            } else if (_wholedata_count >= 4) {
                StartXAx = start;
                // With 4 to 7 points, each division is 2 × SAMPLE_FREQ seconds and the end is 6
                // divisions after the first point.
                XTimeSpan = new TimeSpan(0, 0, 0, 2 * this.SAMPLE_FREQ);
                EndXAx = StartXAx.Add(MultiplyTimeSpan(XTimeSpan, 6));
            } else if (_wholedata_count == 1) {
                StartXAx = DateTime.Now;
                XTimeSpan = new TimeSpan(0, 0, 0, SAMPLE_FREQ);
                EndXAx = StartXAx.Add(MultiplyTimeSpan(XTimeSpan, DIV_NUM_X));
            }
            RefleshXTSpanTBox();
            SetXAxisLabel();
        }

        private TimeSpan CutMsSpan(TimeSpan tp) {
            // Drops milliseconds and smaller, e.g. 9.5 s becomes 9 s, keeping days, hours, minutes
            // and seconds.
            return new TimeSpan(tp.Days, tp.Hours, tp.Minutes, tp.Seconds);
        }

        /// <summary>
        /// X軸にラベルを並べる
        /// </summary>
        private void SetXAxisLabel() {
            DateTime st;
            st = new DateTime();
            // Divisions of 1 s or less are forced to exactly 1 s. The X text boxes are rewritten
            // only when none has focus, so a value being typed is not overwritten.
            if (XTimeSpan <= new TimeSpan(0, 0, 0, 1)) {
                XTimeSpan = new TimeSpan(0, 0, 0, 1);
                if (!textBox17XScaleS.Focused &&
                    !textBox16XScaleM.Focused &&
                    !textBox15XScaleH.Focused &&
                    !textBox14XScaleD.Focused) RefleshXTSpanTBox();
            }
            st = StartXAx;
            // Each label shows the long-time ("T") and short-date ("d") text of its tick, stepping
            // by XTimeSpan. XAxDay must have at least as many entries as XAx.
            for (int i = 0; i < XAx.Count; i++) {
                XAx[i].Text = st.ToString("T");
                XAxDay[i].Text = st.ToString("d");
                st = st.Add(XTimeSpan);
            }
            label17XAx.Text = "日時";
            // Total time is the division width times DIV_NUM_X, e.g. 1 s × 10 = 00:00:10.
            labelTotal.Text = "Total Time: " + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X).ToString();
        }

        /// <summary>
        /// 温度、圧力、回転　ラベルのスタートとエンドを入れる
        /// </summary>
        private void SetYAxisDataAll() {
            CheckRevRange();
            CheckPressRange();
            CheckTempRange();
            // The three ranges are recomputed on every call, but labels and their positions change
            // only while auto-scale is on.
            if (GetTabsetsAutoScaleF(ActiveTabIndex)) {
                ChangeRevLabelStartToEnd();
                ChangePressLabelStartToEnd();
                ChangeTempLabelStartToEnd();
                YAxLabelLocation();
            }
        }

        /// <summary>
        /// 回転、ラベルのスタートとエンドを入れる
        /// </summary>
        private void CheckRevRange() {
            // Order matters: data extremes first, then rounding up to a step, then clamping to 0
            // and REVOLUTION_MAX.
            SetRevDataRange();
            SetRevRoom();
            CheckRevRangeOver();
        }

        private void SetRevDataRange() {
            bool connect = false;
            // With the revolution box unchecked, the full scale 0..REVOLUTION_MAX is used.
            if (!checkBoxRev1.Checked) {
                StartYRAx = 0;
                EndYRAx = REVOLUTION_MAX;
                YRSpanNow = (REV_SPAN_MAX);
            } else {
                lock (LockClass._lock_DisplayData) {
                    EndYRAx = 0;
                    StartYRAx = 0;
                    foreach (AllData x in DisplayData) {
                            // Unconnected samples are skipped. Values above REVOLUTION_MAX still
                            // count as connected but never raise EndYRAx.
                            if (x.Revolution == NvcMonitor.UNCONECTED) continue;
                            if (x.Revolution > EndYRAx && x.Revolution <= REVOLUTION_MAX) EndYRAx = x.Revolution;
                            connect = true;
                    }
                    // With no connected sample, the axis falls back to full scale.
                    if (!connect) {
                        StartYRAx = 0;
                        EndYRAx = REVOLUTION_MAX;
                        YRSpanNow = (REV_SPAN_MAX);
                    }
                }
            }
        }

        private void SetRevRoom() {
            // EndYRAx is rounded up to the next fixed step. From 30 on, values within 2 of a step
            // move to the next one: 47 becomes 50, but 48 becomes 100. Values above REVOLUTION_MAX
            // are left as they are.
            if (EndYRAx < 5) EndYRAx = 5;
            else if (EndYRAx < 10) EndYRAx = 10;
            else if (EndYRAx < 20) EndYRAx = 20;
            else if (EndYRAx < 30) EndYRAx = 30;
            else if (EndYRAx < 48) EndYRAx = 50;
            else if (EndYRAx < 98) EndYRAx = 100;
            else if (EndYRAx < 148) EndYRAx = 150;
            else if (EndYRAx < 198) EndYRAx = 200;
            else if (EndYRAx < 248) EndYRAx = 250;
            else if (EndYRAx < 298) EndYRAx = 300;
            else if (EndYRAx <= REVOLUTION_MAX) EndYRAx = REVOLUTION_MAX;
            // This span is replaced in CheckRevRangeOver whenever StartYRAx is 0 or below, which
            // is the case after SetRevDataRange.
            YRSpanNow = (EndYRAx - StartYRAx) / DIV_NUM_Y;
        }

        private void CheckRevRangeOver() {
            // At or below 0, the start is pinned to 0 and the span is taken as a fifth of the
            // range, clamped to 1..REV_SPAN_MAX. With end 150 the span is 30, and the end returns
            // to 150 when DIV_NUM_Y is 5.
            if (StartYRAx <= 0) {
                StartYRAx = 0;
                YRSpanNow = (int)Math.Ceiling((EndYRAx - StartYRAx) / 5.0);
                if (YRSpanNow < 1) YRSpanNow = 1;
                else if (YRSpanNow > REV_SPAN_MAX) YRSpanNow = REV_SPAN_MAX;
                EndYRAx = StartYRAx + (YRSpanNow * DIV_NUM_Y);
            }
            // A range reaching the maximum is pinned there and rebuilt downward from the end with
            // the same span rule.
            if (EndYRAx >= REVOLUTION_MAX) {
                EndYRAx = REVOLUTION_MAX;
                YRSpanNow = (int)Math.Ceiling((EndYRAx - StartYRAx) / 5.0);
                if (YRSpanNow < 1) YRSpanNow = 1;
                else if (YRSpanNow > REV_SPAN_MAX) YRSpanNow = REV_SPAN_MAX;
                StartYRAx = EndYRAx - (YRSpanNow * DIV_NUM_Y);
            }
        }

        /// <summary>
        /// 圧力、ラベルのスタートとエンドを入れる
        /// </summary>
        private void CheckPressRange() {
            // SetPressureMax runs first because PressureMax bounds every later pressure step.
            SetPressureMax();
            SetPressDataRange();
            SetPressRoom();
            CheckPressRangeOver();
        }

        private void SetPressDataRange() {
            bool connect = false;
            float start_p = StartYPAx;
            float end_p = EndYPAx;
            lock (LockClass._lock_DisplayData) {
                // start_p begins at the scaled ceiling and end_p at 0, so the scan below finds the
                // minimum and maximum.
                start_p = (int)(PressureMax * PressCofficient);
                end_p = (float)(0.0);
                if (DisplayData != null) {
                    foreach (AllData x in DisplayData) {
                            if(checkBoxPress1.Checked) SetPressRange(x.Pressure, ref start_p, ref end_p, ref connect);
                            if(checkBoxMpress1.Checked) SetPressRange(x.MarkPress, ref start_p, ref end_p, ref connect);
                    }
                    // If no selected series has a connected sample, or both check boxes are clear,
                    // full scale is used. The method returns without writing StartYPAx or EndYPAx.
                    if (!connect) {
                            SetPressFullScale();
                            return;
                        }
                } else {
                    SetPressFullScale();
                    return;
                }
            }
            StartYPAx = start_p;
            EndYPAx = end_p;
        }

        private void SetPressRange(float press, ref float start_p, ref float end_p, ref bool connect) {
            if (press == NvcMonitor.UNCONECTED) return;
            // Only scaled values from 0 up to the ceiling are considered. The cast applies to
            // press before scaling: with coefficient 1, 12.7 is stored as 12 unless unit index 2
            // is selected, which keeps 12.7.
            if ((press* PressCofficient) < start_p && (press*PressCofficient) >= 0f) 
                start_p = (comboBoxPEntity1.SelectedIndex != 2)? (int)press * this.PressCofficient : press * this.PressCofficient;
            if ((press* PressCofficient) > end_p && (press* PressCofficient) <= (int)(PressureMax * PressCofficient))
                end_p = (comboBoxPEntity1.SelectedIndex != 2) ? (int)press * this.PressCofficient : press * this.PressCofficient;
            // Any non-unconnected value marks the series as connected, even one outside the range.
            connect = true;
        }

        private void SetPressRoom() {
            SetPRange();
            SetPSpanAfterSetRange();
            ReSetPStartEndAfterSetSpan();
        }

        private void SetPRange() {
            float fugo = 0;
            float setting_pressure;
            // For unit index 1 the range is multiplied by 10 before the band tests. The arithmetic
            // inside each band uses the raw range.
            if (comboBoxPEntity1.SelectedIndex == 1) setting_pressure = (EndYPAx - StartYPAx) * 10f;
            else setting_pressure = (EndYPAx - StartYPAx);
            // Over 5000: the margin is ceil(range/1000) hundreds, with both limits snapped outward
            // to hundreds. Start 1234 and end 7890 give a margin of 7, so start 1200−700=500 and
            // end 7900+700=8600.
            if (setting_pressure > 5000f) {
                fugo = (float)Math.Ceiling((EndYPAx - StartYPAx) / 10.0 / 100.0);
                if (comboBoxPEntity1.SelectedIndex != 1) fugo = (int)fugo;
                StartYPAx = (float)Math.Floor(StartYPAx / 100.0) * 100 - fugo * 100;
                if (comboBoxPEntity1.SelectedIndex != 1) StartYPAx = (int)StartYPAx;
                EndYPAx = (float)Math.Ceiling(EndYPAx / 100.0) * 100 + fugo * 100;
                if (comboBoxPEntity1.SelectedIndex != 1) EndYPAx = (int)EndYPAx;
            } else if (setting_pressure > 1000f) {
                // Over 1000 the same scheme uses tens, with a margin of ceil(range/100) tens.
                fugo = (float)Math.Ceiling((EndYPAx - StartYPAx) / 10.0 / 10.0);
                if (comboBoxPEntity1.SelectedIndex != 1) fugo = (int)fugo;
                StartYPAx = (float)Math.Floor(StartYPAx / 10.0) * 10 - fugo * 10;
                if (comboBoxPEntity1.SelectedIndex != 1) StartYPAx = (int)StartYPAx;
                EndYPAx = (float)Math.Ceiling(EndYPAx / 10.0) * 10 + fugo * 10;
                if (comboBoxPEntity1.SelectedIndex != 1) EndYPAx = (int)EndYPAx;
            } else if (setting_pressure > 300f) {
                // Over 300 the same scheme uses fives, with a margin of ceil(range/50) fives.
                fugo = (float)Math.Ceiling((EndYPAx - StartYPAx) / 10.0 / 5.0);
                if (comboBoxPEntity1.SelectedIndex != 1) fugo = (int)fugo;
                StartYPAx = (float)Math.Floor(StartYPAx / 5.0) * 5 - fugo * 5;
                if (comboBoxPEntity1.SelectedIndex != 1) StartYPAx = (int)StartYPAx;
                EndYPAx = (float)Math.Ceiling(EndYPAx / 5.0) * 5 + fugo * 5;
                if (comboBoxPEntity1.SelectedIndex != 1) EndYPAx = (int)EndYPAx;
            } else if (setting_pressure > 80f) {
                // Over 80: the margin is ceil(range/10) whole units. Start 20 and end 120 give a
                // margin of 10, so start 10 and end 130.
                fugo = (float)Math.Ceiling((EndYPAx - StartYPAx) / 10.0 / 1.0);
                if (comboBoxPEntity1.SelectedIndex != 1) fugo = (int)fugo;
                StartYPAx = (StartYPAx / 1) * 1 - fugo * 1;
                if (comboBoxPEntity1.SelectedIndex != 1) StartYPAx = (int)StartYPAx;
                EndYPAx = (float)Math.Ceiling(EndYPAx / 1.0) * 1 + fugo * 1;
                if (comboBoxPEntity1.SelectedIndex != 1) EndYPAx = (int)EndYPAx;
            } else if (setting_pressure > 50f) {
                // For 50 to 80, the range grows to (push+push2)×5 and the start moves down by half
                // the extra. Start 100 and end 160 give push 12 and push2 3, so start 92.5 and end
                // 167.5.
                if (comboBoxPEntity1.SelectedIndex != 1) {
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    if (push == 0) push = 1;
                    float push2 = (float)Math.Ceiling(push / 5.0);
                    StartYPAx = StartYPAx - (push + push2) / 2;
                    EndYPAx = StartYPAx + (push + push2) * 5;
                } else {
                    // Unit index 1 does the same in steps of 0.1 and truncates the new start to
                    // one decimal.
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0 * 10) / 10;
                    if (push == 0) push = 0.1f;
                    float push2 = (float)Math.Ceiling((decimal)(push * 10) / 5) / 10;
                    float push3 = StartYPAx - (push + push2) / 2;
                    StartYPAx =  (int)(push3 * 10) / 10f;
                    EndYPAx = StartYPAx + (push + push2) * 5;
                }
            } else if (setting_pressure <= 50f && setting_pressure > 30f) {
                if (comboBoxPEntity1.SelectedIndex != 1) {
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    if (push == 0) push = 1;
                    float push2 = (float)Math.Ceiling(push / 5.0);
                    StartYPAx = (StartYPAx) - (push + push2) / 2;
                    EndYPAx = StartYPAx + (push + push2) * 5;
                } else {
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0 * 10) / 10;
                    if (push == 0) push = 0.1f;
                    float push2 = (float)Math.Ceiling((decimal)(push * 10) / 5) / 10;
                    float push3 = StartYPAx - (push + push2) / 2;
                    StartYPAx = (int)(push3 * 10) / 10f;
                    EndYPAx = StartYPAx + (push + push2) * 5;
                }
            } else if (setting_pressure <= 30f){
                if (comboBoxPEntity1.SelectedIndex != 1) {
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    if (push <= 0) push = 1;
                    // Small ranges snap to a fixed scale starting at 0 when the end is low enough.
                    // Start 3 and end 12 give push 2, and since 12 is not below 10, the 0–15 scale
                    // is chosen.
                    if (push == 1 && EndYPAx < 5f) {
                        StartYPAx = 0;
                        EndYPAx = 5;
                    } else if (push <= 2 && EndYPAx < 10) {
                        StartYPAx = 0;
                        EndYPAx = 10;
                    } else if (push <= 3 && EndYPAx < 15) {
                        StartYPAx = 0;
                        EndYPAx = 15;
                    } else if (push <= 4 && EndYPAx < 20) {
                        StartYPAx = 0;
                        EndYPAx = 20;
                    } else if (push <= 5 && EndYPAx < 25) {
                        StartYPAx = 0;
                        EndYPAx = 25;
                    }else if (push <= 6 && EndYPAx < 30) {
                        StartYPAx = 0;
                        EndYPAx = 30;
                    }else {
                        // Otherwise the start drops by push, and the end becomes push×5 above it,
                        // or (push+1)×5 when the data end already lies beyond that.
                        StartYPAx = StartYPAx - (push);
                        if (EndYPAx < StartYPAx + push * 5)
                            EndYPAx = StartYPAx + push * 5;
                        else EndYPAx = StartYPAx + (push + 1) * 5;
                    }
                } else {
                    // Unit index 1 uses the same ladder in tenths: 0.5, 1, 1.5, 2, 2.5 and 3.
                    float push = (float)Math.Ceiling((EndYPAx - StartYPAx) / 5.0 * 10) / 10;
                    if (push <= 0) push = (float)0.1;
                    if (push == 0.1f && EndYPAx < 0.5) {
                        StartYPAx = 0;
                        EndYPAx = (float)0.5;
                    } else if (push <= (float)0.2 && EndYPAx < 1f) {
                        StartYPAx = 0;
                        EndYPAx = 1;
                    } else if (push <= (float)0.3 && EndYPAx < 1.5) {
                        StartYPAx = 0;
                        EndYPAx = (float)1.5;
                    } else if (push <= (float)0.4 && EndYPAx < 2f) {
                        StartYPAx = 0;
                        EndYPAx = 2;                    
                    } else if (push <= (float)0.5 && EndYPAx < 2.5) {
                        StartYPAx = 0;
                        EndYPAx = (float)2.5;
                    } else if (push <= (float)0.6 && EndYPAx < 3f) {
                        StartYPAx = 0;
                        EndYPAx = 3;
                    } else {
                        float push2 = StartYPAx - (push);
                        StartYPAx = (int)(push2 * 10) / 10f;
                        if (EndYPAx < StartYPAx + push * 5)
                            EndYPAx = StartYPAx + push * 5;
                        else EndYPAx = StartYPAx + (push + (float)0.1) * 5;
                    }
                }
            }
            // Whatever band ran, the result is clamped to start ≥ 0 and end ≤ the integer scaled
            // ceiling.
            if (StartYPAx < 0) {
                StartYPAx = 0;
            }
            if (EndYPAx > (int)(PressureMax * PressCofficient)) {
                EndYPAx = (int)(PressureMax * PressCofficient);
            }   
        }

        private void SetPSpanAfterSetRange() {
            // Integer units get span ceil(range/5), clamped to 1..the scaled span maximum. The end
            // is not changed here.
            if (comboBoxPEntity1.SelectedIndex != 1) {
                YPSpanNow = (int)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                if (YPSpanNow < 1F) YPSpanNow = 1F;
                else if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient);
            }else {
                // For unit index 1 the range is counted in whole tenths. Start 1.2 and end 3.5
                // give 35−12=23, so the span is ceil(4.6)/10 = 0.5. The end is then rebuilt as
                // start + span × DIV_NUM_Y, shifted down if it passes the ceiling.
                decimal push = (int)(EndYPAx * (float)10.0) - (int)(StartYPAx * 10);
                YPSpanNow = (float)Math.Ceiling(push / 5) / 10; 
                if (YPSpanNow < 0.1F * PressCofficient) {
                    YPSpanNow = 0.1F * PressCofficient;
                } else if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient);
                EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;    
                if (EndYPAx > PressureMax * PressCofficient) {
                    EndYPAx = PressureMax * PressCofficient;
                    StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                }
            }
        }
        
        private void ReSetPStartEndAfterSetSpan() {
            if (comboBoxPEntity1.SelectedIndex != 1) {
                // The range is rebuilt downward from the end. If the start falls below 20% of the
                // end, the axis is restarted at 0 with a fresh span. End 130 with span 12 gives
                // start 70, which is kept.
                StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                if (StartYPAx < EndYPAx * 0.2) {
                    StartYPAx = 0;
                    YPSpanNow = (int)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                    if (EndYPAx > (int)(PressureMax * PressCofficient)) {
                        EndYPAx = (int)(PressureMax * PressCofficient);
                        StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                    }
                }
            }else {
                // Unit index 1 sends the start to 0 under the same 20% rule, then uses a span of
                // twice the range in tenths, rounded up: a range of 2.3 gives 0.5.
                if (StartYPAx < EndYPAx * 0.2) StartYPAx = 0;
                double push = (EndYPAx - StartYPAx) * 10 / 5;
                YPSpanNow = (float)Math.Ceiling(push) / 10; 
                EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                if (EndYPAx > (int)(PressureMax*PressCofficient)) {
                    EndYPAx = (int)(PressureMax*PressCofficient);
                    StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                }
            }
        }

        private void CheckPressRangeOver() {
            if (comboBoxPEntity1.SelectedIndex != 1) {
                if (StartYPAx <= 0) {
                    StartYPAx = 0;
                    YPSpanNow = (int)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient);
                    else if (YPSpanNow < 1F) YPSpanNow = 1F;
                    EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                }
                if (EndYPAx >= (int)(PressureMax*PressCofficient)) {
                    EndYPAx = (int)(PressureMax*PressCofficient);
                    YPSpanNow = (int)Math.Ceiling((EndYPAx - StartYPAx) / 5.0);
                    if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient);
                    else if (YPSpanNow < 1F) YPSpanNow = 1F;
                    StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                }
            }else {
                if (StartYPAx <= 0) {
                    StartYPAx = 0;
                    // In the unit index 1 branch, a start at or below 0 divides the range by
                    // DIV_NUM_Y without rounding, then clamps the span to 0.1..the scaled span
                    // maximum.
                    YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
                    if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient); 
                    else if (YPSpanNow < 0.1F) YPSpanNow = 0.1F;
                    EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                }
                if (EndYPAx >= (int)(PressureMax*PressCofficient)) {
                    EndYPAx = (int)(PressureMax*PressCofficient);
                    YPSpanNow = (float)Math.Ceiling((EndYPAx - StartYPAx) * 10 / 5.0) / 10;
                    if (YPSpanNow > (int)(PressSpanMax * PressCofficient)) YPSpanNow = (int)(PressSpanMax * PressCofficient);
                    else if (YPSpanNow < 0.1F) YPSpanNow = 0.1F;
                    StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                }
            }
        }

        /// <summary>
        /// For units other than index 1, the start is rounded to a whole number with midpoints away
        /// from zero (2.5 becomes 3), and the end is rebuilt from the span.
        /// </summary>
        private void MathRoundStartEnd() {
            if (comboBoxPEntity1.SelectedIndex != 1) {
                StartYPAx = (float)Math.Round(StartYPAx, MidpointRounding.AwayFromZero);
                EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// 温度、ラベルのスタートとエンドを入れる
        /// </summary>
        private void CheckTempRange() {
            // Temperature has no step-rounding stage, unlike revolution and pressure: the data
            // range goes straight to the range clamp.
            SetTempDataRange();
            CheckTempRangeOver();
        }
        #endregion
    
    }
}
