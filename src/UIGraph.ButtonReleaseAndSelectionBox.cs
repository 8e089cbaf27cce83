/*
 * Handles zooming the time axis out, restoring button images on release, and turning a mouse-drawn
 * box on the graph into a zoomed copy of the data. XReduce widens XTimeSpan one step, and
 * SerXAxAtReduce then places StartXAx/EndXAx around a center time inside the first and last
 * WholeData times. A drag on pictureBox8UIGraph runs in a fixed order: MouseDown records the start
 * pixel and sets _enc_display_f, MouseMove redraws the four enclosure lines, and MouseUp sorts the
 * corners and checks the selection. MouseUp then passes one ExtensionAllData through a chain of
 * steps, each taking and returning it, and opens at most two ExtendedScreen windows. WholeData,
 * DisplayData and TabSets are read only inside their LockClass locks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;              // axis touch
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Media;
using JALVORIO.NVC_3000.MONITOR.Properties;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO.Ports;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// Sets XTimeSpan to the next larger value on a fixed ladder, then refreshes the span text
        /// box and re-centers the axis. For example 4 s becomes 5 s, 5 s becomes 6 s, 50 min
        /// becomes 1 h and 4 h becomes 4 h 48 min.
        /// </summary>
        private void XReduce()
        {
            TimeSpan TS = new TimeSpan(2, 0, 0, 0);
            // At two days or more nothing changes, and neither the text box nor the axis is
            // refreshed.
            if (XTimeSpan < TS)
            {
                // Each test is a strict less-than, so a value already on the ladder moves to the
                // following step and not to itself. Anything from 1 day 12 h up to just under 2
                // days ends as 2 days.
                if (XTimeSpan < new TimeSpan(0, 0, 0, 1)) XTimeSpan = new TimeSpan(0, 0, 0, 1);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 2)) XTimeSpan = new TimeSpan(0, 0, 0, 2);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 3)) XTimeSpan = new TimeSpan(0, 0, 0, 3);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 5)) XTimeSpan = new TimeSpan(0, 0, 0, 5);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 6)) XTimeSpan = new TimeSpan(0, 0, 0, 6);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 10)) XTimeSpan = new TimeSpan(0, 0, 0, 10);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 12)) XTimeSpan = new TimeSpan(0, 0, 0, 12);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 15)) XTimeSpan = new TimeSpan(0, 0, 0, 15);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 18)) XTimeSpan = new TimeSpan(0, 0, 0, 18);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 24)) XTimeSpan = new TimeSpan(0, 0, 0, 24);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 30)) XTimeSpan = new TimeSpan(0, 0, 0, 30);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 36)) XTimeSpan = new TimeSpan(0, 0, 0, 36);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 45)) XTimeSpan = new TimeSpan(0, 0, 0, 45);
                else if (XTimeSpan < new TimeSpan(0, 0, 0, 48)) XTimeSpan = new TimeSpan(0, 0, 0, 48);
                else if (XTimeSpan < new TimeSpan(0, 0, 1, 0)) XTimeSpan = new TimeSpan(0, 0, 1, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 2, 0)) XTimeSpan = new TimeSpan(0, 0, 2, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 3, 0)) XTimeSpan = new TimeSpan(0, 0, 3, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 5, 0)) XTimeSpan = new TimeSpan(0, 0, 5, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 6, 0)) XTimeSpan = new TimeSpan(0, 0, 6, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 10, 0)) XTimeSpan = new TimeSpan(0, 0, 10, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 12, 0)) XTimeSpan = new TimeSpan(0, 0, 12, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 15, 0)) XTimeSpan = new TimeSpan(0, 0, 15, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 18, 0)) XTimeSpan = new TimeSpan(0, 0, 18, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 24, 0)) XTimeSpan = new TimeSpan(0, 0, 24, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 30, 0)) XTimeSpan = new TimeSpan(0, 0, 30, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 36, 0)) XTimeSpan = new TimeSpan(0, 0, 36, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 45, 0)) XTimeSpan = new TimeSpan(0, 0, 45, 0);
                else if (XTimeSpan < new TimeSpan(0, 0, 48, 0)) XTimeSpan = new TimeSpan(0, 0, 48, 0);
                else if (XTimeSpan < new TimeSpan(0, 1, 0, 0)) XTimeSpan = new TimeSpan(0, 1, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 2, 0, 0)) XTimeSpan = new TimeSpan(0, 2, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 3, 0, 0)) XTimeSpan = new TimeSpan(0, 3, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 4, 48, 0)) XTimeSpan = new TimeSpan(0, 4, 48, 0);
                else if (XTimeSpan < new TimeSpan(0, 5, 0, 0)) XTimeSpan = new TimeSpan(0, 5, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 6, 0, 0)) XTimeSpan = new TimeSpan(0, 6, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 7, 12, 0)) XTimeSpan = new TimeSpan(0, 7, 12, 0);
                else if (XTimeSpan < new TimeSpan(0, 9, 36, 0)) XTimeSpan = new TimeSpan(0, 9, 36, 0);
                else if (XTimeSpan < new TimeSpan(0, 10, 0, 0)) XTimeSpan = new TimeSpan(0, 10, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 12, 0, 0)) XTimeSpan = new TimeSpan(0, 12, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 14, 24, 0)) XTimeSpan = new TimeSpan(0, 14, 24, 0);
                else if (XTimeSpan < new TimeSpan(0, 15, 0, 0)) XTimeSpan = new TimeSpan(0, 15, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 18, 0, 0)) XTimeSpan = new TimeSpan(0, 18, 0, 0);
                else if (XTimeSpan < new TimeSpan(0, 20, 0, 0)) XTimeSpan = new TimeSpan(0, 20, 0, 0);
                else if (XTimeSpan < new TimeSpan(1, 0, 0, 0)) XTimeSpan = new TimeSpan(1, 0, 0, 0);
                else if (XTimeSpan < new TimeSpan(1, 6, 0, 0)) XTimeSpan = new TimeSpan(1, 6, 0, 0);
                else if (XTimeSpan < new TimeSpan(1, 12, 0, 0)) XTimeSpan = new TimeSpan(1, 12, 0, 0);
                else XTimeSpan = new TimeSpan(2, 0, 0, 0);
                // The text box is updated before the axis is moved, and the new XTimeSpan is used
                // for both.
                RefleshXTSpanTBox();
                // Keeps the current graph center, so the view widens around the same time point.
                SerXAxAtReduce(GetGraphXCenter());
            }
        }
        /// <summary>
        /// Places StartXAx/EndXAx so they span DIV_NUM_X divisions of XTimeSpan around center,
        /// pulled back inside the recorded data. WholeData must hold at least one entry, because
        /// the first and last entries are read without a count check.
        /// </summary>
        private void SerXAxAtReduce(DateTime center)
        {
            //デフォルトの表示範囲
            DateTime temp = center - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X / 2.0f);
            DateTime temp2 = temp + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);     // なぜ時間の計算で桁溢れしないのか．．．
            // temp3 and temp4 are the first and last measurement times in WholeData.
            DateTime temp3;
            DateTime temp4;
            // Both ends are read under one lock, so they come from the same state of the data.
            lock (LockClass._lock_WholeData)
            {
                // _wholedata_count, not WholeData's own length, marks the last valid entry.
                int count = _wholedata_count - 1;
                temp3 = WholeData[0].DateTimeMeasure;
                temp4 = WholeData[count].DateTimeMeasure;
            }
            //下記の3か所で条件分岐(PCの処理が追いついていなければ毎回ここにくる
            //   ・全体を引いてもX軸目盛の範囲に収まる長さか
            //   ・表示を更新中かどうか
            //   ・  そして開始、終了時刻が逸脱してないか
            if (temp2 - temp > temp4 - temp3)
            {
                //start end を　全体幅にあわせて変更
                StartXAx = temp3;
                // When the whole recording is shorter than the window, the window starts at the
                // first sample and runs past the data end.
                EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            }
            else
            {//終了時刻がデータの端
                // While the display follows live data, a window that reaches the newest sample is
                // pinned to it.
                if (RenewDisplayF)
                {
                    if (temp2 >= temp4)
                    {
                        // The extra second leaves the newest sample just inside the right edge
                        // instead of on it.
                        EndXAx = temp4 + new TimeSpan(0, 0, 0, 1);
                        StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                    else if (temp <= temp3)
                    {
                        // A window reaching before the first sample starts exactly at that sample
                        // and keeps its full width.
                        StartXAx = temp3;
                        EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                    else
                    {
                        // Only when the window lies strictly inside the data is the default
                        // centering helper used unchanged.
                        SetStartXAxEndXAx(center);                        
                    }
                }
                else
                {
                    // When not following live data, the window is centered first and then slid
                    // back inside the data. Unlike the live case it is pinned to the last sample
                    // without the extra second.
                    SetStartXAxEndXAx(center);
                    // Only one edge is corrected. The window is known to be no longer than the
                    // data, so sliding it from one end cannot push it past the other.
                    if (EndXAx > temp4)
                    {
                        EndXAx = temp4;
                        StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                    else if (StartXAx < temp3)
                    {
                        StartXAx = temp3;
                        EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                }
            }
        }
        /// <summary>
        /// Turns RenewDisplayF on when the active tab is communicating and the newest displayed
        /// sample lies strictly inside the current X range. It never turns the flag off. With no
        /// DisplayData it returns and leaves the flag as it is.
        /// </summary>
        private void SetRenewDisplayF()
        {
            AllData endData;
            lock (LockClass._lock_DisplayData)
            {
                // The last entry is copied out under the lock, so the time comparison below runs
                // without holding it.
                if (DisplayData.Any()) endData = DisplayData[DisplayData.Count - 1];
                else return;
            } 
            
            if (GetTabsetsCommunicatoinF(ActiveTabIndex) && EndXAx > endData.DateTimeMeasure && StartXAx < endData.DateTimeMeasure) RenewDisplayF = true;
        }
        /// <summary>
        /// The release handlers below each put a button's "Black" image back.
        /// </summary>
        private void button3StartPoint_MouseUp(object sender, MouseEventArgs e)
        {
            button3StartPoint_MouseUp_substance();
        }
        /// <summary>
        /// Kept apart from the event handler so the same image reset can be called without a mouse
        /// event.
        /// </summary>
        private void button3StartPoint_MouseUp_substance()
        {
            button3StartPoint.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.StartPointBlack;
            return;
        }
        private void button4QuickReturn_MouseUp(object sender, MouseEventArgs e)
        {
            button4QuickReturn.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.QuickReturnBlack;
            return;
        }
        private void button5Back_MouseUp(object sender, MouseEventArgs e)
        {
            button5Back.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.BackBlack;
        }
        private void button6Stop_MouseUp(object sender, MouseEventArgs e)
        {
            button6Stop.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.StopBlack;
        }
        private void button7Next_MouseUp(object sender, MouseEventArgs e)
        {
            button7Next.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.NextBlack;
        }
        private void button8RapidTraverse_MouseUp(object sender, MouseEventArgs e)
        {
            button8RapidTraverse.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.RapidTraverseBlack;
            return;        
        }
        private void button9EndPoint_MouseUp(object sender, MouseEventArgs e)
        {
            button9EndPoint_MouseUp_substance();
        }
        //public void でTraceData()からの実行許可
        public void button9EndPoint_MouseUp_substance()
        {
            button9EndPoint.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.EndPointBlack;
        }
        private void button10Up_MouseUp(object sender, MouseEventArgs e)
        {
            button10Up.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.UpBlack;
            return;        
        }
        private void button11Down_MouseUp(object sender, MouseEventArgs e)
        {
            button11Down.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.DownBlack;
            return;
        }
        private void button12YExtend_MouseUp(object sender, MouseEventArgs e)
        {
            button12YExtend.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.ExtendVBlack;
            return;        
        }
        private void button13YReduce_MouseUp(object sender, MouseEventArgs e)
        {
            button13YReduce.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.ReduceVBlack;
            return;        
        }
        private void button14XExtend_MouseUp(object sender, MouseEventArgs e)
        {
            button14XExtend.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.ExtendHBlack;
            return;        
        }
        private void button15XReduce_MouseUp(object sender, MouseEventArgs e)
        {
            button15XReduce.BackgroundImage = NVC_3000.MONITOR.Properties.Resources.ReduceHBlack;
            return;
        }

        /// <summary>
        /// Starts a rubber-band selection. It closes an open measure bar, clears focus and any axis
        /// or activation state, and on the left button records the start point and shows the
        /// enclosure lines as a single gray square of one line width.
        /// </summary>
        private void pictureBox8UIGraph_MouseDown(object sender, MouseEventArgs e)
        {
            // A measure bar left open is closed first, so its own release handling runs before the
            // drag begins.
            if (MeasureBarF) pictureBox13Marker_MouseUp_substace();

            MyClearForcus();    //Dropdown listを他のコンポーネントに手渡す
            // ReleaseAxPictureBox and RemoveAllActivate come before the drag state is set, so no
            // axis stays selected during the selection.
            ReleaseAxPictureBox();

            RemoveAllActivate();
            // Other buttons still clear focus and state but start no drag.
            if (e.Button == MouseButtons.Left )
            {
                // This flag gates MouseMove and MouseUp. Nothing is drawn or extracted unless a
                // left press set it here.
                _enc_display_f = true;
                Point coordinates = e.Location;
                
                //　枠の描写は始点だけ設定して描写は move で行う
                ExtensionXStart = coordinates.X;
                // ExtensionXStart/YStart stay in pictureBox8UIGraph pixels. The visible-axis
                // offset is added only where the enclosure lines are placed.
                ExtensionYStart = coordinates.Y;
                Activate();
                // All lines of _enclosure start at the same point, ENCLOSURE_LINE_W square, and
                // are brought to the front so they draw over the graph.
                foreach (PictureBox p in _enclosure)
                {
                    // The X is shifted right by AXIS_Y_WIDTH for each visible Y axis. With two
                    // axes visible, a press at x=100 places the lines at 100 + 2·AXIS_Y_WIDTH.
                    p.Location = new Point(ExtensionXStart + AXIS_Y_WIDTH * AxisDisplayNowNum(), ExtensionYStart);
                    p.BackColor = Color.Gray;
                    p.Width = ENCLOSURE_LINE_W;
                    p.Height = ENCLOSURE_LINE_W;
                    p.BringToFront();
                    p.Visible = true;
                }
            }
        }

        /// <summary>
        /// Redraws the selection box on each move while a drag is active.
        /// </summary>
        private void pictureBox8UIGraph_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_enc_display_f) return;
            Point coordinates = e.Location;
            // Both corners get the same visible-axis offset, so the box width equals the raw mouse
            // distance.
            int variation_x = ExtensionXStart + AXIS_Y_WIDTH * AxisDisplayNowNum();
            int offset_vari_x = coordinates.X + AXIS_Y_WIDTH * AxisDisplayNowNum();
            MakeSquareEnclosure(variation_x, ExtensionYStart, offset_vari_x, coordinates.Y);
        }

        /// <summary>
        /// Counts the visible entries in YAxPicturebox. It returns 0 when none are visible or the
        /// list is empty.
        /// </summary>
        private int AxisDisplayNowNum()
        {
            int check_vis = 0;
            foreach (PictureBox pictB in YAxPicturebox)
            {
                if (pictB.Visible) check_vis++;
            }
            return check_vis;
        }

        /// <summary>
        /// Places the four lines so the box always spans from the smaller to the larger X and Y,
        /// whichever way the drag went. For start (10,20) and end (50,60) the top and left lines
        /// sit at (10,20), the bottom line at (10,60) and the right line at (50,20), with widths
        /// and heights of 40. When the X or Y values are equal, no branch matches and the lines
        /// keep their last positions and sizes.
        /// </summary>
        private void MakeSquareEnclosure(int start_x, int start_y, int end_x, int end_y)
        {
            // The outer test picks the left edge: end_x when dragging leftward, start_x otherwise.
            if (start_x > end_x)
            {
                if (start_y > end_y)
                {
                    pictureBox_uper.Width = Math.Abs(end_x - start_x);
                    pictureBox_left.Height = Math.Abs(end_y - start_y);
                    pictureBox_lower.Width = Math.Abs(end_x - start_x);
                    // end_y - start_y is negative here, so subtracting ENCLOSURE_LINE_W makes the
                    // absolute value |dy| + ENCLOSURE_LINE_W. The right line is therefore one line
                    // width taller, which closes the bottom-right corner.
                    pictureBox_right.Height = Math.Abs(end_y - start_y - ENCLOSURE_LINE_W);
                    pictureBox_uper.Location = new Point(end_x, end_y);
                    pictureBox_left.Location = new Point(end_x, end_y);
                    pictureBox_lower.Location = new Point(end_x, start_y);
                    pictureBox_right.Location = new Point(start_x, end_y);
                }
                else if (end_y > start_y)        //意味なしだがあえて記述
                {
                    pictureBox_uper.Width = Math.Abs(end_x - start_x);
                    pictureBox_left.Height = Math.Abs(end_y - start_y);
                    pictureBox_lower.Width = Math.Abs(end_x - start_x);
                    // Here dy is positive, so adding the line width gives the same |dy| +
                    // ENCLOSURE_LINE_W height as in the upward case.
                    pictureBox_right.Height = Math.Abs(end_y - start_y + ENCLOSURE_LINE_W);
                    pictureBox_uper.Location = new Point(end_x, start_y);
                    pictureBox_left.Location = new Point(end_x, start_y);
                    pictureBox_lower.Location = new Point(end_x, end_y);
                    pictureBox_right.Location = new Point(start_x, start_y);
                }
            }
            else if (end_x > start_x)      //これも意味なし
            {
                if (start_y > end_y)
                {
                    pictureBox_uper.Width = Math.Abs(end_x - start_x);
                    pictureBox_left.Height = Math.Abs(end_y - start_y);
                    pictureBox_lower.Width = Math.Abs(end_x - start_x);
                    pictureBox_right.Height = Math.Abs(end_y - start_y - ENCLOSURE_LINE_W);
                    pictureBox_uper.Location = new Point(start_x, end_y);
                    pictureBox_left.Location = new Point(start_x, end_y);
                    pictureBox_lower.Location = new Point(start_x, start_y);
                    pictureBox_right.Location = new Point(end_x, end_y);
                }
                else if (end_y > start_y)
                {
                    pictureBox_uper.Width = Math.Abs(end_x - start_x);
                    pictureBox_left.Height = Math.Abs(end_y - start_y);
                    pictureBox_lower.Width = Math.Abs(end_x - start_x);
                    pictureBox_right.Height = Math.Abs(end_y - start_y + ENCLOSURE_LINE_W);
                    pictureBox_uper.Location = new Point(start_x, start_y);
                    pictureBox_left.Location = new Point(start_x, start_y);
                    pictureBox_lower.Location = new Point(start_x, end_y);
                    pictureBox_right.Location = new Point(end_x, start_y);
                }
            }
        }

        /// <summary>
        /// Finishes a drag. It sorts the corners and checks that the selection is usable. It then
        /// builds an ExtensionAllData and opens an ExtendedScreen if a slot is free, and always
        /// hides the box at the end unless it returned early.
        /// </summary>
        private void pictureBox8UIGraph_MouseUp(object sender, MouseEventArgs e)
        {
            if (!_enc_display_f) return;
            bool ignorf = false;
            Point coordinates = e.Location;
            // When both start coordinates are at or below zero, it returns here, before the box is
            // hidden and before _enc_display_f is cleared.
            if (ExtensionXStart <= 0 && !(ExtensionYStart > 0)) return;
            //陳腐ファームウェアに起因する例外の回避
            if (ActiveForm == this && e.Button == MouseButtons.Left)
            {
                // After these two calls, ExtensionXStart ≤ ExtensionXEnd and ExtensionYStart ≥
                // ExtensionYEnd, so YStart is the lower pixel, which is the smaller axis value.
                ChangePositionRL(coordinates);
                ChangePositionTB(coordinates);
                // The checkbox state is saved before CheckIgnorf reads DisplayCheckBoxL.
                SaveCheckboxChecked();
                //抽出対象ないなら中断
                ignorf = CheckIgnorf();
                // The steps run in a fixed order. Pixel X becomes times, the span is rounded and
                // capped by sample count, and then shifted to end at the last sample. After that
                // the Y ranges and data are filled in, units are converted, and a view is opened.
                if (!ignorf)
                {
                    ExtensionAllData ead = new ExtensionAllData();
                    ead.ExStartX = CalcXAxisFromPoint(ExtensionXStart);
                    ead.ExEndX = CalcXAxisFromPoint(ExtensionXEnd);
                    // RoundSpan runs before the caps, so the sample-count limit applies to the
                    // rounded span.
                    ead = RoundSpan(ead);
                    ead = CheckMaxDataNum(ead);
                    ead = CheckExistEndData(ead);
                    ead = GetExtensionAllData(ead);
                    ead = CompensatePressTemp(ead);
                    ead = CheckMaxDisplayNum(ead);
                }
            }
            // Runs whether or not anything was extracted, so a rejected selection still removes
            // the box.
            EraseEnclosure();
            _enc_display_f = false;
        }

        /// <summary>
        /// Puts the smaller X into ExtensionXStart. A release left of the start swaps them, so a
        /// press at 200 and release at 80 gives Start=80, End=200. A release at the same X gives
        /// End=Start.
        /// </summary>
        private void ChangePositionRL(Point cp)
        {
            // The second test below is always true when reached, so the else branch always swaps.
            if (!(ExtensionXStart > cp.X)) ExtensionXEnd = cp.X;
            else if (!(ExtensionXStart < cp.X))
            {
                ExtensionXEnd = ExtensionXStart;
                ExtensionXStart = cp.X;
            }
        }
        /// <summary>
        /// Puts the larger Y into ExtensionYStart. A release above the start (or level with it)
        /// stores it as the end; a release below swaps them, so Start is the bottom edge.
        /// </summary>
        private void ChangePositionTB(Point cp)
        {
            if (!(ExtensionYStart < cp.Y)) ExtensionYEnd = cp.Y;
            else if (ExtensionYStart < cp.Y)
            {
                ExtensionYEnd = ExtensionYStart;
                ExtensionYStart = cp.Y;
            }
        }
        /// <summary>
        /// Returns true when the selection should be dropped: no series shown on the active tab, a
        /// box under 20 pixels in both width and height, 20 or fewer samples recorded, or an X span
        /// under 3 seconds.
        /// </summary>
        private bool CheckIgnorf()
        {
            bool ignorf = false;
            lock(LockClass._lock_TabSets)
            {
                // Any single checked series is enough to continue.
                if (TabSets[ActiveTabIndex].DisplayCheckBoxL.Any(r => r == true)) ignorf = false;
                else ignorf = true;
            }
            // Both sides must be short to reject, so a thin but tall box (say 5×100 pixels) still
            // passes.
            if (ExtensionYStart - ExtensionYEnd < 20 && ExtensionXEnd - ExtensionXStart < 20) ignorf = true;
            // With exactly 20 samples the selection is still rejected; 21 is the minimum.
            if (!(_wholedata_count > 20)) ignorf = true;
            if (XTimeSpan < new TimeSpan(0, 0, 0, 3)) ignorf = true;
            return ignorf;
        }
        /// <summary>
        /// Hides the four lines and clears the drag flag. The flag is also cleared by the caller
        /// after this returns.
        /// </summary>
        private void EraseEnclosure()
        {
            _enc_display_f = false;
            pictureBox_uper.Visible = false; ;
            pictureBox_left.Visible = false;
            pictureBox_lower.Visible = false;
            pictureBox_right.Visible = false;
        }
        /// <summary>
        /// Limits the selected time span to MAX_EXTENSION_DATA_NUM samples at the active tab's save
        /// interval, in seconds, trimming from the end.
        /// </summary>
        private ExtensionAllData CheckMaxDataNum(ExtensionAllData ead)
        {
            int interval = 1;
            lock (LockClass._lock_TabSets)
            {
                // With an interval of 0 the limit becomes 0 seconds, so any positive selection is
                // cut down to its start time.
                interval = TabSets[ActiveTabIndex].Save_IntervalL;
            }
            // The cap applies only while at least one view slot is free (null or disposed, as in
            // CheckMaxDisplayNum). When both are open, no view will be created anyway.
            if ((ead.ExEndX - ead.ExStartX).TotalSeconds > MAX_EXTENSION_DATA_NUM * interval && (_ex1 == null || _ex1.IsDisposed || _ex2 == null || _ex2.IsDisposed))
            {
                // The start is kept and only the end moves. For example, with an interval of 2 and
                // a limit of 500 samples the span becomes 1000 seconds.
                ead.ExEndX = ead.ExStartX + new TimeSpan(0, 0, 0, MAX_EXTENSION_DATA_NUM * interval);
                MessageBox.Show("件数が多過ぎたため選択時間から" + MAX_EXTENSION_DATA_NUM + "件を表示します。", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return ead;
        }
        /// <summary>
        /// When the selection ends after the last recorded sample, it moves the window so it ends
        /// on that sample, keeping its length. The start is not clamped, so it can fall before the
        /// first sample.
        /// </summary>
        private ExtensionAllData CheckExistEndData(ExtensionAllData ead)
        {
            lock (LockClass._lock_WholeData)
            {
                if (WholeData[_wholedata_count - 1].DateTimeMeasure < ead.ExEndX)
                {
                    // The length goes through DivisionTimeSpan by 5 and MultiplyTimeSpan by 5
                    // before being subtracted from the new end.
                    TimeSpan ExSpan = DivisionTimeSpan(ead.ExEndX - ead.ExStartX, 5);
                    ead.ExEndX = WholeData[_wholedata_count - 1].DateTimeMeasure;
                    ead.ExStartX = ead.ExEndX - MultiplyTimeSpan(ExSpan, 5);
                }
            }
            return ead;
        }
        /// <summary>
        /// Fills the Y ranges for rotation, pressure and temperature. It also fills the unit texts,
        /// the data slice for the time window, the active tab's pens, axis visibility and axis
        /// order, so the zoomed window can match the main screen.
        /// </summary>
        private ExtensionAllData GetExtensionAllData(ExtensionAllData ead)
        { 
            // All three Y conversions read ExtensionYStart/YEnd, which must already be sorted by
            // ChangePositionTB.
            ead = SetRevExstartExend(ead);
            ead = SetPressExstartExend(ead);
            ead = SetTempExstartExend(ead);
            ead.PEntity = comboBoxPEntity1.Text;
            ead.TEntity = comboBoxTEntity1.Text;
            ead.ExAlDat = SetExtensionDisplayData(ead.ExStartX, ead.ExEndX);
            // 後々の利便性向上のため、メインの画面の状態を伝達
            // タブの線形を獲得
            lock (LockClass._lock_TabSets)
            {
                // ToList gives the zoomed window its own list, so later changes to the tab's list
                // do not change it.
                ead.ExDataPen = TabSets[ActiveTabIndex].PenSetsL.ToList();
            }
            // 各軸の可視化情報を獲得
            ead.ExAxisVisible = new List<bool>();
            // Indexes are fixed: 0 spare, 1 temperature, 2 pressure, 3 rotation.
            ead.ExAxisVisible.Add(false);   // 予備
            ead.ExAxisVisible.Add(pictureBox11TempAx.Visible);
            ead.ExAxisVisible.Add(pictureBox10PressAx.Visible);
            ead.ExAxisVisible.Add(pictureBox9RevAx.Visible);
            // 拡大画面のタブ順
            ead.ExAxisOrder = GetAxisOrder();
            return ead;
        }

        /// <summary>
        /// Turns the box's Y pixels into a rotation range that starts at or above 0, is at least 5
        /// wide and is widened to a multiple of 5, giving five equal integer divisions. For
        /// example, 12 to 25 has a width of 13 and becomes 11 to 26, five steps of 3.
        /// </summary>
        private ExtensionAllData SetRevExstartExend(ExtensionAllData ead)
        {
            // ExtensionYStart is the bottom pixel, so it maps to the lower value of the range.
            ead.ExStartR = (int)CalcYAxisFromPoint(ExtensionYStart, StartYRAx, EndYRAx);
            if (ead.ExStartR < 0) ead.ExStartR = 0; // 0未満はありえない
            ead.ExEndR = (int)CalcYAxisFromPoint(ExtensionYEnd, StartYRAx, EndYRAx);
            if (ead.ExEndR > REVOLUTION_MAX) ead.ExEndR = REVOLUTION_MAX; // REVOLUTION_amx超はありえない
            // A box thinner than 5 units is widened upward to exactly 5.
            if (ead.ExEndR - ead.ExStartR < 5) ead.ExEndR = ead.ExStartR.Value + 5;

            int REV_sepan;
            int Range_of_amp = ead.ExEndR - (int)ead.ExStartR;
            if (Range_of_amp % 5 != 0)
            {
                // The loop runs 5 - r times and alternates ends: even steps lower the start and
                // odd steps raise the end. A width of 11 (r=1) gains four units, two at each end,
                // to reach 15.
                for (int pnt = Range_of_amp % 5; pnt < 5; pnt++)
                {
                    if (pnt % 2 == 0)
                        ead.ExStartR = ead.ExStartR - 1;
                    else
                        ead.ExEndR = ead.ExEndR + 1;
                }
            }
            // A start of 5 or less is moved to 0 with the width kept, so 3 to 18 becomes 0 to 15
            // and -1 to 14 becomes 0 to 15.
            if (ead.ExStartR <= 5)
            {
                ead.ExEndR = ead.ExEndR - (int)ead.ExStartR;
                ead.ExStartR = 0;
            }

            // Each of the five divisions covers this many units.
            REV_sepan = (ead.ExEndR - (int)ead.ExStartR) / 5;

            // Only the step size is capped here. The end is recomputed from it only when the
            // REVOLUTION_MAX clamp below fires.
            if (REV_sepan > REV_SPAN_MAX) REV_sepan = REV_SPAN_MAX;

            // If widening pushed the end past REVOLUTION_MAX, the range slides down and keeps five
            // whole steps.
            if (ead.ExEndR > REVOLUTION_MAX)
            {
                ead.ExEndR = REVOLUTION_MAX;
                ead.ExStartR = ead.ExEndR - REV_sepan * 5;
            }
            else if (ead.ExStartR < 0)
            {
                ead.ExStartR = 0;
                ead.ExEndR = (int)ead.ExStartR + REV_sepan * 5;
            }

            return ead;
        }
        /// <summary>
        /// Builds the pressure range the same way as rotation, but in the display axis's integer
        /// units. Steps of 100 or more are rounded to tens, and the result is scaled by the
        /// coefficient for the selected unit.
        /// </summary>
        private ExtensionAllData SetPressExstartExend(ExtensionAllData ead)
        {
            // EntityThisIs is 1-based, so combo index 1 is entity 2. Both numberings are used
            // below.
            int EntityThisIs = comboBoxPEntity1.SelectedIndex + 1;
            float CoVert = DecideCoefficientP(EntityThisIs);
            int PR_start, PR_end, PR_sepan;

            PR_start = (int)CalcYAxisFromPoint(ExtensionYStart, StartYPAx, EndYPAx);
            if (PR_start < 0) PR_start = 0; // 0未満はありえない
            PR_end = (int)CalcYAxisFromPoint(ExtensionYEnd, StartYPAx, EndYPAx);
            // The upper limit is PressureMax × PressCofficient, cut to an integer.
            if (PR_end > (int)(PressureMax * PressCofficient)) PR_end = (int)(PressureMax * PressCofficient); // 最大値超はありえない
            if (PR_end - PR_start < 5) PR_end = PR_start + 5;

            int Range_of_amp = PR_end - PR_start;
            // Widening alternates like rotation: odd steps raise the end and even steps lower the
            // start, so a width of 13 becomes 15 with one unit added at each end.
            if (Range_of_amp % 5 != 0)
            {
                for (int pnt = Range_of_amp % 5; pnt < 5; pnt++)
                {
                    if (pnt % 2 != 0)
                        PR_end++;
                    else
                        PR_start--;
                }
            }

            PR_sepan = (PR_end - PR_start) / 5;

            // Caps the step at PressSpanMax × PressCofficient, cut to an integer.
            if (PR_sepan > (int)(PressSpanMax * PressCofficient)) PR_sepan = (int)(PressSpanMax * PressCofficient);

            // 100以上なら10単位で丸める
            if (PR_sepan >= 100)
            {
                //変換を考慮した小数点第二位までの数値で計算
                if (comboBoxPEntity1.SelectedIndex == 1)
                {
                    // For combo index 1 only a start below 2 snaps to 0; for other units the
                    // threshold is 20.
                    if (PR_start < 2) PR_start = 0;
                }
                else
                {
                    if (PR_start < 20) PR_start = 0;
                }
                // Entity 2 keeps its exact step and start and skips rounding to tens.
                if (EntityThisIs != 2)
                {
                    // The step is rounded to the nearest ten with halves going up, so 125 becomes
                    // 130 and 123 becomes 120.
                    PR_sepan = (int)(Math.Round((double)PR_sepan / 10, MidpointRounding.AwayFromZero) * 10);
                    // Math.Round without a mode rounds halves to even, so a start of 45 becomes 40
                    // while 55 becomes 60.
                    PR_start = (int)Math.Round((double)(PR_start / 10f)) * 10;
                }
                // After rounding, the end is rebuilt as exactly five steps above the start.
                PR_end = PR_start + PR_sepan * 5;
            }

            //引き数指定ミス(コードC#に対して)
            if (PR_start < 0)
            {
                // Rounding or widening can leave the start below zero. The window then slides up
                // to start at 0 and keeps five steps.
                PR_start = 0;
                PR_end = PR_start + PR_sepan * 5;
            }
            else if (PR_end > (int)(PressureMax * PressCofficient))
            {
                // If the end passes the pressure maximum instead, the window slides down from that
                // maximum.
                PR_end = (int)(PressureMax * PressCofficient);
                PR_start = PR_end - PR_sepan * 5;
            }

            // The integer axis values are multiplied by CoVert here to give the range stored in
            // ExtensionAllData.
            ead.ExStartP = ((float)PR_start * CoVert);
            ead.ExEndP = ((float)PR_end* CoVert);
            return ead;
        }
        /// <summary>
        /// Builds the temperature range in tenths of a degree as integers, so a tenth-degree
        /// selection can still be split into five equal steps. It then converts back to degrees and
        /// adds an offset for the selected unit.
        /// </summary>
        private ExtensionAllData SetTempExstartExend(ExtensionAllData ead)
        {
            int EntityThisIs = comboBoxTEntity1.SelectedIndex + 1;
            // The value returned here is added to the temperatures, not multiplied.
            float CoVert = DecideCoefficientFromCelsius(EntityThisIs);
            float temp_start, temp_end;
            int TMP_start, TMP_end, TMP_sepan;

            // 摂氏で表わした数値を変換したのち、小数点第一位までの数値で計算する
            temp_start = CalcYAxisFromPoint(ExtensionYStart, StartYTAx, EndYTAx);
            // The axis value is multiplied by 10 and cut to an integer, so 23.47 becomes 234,
            // which is 23.4.
            TMP_start = (int)(temp_start * 10);
            // -300 and 2000 are the lower and upper bounds, -30.0 and 200.0 in tenths.
            if (TMP_start < -300) TMP_start = -300; //最小値より小さいことは無いはず

            temp_end = CalcYAxisFromPoint(ExtensionYEnd, StartYTAx, EndYTAx);
            TMP_end = (int)(temp_end * 10);
            if (TMP_end > 2000) TMP_end = 2000; //最大値より大きいことは無いはず
            // The minimum width is 5 tenths, that is 0.5 degree.
            if((TMP_end - TMP_start) < 5)
            {
                TMP_end = TMP_start + 5;
            }

            int Range_of_amp = TMP_end - TMP_start;
            if (Range_of_amp % 5 != 0)
            {
                // The alternation is the reverse of pressure: odd steps lower the start and even
                // steps raise the end. A width of 12 (r=2) gets +1 at the end, -1 at the start and
                // +1 at the end, reaching 15.
                for (int pnt = Range_of_amp % 5; pnt < 5; pnt++)
                {
                    if (pnt % 2 != 0)
                        TMP_start--;
                    else
                        TMP_end++;
                }
            }

            TMP_sepan = (TMP_end - TMP_start) / 5;
            // 460 × 5 = 2300, the full span from -300 to 2000, so the cap lets one view cover the
            // whole range.
            if (TMP_sepan > 460) TMP_sepan = 460;

            // 100以上なら10単位で丸める
            if (TMP_sepan >= 100)
            {
                // Once a step is at least 10.0 degrees, a start between -5.0 and 10.0 (both
                // excluded) snaps to 0.0, and a start below -20.0 snaps to -30.0.
                if (TMP_start < 100 && TMP_start > -50) TMP_start = 0;
                if (TMP_start < -200) TMP_start = -300;
                // The step is rounded to a whole degree, that is a multiple of 10 tenths, with
                // halves going up.
                TMP_sepan = (int)(Math.Round((double)TMP_sepan / 10, MidpointRounding.AwayFromZero) * 10);
                // The start uses the default half-to-even rounding, so 45 becomes 40 and 55
                // becomes 60.
                TMP_start = (int)Math.Round((double)(TMP_start / 10f)) * 10;
                // After rounding, the end is rebuilt as exactly five steps above the start.
                TMP_end = TMP_start + TMP_sepan * 5;
            }
            //引き数指定ミス(コードC#に対して)
            if (TMP_start < -300)
            {
                // A window that leaves the bounds slides back in while keeping its five steps,
                // from -300 upward or from 2000 downward.
                TMP_start = -300;
                TMP_end = TMP_start + TMP_sepan * 5;
            }
            else if (TMP_end > 2000)
            {
                TMP_end = 2000;
                TMP_start = TMP_end - TMP_sepan * 5;
            }
            //絶対零度より低い温度が入力されると、不具合を起こす場合がある(温度が単調変化にならない)
            if (CoVert == -TEMP_GRADIENT)
            {
                // When the offset exactly equals -TEMP_GRADIENT and the step is at least 5 tenths,
                // the offset is raised by 0.2. The check is an exact float comparison, so only
                // that exact value triggers it.
                if (TMP_sepan >= 5f)
                {
                    CoVert += 0.2f;
                }
            }
            // Likewise, an offset exactly equal to TEMP_GRADIENT is lowered by 0.2 when the step
            // is at least 5 tenths.
            if (CoVert == TEMP_GRADIENT)
            {
                if (TMP_sepan >= 5f)
                {
                    CoVert -= 0.2f;
                }
            }
            // Tenths are divided back to degrees before the offset is added, so TMP_start -300
            // with a zero offset gives -30.0.
            ead.ExStartT = ((TMP_start / 10f) + CoVert);
            ead.ExEndT = ((TMP_end / 10f) + CoVert);
            return ead;
        }

        /// <summary>
        /// Converts each extracted row to display units in place. Pressures are multiplied by their
        /// coefficient and temperatures get an additive offset. Any field holding
        /// NvcMonitor.UNCONECTED keeps that marker unchanged.
        /// </summary>
        private ExtensionAllData CompensatePressTemp(ExtensionAllData ead)
        {
            float convert = 0;
            float offset = 0;
            foreach (var ele in ead.ExAlDat)
            {
                // The coefficient comes from each row's own PDataEntity, not from the combo box,
                // so rows recorded in different units are each converted by their own factor.
                convert = DecideCoefficientP(ele.PDataEntity);
                if (ele.Pressure != NvcMonitor.UNCONECTED) ele.Pressure *= convert;
                if (ele.MarkPress != NvcMonitor.UNCONECTED) ele.MarkPress *= convert;

                // The temperature offset is likewise chosen from the row's TDataEntity.
                offset = DecideCoefficientT(ele.TDataEntity);
                if (ele.VaperT != NvcMonitor.UNCONECTED) ele.VaperT += offset;
                if (ele.BathT != NvcMonitor.UNCONECTED) ele.BathT += offset;
                if (ele.CoolerT != NvcMonitor.UNCONECTED) ele.CoolerT += offset;
            }

            return ead;
        }
        /// <summary>
        /// Opens the zoomed data in the first free slot, _ex1 before _ex2. A slot is free when it
        /// is null or its window is disposed. An empty extraction opens nothing.
        /// </summary>
        private ExtensionAllData CheckMaxDisplayNum(ExtensionAllData ead)
        {
            ///////////
            /////拡大画面にデータを渡して表示する
            ///////////
            if(ead.ExAlDat.Any() && (_ex1 == null || _ex1.IsDisposed))
            {
                lock (LockClass._lock_TabSets)
                {
                    // The window gets the active tab's checkbox list and serial numbers, both read
                    // while TabSets is locked.
                    _ex1 = new ExtendedScreen(ead,
                        TabSets[ActiveTabIndex].DisplayCheckBoxL,
                        GetTabsetsSerialNoL(ActiveTabIndex));
                }
                // MyNo records which slot the window occupies.
                _ex1.MyNo = 1;
                _ex1.Show();
            }
            else if(ead.ExAlDat.Any() && (_ex2 == null || _ex2.IsDisposed))
            {
                lock(LockClass._lock_TabSets)
                {
                    _ex2 = new ExtendedScreen(ead,
                        TabSets[ActiveTabIndex].DisplayCheckBoxL,
                        GetTabsetsSerialNoL(ActiveTabIndex));
                }
                _ex2.MyNo = 2;
                _ex2.Show();
            }
            else if (ead.ExAlDat.Count >= 20)
            {
                // The two-window message appears only when both slots are taken and at least 20
                // rows were extracted. Fewer rows with both slots taken give no message.
                MessageBox.Show("拡大画面は2画面までです。", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            return ead;
        }
        /// <summary>
        /// Maps a pixel X in pictureBox8UIGraph to a time within the current StartXAx–EndXAx range,
        /// plus a fixed 2 seconds.
        /// </summary>
        private DateTime CalcXAxisFromPoint(int coordinates)
        {
            TimeSpan fromDisplay = EndXAx - StartXAx;
            // For example, x=400 on an 800-pixel-wide graph gives a ratio of 0.5.
            float ratio = (float)coordinates / (float)pictureBox8UIGraph.Width;
            // With a 10-minute range that ratio gives 5 min, plus 2 s, added to StartXAx.
            TimeSpan ts = MultiplyTimeSpan(fromDisplay, ratio) + new TimeSpan(0, 0, 0, 2); //表示が２秒ほどずれることとその補正
            return StartXAx + ts;
        }
    }
}
