/*
 * Handles the zoom buttons of the graph form. The Y buttons take the display-data lock, find the
 * midpoint of the selected axis's current range and pass it to SetTScaleLabel, SetPScaleLabel or
 * SetRScaleLabel with a factor of 0.5 or 2. Those methods rescale the shared static span per
 * division, snap it to preset values, fit StartY*Ax/EndY*Ax inside the axis limits and rewrite the
 * axis labels. The X buttons step the static XTimeSpan through a ladder of preset durations, then
 * place StartXAx/EndXAx around the old center against the first and last samples of WholeData.
 * Every handler reads and writes static UIGraph fields, so each axis method must run after its
 * span has been set.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    using JALVORIO.NVC_3000.MONITOR.Properties;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class UIGraph : Form
    {
        /// <summary>
        /// Applies a factor of 0.5 to the selected Y axis's span per division, so the same number
        /// of divisions covers half the range around the current midpoint. It needs at least two
        /// whole-data samples and more than MIN_DATA_BUTTON display samples. It also needs either
        /// auto-scale off for the active tab or the Homing box checked.
        /// </summary>
        private void button12YExtend_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._wholedata_count < 2) return;
            lock (LockClass._lock_DisplayData)
            {
                // The trailing count test applies to both branches, so the Homing path also needs
                // more than MIN_DATA_BUTTON display samples.
                if (((!this.GetTabsetsAutoScaleF(this.ActiveTabIndex) && (this.DisplayData.Count > this.MIN_DATA_BUTTON)) || this.checkBoxHoming.Checked) && (this.DisplayData.Count > this.MIN_DATA_BUTTON))
                {
                    // Integer midpoint computed as (max - min) / 2 + min, truncating toward zero:
                    // End 105 and Start 0 give 52. func2 is the same in float, without truncation.
                    Func<int, int, int> func = (x, y) => ((((x - y) / 2) + y));
                    Func<float, float, float> func2 = (maxd, mind) => ((((maxd - mind) / 2f) + mind));
                    // SelectedYAxis 0 changes no scale, but AxisTexttoTBox still runs after the
                    // switch.
                    switch (SelectedYAxis)
                    {
                        case 0:
                            break;

                        case 1:
                            // A span of 0.1 is the floor that SetTScaleLabel enforces, so no
                            // further halving is attempted from there.
                            if (UIGraph.YTSpanNow > 0.1f)
                            {
                                this.button12YExtend.BackgroundImage = Resources.ExtendVWhite;
                                // Arguments go in (end, start) order, matching the (max, min)
                                // parameters of the helper.
                                float temp_center = func2(UIGraph.EndYTAx, UIGraph.StartYTAx);
                                this.SetTScaleLabel(temp_center, 0.5f);
                                this.textBox13YScale.Text = UIGraph.YTSpanNow.ToString();
                            }
                            break;

                        case 2:
                            // 1 is the floor SetPScaleLabel enforces for the pressure span.
                            if (UIGraph.YPSpanNow > 1f)
                            {
                                this.button12YExtend.BackgroundImage = Resources.ExtendVWhite;
                                float num2 = func2(UIGraph.EndYPAx, UIGraph.StartYPAx);
                                this.SetPScaleLabel(num2, 0.5f);
                                // The span is shown through PressChangeInToOut, not as the raw
                                // stored value.
                                this.textBox13YScale.Text = this.PressChangeInToOut(UIGraph.YPSpanNow);
                            }
                            break;

                        case 3:
                            // At an R span of 1, a 0.5 factor would leave it unchanged in
                            // SetRScaleLabel, so the call is skipped.
                            if (UIGraph.YRSpanNow > 1)
                            {
                                this.button12YExtend.BackgroundImage = Resources.ExtendVWhite;
                                int center = func(UIGraph.EndYRAx, UIGraph.StartYRAx);
                                this.SetRScaleLabel(center, 0.5f);
                                this.textBox13YScale.Text = UIGraph.YRSpanNow.ToString();
                            }
                            break;
                    }
                    this.AxisTexttoTBox();
                }
            }
        }

        /// <summary>
        /// Counterpart of the extend handler. It applies a factor of 2 so the span per division
        /// doubles around the midpoint, under the same sample-count, auto-scale and Homing gate.
        /// </summary>
        private void button13YReduce_MouseDown(object sender, MouseEventArgs e)
        {
            if (this._wholedata_count < 2) return;
            lock (LockClass._lock_DisplayData)
            {
                if (((!this.GetTabsetsAutoScaleF(this.ActiveTabIndex) && (this.DisplayData.Count > this.MIN_DATA_BUTTON)) || this.checkBoxHoming.Checked) && (this.DisplayData.Count > this.MIN_DATA_BUTTON))
                {
                    Func<int, int, int> func = (max, min) => ((((max - min) / 2) + min));
                    Func<float, float, float> func2 = (maxd, mind) => ((((maxd - mind) / 2f) + mind));
                    switch (SelectedYAxis)
                    {
                        case 0:
                            break;

                        case 1:
                            // Stops at TEMP_SPAN_MAX, which is also the clamp applied in
                            // SetTScaleLabel.
                            if (UIGraph.YTSpanNow < TEMP_SPAN_MAX)
                            {
                                this.button13YReduce.BackgroundImage = Resources.ReduceVWhite;
                                float temp_center = func2(UIGraph.EndYTAx, UIGraph.StartYTAx);
                                this.SetTScaleLabel(temp_center, 2f);
                                this.textBox13YScale.Text = UIGraph.YTSpanNow.ToString();
                            }
                            break;

                        case 2:
                            // Upper limit is PressSpanMax * PressCofficient truncated to int, the
                            // same value SetPScaleLabel clamps to.
                            if (UIGraph.YPSpanNow < ((int)(this.PressSpanMax * this.PressCofficient)))
                            {
                                this.button13YReduce.BackgroundImage = Resources.ReduceVWhite;
                                float num2 = func2(UIGraph.EndYPAx, UIGraph.StartYPAx);
                                this.SetPScaleLabel(num2, 2f);
                                this.textBox13YScale.Text = this.PressChangeInToOut(UIGraph.YPSpanNow);
                            }
                            break;

                        case 3:
                            if (UIGraph.YRSpanNow < REV_SPAN_MAX)
                            {
                                this.button13YReduce.BackgroundImage = Resources.ReduceVWhite;
                                int center = func(UIGraph.EndYRAx, UIGraph.StartYRAx);
                                this.SetRScaleLabel(center, 2f);
                                this.textBox13YScale.Text = UIGraph.YRSpanNow.ToString();
                            }
                            break;
                    }
                    this.AxisTexttoTBox();
                }
            }
        }

        /// <summary>
        /// Scales YTSpanNow, rounds and clamps it, and derives a start and end centered on
        /// temp_center. It then snaps the span to preset steps and picks whether the window sits
        /// against the high limit, the low limit, or at the computed start. Halving runs 20 → 10 →
        /// 5 → 2 (2.5 truncated) → 1 → 0.5 → 0.2 → 0.1. Doubling runs 0.1 → 0.2 → 0.4 (snapped to
        /// 0.5) → 1 → 2 → 4 (snapped to 5) → 10.
        /// </summary>
        private void SetTScaleLabel(float temp_center, float scale)
        {
            // Rounds the scaled span to one decimal. Math.Round's default midpoint rule rounds to
            // even, so 0.5 * 0.5 gives round(2.5) = 2, which becomes 0.2, not 0.3.
            float num = (float)Math.Round((double)UIGraph.YTSpanNow * scale * 10d) / 10f;
            // Spans of 1 or more are kept as whole numbers: 5 * 0.5 = 2.5 becomes 2.
            if (num >= 1f)
            {
                UIGraph.YTSpanNow = (int)num;
            }
            else
            {
                UIGraph.YTSpanNow = num;
            }
            if (UIGraph.YTSpanNow > TEMP_SPAN_MAX)
            {
                UIGraph.YTSpanNow = TEMP_SPAN_MAX;
            }
            if (UIGraph.YTSpanNow < 0.1f)
            {
                UIGraph.YTSpanNow = 0.1f;
            }
            // Start is the center minus half the full window (span × DIV_NUM_Y). It is truncated
            // to an integer for spans of 1 or more, otherwise rounded to one decimal, and not
            // allowed below TEMP_CELSIUS_MIN.
            float num2 = temp_center - (((UIGraph.YTSpanNow * DIV_NUM_Y) / 2f));
            if (UIGraph.YTSpanNow >= 1f)
            {
                num2 = (int)num2;
            }
            else
            {
                num2 = (float)Math.Round(num2 * 10d) / 10f;
            }
            if (num2 < TEMP_CELSIUS_MIN)
            {
                num2 = TEMP_CELSIUS_MIN;
            }
            // End is built the same way and capped at TEMP_CELSIUS_MAX. Start and end use the span
            // before the preset snapping below, while the range tests further down use the snapped
            // span.
            float num3 = temp_center + (((UIGraph.YTSpanNow * DIV_NUM_Y) / 2f));
            if (UIGraph.YTSpanNow >= 1f)
            {
                num3 = (int)num3;
            }
            else
            {
                num3 = (float)Math.Round(num3 * 10d) / 10f;
            }
            if (num3 > TEMP_CELSIUS_MAX)
            {
                num3 = TEMP_CELSIUS_MAX;
            }
            // Exact-value snaps: 0.4 → 0.5, 4 → 5, and 23 → 20 (for example 46 halved).
            if (UIGraph.YTSpanNow == 0.4f)
            {
                UIGraph.YTSpanNow = 0.5f;
            }
            if (UIGraph.YTSpanNow == 4f)
            {
                UIGraph.YTSpanNow = 5f;
            }
            if (UIGraph.YTSpanNow == 23f)
            {
                UIGraph.YTSpanNow = 20f;
            }
            // For spans of 5 or at least 10, start is truncated to a multiple of 10 toward zero:
            // 37 → 30, and -37 → -30.
            if ((UIGraph.YTSpanNow >= 10f) || (UIGraph.YTSpanNow == 5f))
            {
                num2 = ((int)(num2 / 10f)) * 10;
            }
            if (UIGraph.YTSpanNow == 0.5)
            {
                num2 = (int)num2;
            }
            // High limit is tested first: if start plus the full window reaches TEMP_CELSIUS_MAX,
            // the window is pinned to the top. Otherwise, if end minus the window reaches
            // TEMP_CELSIUS_MIN, it is pinned to the bottom. Otherwise the snapped start is used.
            if ((num2 + (UIGraph.YTSpanNow * DIV_NUM_Y)) >= TEMP_CELSIUS_MAX)
            {
                this.TOverHighSideAtReduce();
            }
            else if ((num3 - (UIGraph.YTSpanNow * DIV_NUM_Y)) <= TEMP_CELSIUS_MIN)
            {
                this.TOverLowSideAtReduce();
            }
            else
            {
                this.TInsideRangeAtReduce(num2);
            }
            int num4 = 0;
            foreach (Label label in this.YAxT)
            {
                // Label text widths change with the new values, so each label is right-aligned 10
                // pixels inside the right edge of pictureBox11TempAx, keeping its Y position.
                label.Location = new Point((this.pictureBox11TempAx.Location.X + this.pictureBox11TempAx.Width) - label.Width - 10, label.Location.Y);
                num4++;
            }
        }

        /// <summary>
        /// Pins the temperature window's top to TEMP_CELSIUS_MAX. Label i shows TEMP_CELSIUS_MAX -
        /// span × (DIV_NUM_Y - i). TCorrectionValueFromCelsius is added only to the label text, not
        /// to StartYTAx/EndYTAx. The loop writes indices 0 to 5, so YAxT must hold at least six
        /// labels.
        /// </summary>
        private void TOverHighSideAtReduce()
        {
            for (int i = 5; i >= 0; i--)
            {
                this.YAxT[i].Text = this.FloatToStringOneDecimalPlaces(TEMP_CELSIUS_MAX - (UIGraph.YTSpanNow * (DIV_NUM_Y - i)) + this.TCorrectionValueFromCelsius);
            }
            UIGraph.EndYTAx = TEMP_CELSIUS_MAX;
            UIGraph.StartYTAx = TEMP_CELSIUS_MAX - (UIGraph.YTSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Mirror of the high-side case: the window starts at TEMP_CELSIUS_MIN, and label i shows
        /// the minimum plus i spans, with the correction added to the text only.
        /// </summary>
        private void TOverLowSideAtReduce()
        {
            for (int i = 0; i <= 5; i++)
            {
                this.YAxT[i].Text = this.FloatToStringOneDecimalPlaces((TEMP_CELSIUS_MIN + (UIGraph.YTSpanNow * i)) + this.TCorrectionValueFromCelsius);
            }
            UIGraph.StartYTAx = TEMP_CELSIUS_MIN;
            UIGraph.EndYTAx = TEMP_CELSIUS_MIN + (UIGraph.YTSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Uses the computed start unless comboBoxTEntity1 has index 1. In that case the start is
        /// lowered by 3.2 when the span is at least 5, or by 0.2 when the span is at least 0.5, but
        /// only if the result stays at or above TEMP_CELSIUS_MIN. Labels then step up by one span
        /// each from that start.
        /// </summary>
        private void TInsideRangeAtReduce(float min)
        {
            if (((min - 3.2) >= TEMP_CELSIUS_MIN) && ((UIGraph.YTSpanNow >= 5f) && (this.comboBoxTEntity1.SelectedIndex == 1)))
            {
                min -= 3.2f;
            }
            else if (((min - 0.2) >= TEMP_CELSIUS_MIN) && ((UIGraph.YTSpanNow >= 0.5) && (this.comboBoxTEntity1.SelectedIndex == 1)))
            {
                min -= 0.2f;
            }
            int num = 0;
            foreach (Label label in this.YAxT)
            {
                label.Text = this.FloatToStringOneDecimalPlaces((min + (UIGraph.YTSpanNow * num)) + this.TCorrectionValueFromCelsius);
                num++;
            }
            UIGraph.StartYTAx = min;
            // End is derived from the possibly lowered start, so the window width stays span ×
            // DIV_NUM_Y.
            UIGraph.EndYTAx = min + (UIGraph.YTSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Pressure counterpart of SetTScaleLabel, working in whole numbers once the span is at
        /// least 1. Halving runs 100 → 50 → 25 → 12 (snapped to 10) → 5 → 2 → 1. Doubling runs 1 →
        /// 2 → 4 (snapped to 5) → 10 → 20 → 40 (snapped to 50) → 100. A span of 1 halved truncates
        /// to 0 and is lifted back to 1 by the floor below.
        /// </summary>
        private void SetPScaleLabel(float center, float scale)
        {
            if (UIGraph.YPSpanNow >= 1f)
            {
                UIGraph.YPSpanNow = (int)(UIGraph.YPSpanNow * scale);
            }
            else if (UIGraph.YPSpanNow == 1f)
            {
                UIGraph.YPSpanNow += 1f;
            }
            // Span is clamped to [1, int(PressSpanMax × PressCofficient)] before the window is
            // derived.
            if (UIGraph.YPSpanNow > ((int)(this.PressSpanMax * this.PressCofficient)))
            {
                UIGraph.YPSpanNow = (int)(this.PressSpanMax * this.PressCofficient);
            }
            if (UIGraph.YPSpanNow < 1f)
            {
                UIGraph.YPSpanNow = 1f;
            }
            // Start is the center minus half the window, truncated and floored at 0. End is the
            // center plus half the window, truncated and capped at int(PressureMax ×
            // PressCofficient).
            float num = center - (((UIGraph.YPSpanNow * DIV_NUM_Y) / 2f));
            if (UIGraph.YPSpanNow >= 1f)
            {
                num = (int)num;
            }
            if (num < 0f)
            {
                num = 0f;
            }
            float num2 = center + (((UIGraph.YPSpanNow * DIV_NUM_Y) / 2f));
            if (UIGraph.YPSpanNow >= 1f)
            {
                num2 = (int)num2;
            }
            if (num2 > ((int)(this.PressureMax * this.PressCofficient)))
            {
                num2 = (int)(this.PressureMax * this.PressCofficient);
            }
            // Preset snaps: 4 → 5, 40 → 50, 110 → 100, 82 → 100, anything from 8 to 13 → 10, and
            // anything from 45 to 55 → 50.
            if (UIGraph.YPSpanNow == 4f)
            {
                UIGraph.YPSpanNow = 5f;
            }
            if (UIGraph.YPSpanNow == 40f)
            {
                UIGraph.YPSpanNow = 50f;
            }
            if (UIGraph.YPSpanNow == 110f)
            {
                UIGraph.YPSpanNow = 100f;
            }
            if ((UIGraph.YPSpanNow >= 8f) && (UIGraph.YPSpanNow <= 13f))
            {
                UIGraph.YPSpanNow = 10f;
            }
            if ((UIGraph.YPSpanNow >= 45f) && (UIGraph.YPSpanNow <= 55f))
            {
                UIGraph.YPSpanNow = 50f;
            }
            if (UIGraph.YPSpanNow == 82f)
            {
                UIGraph.YPSpanNow = 100f;
            }
            // Start is already non-negative here, so truncating to a multiple of 10 rounds down:
            // 47 → 40.
            if ((UIGraph.YPSpanNow >= 10f) || (UIGraph.YPSpanNow == 5f))
            {
                num = ((int)(num / 10f)) * 10;
            }
            // Unlike the temperature path, the low side is tested first. If end minus the full
            // window reaches 0, the window starts at 0. Otherwise, if start plus the window
            // reaches the pressure maximum, it is pinned to the top.
            if ((num2 - (UIGraph.YPSpanNow * DIV_NUM_Y)) <= 0f)
            {
                this.POverLowSideAtReduce();
            }
            else if ((num + (UIGraph.YPSpanNow * DIV_NUM_Y)) >= ((int)(this.PressureMax * this.PressCofficient)))
            {
                this.POverHighSideAtReduce();
            }
            else
            {
                this.PInsideRangeAtReduce(num);
            }
        }

        /// <summary>
        /// Window pinned to start at 0. Pressure labels get no correction value, so text and stored
        /// axis values match.
        /// </summary>
        private void POverLowSideAtReduce()
        {
            for (int i = 0; i <= 5; i++)
            {
                this.YAxP[i].Text = this.FloatToStringOneDecimalPlaces(0f + (UIGraph.YPSpanNow * i));
            }
            UIGraph.StartYPAx = 0f;
            UIGraph.EndYPAx = 0f + (UIGraph.YPSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Window pinned to end at int(PressureMax × PressCofficient), with label i at that top
        /// minus span × (DIV_NUM_Y - i).
        /// </summary>
        private void POverHighSideAtReduce()
        {
            for (int i = 5; i >= 0; i--)
            {
                this.YAxP[i].Text = this.FloatToStringOneDecimalPlaces(((int)(this.PressureMax * this.PressCofficient)) - (UIGraph.YPSpanNow * (DIV_NUM_Y - i)));
            }
            UIGraph.EndYPAx = (int)(this.PressureMax * this.PressCofficient);
            UIGraph.StartYPAx = ((int)(this.PressureMax * this.PressCofficient)) - (UIGraph.YPSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Labels step by one span from min across every label in YAxP, and the end is min plus the
        /// full window.
        /// </summary>
        private void PInsideRangeAtReduce(float min)
        {
            int num = 0;
            foreach (Label label in this.YAxP)
            {
                label.Text = this.FloatToStringOneDecimalPlaces(min + (UIGraph.YPSpanNow * num));
                num++;
            }
            UIGraph.StartYPAx = min;
            UIGraph.EndYPAx = min + (UIGraph.YPSpanNow * DIV_NUM_Y);
        }

        /// <summary>
        /// Integer version for the R axis. A span above 1 is multiplied and truncated (3 × 0.5 →
        /// 1). A span of 1 only grows, becoming 2, when scale exceeds 1. The result is clamped to
        /// [1, REV_SPAN_MAX], and 35 snaps to 40 and 4 to 5. Doubling from 1 gives 2, 4 → 5, 10,
        /// 20, 40.
        /// </summary>
        private void SetRScaleLabel(int center, float scale)
        {
            if (UIGraph.YRSpanNow > 1)
            {
                UIGraph.YRSpanNow = (int)(UIGraph.YRSpanNow * scale);
            }
            else if ((UIGraph.YRSpanNow == 1) && (scale > 1f))
            {
                UIGraph.YRSpanNow++;
            }
            if (UIGraph.YRSpanNow > REV_SPAN_MAX)
            {
                UIGraph.YRSpanNow = REV_SPAN_MAX;
            }
            else if (UIGraph.YRSpanNow < 1)
            {
                UIGraph.YRSpanNow = 1;
            }
            if (UIGraph.YRSpanNow == 35)
            {
                UIGraph.YRSpanNow = 40;
            }
            if (UIGraph.YRSpanNow == 4)
            {
                UIGraph.YRSpanNow = 5;
            }
            // Start uses integer division: center 100 with span 10 and DIV_NUM_Y × 10 = 50 gives
            // 100 - 25 = 75 before the adjustments below.
            int num = center - ((UIGraph.YRSpanNow * DIV_NUM_Y) / 2);
            // A computed start of exactly 0x4b is replaced by 50 before the multiple-of-10
            // rounding.
            if (num == 0x4b)
            {
                num = 50;
            }
            // Starts above 10 are rounded down to a multiple of 10 (57 → 50). Starts from 0 to 10
            // are kept, and negative starts are handled next.
            if (num > 10)
            {
                num = (num / 10) * 10;
            }
            int num2 = num + (UIGraph.YRSpanNow * DIV_NUM_Y);
            // The window width is always span × DIV_NUM_Y. A negative start pins it to 0, and an
            // end past REVOLUTION_MAX pins it to that maximum. Otherwise the rounded start is
            // used.
            if (num < 0)
            {
                UIGraph.StartYRAx = 0;
                UIGraph.EndYRAx = UIGraph.StartYRAx + (UIGraph.YRSpanNow * DIV_NUM_Y);
            }
            else if (num2 > REVOLUTION_MAX)
            {
                UIGraph.EndYRAx = REVOLUTION_MAX;
                UIGraph.StartYRAx = UIGraph.EndYRAx - (UIGraph.YRSpanNow * DIV_NUM_Y);
            }
            else
            {
                UIGraph.StartYRAx = num;
                UIGraph.EndYRAx = UIGraph.StartYRAx + (UIGraph.YRSpanNow * DIV_NUM_Y);
            }
            int num3 = 0;
            foreach (Label label in this.YAxR)
            {
                // R labels are plain integers written with ToString, with no one-decimal
                // formatting.
                label.Text = (UIGraph.StartYRAx + (UIGraph.YRSpanNow * num3)).ToString();
                num3++;
            }
        }

        /// <summary>
        /// Steps the X span down to the next smaller preset. It returns early if IgnorePushXButton
        /// is true or the span is already at 1 second or less. The marker's mouse-up handling runs
        /// before any change. The rescale needs auto-scale off or the Range box unchecked, plus
        /// more than MIN_DATA_BUTTON samples. DataIntoDisplay runs whether or not that gate passed.
        /// </summary>
        private void button14XExtend_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.IgnorePushXButton()) return;
            if (UIGraph.XTimeSpan <= new TimeSpan(0, 0, 0, 1)) return;
            this.pictureBox13Marker_MouseUp_substace();
            if ((!this.GetTabsetsAutoScaleF(this.ActiveTabIndex) || !this.checkBoxRange.Checked) && (this._wholedata_count > this.MIN_DATA_BUTTON))
            {
                this.button14XExtend.BackgroundImage = Resources.ExtendHWhite;
                this.XExtend();
                this.GetNewDisplayData();
                this.SetFileContent();
                this.ReleaseAxPictureBox();
            }
            this.DataIntoDisplay();
        }

        /// <summary>
        /// Replaces XTimeSpan with the largest preset strictly smaller than it. For example, 50
        /// minutes becomes 0x30 minutes, exactly 1 hour also becomes 0x30 minutes, 20 seconds
        /// becomes 18 seconds, and anything over 2 days becomes 2 days. Nothing happens if the span
        /// is already at or below _display_data_interval seconds.
        /// </summary>
        private void XExtend()
        {
            // _display_data_interval seconds is both the threshold for acting and the floor the
            // new span is raised to.
            TimeSpan span = new TimeSpan(0, 0, 0, this._display_data_interval);
            // The center is taken before the span changes, so the narrower window is placed around
            // the previous midpoint.
            DateTime gGraphXCenter = this.GetGraphXCenter();
            if (UIGraph.XTimeSpan > span)
            {
                if (UIGraph.XTimeSpan > new TimeSpan(2, 0, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(2, 0, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(1, 12, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(1, 12, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(1, 6, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(1, 6, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(1, 0, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(1, 0, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 20, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 20, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 18, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 18, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 15, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 15, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 14, 0x18, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 14, 0x18, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 12, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 12, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 10, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 10, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 9, 0x24, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 9, 0x24, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 7, 12, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 7, 12, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 6, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 6, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 5, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 5, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 4, 0x30, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 4, 0x30, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 3, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 3, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 2, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 2, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 1, 0, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 1, 0, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0x30, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0x30, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0x2d, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0x2d, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0x24, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0x24, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 30, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 30, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0x18, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0x18, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 18, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 18, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 15, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 15, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 12, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 12, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 10, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 10, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 6, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 6, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 5, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 5, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 3, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 3, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 2, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 2, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 1, 0))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 1, 0);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 0x30))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 0x30);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 0x2d))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 0x2d);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 0x24))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 0x24);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 30))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 30);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 0x18))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 0x18);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 18))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 18);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 15))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 15);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 12))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 12);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 10))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 10);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 6))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 6);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 5))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 5);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 3))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 3);
                }
                else if (UIGraph.XTimeSpan > new TimeSpan(0, 0, 0, 2))
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 2);
                }
                else
                {
                    UIGraph.XTimeSpan = new TimeSpan(0, 0, 0, 1);
                }
                if (UIGraph.XTimeSpan <= span)
                {
                    UIGraph.XTimeSpan = span;
                }
                // Text boxes are refreshed with the new span before the axis window is moved.
                this.RefleshXTSpanTBox();
                // When RenewDisplayF is false, the full window is XTimeSpan × DIV_NUM_X. If that
                // covers all the data, it starts at the first sample. Otherwise it is centered by
                // SetStartXAxEndXAx, its end is pulled back to the last sample if it overshoots,
                // and the start is recomputed from that end.
                if (!UIGraph.RenewDisplayF)
                {
                    TimeSpan span2 = MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    if (span2 >= this.GetWholeDataAllSpan())
                    {
                        lock (LockClass._lock_WholeData)
                        {
                            UIGraph.StartXAx = this.WholeData[0].DateTimeMeasure;
                        }
                        UIGraph.EndXAx = UIGraph.StartXAx + span2;
                    }
                    else
                    {
                        this.SetStartXAxEndXAx(gGraphXCenter);
                        lock (LockClass._lock_WholeData)
                        {
                            // Last-sample index, read under the whole-data lock together with the
                            // sample it indexes.
                            int index = this._wholedata_count - 1;
                            if (this.WholeData[index].DateTimeMeasure < UIGraph.EndXAx)
                            {
                                UIGraph.EndXAx = this.WholeData[index].DateTimeMeasure;
                            }
                            UIGraph.StartXAx = UIGraph.EndXAx - MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                        }
                    }
                }
                else
                {
                    // When RenewDisplayF is true, the window is placed by the case analysis in
                    // SetXAxisAtReflesh.
                    this.SetXAxisAtReflesh(gGraphXCenter);
                }
            }
        }

        /// <summary>
        /// Returns StartXAx plus DivisionTimeSpan of the current window by 2.
        /// </summary>
        private DateTime GetGraphXCenter()
        {
            TimeSpan span;
            span = new TimeSpan();
            span = UIGraph.EndXAx - UIGraph.StartXAx;
            span = DivisionTimeSpan(span, 2);
            return (UIGraph.StartXAx + span);
        }

        /// <summary>
        /// Writes the span's TimeSpan components, not totals: 36 hours shows 1 day and 12 hours.
        /// </summary>
        private void RefleshXTSpanTBox()
        {
            this.textBox14XScaleD.Text = UIGraph.XTimeSpan.Days.ToString();
            this.textBox15XScaleH.Text = UIGraph.XTimeSpan.Hours.ToString();
            this.textBox16XScaleM.Text = UIGraph.XTimeSpan.Minutes.ToString();
            this.textBox17XScaleS.Text = UIGraph.XTimeSpan.Seconds.ToString();
        }

        /// <summary>
        /// Builds a trial window of XTimeSpan × DIV_NUM_X around center, using half the span times
        /// DIV_NUM_X as the left offset. It then compares the trial window's ends with the first
        /// and last samples to decide where the window goes. Trial windows whose start equals the
        /// first sample, or whose start is before it and whose end exactly equals the last sample
        /// outside the live case, match no branch and leave the axis unchanged.
        /// </summary>
        private void SetXAxisAtReflesh(DateTime center)
        {
            TimeSpan span = DivisionTimeSpan(UIGraph.XTimeSpan, 2);
            DateTime time = center - MultiplyTimeSpan(span, DIV_NUM_X);
            DateTime time2 = time + MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
            lock (LockClass._lock_WholeData)
            {
                int index = this._wholedata_count - 1;
                if (((time2 >= (this.WholeData[index].DateTimeMeasure - new TimeSpan(0, 0, 0, 1))) && (time2 <= (this.WholeData[index].DateTimeMeasure + new TimeSpan(0, 0, 0, 1)))) && this.GetTabsetsCanCommunicationF(this.ActiveTabIndex))
                {
                    // When the window ends within a second of the last sample while communication
                    // is possible, it is pinned to end one second after the current time. If that
                    // start lies before the data, it is pinned to the first sample instead.
                    UIGraph.EndXAx = DateTime.Now + new TimeSpan(0, 0, 0, 1);
                    UIGraph.StartXAx = UIGraph.EndXAx - MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    if (this.WholeData[0].DateTimeMeasure > UIGraph.StartXAx)
                    {
                        UIGraph.StartXAx = this.WholeData[0].DateTimeMeasure;
                        UIGraph.EndXAx = UIGraph.StartXAx + MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    }
                }
                else if ((time > this.WholeData[0].DateTimeMeasure) && (time2 < this.WholeData[index].DateTimeMeasure))
                {
                    this.SetStartXAxEndXAx(center);
                }
                else if ((time < this.WholeData[0].DateTimeMeasure) && (time2 < this.WholeData[index].DateTimeMeasure))
                {
                    UIGraph.EndXAx = this.WholeData[index].DateTimeMeasure;
                    UIGraph.StartXAx = UIGraph.EndXAx - MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    if (this.WholeData[0].DateTimeMeasure < UIGraph.StartXAx)
                    {
                        UIGraph.StartXAx = this.WholeData[0].DateTimeMeasure;
                        UIGraph.EndXAx = UIGraph.StartXAx + MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    }
                }
                else if ((time > this.WholeData[0].DateTimeMeasure) && (time2 >= this.WholeData[index].DateTimeMeasure))
                {
                    UIGraph.StartXAx = this.WholeData[0].DateTimeMeasure;
                    UIGraph.EndXAx = UIGraph.StartXAx + MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    if (UIGraph.EndXAx < this.WholeData[index].DateTimeMeasure)
                    {
                        UIGraph.EndXAx = this.WholeData[this._wholedata_count - 1].DateTimeMeasure + new TimeSpan(0, 0, 0, 1);
                        UIGraph.StartXAx = UIGraph.EndXAx - MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                    }
                }
                else if ((time < this.WholeData[0].DateTimeMeasure) && (time2 > this.WholeData[index].DateTimeMeasure))
                {
                    UIGraph.StartXAx = this.WholeData[0].DateTimeMeasure;
                    UIGraph.EndXAx = UIGraph.StartXAx + MultiplyTimeSpan(UIGraph.XTimeSpan, DIV_NUM_X);
                }
            }
        }

        /// <summary>
        /// Reads the first and last sample times under the whole-data lock. When the count minus
        /// one is 0 or less, it runs the end-point button's press. This happens if the last sample
        /// is before EndXAx. Otherwise it runs the start-point press if the first sample is after
        /// StartXAx. In either case it loops until the matching _under_ flag clears, then runs the
        /// release handler.
        /// </summary>
        private void DataIntoDisplay()
        {
            DateTime time;
            DateTime time2;
            lock (LockClass._lock_WholeData)
            {
                time = this.WholeData[0].DateTimeMeasure;
                time2 = this.WholeData[this._wholedata_count - 1].DateTimeMeasure;
            }
            if ((this._wholedata_count - 1) <= 0)
            {
                if (time2 < UIGraph.EndXAx)
                {
                    this.button9EndPoint_MouseDown_substance();
                    while (this._under_EndPint_f)
                    {
                    }
                    this.button9EndPoint_MouseUp_substance();
                }
                else if (time > UIGraph.StartXAx)
                {
                    this.button3StartPoint_MouseDown_substance();
                    while (this._under_StartPoint_f)
                    {
                    }
                    this.button3StartPoint_MouseUp_substance();
                }
            }
        }

        /// <summary>
        /// Counterpart of the X extend handler. It returns at 2 days or more, the largest preset
        /// XExtend uses, and delegates the step to XReduce. Unlike the extend path, it then calls
        /// SetRenewDisplayF instead of SetFileContent and does not call DataIntoDisplay.
        /// </summary>
        private void button15XReduce_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.IgnorePushXButton()) return;
            if (UIGraph.XTimeSpan >= new TimeSpan(2, 0, 0, 0)) return;
            this.pictureBox13Marker_MouseUp_substace();
            if ((!this.GetTabsetsAutoScaleF(this.ActiveTabIndex) || !this.checkBoxRange.Checked) && (this._wholedata_count > this.MIN_DATA_BUTTON))
            {
                this.button15XReduce.BackgroundImage = Resources.ReduceHWhite;
                this.XReduce();
                this.GetNewDisplayData();
                this.SetRenewDisplayF();
                this.ReleaseAxPictureBox();
            }
        }
    }
}
