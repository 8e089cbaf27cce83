/*
 * Supports the graph form with five jobs: fitting the time axis to five round tick steps, mapping
 * pixels to values and times, cutting a time window out of the stored data, and dragging the
 * measuring marker and the Y axis boxes. The marker's MouseDown, MouseMove and MouseUp share
 * MeasureBarF and _marker_mouse_d. The axis drag also uses _marker_mouse_d, with _axis_picturebox
 * and _visible_change_axis, which SetAxisList fills on MouseDown and the SetAx*Position methods
 * use on MouseUp. The remaining handlers open the line pen dialog for each channel and select the
 * revolution axis for manual scaling.
 */
using JALVORIO.NVC_3000.MONITOR;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR.Properties;
using System.Linq;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {


        /// <summary>
        ///  μ秒刻みの時間を適当に丸めの時間に変換するメソッド
        /// </summary>
        /// <param name="ead">ExtentionAllData</param>
        /// <returns>Extention</returns>
        private ExtensionAllData RoundSpan(ExtensionAllData ead)
        {
            // The current range is split into five ticks and one tick is rounded to a round step
            // chosen by size. The end of the method then stretches the range to five of those
            // steps.
            TimeSpan ts = DivisionTimeSpan(ead.ExEndX - ead.ExStartX, 5);
            // Under 10 s the tick becomes its whole-second part plus one: 3.4 s and 3.0 s both
            // become 4 s, and 9.5 s becomes 10 s.
            if (ts < new TimeSpan(0, 0, 0, 10))
            {
                ts = new TimeSpan(0, 0, 0, ts.Seconds + 1);
            }
            else if (ts < new TimeSpan(0, 0, 2, 00))
            {
                // For ticks of 10 s to 2 min, this first loop finds the smallest multiple of 6 s
                // (0 to 120) that is not below the tick: 13 s gives 18, 41 s gives 42.
                int moji = 0;
                for (int i = 0; i < 21; i++)
                {
                    if (ts.TotalSeconds <= i * 6)
                    {
                        moji = i * 6;
                        break;
                    }
                }
                // This loop finds the smallest multiple of 10 s that is not below the tick and
                // keeps it only if it is smaller than the multiple of 6. For 13 s it finds 20 >
                // 18, so 18 stays; for 25 s, 30 and 30 tie, so 30 stays.
                for (int i = 0; i < 13; i++)
                {
                    if (ts.TotalSeconds <= i * 10)
                    {
                        if (ts.TotalSeconds <= i * 10)
                        {
                            if ((i * 10) < moji) moji = i * 10;
                            break;
                        }
                    }
                }
                // Splits the chosen seconds into minutes and seconds: 90 becomes 1 min 30 s.
                ts = new TimeSpan(0, 0, (moji / 60), moji - ((+moji / 60) * 60));
            }
            else if (ts < new TimeSpan(0, 0, 5, 00))
            {
                // For 2 to 5 minutes the same pick is made from multiples of 12 s (108 to 300) and
                // 10 s (110 to 300). For 125 s that gives 132 against 130, so the tick becomes 2
                // min 10 s.
                int moji = 0;
                for (int i = 9; i < 26; i++)
                {
                    if (ts.TotalSeconds <= i * 12)
                    {
                        moji = i * 12;
                        break;
                    }
                }
                for (int i = 11; i < 31; i++)
                {
                    if (ts.TotalSeconds <= i * 10)
                    {
                        if (ts.TotalSeconds <= i * 10)
                        {
                            if ((i * 10) < moji) moji = i * 10;
                            break;
                        }
                    }
                }
                ts = new TimeSpan(0, 0, (moji / 60), moji - ((+moji / 60) * 60));
            }
            else if (ts < new TimeSpan(0, 0, 10, 00) && ts.Seconds < 30)
            {
                // Under 10 minutes the tick rounds up to the next half minute: 7 min 10 s becomes
                // 7 min 30 s.
                ts = new TimeSpan(0, 0, ts.Minutes, 30);
            }
            else if (ts < new TimeSpan(0, 0, 10, 00) && ts.Seconds >= 30)
            {
                // A tick of 7 min 40 s becomes 8 min.
                ts = new TimeSpan(0, 0, ts.Minutes + 1, 0);
            }

            else if (ts < new TimeSpan(0, 0, 12, 00))
            {
                // From 10 to 48 minutes the tick is lifted to the next of the fixed steps 12, 15,
                // 20, 24, 30, 36, 45 and 48 minutes.
                ts = new TimeSpan(0, 0, 12, 0);
            }
            else if (ts < new TimeSpan(0, 0, 15, 00))
            {
                ts = new TimeSpan(0, 0, 15, 0);
            }
            else if (ts < new TimeSpan(0, 0, 20, 00))
            {
                ts = new TimeSpan(0, 0, 20, 0);
            }
            else if (ts < new TimeSpan(0, 0, 24, 00))
            {
                ts = new TimeSpan(0, 0, 24, 0);
            }
            else if (ts < new TimeSpan(0, 0, 30, 00))
            {
                ts = new TimeSpan(0, 0, 30, 0);
            }
            else if (ts < new TimeSpan(0, 0, 36, 00))
            {
                ts = new TimeSpan(0, 0, 36, 0);
            }
            else if (ts < new TimeSpan(0, 0, 45, 00))
            {
                ts = new TimeSpan(0, 0, 45, 0);
            }
            else if (ts < new TimeSpan(0, 0, 48, 00))
            {
                ts = new TimeSpan(0, 0, 48, 0);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && !(ts.Minutes > 10))
            {
                // Under 10 hours the minutes round up to the next ten within the same hour: 2 h 05
                // min becomes 2 h 10 min. A tick of 49 min has Hours 0, so it becomes 0 h 50 min.
                ts = new TimeSpan(0, ts.Hours, 10, 00);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && !(ts.Minutes > 20))
            {
                ts = new TimeSpan(0, ts.Hours, 20, 00);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && !(ts.Minutes > 30))
            {
                ts = new TimeSpan(0, ts.Hours, 30, 00);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && !(ts.Minutes > 40))
            {
                ts = new TimeSpan(0, ts.Hours, 40, 00);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && !(ts.Minutes > 50))
            {
                ts = new TimeSpan(0, ts.Hours, 50, 00);
            }
            else if (ts < new TimeSpan(0, 10, 0, 0) && ts.Minutes > 50)
            {
                // Minutes above 50 carry into the next hour: 3 h 55 min becomes 4 h.
                ts = new TimeSpan(0, ts.Hours + 1, 0, 00);
            }
            else if (ts < new TimeSpan(1, 0, 0, 0))
            {
                // From 10 hours up to a day the tick becomes the next whole hour above its hour
                // count.
                ts = new TimeSpan(0, ts.Hours + 1, 0, 00);
            }
            else if (ts < new TimeSpan(10, 0, 0, 0))
            {
                // From one to ten days only days and hours are kept and smaller parts are dropped.
                // A tick of ten days or more keeps its value unchanged.
                ts = new TimeSpan(ts.Days, ts.Hours, 0, 00);
            }
            // Centres the old range inside five rounded ticks. Example: a 63 s range gives a 12.6
            // s tick, which rounds to 18 s, so the new range is 90 s and starts 13.5 s earlier.
            TimeSpan lab_span = ead.ExEndX - ead.ExStartX;
            TimeSpan out_span = DivisionTimeSpan(MultiplyTimeSpan(ts, 5) - lab_span, 2);
            ead.ExStartX = ead.ExStartX - out_span;
            ead.ExEndX = ead.ExStartX + MultiplyTimeSpan(ts, 5);
            return ead;
        }
        /// <summary>
        /// 座標から値を返すメソッド
        /// </summary>
        /// <param name="coordinates">座標</param>
        /// <param name="start">目盛の最小値</param>
        /// <param name="end">目盛の最大値</param>
        /// <returns>値</returns>
        private float CalcYAxisFromPoint(int coordinates, float start, float end)
        {
            // Maps linearly with pixel 0 at the top: a Height of 200, start 0, end 100 and
            // coordinate 50 give (1 - 0.25) * 100 = 75.
            float span = end - start;
            return ((1 - (float)coordinates / pictureBox8UIGraph.Height) * span + start);
        }
        #region Timer用のメソッド
        /// <summary>
        /// 表示したい期間のデータのリストを返すメソッド
        /// </summary>
        private List<AllData> SetExtensionDisplayData(DateTime start, DateTime end)
        {
            // Returns deep copies, so the caller can change them without touching WholeData. The
            // list is empty when no _file_content entry meets the test below.
            List<AllData> ald = new List<AllData>();
            List<String> readlist = new List<String>();
            // Margin added on both sides of the window, so points just outside the visible range
            // are included too.
            TimeSpan ts = new TimeSpan(0, 0, 0, 10);
            int fcount = 0;
            foreach (AllData ad in _file_content)
            {
                // Takes the first file entry measured before start, or the only entry when just
                // one exists. Its position fcount selects the block of WholeData where the scan
                // begins.
                if (ad.DateTimeMeasure < start || _file_content.Count == 1)
                {
                    lock (LockClass._lock_WholeData)
                    {
                        // Runs under _lock_WholeData because WholeData and _wholedata_count are
                        // shared with other code that takes the same lock.
                        for (int i = fcount * A_CONTENT_DATA_NUM; i < _wholedata_count - A_CONTENT_DATA_NUM * fcount; i++)
                        {
                            // Keeps records between start - 10 s and end + 10 s. Records before
                            // that window are skipped, and the scan stops at the first record
                            // later than end + 10 s.
                            if (WholeData[i].DateTimeMeasure >= start - ts && WholeData[i].DateTimeMeasure <= end + ts)
                            {
                                ald.Add(WholeData[i].DeepCopyMyData());
                            }
                            else if (WholeData[i].DateTimeMeasure > end)
                            {
                                break;
                            }
                        }
                    }
                    break;
                }
                fcount++;
            }
            return ald;
        }

        private List<int> GetAxisOrder()
        {
            // Turns the visible axes, left to right, into codes: 3 for revolution, 2 for pressure,
            // 1 for temperature. Temperature at x 0 with revolution at x 50 gives [1, 3].
            List<int> visible_list = new List<int>();
            int i = 0;
            foreach (PictureBox pb in ExTieAxisList())
            {
                if (pb == pictureBox9RevAx)
                {
                    visible_list.Add(3);

                }
                else if (pb == pictureBox10PressAx)
                {
                    visible_list.Add(2);

                }
                else if (pb == pictureBox11TempAx)
                {
                    visible_list.Add(1);

                }
                i++;
            }
            return visible_list;
        }

        /// <summary>
        /// 軸の順番が保存された状態で可視状態である軸のリストを返す
        /// </summary>
        private List<PictureBox> ExTieAxisList()
        {
            // Checks the slots x = 0, 50 and 100 in order, so the list runs left to right. A
            // hidden axis, or one not exactly on a slot, is left out.
            List<PictureBox> ax_list = new List<PictureBox>();
            for (int i = 0; i < 3; i++)
            {
                if (pictureBox9RevAx.Location.X == i * 50 && pictureBox9RevAx.Visible)
                {
                    ax_list.Add(pictureBox9RevAx);
                }
                if (pictureBox10PressAx.Location.X == i * 50 && pictureBox10PressAx.Visible)
                {
                    ax_list.Add(pictureBox10PressAx);
                }
                if (pictureBox11TempAx.Location.X == i * 50 && pictureBox11TempAx.Visible)
                {
                    ax_list.Add(pictureBox11TempAx);
                }
            }
            return ax_list;
        }
        #endregion

        #region マーカー関係のメソッド

        /// <summary>
        /// マーカーをドラッグすると作用するメソッド
        /// </summary>
        /// <param name="sender">picture</param>
        /// <param name="e">MouseDown</param>
        private void pictureBox13Marker_MouseDown(object sender, MouseEventArgs e)
        {
            // Clears any selected axis first. While QuickReturn or RapidTraverse is nonzero, the
            // marker does nothing else.
            ReleaseAxPictureBox();
            if (QuickReturn != new TimeSpan(0, 0, 0, 0) || RapidTraverse != new TimeSpan(0, 0, 0, 0))
            {

            }
            else if (!MeasureBarF)
            {
                // MeasureBarF guards this block, so a second press while the bar is shown does not
                // reset it.
                _e_MouseMove = e;
                MeasureBarF = true;
                // The 1-pixel bar is placed at the marker's horizontal centre and spans the whole
                // graph height.
                pictureBox14Bar.Location = new Point(pictureBox13Marker.Location.X + (int)Math.Round((decimal)(pictureBox13Marker.Width / 2)), pictureBox8UIGraph.Location.Y);
                pictureBox14Bar.BackColor = CHECK_BAR_COLOR;
                pictureBox14Bar.Width = 1;
                pictureBox14Bar.Height = pictureBox8UIGraph.Height;
                pictureBox14Bar.BringToFront();
                pictureBox14Bar.Visible = true;
                if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
                {
                    // Only a left press records the drag origin, in marker coordinates. MouseMove
                    // measures each step from this point.
                    _marker_mouse_d = new Point(e.X, e.Y);
                }
                // The value boxes are blanked and shown in the checking colour until MouseMove
                // fills them.
                foreach (TextBox tb in ValueTextBox1)
                {
                    tb.Text = "";
                    tb.BackColor = CHECK_NOW_TEXTBOX_COLOR;
                }
                textBoxElapsed1.BackColor = CHECK_NOW_TEXTBOX_COLOR;
            }
        }
        private void pictureBox13Marker_MouseUp(object sender, MouseEventArgs e)
        {
            // The bar is hidden on release only when the active tab can communicate and the view
            // is live: auto scale on with the range box checked, or the axis ending within the
            // last 2 s. Otherwise the bar and its values stay on screen.
            if (GetTabsetsCanCommunicationF(ActiveTabIndex) && ((GetTabsetsAutoScaleF(ActiveTabIndex) && checkBoxRange.Checked) || EndXAx >= System.DateTime.Now - new TimeSpan(0, 0, 0, 2)))
            {
                pictureBox13Marker_MouseUp_substace();
            }
        }
        private void pictureBox13Marker_MouseUp_substace()
        {
            // Resets the flag so the next MouseDown can show the bar again, and returns the boxes
            // to the disabled colour.
            MeasureBarF = false;
            pictureBox14Bar.Visible = false;
            foreach (TextBox tb in ValueTextBox1)
            {
                tb.Text = "";
                tb.BackColor = DISABLE_TEXTBOX_COLOR;
            }
            textBoxElapsed1.BackColor = DISABLE_TEXTBOX_COLOR;
        }
        private void pictureBox13Marker_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left && MeasureBarF)
            {
                // The marker's new left edge is its current edge plus the mouse offset from the
                // press point.
                int loc_x = pictureBox13Marker.Left + e.X - _marker_mouse_d.X;
                // The move is applied only while the marker's centre stays within the graph's
                // horizontal extent. The values below are refreshed even when the move is refused.
                if (loc_x >= pictureBox8UIGraph.Left - pictureBox13Marker.Width / 2 && !(loc_x > pictureBox8UIGraph.Left + pictureBox8UIGraph.Width - pictureBox13Marker.Width / 2))
                {
                    // Marker and bar shift by the same amount, so the bar stays on the marker's
                    // centre.
                    pictureBox13Marker.Left += e.X - _marker_mouse_d.X;
                    pictureBox14Bar.Left += e.X - _marker_mouse_d.X;
                }
                // The value is read at the cursor position, not at the bar position.
                AllData ad = GetValueFromCoordinate();
                SetValueToTextBox(ad);
            }
        }
        private DateTime XDateFromCoordinate(int LocationX)
        {

            // Linear map: with a width of 500 px, x = 125 and a 10-minute span, the result is
            // StartXAx + 2.5 min.
            TimeSpan ts = EndXAx - StartXAx;
            float before_x = (float)LocationX / (float)pictureBox8UIGraph.Width;
            return StartXAx + MultiplyTimeSpan(ts, before_x);

        }

        private AllData GetValueFromCoordinate()
        {
            // The screen cursor is converted into graph client coordinates so that x 0 is the
            // graph's left edge.
            Point cp = Control.MousePosition;
            Point cpt = pictureBox8UIGraph.PointToClient(cp);
            DateTime dt = XDateFromCoordinate(cpt.X);
            AllData ad = new AllData();
            // Reads DisplayData under _lock_DisplayData. If nothing matches, the new AllData is
            // returned, and its default DateTimeMeasure makes SetValueToTextBox leave the channel
            // boxes blank.
            lock (LockClass._lock_DisplayData)
            {
                foreach (AllData dad in DisplayData)
                {
                    TimeSpan res;
                    // The match tolerance is XTimeSpan divided by AXIS_X_WIDTH, but never less
                    // than 500 ms.
                    if (DivisionTimeSpan(XTimeSpan, AXIS_X_WIDTH) < new TimeSpan(0, 0, 0, 0, 500)) res = new TimeSpan(0, 0, 0, 0, 500);
                    else res = DivisionTimeSpan(XTimeSpan, AXIS_X_WIDTH);
                    // The first record strictly within the tolerance of the cursor time wins, even
                    // if a later one is closer.
                    if (dad.DateTimeMeasure < dt + res && dad.DateTimeMeasure > dt - res)
                    {
                        ad = dad;
                        break;
                    }
                }
            }
            return ad;
        }

        private void SetValueToTextBox(AllData ad)
        {

            // Each channel is shown only if its checkbox is ticked, its value is not UNCONECTED
            // and the record has a real timestamp. Pressures are scaled by PressCofficient before
            // rounding.
            if (checkBoxPress1.Checked && ad.Pressure != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxPressure1.Text = RoundOnoDecimalPlaces(ad.Pressure * PressCofficient).ToString();
            else textBoxPressure1.Text = "";
            // Temperatures are offset by TCorrectionValueFromCelsius and formatted with
            // FloatToStringOneDecimalPlaces.
            if (checkBoxVaperT1.Checked && ad.VaperT != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxVaperT1.Text = FloatToStringOneDecimalPlaces(ad.VaperT + TCorrectionValueFromCelsius);
            else textBoxVaperT1.Text = "";
            if (checkBoxBathT1.Checked && ad.BathT != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxBathT1.Text = FloatToStringOneDecimalPlaces(ad.BathT + TCorrectionValueFromCelsius);
            else textBoxBathT1.Text = "";
            if (checkBoxCoolerT1.Checked && ad.CoolerT != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxCoolerT1.Text = FloatToStringOneDecimalPlaces(ad.CoolerT + TCorrectionValueFromCelsius);
            else textBoxCoolerT1.Text = "";
            if (checkBoxRev1.Checked && ad.Revolution != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxRevolution1.Text = (ad.Revolution).ToString();
            else textBoxRevolution1.Text = "";
            if (checkBoxMpress1.Checked && ad.MarkPress != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxMarkPress1.Text = RoundOnoDecimalPlaces(ad.MarkPress * PressCofficient).ToString();
            else textBoxMarkPress1.Text = "";
            // The mark temperature is offset like the other temperatures but written with plain
            // ToString.
            if (checkBoxMtemp1.Checked && ad.MarkTemp != NvcMonitor.UNCONECTED && ad.DateTimeMeasure != default(DateTime))
                textBoxMarkTemp1.Text = (ad.MarkTemp + TCorrectionValueFromCelsius).ToString();
            else textBoxMarkTemp1.Text = "";
            // Mode and elapsed time are written with no checks, including for the empty record
            // that means no match.
            textBoxMode1.Text = GetModeString(ad.Mode);
            textBoxElapsed1.Text = ad.Elapsed.ToString();

        }
        #endregion
        #region 軸picturebox
        /// <summary>
        /// pictureBoxAx_MouseDown メソッド
        /// picturebox9R,10P,11Tを真ん中の線上でドラッグすると軸変更の用意
        /// </summary>
        /// <param name="sender">picturebox9R,10P,11T</param>
        /// <param name="e">MOUSE</param>
        private void pictureBoxAx_MouseDown(object sender, MouseEventArgs e)
        {
            // While an axis drag is in progress, the graph's MouseUp and the temperature axis's
            // UIGraph_MouseUp are detached. pictureBoxAx_MouseUp attaches them again, so these
            // removals and those additions must stay paired, or the handlers end up missing or
            // attached twice.
            MyClearForcus();
            pictureBox8UIGraph.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.pictureBox8UIGraph_MouseUp);
            pictureBox11TempAx.MouseUp -= new MouseEventHandler(this.UIGraph_MouseUp);
            PictureBox pb = sender as PictureBox;
            if (e.Button == MouseButtons.Left)
            {
                // The press point is stored in the axis boxes' parent coordinates, the same space
                // MouseUp uses, so the two can be compared. It shares _marker_mouse_d with the
                // marker drag.
                _marker_mouse_d = new Point(pb.Location.X + e.X, pb.Location.Y + e.Y);
                // With zero or one visible axis there is nothing to reorder. With two or three,
                // the pressed box becomes the dragged axis.
                switch (CheckAxisVisibleNum())
                {
                    case 0:
                        break;
                    case 1:
                        break;
                    case 2:
                        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                        {
                            _axis_picturebox = (PictureBox)sender;
                        }
                        break;
                    case 3:
                        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                        {
                            _axis_picturebox = (PictureBox)sender;
                        }

                        break;
                }
                // Rebuilds the slot groups so the drop logic sees the current left-to-right order.
                SetAxisList();
            }

        }
        /// <summary>
        /// どの軸が可視状態であるか調べるメソッド
        /// </summary>
        private int CheckAxisVisibleNum()
        {
            // Returns 0 to 3. The drag handlers use the count to choose the two-axis or three-axis
            // swap logic.
            int visible_num = 0;
            if (pictureBox10PressAx.Visible) visible_num++;
            if (pictureBox11TempAx.Visible) visible_num++;
            if (pictureBox9RevAx.Visible) visible_num++;
            return visible_num;

        }
        /// <summary>
        /// ドラッグしてる軸とドロップされるかもしれない軸の保存メソッド
        /// </summary>
        private void SetAxisList()
        {
            // Builds the control groups in left-to-right slot order. Each group's first control is
            // the axis picture box, and the move methods compare it with the dragged box. The
            // label lists are rebuilt in the same order, as TieAxisList does.
            _visible_change_axis.Clear();
            YAxes.Clear();
            for (int i = 0; i < 3; i++)
            {
                if (pictureBox9RevAx.Visible)
                {
                    if (pictureBox9RevAx.Location.X == i * 50)
                    {
                        _visible_change_axis.Add(_visible_change_set_r);
                        YAxes.Add(YAxR);
                    }
                }
                if (pictureBox10PressAx.Visible)
                {
                    if (pictureBox10PressAx.Location.X == i * 50)
                    {
                        _visible_change_axis.Add(_visible_change_set_p);
                        YAxes.Add(YAxP);
                    }
                }
                if (pictureBox11TempAx.Visible)
                {
                    if (pictureBox11TempAx.Location.X == i * 50)
                    {
                        _visible_change_axis.Add(_visible_change_set_t);
                        YAxes.Add(YAxT);
                    }
                }
            }
        }
        private void pictureBoxAx_MouseUp(object sender, MouseEventArgs e)
        {
            PictureBox pb = sender as PictureBox;
            // Release point in the same space as the press point stored by pictureBoxAx_MouseDown.
            Point marker_mouse_u = new Point(pb.Location.X + e.X, pb.Location.Y + e.Y);
            // Horizontal distance of the drag, as an absolute value.
            int outof; if (_marker_mouse_d.X > marker_mouse_u.X) outof = _marker_mouse_d.X - marker_mouse_u.X; else outof = marker_mouse_u.X - _marker_mouse_d.X;
            // A drag must move more than 40 px to count as a drop, so a plain click never reorders
            // the axes.
            if (e.Button == MouseButtons.Left && outof > 40)
            {
                switch (CheckAxisVisibleNum())
                {
                    case 0:


                        break;
                    case 1:
                        break;
                    case 2:
                        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                        {
                            SetAxLocationAtTwoNum(marker_mouse_u);
                        }
                        break;
                    case 3:
                        if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                        {
                            SetAxLocationAtThreeNum(marker_mouse_u);
                        }
                        break;
                }


                // After the boxes move, each axis's scale labels are laid out again against its
                // box, and the text boxes are repositioned.
                SetLocationAxis(YAxT, pictureBox11TempAx);
                SetLocationAxis(YAxP, pictureBox10PressAx);
                SetLocationAxis(YAxR, pictureBox9RevAx);
                TBoxSetLocation();
                lock (LockClass._lock_TabSets)
                {
                    // The new order is stored on the active tab under _lock_TabSets.
                    TabSets[ActiveTabIndex].SetAxisTurnL();
                }
            }
            // Attached here on every left-button or other release, matching the removals in
            // pictureBoxAx_MouseDown.
            pictureBox8UIGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox8UIGraph_MouseUp);
            pictureBox11TempAx.MouseUp += new MouseEventHandler(this.UIGraph_MouseUp);

        }
        private void SetAxLocationAtTwoNum(Point marker_mouse_u)
        {
            // Two-axis swap. A drop in the first slot moves the dragged group left by AXIS_Y_WIDTH
            // if it was in the second slot, and pushes the group at 0 right. A drop on the slot it
            // already holds moves nothing.
            if (marker_mouse_u.X > 0 && marker_mouse_u.X < AXIS_Y_WIDTH
                                 && marker_mouse_u.Y > 0 && marker_mouse_u.Y < pictureBox10PressAx.Height)
            {
                foreach (List<Control> lic in _visible_change_axis)
                {
                    if (lic[0] == _axis_picturebox)
                    {
                        // Every control in a group moves by the same amount, so an axis box and
                        // its companions stay aligned.
                        if (lic[0].Location.X == AXIS_Y_WIDTH)
                        {

                            foreach (Control c in lic)
                            {
                                c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                            }
                        }
                    }
                    else if (lic[0].Location.X == 0)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                }
            }
            else if (marker_mouse_u.X > 50 && marker_mouse_u.X < 100
                  && marker_mouse_u.Y > 0 && marker_mouse_u.Y < pictureBox10PressAx.Height)
            {
                // A drop between x 50 and 100 is the mirror case: the dragged group moves right
                // from 0, and the group in the second slot moves left.
                foreach (List<Control> lic in _visible_change_axis)
                {
                    if (lic[0] == _axis_picturebox)
                    {
                        if (lic[0].Location.X == 0)
                        {
                            foreach (Control c in lic)
                            {
                                c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                            }
                        }
                    }
                    else if (lic[0].Location.X == AXIS_Y_WIDTH)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                }
            }

        }
        private void SetAxLocationAtThreeNum(Point marker_mouse_u)
        {
            // The dragged axis's starting x is captured before any move, because the slot methods
            // move that box during their loops.
            int s_ax_x = _axis_picturebox.Location.X;

            // Drop zones run 0 to AXIS_Y_WIDTH, 50 to 100, and 2 to 3 times AXIS_Y_WIDTH, each
            // also limited to the pressure axis's height. A drop outside all zones changes
            // nothing.
            if (marker_mouse_u.X > 0 && marker_mouse_u.X < AXIS_Y_WIDTH
                 && marker_mouse_u.Y > 0 && marker_mouse_u.Y < pictureBox10PressAx.Height)
            {
                SetAxFirstPosition();
            }
            else if (marker_mouse_u.X > 50 && marker_mouse_u.X < 100
                 && marker_mouse_u.Y > 0 && marker_mouse_u.Y < pictureBox10PressAx.Height)//:真ん中
            {
                SetAxSecondPosition(s_ax_x);
            }
            if (marker_mouse_u.X > AXIS_Y_WIDTH * 2 && marker_mouse_u.X < AXIS_Y_WIDTH * 3
                  && marker_mouse_u.Y > 0 && marker_mouse_u.Y < pictureBox10PressAx.Height)
            {
                SetAxTherdPosition(s_ax_x);
            }
        }
        private void SetAxFirstPosition()
        {
            // The dragged group goes to x 0, and the groups that were left of its old slot each
            // move one slot right. With T, P, R, dragging R first gives R, T, P. Identity is
            // checked first, so the dragged group's new position does not trigger the other
            // branches.
            foreach (List<Control> lic in _visible_change_axis)
            {
                if (lic[0] == _axis_picturebox)
                {
                    //: 複数軸表示時にドラッグした先に対象となる軸が二つあったら片方戻す
                    if (lic[0].Location.X == AXIS_Y_WIDTH)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                    else if (lic[0].Location.X == AXIS_Y_WIDTH * 2)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH * 2, c.Location.Y);
                        }
                    }
                }
                else if (lic[0].Location.X == 0)
                {
                    foreach (Control c in lic)
                    {
                        c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                    }
                }
                else if (lic[0].Location.X == AXIS_Y_WIDTH)
                {
                    foreach (Control c in lic)
                    {
                        c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                    }
                }
            }
        }
        private void SetAxSecondPosition(int x)
        {
            // The dragged group goes to the middle slot, and the group that was there moves to the
            // slot the dragged one left. With T, P, R, dragging T to the middle gives P, T, R.
            foreach (List<Control> lic in _visible_change_axis)
            {
                if (lic[0] == _axis_picturebox)
                {
                    //: 複数軸表示時にドラッグした先に対象となる軸が二つあったら片方戻す
                    if (lic[0].Location.X == 0)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                    else if (lic[0].Location.X == AXIS_Y_WIDTH * 2)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                }
                else if (lic[0].Location.X == AXIS_Y_WIDTH)
                {
                    foreach (Control c in lic)
                    {
                        // The direction comes from the dragged axis's original x, passed in
                        // because its box has already moved by the time this group is visited.
                        if (x == 0)
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                        else if (x == AXIS_Y_WIDTH * 2)
                            c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                    }
                }
            }
        }
        private void SetAxTherdPosition(int x)
        {
            // The dragged group goes to the third slot. The group at 2 * AXIS_Y_WIDTH always moves
            // left, and the middle group moves left only if the dragged axis started at 0. T, P, R
            // with T dragged gives P, R, T; with P dragged, T, R, P.
            foreach (List<Control> lic in _visible_change_axis)
            {
                if (lic[0] == _axis_picturebox)
                {
                    //: 複数軸表示時にドラッグした先に対象となる軸が二つあったら片方戻す
                    if (lic[0].Location.X == 0)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X + AXIS_Y_WIDTH * 2, c.Location.Y);
                        }
                    }
                    else if (lic[0].Location.X == AXIS_Y_WIDTH)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X + AXIS_Y_WIDTH, c.Location.Y);
                        }
                    }
                }
                else if (lic[0].Location.X == AXIS_Y_WIDTH)
                {
                    if (x == 0)
                    {
                        foreach (Control c in lic)
                        {
                            c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                        }

                    }
                }

                else if (lic[0].Location.X == AXIS_Y_WIDTH * 2)
                {
                    foreach (Control c in lic)
                    {
                        c.Location = new Point(c.Location.X - AXIS_Y_WIDTH, c.Location.Y);
                    }
                }
            }
        }

        /// <summary>
        /// 逆だとなんか色々悲しいことになったメソッド
        /// pb=タブセットで返ってきた順番の目盛打つための子tab
        /// 目盛とその名前のラベル
        /// YAxisTextsAxPなどはただの結果の順番
        /// </summary>
        /// <param name="pb"></param>
        private void SetLocationAxis(List<Label> lib, PictureBox pb)
        {
            // Stacks the labels from the bottom of the axis box upward, one per fifth of its
            // height, right-aligned 10 px inside its right edge. With a height of 250, label 0
            // sits at Y + 245, label 1 at Y + 195, and label 5 at Y - 5.
            int num = 0;
            foreach (Label yax in lib)
            {
                yax.Location = new Point(pb.Location.X + pb.Width - yax.Width - 10, pb.Location.Y + pb.Height - 5 - num * (pb.Height / 5));
                num++;
            }
        }
        #endregion
        #region 各combobox用色選択フォームの呼び出しメソッド

        private void pictureBox1Pressure_Click(object sender, EventArgs e)
        {
            // Only one pen dialog is open at a time: any earlier one is disposed before a new one
            // is made.
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                // The active tab's pens are copied into a new list under _lock_TabSets. The list
                // must hold at least seven pens, indexed 0 pressure, 1 vapour, 2 bath, 3 cooler, 4
                // revolution, 5 mark pressure, 6 mark temperature.
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // SelectNo and the pen index must match, so the dialog edits the pen of this channel.
            _line_selecter.SelectNo = 0;
            _line_selecter.MyPen = LP[0];
            // Shown without blocking, so the graph stays usable while the dialog is open. Any axis
            // selection is then cleared.
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }

        private void pictureBox2VaperT_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Same flow as the pressure handler, for the vapour temperature pen at index 1.
            _line_selecter.SelectNo = 1;
            _line_selecter.MyPen = LP[1];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }

        private void pictureBox3BathT_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Bath temperature pen, index 2.
            _line_selecter.SelectNo = 2;
            _line_selecter.MyPen = LP[2];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }
        private void pictureBox4CoolerT_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Cooler temperature pen, index 3.
            _line_selecter.SelectNo = 3;
            _line_selecter.MyPen = LP[3];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }

        private void pictureBox5Revolution_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Revolution pen, index 4.
            _line_selecter.SelectNo = 4;
            _line_selecter.MyPen = LP[4];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }

        private void pictureBox6MarkPress_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Mark pressure pen, index 5.
            _line_selecter.SelectNo = 5;
            _line_selecter.MyPen = LP[5];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }

        private void pictureBox7MarkTemp_Click(object sender, EventArgs e)
        {
            if (_line_selecter != null)
            {
                _line_selecter.Dispose();
            }
            List<Pen> LP = new List<Pen>();
            lock (LockClass._lock_TabSets)
            {
                LP = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            _line_selecter = new LineSelecter();
            // Mark temperature pen, index 6.
            _line_selecter.SelectNo = 6;
            _line_selecter.MyPen = LP[6];
            _line_selecter.Show();
            ReleaseAxPictureBox();
        }
        #endregion        
        #region 評価対象軸用のクリックメソッド
        private void pictureBox9RevAx_Click(object sender, EventArgs e)
        {
            // Manual axis selection works only with auto scale off for the active tab and more
            // than MIN_DATA_BUTTON records loaded.
            if (!GetTabsetsAutoScaleF(ActiveTabIndex) && _wholedata_count > MIN_DATA_BUTTON)
            {
                // A background of BACK_COLOR means the axis is not selected yet, so this click
                // selects it. A click on the selected axis releases it instead.
                if (pictureBox9RevAx.BackColor == BACK_COLOR)
                {
                    #region コントロール
                    // Highlights the revolution axis and enables only the scale box and the R high
                    // and low boxes. The pressure and temperature bound boxes are disabled, so
                    // only this axis's limits can be edited.
                    RemoveAllActivate();
                    pictureBox9RevAx.BackColor = SELECTED_AXIS_COLOR;
                    pictureBox10PressAx.BackColor = BACK_COLOR;
                    pictureBox11TempAx.BackColor = BACK_COLOR;
                    textBox13YScale.Enabled = true;
                    textBox13YScale.BackColor = ENABLE_TEXTBOX_COLOR;
                    textBox13YScale.Text = YRSpanNow.ToString();
                    textBox18RH.Enabled = true;
                    textBox18RH.BackColor = ENABLE_TEXTBOX_COLOR;
                    textBox19RL.Enabled = true;
                    textBox19RL.BackColor = ENABLE_TEXTBOX_COLOR;
                    textBox20PH.Enabled = false;
                    textBox20PH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox21PL.Enabled = false;
                    textBox21PL.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox22TH.Enabled = false;
                    textBox22TH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox23TL.Enabled = false;
                    textBox23TL.BackColor = DISABLE_TEXTBOX_COLOR;
                    YAxTextBoxRewrite();
                    // 3 is the same code GetAxisOrder uses for the revolution axis.
                    SelectedYAxis = 3;
                    #endregion
                }
                else
                {
                    ReleaseAxPictureBox();
                }
            }
        }
        #endregion
    }
}
