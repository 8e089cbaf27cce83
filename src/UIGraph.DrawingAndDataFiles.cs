/*
 * Keeps the graph window's time (X) axis and its temperature, pressure and rotation (Y) axes in
 * range, draws the sample lines, reads recorded CSV files back into samples, and appends buffered
 * rows to each tab's history and user CSV files. The shared lists DisplayData and WholeData, the
 * per-tab TabSets and the warning-box list are each guarded by their own LockClass lock, and the
 * axis fields StartXAx, EndXAx, StartYTAx, EndYTAx and YTSpanNow are shared by the range, scroll
 * and drawing methods. AccessLastData is the per-sample entry point: it writes buffered files,
 * tidies warning boxes, updates the display, drives slave recording and handles units, in that
 * order. Drawing maps each sample to a pixel through CulcXAxis for time and CalcYPoint with
 * CalcAPoint for the values, and skips segments across gaps or unconnected readings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Linq;
using System.Management;
using System.Drawing.Imaging;
using System.Globalization;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// 時間、絶対確度を設定された範囲内に収めるメソッドを呼ぶ
        /// </summary>
        private void SetTempDataRangeInRange()
        {
            // Set by CheckTempRange as soon as any sample passes its filter, so it tells whether
            // the bounds below came from real data.
            bool flag = false;
            List<AllData> copy_list = new List<AllData>();

            lock (LockClass._lock_DisplayData)
            {
                copy_list = DisplayData;
            }

            // max_t starts at the top of the scale and is passed as CheckTempRange's start, so it
            // only moves down and ends as the lowest counted reading; min_t likewise ends as the
            // highest. Readings of 20.3 and 25.7 leave max_t = 20.3 and min_t = 25.7.
            float max_t = TEMP_CELSIUS_MAX;
            float min_t = TEMP_CELSIUS_MIN;

            int data_num = copy_list.Count;

            // && binds tighter than ||, so the full scale is used when no temperature series is
            // ticked, or when all three temperatures of the newest (last) sample truncate below
            // -30. A reading of -30.5 truncates to -30 and does not count; -31.2 truncates to -31
            // and does.
            if (!checkBoxVaperT1.Checked && !checkBoxBathT1.Checked && !checkBoxCoolerT1.Checked || Math.Truncate(copy_list[data_num - 1].VaperT) < -30 && Math.Truncate(copy_list[data_num - 1].BathT) < -30 && Math.Truncate(copy_list[data_num - 1].CoolerT) < -30)
            {
                StartYTAx = TEMP_CELSIUS_MIN;
                EndYTAx = TEMP_CELSIUS_MAX;
                YTSpanNow = TEMP_SPAN_MAX;
            }
            else
            {

                // Every sample contributes each ticked series separately, so the bounds cover all
                // visible temperature lines together.
                foreach (AllData alDt in copy_list)
                {
                    if (checkBoxVaperT1.Checked)
                    {
                        CheckTempRange(alDt.DateTimeMeasure, alDt.VaperT, ref max_t, ref min_t, ref flag);
                    }
                    if (checkBoxBathT1.Checked)
                    {
                        CheckTempRange(alDt.DateTimeMeasure, alDt.BathT, ref max_t, ref min_t, ref flag);
                    }
                    if (checkBoxCoolerT1.Checked)
                    {
                        CheckTempRange(alDt.DateTimeMeasure, alDt.CoolerT, ref max_t, ref min_t, ref flag);
                    }
                }

                // If no sample counted, the axis returns to the full scale and the widest span.
                if (!flag)
                {
                    StartYTAx = TEMP_CELSIUS_MIN;
                    EndYTAx = TEMP_CELSIUS_MAX;
                    YTSpanNow = TEMP_SPAN_MAX;
                }
                else
                {
                    // From here the span is recomputed from the range SetTempRoom leaves in
                    // StartYTAx and EndYTAx.
                    SetTempRoom(max_t, min_t);
                    // The span per division is rounded, and a result below 0.1 is raised to 0.1 so
                    // the axis never shows less than 0.1 per division.
                    YTSpanNow = RoundOnoDecimalPlaces((EndYTAx - StartYTAx) / DIV_NUM_Y);
                    if (YTSpanNow < 0.1f) YTSpanNow = 0.1f;
                    // The start is rebuilt downward from the end so that exactly DIV_NUM_Y
                    // divisions of the rounded span fit; EndYTAx is kept as the fixed reference.
                    StartYTAx = EndYTAx - YTSpanNow * DIV_NUM_Y;
                }
            }
        }
        /// <summary>
        /// 絶対確度を設定された範囲内に収める
        /// </summary>
        private void CheckTempRange(DateTime dt, float target_t, ref float start, ref float end, ref bool conect)
        {
            // With the range box ticked, every connected sample counts whatever its time;
            // unticked, only samples strictly between StartXAx and EndXAx count. A value outside
            // TEMP_CELSIUS_MIN..TEMP_CELSIUS_MAX does not move either bound but still sets conect,
            // so flag can be true while the bounds stay at their starting values.
            if (target_t != NvcMonitor.UNCONECTED && checkBoxRange.Checked)
            {
                // The value is compared and stored after RoundOnoDecimalPlaces, so the bounds are
                // on the same rounded grid as the span computed by the caller.
                if (RoundOnoDecimalPlaces(target_t) < start && RoundOnoDecimalPlaces(target_t) >= TEMP_CELSIUS_MIN) start = RoundOnoDecimalPlaces(target_t);
                if (RoundOnoDecimalPlaces(target_t) > end && RoundOnoDecimalPlaces(target_t) <= TEMP_CELSIUS_MAX) end = RoundOnoDecimalPlaces(target_t);
                conect = true;
            }
            else if (target_t != NvcMonitor.UNCONECTED && !checkBoxRange.Checked && dt > StartXAx && dt < EndXAx)
            {
                if (RoundOnoDecimalPlaces(target_t) < start && RoundOnoDecimalPlaces(target_t) >= TEMP_CELSIUS_MIN) start = RoundOnoDecimalPlaces(target_t);
                if (RoundOnoDecimalPlaces(target_t) > end && RoundOnoDecimalPlaces(target_t) <= TEMP_CELSIUS_MAX) end = RoundOnoDecimalPlaces(target_t);
                conect = true;
            }
        }
        /// <summary>
        /// X軸のスクロールを実行する(メインタブ用)
        /// </summary>
        private void XAxisScrole()
        {
            // The scroll runs only when there are at least three samples, the newest sample lands
            // on the right edge (see CheckNeedScrol), and either auto scale is off for the active
            // tab or the range box is unticked. Position comes from _wholedata_count, not from
            // WholeData.Count.
            lock (LockClass._lock_WholeData)
            {
                if (!WholeData.Any()) return;
                int end_pos = _wholedata_count - 1;

                if (end_pos >= 2 && CheckNeedScrol(WholeData[end_pos].DeepCopyMyData()) && (!GetTabsetsAutoScaleF(ActiveTabIndex) || !checkBoxRange.Checked)) DoScrol(WholeData[end_pos].DeepCopyMyData());
            }
        }
        /// <summary>
        /// X軸のスクロールをする必要があるかどうか返す
        /// </summary>
        /// <param name="alldata">今日の最新データ</param>
        /// <returns></returns>
        private bool CheckNeedScrol(AllData alldata)
        {
            bool ans = false;
            // Matches when the sample's whole second equals EndXAx, EndXAx + 1 s or EndXAx + 2 s.
            // With EndXAx = 10:00:05.700, a sample at 10:00:07.200 matches the +2 s test (both
            // become 10:00:07); one at 10:00:08.100 matches none and no scroll happens.
            if (CheckSameTime(alldata.DateTimeMeasure, EndXAx) || CheckSameTime(alldata.DateTimeMeasure, EndXAx + new TimeSpan(0, 0, 0, 1)) || CheckSameTime(alldata.DateTimeMeasure, EndXAx + new TimeSpan(0, 0, 0, 2)))
            {
                ans = true;
            }
            return ans;
        }
        private bool CheckSameTime(DateTime dt1, DateTime dt2)
        {
            bool flag = false;

            // Rebuilding each DateTime from its fields up to seconds drops milliseconds and ticks,
            // so 10:00:07.100 and 10:00:07.900 count as the same time.
            if (new DateTime(dt1.Year, dt1.Month, dt1.Day, dt1.Hour, dt1.Minute, dt1.Second) == new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, dt2.Second)) flag = true;

            return flag;
        }
        /// <summary>
        /// X軸をスクロールする
        /// </summary>
        private void DoScrol(AllData alldata)
        {
            // The window is pinned to end one second before the current clock, then its start is
            // set one full window earlier, from MultiplyTimeSpan of XTimeSpan and DIV_NUM_X.
            EndXAx = DateTime.Now - new TimeSpan(0, 0, 0, 1);
            StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);

            lock (LockClass._lock_WholeData)
            {
                // If the oldest stored sample is later than the computed start, the window is
                // moved to begin at that sample, so the left edge is never placed before any data
                // exists.
                if (WholeData[0].DateTimeMeasure > StartXAx)
                {
                    StartXAx = WholeData[0].DateTimeMeasure;
                    EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                }
            }

            // Called only after both ends are final, so the labels match the range used for
            // drawing.
            SetXAxisLabel();
        }

        /// <summary>
        /// グラフのサイズを取得する
        /// </summary>
        private void GetGraphSize()
        {
            // CulcXAxis scales by the cached _glaph_Size_width, so this must run again whenever
            // the picture box changes size or X positions will use the old width.
            _glaph_Size_width = pictureBox8UIGraph.Width;
            _glaph_Size_Height = pictureBox8UIGraph.Height;
        }
        /// <summary>
        /// フルパスからcsvを開きリストで返す
        /// </summary>
        /// <param name="filepath">フルパス</param>
        /// <returns></returns>
        public List<string> GetLineListFromCsv(string filepath)
        {
            List<string> lineList = new List<string>();

            // IsFileLocked also reports true when the file cannot be opened for exclusive read and
            // write, so a file held open elsewhere yields an empty list, the same as a missing
            // file.
            if (FileExistCheck(filepath) && !IsFileLocked(filepath))
            {
                string line;

                // Files are read as Shift_JIS, the same encoding WriteDataCsv uses to append rows.
                using (StreamReader stream = new StreamReader(filepath, Encoding.GetEncoding("shift_jis")))
                {
                    try
                    {
                        while ((line = stream.ReadLine()) != null)
                        {
                            lineList.Add(line);
                        }
                    }
                    catch (OutOfMemoryException)
                    {
                        // After this message the method still returns the lines read so far, so
                        // the caller may get a partial file.
                        MessageBox.Show("Memoryが不足しており開けません。");
                    }
                }
            }
            return lineList;
        }
        /// <summary>
        /// 行からデータを返す
        /// </summary>
        /// <param name="st">行</param>
        /// <returns></returns>
        private List<AllData> LineDivideData(List<string> st)
        {
            List<AllData> div = new List<AllData>();
            int data_num = 0;
            CultureInfo culture = new System.Globalization.CultureInfo("ja-JP");

            // Three lines or fewer give an empty result; a file written by this class has two
            // header lines before any data.
            if (st.Count <= 3) return div;

            // Both units are taken from the first line only. WriteHedder prepends its lines, so
            // that first line is the units line, e.g. ",Units, Pressure:,hPa,     Temp:,'C,
            // Rotation:,rpm", giving pressure unit 1 and temperature unit 1.
            int p_entity = GetPEntityAtFileOpen(st[0]);
            int t_entity = GetTEntityAtFileOpen(st[0]);

            foreach (string line in st)
            {
                data_num++;

                // The first empty line ends the whole parse; any rows after it are ignored, not
                // skipped.
                if (line == null || line == "")
                {
                    break;
                }

                AllData all = new AllData();
                string[] one_line = line.Split(',');

                all.PDataEntity = p_entity;
                all.TDataEntity = t_entity;

                int i;
                float f1, f2, f3, f4, f5;
                TimeSpan ts;
                DateTime dt;

                // Only rows with exactly 11 comma-separated fields and a valid date are kept.
                // Shorter or longer rows are dropped without notice. The date column and the time
                // column are joined so they can be parsed as one Japanese-culture timestamp.
                if (one_line.Count() == 11 && DateTime.TryParse(one_line[0] + ' ' + one_line[1], culture, System.Globalization.DateTimeStyles.AssumeLocal, out dt))
                {
                    all.DateTimeMeasure = dt;

                    // Column layout: 0 date, 1 time, 2 elapsed, 3 pressure, 4 VaperT, 5 BathT, 6
                    // CoolerT, 7 rotation, 8 MarkPress, 9 mode, 10 alarm. A field equal to NO_DATA
                    // or not parseable in the current culture becomes UNCONECTED. The header rows
                    // are dropped at the check above: the column-name row has 11 fields but
                    // "MeasurDate MeasurTime" is not a date.
                    if (one_line[3] != NO_DATA && float.TryParse(one_line[3], out f1))
                    {
                        // Except for kPa (unit 2), pressure is truncated toward zero to a whole
                        // number, so 1013.7 hPa is stored as 1013.
                        if (all.PDataEntity != 2) f1 = (int)f1;
                        all.Pressure = f1;
                    }
                    else all.Pressure = NvcMonitor.UNCONECTED;
                    if (one_line[7] != NO_DATA && int.TryParse(one_line[7], out i))
                    {
                        all.Revolution = i;
                    }
                    else all.Revolution = NvcMonitor.UNCONECTED;

                    if (one_line[4] != NO_DATA && float.TryParse(one_line[4], out f2))
                    {
                        all.VaperT = f2;
                    }
                    else all.VaperT = NvcMonitor.UNCONECTED;
                    if (one_line[5] != NO_DATA && float.TryParse(one_line[5], out f3))
                    {
                        all.BathT = f3;
                    }
                    else all.BathT = NvcMonitor.UNCONECTED;
                    if (one_line[6] != NO_DATA && float.TryParse(one_line[6], out f4))
                    {
                        all.CoolerT = f4;
                    }
                    else all.CoolerT = NvcMonitor.UNCONECTED;

                    if (one_line[8] != NO_DATA && float.TryParse(one_line[8], out f5))
                    {
                        all.MarkPress = f5;
                    }
                    else all.MarkPress = NvcMonitor.UNCONECTED;

                    all.Mode = GetModeInt(one_line[9]);
                    // Any mode above 4 is replaced by 0; values of 4 or below, including
                    // negatives, are kept as GetModeInt returns them.
                    if (all.Mode > 4) all.Mode = 0;

                    // An elapsed time that does not parse becomes zero instead of discarding the
                    // row.
                    if (TimeSpan.TryParse(one_line[2], out ts))
                    {
                        all.Elapsed = ts;
                    }
                    else
                    {
                        all.Elapsed = new TimeSpan(0, 0, 0, 0);
                    }

                    // An alarm field that does not parse becomes 0.
                    if (Int32.TryParse(one_line[10], out i))
                    {
                        all.Alarm = i;
                    }
                    else
                    {
                        all.Alarm = 0;
                    }

                    div.Add(all);
                }
            }
            return div;
        }
        private int GetPEntityAtFileOpen(string st)
        {
            // 0 means no unit was found. The first matching field wins, the match is exact and
            // case-sensitive, and the last field is never examined because the loop stops one
            // short of the end. Codes 1 to 5 are the same ones SetPEntityAtOpen switches on.
            int ans = 0;
            string[] one_line = st.Split(',');
            for (int i = 0; i < one_line.Count() - 1; i++)
            {
                if (one_line[i] == "hPa")
                {
                    ans = 1;
                    break;
                }
                else if (one_line[i] == "kPa")
                {
                    ans = 2;
                    break;
                }
                else if (one_line[i] == "mBar")
                {
                    ans = 3;
                    break;
                }
                else if (one_line[i] == "mmHg")
                {
                    ans = 4;
                    break;
                }
                else if (one_line[i] == "Torr")
                {
                    ans = 5;
                    break;
                }
            }
            return ans;
        }
        private int GetTEntityAtFileOpen(string st)
        {
            // Defaults to 1, the Celsius code WriteHedder writes as "'C"; only an exact "K" field
            // gives 2. A file written with "_" for an unset unit is read back as 1.
            int ans = 1;
            string[] one_line = st.Split(',');
            for (int i = 0; i < one_line.Count() - 1; i++)
            {
                if (one_line[i] == "K")
                {
                    ans = 2;
                    break;
                }
            }
            return ans;
        }
        /// <summary>
        /// x軸に数値を入れる
        /// </summary>
        /// <param name="date">x軸にする数値</param>
        /// <returns>x軸の座標</returns>
        private static int CulcXAxis(DateTime date)
        {
            // The sample's offset from StartXAx is taken as a fraction of the window and scaled to
            // the cached width. Window 10:00:00 to 10:10:00 (600 s), sample at 10:02:30 (150 s),
            // width 800: 150 / 600 × 800 = 200. Samples outside the window give x below 0 or above
            // the width.
            return (int)((float)((Instance.CutFractionDatetimeMs(date) - Instance.CutFractionDatetimeMs(StartXAx)).TotalSeconds / (Instance.CutFractionDatetimeMs(EndXAx) - Instance.CutFractionDatetimeMs(StartXAx)).TotalSeconds) * _glaph_Size_width);
        }
        /// <summary>
        /// 全ての折れ線を引く
        /// </summary>
        private void DrawLines(List<bool> checkboxes)
        {
            // Drawing happens through repainting; the checkboxes argument is not used here.
            // Mono's Invalidate(true) reaches only direct children, so the graph is invalidated too.
            Invalidate(true);
            pictureBox8UIGraph.Invalidate();
            // Update makes the pending paint run now instead of waiting for the message loop.
            Update();
        }
        private void DrawAllLines(Graphics g, List<bool> checkboxes)
        {
            // Seven slots, one for each value CalcYPoint yields; at the start every previous point
            // is (0, 0), which is why the first sample in range draws nothing.
            Point[] old_y_point = new Point[7];
            List<Point> old_points = new List<Point>();
            int data_num = 0;

            lock (LockClass._lock_DisplayData)
            {
                if (!DisplayData.Any()) return;
                // On the first draw with no window yet, the window starts at the first displayed
                // sample.
                if (StartXAx == DateTime.MinValue)
                {
                    StartXAx = DisplayData[0].DateTimeMeasure;
                    EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                }

                // old_time_base holds the time of the previous sample that was in range; the gap
                // test below is measured from it.
                DateTime old_time = DisplayData[0].DateTimeMeasure;
                DateTime old_time_base = old_time;

                List<int> y_point_air = GetAirAlldataList();

                foreach (AllData alldata in DisplayData)
                {
                    Point[] now_y_point = new Point[7];

                    // The window is widened by one display interval on each side so the lines
                    // reach the edges instead of stopping at the first and last sample inside.
                    if (alldata.DateTimeMeasure >= StartXAx - new TimeSpan(0, 0, 0, _display_data_interval) && alldata.DateTimeMeasure <= EndXAx + new TimeSpan(0, 0, 0, _display_data_interval))
                    {
                        int x_point = CulcXAxis(alldata.DateTimeMeasure);
                        old_time = alldata.DateTimeMeasure;
                        int check_delete_i = 0;

                        foreach (int num in CalcYPoint(alldata, pictureBox8UIGraph.Height))
                        {
                            int y_point = num;
                            // Each point is raised by the pen width; GetAirAlldataList applies the
                            // same offset so the air-level test compares like with like.
                            now_y_point[check_delete_i] = new Point(x_point, y_point - (int)ExtendedScreen.X_Y_PEN_WIDTH);

                            try
                            {
                                // A segment is drawn only if its series is ticked, this is not the
                                // first sample in range, the rounded gap from the previous sample
                                // is under three intervals (equal to one interval or zero also
                                // pass), neither end sits on the air level, and the sample is not
                                // exactly one interval before StartXAx. With a 1 s interval, a 2 s
                                // gap is joined and a 3 s gap leaves a break.
                                if (checkboxes[check_delete_i] && data_num >= 1 && (Math.Round((alldata.DateTimeMeasure - old_time_base).TotalSeconds) == _display_data_interval || (Math.Round((alldata.DateTimeMeasure - old_time_base).TotalSeconds) < _display_data_interval * 3 || Math.Round((alldata.DateTimeMeasure - old_time_base).TotalSeconds) == 0)) && old_y_point[check_delete_i].Y != y_point_air[check_delete_i] && now_y_point[check_delete_i].Y != y_point_air[check_delete_i] && alldata.DateTimeMeasure != StartXAx - new TimeSpan(0, 0, 0, _display_data_interval))
                                {
                                    // The pen for each series index comes from the active tab's
                                    // PenSetsL, read under the TabSets lock.
                                    lock (LockClass._lock_TabSets)
                                    {
                                        g.DrawLine(TabSets[ActiveTabIndex].PenSetsL[check_delete_i], old_y_point[check_delete_i], now_y_point[check_delete_i]);
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // An exception in the test or the draw, such as a checkboxes list with
                            // fewer than seven entries, is swallowed and only this segment is
                            // skipped.
                            check_delete_i++;
                        }
                        // Only samples inside the widened window advance the previous point, the
                        // count and the base time, so samples outside it never connect to
                        // anything.
                        old_y_point = now_y_point;
                        data_num++;
                        old_time_base = alldata.DateTimeMeasure;
                    }
                }
            }
        }
        /// <summary>
        /// 大気のｙ座標リストを返す
        /// </summary>
        /// <returns></returns>
        private List<int> GetAirAlldataList()
        {
            // The air sample is mapped with the same axes and the same pen-width offset as the
            // drawn points, so a point whose value equals the air value gets exactly the same y.
            IEnumerable<int> y_point_air = CalcYPoint(_air_alldata, pictureBox8UIGraph.Height);
            List<int> y_point_air_list = new List<int>();
            y_point_air_list = y_point_air.ToList();

            for (int i = 0; i < y_point_air_list.Count; i++)
            {
                y_point_air_list[i] = y_point_air_list[i] - (int)ExtendedScreen.X_Y_PEN_WIDTH;
            }

            return y_point_air_list;
        }
        /// <summary>
        /// Ｙ軸に数値を入れる
        /// </summary>
        /// <param name="num">Ｙ軸にする数値</param>
        /// <returns>Ｙ軸の座標</returns>
        private IEnumerable<int> CalcYPoint(AllData num, int hi)
        {
            // The pressure axis is in the unit shown and the temperature axis in Celsius, so each
            // sample is converted from the unit it was recorded in. UNCONECTED is left as it is,
            // so such a point still lies on the air level.
            float p = DecideCoefficientP(num.PDataEntity), t = DecideCoefficientToCelsius(num.TDataEntity);
            Func<float, float> press = v => v == NvcMonitor.UNCONECTED ? v : v * p, temp = v => v == NvcMonitor.UNCONECTED ? v : v + t;
            // The yield order (pressure, VaperT, BathT, CoolerT, rotation, MarkPress, then a fixed
            // 0) is the series index used for checkboxes, PenSetsL and the air list in
            // DrawAllLines.
            yield return CalcAPoint(StartYPAx, EndYPAx, press(num.Pressure), hi);
            yield return CalcAPoint(StartYTAx, EndYTAx, temp(num.VaperT), hi);
            yield return CalcAPoint(StartYTAx, EndYTAx, temp(num.BathT), hi);
            yield return CalcAPoint(StartYTAx, EndYTAx, temp(num.CoolerT), hi);
            yield return CalcAPoint(StartYRAx, EndYRAx, num.Revolution, hi);
            yield return CalcAPoint(StartYPAx, EndYPAx, press(num.MarkPress), hi);
            // The seventh value is always 0, filling the seventh slot of the point arrays.
            yield return 0;
        }
        private static int CalcAPoint(float start, float end, float num, int hi)
        {
            // y counts down from the bottom edge. With start 0, end 100, value 25 and height 400:
            // ceil(0.25 × 400) = 100, so y = 300. A value at start gives y = hi, and one above end
            // gives a negative y.
            int y = hi - (int)Math.Ceiling((num - start) / (end - start) * hi);
            // A value exactly at the top would give y = 0; it is moved to 1 to stay inside the
            // drawing area.
            if (y == 0) y = 1;
            return y;
        }
        /// <summary>
        /// 異常なデータがないかチェックする
        /// </summary>
        private void CheckOverRun()
        {
            lock (LockClass._lock_DisplayData)
            {
                // When the window starts before the first displayed sample, quick return is
                // zeroed, renewal stops, and a press and release of the start-point button is
                // replayed, busy-waiting between them until _under_StartPoint_f clears.
                if (DisplayData[0].DateTimeMeasure > StartXAx)
                {
                    QuickReturn = new TimeSpan(0, 0, 0, 0);
                    RenewDisplayF = false;
                    button3StartPoint_MouseDown_substance();
                    while (_under_StartPoint_f) ;
                    button3StartPoint_MouseUp_substance();
                }
                else if (DisplayData[DisplayData.Count - 1].DateTimeMeasure < EndXAx && RapidTraverse != new TimeSpan(0, 0, 0, 0))
                {
                    // When the window runs past the last sample during a rapid traverse, the
                    // traverse stops, renewal resumes only if the active tab is communicating, and
                    // the window is pulled back onto the data.
                    RapidTraverse = new TimeSpan(0, 0, 0, 0);
                    if (GetTabsetsCommunicatoinF(ActiveTabIndex)) RenewDisplayF = true;

                    XEndToStartAtOverRun();
                }
            }
        }
        /// <summary>
        /// 範囲が表示されているデータの一番終わりのデータを超えれば範囲を修正するメソッドが呼ばれている
        /// </summary>
        private void XEndToStartAtOverRun()
        {
            // This lock is already held when called from CheckOverRun; C# locks can be re-entered
            // on the same thread, so this does not block.
            lock (LockClass._lock_DisplayData)
            {
                if (EndXAx > DisplayData[DisplayData.Count - 1].DateTimeMeasure)
                {
                    // The right edge is clamped to the last sample and the start is moved to keep
                    // the window's length unchanged.
                    EndXAx = DisplayData[DisplayData.Count - 1].DateTimeMeasure;
                    StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                }
            }
        }
        /// <summary>
        /// Ｙ軸の目盛間を表示する
        /// </summary>
        private void IndicatYSpan()
        {
            // Each span label is placed 30 px below its axis text box and shown only while that
            // box is visible.
            labelRSpan.Location = new Point(textBox19RL.Location.X, textBox19RL.Location.Y + 30);
            labelPSpan.Location = new Point(textBox21PL.Location.X, textBox21PL.Location.Y + 30);
            labelTSpan.Location = new Point(textBox23TL.Location.X, textBox23TL.Location.Y + 30);

            labelRSpan.Visible = textBox19RL.Visible;
            labelPSpan.Visible = textBox21PL.Visible;
            labelTSpan.Visible = textBox23TL.Visible;

            labelRSpan.Text = "[" + YRSpanNow.ToString() + "]";
            // Only the pressure span is formatted to one decimal place; rotation and temperature
            // use the default ToString.
            labelPSpan.Text = "[" + FloatToStringOneDecimalPlaces(YPSpanNow).ToString() + "]";
            labelTSpan.Text = "[" + YTSpanNow.ToString() + "]";
        }
        /// <summary>
        /// 再度データが来たときの動作(Mainタブ)
        /// </summary>
        private void AccessLastData(BigAllData aldb)
        {
            // index is the tab that sent the data, chosen by serial number, and can differ from
            // ActiveTabIndex; file writing and slave control use index, while the display uses the
            // active tab.
            int index = GetIndexFromSerialNo(aldb.SerialNo);

            List<List<string>> copy_list_to = new List<List<string>>();
            List<List<string>> copy_list_so = new List<List<string>>();

            bool finish_f;

            lock (LockClass._lock_TabSets)
            {
                // Read before any other step because CareDisplayCompornent can reach
                // SetXAxCountLittleNumData, which sets this flag to true; the earlier value lets
                // the first arrival still run the initial window placement.
                finish_f = TabSets[ActiveTabIndex].FirstSetFinishedL;
            }

            WriteDataBothFile(index);

            CheckNeedlessMessBox();

            CareMessBoxAnser();

            CareDisplayCompornent(aldb, finish_f);

            CareSlaveOperation(index, aldb);

            CareEntity(aldb);
        }
        /// <summary>
        /// ファイルへの書き込みを行う(振り分けのみ)
        /// </summary>
        /// <param name="index"></param>
        private void WriteDataBothFile(int index)
        {
            // Rows are written only once at least HEAP_NUM_TO_WRITE are buffered: FailWriteDatasTL
            // goes to the history file and FailWriteDatasSL to the user file.
            if (TabSets[index].FailWriteDatasTL.Count >= HEAP_NUM_TO_WRITE)
            {
                WriteDataSystemFile(index);
            }
            if (TabSets[index].FailWriteDatasSL.Count >= HEAP_NUM_TO_WRITE)
            {
                WriteDataUserFile(index);
            }
        }
        private void CareDisplayCompornent(BigAllData aldb, bool finish_set)
        {
            // Display changes apply only while the active tab is communicating and the data came
            // from that tab's serial number.
            if (GetTabsetsCommunicatoinF(ActiveTabIndex) && GetTabsetsSerialNoL(ActiveTabIndex) == aldb.SerialNo)
            {
                lock (LockClass._lock_WholeData)
                {

                    // Until the first placement has finished, the window is placed by
                    // SetXAxCountLittleNumData, which takes the WholeData lock again on this
                    // thread.
                    if (!finish_set && WholeData.Any())
                    {
                        SetXAxCountLittleNumData();
                    }
                }

                AllData last_all_d = aldb.AllDataInBig;
                lock (LockClass._lock_DisplayData)
                {
                    lock (LockClass._lock_TabSets)
                    {
                        // The first time a known pressure unit arrives while data is displayed,
                        // the combo box moves to that unit (codes 1 to 5 give items 0 to 4), the
                        // scale is rebuilt, and settedPEntityFL stops this from running again for
                        // the tab.
                        if (aldb.AllDataInBig.PDataEntity != NvcMonitor.UNCONECTED && !TabSets[ActiveTabIndex].settedPEntityFL && DisplayData.Any())
                        {
                            comboBoxPEntity1.SelectedIndex = aldb.AllDataInBig.PDataEntity - 1;
                            SetPEntityAtOpen(aldb.AllDataInBig.PDataEntity);
                            PressCofficient = DecideCoefficientP((int)aldb.AllDataInBig.PDataEntity);
                            TabSets[ActiveTabIndex].settedPEntityFL = true;
                        }
                        // Temperature is handled the same way once per tab; TempIndexL is set from
                        // the same sample, since last_all_d and aldb.AllDataInBig refer to the
                        // same object.
                        if (aldb.AllDataInBig.TDataEntity != NvcMonitor.UNCONECTED && !TabSets[ActiveTabIndex].settedTEntityFL && DisplayData.Any())
                        {
                            comboBoxTEntity1.SelectedIndex = aldb.AllDataInBig.TDataEntity - 1;
                            TDataEntity = aldb.AllDataInBig.TDataEntity;
                            TCorrectionValue = DecideCoefficientT();
                            TabSets[ActiveTabIndex].settedTEntityFL = true;
                            TabSets[ActiveTabIndex].TempIndexL = last_all_d.TDataEntity - 1;
                        }
                    }
                }

            }
        }
        private void CareSlaveOperation(int index, BigAllData aldb)
        {
            lock (LockClass._lock_TabSets)
            {
                // SettingCheckBoxL[1] enables this control. A non-zero mode while not recording
                // calls ClickButton1StartBackYerd and queues up to three of the most recent
                // samples for the user file.
                if (TabSets[index].SettingCheckBoxL[1] && aldb.AllDataInBig.Mode != 0 && GetTabsetsRecordF(index) == false)
                {
                    ClickButton1StartBackYerd(index);
                    List<BigAllData> rev_Last3 = new List<BigAllData>();
                    int list_num = TabSets[index].Last60SecBigAllData.Count;
                    // Inserting at position 0 while walking backward keeps time order: with 10
                    // stored samples, items 9, 8, 7 are inserted, giving 7, 8, 9. With fewer than
                    // three stored, all of them are taken.
                    for (int i = 0; i < 3 && i < list_num; i++) rev_Last3.Insert(0, TabSets[index].Last60SecBigAllData[list_num - 1 - i]);
                    foreach (BigAllData a in rev_Last3) TabSets[index].FailWriteDatasSL.Add(MakeDataCsv(a));
                }
                else if (TabSets[index].SettingCheckBoxL[1] && aldb.AllDataInBig.Mode == 0 && GetTabsetsRecordF(index))
                {
                    if (CheckLast3DataContinueStop(index))
                    {
                        ClickButton1StartBackYerd(index);
                    }
                }
            }
        }
        private bool CheckLast3DataContinueStop(int index)
        {
            bool flag = false;
            int num = 0;
            // With fewer than three stored samples the result is false. Modes ending 2, 0, 0 give
            // num = 2 and also false.
            if (TabSets[index].Last60SecBigAllData.Count >= 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    lock (LockClass._lock_TabSets)
                    {
                        if (TabSets[index].Last60SecBigAllData[TabSets[index].Last60SecBigAllData.Count - 1 - i].AllDataInBig.Mode == 0)
                        {
                            num++;
                        }
                    }
                }
            }
            if (num >= 3) flag = true;
            return flag;
        }
        private void SetPEntityAtOpen(int entity)
        {
            // Each code sets PressureMax for its unit family and records PressIndexL as code minus
            // 1; any other code leaves PressureMax unchanged.
            switch (entity)
            {
                case 1:// hPa
                    PressureMax = P_MBAR_HPA_MAX;
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 0;
                    }
                    break;
                case 2:// kPa
                    PressureMax = 110f;
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 1;
                    }
                    break;
                case 3:// mBar
                    PressureMax = P_MBAR_HPA_MAX;
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 2;
                    }
                    break;
                case 4:// mmHg
                    PressureMax = P_TORR_MMHG_MAX;
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 3;
                    }
                    break;
                case 5:// Torr
                    PressureMax = P_TORR_MMHG_MAX;
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 4;
                    }
                    break;
            }

            // The coefficient is only replaced once some data has been counted.
            if (_wholedata_count != 0) PressCofficient = DecideCoefficientP(entity);

            // Full-scale span is a fifth of the maximum; for kPa that is 110 / 5 = 22.
            PressSpanMax = (PressureMax - 0) / 5;

            SetPStartEndSpanAtOpen(entity);

        }
        /// <summary>
        /// Ｙ軸の始まりと終わりの数値と目盛間を、測定値単位が変わった時点で再設定する
        /// </summary>
        private void SetPStartEndSpanAtOpen(int p_entity)
        {
            // With auto scale on, the auto-scale action is run, the pressure axis is set to 0 up
            // to PressureMax × PressCofficient (truncated to int), the code busy-waits until
            // _under_Autoscale_button clears, and the action runs again.
            if (GetTabsetsAutoScaleF(ActiveTabIndex) == true)
            {
                button2AutoScale_Click_Substance();

                StartYPAx = 0;
                EndYPAx = (int)(PressureMax * PressCofficient);
                YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;

                while (_under_Autoscale_button) ;
                button2AutoScale_Click_Substance();
            }
            else
            {
                SetPressFullScale();
            }


            lock (LockClass._lock_TabSets)
            {
                // The unit code is stored so later unit changes can be compared with it;
                // PressIndexL is set to code minus 1, the same mapping SetPEntityAtOpen uses.
                TabSets[ActiveTabIndex].OldPressEntityL = p_entity;
                TabSets[ActiveTabIndex].PressIndexL = p_entity - 1;
            }
        }
        /// <summary>
        /// 最新データが、x軸の長さに収まるときの動作(Mainタブ)
        /// </summary>
        public void SetXAxCountLittleNumData()
        {
            AllData newest;
            AllData oldest;

            lock (LockClass._lock_WholeData)
            {
                // Copies are taken under the lock so the comparisons below work on stable values.
                newest = WholeData[_wholedata_count - 1].DeepCopyMyData();
                oldest = WholeData[0].DeepCopyMyData();
            }

            // If the data's time span fits in the window less the margin from
            // DivisionTimeSpan(XTimeSpan, 2), the window starts at the oldest sample; otherwise it
            // ends 3 s after the newest sample and keeps its length.
            if (newest.DateTimeMeasure - oldest.DateTimeMeasure <= EndXAx - StartXAx - DivisionTimeSpan(XTimeSpan, 2))
            {
                StartXAx = oldest.DateTimeMeasure;
                EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            }
            else
            {
                EndXAx = newest.DateTimeMeasure + new TimeSpan(0, 0, 0, 3);
                StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            }

            lock (LockClass._lock_TabSets)
            {
                // Marks the initial placement as done; AccessLastData reads this flag to decide
                // whether placement runs again.
                TabSets[ActiveTabIndex].FirstSetFinishedL = true;
            }
        }
        private void WriteDataSystemFile(int index)
        {
            // The history file is created first if missing, so the lock test below does not report
            // true just because the file is absent.
            if (!FileExistCheck(GetTabsetsHisFileFllPathL(index))) MakeDataFile(GetTabsetsHisFileFllPathL(index), GetTabsetsSerialNoL(index));

            lock (LockClass._lock_WholeData)
            {
                if (!WholeData.Any()) return;
            }

            lock (LockClass._lock_TabSets)
            {
                if (!IsFileLocked(GetTabsetsHisFileFllPathL(index)))
                {
                    // The header is written once, and only after the model name is known,
                    // connections exist and more than three recent samples are held; WriteHedder
                    // returns false while the file is locked, so a failed attempt is retried on a
                    // later call.
                    if (TabSets[index].ModelNameLWrited == false && !string.IsNullOrEmpty(TabSets[index].ModelNameL) && TabSets[index].ConectionsL.Count != 0 && TabSets[index].Last60SecBigAllData.Count > 3)
                    {
                        TabSets[index].ModelNameLWrited = WriteHedder(index, GetTabsetsHisFileFllPathL(index));
                    }

                    // Buffered rows are cleared only when the append finishes; otherwise they stay
                    // queued for the next attempt.
                    bool finish = WriteDataCsv(TabSets[index].FailWriteDatasTL, GetTabsetsHisFileFllPathL(index), SAMPLE_FREQ);
                    if (finish) TabSets[index].FailWriteDatasTL.Clear();
                }
                else
                {
                    // Warnings are spaced by 60 buffered rows: with OpenMinuSysL at 1, a warning
                    // shows at 60 rows and the threshold becomes 2, so the next one waits for 120.
                    int backlog_minutes = TabSets[index].FailWriteDatasTL.Count / 60;

                    if (backlog_minutes >= TabSets[index].OpenMinuSysL)
                    {
                        IndicationWarnningFileOpenedSys(index);
                        TabSets[index].LoopNumSysL = 0;
                        TabSets[index].OpenMinuSysL++;
                    }
                    TabSets[index].LoopNumSysL++;
                }

                // Once the buffer is empty the warning threshold goes back to 1.
                if (TabSets[index].FailWriteDatasTL.Count == 0)
                {
                    TabSets[index].OpenMinuSysL = 1;
                }
            }
        }
        private bool WriteHedder(int index, string full_path)
        {
            string hedder = null;
            bool write_f = false;
            if (!IsFileLocked(full_path))
            {
                lock (LockClass._lock_TabSets)
                {
                    string t_unit;
                    // Temperature unit code 0 writes "_", 1 writes "'C", and any other value
                    // writes "K".
                    if (TabSets[index].Data_T_EntityL == 0) t_unit = "_"; else if (TabSets[index].Data_T_EntityL == 1) t_unit = "'C"; else t_unit = "K";
                    P_Entity p_unit = (P_Entity)Enum.ToObject(typeof(P_Entity), TabSets[index].Data_P_EntityL);
                    // Enum.GetName gives null for a value P_Entity does not define, and string
                    // concatenation turns that into an empty unit.
                    string p_unit_string = Enum.GetName(typeof(P_Entity), p_unit);

                    hedder = "MeasurDate,MeasurTime,Elapsed,Pressure[" + p_unit_string + "],VaperT[" + t_unit + "],BathT[" + t_unit + "],CirculateT[" + t_unit + "],Rotation[rpm],MarkPress[" + p_unit_string + "],Condition,Alarm";
                    // Each call puts its line at the front, so the units line written second ends
                    // up as the file's first line and the column names as its second;
                    // GetPEntityAtFileOpen and GetTEntityAtFileOpen read units from that first
                    // line.
                    WriteFirstLineCsv(full_path, hedder);
                    hedder = ",Units, Pressure:," + p_unit_string + ",     Temp:," + t_unit + ", Rotation:,rpm";
                    WriteFirstLineCsv(full_path, hedder);
                    write_f = true;
                }
            }
            return write_f;
        }
        private void WriteDataUserFile(int index)
        {
            lock (LockClass._lock_WholeData)
            {
                if (!WholeData.Any()) return;
            }

            if (TabSets[index].FailWriteDatasSL.Count != 0)
            {
                // Unlike the history file, the user file header needs no minimum count of recent
                // samples.
                if (TabSets[index].ModelNameLWritedUserFile == false && !string.IsNullOrEmpty(TabSets[index].ModelNameL) && TabSets[index].ConectionsL.Count != 0)
                {
                    TabSets[index].ModelNameLWritedUserFile = WriteHedder(index, TabSets[index].UserDataFileFllPathL);
                }

                // The same rule as the history file applies: rows stay queued if the file is
                // locked, and a warning repeats for every further 60 buffered rows.
                if (!IsFileLocked(TabSets[index].UserDataFileFllPathL))
                {
                    bool finish = WriteDataCsv(TabSets[index].FailWriteDatasSL, TabSets[index].UserDataFileFllPathL, TabSets[index].Save_IntervalL);
                    if (finish) TabSets[index].FailWriteDatasSL.Clear();
                }
                else
                {
                    int backlog_minutes = TabSets[index].FailWriteDatasSL.Count / 60;

                    if (backlog_minutes >= TabSets[index].OpenMinuUserL)
                    {
                        IndicationWarnningFileOpenedUser(index);
                        TabSets[index].LoopNumUserL = 0;
                        TabSets[index].OpenMinuUserL++;
                    }
                    TabSets[index].LoopNumUserL++;
                }
            }

            // The threshold is reset whenever the user buffer is empty, including when nothing was
            // buffered.
            if (TabSets[index].FailWriteDatasSL.Count == 0)
            {
                TabSets[index].OpenMinuUserL = 1;
            }
        }
        private bool WriteFirstLineCsv(string pathandname, string st)
        {
            bool finish = false;
            string target_text;
            if (!IsFileLocked(pathandname))
            {
                // The whole file is read and written back with the new line and CRLF in front, so
                // each call costs time in proportion to the file's size; false means the file was
                // locked and nothing changed.
                target_text = File.ReadAllText(pathandname);
                finish = true;
            }
            else return finish;

            target_text = st + "\r\n" + target_text;
            File.WriteAllText(pathandname, target_text);

            return finish;
        }
        /// <summary>
        /// ファイルがロックされているか判定
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool IsFileLocked(string path)
        {
            FileStream stream = null;
            try
            {
                // Any failure to open the file exclusively counts as locked, including a missing
                // file or a bad path. The stream is closed at once, so the test holds the file
                // only briefly.
                stream = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch
            {
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
            return false;
        }


        /// <summary>
        /// 既存のCSVファイルにAppendして格納する
        /// </summary>
        private bool WriteDataCsv(List<List<string>> data, string path, int interval)
        {
            bool finish = false;
            List<List<string>> result = new List<List<string>>();
            DateTime date;
            DateTime.TryParse(data[0][0], out date);

            if (!IsFileLocked(path))
            {
                // The file is opened for append with read sharing, and each buffered row is
                // written as one Shift_JIS line; finish stays false if the lock test fails.
                using (FileStream stream = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.Read))
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(stream, Encoding.GetEncoding("shift_jis")))
                    {
                        for (int i = 0; i < data.Count; i++)
                        {
                            sw.WriteLine(ChangeUnconectedAndToLine(data[i]));
                        }
                        finish = true;
                    }
                }
            }
            return finish;
        }
        private string ChangeUnconectedAndToLine(List<string> data)
        {
            int j = 0;
            string result = null;

            foreach (string dat in data)
            {
                // A field equal to UNCONECTED's text is written as NO_DATA with its comma appended
                // at once; other fields get a comma unless they are the last. ["1", "2"] gives
                // "1,2"; an empty list gives null.
                if (dat == NvcMonitor.UNCONECTED.ToString())
                    result = result + NO_DATA + ",";
                else
                {
                    result += dat;
                    if (j == data.Count - 1)
                    {
                        break;
                    }
                    result += ",";
                }
                j++;
            }
            return result;
        }
        /// <summary>
        /// 警告画面が無駄になっていないか確認する
        /// </summary>
        private void CheckNeedlessMessBox()
        {
            int i = 0;

            lock (LockClass._lock_warnning_box)
            {
                // At most one box is hidden per call: the first whose file can now be opened
                // exclusively and that is still visible. If none qualifies, i ends equal to the
                // count and nothing is hidden.
                if (!_file_opened_warnning_box.Any()) return;

                for (i = 0; i < _file_opened_warnning_box.Count; i++)
                {
                    lock (LockClass._lock_TabSets)
                    {
                        if (!IsFileLocked(_file_opened_warnning_box[i].FullPath) && _file_opened_warnning_box[i].WarnningMessBox != null && _file_opened_warnning_box[i].WarnningMessBox.Visible)
                        {
                            break;
                        }
                    }
                }
                if (i <= _file_opened_warnning_box.Count - 1)
                {
                    _file_opened_warnning_box[i].WarnningMessBox.Visible = false;
                }
            }
        }
        /// <summary>
        /// スレーブタブが開いているとき、システムにデータ記録が無理ならここに来る
        /// </summary>
        /// <param name="index"></param>
        private void IndicationWarnningFileOpenedSys(int index)
        {
            bool already_open_f = false;
            int list_index = 0;

            lock (LockClass._lock_warnning_box)
            {
                // list_index ends at the matching entry, or at the list's count when the history
                // path has no box yet.
                foreach (FileOpened f in _file_opened_warnning_box)
                {
                    if (f.FullPath == GetTabsetsHisFileFllPathL(index))
                    {
                        already_open_f = true;
                        break;
                    }
                    list_index++;
                }

                if (!already_open_f)
                {
                    lock (LockClass._lock_TabSets)
                    {
                        // A new entry is made for this path and list position, and the box at
                        // list_index is then shown.
                        MakeWarnningFileOpened(GetTabsetsHisFileFllPathL(index), list_index, GetTabsetsSerialNoL(index));
                    }

                    _file_opened_warnning_box[list_index].WarnningMessBox.Show();
                }
                else
                {
                    // An existing entry whose box is null gets a new WarningFileOpen built from
                    // the entry's stored path and index before it is shown again.
                    if (_file_opened_warnning_box[list_index].WarnningMessBox == null) _file_opened_warnning_box[list_index].WarnningMessBox = new WarningFileOpen(_file_opened_warnning_box[list_index].FullPath, _file_opened_warnning_box[list_index].ListIndex);
                    _file_opened_warnning_box[list_index].WarnningMessBox.Show();
                }
            }
        }
    }
}
