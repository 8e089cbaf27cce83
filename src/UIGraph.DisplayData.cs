/*
 * Builds the thinned list of points drawn on the graph from the full record list, and holds the
 * per-second helpers for axes and lines. GetNewDisplayData averages the spacing of the stored rows
 * and picks a display spacing. MakeChangeDisplayData copies every step-th row, and
 * InputDisplayData swaps the new list in. The full and display lists each have their own lock, and
 * no method here holds both at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        #region 表示データ
        /// <summary>
        /// 全データ(WholeData)から表示データ(DisplayData)を作り直す
        /// 表示点数はMAX_DISPLAY_DATA_NUMまで。多い時は_display_data_intervalで間引く
        /// </summary>
        private void GetNewDisplayData()
        {
            int whole_count;
            int sec_interval = SAMPLE_FREQ;
            int number_to_display;

            lock (LockClass._lock_WholeData)
            {
                whole_count = _wholedata_count;
                // データ間隔の平均(秒)。求め方はGetNewDisplayDataAtFileOpenと同じ
                if (whole_count >= 2)
                    sec_interval = (int)Math.Round((WholeData[whole_count - 1].DateTimeMeasure - WholeData[0].DateTimeMeasure).TotalSeconds / (whole_count - 1), MidpointRounding.AwayFromZero);
            }
            // Keeps the spacing at least SAMPLE_FREQ, even when the timestamps give a smaller or
            // negative average.
            if (sec_interval < SAMPLE_FREQ) sec_interval = SAMPLE_FREQ;

            if (whole_count > MAX_DISPLAY_DATA_NUM)
            {
                // 表示間隔をデータ間隔の整数倍に広げて、全期間をMAX_DISPLAY_DATA_NUM点に収める
                _display_data_interval = (whole_count / MAX_DISPLAY_DATA_NUM) * sec_interval + sec_interval;
                number_to_display = MAX_DISPLAY_DATA_NUM;
            }
            else
            {
                _display_data_interval = sec_interval;
                number_to_display = whole_count;
            }

            // The start is always row 0, so the thinned list spans from the first stored row.
            InputDisplayData(MakeChangeDisplayData(0, number_to_display, whole_count, sec_interval));
        }

        /// <summary>
        /// WholeDataのstart行目から、表示間隔(_display_data_interval)ごとに最大count個の表示データを作る
        /// </summary>
        /// <param name="start">最初の行</param>
        /// <param name="count">表示する点数</param>
        /// <param name="wholeCount">全データ数</param>
        /// <param name="secInterval">データ間隔(秒)</param>
        private List<AllData> MakeChangeDisplayData(int start, int count, int wholeCount, int secInterval)
        {
            // A fresh list on each call lets InputDisplayData swap the reference instead of
            // changing a list that others may hold.
            List<AllData> alldata = new List<AllData>();

            // 何行おきに取るか(表示間隔÷データ間隔)
            int step = (secInterval > 0) ? _display_data_interval / secInterval : 1;
            if (step < 1) step = 1;

            lock (LockClass._lock_WholeData)
            {
                // 表示データは全データと別のオブジェクトにする
                for (int i = start; i < wholeCount && alldata.Count < count; i += step)
                {
                    alldata.Add(WholeData[i].DeepCopyMyData());
                }
            }
            return alldata;
        }

        /// <summary>
        /// 作った表示データをDisplayDataにする
        /// </summary>
        private void InputDisplayData(List<AllData> alldata)
        {
            // 参照だけ取って外で回す箇所(SetTempDataRange等)があるので、中身を書き換えずに差し替える
            lock (LockClass._lock_DisplayData)
            {
                DisplayData = alldata;
            }
        }

        /// <summary>
        /// 全データと、その1000行ごとの目次(_file_content)を消す
        /// </summary>
        private void ClearWholeData()
        {
            lock (LockClass._lock_WholeData)
            {
                WholeData.Clear();
                // 次のデータで目次が0行目から作り直されるように、目次も消す
                _file_content.Clear();
                // Runs after both lists are emptied and while the lock is still held.
                WholeDataCount();
            }
        }

        /// <summary>
        /// 表示データを消す
        /// </summary>
        private void ClearDisplayData()
        {
            lock (LockClass._lock_DisplayData)
            {
                DisplayData.Clear();
            }
        }

        /// <summary>
        /// 表示用チェックボックスの状態を、DrawAllLinesの線の順(CalcYPointの順)で返す
        /// 圧力、蒸気温度、バス温度、冷却水温度、回転、マーク圧力、7番目(描かない)
        /// </summary>
        private List<bool> GetCheckBox()
        {
            // The order of DisplayCheckBox1 sets the order of the flags; the appended false makes
            // the list one longer than the boxes.
            List<bool> checkboxes = DisplayCheckBox1.Select(c => c.Checked).ToList();
            checkboxes.Add(false);
            return checkboxes;
        }
        #endregion

        #region 圧力軸
        /// <summary>
        /// 圧力軸をフルスケール(0～最大圧力)にする
        /// </summary>
        private void SetPressFullScale()
        {
            StartYPAx = 0;
            // The product is cut to an int, so a fractional top of scale is dropped.
            EndYPAx = (int)(PressureMax * PressCofficient);
            // Integer division: the span per division drops any remainder of the range.
            YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;
        }

        /// <summary>
        /// 固定追尾(ホーミング)中：目盛間はそのままで、最新の圧力が圧力軸から出たら軸を移動する
        /// </summary>
        private void CheckPressRangeInHoming()
        {
            float press;
            lock (LockClass._lock_DisplayData)
            {
                // With no display points there is no latest pressure, so the axis stays.
                if (!DisplayData.Any()) return;
                press = DisplayData[DisplayData.Count - 1].Pressure;
            }
            // 圧力に数値が入っていなければ動かさない
            if (press == NvcMonitor.UNCONECTED) return;

            // Scaled into axis units, the units of StartYPAx and EndYPAx, before comparing.
            press *= PressCofficient;
            if (press < StartYPAx || press > EndYPAx)
            {
                // 最新値を中心に置き直し、上下端のテキストボックスも書き直す
                ReSetPScaleLabel(press);
                AxisTexttoTBox();
            }
        }
        #endregion

        #region 1秒ごとのグラフ
        /// <summary>
        /// オートスケール(タブごと)の時、表示データに合わせて軸を決め直す
        /// </summary>
        private void AutoScaleCare()
        {
            // Returns at once when the active tab has auto scale off, leaving every axis as the
            // user set it.
            if (!GetTabsetsAutoScaleF(ActiveTabIndex)) return;

            // 範囲指定ありなら全データをX軸に収める(なしの時はCareScrolでスクロール)
            if (checkBoxRange.Checked) SetXaxisAutoScale();

            // 回転
            CheckRevRange();
            // 圧力 (SetPressureMaxは単位変更時の処理でオートスケールボタンを押すので、ここでは呼ばない)
            SetPressDataRange();
            SetPressRoom();
            CheckPressRangeOver();
            // 温度
            SetTempDataRangeInRange();
            CheckTempRangeOver();

            // Labels are rebuilt only after all three axis ranges are settled, then placed, copied
            // to the text boxes, and the spans shown.
            ChangeRevLabelStartToEnd();
            ChangePressLabelStartToEnd();
            ChangeTempLabelStartToEnd();
            YAxLabelLocation();
            AxisTexttoTBox();
            IndicatYSpan();
        }

        /// <summary>
        /// 表示更新中なら、最新データがX軸の右端に来たところでスクロールする
        /// </summary>
        private void CareScrol()
        {
            // While updating is off the X range stays where the user put it.
            if (RenewDisplayF) XAxisScrole();
        }

        /// <summary>
        /// 折れ線を描く
        /// </summary>
        private void WriteGraphLine()
        {
            // Hidden series are passed as false, so only checked lines are drawn.
            DrawLines(GetCheckBox());
        }
        #endregion
    }
}
