/*
 * Loads a measurement CSV into a graph tab, loads and saves pen (line style) settings, and prints
 * or previews a capture of the form. Opening a file goes through several steps in order. A tab set
 * is prepared, rows are parsed into WholeData, and a Shift-JIS copy is written to a working file
 * under the historical-data folder. An index of every 1000th row is built from that copy, then the
 * combos, interval, checkboxes and axes are set. Printing first switches the shared colour fields
 * to a white-background theme and captures the form into memoryImage, which pd_PrintPage draws;
 * the dark theme returns when the dialog closes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;

using System.Windows.Forms;

#endregion

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// ファイルを開く
        /// </summary>
        void 開くOToolStripMenuItem_Click_Substance()
        {
            List<string> fileContentStrings = new List<string>();

            // Set by the two entity combo helpers when the first row's unit values are out of
            // range. After the open finishes it is passed to TryFixFile, which asks whether to
            // repair the file.
            bool data_broken = false;

            //軸PictureBoxの解放
            ReleaseAxPictureBox();

            // The dialog is shared with the pen-setting menu, so its folder, filter and file name
            // are set again on every open.
            openFileDialog1.InitialDirectory = PathName.UserData;
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "";

            // ファイルを選択
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                // タブを判定
                DialogResult status = DialogResult.Yes;
                // The question is only asked when the graph already shows at least two points and
                // the active tab is bound to a serial number. Otherwise status stays Yes and the
                // file loads without a prompt.
                if (DisplayData.Count >= 2 && GetTabsetsSerialNoL(ActiveTabIndex) != NO_SERIAL)
                {
                    status = MessageBox.Show("新しいタブを作成します。", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2);
                }

                //エラー発生時に全開にしたファイル名を保持
                string fll_path = openFileDialog1.FileName;
                
                // Answering No skips the load entirely. data_broken is then still false, so the
                // TryFixFile call below does nothing.
                if (status == DialogResult.Yes)
                {
                    // 新規タブを作成する前に現在のタブでbmpを表示、パラメータを保存する。
                    if (!IsFileLocked(openFileDialog1.FileName))
                    {
                        // A tab that already holds data keeps its parameters and the file goes to
                        // a freshly added tab. An empty tab (NO_SERIAL) is filled in place
                        // instead.
                        if (GetTabsetsSerialNoL(ActiveTabIndex) != NO_SERIAL)
                        {
                            // パラメータを保存
                            lock (LockClass._lock_TabSets) { TabSets[ActiveTabIndex].SetParameter(); }
                            MakeNonCommunicationTab("KARI");
                        }

                        #region ファイル名の設定
                        // データのファイル名を設定
                        string normal_filename = GetNomalFileName(openFileDialog1.ToString());
                        
                        // ファイルパスを作成
                        SetTabsetsHisFileFllPathL(ActiveTabIndex, PathName.HistoricalData +  GetTempFileName(normal_filename));
                        #endregion
                        /// ファイルを開きに行く ///////////
                        // テキストファイルの中の文字列をリストに入れる
                        fileContentStrings = GetLineListFromCsv(openFileDialog1.FileName);

                        // ファイルパスを格納
                        // タブのファイルパスにセット
                        SetTabSetAtOpenFile(openFileDialog1.FileName);

                        // データ数を計算
                        if (!SetWholeDataAtOpen(fileContentStrings))
                        {
                            // Fewer than three parsed rows: the tab prepared for this file is
                            // closed and nothing else is touched.
                            CloseTab(ActiveTabIndex);
                            return;
                        }
                        
                        Refresh();

                        // オープンしたファイルを一時作業ファイルに保存。
                        Encoding ec = Encoding.GetEncoding("shift_jis");

                        // The writer appends (second argument true). GetTempFileName has already
                        // picked a name that did not exist yet, so each open starts a new working
                        // file.
                        using (StreamWriter sw = new StreamWriter(GetTabsetsHisFileFllPathL(ActiveTabIndex), true, ec))
                        {
                            foreach (string filecontent in fileContentStrings)
                            {
                                sw.WriteLine(filecontent);
                            }
                        }
                        // 一時作業ファイルができたので、拡大画面が使う1000行ごとの目次を作る
                        GetNewWholeDataContents();

                        // チェックボックスすべてオン
                        checkBoxRange.Checked = true;

                        // エンティティ表示コンボボックスの変更
                        lock (LockClass._lock_WholeData)
                        {
                            // Both calls run while WholeData is locked, and each reads only
                            // WholeData[0]. The first row therefore decides the units for the
                            // whole file.
                            CareComboBoxPEntity(WholeData, ref data_broken);
                            CareComboBoxTEntity(WholeData, ref data_broken);
                        }

                        // データの取り込み
                        SetDataInterval();

                        #region チェックされていないCheckBoxのOFF
                        SetCheckBoxAtFileOpen();
                        #endregion

                        // The order matters here. One autoscale pass runs when the tab's
                        // auto-scale flag is off, then the display data and both axes are rebuilt,
                        // and then a second pass runs once the busy flag clears.
                        if (!(GetTabsetsAutoScaleF(ActiveTabIndex)))
                            button2AutoScale_Click_Substance();

                        // 新しい表示データを取る
                        GetNewDisplayData();

                        SetXAxisDataAll();
                        SetYAxisDataAll();

                        // Spins on the UI thread until _under_Autoscale_button is cleared, so the
                        // next autoscale call never overlaps one still in progress.
                        while (_under_Autoscale_button) { } //アニメーションが終わったら
                        button2AutoScale_Click_Substance();

                        // パラメータを保存
                        lock (LockClass._lock_TabSets)
                        {
                            // The parameters are stored again after scaling so the tab keeps the
                            // final axis state. The original CSV path becomes the tab's file path.
                            TabSets[ActiveTabIndex].SetParameter();
                            TabSets[ActiveTabIndex].FilePathL = openFileDialog1.FileName;
                        }
                        ////////////////////////////////////
                    }
                    else
                    {
                        // ファイルが開けない。
                        MessageBox.Show("ファイルが開けません。", "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }

                // Runs for every OK in the file dialog, including when the user declined the new
                // tab or the file was locked. In those cases data_broken is false and nothing
                // happens.
                TryFixFile(data_broken, fll_path);
            }
        }

        /// <summary>
        /// ComboBoxの選択項目を今のデータに合わせる
        /// </summary>
        /// <param name="alldata"></param>
        void CareComboBoxPEntity(List<AllData> alldata, ref bool data_broken)
        {
            // Entity values 1 to 5 map to combo indexes 0 to 4. Any other value, such as the 0
            // of a unit line that could not be read, marks the file as damaged, and the combo is
            // left alone.
            if (alldata[0].PDataEntity >= 1 && alldata[0].PDataEntity <= 5)
            {
                // Setting SelectedIndex to a different value raises SelectedIndexChanged, which
                // runs the combo's own handler. When the index is already right the event would
                // not fire, so the else branch calls the handler body directly. Either way the
                // display is brought in line with the file. Example: PDataEntity 3 selects index
                // 2.
                if (comboBoxPEntity1.SelectedIndex != alldata[0].PDataEntity - 1)
                {
                    comboBoxPEntity1.SelectedIndex = alldata[0].PDataEntity - 1; //動かしたらここも実行される⇒
                    lock (LockClass._lock_TabSets) { TabSets[ActiveTabIndex].Data_P_EntityL = alldata[0].PDataEntity; }
                }
                else
                {
                    // Runs the same work as the event handler. The combo then refreshes even
                    // though the selection did not change.
                    comboBoxPEntity1_SelectedIndexChanged_substance();
                }
            }
            else
                data_broken = true;
        }

        void CareComboBoxTEntity(List<AllData> alldata, ref bool  data_broken)
        {
            // Only an upper bound is checked. 1 maps to index 0 and 2 maps to index 1, while 0
            // gives -1, which clears the selection. Values of 3 or more flag the file as damaged
            // and leave the combo unchanged.
            if (alldata[0].TDataEntity <= 2)
            {
                if (comboBoxTEntity1.SelectedIndex != alldata[0].TDataEntity - 1)
                {
                    comboBoxTEntity1.SelectedIndex = alldata[0].TDataEntity - 1;
                }
                else
                {
                    // Called directly for the same reason as in the P-entity method: an unchanged
                    // SelectedIndex raises no event.
                    comboBoxTEntity1_SelectedIndexChanged_substance();
                }
            }
            else
                data_broken = true;

        }

        /// <summary>
        /// タブ番号通信番号配列を設定（通信できない）
        /// </summary>
        /// <param name="serialno"></param>
        void MakeNonCommunicationTab(string serialno)
        {
            // The second argument is false, so the tab set is created as one that does not
            // communicate with a device.
            Tabset tabset = new Tabset(serialno, false);		// タブセットを作る
            lock (LockClass._lock_TabSets)
            {
                TabSets.Add(tabset);
            }
            lock (LockClass._lock_NvcMon)
            {
                // A null placeholder keeps NvcMonList the same length as TabSets, so one index
                // addresses both lists.
                NvcMonList.Add(null);
            }

            // Selects the last page, so the new tab becomes ActiveTabIndex for the loading steps
            // that follow.
            tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;
            RenewDisplayF = false;

        }


        // ファイルが損傷していた場合、修復処理を試す
        void TryFixFile(bool data_broken, string fllpath)
        {
            // Stays None when the data is intact, so neither branch below runs and the tab is
            // kept.
            DialogResult fix = DialogResult.None;

            if (data_broken)
            {
                //メッセージをつける
                fix = MessageBox.Show("ファイルの一部が損傷しています。\r\n修復出来る可能性があります。\r\nファイルを修復してみますか？",
                    "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            }

            // Both Yes and No reset the tab. Yes first constructs a FixEntity for the file the
            // user picked, then the damaged tab is discarded either way.
            if (fix == DialogResult.Yes)
            {
                // 修理をする
                FixEntity fixentity = new FixEntity(fllpath);
                ResetTab();
            }
            else if (fix == DialogResult.No)
            {
                ResetTab();
            }
        }

        /// <summary>
        /// オープン時に表示データを取る
        /// </summary>
        void GetNewDisplayDataAtFileOpen()
        {
            int number_to_display = 0;
            int loop_end = 0;
            double interval;
            int sec_interval;

            lock (LockClass._lock_WholeData)
            {
                // The last row is left out of the display. With fewer than three rows in total
                // there is nothing to thin, and the method returns.
                loop_end = _wholedata_count - 1; //最後の１つは表示しない
                if (loop_end < 2)
                    return;

                // The average spacing is the total time span divided by the number of gaps,
                // rounded half away from zero. Example: 100 gaps over 250 seconds gives 2.5, which
                // rounds to 3.
                interval = (WholeData[loop_end].DateTimeMeasure - WholeData[0].DateTimeMeasure).TotalSeconds;
                sec_interval = (int)Math.Round(interval / loop_end, MidpointRounding.AwayFromZero);
            }

            int loop_start = 0;


            if (loop_end > MAX_DISPLAY_DATA_NUM)
            {
                // With more rows than the display limit, the step grows by one average interval
                // for each whole multiple of the limit, plus one more. Example: sec_interval 2 and
                // loop_end just over three times the limit gives 3*2+2 = 8.
                _display_data_interval = (loop_end / MAX_DISPLAY_DATA_NUM) * sec_interval + sec_interval;

                // The number of points is the row count divided by that step. The line below then
                // caps it at MAX_DISPLAY_DATA_NUM.
                number_to_display = loop_end / _display_data_interval;
            }
            else
            {
                _display_data_interval = sec_interval;
                // Within the limit every row is shown, at the file's own average spacing.
                number_to_display = _wholedata_count;
            }

            if (number_to_display > MAX_DISPLAY_DATA_NUM) number_to_display = MAX_DISPLAY_DATA_NUM;


            List<AllData> alldata = new List<AllData>();
            // The selected rows are built from index 0 and handed to InputDisplayData, which
            // replaces the graph's display data.
            alldata = MakeChangeDisplayData (loop_start, number_to_display, _wholedata_count, sec_interval);

            InputDisplayData(alldata);

        }

        /// <summary>
        /// タブのリセットを行う
        /// </summary>
        void ResetTab()
        {
            /// タブのリセット ////////////
            if (tabControl1.TabCount > 1)//表示するタブが2枚以上なら
            {
                // With more than one page, the selected tab is closed whole (page, tab set and
                // monitor entry). The last remaining page is instead emptied and redrawn.
                CloseTab(ActiveTabIndex);//選択しているページを消す
            }
            else
            {
                // データが入っていないタブスペースになる
                SetTabsetsSerialNoL(0, NO_SERIAL);
                // With a single page the tab cannot be closed, so it is emptied instead. The
                // serial is cleared, whole and display data are dropped, the tab is initialised,
                // and the lines are redrawn for the current checkbox states.
                ClearWholeData();
                ClearDisplayData();
                InitTab();

                List<bool> checkbox = new List<bool>();
                checkbox = GetCheckBox();
                DrawLines(checkbox);
            }
            ////////////////////////////////////
        }

        /// <summary>
        /// 通常ファイルのファイル名を作成する
        /// </summary>
        /// <param name="openfiledialog"></param>
        /// <returns></returns>
        string GetNomalFileName(string openfiledialog)
        {
            // The result is "Tempo" plus at most the last nine characters of the stripped name,
            // plus ".csv". The working file name therefore stays short.
            string normal_filename = null;
            //ファイル名をつける⇒拡張子を除いたファイル名＋Tempo
            string file_name = RemoveDot(System.IO.Path.GetFileName(openfiledialog));
            file_name = RemoveCsv(file_name);

            if (file_name.Length >= 10)
            {
                // Example: a stripped name of "abcdefghijkl" (12 characters) keeps "defghijkl",
                // giving "Tempodefghijkl.csv". Names of nine characters or fewer are kept whole.
                normal_filename = "Tempo" + file_name.Substring(file_name.Length - 9, 9);
            }
            else
                normal_filename = "Tempo" + file_name;

            return normal_filename + ".csv";
        }

        /// <summary>
        /// 作業用のファイル名を作る
        /// </summary>
        /// <param name="temp_filename"></param>
        /// <returns></returns>
        string GetTempFileName(string temp_filename)
        {
            bool file_exists = false;
            int number = 1; //カッコの中の数
            int num_length = 0;
            string temp_name = null;

            // Existence is checked inside PathName.HistoricalData, the folder the caller prefixes
            // to the returned name.
            file_exists = File.Exists(PathName.HistoricalData + temp_filename);
            if (!file_exists)
                return temp_filename;

            while (true)
            {
                temp_name = temp_filename;
                // Inserts "(n)" just before the last four characters, the ".csv" ending. Example:
                // "Tempoabc.csv" becomes "Tempoabc(1).csv", then "Tempoabc(2).csv", until a free
                // name is found.
                temp_name = temp_name.Insert(temp_name.Length - 4, "(" + number + ")");

                file_exists = File.Exists(PathName.HistoricalData + temp_name);
                if (!file_exists)
                {
                    break;
                }
                number++;
            }
            // The loop only exits on a name that does not exist yet, so earlier working files are
            // never reused.
            return temp_name;
        }

        /// <summary>
        /// タブのセットのデータをオープン時用に作成する
        /// </summary>
        /// <param name="filepath"></param>
        void SetTabSetAtOpenFile(string filepath)
        {
            // Works on the last tab set, which is the one MakeNonCommunicationTab has just added
            // when a new tab was made. Its serial number and page text are taken from the end of
            // the working file name.
            string csvFilePath = Path.GetFileName(filepath);
            string open_hisfllpath = Path.GetFileName(GetTabsetsHisFileFllPathL(TabsetsCount() - 1));
            int cut_length;

            // Long working names are cut to a fixed length. Example: "Tempodefghijkl.csv" (18)
            // ends in "jkl.csv", which has no "(", so 13 characters give "defghijkl.csv".
            // "Tempodefghijkl(1).csv" ends in "(1).csv", so 16 characters give "defghijkl(1).csv".
            // Shorter names use the length of the user's file name instead: "abc.csv" gives the
            // last 7 characters, "abc.csv".
            if (open_hisfllpath.Length >= 16)
                cut_length = GetFileNameLength( open_hisfllpath.Substring(open_hisfllpath.Length -7, 7));
            else
                cut_length = csvFilePath.Length;

            // ファイルパスを格納
            SetTabsetsCanCommunicationF(TabsetsCount() - 1, false);

            lock (LockClass._lock_TabSets)
            {
                // The user's original CSV path is kept separately from the working copy's path.
                TabSets[TabsetsCount() - 1].UserDataFileFllPathL = filepath;
            }

            // シリアル番号 = ファイル名
            string serialno = GetTabsetsHisFileFllPathL(TabsetsCount() - 1).Substring(
                GetTabsetsHisFileFllPathL(TabsetsCount() - 1).Length - cut_length, cut_length);

            SetTabsetsSerialNoL(TabsetsCount() - 1, serialno);
            // The tab page caption shows the derived serial number, so the user sees which file
            // the tab holds.
            tabControl1.TabPages[tabControl1.TabPages.Count - 1].Text = GetTabsetsSerialNoL(TabsetsCount() - 1);
        }

        /// <summary>
        /// ファイル名の末尾を受け取り、切り出す長さを返す
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        int GetFileNameLength(string filepath)
        {
            int length = 0;
            char[] chars = filepath.ToCharArray();
            
            // A "(" in the tail means GetTempFileName added a "(n)" counter. Three extra
            // characters are then kept (16 rather than 13).
            if (chars.Any(n => n == '('))
                length = 16;
            else
                length = 13;

            return length;
        }

        /// <summary>
        /// オープンの時にデータをセットする
        /// </summary>
        /// <param name="lstst"></param>
        bool SetWholeDataAtOpen(List<string> lstst)
        {
            int interval = 1;
            bool go_on = false;

            // Old rows are dropped before parsing so a failed open leaves no data from an earlier
            // file.
            ClearWholeData();

            lock (LockClass._lock_WholeData)
            {
                // The parsed list replaces WholeData and the cached count is refreshed under the
                // same lock, keeping the two consistent for other threads.
                WholeData = LineDivideData(lstst);
                WholeDataCount();
            }
            
            // At least three rows are required; two or fewer count as a defective file. The caller
            // closes the tab on a false result.
            if (!(_wholedata_count > 2))
            {
                MessageBox.Show("ファイルに欠損が有り開けません。", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                return go_on;
            }
            else
            {
                //一時ファイルからバッファへ
                GetNewWholeDataContents();

                // This value is not used after this point. The actual spacing is set later by
                // SetDataInterval.
                interval = WholeData[1].DateTimeMeasure.Second - WholeData[0].DateTimeMeasure.Second;

                return go_on = true;
            }
        }

        /// <summary>
        /// 計測データの参照の中身を作る
        /// </summary>
        void GetNewWholeDataContents()
        {
            // counter ends up as the number of leading lines that carry no date, such as header
            // lines. That number becomes the offset of the first index entry.
            int counter = 0;
            int file_reading = 0;

            //一時ファイルを読む
            string filename = GetTabsetsHisFileFllPathL(ActiveTabIndex);

            IEnumerable<string> lines ;
            // When the working file is locked the index is left as it was and the method returns.
            if (!IsFileLocked(filename))
                lines = File.ReadAllLines(filename);
            else
                return;

            // _file_contentのクリア
            _file_content.Clear();

            // Stops at the first line that parses to a real timestamp. ALineDivideData returns
            // default(DateTime) for anything else.
            foreach (string line in lines)
            {
                if (ALineDivideData(line).DateTimeMeasure != default(DateTime))
                {
                    break;
                }
                counter++;
            }

            foreach (string str in lines)
            {
                if (file_reading % 1000 == counter)
                {
                    _file_content.Add(ALineDivideData(str));
                }
                file_reading++;
            }
        }

        /// <summary>
        /// ファイルから取ってきた１行を分割する
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        public AllData ALineDivideData(string st)
        {
            int m1, m2, m3;
            float input1, input2, input3, input4;
            bool rst = false;
            TimeSpan outTime;
            AllData all_data_buffer = new AllData();

            DateTime mesur_time;
            mesur_time = default(DateTime);

            
            // 変数ｓｔをカンマで区切って配列ｓに格納
            String[] s = st.Split(',');

            // A line with fewer than two fields has no date and time pair, so rst stays false. The
            // line is then treated as undated.
            if (!(s.Count() < 2))
            {
                rst = DateTime.TryParse((s[0] + " " + s[1]), out mesur_time);
            }
            // A line that fails to parse returns early with only the default timestamp set.
            // Callers use that default to tell header or damaged lines from data rows.
            if (rst && mesur_time != default(DateTime))
            {
                all_data_buffer.DateTimeMeasure = mesur_time;
            }
            else
            {
                all_data_buffer.DateTimeMeasure = default(DateTime);
                return all_data_buffer;
            }

            // The remaining fields are read by fixed position up to index 10, so a dated line is
            // expected to have at least eleven fields. A failed TryParse leaves 0 in the value,
            // e.g. an unreadable elapsed time becomes TimeSpan.Zero.
            TimeSpan.TryParse(s[2], out outTime);
                all_data_buffer.Elapsed = outTime;

            int gok = 0;
            
            // A field equal to NO_DATA stands for a channel without a reading, and it is stored as
            // NvcMonitor.UNCONECTED. SetCheckBoxAtFileOpen later tests for that value.
            if (s[3] != NO_DATA)
            {
                float.TryParse(s[3], out input1);
                // gok is 0 here, so this condition always holds and the pressure is truncated to a
                // whole number: 12.7 becomes 12.
                if (gok != 2)
                    input1 = (int)input1;
                    all_data_buffer.Pressure = input1;
            }
            else
                all_data_buffer.Pressure = NvcMonitor.UNCONECTED;

            if (s[4] != NO_DATA)
            {
                float.TryParse(s[4], out input2);
                all_data_buffer.VaperT = input2;
            }
            else
                all_data_buffer.VaperT = NvcMonitor.UNCONECTED;

            if (s[5] != NO_DATA)
            {
                float.TryParse(s[5], out input3);
                all_data_buffer.BathT = input3;
            }
            else
                all_data_buffer.BathT = NvcMonitor.UNCONECTED;

            if (s[6] != NO_DATA)
            {
                float.TryParse(s[6], out input4);
                all_data_buffer.CoolerT = input4;
            }
            else
                all_data_buffer.CoolerT = NvcMonitor.UNCONECTED;

            if (s[7] != NO_DATA)
            {
                int.TryParse(s[7], out m1);
                all_data_buffer.Revolution = m1;
            }
            else
                all_data_buffer.Revolution = NvcMonitor.UNCONECTED;


            if (s[8] != NO_DATA)
            {
                int.TryParse(s[8], out m2);
                all_data_buffer.MarkPress = m2;
            }
            else
                all_data_buffer.MarkPress = NvcMonitor.UNCONECTED;

            // The mode field has no NO_DATA check. It is parsed directly, and 0 is stored if it
            // cannot be read.
            int.TryParse(s[9], out m3);
            all_data_buffer.Mode = m3;

            // The alarm is stored as the position of the text in _alarms_list. Example: matching
            // the third entry gives 2. Text that matches nothing gives the list's length.
            int counter = 0;
            foreach (string s1 in _alarms_list)
            {
                if (s1 == s[10])
                {
                    break;
                }
                counter++;
            }
            all_data_buffer.Alarm = counter;

            return all_data_buffer;
        }

        //取り込んだデータが連続しているか判定してインターバルを取る
        void SetDataInterval()
        {
            // Needs at least five rows. The first of the first ten rows whose gap to the next row
            // equals the following gap gives the interval (whole seconds); none such leaves it.
            if (_wholedata_count < 5)
                return;        
            /////間隔がみだれていないか///////////
            for (int access = 0; access < 10 && access + 2 < _wholedata_count; access++)
            {
                // The lock is taken once per row pair rather than around the whole loop.
                lock (LockClass._lock_WholeData)
                {
                    // Gaps are whole seconds, truncated. Example: rows at 0, 10 and 20 seconds
                    // give loop1 = loop2 = 10, so the saved interval is 10.
                    int loop1 = (int)(WholeData[access + 1].DateTimeMeasure - WholeData[access].DateTimeMeasure).TotalSeconds;
                    int loop2 = (int)(WholeData[access + 2].DateTimeMeasure - WholeData[access + 1].DateTimeMeasure).TotalSeconds;
                    if (loop1 == loop2)
                    {
                        //セットしたオブジェクトで使う
                        lock (LockClass._lock_TabSets)
                        {
                            TabSets[ActiveTabIndex].Save_IntervalL = loop2;
                        }
                        return;
                    }
                }
            }
            //////////////////////////////
        }


        /// <summary>
        /// 検知されているチャンネルのチェックを付ける
        /// 検知されていないチャンネルはそのままにする
        /// </summary>
        void SetCheckBoxAtFileOpen()
        {
            // Only the first row is examined. A channel that has data there is switched on, and
            // any other channel keeps its current checkbox state.
            AllData alldata = new AllData();

            //開いたファイルのサンプリングデータを取得
            lock (LockClass._lock_WholeData)
            {
                if (WholeData.Any())
                    alldata = WholeData[0].DeepCopyMyData();
                else
                    return;
            }
            /////イベント処理をとめる///
            checkBoxPress1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            // All seven checkbox handlers are detached before the channels are ticked and attached
            // again at the end. Checking boxes here therefore does not run checkBox_CheckedChanged
            // once per box.
            checkBoxRev1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            checkBoxVaperT1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            checkBoxBathT1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            checkBoxCoolerT1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            checkBoxMpress1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            checkBoxMtemp1.CheckedChanged -= new System.EventHandler(checkBox_CheckedChanged);
            /////////////////////////
            if (alldata.Pressure != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxPress1);
            }
            if (alldata.VaperT != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxVaperT1);
            }
            if (alldata.CoolerT != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxCoolerT1);
            }
            if (alldata.BathT != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxBathT1);
            }
            if (alldata.Revolution != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxRev1);
            }
            if (alldata.MarkPress != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxMpress1);
            }
            if (alldata.MarkTemp != NvcMonitor.UNCONECTED)
            {
                ACheckBoxCheckChange(checkBoxMtemp1);
            }
            /////
            checkBoxPress1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            // Reattaching restores normal user interaction. Checkboxes ticked above stay ticked
            // without having raised the handler.
            checkBoxRev1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxVaperT1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxBathT1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxCoolerT1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxMpress1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxMtemp1.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);

        }

        void ACheckBoxCheckChange(CheckBox chb)
        {
            // Boxes that are already checked are left alone. This method only turns channels on.
            if (!chb.Checked)
            {   //動く
                // Spins on the UI thread until _under_change_f clears, so the checkbox does not
                // change while another change is in progress.
                while (_under_change_f) 
                {
                }
                chb.Checked = true; //動いてなかったら
            }
        }

        /// <summary>
        /// ペンを変更する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pen設定を開くToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /////リスト窓を終了する
            DisposeLineSelector();

            // ペンのファイルを開く
            List<string> fileContentStrings = new List<string>();

            //PictureBoxの解放
            ReleaseAxPictureBox();

            // Reuses the shared openFileDialog1, pointed at the pen-setting folder this time.
            openFileDialog1.InitialDirectory = PathName.PenSetting;
            openFileDialog1.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.FileName = "";

            // ペンの設定を開く
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {

                // A locked file is reported and not read. The pen pictures are refreshed either
                // way.
                if (!IsFileLocked(openFileDialog1.FileName))
                    OpenPenFile(openFileDialog1.FileName);
                else
                {
                    // ファイルが開けない。
                    MessageBox.Show("ファイルが開けません。", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                }
            }
            // Runs even when the dialog was cancelled, so the pen samples are redrawn from the
            // current pens.
            ReNewPenPictureBox();
        }

        /// <summary>
        /// ペン情報のファイルを開く
        /// </summary>
        /// <param name="filename"></param>
        void OpenPenFile(string filename)
        {
            //ファイル← list
            List<List<string>> penopen_test = new List<List<string>>();
            // The second argument lets the reader detect the encoding from a byte order mark. The
            // file is read line by line.
            System.IO.StreamReader sr2 = new System.IO.StreamReader(filename, true);
            while (sr2.Peek() >= 0)
            {
                // Each line becomes a list of its comma-separated fields, e.g. "2,Solid,Red" gives
                // ["2", "Solid", "Red"].
                penopen_test.Add(sr2.ReadLine().Split(',').ToList());
            }

            // The file is only accepted when it has exactly as many lines as the current pen list.
            // Otherwise the current settings stay and an error is shown.
            if (penopen_test.Count == _line_setting.Count)
            {
                _line_setting.Clear();
                // The read lines replace the pen list, and SetPenFromList builds Pen objects from
                // them.
                _line_setting = penopen_test.ToList();

                SetPenFromList();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("ファイルの読み取りが出来ませんでした。", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            sr2.Close();
        }

        /// <summary>
        /// リストから設定したペンに変更
        /// </summary>
        void SetPenFromList()
        {
            try
            {
                lock (LockClass._lock_TabSets)
                {
                    // First pass: each of the first six rows gives a pen from field 0 (width) and
                    // field 2 read as a colour name, e.g. "Red". A list with fewer than six rows,
                    // or a width that is not a number, throws and lands in the catch below.
                    TabSets[ActiveTabIndex].PenSetsL = new List<Pen>()
                    {
                        new Pen( Color.FromName(_line_setting[0][2]), float.Parse(_line_setting[0][0])),
                        new Pen( Color.FromName(_line_setting[1][2]), float.Parse(_line_setting[1][0])),
                        new Pen( Color.FromName(_line_setting[2][2]), float.Parse(_line_setting[2][0])),
                        new Pen( Color.FromName(_line_setting[3][2]), float.Parse(_line_setting[3][0])),
                        new Pen( Color.FromName(_line_setting[4][2]), float.Parse(_line_setting[4][0])),
                        new Pen( Color.FromName(_line_setting[5][2]), float.Parse(_line_setting[5][0])),
                    };
                }


                int counter = 0;
                // Six fields mark a line written from an ARGB colour. SavePenFile writes "Color
                // [A=255, R=0, G=128, B=0]" as "A=255, R=0, G=128, B=0", so the commas split it
                // into four extra fields.
                const int COMPLETE_LINE_F = 6;
                foreach (List<string> str in _line_setting)
                {
                    if (str.Count() == COMPLETE_LINE_F)
                    {
                        //色
                        int ARGB_A = int.Parse(str[2].Remove(0, str[2].IndexOf("=") + 1));
                        // Each part keeps only the text after "=" and parses it. Example: " R=0"
                        // gives 0, and " G=128" gives 128.
                        int ARGB_R = int.Parse(str[3].Remove(0, str[3].IndexOf("=") + 1));
                        int ARGB_G = int.Parse(str[4].Remove(0, str[4].IndexOf("=") + 1));
                        int ARGB_B = int.Parse(str[5].Remove(0, str[5].IndexOf("=") + 1));
                        Color c = Color.FromArgb(ARGB_A, ARGB_R, ARGB_G, ARGB_B);

                        // Replaces the name-based pen from the first pass, which cannot stand for
                        // an ARGB value, with one in the exact colour and the same width.
                        lock (LockClass._lock_TabSets)
                        { TabSets[ActiveTabIndex].PenSetsL[counter] = new Pen(c, float.Parse(_line_setting[counter][0])); }
                    }
                    counter++;
                }
            }
            catch
            {
                // Any parse or index failure in either pass ends here. The user is told, and
                // InitPens sets the default pens.
                MessageBox.Show("ファイルが破損しています。\r\nデフォルトの設定を適用しました。", "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                InitPens();
            }

        }

        /// <summary>
        /// リストに合わせてPictureBoxの色を替える
        /// </summary>
        void ReNewPenPictureBox()
        {
            // Covers seven pen picture boxes, each given the current background colour and
            // anchored to the top right.
            for (int autc = 0; autc < 7; autc++)
            {
                PenPictureBox1[autc].BackColor = BACK_COLOR;
                WriteLinePenPictureBox();
                PenPictureBox1[autc].Anchor = AnchorStyles.Top | AnchorStyles.Right;
            }
        }

        private void Pen設定の保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /////リスト窓を終了する
            DisposeLineSelector();

            //軸PictureBoxの解放
            ReleaseAxPictureBox();

            // The default name combines the current date and time text with "PenSetting", so
            // repeated saves suggest different names.
            saveFileDialog1.InitialDirectory = PathName.PenSetting;
            saveFileDialog1.Filter = "txt files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog1.FileName = DateTime.Now.ToLongDateString() + DateTime.Now.ToString("tthh時mm分ss秒") + "PenSetting";

            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                // ファイルの保存
                SavePenFile(saveFileDialog1.FileName);
            }
        }

        void SavePenFile(string filename)
        {
            // The file is written afresh, so saving over an existing file replaces its lines.
            StreamWriter sw = new StreamWriter(filename, false, Encoding.GetEncoding("shift_jis"));
            // One line per pen of the active tab: width, dash style and colour, separated by
            // commas. This is the layout OpenPenFile and SetPenFromList read back.
            lock (LockClass._lock_TabSets)
            {
                foreach (Pen p in TabSets[ActiveTabIndex].PenSetsL)
                {
                    // Example: a 2-wide solid red pen is written as "2,Solid,Red". A colour
                    // without a name is written as "2,Solid,A=255, R=0, G=128, B=0".
                    sw.WriteLine(p.Width.ToString() + "," + p.DashStyle.ToString() + "," + CutColorChar(p.Color.ToString()));
                }
            }
            sw.Close();
        }

        /// <summary>
        /// 色の名前だけにする
        /// </summary>
        string CutColorChar(string st)
        {
            string retst = st;

            // Strings shorter than 8 characters are returned unchanged. The check comes before the
            // Substring call, which needs at least five characters.
            if (!(retst.Length < 8))
            {
                if (retst.Substring(0, "Color".Length) == "Color")
                {
                    // Removes "Color [" (the word plus two characters) and then the closing
                    // bracket. Example: "Color [Red]" becomes "Red".
                    retst = st.Remove(0, "Color".Length + 2);
                    retst = retst.Remove(retst.Length - 1, 1);
                }
            }
            return retst;
        }

        /// <summary>
        /// 印刷プレビューダイアログを開いたら、ダイアログを閉じるまで白黒反転テーマにしておく
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 印刷プレビューToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The white theme is applied before the capture, so the preview shows dark lines on
            // white.
            ChangeColorNega();
            Form form = Instance;
            // The form image is captured once and kept in memoryImage. pd_PrintPage draws this
            // image rather than the live form.
            memoryImage = CaptureControl(form);

            // The flag tells pd_PrintPage to keep the image after drawing the preview, so it can
            // still be printed from the preview window.
            _printpreview_f = true;
            PrintDocument pd;
            pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            // Landscape suits the wide graph and is set before the page size is worked out.
            pd.DefaultPageSettings.Landscape = true;

            // 画面が閉じられていたら開く
            if (printPreviewDialog1.IsDisposed)
                SetPrintPreviewDialog1();

            // プリントダイアログ（プレビュー）
            printPreviewDialog1.StartPosition = FormStartPosition.Manual;
            printPreviewDialog1.SetBounds(0, 0, 620, 470);
            printPreviewDialog1.PrintPreviewControl.Zoom = 0.5;
            printPreviewDialog1.Document = pd;
            // The colours go back when the preview closes, through the FormClosing handler
            // attached in SetPrintPreviewDialog1.
            printPreviewDialog1.ShowDialog();

        }

        /// <summary>
        /// 印刷プレビューダイアログの設定
        /// </summary>
        void SetPrintPreviewDialog1()
        {
            // Builds a new preview dialog to replace a disposed one. The FormClosing handler is
            // attached again each time, so closing still restores the colours.
            System.ComponentModel.ComponentResourceManager resources = 
                new System.ComponentModel.ComponentResourceManager(typeof(UIGraph));

            // プリントダイアログ（プレビュー） ///  
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            //プリントプレビューを閉じられるイベント
            this.printPreviewDialog1.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.printPreviewDialog1_FormClosing);
        }

        //プリントプレビューを閉じられるイベント
        private void printPreviewDialog1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Returns the form to the dark theme that ChangeColorNega replaced for the preview.
            ChangeColorPosi();
        }

        /// <summary>
        /// 画面を印刷する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 画面印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The white theme is applied before the form is captured, as for the preview.
            ChangeColorNega();

            //軸PictureBoxの解放
            ReleaseAxPictureBox();

            var print_d = new PrintDocument();

            //２行が必ず必要
            print_d.DefaultPageSettings.Landscape = true;
            Form form = Instance;
            memoryImage = CaptureControl(form);

            print_d.PrintPage += new PrintPageEventHandler(pd_PrintPage);

            PrintDialog sample = new PrintDialog();
            sample.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            // The page range is fixed to page 1, with selection and some-pages options turned off,
            // because the capture always fits one page.
            sample.PrinterSettings.PrintRange = System.Drawing.Printing.PrintRange.SomePages;
            sample.PrinterSettings.MaximumPage = 1;
            sample.PrinterSettings.MinimumPage = 1;
            sample.PrinterSettings.FromPage = 1;
            sample.PrinterSettings.ToPage = 1;
            sample.AllowSelection = false;
            sample.AllowSomePages = false;
            sample.PrinterSettings.Copies = 1;
            sample.UseEXDialog = true;
            sample.Document = print_d;

            // Both OK and Cancel restore the dark theme. Any other result leaves the white theme
            // in place.
            DialogResult dr = sample.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // When print to file is ticked, PrintToFile is called instead of print_d.Print. The
                // tick is read from PrinterSettings, which Mono's dialog sets (its PrintToFile stays false).
                if (sample.PrinterSettings.PrintToFile == false)
                {
                    //印刷
                    print_d.Print();
                }
                else
                {
                    //PDF出力
                    PrintToFile();
                }
                ChangeColorPosi();
            }
            else if (dr == DialogResult.Cancel)
                ChangeColorPosi();
        }

        /// <summary>
        /// 印刷の割り込みをする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The captured image is stretched into the page's margin rectangle, and the single
            // page ends the job.
            e.Graphics.DrawImage(memoryImage, e.MarginBounds);
            // Every print job is one page, because the whole form is one image.
            e.HasMorePages = false;

            // プリントプレビュー終了時に画像とプリントダイアログを削除
            if (!_printpreview_f)
            {
                // With the flag clear (the preview render has already happened, or this is a
                // direct print), the image is released and the preview dialog is closed. With the
                // flag set it is only cleared, so the next page request can still use the image.
                memoryImage.Dispose();
                printPreviewDialog1.Close();
            }
            else
                _printpreview_f = false;
        }

        /// <summary>
        /// 白黒反転する
        /// </summary>
        void ChangeColorNega()
        {
            // Compared with ChangeColorPosi, only the background, text, line and string colours
            // change. The text box, axis and check colours are the same in both.
            BACK_COLOR = Color.White;
            TEXT_COLOR = Color.Black;
            TEXTBOX_FORE = Color.Black;
            SELECTED_AXIS_COLOR = Color.DarkGray;
            ENABLE_TEXTBOX_COLOR = Color.White;
            CHECK_NOW_TEXTBOX_COLOR = Color.YellowGreen;
            CHECK_BAR_COLOR = Color.YellowGreen;
   
            DISABLE_TEXTBOX_COLOR = Color.FromKnownColor(KnownColor.Control);
            LINE_COLOR = Color.Black;
            LINE_BLASH = Brushes.Black;
            BACK_COLOR_BLASH = Brushes.White;

            DRAW_STRING_BRUSH = Brushes.Black;

            ControlColoering();
            Refresh();
        }

        /// <summary>
        /// 色を戻す
        /// </summary>
        void ChangeColorPosi()
        {
            // Restores the dark theme: black background, white text and lines. ControlColoering
            // and Refresh then apply it.
            BACK_COLOR = Color.Black;
            TEXT_COLOR = Color.White;
            TEXTBOX_FORE = Color.Black;
            SELECTED_AXIS_COLOR = Color.DarkGray;
            ENABLE_TEXTBOX_COLOR = Color.White;
            CHECK_NOW_TEXTBOX_COLOR = Color.YellowGreen;
            CHECK_BAR_COLOR = Color.YellowGreen;

            DISABLE_TEXTBOX_COLOR = Color.FromKnownColor(KnownColor.Control);
            LINE_COLOR = Color.White;
            LINE_BLASH = Brushes.White;
            BACK_COLOR_BLASH = Brushes.Black;

            DRAW_STRING_BRUSH = Brushes.White;

            ControlColoering();
            Refresh();
        }

        /// <summary>
        /// 画面の背景色や文字の色を一括変更
        /// </summary>
        void ControlColoering()
        {
            // Spreads the current BACK_COLOR and TEXT_COLOR to the graph boxes, axis labels and
            // pen sample boxes. ChangeColorNega and ChangeColorPosi both call it after changing
            // the palette.
            pictureBox8UIGraph.BackColor = BACK_COLOR;
            pictureBox10PressAx.BackColor = BACK_COLOR;
            pictureBox11TempAx.BackColor = BACK_COLOR;
            pictureBox9RevAx.BackColor = BACK_COLOR;
            pictureBox12XAx.BackColor = BACK_COLOR;

            //2016/7/8軸は初期化ではないので
            RenewPressAxis(pictureBox8UIGraph.Height);
            // The axes are redrawn at the graph's current height, so their drawn colours follow
            // the new theme.
            RenewRevAxis(pictureBox8UIGraph.Height);
            RenewTempAxis(pictureBox8UIGraph.Height);

            // Only the selected tab page gets the new background.
            tabControl1.SelectedTab.BackColor = BACK_COLOR;
            foreach (List<Label> list in YAxes)
            {
                foreach (Label l in list)
                {
                    l.BackColor = BACK_COLOR;
                    l.ForeColor = TEXT_COLOR;
                }

            }

            foreach (Label l in XAx)
            {
                l.BackColor = BACK_COLOR;
                l.ForeColor = TEXT_COLOR;
            }

            foreach (Label l in XAxDay)
            {
                l.BackColor = BACK_COLOR;
                l.ForeColor = TEXT_COLOR;
            }


            label17XAx.BackColor = BACK_COLOR;
            label17XAx.ForeColor = TEXT_COLOR;

            labelTotal.BackColor = BACK_COLOR;
            labelTotal.ForeColor = TEXT_COLOR;

            labelRSpan.BackColor = BACK_COLOR;
            labelRSpan.ForeColor = TEXT_COLOR;
            labelPSpan.BackColor = BACK_COLOR;
            labelPSpan.ForeColor = TEXT_COLOR;
            labelTSpan.BackColor = BACK_COLOR;
            labelTSpan.ForeColor = TEXT_COLOR;

            foreach (PictureBox p in PenPictureBox1)
            {
                p.BackColor = BACK_COLOR;
            }
            // The set-value marker is drawn again on the new background.
            ColoringPictureBoxMaker();
        }

        /// <summary>
        /// 設定値を表す三角形の色を変える
        /// </summary>
        public void ColoringPictureBoxMaker()
        {
            // The marker box is fixed at 15x8 pixels, the size of the triangle drawn below.
            pictureBox13Marker.BackColor = BACK_COLOR;
            pictureBox13Marker.Size = new Size(15, 8);
            Bitmap bmp = new Bitmap(pictureBox13Marker.Width, pictureBox13Marker.Height);
            Graphics g = Graphics.FromImage(bmp);
            // Points to a downward triangle: the top edge spans the full width, and the tip sits
            // near the middle of the bottom edge.
            Point[] points = {
							  new Point(0, 0),
							  new Point(15, 0),
							  new Point(8, 8) };
            g.DrawPolygon(Pens.YellowGreen, points);
            g.FillPolygon(Brushes.YellowGreen, points, System.Drawing.Drawing2D.FillMode.Alternate);
            g.Dispose();
            bmp.MakeTransparent();
            // The previous triangle is released once the new one is shown (only this box uses it).
            Image old = pictureBox13Marker.Image;
            // The new bitmap is assigned before the old image is disposed, so the box never holds
            // a released image.
            pictureBox13Marker.Image = bmp;
            if (old != null) old.Dispose();
        }

    }
}
