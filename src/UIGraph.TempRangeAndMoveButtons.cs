/*
 * Scales the graph's vertical axes and scrolls its time window. SetTempDataRange builds an
 * automatic temperature axis from the displayed samples: CheckTempRange collects the extremes and
 * SetTempRoom turns them into rounded axis bounds. CheckTempRangeOver and the label writers keep
 * the axis inside the Celsius limits and refresh the label controls, indexed 0 to 5. The slider
 * handlers move StartXAx..EndXAx, a window XTimeSpan × DIV_NUM_X wide, over WholeData. They step
 * it by one division, jump it to the first or last sample, or set QuickReturn or RapidTraverse,
 * which exclude each other. The Up and Down handlers shift the selected vertical axis by one span.
 * Shared sample lists are read under LockClass._lock_DisplayData or _lock_WholeData.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Media;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// \~japanese UIGraph クラスは、アプリケーション全体のインターフェースです。
    /// \~english UIGraph class is whole of application interface. 
    /// </summary>
    public partial class UIGraph : Form
    {

        #region Methods
        /// <summary>
        /// \~japanese 表示範囲にある測定温度のスケール設定 \~english scale set up of measure temperature being displayed range
        /// </summary>
        private void SetTempDataRange()
        {
            // f becomes true once CheckTempRange sees any reading that is not
            // NvcMonitor.UNCONECTED. If it stays false, the default full-scale axis is restored
            // below.
            bool f = false;
            List<AllData> value = new List<AllData>();
            lock (LockClass._lock_DisplayData)
            {
                // Only the list reference is taken inside the lock. The loop below then reads the
                // list after the lock is released.
                value = DisplayData;
            }
            // The two locals are passed to CheckTempRange in swapped order. endTemp fills the
            // start slot and is pulled down from the top limit to the lowest reading. startTemp
            // fills the end slot and is pushed up from the bottom limit to the highest reading.
            float endTemp = TEMP_CELSIUS_MAX;
            float startTemp = TEMP_CELSIUS_MIN;
            int count = value.Count;
            // && binds tighter than ||. The full axis is used when no temperature channel is
            // ticked, or when all three readings of the newest sample truncate below
            // TEMP_CELSIUS_MIN, whichever boxes are ticked. value[count - 1] requires at least one
            // sample.
            if (!checkBoxVaperT1.Checked && !checkBoxBathT1.Checked && !checkBoxCoolerT1.Checked ||
                Math.Truncate(value[count - 1].VaperT) < TEMP_CELSIUS_MIN && Math.Truncate(value[count - 1].BathT) < TEMP_CELSIUS_MIN &&
                Math.Truncate(value[count - 1].CoolerT) < TEMP_CELSIUS_MIN)
            {
                // Default: the full Celsius range with the largest span per division.
                StartYTAx = TEMP_CELSIUS_MIN;
                EndYTAx = TEMP_CELSIUS_MAX;
                YTSpanNow = TEMP_SPAN_MAX;
                return;
            }
            // Every displayed sample contributes, but only for the ticked channels.
            foreach (AllData item in value)
            {
                if (checkBoxVaperT1.Checked)
                    CheckTempRange(item.VaperT, ref endTemp, ref startTemp, ref f);
                if (checkBoxBathT1.Checked)
                    CheckTempRange(item.BathT, ref endTemp, ref startTemp, ref f);
                if (checkBoxCoolerT1.Checked)
                    CheckTempRange(item.CoolerT, ref endTemp, ref startTemp, ref f);
            }
            // No ticked channel had a connected reading anywhere in the window.
            if (!f)
            {
                StartYTAx = TEMP_CELSIUS_MIN;
                EndYTAx = TEMP_CELSIUS_MAX;
                YTSpanNow = TEMP_SPAN_MAX;
                return;
            }
            // The arguments are the lowest reading, then the highest, matching SetTempRoom's start
            // and end parameters.
            SetTempRoom(endTemp, startTemp);
            // The span is recomputed from whatever bounds SetTempRoom left and rounded to one
            // decimal. 0.1 is the floor, so a flat signal still gets a non-zero span.
            YTSpanNow = RoundOnoDecimalPlaces((EndYTAx - StartYTAx) / DIV_NUM_Y);
            if (YTSpanNow < 0.1f)
                YTSpanNow = 0.1f;
            // Start is rebuilt from End, so End − Start equals YTSpanNow × DIV_NUM_Y exactly after
            // rounding. The top of the axis is kept and the bottom moves.
            StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
        }

        /// <summary>
        /// \~japanese 表示範囲の小数点一位の温度開始値と終了値を抽出 \~english extraction of first decimal place temperature initial value and end value in display range
        /// </summary>
        /// <param name="value">\~japanese 計測温度 \~english measurement temperature</param>
        /// <param name="start">\~japanese 表示範囲開始値 \~english display range initial value</param>
        /// <param name="end">\~japanese 表示範囲終了値 \~english display range end value</param>
        /// <param name="connect">\~japanese 計器と接続されているか \~english whether connecting with measuring instrument</param>
        private void CheckTempRange(float value, ref float start, ref float end, ref bool connect)
        {
            // The unconnected sentinel is skipped entirely, so it neither widens the range nor
            // sets connect.
            if (value == NvcMonitor.UNCONECTED)
            {
                return;
            }
            // Readings are compared after rounding to one decimal. Only values within
            // TEMP_CELSIUS_MIN..TEMP_CELSIUS_MAX can widen the range.
            if (RoundOnoDecimalPlaces(value) < start &&
                RoundOnoDecimalPlaces(value) >= TEMP_CELSIUS_MIN)
                start = RoundOnoDecimalPlaces(value);
            if (RoundOnoDecimalPlaces(value) > end &&
                RoundOnoDecimalPlaces(value) <= TEMP_CELSIUS_MAX)
                end = RoundOnoDecimalPlaces(value);
            // Set for any connected reading, even one outside the limits, which still leaves start
            // and end unchanged.
            connect = true;
        }

        /// <summary>
        /// \~japanese 温度表示範囲の上下限超過を補正 \~english correct temperature display range exceeding lower or upper limit
        /// </summary>
        private void CheckTempRangeOver()
        {
            // Bottom overrun: pin the start and derive a span from the remaining height, clamped
            // to 0.1..TEMP_SPAN_MAX. The end is then rebuilt from the pinned start.
            if (StartYTAx <= TEMP_CELSIUS_MIN)
            {
                StartYTAx = TEMP_CELSIUS_MIN;
                YTSpanNow = RoundOnoDecimalPlaces((EndYTAx - StartYTAx) / DIV_NUM_Y);
                if (YTSpanNow > TEMP_SPAN_MAX)
                    YTSpanNow = TEMP_SPAN_MAX;
                else if (YTSpanNow < 0.1f)
                    YTSpanNow = 0.1f;
                EndYTAx = TEMP_CELSIUS_MIN + YTSpanNow * DIV_NUM_Y;
            }

            // The top check runs after the bottom one. When both limits are hit, the top pin wins
            // and the start is recomputed downward from TEMP_CELSIUS_MAX.
            if (EndYTAx >= TEMP_CELSIUS_MAX)
            {
                EndYTAx = TEMP_CELSIUS_MAX;
                YTSpanNow = RoundOnoDecimalPlaces(subtractFloatOneDecimalPlaces(EndYTAx, StartYTAx) / 5);
                if (YTSpanNow > TEMP_SPAN_MAX)
                    YTSpanNow = TEMP_SPAN_MAX;
                else if (YTSpanNow < 0.1f)
                    YTSpanNow = 0.1f;
                StartYTAx = TEMP_CELSIUS_MAX - YTSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// \~japanese 温度表示範囲の調整をする \~english adjust temperature display range
        /// </summary>
        private void SetTempRoom(float start, float end)
        {
            // tempInt is the margin, in grid steps, added below and above the data.
            int tempInt = 0;
            float startTemp = start;
            float endTemp = end;
            // Data that reaches exactly both Celsius limits leaves StartYTAx and EndYTAx as they
            // were.
            if (startTemp == TEMP_CELSIUS_MIN && end == TEMP_CELSIUS_MAX)
                return;
            // Ranges wider than 100 use multiples of 10. Example, 20 to 250: difference 230,
            // tempInt = ceil(23 / 10) = 3, StartYTAx = 2 × 10 − 30 = −10, EndYTAx = 25 × 10 + 30 =
            // 280.
            if (endTemp - startTemp > 100)
            {
                tempInt = (int)Math.Ceiling(((endTemp - startTemp) / 10) / 10d);
                // The int cast truncates toward zero, so a negative start is rounded up toward
                // zero before the margin is subtracted.
                StartYTAx = (int)(startTemp / 10) * 10 - tempInt * 10;
                EndYTAx = (int)Math.Ceiling(endTemp / 10) * 10 + tempInt * 10;
            }
            else if (endTemp - startTemp > 15)
            {
                // Ranges above 15 use multiples of 5. Example, 23.4 to 61.8: difference 38.4,
                // tempInt = ceil(3.84 / 5) = 1, StartYTAx = 4 × 5 − 5 = 15, EndYTAx = 13 × 5 + 5 =
                // 70.
                tempInt = (int)Math.Ceiling(((endTemp - startTemp) / 10) / 5d);
                StartYTAx = (int)(startTemp / 5) * 5 - tempInt * 5;
                EndYTAx = (int)Math.Ceiling(endTemp / 5) * 5 + tempInt * 5;
            }
            else if (endTemp - startTemp > 10)
            {
                // Ranges above 10 use whole degrees with a margin of ceil(difference / 10).
                // Example, 20.3 to 32.1: difference 11.8, tempInt = 2, StartYTAx = 20 − 2 = 18,
                // EndYTAx = 33 + 2 = 35.
                tempInt = (int)Math.Ceiling(((endTemp - startTemp) / 10) / 1d);
                StartYTAx = (int)(startTemp / 1) - tempInt;
                EndYTAx = (int)Math.Ceiling(endTemp / 1) + tempInt;
            }
            else if (endTemp - startTemp > 5)
            {
                // Narrow ranges fix the span directly and lower the start by about half the unused
                // height. EndYTAx is then exactly DIV_NUM_Y spans above. Example, 20.3 to 27.1:
                // tempFloat = (int)(3.2 / 2) = 1, StartYTAx = (int)19.3 = 19.
                YTSpanNow = 2;
                int tempFloat = (int)((10 - (endTemp - startTemp)) / 2);
                StartYTAx = (int)(startTemp - tempFloat);
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }
            else if (endTemp - startTemp > 1)
            {
                YTSpanNow = 1;
                // Same placement with a span of 1. Example, 20.2 to 22.0: difference 1.8,
                // tempFloat = (int)(3.2 / 2) = 1, StartYTAx = (int)19.2 = 19.
                int tempFloat = (int)((5 - (endTemp - startTemp)) / 2);
                StartYTAx = (int)(startTemp - tempFloat);
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }
            else if (endTemp - startTemp >= 0.5f)
            {
                YTSpanNow = 0.2f;
                // The start is passed through the one-decimal subtraction helper with zero, and
                // the axis is built upward from it.
                StartYTAx = subtractFloatOneDecimalPlaces(startTemp, 0);
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }
            else
            {
                // Under 0.5 degrees the axis is anchored at the top, 0.1 above the highest
                // reading, and runs down DIV_NUM_Y steps of 0.1.
                YTSpanNow = 0.1f;
                EndYTAx = AddFloatOneDecimalPlaces(endTemp, 0.1f);
                StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
            }
            // A start between 0 and 10 is snapped to 0 without moving EndYTAx. The caller's span
            // recalculation then sees the taller range.
            if (StartYTAx >= 0 && StartYTAx < 10)
                StartYTAx = 0;
        }

        /// <summary>
        /// \~japanese 回転速度座標ラベル変更プラス側 \~english change revolution speed ordinate label plus side
        /// </summary>
        private void ChangeRevLabelStartToEnd()
        {
            // Labels are filled in collection order from StartYRAx, each one YRSpanNow above the
            // previous.
            float ordinate = StartYRAx;
            foreach (Label item in YAxR)
            {
                item.Text = ordinate.ToString();
                ordinate += YRSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 回転速度座標ラベル変更マイナス側 \~english change revolution speed ordinate label minus side
        /// </summary>
        private void ChangeRevLabelEndToStart()
        {
            // The bottom value is derived from EndYRAx, so the last label lands on EndYRAx
            // whatever StartYRAx holds.
            float ordinate = EndYRAx - YRSpanNow * DIV_NUM_Y;
            foreach (Label item in YAxR)
            {
                item.Text = ordinate.ToString();
                ordinate += YRSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 圧力座標ラベル変更プラス側 \~english change pressure ordinate label plus side
        /// </summary>
        private void ChangePressLabelStartToEnd()
        {
            float ordinate = StartYPAx;
            foreach (Label item in YAxP)
            {
                // Rounded to one decimal, away from zero, before formatting.
                item.Text = FloatToStringOneDecimalPlaces((float)Math.Round(ordinate, 1, MidpointRounding.AwayFromZero));
                ordinate += YPSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 圧力座標ラベル変更マイナス側 \~english change pressure ordinate label minus side
        /// </summary>
        private void ChangePressLabelEndToStart()
        {
            // Labels are written from index 5 down to 0. The top label gets EndYPAx, and each
            // label below is one span less.
            float ordinate = EndYPAx;
            for (int i = 5; i >= 0; i--)
            {
                // Pressure unit index 1 gets one-decimal text. Other units show the rounded value
                // with default formatting.
                if (comboBoxPEntity1.SelectedIndex == 1)
                {
                    YAxP[i].Text = FloatToStringOneDecimalPlaces(ordinate);
                }
                else
                {
                    YAxP[i].Text = Math.Round(ordinate, 1, MidpointRounding.AwayFromZero).ToString();
                }
                ordinate -= YPSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 温度座標ラベル変更プラス側 \~english change temperature ordinate label plus side
        /// </summary>
        private void ChangeTempLabelStartToEnd()
        {
            // Start × 10 is rounded to an integer string. A trailing "0" means StartYTAx has no
            // tenths. Example: 20.0 gives "200" and qualifies, 20.3 gives "203" and does not.
            string timeBasedSeconds = (Math.Round((StartYTAx * 10), MidpointRounding.AwayFromZero)).ToString();
            // Only for temperature unit index 1, and only with room below the limit. The start is
            // lowered by 0.2 and EndYTAx is rebuilt, so the span is unchanged.
            if (timeBasedSeconds.Substring(timeBasedSeconds.Length - 1, 1) == "0"
                && StartYTAx - 0.2 >= TEMP_CELSIUS_MIN && comboBoxTEntity1.SelectedIndex == 1)
            {
                StartYTAx -= 0.2f;
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }

            // Labels show the stored axis plus TCorrectionValueFromCelsius. StartYTAx and EndYTAx
            // themselves stay uncorrected.
            float ordinate = StartYTAx + TCorrectionValueFromCelsius;
            foreach (Label item in YAxT)
            {
                item.Text = FloatToStringOneDecimalPlaces((float)Math.Round(ordinate, 1, MidpointRounding.AwayFromZero));
                ordinate += YTSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 温度座標ラベル変更マイナス側 \~english change temperature ordinate label minus side
        /// </summary>
        private void ChangeTempLabelEndToStart()
        {
            // Fills from the top down, starting at EndYTAx. There is no 0.2 shift and no extra
            // rounding before formatting.
            float ordinate = EndYTAx + TCorrectionValueFromCelsius;
            for (int i = 5; i >= 0; i--)
            {
                YAxT[i].Text = FloatToStringOneDecimalPlaces(ordinate);
                ordinate -= YTSpanNow;
            }
        }

        /// <summary>
        /// \~japanese 温度計状態チェック \~english check state of thermometer
        /// </summary>
        private void CareDisplay()
        {
            // Only the count is read under the lock. count is the last index, not the length.
            int count;
            lock (LockClass._lock_DisplayData)
            {
                count = DisplayData.Count - 1;
            }
            // Without communication, RenewDisplayF is cleared. With communication, manual scale
            // and more than six displayed samples, each call widens a division by one second and
            // recomputes EndXAx from the unchanged StartXAx.
            if (!GetTabsetsCanCommunicationF(ActiveTabIndex))
                RenewDisplayF = false;
            else if (!GetTabsetsAutoScaleF(ActiveTabIndex) && count > 5)
            {
                XTimeSpan += new TimeSpan(0, 0, 0, 1);
                EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                RefleshXTSpanTBox();
            }
        }

        /// <summary>
        /// \~japanese X軸スライダー始点にして押したイベント \~english event when X-axis slider start point pushed
        /// </summary>
        private void button3StartPoint_MouseDown(object sender, MouseEventArgs e)
        {
            // The work lives in the _substance method, which needs no event arguments.
            button3StartPoint_MouseDown_substance();
        }

        /// <summary>
        /// \~japanese X軸スライダー始点にして押したイベント \~english event when X-axis slider start point pushed
        /// </summary>
        private void button3StartPoint_MouseDown_substance()
        {
            // _under_StartPoint_f stays true for the whole run and is cleared on every exit path.
            _under_StartPoint_f = true;
            if (IgnorePushXButton())
            {
                _under_StartPoint_f = false;
                return;
            }
            // Moves only when auto-scale or the range box is off and more than MIN_DATA_BUTTON
            // samples have been collected.
            if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && _wholedata_count > MIN_DATA_BUTTON)
            {
                lock (LockClass._lock_WholeData)
                {
                    // The first collected sample is already at the left edge, so there is nothing
                    // to do.
                    DateTime time = WholeData[0].DateTimeMeasure;
                    bool anyLenght = WholeData.Any();
                    if (anyLenght && time == StartXAx)
                    {
                        _under_StartPoint_f = false;
                        return;
                    }
                }
                // This value is replaced when XStart sets StartXAx to the first collected sample.
                StartXAx = DateTime.Now;
                pictureBox13Marker_MouseUp_substace();
                // The leftward moves (start point, quick return, back) set LastLR to 1, and the
                // rightward ones set it to 2.
                LastLR = 1;
                button3StartPoint.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.StartPointWhite;
                StopRapid();
                XStart();
                // Display data is reloaded for the new window before ReleaseAxPictureBox.
                GetNewDisplayData();
                ReleaseAxPictureBox();
            }
            _under_StartPoint_f = false;
        }

        /// <summary>
        /// \~japanese スライダー押下無効条件 \~english signals slider pushing unavailable
        /// </summary>
        /// <returns>\~japanese 真：無効 \~english Truth:unavailable</returns>
        private bool IgnorePushXButton()
        {
            bool ignore = false;
            //条件１：グラフの収集データが一個以下の場合
            if (_wholedata_count < 2)
                ignore = true;
            //条件２：通信中はスケール変更決定が優先される
            if (GetTabsetsAutoScaleF(ActiveTabIndex) && checkBoxRange.Checked)
                ignore = true;
            // Either condition alone disables the X-axis buttons.
            return ignore;
        }

        /// <summary>
        /// \~japanese X軸最初データ設置用Start \~english X-axis for first data setting Start
        /// </summary>
        private void XStart()
        {
            // Compares the newest collected sample with the old EndXAx, before SetLeftXAxis moves
            // the window.
            lock (LockClass._lock_WholeData)
            {
                //外でもやる必要はあるが強制的にやる必要はある。
                if (WholeData[_wholedata_count - 1].DateTimeMeasure > EndXAx)
                    RenewDisplayF = false;//表示データ空
            }
            SetLeftXAxis();
        }

        /// <summary>
        /// \~japanese X軸左側始点設置 \~english set up X-axis left side start point
        /// </summary>
        private void SetLeftXAxis()
        {
            AllData data;
            lock (LockClass._lock_WholeData)
            {
                // A copy is taken so the lock can be released before the axis fields are written.
                data = WholeData[0].DeepCopyMyData();
            }
            StartXAx = data.DateTimeMeasure;
            // The window width is XTimeSpan × DIV_NUM_X; XTimeSpan is the time per division.
            EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
        }

        /// <summary>
        /// \~japanese クイックリターン押下時のイベント \~english event when quick return pushed
        /// </summary>
        private void button4QuickReturn_MouseDown(object sender, MouseEventArgs e)
        {
            if (IgnorePushXButton())
                return;
            pictureBox13Marker_MouseUp_substace();
            // Speed cap: a press is ignored once another half division would bring QuickReturn up
            // to the full window width.
            if (QuickReturn + DivisionTimeSpan(XTimeSpan, 2) >= MultiplyTimeSpan(XTimeSpan, DIV_NUM_X))
                return;
            lock (LockClass._lock_DisplayData)
            {
                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && DisplayData.Count > MIN_DATA_BUTTON)
                {
                    // The first displayed sample is already inside the window, so there is nothing
                    // earlier to return to.
                    if (DisplayData[0].DateTimeMeasure >= StartXAx)
                        return;
                    LastLR = 1;
                    button4QuickReturn.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.QuickReturnWhite;
                    XQuickReturn();
                    ReleaseAxPictureBox();
                }
            }
        }

        /// <summary>
        /// \~japanese X軸クイックリターン用 \~english for X-axis quick return
        /// </summary>
        private void XQuickReturn()
        {
            // Starting quick return clears rapid traverse.
            RapidTraverse = new TimeSpan(0, 0, 0, 0);
            // The first press sets one sixtieth of a division, at least one second. Each later
            // press adds half a division. Example: XTimeSpan 10 min gives 10 s, then 5 min 10 s.
            // XTimeSpan 30 s gives 0.5 s, raised to 1 s.
            if (QuickReturn == new TimeSpan(0, 0, 0, 0))
            {
                QuickReturn = DivisionTimeSpan(XTimeSpan, 60);
                if (QuickReturn < new TimeSpan(0, 0, 0, 1))
                    QuickReturn = new TimeSpan(0, 0, 0, 1);
            }
            else
                QuickReturn += DivisionTimeSpan(XTimeSpan, 2);
            // Renewal is switched off while the window is moved manually.
            RenewDisplayF = false;
        }

        /// <summary>
        /// \~japanese 戻る押下時のイベント \~english event when return button
        /// </summary>
        private void button5Back_MouseDown(object sender, MouseEventArgs e)
        {
            if (IgnorePushXButton())
                return;
            // Single steps are refused while quick return or rapid traverse is set; Stop must
            // clear them first.
            if (RapidTraverse != new TimeSpan(0, 0, 0, 0) || QuickReturn != new TimeSpan(0, 0, 0, 0))
                return;
            pictureBox13Marker_MouseUp_substace();
            lock (LockClass._lock_DisplayData)
            {
                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && DisplayData.Count > MIN_DATA_BUTTON)
                {
                    LastLR = 1;
                    // With more than one division of older data, the window steps back one
                    // division and reloads. Otherwise, if any older data exists, the start jumps
                    // to the first displayed sample without a reload.
                    if (DisplayData[0].DateTimeMeasure < StartXAx - XTimeSpan)
                    {
                        button5Back.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.BackWhite;
                        XBack();
                        GetNewDisplayData();
                        ReleaseAxPictureBox();
                    }
                    else if (DisplayData[0].DateTimeMeasure < StartXAx)
                    {
                        button5Back.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.BackWhite;
                        XBackAtOver(DisplayData[0].DateTimeMeasure);
                        ReleaseAxPictureBox();
                    }
                }
            }
        }

        /// <summary>
        /// \~japanese X軸戻る用 \~english for X-axis return
        /// </summary>
        private void XBack()
        {
            // Both edges move together, so the width is unchanged.
            StartXAx -= XTimeSpan;
            EndXAx -= XTimeSpan;
            RenewDisplayF = false;
        }

        /// <summary>
        /// \~japanese X軸戻る用超過済み \~english date exceeded for X-axis return
        /// </summary>
        private void XBackAtOver(DateTime start)
        {
            StartXAx = start;
            EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            RenewDisplayF = false;
        }

        /// <summary>
        /// \~japanese 停止押下時のイベント \~english event when suspension
        /// </summary>
        private void button6Stop_MouseDown(object sender, MouseEventArgs e)
        {
            if (IgnorePushXButton())
                return;
            // There is nothing to stop when neither speed is set.
            if (QuickReturn == new TimeSpan(0, 0, 0, 0) &&
                RapidTraverse == new TimeSpan(0, 0, 0, 0))
                return;
            pictureBox13Marker_MouseUp_substace();
            lock (LockClass._lock_DisplayData)
            {
                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && DisplayData.Count > MIN_DATA_BUTTON)
                {
                    button6Stop.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.StopWhite;
                    // Besides the button image, clearing both speeds is the whole effect of Stop.
                    QuickReturn = new TimeSpan(0, 0, 0, 0);
                    RapidTraverse = new TimeSpan(0, 0, 0, 0);
                    ReleaseAxPictureBox();
                }
            }
        }

        /// <summary>
        /// \~japanese 次押下時のイベント \~english event when next pushed
        /// </summary>
        private void button7Next_MouseDown(object sender, MouseEventArgs e)
        {
            if (IgnorePushXButton())
                return;
            lock (LockClass._lock_WholeData)
            {
                //条件１：スケールラインは最後の場合
                if (EndXAx == WholeData[_wholedata_count - 1].DateTimeMeasure)
                    return;
                //条件２：収集データは初始データで、ディスプレイデータが最後に近い場合
                if (EndXAx > WholeData[_wholedata_count - 1].DateTimeMeasure - new TimeSpan(0, 0, 0, 5) &&
                    EndXAx < WholeData[_wholedata_count - 1].DateTimeMeasure + new TimeSpan(0, 0, 0, 1) &&
                    StartXAx == WholeData[0].DateTimeMeasure)
                    return;
                // Less recorded time than one window means all the data already fits, so there is
                // nothing to scroll to.
                if (WholeData[_wholedata_count - 1].DateTimeMeasure - WholeData[0].DateTimeMeasure < MultiplyTimeSpan(XTimeSpan, DIV_NUM_X))
                    return;
            }

            // As with Back, stepping is refused while a fast move is set.
            if (RapidTraverse != new TimeSpan(0, 0, 0, 0) || QuickReturn != new TimeSpan(0, 0, 0, 0))
                return;

            lock (LockClass._lock_DisplayData)
            {
                int count = DisplayData.Count;
                if (count <= 1)
                    return;
                // The newest displayed sample already sits on the right edge.
                if (DisplayData[count - 1].DateTimeMeasure == EndXAx)
                    return;
                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && count > MIN_DATA_BUTTON && DisplayData[count - 1].DateTimeMeasure > EndXAx)
                {
                    LastLR = 2;
                    pictureBox13Marker_MouseUp_substace();
                    // With a full division of newer data, the window steps by XTimeSpan. Otherwise
                    // XNextAtOver aligns the right edge just past the newest sample.
                    if (DisplayData[count - 1].DateTimeMeasure >= EndXAx + XTimeSpan)
                    {
                        button7Next.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.NextWhite;
                        XNext();
                        ReleaseAxPictureBox();
                    }
                    else
                    {
                        button7Next.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.NextWhite;
                        XNextAtOver(DisplayData[count - 1].DateTimeMeasure);
                        ReleaseAxPictureBox();
                    }
                    // The display data is reloaded and counted again. Renewal is on only when
                    // communicating and the newest sample falls within StartXAx..EndXAx.
                    GetNewDisplayData();
                    count = DisplayData.Count;
                    if (GetTabsetsCommunicatoinF(ActiveTabIndex) &&
                        DisplayData[count - 1].DateTimeMeasure <= EndXAx &&
                        DisplayData[count - 1].DateTimeMeasure >= StartXAx)
                    {
                        RenewDisplayF = true;
                    }
                    else
                    {
                        RenewDisplayF = false;
                    }
                }
            }
        }

        /// <summary>
        /// \~japanese X軸次用 \~english for X-axis next
        /// </summary>
        private void XNext()
        {
            // The window moves right by one division and keeps its width.
            StartXAx += XTimeSpan;
            EndXAx += XTimeSpan;
        }

        /// <summary>
        /// \~japanese X軸次用超過済み \~english date exceeded for X-axis next
        /// </summary>
        private void XNextAtOver(DateTime end)
        {
            // The end is set two seconds past the newest sample t, so EndXAx = t + 2 s. If the
            // window would then start before the first collected sample, it is pinned there
            // instead, keeping its width.
            EndXAx = end + new TimeSpan(0, 0, 0, 2);
            StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            DateTime wholeStart;
            lock (LockClass._lock_WholeData)
            {
                wholeStart = WholeData[0].DateTimeMeasure;
            }
            if (wholeStart > StartXAx)
            {
                StartXAx = wholeStart;
                EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            }
        }

        /// <summary>
        /// \~japanese ラピッドトラバース押下時のイベント \~english events push when rapid traverse
        /// </summary>
        private void button8RapidTraverse_MouseDown(object sender, MouseEventArgs e)
        {
            if (IgnorePushXButton())
                return;
            // The same speed cap as quick return, applied to RapidTraverse.
            if (RapidTraverse + DivisionTimeSpan(XTimeSpan, 2) >= MultiplyTimeSpan(XTimeSpan, DIV_NUM_X))
                return;
            // The same end-of-data guards as Next, without its recorded-duration check.
            lock (LockClass._lock_WholeData)
            {
                //条件１：スケールラインは最後の場合
                if (EndXAx == WholeData[_wholedata_count - 1].DateTimeMeasure)
                    return;
                //条件２：収集データは初始データで、ディスプレイデータが最後に近い場合
                if (EndXAx > WholeData[_wholedata_count - 1].DateTimeMeasure - new TimeSpan(0, 0, 0, 5) &&
                    EndXAx < WholeData[_wholedata_count - 1].DateTimeMeasure + new TimeSpan(0, 0, 0, 1) &&
                    StartXAx == WholeData[0].DateTimeMeasure)
                    return;
            }
            lock (LockClass._lock_DisplayData)
            {
                int count = DisplayData.Count;
                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                && count > MIN_DATA_BUTTON && DisplayData[count - 1].DateTimeMeasure > EndXAx)
                {
                    pictureBox13Marker_MouseUp_substace();
                    LastLR = 2;
                    button8RapidTraverse.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.RapidTraverseWhite;
                    XRapidTraverse();
                    ReleaseAxPictureBox();
                    if (!GetTabsetsCommunicatoinF(ActiveTabIndex))
                        RenewDisplayF = false;
                }
            }
        }

        /// <summary>
        /// \~japanese X軸ラピッドトラバース用 \~english for X-axis rapid traverse
        /// </summary>
        private void XRapidTraverse()
        {
            // Clears QuickReturn. The first press sets one sixtieth of a division, at least one
            // second; later presses add half a division.
            QuickReturn = new TimeSpan(0, 0, 0, 0);
            if (RapidTraverse == new TimeSpan(0, 0, 0, 0))
            {
                RapidTraverse = DivisionTimeSpan(XTimeSpan, 60);
                if (RapidTraverse < new TimeSpan(0, 0, 0, 1))
                    RapidTraverse = new TimeSpan(0, 0, 0, 1);
            }
            else
                RapidTraverse += DivisionTimeSpan(XTimeSpan, 2);
            RenewDisplayF = false;
        }

        /// <summary>
        /// \~japanese スライダー終点押下時のイベント \~english events when slider ending point pushed
        /// </summary>
        private void button9EndPoint_MouseDown(object sender, MouseEventArgs e)
        {
            // The work lives in the public _substance method.
            button9EndPoint_MouseDown_substance();
        }

        /// <summary>
        /// \~japanese スライダー終点押下時のイベント \~english event When slider ending point pushed
        /// </summary>
        public void button9EndPoint_MouseDown_substance()
        {
            // _under_EndPint_f stays true for the whole run and is cleared on every exit path.
            _under_EndPint_f = true;
            if (CheckIgnoreAtPushEnd())
            {
                _under_EndPint_f = false;
                return;
            }
            lock (LockClass._lock_DisplayData)
            {
                // count is the last index here, so the MIN_DATA_BUTTON test below needs at least
                // MIN_DATA_BUTTON + 2 samples.
                int count = DisplayData.Count - 1;
                if (count <= 0)
                {
                    _under_EndPint_f = false;
                    return;
                }
                if (DisplayData[count].DateTimeMeasure == EndXAx)
                {
                    _under_EndPint_f = false;
                    return;
                }

                if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)
                    && count > MIN_DATA_BUTTON && DisplayData[count].DateTimeMeasure > EndXAx)
                {
                    pictureBox13Marker_MouseUp_substace();
                    LastLR = 2;
                    // Jumping to the end cancels both fast moves.
                    QuickReturn = new TimeSpan(0, 0, 0, 0);
                    RapidTraverse = new TimeSpan(0, 0, 0, 0);
                    button9EndPoint.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.EndPointWhite;
                    EndPoint();
                    // RenewDisplayF follows GetTabsetsCommunicatoinF for the active tab.
                    if (!GetTabsetsCommunicatoinF(ActiveTabIndex))
                        RenewDisplayF = false;
                    else
                        RenewDisplayF = true;
                    GetNewDisplayData();
                    ReleaseAxPictureBox();
                }
            }
            _under_EndPint_f = false;
        }

        /// <summary>
        /// \~japanese エンドポイント押下無効条件 \~english conditions for end point pushing unavailable
        /// </summary>
        /// <returns>\~japanese 真：無効 \~english truth:unavailable</returns>
        private bool CheckIgnoreAtPushEnd()
        {
            // After the IgnorePushXButton test, every check is evaluated, and any one of them sets
            // ignore.
            bool ignore = false;
            if (IgnorePushXButton())
                return true;

            lock (LockClass._lock_WholeData)
            {
                //条件２：スケールラインは最後の場合
                if (EndXAx == WholeData[_wholedata_count - 1].DateTimeMeasure)
                    ignore = true;
                //条件３：収集データは初始データで、ディスプレイデータが最後に近い場合
                if (EndXAx > WholeData[_wholedata_count - 1].DateTimeMeasure - new TimeSpan(0, 0, 0, 5) &&
                    EndXAx < WholeData[_wholedata_count - 1].DateTimeMeasure + new TimeSpan(0, 0, 0, 1) &&
                    StartXAx == WholeData[0].DateTimeMeasure)
                    ignore = true;
                if (WholeData[_wholedata_count - 1].DateTimeMeasure - WholeData[0].DateTimeMeasure < MultiplyTimeSpan(XTimeSpan, DIV_NUM_X))
                    ignore = true;
            }
            return ignore;
        }

        /// <summary>
        /// \~japanese X軸エンドポイント用 \~english for X-axis end point
        /// </summary>
        private void EndPoint()
        {
            lock (LockClass._lock_WholeData)
            {
                int count = _wholedata_count - 1;
                // While the tab can communicate, EndXAx is two seconds past the newest sample;
                // otherwise it is the newest sample exactly.
                if (GetTabsetsCanCommunicationF(ActiveTabIndex))
                    EndXAx = WholeData[count].DateTimeMeasure + new TimeSpan(0, 0, 0, 2);
                else
                    EndXAx = WholeData[count].DateTimeMeasure;
            }
            // The lock is released between the two blocks. If the window would begin before the
            // first collected sample, the start is pinned there and the width kept.
            StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            lock (LockClass._lock_WholeData)
            {
                if (StartXAx < WholeData[0].DateTimeMeasure)
                {
                    StartXAx = WholeData[0].DateTimeMeasure;
                    EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                }
            }
        }

        /// <summary>
        /// \~japanese 縦座標の最大値を上げる \~english rise maximum value of vertical coordinate
        /// </summary>
        private void button10Up_MouseDown(object sender, MouseEventArgs e)
        {
            // Needs two collected samples, manual scale and more than MIN_DATA_BUTTON displayed
            // samples.
            if (_wholedata_count < 2)
                return;
            lock (LockClass._lock_DisplayData)
            {
                if (!GetTabsetsAutoScaleF(ActiveTabIndex) && DisplayData.Count > MIN_DATA_BUTTON)
                {
                    // Case 1 moves the temperature axis, 2 the pressure axis and 3 the revolution
                    // axis. Case 0 changes nothing but still refreshes the text boxes.
                    switch (SelectedYAxis)
                    {
                        case 0:
                            break;
                        case 1:
                            // The early returns skip AxisTexttoTBox as well as the image change.
                            if (EndYTAx >= TEMP_CELSIUS_MAX)
                                return;
                            button10Up.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.UpWhite;
                            SetTLabelUp();
                            break;
                        case 2:
                            // The pressure axis cannot move while homing is ticked. Its ceiling is
                            // PressureMax × PressCofficient, truncated to int.
                            if (checkBoxHoming.Checked)
                                return;
                            if (EndYPAx >= (int)(PressureMax * PressCofficient))
                                return;
                            button10Up.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.UpWhite;
                            SetPLabelUp();
                            break;
                        case 3:
                            if (!(EndYRAx < REVOLUTION_MAX))
                                return;
                            button10Up.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.UpWhite;
                            SetRLabelUp();
                            break;
                    }
                    AxisTexttoTBox();
                }
            }
        }

        /// <summary>
        /// \~japanese 温度縦座標の最大値を上げる \~english rise temperature maximum value of vertical coordinate
        /// </summary>
        private void SetTLabelUp()
        {
            //間隔常用値設定
            if (YTSpanNow > 1f)
            {
                // Spans above 1 are rounded to whole degrees and shown in textBox13YScale, so
                // later presses work on a whole-number span.
                YTSpanNow = (float)(Math.Round(YTSpanNow, MidpointRounding.AwayFromZero));
                textBox13YScale.Text = YTSpanNow.ToString();
            }

            //縦軸最大値処理
            if (EndYTAx + YTSpanNow > TEMP_CELSIUS_MAX)
            {
                // At the ceiling, the axis top is pinned at TEMP_CELSIUS_MAX and the span kept.
                EndYTAx = TEMP_CELSIUS_MAX;
                StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
            }
            else
            {
                // temp is the second-to-last character of the one-decimal text of StartYTAx. It
                // stays null when that text is shorter than three characters.
                string temp = null;
                if (FloatToStringOneDecimalPlaces(StartYTAx).Length >= 3)
                {
                    temp = FloatToStringOneDecimalPlaces(StartYTAx).Substring(FloatToStringOneDecimalPlaces(StartYTAx).Length - 2, 1);
                }
                // For unit index 1, when temp is not ".", the start is first lowered by 3.2 (span
                // 5 or more) or by 0.2 (span 0.5 or more).
                if (comboBoxTEntity1.SelectedIndex == 1
                    && YTSpanNow >= 5
                    && temp != ".")
                    StartYTAx -= 3.2f;
                else if (comboBoxTEntity1.SelectedIndex == 1
                    && YTSpanNow >= 0.5
                    && temp != ".")
                    StartYTAx -= 0.2f;
                // Both ends shift up by one span. Example: StartYTAx 20, span 5, no unit shift
                // gives StartYTAx 25 and EndYTAx 25 + 5 × DIV_NUM_Y.
                EndYTAx = StartYTAx + YTSpanNow + YTSpanNow * DIV_NUM_Y;
                StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
            }
            for (int i = 0; i <= 5; i++)
            {

                // Labels are recomputed from the new start, with the display correction added.
                YAxT[i].Text = FloatToStringOneDecimalPlaces(StartYTAx + i * YTSpanNow + TCorrectionValueFromCelsius);
            }
        }

        /// <summary>
        /// \~japanese 压力縦座標の最大値を上げる \~english rise pressure maximum value of vertical coordinate
        /// </summary>
        private void SetPLabelUp()
        {
            // End rises by one span but not past the truncated pressure ceiling. Start is then
            // derived from End, so the whole axis shifts.
            if (EndYPAx + YPSpanNow > (int)(PressureMax * PressCofficient))
            {
                EndYPAx = (int)(PressureMax * PressCofficient);
            }
            else
            {
                EndYPAx += YPSpanNow;
            }
            for (int i = 5; i >= 0; i--)
            {
                // SelectedIndex + 1 == 2 means unit index 1, shown with one decimal. Other units
                // truncate to an integer.
                if (comboBoxPEntity1.SelectedIndex + 1 == 2)
                {
                    YAxP[i].Text = FloatToStringOneDecimalPlaces(EndYPAx - YPSpanNow * (DIV_NUM_Y - i));
                }
                else
                {
                    YAxP[i].Text = ((int)(EndYPAx - YPSpanNow * (DIV_NUM_Y - i))).ToString();
                }
            }
            StartYPAx = EndYPAx - 5 * YPSpanNow;
        }

        /// <summary>
        /// \~japanese 回転数縦座標の最大値を上げる \~english rise revolution speed maximum value of vertical coordinate
        /// </summary>
        private void SetRLabelUp()
        {
            // Near the top, the labels are rebuilt to end at REVOLUTION_MAX. Otherwise each
            // label's current text is parsed and raised by YRSpanNow, so label text must be an
            // integer.
            if (EndYRAx + YRSpanNow > REVOLUTION_MAX)
            {
                for (int i = 5; i >= 0; i--)
                {
                    YAxR[i].Text = (REVOLUTION_MAX - YRSpanNow * (DIV_NUM_Y - i)).ToString();
                }
            }
            else
            {
                for (int i = 5; i >= 0; i--)
                {
                    YAxR[i].Text = (int.Parse(YAxR[i].Text) + YRSpanNow).ToString();
                }
            }
            // The bounds are read back from the first and last labels, so the labels are the
            // source for StartYRAx and EndYRAx.
            StartYRAx = int.Parse(YAxR[0].Text);
            EndYRAx = int.Parse(YAxR[5].Text);
        }

        /// <summary>
        /// \~japanese 縦座標の最小値を下げる \~english lower Minimum value of vertical coordinate
        /// </summary>
        private void button11Down_MouseDown(object sender, MouseEventArgs e)
        {
            // Same preconditions as Up.
            if (_wholedata_count < 2)
                return;
            lock (LockClass._lock_DisplayData)
            {
                if (!GetTabsetsAutoScaleF(ActiveTabIndex) && DisplayData.Count > MIN_DATA_BUTTON)
                {
                    switch (SelectedYAxis)
                    {
                        case 0:
                            break;
                        case 1:
                            // Temperature stops at TEMP_CELSIUS_MIN, pressure at 0 and while
                            // homing is ticked, revolution speed at 0.
                            if (StartYTAx <= TEMP_CELSIUS_MIN)
                                return;
                            button11Down.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.DownWhite;
                            SetTLabelDown();
                            break;
                        case 2:
                            if (checkBoxHoming.Checked)
                                return;
                            if (StartYPAx <= 0)
                                return;
                            button11Down.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.DownWhite;
                            SetPLabelDown();
                            break;
                        case 3:
                            if (!(StartYRAx > 0))
                                return;
                            button11Down.BackgroundImage = global::JALVORIO.NVC_3000.MONITOR.Properties.Resources.DownWhite;
                            SetRLabelDown();
                            break;
                    }
                    AxisTexttoTBox();
                }
            }
        }

        /// <summary>
        /// \~japanese 温度縦座標の最小値を下げる \~english lower temperature minimum value of vertical coordinate
        /// </summary>
        private void SetTLabelDown()
        {
            if (YTSpanNow > 1f)
            {
                // The same whole-number rounding of the span as in SetTLabelUp.
                YTSpanNow = (float)(Math.Round(YTSpanNow, MidpointRounding.AwayFromZero));
                textBox13YScale.Text = YTSpanNow.ToString();
            }

            // Without a full span of room below, the start is pinned to TEMP_CELSIUS_MIN and the
            // top rebuilt.
            if (StartYTAx - YTSpanNow < TEMP_CELSIUS_MIN)
            {
                StartYTAx = TEMP_CELSIUS_MIN;
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }
            else
            {
                // Shifts down one span, computed from EndYTAx: Start = End − span − span ×
                // DIV_NUM_Y.
                StartYTAx = EndYTAx - YTSpanNow - YTSpanNow * DIV_NUM_Y;
                string temp = null;
                if (FloatToStringOneDecimalPlaces(StartYTAx).Length >= 3)
                {
                    temp = FloatToStringOneDecimalPlaces(StartYTAx).Substring(FloatToStringOneDecimalPlaces(StartYTAx).Length - 2, 1);
                }
                // The same unit adjustment as SetTLabelUp, applied only if the start stays at or
                // above TEMP_CELSIUS_MIN.
                if (comboBoxTEntity1.SelectedIndex == 1
                    && YTSpanNow >= 5
                    && StartYTAx - 3.2f >= TEMP_CELSIUS_MIN
                    && temp != ".")
                    StartYTAx -= 3.2f;
                else if (comboBoxTEntity1.SelectedIndex == 1
                    && YTSpanNow >= 0.5
                    && StartYTAx - 0.2f >= TEMP_CELSIUS_MIN
                    && temp != ".")
                    StartYTAx -= 0.2f;
                // Final clamp, after which the top is rebuilt from the start.
                if (StartYTAx < TEMP_CELSIUS_MIN)
                    StartYTAx = TEMP_CELSIUS_MIN;
                EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
            }
            for (int i = 0; i <= 5; i++)
            {

                YAxT[i].Text = FloatToStringOneDecimalPlaces(StartYTAx + i * YTSpanNow + TCorrectionValueFromCelsius);
            }
        }

        /// <summary>
        /// \~japanese 压力縦座標の最小値を下げる \~english lower pressure minimum value of vertical coordinate
        /// </summary>
        private void SetPLabelDown()
        {
            // Start drops by one span but never below zero.
            if (StartYPAx - YPSpanNow < 0)
            {
                StartYPAx = 0;
            }
            else
            {
                StartYPAx -= YPSpanNow;
                if (StartYPAx < 0)
                    StartYPAx = 0;
            }
            for (int i = 0; i <= 5; i++)
            {
                if (comboBoxPEntity1.SelectedIndex + 1 == 2)
                {
                    YAxP[i].Text = FloatToStringOneDecimalPlaces(StartYPAx + YPSpanNow * i);
                }
                else
                {
                    YAxP[i].Text = ((int)(StartYPAx + YPSpanNow * i)).ToString();
                }
            }
            // End follows the new start, keeping DIV_NUM_Y spans.
            EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
        }

        /// <summary>
        /// \~japanese 回転数縦座標の最小値を下げる \~english lower revulution speed minimum value of vertical coordinate
        /// </summary>
        private void SetRLabelDown()
        {
            // When a step would go below zero, the labels are rebuilt as 0, span, 2 × span and so
            // on. Otherwise each parsed label drops by YRSpanNow.
            if (StartYRAx - YRSpanNow < 0)
            {
                for (int i = 0; i <= 5; i++)
                {
                    YAxR[i].Text = (YRSpanNow * i).ToString();
                }
            }
            else
            {
                for (int i = 0; i <= 5; i++)
                {
                    YAxR[i].Text = (int.Parse(YAxR[i].Text) - YRSpanNow).ToString();
                }
            }
            // The bounds are again taken from the label text.
            StartYRAx = int.Parse(YAxR[0].Text);
            EndYRAx = int.Parse(YAxR[5].Text);
        }
        #endregion
    }
}
