/*
 * Keeps the monitor window in step with each connected device: it paints per-device save lamps,
 * fetches model names, connection lists and alarms, and shows or hides the pressure, revolution
 * and temperature axes as their check boxes change. Each axis toggle runs in the same order:
 * resize the plot, shift the axis groups, set visibility, redraw the X axis, then record the flags
 * in `TabSets`. Recording is a toggle. Starting it creates a timestamped Shift-JIS CSV, with
 * dialog-driven fallbacks when the folder can't be written. Stopping it writes out pending rows
 * and deletes files that stayed tiny. `TabSets` is shared under `LockClass._lock_TabSets`,
 * `NvcMonList` under `_lock_NvcMon` and `WholeData` under `_lock_WholeData`; where two are nested,
 * `_lock_NvcMon` is taken before `_lock_TabSets`.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using Microsoft.Win32;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        #region 通信関係

        /// <summary>
        /// Lamp index is the position of the matching text box in `_textbox_save_serialno`, not the
        /// tab index. For a recording tab each call flips `_lamps_on_f` and redraws, so how fast
        /// the lamp blinks depends on how often this method is called. A non-recording tab gets the
        /// "nothing" brush when it can't communicate, otherwise the "off" brush.
        /// </summary>
        private void CareSaveLamps()
        {
            for (int index = 0; index < TabsetsCount(); index++)
            {
                // Restarts per tab so that it always equals the current text box's position in the
                // collection.
                int textcount = 0;

                foreach (TextBox saveserial in _textbox_save_serialno)
                {
                    if (GetTabsetsSerialNoL(index) == saveserial.Text)
                    {
                        if (GetTabsetsRecordF(index))
                        {
                            if (_lamps_on_f[textcount])
                            {
                                _lamps_on_f[textcount] = false;
                                LampOnOff(textcount, BRUSH_LAMP_OFF);
                            }
                            else
                            {
                                _lamps_on_f[textcount] = true;
                                LampOnOff(textcount, BRUSH_LAMP_ON);
                            }
                        }
                        else if (!GetTabsetsCanCommunicationF(index)) {
                            LampOnOff(textcount, BRUSH_LAMP_NOTHING);
                        } else LampOnOff(textcount, BRUSH_LAMP_OFF);
                    }
                    textcount++;
                }
            }
            // Second pass runs after all tabs and overrides them: any empty serial box gets the
            // "nothing" lamp, even if a tab with an empty serial matched it above.
            int l_count = 0;
            foreach (TextBox saveserial in _textbox_save_serialno)
            {
                
                if (saveserial.Text == "") LampOnOff(l_count, BRUSH_LAMP_NOTHING);
                l_count++;
            }
        }

        /// <summary>
        /// Redraws lamp `number` as a filled 17x17 circle and pins its box at y = 15 + number*20
        /// (lamp 2 sits at y 55). The new bitmap is assigned before the previous image is disposed,
        /// so the control never holds a disposed image.
        /// </summary>
        private void LampOnOff(int number, Brush color)
        {
            Bitmap canvas = new Bitmap(_PicBox_Save_lump[number].Width, _PicBox_Save_lump[number].Height);
            Graphics graphics = Graphics.FromImage(canvas);

            _PicBox_Save_lump[number].Location = new Point(3, 15+number*20);
            _PicBox_Save_lump[number].Size = new Size(19, 19);

            graphics.DrawRectangle(Pens.White, 0, 0, 17, 17);
            graphics.FillEllipse(color, 0, 0, 17, 17);
            graphics.Dispose();

            Image old = _PicBox_Save_lump[number].Image;
            _PicBox_Save_lump[number].Image = canvas;
            if (old != null) old.Dispose();
        }

        // モデル名取得
        private void GetModelName(NvcMonitor nvc1, int index)
        {
            int count = 0;
            string modelName = null;
            string serialNo = GetTabsetsSerialNoL(index);

            lock (LockClass._lock_TabSets)
            {
                if (!string.IsNullOrEmpty(TabSets[index].ModelNameL)) modelName = TabSets[index].ModelNameL;
            }
            while (string.IsNullOrEmpty(modelName))
            {
                // With a null monitor no request is sent, but the loop still polls `TabSets` for
                // the full six rounds.
                if (string.IsNullOrEmpty(modelName) && nvc1 != null)
                {
                    nvc1.GetModelName(serialNo);
                }
                // The lock is released between polls, so another thread can write the name while
                // this one sleeps.
                lock (LockClass._lock_TabSets)
                {
                    if (!string.IsNullOrEmpty(TabSets[index].ModelNameL)) modelName = TabSets[index].ModelNameL;
                }
                Thread.Sleep(10);
                if (count >= 5) return;
                count++;
            }
            
        }

        // システム構成要素の取得
        private void GetConection(NvcMonitor nvc1, int index)
        {
            int count = 0;

            lock(LockClass._lock_TabSets){
                while (TabSets[index].ConectionsL.Count == 0)
                {
                    if (TabSets[index].ConectionsL.Count == 0 && nvc1 != null)
                    {
                        nvc1.GetConnectedEquipment(GetTabsetsSerialNoL(index));
                    }
                    Thread.Sleep(10);
                    if (count >= 5)
                    {
                        break;
                    }
                    count++;
                }
            }
        }

        #endregion

        #region アラーム関係

        /// <summary>
        /// Reads the monitor count once, then locks per item. Index `i` in `NvcMonList` is treated
        /// as the same device as tab `i`, and null entries are skipped.
        /// </summary>
        private void CheckAlarm()
        {
            int max_count;
            lock (LockClass._lock_NvcMon)
            {
                max_count = NvcMonList.Count;
            }
            for (int index = 0; index < max_count; index++)
            {
                if (GetTabsetsCanCommunicationF(index))
                {
                    lock (LockClass._lock_NvcMon)
                    {
                        if (NvcMonList[index] != null) NvcMonList[index].GetAlarm();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike `CheckAlarm`, sleeps 10 ms after every index, communicating or not, so n monitors
        /// cost at least n*10 ms.
        /// </summary>
        void CheckMarkPress()
        {
            int max_count;
            lock (LockClass._lock_NvcMon)
            {
                max_count = NvcMonList.Count;
            }
            for (int index = 0; index < max_count; index++)
            {
                if (GetTabsetsCanCommunicationF(index))
                {
                    lock (LockClass._lock_NvcMon)
                    {
                        if (NvcMonList[index] != null) NvcMonList[index].GetMarkPress();
                    }
                }
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Only acts while auto-select is on: the mark-press box mirrors slot 5 of the active tab's
        /// `DisplayCheckBoxL`. With auto-select off the box keeps whatever the user set.
        /// </summary>
        private void CareMarkPress()
        {
            lock (LockClass._lock_TabSets)
            {
                if (checkBox1AutoSelect.Checked && TabSets[ActiveTabIndex].DisplayCheckBoxL[5])
                {
                    checkBoxMpress1.Checked = true;
                }
                else if (checkBox1AutoSelect.Checked)
                {
                    checkBoxMpress1.Checked = false;
                }
            }
        }

        /// <summary>
        /// With queued alarms or warnings, rebuilds the alarm form at (0,300) if it was disposed,
        /// then fills and shows it through the static `Alarm.AlarmInstance`. With none queued, it
        /// disposes the form.
        /// </summary>
        private void ProcessAlarm()
        {
            if (_alarm_and_warning.Count != 0)
            {
                if (_alarm_form.IsDisposed)
                {
                    _alarm_form = new Alarm(_alarm_and_warning);
                    _alarm_form.Location = new Point(0, 300);
                }
                Alarm.AlarmInstance.WriteCells(_alarm_and_warning);
                _alarm_form.Show();
                Alarm.AlarmInstance.ReDrawdataGridView();
            }
            else
            {
                if (!_alarm_form.IsDisposed) _alarm_form.Dispose();
            }

            // Polling divider: after a poll the counter is reset to 0 and then bumped to 1. With
            // `ALARM_FREQ` = 3 a poll runs on calls 1, 4, 7 and so on, that is once every
            // `ALARM_FREQ` calls.
            if (_alarm_freq == ALARM_FREQ)
            {
                CheckAlarm();
                _alarm_freq = 0;
            }
            _alarm_freq++;
        }

        #endregion 

        #region テキストボックス制御
        /// <summary>
        /// Refreshes the numeric text boxes only while the active tab can communicate; otherwise
        /// they keep their last values.
        /// </summary>
        private void CareDataTextBox()
        {
            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                SetForTextBox();
                ChangeTextBox(_for_textbox);
            }
        }

        /// <summary>
        /// Deep-copies the newest sample, so the text boxes work on a snapshot after
        /// `_lock_WholeData` is released. With no samples, only `Pressure` on the existing object
        /// is marked unconnected; its other fields stay as they were.
        /// </summary>
        private void SetForTextBox()
        {
            lock (LockClass._lock_WholeData)
            {
                if (_wholedata_count != 0)
                {
                    _for_textbox = WholeData[_wholedata_count - 1].DeepCopyMyData();
                }
                else _for_textbox.Pressure = NvcMonitor.UNCONECTED;
            }
        }

        #endregion 

        #region サブテキストボックス

        // データ数が少ないときの各コントロールの動作
        private void CareControlEnabledWholedataNum()
        {
            if (_wholedata_count < 2)
            {
                SetEnabledNoDataControl(false);
            }
            else
            {
                SetEnabledNoDataControl(true);
                CareControlEnabled();
            }
        }

        // AutoScale，checkboxRange
        private void CareControlEnabled()
        {
            if (GetTabsetsAutoScaleF(ActiveTabIndex) && checkBoxRange.Checked)
            {
                textBox17XScaleS.Enabled = false;
                textBox16XScaleM.Enabled = false;
                textBox15XScaleH.Enabled = false;
                textBox14XScaleD.Enabled = false;
            }
            if (checkBox1AutoSelect.Checked)
            {
                foreach (var dc in DisplayCheckBox1)
                {
                    dc.Enabled = false;
                }
            }
        }

        #endregion 

        /// <summary>
        /// For each communicating tab, fetches the connection list when it is empty and the model
        /// name when it is null. An empty-string name does not trigger a fetch here. Each need is
        /// sampled under `_lock_TabSets` and then acted on after the lock is released.
        /// </summary>
        private void GetSysyemInfo()
        {
            int max_count;
            lock(LockClass._lock_TabSets){
                max_count = TabSets.Count;
            }
            for (int index = 0; index < max_count; index++) {
                if (GetTabsetsCanCommunicationF(index)) {

                    // システム構成要素の取得
                    bool need = false;
                    lock(LockClass._lock_TabSets){
                        if (TabSets[index].ConectionsL.Count() == 0)
                        {
                            need = true;
                        }
                    }
                    if (need)
                    {
                        // `_lock_NvcMon` is held while `GetConection` takes `_lock_TabSets`, so
                        // this path nests the locks in that order.
                        lock (LockClass._lock_NvcMon)
                        {
                            GetConection(NvcMonList[index], index);
                        }                            
                    }


                    bool need_ = false;
                    lock(LockClass._lock_TabSets){
                        if(TabSets[index].ModelNameL == null){
                            need_ = true;
                        }
                    }
                    if (need_)
                    {
                        lock (LockClass._lock_NvcMon)
                        {
                            GetModelName(NvcMonList[index], index);
                        }                        
                    }
                }
            }
        }

        // マーカーのスクロール
        private void CareMarkerAtScrol()
        {
            if (_e_MouseMove != null && (_e_MouseMove.Button & MouseButtons.Left) == MouseButtons.Left && MeasureBarF)
            {
                int next = pictureBox13Marker.Left + _e_MouseMove.X - _marker_mouse_d.X;
                if (next >= pictureBox8UIGraph.Left - pictureBox13Marker.Width / 2 && !(next > pictureBox8UIGraph.Left + pictureBox8UIGraph.Width - pictureBox13Marker.Width / 2))
                {
                    pictureBox13Marker.Left += _e_MouseMove.X - _marker_mouse_d.X;
                    pictureBox14Bar.Left += _e_MouseMove.X - _marker_mouse_d.X;
                }
                AllData x = GetValueFromCoordinate();
                SetValueToTextBox(x);
            }
        }
        #region ユーザーアクションイベント

        /// <summary>
        /// Shared handler for the axis check boxes. An open measure bar is closed first, and
        /// `_under_change_f` stays set for the whole update. Boxes other than pressure, revolution
        /// and temperature skip straight to storing the axis order and releasing the axis picture
        /// boxes.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e) {
            if(MeasureBarF)pictureBox13Marker_MouseUp_substace();
            _under_change_f = true;
            var chkb = sender as CheckBox;
            if (chkb == checkBoxPress1) { 
                PressAxCare();
            }
            else if (chkb == checkBoxRev1) { 
                RevAxCare();
            }
            else if (chkb == checkBoxVaperT1 || 
                chkb == checkBoxBathT1 ||
                chkb == checkBoxCoolerT1) { 
                TempAxCare(chkb);
            }
            lock(LockClass._lock_TabSets){
                TabSets[ActiveTabIndex].SetAxisTurnL();
            }
            ReleaseAxPictureBox();
            _under_change_f = false;
        }

        /// <summary>
        /// Unchecking pressure also clears the mark flag and the mark-press box, so mark display is
        /// turned off together with the pressure axis.
        /// </summary>
        private void PressAxCare()
        {
            if (checkBoxPress1.Checked)
            {
                ResizePictureBox8Axis(true);
                SetAxisPositionAtAppear(pictureBox10PressAx);
                AxVisibleChange(_visible_change_set_p, true);
                AddColection(_visible_change_set_p);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[(int)CHECKBOX.Press1] = true;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Press] = true;
                }
            }
            else {
                ResizePictureBox8Axis(false);
                SetAxisPositionAtDisppeare(pictureBox10PressAx);
                AxVisibleChange(_visible_change_set_p, false);
                RemoveColection(_visible_change_set_p);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[(int)CHECKBOX.Press1] = false;
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[(int)CHECKBOX.Mark] = false;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Press] = false;
                }
                checkBoxMpress1.Checked = false;
            }
        }

        /// <summary>
        /// `_visible_change_axis` lists the axis groups currently shown; Remove takes out the first
        /// entry that is the same list reference.
        /// </summary>
        private void AddColection(List<Control> ax_change_set) {
            _visible_change_axis.Add(ax_change_set);
        }

        private void RemoveColection(List<Control> ax_change_set) {
            _visible_change_axis.Remove(ax_change_set);
        }

        /// <summary>
        /// Entries at the two `ColorRld_Text` positions are hidden in both directions; the rest
        /// follow `it_checked`. This relies on every group keeping the same element order.
        /// </summary>
        private void AxVisibleChange(List<Control> axcon, bool it_checked)
        {
            int index = 0;
            foreach (Control ax in axcon)
            {
                if (index == (int)GRAPH_INDEX.ColorRld_Text || index == (int)GRAPH_INDEX.ColorRld_Text_ ) ax.Visible = false;
                else ax.Visible = it_checked;
                index++;
            }
            ChangeVisibleFlag(axcon, it_checked);
        }

        #region 描画関係

        /// <summary>
        /// Identifies the axis by the group's first control, so element 0 of each group must be its
        /// axis picture box; the position methods below rely on the same rule.
        /// </summary>
        private void ChangeVisibleFlag(List<Control> axcon, bool it_checked) { 
            if(axcon[0] == pictureBox10PressAx){
                lock(LockClass._lock_TabSets){
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Press] = it_checked;
                }
            }
            if(axcon[0] == pictureBox11TempAx){
                lock(LockClass._lock_TabSets){
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Temp] = it_checked;
                }
            }
            if(axcon[0] == pictureBox9RevAx){
                lock(LockClass._lock_TabSets){
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Rev] = it_checked;
                }
            }
        }

        /// <summary>
        /// Groups to the right of the removed axis slide left by `AXIS_Y_WIDTH` to close the gap.
        /// The removed group is then offset by 2*AXIS_Y_WIDTH - X, which parks its axis at x =
        /// 2*AXIS_Y_WIDTH with the rest of the group keeping their relative offsets. Example: width
        /// 50 with the axis at 0 moves everything +100.
        /// </summary>
        private void SetAxisPositionAtDisppeare(PictureBox pbox) {
            List<List<Control>> axis_sets = new List<List<Control>>() { _visible_change_set_t, _visible_change_set_p, _visible_change_set_r };
            foreach (var axis_set in axis_sets)
            {
                if (axis_set[0] != pbox && pbox.Location.X < axis_set[0].Location.X) { 
                    foreach (var item in axis_set)
                    {
                        item.Location = new Point(item.Location.X - AXIS_Y_WIDTH, item.Location.Y);
                    }
                }
            }
            foreach (var axis_set in axis_sets)
            {
                if (axis_set[0] == pbox)
                {
                    int x_coordinate = AXIS_Y_WIDTH * 2 - pbox.Location.X;
                    foreach (var item in axis_set)
                    {
                        item.Location = new Point(item.Location.X + x_coordinate, item.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Groups left of the appearing axis shift right by `AXIS_Y_WIDTH`. The appearing group is
        /// then moved by minus its axis X, so the axis lands at x = 0, the leftmost slot. Example:
        /// an axis parked at 100 moves its whole group by -100.
        /// </summary>
        private void SetAxisPositionAtAppear(PictureBox pbox) {
            List<List<Control>> axis_sets = new List<List<Control>>() { _visible_change_set_t, _visible_change_set_p, _visible_change_set_r };
            foreach (var axis_set in axis_sets)
            {
                if (axis_set[0] != pbox && axis_set[0].Location.X <  pbox.Location.X)
                {
                    foreach (var item in axis_set)
                    {
                        item.Location = new Point(item.Location.X + AXIS_Y_WIDTH, item.Location.Y);
                    }
                }
            }
            foreach (var axis_set in axis_sets)
            {
                if (axis_set[0] == pbox)
                {
                    // The axis X is read once before the loop, because the loop moves the axis
                    // itself.
                    int x_sa = pbox.Location.X;
                    foreach (var item in axis_set)
                    {
                        item.Location = new Point(item.Location.X - x_sa, item.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as the pressure axis, but it has no dependent check box to clear.
        /// </summary>
        private void RevAxCare()
        {
            if (checkBoxRev1.Checked)
            {
                ResizePictureBox8Axis(true);
                SetAxisPositionAtAppear(pictureBox9RevAx);
                AxVisibleChange(_visible_change_set_r, true);
                AddColection(_visible_change_set_r);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[(int)CHECKBOX.Revolution] = true;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Rev] = true;
                }
            }
            else
            {
                ResizePictureBox8Axis(false);
                SetAxisPositionAtDisppeare(pictureBox9RevAx);
                AxVisibleChange(_visible_change_set_r, false);
                RemoveColection(_visible_change_set_r);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[(int)CHECKBOX.Revolution] = false;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Rev] = false;
                }
            }     
        }

        /// <summary>
        /// The three temperature boxes share one axis. The axis appears only on the 0→1 transition,
        /// using `_old_checked_num` as the previous count, and disappears when the count reaches 0.
        /// Otherwise only the changed box's flag is stored. Example: check vapour (axis shown),
        /// check bath (flag only), uncheck vapour (2→1, flag only), uncheck bath (axis hidden).
        /// </summary>
        private void TempAxCare(CheckBox chk) {
            if (CountCheckedTCheckbox() == 1 && _old_checked_num == 0)
            {
                ResizePictureBox8Axis(true);
                SetAxisPositionAtAppear(pictureBox11TempAx);
                AxVisibleChange(_visible_change_set_t, true);
                AddColection(_visible_change_set_t);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[GetCheckNumberForNum(chk)] = true;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Temp] = true;
                }
            }
            else if (CountCheckedTCheckbox() == 0)
            {
                ResizePictureBox8Axis(false);
                SetAxisPositionAtDisppeare(pictureBox11TempAx);
                AxVisibleChange(_visible_change_set_t, false);
                RemoveColection(_visible_change_set_t);
                RenewXAxis();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[GetCheckNumberForNum(chk)] = false;
                    TabSets[ActiveTabIndex].AxisDisplayL[(int)AXIS_FLAG.Temp] = false;
                }
            }
            else {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[GetCheckNumberForNum(chk)] = chk.Checked;
                }

            }
            // Must run last, so the next call compares against the count after this change.
            _old_checked_num = CountCheckedTCheckbox();
        }

        /// <summary>
        /// Maps each temperature box to its `DisplayCheckBoxL` slot (vapour 1, bath 2, cooler 3);
        /// any other box yields 0.
        /// </summary>
        private int GetCheckNumberForNum(CheckBox chk) {
            int rtn = 0;
            if (chk == checkBoxBathT1) rtn = 2;
            if (chk == checkBoxVaperT1) rtn = 1;
            if (chk == checkBoxCoolerT1) rtn = 3;
            return rtn;
        }

        /// <summary>
        /// Showing an axis moves the plot and X-axis boxes right by 50 and narrows them by 50, so
        /// their right edges stay put; hiding reverses this. Example: plot at x 150 with width 600
        /// becomes x 200 with width 550, still ending at 750.
        /// </summary>
        private void ResizePictureBox8Axis(bool it_checked) {
            int posNeg = 0;
            if (!it_checked) posNeg = -1;
            else posNeg = 1;
            pictureBox8UIGraph.Location = new Point(pictureBox8UIGraph.Location.X + (posNeg * 50), pictureBox8UIGraph.Location.Y);
            pictureBox8UIGraph.Size = new Size(pictureBox8UIGraph.Size.Width - (posNeg * 50), pictureBox8UIGraph.Size.Height);
            pictureBox12XAx.Location = new Point(pictureBox12XAx.Location.X + (posNeg * 50), pictureBox12XAx.Location.Y);
            pictureBox12XAx.Size = new Size(pictureBox12XAx.Size.Width - (posNeg * 50), pictureBox12XAx.Size.Height);
            ReWriteP8Box();
        }

        private int CountCheckedTCheckbox() {
            int rtn = 0;
            if (checkBoxVaperT1.Checked) rtn++;
            if (checkBoxCoolerT1.Checked) rtn++;
            if (checkBoxBathT1.Checked) rtn++;
            return rtn;
        }

        private void RenewXAxis() {

            // A zero-width plot is clamped to 1 because `Bitmap` throws on a zero dimension.
            int sa = pictureBox8UIGraph.Width;
            if (sa == 0) sa = 1;
            pictureBox12XAx.Size = new Size(sa, 50);
            pictureBox12XAx.Image = new Bitmap(pictureBox12XAx.Width, pictureBox12XAx.Height);
            Graphics g1;
            g1 = Graphics.FromImage(pictureBox12XAx.Image);
            pictureBox12XAx.BackColor = BACK_COLOR;
            XAxisWrite(pictureBox12XAx, pictureBox12XAx.Image, g1);
            pictureBox12XAx.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            g1.Dispose();

            XAxLabelLocation();
        }

        #endregion
        #region 自動選択関係

        private void checkBox1AutoSelect_CheckedChanged(object sender, EventArgs e)
        {
            checkBox1AutoSelect_CheckedChanged_Substance();
        }

        /// <summary>
        /// Turning auto-select on checks exactly the series that have usable data, locks the boxes
        /// and saves their states to the tab. Box i takes entry i of a six-entry list, so
        /// `DisplayCheckBox1` must not hold more than six boxes. Turning it off only clears the
        /// flag and re-enables the boxes; their checked states stay as they are.
        /// </summary>
        private void checkBox1AutoSelect_CheckedChanged_Substance()
        {
            if (checkBox1AutoSelect.Checked)
            {
                int index = 0;
                List<bool> SetCheckbox = new List<bool>();
                SetCheckbox = SetCheckBoxCheckNeed();
                foreach (var cbox1i in DisplayCheckBox1)
                {
                    // Changing `Checked` raises `CheckedChanged` for every box whose state
                    // actually flips, so axis updates run from inside this loop.
                    cbox1i.Checked = SetCheckbox[index];
                    cbox1i.Enabled = false;
                    index++;
                }
                SaveCheckboxChecked();
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].SettingCheckBoxL[(int)SETTING_FLAG.AutoSelect] = true;
                }
            }
            else
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].SettingCheckBoxL[(int)SETTING_FLAG.AutoSelect] = false;
                }
                foreach (var cbox1i in DisplayCheckBox1)
                {
                    cbox1i.Enabled = true;
                }
            }
        }

        /// <summary>
        /// A series counts as present only if two consecutive samples are both not `UNCONECTED`;
        /// `valid` holds whether the previous sample was usable. Example: pressure U,5,U,6 stays
        /// false, while 5,6 sets it true, and once set it never resets. An empty `WholeData`
        /// returns all false.
        /// </summary>
        private List<bool> SetCheckBoxCheckNeed()
        {
            List<bool> valid = new List<bool> { false, false, false, false, false, false };
            List<bool> newer = new List<bool> { false, false, false, false, false, false };
            lock (LockClass._lock_WholeData)
            {
                if (WholeData.Any())
                {
                    foreach (AllData item in WholeData)
                    {
                        if (item.Pressure != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.Press1])
                            {
                                newer[(int)CHECKBOX.Press1] = true;
                            }
                            valid[(int)CHECKBOX.Press1] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.Press1] = false;
                        }

                        if (item.VaperT != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.VaporT])
                            {
                                newer[(int)CHECKBOX.VaporT] = true;
                            }
                            valid[(int)CHECKBOX.VaporT] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.VaporT] = false;
                        }

                        if (item.BathT != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.BathT])
                            {
                                newer[(int)CHECKBOX.BathT] = true;
                            }
                            valid[(int)CHECKBOX.BathT] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.BathT] = false;
                        }

                        if (item.CoolerT != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.CoolerT])
                            {
                                newer[(int)CHECKBOX.CoolerT] = true;
                            }
                            valid[(int)CHECKBOX.CoolerT] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.CoolerT] = false;
                        }

                        if (item.Revolution != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.Revolution])
                            {
                                newer[(int)CHECKBOX.Revolution] = true;
                            }
                            valid[(int)CHECKBOX.Revolution] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.Revolution] = false;
                        }

                        if (item.MarkPress != NvcMonitor.UNCONECTED)
                        {
                            if (valid[(int)CHECKBOX.Mark])
                            {
                                newer[(int)CHECKBOX.Mark] = true;
                            }
                            valid[(int)CHECKBOX.Mark] = true;
                        }
                        else
                        {
                            valid[(int)CHECKBOX.Mark] = false;
                        }
                    }
                }
            }
            return newer;
        }

        /// <summary>
        /// Copies each box's state into `DisplayCheckBoxL` by position, taking the lock once per
        /// box.
        /// </summary>
        private void SaveCheckboxChecked()
        {
            int index = 0;
            foreach (var dc in DisplayCheckBox1)
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].DisplayCheckBoxL[index] = dc.Checked;
                }
                index++;
            }
        }

        #endregion

        private void checkBox2Slave_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox2Slave.Checked)
            {
                CHeckedSlave();
            }
            else
            {
                UnCheckedSlave();
            }
        }

        /// <summary>
        /// Entering slave mode locks the start button, then toggles recording to match the
        /// controller's latest mode. A stopped controller with recording on gets recording stopped;
        /// a running controller with recording off gets it started. Afterwards recording is on
        /// exactly when the mode isn't Stop.
        /// </summary>
        private void CHeckedSlave()
        {
            lock (LockClass._lock_TabSets)
            {
                TabSets[ActiveTabIndex].SettingCheckBoxL[(int)SETTING_FLAG.Slave] = true;
                TabSets[ActiveTabIndex].ButtonStartEnabledL = false;
            }
            buttonStart1.Enabled = false;
            // Before the first sample the controller counts as stopped; recording follows its run later.
            int mode = (int)enumOpeMode.Stop;
            lock (LockClass._lock_WholeData)
            {
                if (_wholedata_count > 0) mode = WholeData[_wholedata_count - 1].Mode;
            }
            if (mode == (int)enumOpeMode.Stop)
            {
                if (GetTabsetsRecordF(ActiveTabIndex))
                {
                    button1Start_Click_Substance();
                }
                else { }
            }
            else
            {
                if (GetTabsetsRecordF(ActiveTabIndex))
                {

                }
                else
                {
                    button1Start_Click_Substance();
                }
            }
        }

        /// <summary>
        /// Leaving slave mode re-enables the start button only if the tab can communicate;
        /// otherwise it stays disabled until something else enables it.
        /// </summary>
        private void UnCheckedSlave()
        {
            lock(LockClass._lock_TabSets){
                TabSets[ActiveTabIndex].SettingCheckBoxL[(int)SETTING_FLAG.Slave] = false;
            }
            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                buttonStart1.Enabled = true;
                lock (LockClass._lock_TabSets)
                {
                    TabSets[ActiveTabIndex].ButtonStartEnabledL = true;
                }
            }
        }

        private void checkBoxHoming_CheckedChanged(object sender, EventArgs e)
        {
            ReleaseAxPictureBox();
        }

        /// <summary>
        /// With auto-scale on and range checked, the auto-scale routine runs twice, each time
        /// spinning until `_under_Autoscale_button` clears. Unchecking range re-enables the four
        /// X-scale boxes that `CareControlEnabled` disables.
        /// </summary>
        private void checkBoxRange_CheckedChanged(object sender, EventArgs e)
        {
            ReleaseAxPictureBox();
            if (GetTabsetsAutoScaleF(ActiveTabIndex) && checkBoxRange.Checked)
            {
                button2AutoScale_Click_Substance();
                while (_under_Autoscale_button) { }
                button2AutoScale_Click_Substance();
                while (_under_Autoscale_button) { }
            }
            else if (!checkBoxRange.Checked)
            {
                textBox14XScaleD.Enabled = true; textBox14XScaleD.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox15XScaleH.Enabled = true; textBox15XScaleH.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox16XScaleM.Enabled = true; textBox16XScaleM.BackColor = ENABLE_TEXTBOX_COLOR;
                textBox17XScaleS.Enabled = true; textBox17XScaleS.BackColor = ENABLE_TEXTBOX_COLOR;
            }
        }

        /// <summary>
        /// Stretches the button's background image over its client area; `DrawImage` throws on a
        /// null image, so every button using this handler needs one.
        /// </summary>
        private void AllGraphButton_Paint(object sender, PaintEventArgs e)
        {
            Button btn_new = (Button)sender;
            e.Graphics.DrawImage(btn_new.BackgroundImage, btn_new.ClientRectangle);
        }

        #region スタートボタン関係

        private void button1Start_Click(object sender, EventArgs e)
        {
            button1Start_Click_Substance();
        }//button1

        /// <summary>
        /// The record flag is flipped first and the branch reads the new value, so "start" work
        /// runs when the flag has just become true. Nothing happens when `GetTabsetsCommunicatoinF`
        /// is false.
        /// </summary>
        public void button1Start_Click_Substance() { //バックグラウンドから呼び出すようの処理
            if (GetTabsetsCommunicatoinF(ActiveTabIndex))
            {
                SetRecordF();
                if (GetTabsetsRecordF(ActiveTabIndex))
                {
                    CareDisposalAtRecordStart();
                }
                else {
                    CareDisposalAtRecordStop();
                }
                ButtonTextCheng(buttonStart1, "保存開始", "保存停止");
            }
        }

        private void SetRecordF() {
            if (!GetTabsetsRecordF(ActiveTabIndex))
            {
                SetTabsetsRecordF(ActiveTabIndex,true);
            }
            else
            {
                SetTabsetsRecordF(ActiveTabIndex,false);
            }
        }

        /// <summary>
        /// The file is created before the lists are cleared. `_save_start_sec` keeps only the
        /// seconds field of the current time (0–59). Clearing `ConectionsL` makes `GetSysyemInfo`
        /// fetch the connection list again on its next pass.
        /// </summary>
        private void CareDisposalAtRecordStart()//保存開始
        {
            MakeUserDataFile(ActiveTabIndex);

            _save_start_sec = DateTime.Now.Second;
            
            lock (LockClass._lock_TabSets)
            {
                TabSets[ActiveTabIndex].FailWriteDatasSL.Clear();
                TabSets[ActiveTabIndex].ConectionsL.Clear();
            }
            
        }

        /// <summary>
        /// Pending rows in `FailWriteDatasSL` are written first, so the size check sees them. A
        /// file of 500 bytes or less is then deleted: a 300-byte file is removed, a 501-byte file
        /// kept.
        /// </summary>
        private void CareDisposalAtRecordStop()//保存終了
        {
            lock (LockClass._lock_TabSets)
            {
                if (TabSets[ActiveTabIndex].FailWriteDatasSL.Count != 0) WriteDataUserFile(ActiveTabIndex);

                FileInfo userfile = new FileInfo(TabSets[ActiveTabIndex].UserDataFileFllPathL);
                if (userfile.Length <= 500)//ファイルの容量*BYT
                {
                    File.Delete(TabSets[ActiveTabIndex].UserDataFileFllPathL);
                }
            }
        }

        /// <summary>
        /// Same toggle for any tab index, but it clears the lists before creating the file. Its
        /// stop branch only writes pending rows and never deletes small files. The button caption
        /// changes only when `index` is the active tab.
        /// </summary>
        public void ClickButton1StartBackYerd(int index) { //バックグラウンドから呼び出すようの処理

            if (GetTabsetsCommunicatoinF(index))
            {

                if (!GetTabsetsRecordF(index))SetTabsetsRecordF(index, true);
                else SetTabsetsRecordF(index, false);

                if (GetTabsetsRecordF(index))
                {
                    _save_start_sec = DateTime.Now.Second;

                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[index].FailWriteDatasSL.Clear();
                        TabSets[index].ConectionsL.Clear();
                    }

                    MakeUserDataFile(index);
                }
                else
                {
                    lock (LockClass._lock_TabSets)
                    {
                        if (TabSets[index].FailWriteDatasSL.Count != 0) WriteDataUserFile(index);
                    }
                    
                }
                if (index == ActiveTabIndex) ButtonTextCheng(buttonStart1, "保存開始", "保存停止");
            }
        }
        #endregion

        /// <summary>
        /// Builds the name from the cleaned serial, an underscore, a yyMMddHHmmss stamp and ".csv"
        /// under `PathName.UserData`. Two starts in the same second for one serial give the same
        /// name; append mode then reopens that file instead of failing.
        /// </summary>
        private void MakeUserDataFile(int index)
        {   
            string fileserial = RemoveDot(GetTabsetsSerialNoL(index));
            fileserial = RemoveCsv(fileserial);
            string fpath = PathName.UserData + fileserial + "_{0}.csv";
            string dtnow = DateTime.Now.ToString("yyMMddHHmmss");
            try
            {
                lock (LockClass._lock_TabSets)
                {
                    // The path is stored before opening, so when the open throws,
                    // `SelectedFailFolder` reuses this file name in the new folder.
                    TabSets[index].UserDataFileFllPathL = string.Format(fpath, dtnow);
                    // The empty `using` only creates (or opens for append) and closes the file;
                    // nothing is written here.
                    using (StreamWriter sw = new StreamWriter(TabSets[index].UserDataFileFllPathL, true, Encoding.GetEncoding("shift_jis"))) { }
                }
            }
            catch
            {
                SelectedFailFolder(index, fileserial, dtnow);
            }
            lock (LockClass._lock_TabSets)
            {
                // Reset on every new file, including the fallback paths, because the catch returns
                // here.
                TabSets[index].ModelNameLWritedUserFile = false;
            }
        }

        /// <summary>
        /// "Yes" lets the user choose a folder and retries with the same file name. A second
        /// failure asks again: "Yes" retries once more, while "No" or a third failure switches to
        /// the default folder. "No" on the first prompt goes straight to the default folder, and No
        /// is the default button.
        /// </summary>
        private void SelectedFailFolder(int index, string fileserial, string dtnow) { 
                DialogResult net_result = MessageBox.Show("ファイルが作れません。\r\nフォルダを変更して下さい。" ,"Error",MessageBoxButtons.YesNo, MessageBoxIcon.Error,MessageBoxDefaultButton.Button2);
                if(net_result == DialogResult.Yes){
                    保存先の指定ToolStripMenuItem_Click_substanse();
                    string filename;
                    lock (LockClass._lock_TabSets)
                    {
                        filename = Path.GetFileName(TabSets[index].UserDataFileFllPathL);
                        TabSets[index].UserDataFileFllPathL = PathName.UserData + filename;
                    }
                    try
                    {

                        using (StreamWriter sw = new StreamWriter(PathName.UserData + filename, true, Encoding.GetEncoding("shift_jis"))) { }
                    }
                    catch
                    {
                        try
                        {
                            DialogResult file_result = MessageBox.Show("ファイルが作れません。\r\nフォルダを変更して下さい。", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button2);
                            if (file_result == DialogResult.Yes)
                            {
                                保存先の指定ToolStripMenuItem_Click_substanse();
                                lock (LockClass._lock_TabSets)
                                {
                                    filename = Path.GetFileName(TabSets[index].UserDataFileFllPathL);
                                    TabSets[index].UserDataFileFllPathL = PathName.UserData + filename;
                                }
                                using (StreamWriter sw = new StreamWriter(PathName.UserData + filename, true, Encoding.GetEncoding("shift_jis"))) { }
                            }
                            else
                            {// n回フォルダが作れなかったら
                                PowerSelectDefoltFolder(index, fileserial, dtnow);
                            }
                        }
                        catch
                        {// n回フォルダが作れなかったら
                            PowerSelectDefoltFolder(index, fileserial, dtnow);
                        }
                    }
                }
                if(net_result == DialogResult.No){
                    PowerSelectDefoltFolder(index,fileserial,dtnow);                
                }
        }

        /// <summary>
        /// Resets `PathName.UserData` for all later files, not just this tab. It rebuilds the name
        /// from the serial and the original timestamp, creates the file, then tells the user where
        /// saving now goes.
        /// </summary>
        private void PowerSelectDefoltFolder(int index, string fileserial, string dtnow){
            PathName.UserData = PathName.Folder("UserData");
            string fpath = PathName.UserData + fileserial + "_{0}.csv";
            StreamWriter sw_;
            lock(LockClass._lock_TabSets){
                TabSets[index].UserDataFileFllPathL = string.Format(fpath, dtnow);
                sw_ = new StreamWriter(TabSets[index].UserDataFileFllPathL, true, Encoding.GetEncoding("shift_jis"));
            }
            sw_.Close();
            MessageBox.Show("保存先を c:/NVC3000/UserData\r\nに変更しました。", "Information",MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        #region 通信ボタン関係

        /// <summary>
        /// Spins until `_under_button16Com` clears before running the communication toggle.
        /// </summary>
        private void button16Com_Click(object sender, EventArgs e)
        {
            while (_under_button16Com) { }
            button16Com_Click_Substance();
        }

        #endregion

        #endregion
    }
}
