/*
 * Tracks and shows warnings for user data files that cannot be opened, logs alarms to a CSV file,
 * formats live readings into the text boxes, and reconciles the pressure and temperature unit
 * codes a device reports with the codes stored on its tab. EventEvery1Sec drives the once-a-second
 * graph and UI refresh. DoConstantScan counts ticks and, when a port-change flag is set,
 * ConstantScan compares the current serial port list with the previous one. A lost port has its
 * monitor closed and a disconnect notice shown. A new port either reconnects an existing tab or
 * gets a new one. TabSets, NvcMonList, DisplayData and the warning list are shared with other
 * code, so they are read and written under the matching LockClass locks.
 */
using System;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;
using System.Drawing; // Point
using System.Collections.Generic; // List<T>
using System.Linq; // Any()


namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// Shows the "file opened" warning for the user data file of tab index, reusing an existing
        /// list entry with the same full path or appending a new one. The loop leaves
        /// file_opened_index at the matching entry, or at Count when nothing matches. With two
        /// entries and no match it ends at 2, which is where the new entry lands.
        /// </summary>
        private void IndicationWarnningFileOpenedUser(int index)
        {
            bool find_f = false;
			int file_opened_index = 0;
			
			lock(LockClass._lock_warnning_box)
			{
				foreach (var i in _file_opened_warnning_box)
				{
						lock (LockClass._lock_TabSets)
						{
							// The path is read from TabSets, so the comparison runs under the
							// TabSets lock, nested inside the warning-box lock.
							if (i.FullPath == TabSets[index].UserDataFileFllPathL) // 既存のリストに含まれているファイルはません
				            {
								find_f = true;
								break;
							}
						}
					// The counter only advances past non-matching entries, because the break above
					// skips it, so after a match it still points at the match.
					file_opened_index++;
				}
				if (find_f == false) // 新規にアペンドする
				{
					lock (LockClass._lock_TabSets)
					{
				        // The list position is passed as the entry's list index.
				        // MakeWarnningFileOpened takes the warning-box lock again; Monitor locks
				        // are reentrant on the same thread, so the nested lock does not block.
				        MakeWarnningFileOpened(TabSets[index].UserDataFileFllPathL, file_opened_index, GetTabsetsSerialNoL(index));
					}
					// The appended entry sits at file_opened_index because that value equalled
					// Count just before the Add.
					_file_opened_warnning_box[file_opened_index].WarnningMessBox.Show();
				}
				else // 同じそのファイルは
				{					
					// An existing entry can hold a null box, so one is rebuilt from the entry's
					// stored path and list index before it is shown.
					if(_file_opened_warnning_box[file_opened_index].WarnningMessBox == null)
						_file_opened_warnning_box[file_opened_index].WarnningMessBox = new WarningFileOpen(_file_opened_warnning_box[file_opened_index].FullPath,
				                                                                                            _file_opened_warnning_box[file_opened_index].ListIndex);
					_file_opened_warnning_box[file_opened_index].WarnningMessBox.Show();
				}
			}
        }

        /// <summary>
        /// Builds a FileOpened record, which carries its own WarnningMessBox, appends it to the
        /// shared list under the warning-box lock, then shows its box.
        /// </summary>
        private void MakeWarnningFileOpened(string full_path, int list_index, string seral_no)
        {
            var add_data = new FileOpened(full_path, list_index, seral_no);
			lock(LockClass._lock_warnning_box)
			{
				_file_opened_warnning_box.Add(add_data);
			}
			add_data.WarnningMessBox.Show();
        }

        /// <summary>
        /// Polls every warning entry for a button answer. Answer 0 hides that box. Answer 1 selects
        /// the owning tab, unchecks the slave box, calls the start-button handler and ends the
        /// loop. Because the break comes before index++, index still points at the entry that
        /// answered 1.
        /// </summary>
        private void CareMessBoxAnser()
        {
			// Holds the most recent answer; -1 means no answer was pending.
			int check_warnning_ret = -1;
			int index = 0;
			
			lock(LockClass._lock_warnning_box)
			{
				// Returning here also releases the lock held by the enclosing lock statement.
				if (_file_opened_warnning_box.Count == 0) return;
				foreach (var data in _file_opened_warnning_box)
				{
					check_warnning_ret = CheckWarnningFileOpen(data); // 答えが返ってきていたら
	 			    if(check_warnning_ret == 0)
	 			    {
	 			        _file_opened_warnning_box[index].WarnningMessBox.Visible = false;
	                }
	                else if(check_warnning_ret == 1)
	                {
						tabControl1.SelectedIndex = GetIndexFromSerialNo(_file_opened_warnning_box[index].SerialNo);
						checkBox2Slave.Checked = false;
						button1Start_Click_Substance();
						break; // 保存を停止するとFailデータの保存で見つかったOpenの時構成要素を戻さないとダメ
	 			    }
					index++;
				}
				// Example: with three entries where the second answers 1, the loop breaks with
				// index 1, so 1 <= 2 holds and that entry's box is hidden. With no answer of 1,
				// ret is not 1 and nothing happens here.
				if ((index <= _file_opened_warnning_box.Count - 1) && (check_warnning_ret == 1)) // 保存中止の時
				{
					_file_opened_warnning_box[index].WarnningMessBox.Visible = false;
				}
			}
        }

		/// <summary>
		/// Turns the entry's button flags into an answer: -1 if no button was pushed, 0 if
		/// ButtonAnserF is set, 1 otherwise. PushButtonF is cleared, so each press is reported
		/// once.
		/// </summary>
		private int CheckWarnningFileOpen(FileOpened fop)
		{
			int ret_val = -1;
		    if(fop.PushButtonF)
		    {
		        if(fop.ButtonAnserF) ret_val = 0;
		        else ret_val = 1;
		        fop.PushButtonF = false;
		    }
		    return ret_val;
		}
		
        /// <summary>
        /// Asks whether to keep saving after the file at path could not be opened. _mes_box keeps
        /// this modal dialog from being raised again while it is still open. The default button is
        /// Button2, the No choice. Yes only clears the flag. No stops saving on tab index and
        /// clears that tab's failed-write list.
        /// </summary>
        private void QuestionMBox(string path, int index)
        {
            if (_mes_box==false)
            {
                _mes_box = true;
                
                DialogResult dr = DialogResult.None;
                dr = MessageBox.Show(path + "\r\nファイルが開けません。\r\nファイルを閉じれば再開できます。\r\nファイル→全保存でもDATAが残せます。\r\n「いいえ」で保存を中止します。",
                                     "Warning",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Warning,
                                     MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    _mes_box = false;
                }
                else if (dr == DialogResult.No)
                {
					// The parent directory decides below which failed-write list is discarded.
					System.IO.DirectoryInfo di = System.IO.Directory.GetParent (path);
				
                    _mes_box = false;
                    // Both branches run the same steps; the else branch first makes tab index the
                    // selected tab.
                    if (ActiveTabIndex == index)
                    {
						checkBox2Slave.Checked = false;
 		               	button1Start_Click_Substance();
					}
					else
					{
						tabControl1.SelectedIndex = index;

						checkBox2Slave.Checked = false;
 		               	button1Start_Click_Substance();
					}
					
					// A file under PathName.HistoricalData drops the T list. Any other
					// location drops the S list. FullName has no trailing separator.
					if (di.FullName + System.IO.Path.DirectorySeparatorChar == PathName.HistoricalData)
					{
						// The failed-write lists live on TabSets, so they are cleared under the
						// TabSets lock.
						lock (LockClass._lock_TabSets)
						{
							TabSets[index].FailWriteDatasTL.Clear();
						}
					}
					else
					{
						lock (LockClass._lock_TabSets)
						{
							TabSets[index].FailWriteDatasSL.Clear();
						}
					}
                }
                else
                {
                }
            }
        }

        /// <summary>
        /// Records one alarm. The serial number is looked up from the port name and paired with the
        /// alarm unit and the measurement time, the row is appended, and the file is trimmed. The
        /// bare catch swallows any exception, including one from CutLinesCsv's read, so logging
        /// failures never reach the caller.
        /// </summary>
        private void CareAlarmFile(AlarmUnit alu, BigAllData lbd)
        {
            string path = PathName.AlarmLogPath + "Alarm.csv";
            try
            {
                WriteAlarmCsv(Alarm.AlarmInstance.SetAlarmData(
                                                              GetSerialNoFromCom(lbd.PortName),
                                                              alu,
                                                              lbd.AllDataInBig.DateTimeMeasure));
                // Trimming after each append keeps the log at most MAX_ALARM_FILE_LINES lines
                // whenever the trim succeeds.
                CutLinesCsv(path);
            }
            catch
            {
            };
        }

        /// <summary>
        /// Builds one CSV row: alarm code as an int, serial number, info, occurrence time in
        /// default DateTime text, name and sense. Opening with append true adds to the end of the
        /// file and creates it if missing. Write errors are ignored.
        /// </summary>
        private void WriteAlarmCsv(AlarmAndWarning aaw)
        {
            var str = ((int)aaw.AUnit.Alarm).ToString();
            str += "," + aaw.SerialNo;
            str += "," + aaw.AUnit.Info.ToString();
            str += "," + aaw.OccurrenceTime.ToString();
            str+="," + aaw.Name;
            str += "," + aaw.Sense;

            try
            {
                using (var sw = new System.IO.StreamWriter(
                    PathName.AlarmLogPath + "Alarm.csv",
                    true, // 追加書き込み
                    System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    sw.WriteLine(str);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps only the newest MAX_ALARM_FILE_LINES lines of the file. The read sits outside the
        /// try, so a missing or unreadable file throws to the caller.
        /// </summary>
        private void CutLinesCsv(string filePath)
        {
            // ファイルを文字列の配列として読み込む
            string[] ary = System.IO.File.ReadAllLines(
                filePath, System.Text.Encoding.GetEncoding("Shift_JIS"));

            // リストへ読み込んだデータ追加（ファイルの中身すべて）
            var list = new List<string>(ary);

            try
            {
                // ファイルを上書きするための StreamWriter オブジェクトを生成
                // The lines go to a copy that then replaces the file, so a failed write leaves the
                // alarm history whole.
                using (var sw = new System.IO.StreamWriter
                    (filePath + ".tmp", false, System.Text.Encoding.GetEncoding("shift_jis")))
                {
                    int start = 0;

                    if (list.Count > MAX_ALARM_FILE_LINES)
                    {
                        start = list.Count - MAX_ALARM_FILE_LINES;
                    }
                    // バッファへ追記
                    for (int i = start; i < list.Count; i++)
                        sw.WriteLine(list[i]);
                }
                // Replace swaps the temporary copy into place and consumes it. A null backup name
                // means no backup file is kept.
                System.IO.File.Replace(filePath + ".tmp", filePath, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one sample into the text boxes. This only runs when MeasureBarF is false and at
        /// least two display points exist. Any value outside its range shows as an empty box
        /// through textBoxMinMax.
        /// </summary>
        private void ChangeTextBox(AllData ald)
        {
			lock (LockClass._lock_DisplayData)
			{
	            if (MeasureBarF == false && DisplayData.Count >= 2)
	            {
	                // 圧力温度の単位セット
					if (comboBoxPEntity1.SelectedIndex == 1)
					{
						// Pressure is scaled by PressCofficient. Unit index 1 rounds through
						// RoundOnoDecimalPlaces; other units round to a whole number, away from
						// zero.
						textBoxPressure1.Text = textBoxMinMax(0f * PressCofficient, (int)(PressureMax * PressCofficient), RoundOnoDecimalPlaces(ald.Pressure * PressCofficient));
						textBoxMarkPress1.Text = textBoxMinMax(0f * PressCofficient, (int)(PressureMax * PressCofficient), RoundOnoDecimalPlaces(ald.MarkPress * PressCofficient));
					}
					else
					{
						// The first argument is a float, so this call also resolves to the float
						// overload of textBoxMinMax. That overload compares against the scaled
						// maximum and formats through one-decimal rounding; a whole number such as
						// 12 prints as "12".
						textBoxPressure1.Text = textBoxMinMax(0f * PressCofficient, (int)(PressureMax * PressCofficient), (int)(Math.Round(ald.Pressure * PressCofficient, MidpointRounding.AwayFromZero)));
						textBoxMarkPress1.Text = textBoxMinMax(0f * PressCofficient, (int)(PressureMax * PressCofficient), (int)(Math.Round(ald.MarkPress * PressCofficient, MidpointRounding.AwayFromZero)));
					}
					
	                // Revolution has no unit conversion; it is only range-checked against
	                // 0..REVOLUTION_MAX.
	                textBoxRevolution1.Text = textBoxMinMax(0, REVOLUTION_MAX, ald.Revolution);
					
					float min, max;
					// The temperature unit combo box picks the range bounds; index 1 uses the
					// literal pair, and every other index uses the Celsius constants.
					if (comboBoxTEntity1.SelectedIndex == 1)
					{
						min = 243.20001f;
						max = 473.2f;
					}
					else
					{
						min = TEMP_CELSIUS_MIN;
						max = TEMP_CELSIUS_MAX;
					}
					// TCorrectionValue is added before rounding and range checking, so a corrected
					// reading can fall out of range and show empty.
					if (comboBoxTEntity1.SelectedIndex == 1)
						textBoxMarkTemp1.Text = textBoxMinMax(min, max, RoundOnoDecimalPlaces(ald.MarkTemp + TCorrectionValue));
					else
						textBoxMarkTemp1.Text = textBoxMinMax(min, max,(int)(Math.Round(ald.MarkTemp + TCorrectionValue, MidpointRounding.AwayFromZero)));

	                // The float goes through ToString and double.Parse, then is rounded to one
	                // decimal, and the correction is added after rounding. Example: 25.34 becomes
	                // 253.4, then 253, then 25.3, and with a 0.5 correction it shows 25.8.
	                textBoxVaperT1.Text = textBoxMinMax(min, max, (float)(Math.Round(double.Parse(ald.VaperT.ToString()) * 10) / 10 + TCorrectionValue));
	                textBoxBathT1.Text = textBoxMinMax(min, max, (float)(Math.Round(double.Parse(ald.BathT.ToString()) * 10) / 10 + TCorrectionValue));
	                textBoxCoolerT1.Text = textBoxMinMax(min, max, (float)(Math.Round(double.Parse(ald.CoolerT.ToString()) * 10) / 10 + TCorrectionValue));

	                textBoxElapsed1.Text = ald.Elapsed.ToString();
	                textBoxMode1.Text = GetModeString(ald.Mode);
	            }
			}
        }

        /// <summary>
        /// The range is inclusive at both ends. Math.Round with no mode rounds midpoints to even.
        /// Example: 12.34 becomes 123.4, then 123, then "12.3", formatted in the current culture.
        /// </summary>
        private string textBoxMinMax(float min, float max, float value)
        {
            if (value >= min && value <= max)
            {
                return (Math.Round(value * 10.0f) / 10.0).ToString();
            }
            else return ""; 
        }
        /// <summary>
        /// Integer variant with an inclusive range; it returns the number unchanged or an empty
        /// string.
        /// </summary>
        private string textBoxMinMax(int min, int max, int value)
        {
            if (value <= max && value >= min)
            {
                return (value).ToString();
            }
            else return "";
        }

        /// <summary>
        /// Modes 0 to 4 map to the first five _mode_string entries; any other mode returns an empty
        /// string.
        /// </summary>
        private string GetModeString(int Mode)
        {
            switch(Mode)
            {
                case 0:
                    return _mode_string[0];
                case 1:
                    return _mode_string[1];
                case 2:
                    return _mode_string[2];
                case 3:
					return _mode_string[3];
                case 4:
                    return _mode_string[4];
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Linear search by exact string match. A missing mode returns _mode_string.Count, not -1;
        /// with five entries and no match the result is 5.
        /// </summary>
        private int GetModeInt(string Mode)
        {
            int ret_val = 0;
            for(; ret_val < _mode_string.Count; ret_val++)
            {
                if(_mode_string[ret_val] == Mode)
                {
                    // 見つかったらブレイク
                    break;
                }
            }
            return ret_val;
        }

		
        /// <summary>
        /// エンティティの確認・承認
        /// </summary>
        private void CareEntity(BigAllData bad)
        {
			// The order matters. Seeding zero entities first keeps the mismatch checks from firing
			// on a tab's first packet. The combo-box update runs last, so it can see a message box
			// opened by the checks before it.
			int index = GetIndexFromSerialNo(bad.SerialNo);
			SetTabEntityAtStart(index, bad);
			CarePressEntity(index, bad);
			CareTempEntity(index, bad);
			CareComboBoxAtChangeEntity(index, bad);
		} // void CareEntity(BigAllData bad)
		
        /// <summary>
        /// A tab entity of 0 means "not yet set". The first non-negative value the device reports
        /// is adopted, and the matching Old*Entity field is set to 1. Negative reports leave the
        /// tab unchanged.
        /// </summary>
        private void SetTabEntityAtStart(int index, BigAllData bad)
		{
			lock (LockClass._lock_TabSets)
			{
           		if (bad.AllDataInBig.PDataEntity >= 0 && TabSets[index].Data_P_EntityL == 0)
			    {
			        TabSets[index].Data_P_EntityL = bad.AllDataInBig.PDataEntity;
			        TabSets[index].OldPressEntityL = 1;
			    }
			    if (bad.AllDataInBig.TDataEntity >= 0 && TabSets[index].Data_T_EntityL == 0)
			    {
			        TabSets[index].Data_T_EntityL = bad.AllDataInBig.TDataEntity;
			        TabSets[index].OldTempEntityL = 1;
			    }
			}
		} // private void SetTabEntityAtStart(int index, BigAllData bad)

        /// <summary>
        /// Prompts when the device's pressure entity differs from an already-set tab entity and no
        /// common message box is open. The window is restored, the tab selected, and the code
        /// busy-waits while _under_TabChange_f is true. If the tab is recording, the start handler
        /// is called once before the box is shown and once after.
        /// </summary>
        private void CarePressEntity(int index, BigAllData bad)
		{
			lock (LockClass._lock_TabSets)
			{
           		if (ComMessBox == null && TabSets[index].Data_P_EntityL != 0 && TabSets[index].Data_P_EntityL != bad.AllDataInBig.PDataEntity
           			&& bad.AllDataInBig.PDataEntity >= 0)
			    {
			        RestoreMinimizedWindow(); // メッセージを表示して、変更を行う。
			        tabControl1.SelectedIndex = index;
			        while (_under_TabChange_f) {}
						                
					bool continue_flag = false;
					if(GetTabsetsRecordF(index))
					{
						button1Start_Click_Substance();
						continue_flag = true;
					}
					// Remembers which tab raised the prompt, so CareComboBoxAtChangeEntity only
					// acts on data from that tab.
					_chenging_entity_index = index; // Selectedは違うかも
					
					ReleaseAxPictureBox();
					
					ShowMessBox(bad); 

					if(continue_flag)
					    button1Start_Click_Substance();
			    }
			}
		} //void  CarePressEntity(int index, BigAllData bad)

        /// <summary>
        /// Same sequence as CarePressEntity, for the temperature entity. ShowMessBox sets
        /// ComMessBox, so if the pressure check just opened a box, this check is skipped in the
        /// same CareEntity call.
        /// </summary>
        private void CareTempEntity(int index, BigAllData bad)
		{
			lock (LockClass._lock_TabSets)
			{
	            if (ComMessBox == null && TabSets[index].Data_T_EntityL != 0 && TabSets[index].Data_T_EntityL != bad.AllDataInBig.TDataEntity
	            	&& bad.AllDataInBig.TDataEntity >= 0)
			    {
			        RestoreMinimizedWindow(); // メッセージを表示して、変更を行う。
			        tabControl1.SelectedIndex = index;
			        while (_under_TabChange_f) {}
						                
					bool continue_flag = false;
					if(GetTabsetsRecordF(index))
					{
						button1Start_Click_Substance();
						continue_flag = true;
					}
					_chenging_entity_index = index; // Selectedは違うかも
					
					ReleaseAxPictureBox();
					
					ShowMessBox(bad); 
					
					if(continue_flag == true)
					    button1Start_Click_Substance();
			    }
			}
		}//void CareTempEntity(int index, BigAllData bad)

        /// <summary>
        /// While the entity message box is open and the data comes from the prompting tab, the
        /// device's non-negative entities are copied into the tab. For the visible tab, the combo
        /// boxes and stored indexes are also set.
        /// </summary>
        private void CareComboBoxAtChangeEntity(int index, BigAllData bad)
		{
			lock (LockClass._lock_TabSets)
			{
	            if (ComMessBox != null // メッセージボックスが表示されていれば
	            	&& index == _chenging_entity_index) // その通信が割り込みであれば
	            {
		            // コンボボックスの値セットとフラグリセット
		            if (bad.AllDataInBig.TDataEntity >= 0)
							TabSets[index].Data_T_EntityL = bad.AllDataInBig.TDataEntity;
		            if (bad.AllDataInBig.PDataEntity >= 0)
							TabSets[index].Data_P_EntityL = bad.AllDataInBig.PDataEntity;
							
					if(index == ActiveTabIndex) // アクティブなタブの時
					{
						if(bad.AllDataInBig.TDataEntity < 0)
						{
							comboBoxTEntity1.SelectedIndex = 0;
				            TabSets[index].TempIndexL = 0;
						}
						else
						{
							// Entities map to combo indexes as entity minus one; entity 2 selects
							// index 1. A negative entity falls back to index 0.
							comboBoxTEntity1.SelectedIndex = bad.AllDataInBig.TDataEntity - 1;
				            TabSets[index].TempIndexL = bad.AllDataInBig.TDataEntity - 1;
						}
			            TabSets[index].settedTEntityFL = false;
			            // TDataEntity takes the device value even when it is negative; only the
			            // combo index is clamped to 0.
			            TDataEntity = bad.AllDataInBig.TDataEntity;
						if(bad.AllDataInBig.PDataEntity < 0)
						{
							comboBoxPEntity1.SelectedIndex = 0;
				            TabSets[index].PressIndexL = 0;
						}
						else
						{
							comboBoxPEntity1.SelectedIndex = bad.AllDataInBig.PDataEntity - 1;
				            TabSets[index].PressIndexL = bad.AllDataInBig.PDataEntity - 1;
						}
			            TabSets[index].settedPEntityFL = false;
					}
	            }
			}
		}//private void CareComboBoxAtChangeEntity(int index, BigAllData bad)

        /// <summary>
        /// Opens the common message box modelessly, so Show returns at once. ComMessBox keeps the
        /// reference, which is what the ComMessBox == null guards above test.
        /// </summary>
        private void ShowMessBox(BigAllData bad)
        {
            var cmb = new CommonMessBox(bad.SerialNo);//メッセージボックスが出る
            ComMessBox = cmb;
            cmb.StartPosition = FormStartPosition.CenterScreen;
            cmb.Show();
        }

        #region--------------------------------------------------------------------
        /// <summary>
        /// Recreates the tab's temporary historical file from its serial number and its
        /// dot-stripped form, then switches auto-scale on if it was off.
        /// </summary>
        public void ReNewHistoricalDataNotDisplay(int index)
        {
			var serialno = RemoveDot(GetTabsetsSerialNoL(index));
            TempFileDeleatAndMake(GetTabsetsSerialNoL(index), serialno);
			if (GetTabsetsAutoScaleF(index) == false) // オートスケールになっていななかったら
			{
				SetTabsetsAutoScaleF(index, true);
			} 
        }
        #endregion

        /// <summary>
        ///  1秒ごとにグラフ、アラームを処理する
        /// </summary>
        private void EventEvery1Sec()
        {
			// マーカー操作の状態のケア
			CareMarker();
			

			// ホーミング中の圧損データに数値が入っていなければ、グラフを表示しない。// メカニカから発信している見たいだから、そんな操作はユーザーからできない
			CareHoming();

			// グラフ書き込みケア
	        WriteGraph();

			// 各項目の色つき［←］ケア
	        CareSaveLamps();
	
			// 圧損の色つき［←］ケア
	        CareMarkPress();
	
	        // アラームの発生の掲示
	        ProcessAlarm();

			// テキストボックスのケア
			CareDataTextBox();

			// Empties the whole warning list once no communicating tab has pending failed writes.
			Clear_file_opened_warnning_box();
			
			// 接続中の機器が１台になったら各種のボタンなどを無効にする
			CareControlEnabledWholedataNum();
			
			// マーカーが動いていたら、秒単位で詳細表示ValueBox
			CareMarkerAtScrol();
			
			// システム情報を取得する
			GetSysyemInfo();
		}

        /// <summary>
        /// Any non-zero QuickReturn or RapidTraverse runs the marker mouse-up handling on each
        /// tick.
        /// </summary>
        private void CareMarker()
        {
			if (QuickReturn != new TimeSpan(0, 0, 0, 0) || RapidTraverse != new TimeSpan(0, 0, 0, 0)) // 高速復帰と早送り
			{
				pictureBox13Marker_MouseUp_substace();
			}
		} //private void CareMarker()

        /// <summary>
        /// Only while homing is checked and the active tab is not on auto-scale are the pressure
        /// range and start-to-end labels rechecked.
        /// </summary>
        private void CareHoming()
        {
			if (checkBoxHoming.Checked && !GetTabsetsAutoScaleF(ActiveTabIndex))
			{
				CheckPressRangeInHoming();
				ChangePressLabelStartToEnd();
			}
		} //private void CareHoming()

        /// <summary>
        /// Always updates the clock text. Data is only fetched and drawn while both QuickReturn and
        /// RapidTraverse are under one second.
        /// </summary>
        private void WriteGraph()
        {
            var dt_now = DateTime.Now;
            textBox11Now.Text = dt_now.ToString(); // 疑似的な現在時間
            // CareMarker reacts to any non-zero value, but here values under one second still let
            // the graph update.
            if (QuickReturn < new TimeSpan(0, 0, 0, 1) && RapidTraverse < new TimeSpan(0, 0, 0, 1)) // 高速復帰と早送り
            {
            	GetNewDisplayData(); // DisplayData[]についかする
            	lock (LockClass._lock_DisplayData)
            	{
		            // A line needs at least two points.
		            if (DisplayData.Count >= 2)
		            {
		                AutoScaleCare();
		                CareScrol();
		                WriteGraphLine();
		            }
					// While only one to five points exist and the active tab can communicate, the
					// X axis starts at the first point and spans XTimeSpan times DIV_NUM_X.
					// DisplayData's lock is taken before TabSets' here.
					if (DisplayData.Any() && DisplayData.Count <= 5)
					{
						lock(LockClass._lock_TabSets)
						{
							if(GetTabsetsCanCommunicationF(ActiveTabIndex))
							{
								StartXAx = DisplayData[0].DateTimeMeasure;
								EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
							}
						}
					}
				}
            }
        }

        /// <summary>
        /// 自動接続開始第一話。１秒間隔を保つ
        /// </summary>
        private void DoConstantScan() // 1秒ごとにやるんじゃなくて、第二ボタンが押されてから１秒ごとにやる
        {
            // Mono (X11) には WM_DEVICECHANGE が来ないので、機器の一覧が前回見たものと違えば WndProc と同じくフラグを立てる
            if (Type.GetType("Mono.Runtime") != null && !JalvorioSerialPort.EnumComPorts().SequenceEqual(_list_port)) _com_change_first_f = true;
            // _interval counts calls, and a scan runs once every SCAN_INTERVAL calls. On Mono the
            // port list is compared with _list_port on every call, so a difference raises the
            // first flag.
            _interval += 1; // 1秒に付き１アップ。1秒よりデータが長い場合は、1秒ごと。
            
            if (_interval >= SCAN_INTERVAL)
            {
                if(_com_change_first_f || _com_change_second_f)
                {
                    ConstantScan();
                    // If the second flag was set, both flags are cleared after the scan; otherwise
                    // only the first is.
                    if(_com_change_second_f)
                    {
                        _com_change_first_f = false;    
                        _com_change_second_f = false;    
                    }
                    else _com_change_first_f = false;    
                }
				// The counter resets whether or not a scan ran.
				_interval = 0; // リセット
                
            }
        }

        /// <summary>
        /// newList holds the previous enumeration and _list_port the current one. Only the counts
        /// are compared, so a swap that keeps the count the same changes nothing here.
        /// </summary>
        private void ConstantScan()
        {
            // 検出されているポートの数に変化があったらConstantScan()を動かす。
            List<ComPort> newList = _list_port;
            _list_port = JalvorioSerialPort.EnumComPorts();

            // Example: three ports before and two now takes this path. Each lost port first has
            // its monitor closed, then its tab's notices are updated.
            if (newList.Count > _list_port.Count)//ポートが無くなったとき
			{
                List<ComPort> lostPort = GetLostPort(_list_port, newList);

				foreach(var i in lostPort)
				{
					CarePastPort(i);
					
					lock (LockClass._lock_TabSets) {
						foreach (var j in TabSets) {
							// A lost port with a name shows the disconnect notice at a fixed
							// position and flushes pending S-list data to the user file. A
							// nameless one hides all three notices.
							if (j.SerialNoL == i.SerialNumber && i.PortName != "")
							{
								tabControl1.SelectedIndex = GetIndexFromSerialNo(i.SerialNumber);
								
								checkBox2Slave.Enabled = false;
								
					            ChangeVisibleConnectL(i.SerialNumber, false);
					            ChangeVisibleConectSlaveL(i.SerialNumber, false);
					            ChangeVisibleDisconectL(i.SerialNumber, true);

								TabSets[GetIndexFromSerialNo(i.SerialNumber)].DisconnectL.Location = new Point(300, 300);
								TabSets[GetIndexFromSerialNo(i.SerialNumber)].DisconnectL.Text = "Infomation";
								
								
					            if(TabSets[GetIndexFromSerialNo(i.SerialNumber)].FailWriteDatasSL.Count > 0)
					            {
					                WriteDataUserFile(GetIndexFromSerialNo(i.SerialNumber));                
					            }
							}
							else if (j.SerialNoL == i.SerialNumber && i.PortName == "")
							{
					            ChangeVisibleConnectL(i.SerialNumber, false);
					            ChangeVisibleConectSlaveL(i.SerialNumber, false);
								ChangeVisibleDisconectL(i.SerialNumber, false);
							}
						}
					}
				}
            }
            else if (newList.Count < _list_port.Count)//ポートが接続されたとき もしかしたらアプリケーション表示が終わらない可能性があれば、そこも考えないと
			{
				// New ports are only handled when fewer than two were listed before. Going from 1
				// to 2 checks them; going from 2 to 3 does nothing.
				if (newList.Count < 2) {
		            CheckNewPortOpen(_list_port);
				}
			}
        }

        /// <summary>
        /// Returns the old entries with no current entry matching both serial number and port name.
        /// A device that reappears under another port name therefore counts as lost.
        /// </summary>
        private List<ComPort> GetLostPort(List<ComPort> lstPort, List<ComPort> OldlstPort)
        {
            List<ComPort> lostList = new List<ComPort>();
            bool flag = false;

            foreach(var i in OldlstPort)
            {
                flag = false;
                foreach(var j in lstPort)
                {
                    if(i.SerialNumber == j.SerialNumber &&
						i.PortName == j.PortName)
                    {
                        flag = true;
                        break;
                    }
                }
                if(flag == false)
                {
                    lostList.Add(i);
                }
            }
            return lostList;
        }

        /// <summary>
        /// Closes and drops the monitor of the tab whose serial matches the lost port; a -1 tab
        /// index means no tab matches, and nothing happens. The slot is set to null even when Close
        /// throws, and the tab's flags and buttons switch to disconnected.
        /// </summary>
        private void CarePastPort(ComPort ocpl)
        {
            // 失われたコムポートからIDを探し、tabにそのＩＤがあればtabを更新し、同様にモニタもかえてニューコムする。
            int itabset = GetTabIndexFromSerialNo(ocpl.SerialNumber); // tabsetのインデックス

            if (itabset >= 0)
            {
                RestoreMinimizedWindow(); // ユーザーが消していたら、あらわします。
                // Two repaints 10 ms apart follow the window restore.
                this.Refresh();
				System.Threading.Thread.Sleep(10);
                this.Refresh();

				try
				{
					lock (LockClass._lock_NvcMon)
					{
		                if (NvcMonList[itabset].IsOpen) NvcMonList[itabset].Close();
					}
				}
				catch
				{
				};
				lock (LockClass._lock_NvcMon)
				{
					NvcMonList[itabset] = null;
				}
                CareButtonFlagChangeCom(false, itabset);
            }
        }

        /// <summary>
        /// Returns the position of the first tab with this serial, or -1. Example: three tabs with
        /// no match end with i = 3, which becomes -1.
        /// </summary>
        private int GetTabIndexFromSerialNo(string serialno)
        {
            // タブセットの現在開いているindexと、一致するコムポートのindexはずれている。
            int i = 0;
			
			lock(LockClass._lock_TabSets)
			{
	            foreach (var t in TabSets)
	            {
	                if (t.SerialNoL == serialno)
	                {
	                    break;
	                }
	                i++;
	            }
				if (i >= TabsetsCount()) i = -1;
			}
            return i;
        }

        /// <summary>
        /// Gives each current port a pattern. 0 means no tab has its serial, so it is new. 1 means
        /// a tab has it but pattern 2 did not apply, so it reconnects. 2 means the tab's monitor
        /// slot is non-null and the serial's characters 6 to 9 are not ".csv". j advances with k,
        /// so it indexes the same tab's monitor.
        /// </summary>
        private void CheckNewPortOpen(List<ComPort> lstPort)
        {
            // パターンは３つ
            foreach (var i in lstPort)
            {
                int pattern = 0;
                int j = 0;//モニタリストのindex
                // 再開か新規開始の確認
                for (int k = 0; k < TabsetsCount(); k++)
                {
					lock (LockClass._lock_NvcMon)
					{
		                if (i.SerialNumber == GetTabsetsSerialNoL(k) && NvcMonList[j] != null && GetTabsetsSerialNoL(k).Substring(6, 4) != ".csv")
			            {
			                pattern = 2; break; // ユーザーがあえて閉じたので何もしない
			            }
					}
					if (i.SerialNumber == GetTabsetsSerialNoL(k))
					{
						pattern = 1; break; // 再接続
					}
					j++;                                                                   
				}
				// Ports with an empty name only hide their notices.
				if(i.PortName != "") 
	            SetNewPort(i, pattern);
				else
				{
					ChangeVisibleConnectL(i.SerialNumber, false);
					ChangeVisibleConectSlaveL(i.SerialNumber, false);
					ChangeVisibleDisconectL(i.SerialNumber, false);
					// こことの違いは、新規がないから作らないと言うだけ
				}
			}
        }

        /// <summary>
        /// Patterns 1 and 0 restore the window and reconnect or create a tab; 2 only restores the
        /// window. Any other value does nothing.
        /// </summary>
        private void SetNewPort(ComPort ncp, int pattern)
        {
            switch(pattern)
            {
                case 1:
                    RestoreMinimizedWindow(); // ユーザーが消していたら、あらわします。
                    SetNewPortAtReconnect(ncp);
                    break;
                case 0:
                    RestoreMinimizedWindow(); // ユーザーが消していたら、あらわします。
                    SetNewPortAtNewconnect(ncp);
                    break;
                case 2:
                    RestoreMinimizedWindow(); // ユーザーが消していたら、あらわします。
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebinds a returning device. The index comes from SetEvent's serial search. Checkbox slot
        /// 1 decides between the master path, which re-enables saving, and the slave path, which
        /// disables the start button and returns before CareCBoxAutoselect.
        /// </summary>
        private void SetNewPortAtReconnect(ComPort ncp)
        {
            int index = SetEvent(ncp);
            if (!GetTabsetsSettingCheckBoxL(index, 1))// 前回がマスターだった場合
            {
				int itabset = GetIndexFromSerialNo(ncp.SerialNumber); // タブセットのインデックス

				tabControl1.SelectedIndex = itabset; // これでひとまず、どちらもチェックしなくても良くなったはず
					
					
					lock (LockClass._lock_TabSets)
					{
			            ChangeVisibleDisconectL(ncp.SerialNumber, false);
			
			            if(!TabSets[index].RecordedFL)
			            {
							ChangeVisibleConnectL(ncp.SerialNumber, true);
							TabSets[GetIndexFromSerialNo(ncp.SerialNumber)].ConnectL.Location = new Point(300, 300);							
						}
			            // An interrupted recording restarts only if the tab can communicate, more
			            // than three devices' worth of data is counted, and slave is unchecked.
			            // RecordedFL is cleared either way.
			            if(TabSets[index].RecordedFL &&
							GetTabsetsCanCommunicationF(index) &&
							_wholedata_count > 3)
			            {
			                TabSets[index].RecordedFL = false; // 新規スタートだとみなして、ユーザーに保存しますか外しますか聞かれたのを飛ばす
							if (!checkBox2Slave.Checked)
							{
				                button1Start_Click_Substance();
							}
			            }
					}
					lock (LockClass._lock_NvcMon)
					{
			            NvcMonList[index].Trend = enumTrend.Start; // リスタートする
			            NvcMonList[index].GetMarkPress(); // 圧損の取得
					}
					lock (LockClass._lock_TabSets)
					{
			            TabSets[itabset].ButtonStartEnabledL = true;
					}
			            buttonStart1.Enabled = true;
			}
			
			// スレーブだったら半分処理
            else// 前回がスレーブだった場合
            {
				int itabset = GetIndexFromSerialNo(ncp.SerialNumber);
					
					lock (LockClass._lock_TabSets)
					{
			            ChangeVisibleDisconectL(ncp.SerialNumber, false);
			            ChangeVisibleConectSlaveL(ncp.SerialNumber, true);
			            TabSets[index].ConectSlaveL.Location = new Point(300, 300);
						
			            if(TabSets[index].RecordedFL)
			            {
			                TabSets[index].RecordedFL = false; // 新規スタートだとみなして、ユーザーに保存しますか外しますか聞かれたのを飛ばす
			            }
					}
		            tabControl1.SelectedIndex = itabset;
					checkBox2Slave.Enabled = true;
					
					lock (LockClass._lock_NvcMon)
					{
			            NvcMonList[itabset].Trend = enumTrend.Start; // リスタートする
			            NvcMonList[itabset].GetMarkPress();
					}
		            SetXAxCountLittleNumData();
					
					lock (LockClass._lock_TabSets)
					{
			            TabSets[itabset].ButtonStartEnabledL = false;
					}
			            buttonStart1.Enabled = false;
					// スレーブモードはここで終了
					return;
			}
			CareCBoxAutoselect(index);
        }

        /// <summary>
        /// A closed modeless form is disposed, so the notice is rebuilt whenever it is null or
        /// disposed, then shown or hidden.
        /// </summary>
        private void ChangeVisibleDisconectL(string serialno, bool visible)
        {
			int index = GetIndexFromSerialNo(serialno);
			lock (LockClass._lock_TabSets)
			{
				if (TabSets[index].DisconnectL == null || TabSets[index].DisconnectL.IsDisposed)
				{
					TabSets[index].DisconnectL = new MyMessageBox(serialno, "の通信が途絶えました", "", "", "Yes", false, true);
		            TabSets[index].DisconnectL.Text = "Infomation";
				}
            	TabSets[index].DisconnectL.Visible = visible;
			}
        }
        private void ChangeVisibleConnectL(string serialno, bool visible)
        {
			int index = GetIndexFromSerialNo(serialno);
			lock (LockClass._lock_TabSets)
			{
	            if (TabSets[index].ConnectL == null || TabSets[index].ConnectL.IsDisposed)
				{
		            // The connect notice uses the single-argument constructor, unlike the
		            // disconnect and slave notices.
		            TabSets[index].ConnectL = new MyMessageBox(serialno);
					TabSets[index].ConnectL.Text = "Infomation";
				}
            	TabSets[index].ConnectL.Visible = visible;
			}
        }
        private void ChangeVisibleConectSlaveL(string serialno, bool visible)
        {
			int index = GetIndexFromSerialNo(serialno);
			lock (LockClass._lock_TabSets)
			{
				if (TabSets[index].ConectSlaveL == null || TabSets[index].ConectSlaveL.IsDisposed)
				{
					TabSets[index].ConectSlaveL = new MyMessageBox(serialno, "が再接続されました。", "", "", "Yes", false, true);
		            TabSets[index].ConectSlaveL.Text = "Infomation";
				}
            	TabSets[index].ConectSlaveL.Visible = visible;
			}
        }

        /// <summary>
        /// Finds the tab with the port's serial and gives it a new monitor on that port.
        /// Unsubscribing before subscribing leaves exactly one nvc_Recieved handler on the new
        /// object. Returns the tab index, or TabsetsCount() if no tab matched.
        /// </summary>
        private int SetEvent(ComPort ncp)
        {
            int itabset = 0;//タブセットのindex

            itabset = 0;
            for (; itabset < TabsetsCount(); itabset++)
            {
                if (GetTabsetsSerialNoL(itabset) == ncp.SerialNumber)
                {
                    //イベント登録
					lock (LockClass._lock_NvcMon)
					{
		                NvcMonList[itabset] = new NvcMonitor(ncp.PortName);
		                NvcMonList[itabset].Recieved -= new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
		                NvcMonList[itabset].Recieved += new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
					}
                    // ボタンのケア
                    CareButtonFlagChangeCom(true, GetIndexFromSerialNo(GetTabsetsSerialNoL(itabset)));
                    CareControlEnabled(true);

					break;
                }
            }
            return itabset;
        }

        // 再始動時は今までの形（マスターかスレーブか）を買い忘れない。
        private void CareCBoxAutoselect(int index)
        {
            // Copies the tab's setting slot 0 onto the auto-select checkbox.
            if (GetTabsetsSettingCheckBoxL(index, 0) == false) // 設定してないんなら
            {checkBox1AutoSelect.Checked = false;}
            else // 設定中なら
            {checkBox1AutoSelect.Checked = true;}
        }
		
        /// <summary>
        /// Connects a newly seen device. The pressure coefficient resets, and the method stops
        /// unless a serial text box is free. Only the listed product and vendor IDs get a monitor.
        /// The lamp, model and connection updates at the end run for every device, with nvc null
        /// and index 0 when the IDs differ.
        /// </summary>
        private void SetNewPortAtNewconnect(ComPort ncp)
        {
            // 最新型ドライバが見つかったらそのポートを登録して接続。 
            // ドライバ番号、器種　表示、すべてのデータを保存、コンボボックスの操作、絶対ほかに避けて通ることできない、接続で一番多いパターン
            PressCofficient = 1.0f; // Pressの単位変換係数。通信モードや、機械の機種選択で変化する。
			bool exist_f = false;
			bool find_f = false;
			int index = 0;
			int monitor_index = 0;
			NvcMonitor nvc = null;
			
			if (!CheckVacantLine()) return; // 「あいてない」表示が出ても関数は抜けないとダメ
			

			if (ncp.ProductID == 1 && ncp.VenderID == 4517)
			{
	        	nvc = new NvcMonitor(ncp.PortName);
				nvc = SelectNvcFromVer(nvc); // バージョンに合わせてNVCクラスを作る
				
				// SelectNvcFromVer can yield null, which ends the connection attempt.
				if (nvc == null) return;

				// イベントの登録
				nvc.Recieved -= new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
				nvc.Recieved += new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
				if (nvc != null)
				{
					nvc.GetMarkPress();
				}
				
				// 既存のタブに含まれているかどうかを検索
				monitor_index = 0;
				// The loop has no break: exist_f records any tab already holding the serial, and
				// index ends at the last blank tab, one with a null monitor and NO_SERIAL.
				for (; monitor_index < TabsetsCount(); monitor_index++)
				{
					if (GetTabsetsSerialNoL(monitor_index) == ncp.SerialNumber) exist_f = true;
					NvcMonitor nv;
					lock (LockClass._lock_NvcMon)
					{
						nv = NvcMonList[monitor_index];
					}
					if (nv == null && GetTabsetsSerialNoL(monitor_index) == NO_SERIAL) // 初期状態のタブを見つけたら
					{
						find_f = true;
						lock (LockClass._lock_TabSets)
						{
							index = TabSets.IndexOf(TabSets[monitor_index]);
						}
					}
				}
				if (exist_f == false)
				{
		            // Keyがない場合はタブを新規作成し、そこを参照し、ドライバの情報も付与する。
					if (find_f == false)
					{
						// A new tab is made only when no blank tab exists; a negative index skips
						// storing the monitor.
						index = MakeCommunicationTab(ncp.SerialNumber); // データ排出先、　ドライバNOをキーに新規作成
					}
					if (index >= 0)
			        {
						lock (LockClass._lock_NvcMon)
						{
				            NvcMonList[index] = nvc;
						}
					}
					
					SetCommunicationTab(ncp.SerialNumber);
				}
				
				tabControl1.SelectedIndex = index;
				MakeFileTempHistoricalDataNonCommu(ncp.SerialNumber);
				
				// Busy-waits while _under_button16Com is set before starting communication.
				while (_under_button16Com) {} // 安全弁
				button16Com_Click_Substance();// 通信開始
				
				lock (LockClass._lock_TabSets)
				{
      			    TabSets[index].ButtonStartEnabledL = true; // タブセットで設定されている値　// 通信がつながってないと保存できない
				}
			    buttonStart1.Enabled = true; // つながっているタブがアクティブなら保存ボタン動作になる。 // 通信がつながってないと保存できない
			}
			
			RenewGroupBoxLamp(ncp.SerialNumber); // 各モードの検出アンブを最新変更

			GetModelName(nvc, index);
            GetConection(nvc, index);
        }

        /// <summary>
        /// True when at least one serial text box is empty; an empty collection gives false.
        /// </summary>
        private bool CheckVacantLine()
        {
			bool ret_val = false;
			foreach (var p in _textbox_save_serialno)
			{
				if (p.Text == "") ret_val = true;
			}
			return ret_val;
        }

        /// <summary>
        /// Switches a tab's flags and, if it is the visible tab, its buttons between connected and
        /// disconnected.
        /// </summary>
        private void CareButtonFlagChangeCom(bool conect, int index)
        {
            /*conect=true 接続
			  conect=false 再接続を考慮し、切断*/
            if (conect)
            {
				SetTabsetsCanCommunicationF(index, true);
				SetTabsetsCommunicatoinF(index, true);
				SetTabsetsRecordF(index, false);
				SetTabsetsAutoScaleF(index, false);
				
                checkBox2Slave.Enabled = true;	// このボタンは有るけれどもスレーブとしてのより手当をしない。				
                
                if (index == ActiveTabIndex) // ユーザーに見えているページの時
                {
                    buttonCom1.Enabled = true;
                    buttonCom1.Text = "通信開始"; 
                    // The start button is enabled only when the tab is not in slave mode.
                    if (!checkBox2Slave.Checked)
                    {
                        buttonStart1.Enabled = true;
						lock (LockClass._lock_TabSets)
						{
		                    TabSets[index].ButtonStartEnabledL = true;
						}
                        buttonStart1.Text = "保存開始";
                    }
                    button2AutoScale.Text = "オートスケール";
                }
            }
            else
            {
				// RecordedFL must be set before the record flag is cleared below;
				// SetNewPortAtReconnect reads it to resume saving.
				if (GetTabsetsRecordF(index))
				{
                    lock (LockClass._lock_TabSets)
                    {
						TabSets[index].RecordedFL = true;
					}
				}
				SetTabsetsCanCommunicationF(index, false);
				SetTabsetsCommunicatoinF(index, false);
				SetTabsetsAutoScaleF(index, false);
				SetTabsetsRecordF(index, false);
				
                checkBox2Slave.Enabled = false;
                
                if (index == ActiveTabIndex) // ユーザーに見えているページの時
                {
					buttonCom1.Enabled = false;
                    buttonStart1.Enabled = false;
					lock (LockClass._lock_TabSets)
					{
                        TabSets[index].ButtonStartEnabledL = false; // タブセットで設定されている値　// 通信がつながってないと保存できない
					}
                    buttonCom1.Text = "通信開始";
                    buttonStart1.Text = "保存開始";
                    button2AutoScale.Text = "オートスケール";
                }
            }
        }

        /// <summary>
        /// Enables the display-data delete menu item while connected and disables it otherwise.
        /// </summary>
        private void CareControlEnabled(bool conect)
        {
            if (conect)
            {
                表示データの削除ToolStripMenuItem.Enabled = true;
            }
            else
            {
                表示データの削除ToolStripMenuItem.Enabled = false;
            }
        }
        // すべてのランプの色をケアすると同時にシリアナンバーの掲示
        private void RenewGroupBoxLamp(string serialno)
        {
            // Styles the serial boxes in a column 20 pixels apart, so index 2 sits at y = 55. The
            // serial goes into the first empty box and the loop stops there, leaving later boxes
            // unstyled on this call. If no box is empty, the serial is not written.
            for (int i = 0; i < _textbox_save_serialno.Count; i++)
            {
                _textbox_save_serialno[i].Location = new Point(24, 15 + i * 20);
                _textbox_save_serialno[i].Size = new Size(87, 19);
                _textbox_save_serialno[i].Enabled = false;
                _textbox_save_serialno[i].BackColor = DISABLE_TEXTBOX_COLOR;
                _textbox_save_serialno[i].ForeColor = TEXTBOX_FORE;
                if(_textbox_save_serialno[i].Text == "")
                {
                    _textbox_save_serialno[i].Text = serialno;
                    break;
                }
            }
        }

		//　不要タブの消去の必要から、一つのタブのユーザーデータファイルに不備がある時は、ほかのファイルもリストから消える
		private void Clear_file_opened_warnning_box()
		{
			// Tabs that cannot communicate are ignored; one communicating tab with pending S or T
			// data keeps every entry. The TabSets lock is released before the warning-box lock is
			// taken.
			bool all_write_f = true;
			
			lock(LockClass._lock_TabSets)
			{
				foreach(var t in TabSets)
				{
					if (t.CanCommunicationFL)
					{
						if (t.FailWriteDatasSL.Count != 0 || t.FailWriteDatasTL.Count != 0)
							all_write_f = false;
					}
				}
			}
			
			if (all_write_f)
			{
				lock(LockClass._lock_warnning_box)
				{
					_file_opened_warnning_box.Clear();
				}
			}
		}
		
    } // partial class UIGraph
} // namespace
