/*
 * Handles the monitor form's menu commands and the text boxes that set its graph scales. Menu
 * handlers confirm and exit, save the capture held in memoryImage, choose the data folder after a
 * drive check, open a .chm help file, and write a start or stop request for the active tab under
 * _lock_NvcMon; drop-down handlers enable items only while a menu is open. Enter in the Y-scale
 * box validates the selected axis's span and rebuilds its labels around the old centre. Enter in
 * an X time box validates the window step and repositions StartXAx/EndXAx over WholeData. Limit
 * boxes derive a new span from a typed bound.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Diagnostics;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {

        /// <summary>
        /// Offers a save dialog and writes memoryImage as a BMP. The default file name joins the
        /// long date, an AM/PM hour-minute-second stamp and "AllData".
        /// </summary>
        private void PrintToFile()
        {
            // The capture taken for printing is the one saved.
            Bitmap screenShot = memoryImage;
            // The dialog opens in PathName.Copy.
            saveFileDialog1.InitialDirectory = PathName.Copy;
            saveFileDialog1.Filter = "bmp files (*.bmp)|*.bmp|All files (*.*)|*.*";
            saveFileDialog1.FileName = DateTime.Now.ToLongDateString() + DateTime.Now.ToString("tthh時mm分ss秒") + "AllData";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                screenShot.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            // screenShot refers to the same Bitmap object as memoryImage, so the capture is
            // disposed whether the user saves or cancels and must be taken again before any later
            // use.
            screenShot.Dispose();
            return;
        }

        /// <summary>
        /// Copies the on-screen pixels under ctrl into a new bitmap the size of its client area,
        /// using BitBlt from the form's device context at the control's offset inside the form. The
        /// caller owns the returned bitmap and is the one to dispose it.
        /// </summary>
        public Bitmap CaptureControl(Control ctrl)
        {
            // The screen is read as it is, so what is waiting to be painted is painted first.
            Application.DoEvents();
            // The control is read through its form, so that controls over it are in the image too.
            Graphics sourceGraph = ctrl.FindForm().CreateGraphics();
            // Offset of the control's top-left corner in the form's client coordinates; a control
            // whose corner lies 120,40 pixels into the form is copied from source point 120,40.
            Point at = ctrl.FindForm().PointToClient(ctrl.PointToScreen(Point.Empty));
            Bitmap bmp = new Bitmap(ctrl.ClientRectangle.Width, ctrl.ClientRectangle.Height, sourceGraph);
            Graphics bitmapGraph = Graphics.FromImage(bmp);
            // While an HDC is held, its Graphics object can't be drawn on, so both handles are
            // taken only around the BitBlt call.
            IntPtr sourceDC = sourceGraph.GetHdc();    //get the handle
            IntPtr bitmapDC = bitmapGraph.GetHdc();   //get the handle

            // bitblt over
            BitBlt(bitmapDC, 0, 0, bmp.Width, bmp.Height, sourceDC, at.X, at.Y, SRCCOPY);

            sourceGraph.ReleaseHdc(sourceDC);    //don't forget to release them
            bitmapGraph.ReleaseHdc(bitmapDC);

            // The Graphics objects are disposed only after their HDCs have been released.
            bitmapGraph.Dispose();
            sourceGraph.Dispose();
            
            return bmp;
        }

        #region メニューストリップイベント

        /// <summary>
        /// Asks for confirmation with No as the default button. On Yes it runs
        /// UIGraph_FormClosing_Substance first and then disposes the form through base.Dispose; No
        /// does nothing.
        /// </summary>
        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result1 = MessageBox.Show("終了しますか？", "Question",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result1 == DialogResult.Yes)
            {
                UIGraph_FormClosing_Substance();
                base.Dispose();
            }
            else if (result1 == DialogResult.No)
            {

            }
        }
        /// <summary>
        /// The recording flag is read under _lock_TabSets. While the active tab is recording, the
        /// interval can't be changed and the message only shows the current Save_IntervalL in
        /// seconds; otherwise ReleaseAxPictureBox runs and the SaveFreq.Instance window is shown.
        /// </summary>
        private void 保存間隔ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool IsRecord;
            lock (LockClass._lock_TabSets)
            {
                IsRecord = GetTabsetsRecordF(ActiveTabIndex);
            }
            if (IsRecord)
            {
                MessageBox.Show("保存中の変更は出来ません。\r\n設定は" + TabSets[ActiveTabIndex].Save_IntervalL.ToString() + "秒です。", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            else
            {
                ReleaseAxPictureBox();
                SaveFreq.Instance.Show();
            }
        }
        private void 保存先の指定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            保存先の指定ToolStripMenuItem_Click_substanse();
        }
        /// <summary>
        /// PathName.UserData is kept with a trailing backslash. Its last character is cut off to
        /// seed the dialog, and a backslash is appended again when a new folder is stored, so
        /// PathName.UserData must be non-empty here.
        /// </summary>
        private void 保存先の指定ToolStripMenuItem_Click_substanse()
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.Description = "フォルダを指定してください。";
            f.RootFolder = Environment.SpecialFolder.DesktopDirectory;
            f.SelectedPath = PathName.UserData.Substring(0, PathName.UserData.Length - 1);
            f.ShowNewFolderButton = true;

            // ダイアログを表示する
            DialogResult result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                //ドライブ名の取得
                //指定したパスが中途半端でもドライブ名を正しく取得できるようにする
                String drivename = Path.GetPathRoot(f.SelectedPath + "\\");

                // DriveInfoのインスタンスを生成
                DriveInfo drive = new DriveInfo(drivename);
                
                // The new folder is stored only when its drive is ready; a drive that isn't ready
                // leaves PathName.UserData unchanged and shows a warning.
                if (drive.IsReady) //ドライブを利用できるか
                {
                    long CapaDouble = drive.AvailableFreeSpace;
                    string msg;
                    // Both figures use integer division on the byte count: 5,400,000,000 free
                    // bytes shows 5400 Mbyte and 20000 for the hours figure.
                    msg = "利用可能な領域:" + CapaDouble / 1000000 + "Mbyte\r\n"
                                + CapaDouble / 270000 + "時間程度の空き容量です。";
                    MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

                    PathName.UserData = f.SelectedPath + "\\";
                }
                else //ドライブが使用できないとき
                {
                    MessageBox.Show("フォルダを利用出来ません。", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
            }
            f.Dispose();
        }
        /// <summary>
        /// Searches PathName.Help and all its subfolders and keeps at most nine names ending in
        /// "chm" in a ten-slot array. It opens the first one that exists and isn't locked, and
        /// stores the process in ProcessHelp so PowerCloseHelp can close it later.
        /// </summary>
        private void ヘルプToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 指定したフォルダ配下の指定したファイル名に該当するすべてのファイルを取得する
            string[] files = Directory.GetFiles(PathName.Help, "*", SearchOption.AllDirectories);
            string[] chmfiles = new string[10];
            ReleaseAxPictureBox();
            //拡張子が.chmのファイルをchmfileに格納する
            int cnt = 0;
            for (int i = 0; !(i > files.Count() - 1); i++)
            {
                // The test compares the last three characters case-sensitively, so a name ending
                // in ".CHM" is not collected.
                if (files[i].Substring(files[i].Length - 3, 3) == "chm")
                {
                    chmfiles[cnt] = files[i];
                    cnt++;
                    if (cnt == 9) break;
                }
            }
            //見つからなかったとき
            if (!chmfiles.Any(s => s != null)) return;
            //見つかったとき
            for (int reserveIndex = 0; reserveIndex < chmfiles.Count(); reserveIndex++)
            {
                if (FileExistCheck(chmfiles[reserveIndex]) && !IsFileLocked(chmfiles[reserveIndex]))
                {
                    // Mono's shell execute never reaches the desktop's opener (it gives up after finding
                    // xdg-open), so elsewhere than Windows the file is handed to xdg-open directly.
                    ProcessHelp = Environment.OSVersion.Platform == PlatformID.Win32NT ? Process.Start(chmfiles[reserveIndex]) : Process.Start("xdg-open", "\"" + chmfiles[reserveIndex] + "\"");
                    return;
                }
            }
            // Reached when every candidate is missing or locked. The message says help is already
            // open or, if it isn't, the help file may be damaged.
            MessageBox.Show("ヘルプが既に開かれています。\r\n開かれていない場合は、\r\nヘルプファイルが破損している可能性があります。", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        /// <summary>
        /// Asks the help process to close its main window. Only when the process is still running
        /// and that request can't be sent is it killed and its Process object closed and disposed;
        /// after a successful request ProcessHelp keeps its reference.
        /// </summary>
        private void PowerCloseHelp()
        {
            if (ProcessHelp != null)
            {
                if (!ProcessHelp.HasExited && !ProcessHelp.CloseMainWindow())
                {
                    ProcessHelp.Kill();
                    ProcessHelp.Close();
                    ProcessHelp.Dispose();
                }
            }
        }
        private void バージョンToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReleaseAxPictureBox();
            // A new VersionInf is created here only so that its type can be passed to
            // ShowOnlyOneForm.
            VersionInf versionInf = new VersionInf();
            ShowOnlyOneForm(versionInf.GetType());
        }
        /// <summary>
        /// Acts only when the active tab can communicate and the user answers Yes (No is the
        /// default). Operate is then set to enumOperate.Start under _lock_NvcMon, the lock that
        /// guards NvcMonList.
        /// </summary>
        private void 運転開始ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                DialogResult result1 = MessageBox.Show("運転開始\r\n\r\nコマンドを発行しますか？", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result1 == DialogResult.Yes)
                {
                    lock (LockClass._lock_NvcMon)
                    {
                        NvcMonList[ActiveTabIndex].Operate = enumOperate.Start;
                    }
                }
                else if (result1 == DialogResult.No)
                {

                }
            }
        }
        /// <summary>
        /// Same flow as the start command, but writes enumOperate.Stop for the active tab.
        /// </summary>
        private void 運転停止ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                DialogResult result1 = MessageBox.Show("運転停止\r\n\r\nコマンドを発行しますか？", "Question",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                if (result1 == DialogResult.Yes)
                {
                    lock (LockClass._lock_NvcMon)
                    {
                        NvcMonList[ActiveTabIndex].Operate = enumOperate.Stop;
                    }
                }
                else if (result1 == DialogResult.No)
                {

                }
            }
        }

        /// <summary>
        /// The run items are enabled on opening only when the active tab can communicate. Closing
        /// the menu disables them again, so they are off whenever the menu is shut.
        /// </summary>
        private void 運転MToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {

            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                運転停止ToolStripMenuItem.Enabled = true;
                運転開始ToolStripMenuItem.Enabled = true;
            }

        }

        private void 運転MToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            運転停止ToolStripMenuItem.Enabled = false;
            運転開始ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// The File items are enabled only while their menu is open; opening re-enables all three
        /// without any condition.
        /// </summary>
        private void ファイルToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            保存ToolStripMenuItem.Enabled = false; 
            設定を開くToolStripMenuItem.Enabled = false;
            設定の保存ToolStripMenuItem.Enabled = false;
        }

        private void ファイルToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            保存ToolStripMenuItem.Enabled = true; 
            設定を開くToolStripMenuItem.Enabled = true;
            設定の保存ToolStripMenuItem.Enabled = true;
        }

        private void 設定ToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
        {
            保存間隔ToolStripMenuItem.Enabled = false;
            保存先の指定ToolStripMenuItem.Enabled = false;

        }

        /// <summary>
        /// Save interval is enabled when the tab can communicate; the save-folder item also needs
        /// the tab not to be recording. When the tab can't communicate, both stay disabled from the
        /// last close.
        /// </summary>
        private void 設定ToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            if (GetTabsetsCanCommunicationF(ActiveTabIndex))
            {
                保存間隔ToolStripMenuItem.Enabled = true;
                if (!GetTabsetsRecordF(ActiveTabIndex)) 保存先の指定ToolStripMenuItem.Enabled = true;
                else 保存先の指定ToolStripMenuItem.Enabled = false;

            }
        }

        #endregion


        #region textBox13YScaleイベント


        /// <summary>
        /// Allows only digits and Backspace. A '.' is also allowed for axis 1 (temperature), and
        /// for axis 2 (pressure) when comboBoxPEntity1 index 1 is selected. Enter is kept out of
        /// the text but still applies the value.
        /// </summary>
        private void textBox13YScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((SelectedYAxis == 1 && e.KeyChar == '.') ||
                 (comboBoxPEntity1.SelectedIndex == 1 && SelectedYAxis == 2 && e.KeyChar == '.'))
            {
            }
            else if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }

            if (e.KeyChar == '\r') //return 13
            {
                textBox13YScaleTextChanged();
            }
        }

        /// <summary>
        /// The centre of the selected axis is computed from its current bounds before the span
        /// changes, so the axis is rescaled around the same midpoint, and YAxLabelLocation runs
        /// afterwards. Temperature bounds 20 and 70 give 45; revolution bounds 100 and 201 give
        /// (201 - 100) / 2 + 100 = 150 by integer division.
        /// </summary>
        private void textBox13YScaleTextChanged()
        {
            Func<int, int, int> func1 = (x, y) => (x - y) / 2 + y;
            Func<float, float, float> func2 = (maxd, mind) => (maxd - mind) / 2.0f + mind;

            switch (SelectedYAxis)
            {
                case 0:
                    break;
                case 1:
                    SetTempAtScaleChange(func2(EndYTAx, StartYTAx));
                    break;
                case 2:
                    SetPresAtScaleChange(func2(EndYPAx, StartYPAx));
                    break;
                case 3:
                    SetRevAtScaleChange(func1(EndYRAx, StartYRAx));
                    break;
                default:
                    break;
            }
            YAxLabelLocation();
        }

        /// <summary>
        /// float.TryParse writes 0 when the text doesn't parse, so non-numeric text lands in the
        /// out-of-range branch, which shows the limits and puts the current YTSpanNow back in the
        /// box.
        /// </summary>
        private void SetTempAtScaleChange(float center)
        {
            float dbl = YTSpanNow;
            float.TryParse(textBox13YScale.Text, out dbl);
            // Values from 0.1 up to TEMP_SPAN_MAX are accepted, as the message says.
            if (dbl <= TEMP_SPAN_MAX && dbl >= 0.1f)
                YTSpanNow = dbl;
            else
            {
                string msg = string.Format("入力範囲は{0}～{1}", 0.1f.ToString(), TEMP_SPAN_MAX.ToString());
                MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                textBox13YScale.Text = YTSpanNow.ToString();
            }
            if (String.IsNullOrEmpty(textBox13YScale.Text)) textBox13YScale.Text = YTSpanNow.ToString();
            //1度単位ならintに変換
            if (YTSpanNow >= 1.0)
            {
                // Truncates the centre and makes it even when the temperature span is at least 1.
                center = (int)center;
                // A centre of 45.7 becomes 45 and then 46; a centre of 44.3 becomes 44 and stays.
                if ((center % 2.0) != 0.0) center++;
            }
            ReSetTScaleLabel(center);
        }
        /// <summary>
        /// The limits depend on the unit combo. With any index but 1, the span must lie between 1
        /// and the truncated PressSpanMax × PressCofficient. With index 1, it may go down to 0.1 ×
        /// PressCofficient and up to the untruncated product. The limits shown to the user pass
        /// through PressChangeInToOut.
        /// </summary>
        private void SetPresAtScaleChange(float pcenter)
        {
            float dbl = YPSpanNow;
            float.TryParse(textBox13YScale.Text, out dbl);

            if (comboBoxPEntity1.SelectedIndex != 1)        //選択数１以外 kPa
            {
                if (dbl <= (int)(PressSpanMax * PressCofficient) && dbl >= 1)
                    YPSpanNow = dbl;
                else
                {
                    string msg = string.Format("入力範囲は{0}～{1}", PressChangeInToOut(1), PressChangeInToOut((int)(PressSpanMax * PressCofficient)));
                    MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On rejection, the box shows the kept span rounded to one decimal with halves
                    // away from zero: 12.25 shows as 12.3.
                    textBox13YScale.Text = PressChangeInToOut((float)Math.Round(YPSpanNow,
                                                                    1,
                                                                    MidpointRounding.AwayFromZero));
                }
            }
            else                                            //選択数１ MPa
            {
                if (dbl <= PressSpanMax * PressCofficient && dbl >= 0.1f * PressCofficient)
                    YPSpanNow = dbl;
                else
                {
                    string msg = string.Format("入力範囲は{0}～{1}", PressChangeInToOut(0.1f), PressChangeInToOut((int)(PressSpanMax * PressCofficient)));
                    MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    textBox13YScale.Text = PressChangeInToOut((float)Math.Round(YPSpanNow,
                                                                     1,
                                                                     MidpointRounding.AwayFromZero));
                }
            }
            if (String.IsNullOrEmpty(textBox13YScale.Text)) textBox13YScale.Text = PressChangeInToOut((float)Math.Round(YPSpanNow, 1, MidpointRounding.AwayFromZero));
            //1kPa単位ならintに変換
            ReSetPScaleLabel((int)pcenter);
        }
        /// <summary>
        /// This is the integer form of the temperature check. A span from 1 to REV_SPAN_MAX is
        /// accepted; anything else, including text that isn't an integer and so parses as 0, shows
        /// the range and restores YRSpanNow.
        /// </summary>
        private void SetRevAtScaleChange(int rcenter)
        {
            int dbl = YRSpanNow;
            int.TryParse(textBox13YScale.Text, out dbl);

            if (dbl <= REV_SPAN_MAX && dbl >= 1)
                YRSpanNow = dbl;
            else
            {
                string msg = string.Format("入力範囲は{0}～{1}", 1.ToString(), REV_SPAN_MAX.ToString());
                if (dbl < 1 || dbl > REV_SPAN_MAX)
                {
                    MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    textBox13YScale.Text = YRSpanNow.ToString();
                }
            }
            if (String.IsNullOrEmpty(textBox13YScale.Text)) textBox13YScale.Text = YRSpanNow.ToString();
            ReSetRScaleLabel(rcenter);
        }

        #endregion

        #region textBoxXScaleイベント



        /// <summary>
        /// Allows only digits and Backspace. Enter is suppressed from the text, but it applies all
        /// four time boxes together.
        /// </summary>
        private void textBoxXScaleD_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || '9' < e.KeyChar)
                && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }

            //Enter以外の入力は聞かない
            if (e.KeyChar == '\r') //return 13
            {
                textBoxXScaleTextChanged(sender);
            }
        }

        /// <summary>
        /// The order matters. The other boxes are zeroed first, so only the edited unit counts.
        /// Empty boxes are then refilled from XTimeSpan, the span is validated and stored, the
        /// window is repositioned, and the boxes are refreshed. Typing 3 in the hours box gives 0 d
        /// 3 h 0 m 0 s.
        /// </summary>
        private void textBoxXScaleTextChanged(object sender)
        {
            WriteZeroOthereBoxes(sender);
            

            //縦線１の初期位置
            pictureBox13Marker_MouseUp_substace();

            WriteBackTBoxIfNll();

            SetXtimespanFromTBox();

            SetXStartXEnd();

            RefleshXTSpanTBox();
        }

        /// <summary>
        /// Every box in _x_timespans other than the sender is set to "0". If sender isn't a
        /// CustomTextBox, the cast gives null and all the boxes are zeroed.
        /// </summary>
        private void WriteZeroOthereBoxes(object sender)
        {
            CustomTextBox _sendertxt = sender as CustomTextBox;
            foreach (CustomTextBox tbox in _x_timespans)
            {
                if (tbox != _sendertxt) tbox.Text = "0";
            }
        }

        /// <summary>
        /// Only empty boxes are refilled, each with the matching component of the current
        /// XTimeSpan; an empty minutes box with XTimeSpan 1:30:00 gets 30.
        /// </summary>
        private void WriteBackTBoxIfNll()
        {
            if (String.IsNullOrEmpty(textBox14XScaleD.Text)) textBox14XScaleD.Text = XTimeSpan.Days.ToString();
            if (String.IsNullOrEmpty(textBox15XScaleH.Text)) textBox15XScaleH.Text = XTimeSpan.Hours.ToString();
            if (String.IsNullOrEmpty(textBox16XScaleM.Text)) textBox16XScaleM.Text = XTimeSpan.Minutes.ToString();
            if (String.IsNullOrEmpty(textBox17XScaleS.Text)) textBox17XScaleS.Text = XTimeSpan.Seconds.ToString();
        }

        /// <summary>
        /// Accepts spans from the active tab's Save_IntervalL seconds up to two days, both
        /// inclusive. Any text that fails int.Parse, or values that overflow TimeSpan, become a
        /// zero span. With a 10 s interval, 0 d 0 h 0 m 5 s is refused, and so is 2 d 0 h 0 m 1 s.
        /// </summary>
        private bool CheckXTimeSpan()
        {
            bool IsNormalTimeSpan = true;
            string msg;
            TimeSpan min;
            TimeSpan max = new TimeSpan(2/*Day*/, 0, 0, 0);
            lock (LockClass._lock_TabSets)
            {
                min = new TimeSpan(0, 0, 0, TabSets[Instance.ActiveTabIndex].Save_IntervalL);
            }

            TimeSpan checkTimeSpan;
            try
            {
                checkTimeSpan = new TimeSpan(int.Parse(textBox14XScaleD.Text),
                    int.Parse(textBox15XScaleH.Text),
                    int.Parse(textBox16XScaleM.Text),
                    int.Parse(textBox17XScaleS.Text));
            }
            catch
            {
                checkTimeSpan = new TimeSpan(0, 0, 0, 0);
            }
            
            lock (LockClass._lock_TabSets)
            {
                msg = string.Format("入力範囲は{0}秒～{1}日です。", TabSets[Instance.ActiveTabIndex].Save_IntervalL.ToString(), 2.ToString());
            }
            if (checkTimeSpan < min || checkTimeSpan > max)
            {
                MessageBox.Show(msg, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1); //最大最小範囲を表示
                IsNormalTimeSpan = false;
            }
            return IsNormalTimeSpan;
        }

        /// <summary>
        /// XTimeSpan changes only when the check passes, but RenewDisplayF is set in either case.
        /// After a rejected entry, SetXStartXEnd still repositions the window using the old span.
        /// </summary>
        private void SetXtimespanFromTBox()
        {
            if (CheckXTimeSpan())
            {
                XTimeSpan = new TimeSpan(int.Parse(textBox14XScaleD.Text), //TimeSpanへ追加
                                            int.Parse(textBox15XScaleH.Text),
                                            int.Parse(textBox16XScaleM.Text),
                                            int.Parse(textBox17XScaleS.Text));
            }
            RenewDisplayF = true;
        }

        /// <summary>
        /// Runs only when RenewDisplayF is set. If one full window covers all of WholeData, the
        /// window starts at the first sample. Otherwise, while the tab is connected, it ends at the
        /// newest sample. When disconnected, it is centred on GetGraphXCenter and kept inside the
        /// data. With XTimeSpan 1 min and DIV_NUM_X at 10, the window is 10 min, so 8 min of data
        /// starts it at WholeData[0].
        /// </summary>
        private void SetXStartXEnd()
        {
            // Full window width is DIV_NUM_X steps of XTimeSpan.
            TimeSpan timespanBefReleaseZoom = MultiplyTimeSpan(XTimeSpan, (float)DIV_NUM_X);
            int _reWholedataLast;
            bool IsConnect;
            // The communication flag is read under _lock_TabSets before _lock_WholeData is taken
            // for the sample reads.
            lock (LockClass._lock_TabSets){
                IsConnect = GetTabsetsCanCommunicationF(ActiveTabIndex);
            }

            //StartXAxEndXAxの更新
            if (RenewDisplayF)
            {
                if (timespanBefReleaseZoom >= GetWholeDataAllSpan())
                {
                    lock (LockClass._lock_WholeData)
                    {
                        StartXAx = WholeData[0].DateTimeMeasure;
                    }

                    EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                }
                else if (IsConnect)
                {
                    lock (LockClass._lock_WholeData)
                    {
                        _reWholedataLast = _wholedata_count - 1;
                        EndXAx = WholeData[_reWholedataLast].DateTimeMeasure;
                    }

                    StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, (float)DIV_NUM_X);
                }
                else //通信が切断されているときにグラフ幅を変更した場合
                {
                    SetStartXAxEndXAxAtTBox(GetGraphXCenter());
                }
            }
        }

        /// <summary>
        /// Returns the time between the first and the last stored sample, read under
        /// _lock_WholeData. _wholedata_count is the number of stored samples, so the last index is
        /// count - 1, and a single sample gives a zero span.
        /// </summary>
        private TimeSpan GetWholeDataAllSpan()
        {
            TimeSpan allWholedata;
            lock (LockClass._lock_WholeData)
            {
                int _reWholedataLast = _wholedata_count - 1;
                allWholedata = WholeData[_reWholedataLast].DateTimeMeasure - WholeData[0].DateTimeMeasure;
            }
            return allWholedata;
        }

        /// <summary>
        /// Centres the window on center. When the data is longer than the window, the window is
        /// pulled back if it passes the newest sample, or pushed forward if it starts before the
        /// first. Shorter data simply starts the window at the first sample. With data from 10:00
        /// to 11:00, a 20-min window centred on 10:55 gives 10:45–11:05, which then moves to
        /// 10:40–11:00.
        /// </summary>
        private void SetStartXAxEndXAxAtTBox(DateTime center)
        {
            StartXAx = center - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X / 2.0f);
            EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, (float)DIV_NUM_X);
            TimeSpan whTs;
            lock (LockClass._lock_WholeData)
            {
                whTs = WholeData[_wholedata_count - 1].DateTimeMeasure - WholeData[0].DateTimeMeasure;
            }
            if (whTs > MultiplyTimeSpan(XTimeSpan, DIV_NUM_X))
            {
                lock (LockClass._lock_WholeData)
                {
                    if (WholeData[_wholedata_count - 1].DateTimeMeasure < EndXAx)
                    {
                        EndXAx = WholeData[_wholedata_count - 1].DateTimeMeasure;
                        StartXAx = EndXAx - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                    else if (WholeData[0].DateTimeMeasure > StartXAx)
                    {
                        StartXAx = WholeData[0].DateTimeMeasure;
                        EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
                    }
                }
            }
            else
            {
                lock (LockClass._lock_WholeData)
                {
                    StartXAx = WholeData[0].DateTimeMeasure;
                }
                EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, DIV_NUM_X);
            }
        }

        /// <summary>
        /// Centres the window without clamping it to the data: centre 12:00 with a 20-minute window
        /// gives 11:50–12:10.
        /// </summary>
        private void SetStartXAxEndXAx(DateTime center)
        {
            StartXAx = center - MultiplyTimeSpan(XTimeSpan, DIV_NUM_X / 2.0f);
            EndXAx = StartXAx + MultiplyTimeSpan(XTimeSpan, (float)DIV_NUM_X);
        }

        #region 判定形抜き出し
        #region 温度
        /// <summary>
        /// Rebuilds the temperature labels YAxT from a centre and YTSpanNow. If the lower value
        /// plus the full range reaches TEMP_CELSIUS_MAX, the labels are anchored from the top. If
        /// the upper value less the range reaches TEMP_CELSIUS_MIN, they are anchored from the
        /// bottom. Otherwise they are laid out from the lower value. Each label adds
        /// TCorrectionValueFromCelsius, while StartYTAx and EndYTAx stay uncorrected.
        /// </summary>
        private void ReSetTScaleLabel(float center)
        {
            // Bottom of the temperature axis is the centre minus half of the DIV_NUM_Y label
            // steps. Example: centre 45, span 10, with 5 steps, gives 45 - 25 = 20.
            float lessthan = center - (float)(YTSpanNow * DIV_NUM_Y / 2.0f);

            // Rounds to one decimal, so 19.96 becomes 20.0. With a span of 1 or more, the value is
            // then truncated, so 20.7 becomes 20.
            lessthan = (float)Math.Round(lessthan * 10.0) / 10.0f;
            if (YTSpanNow >= 1) lessthan = (int)lessthan;
            if (lessthan < TEMP_CELSIUS_MIN)
                lessthan = TEMP_CELSIUS_MIN;
            
            float morethan = center + (float)(YTSpanNow * DIV_NUM_Y / 2.0f);

            morethan = (float)Math.Round(morethan * 10.0) / 10.0f;
 

            if (morethan > TEMP_CELSIUS_MAX)
                morethan = TEMP_CELSIUS_MAX;
            //最下値をmaxにした時
            if ((lessthan + YTSpanNow * DIV_NUM_Y) >= TEMP_CELSIUS_MAX)
            {
                // Label j reads TEMP_CELSIUS_MAX minus (DIV_NUM_Y - j) spans, so index 5 is the
                // top value.
                for (int j = 5; !(j < 0); j--)
                {
                    YAxT[j].Text = ((RoundOnoDecimalPlaces(TEMP_CELSIUS_MAX - YTSpanNow * (DIV_NUM_Y - j)))
                                                + TCorrectionValueFromCelsius).ToString();
                }
                lessthan = TEMP_CELSIUS_MAX - YTSpanNow * DIV_NUM_Y;
            }
            //最上値をminにした時
            else if (morethan - YTSpanNow * DIV_NUM_Y <= TEMP_CELSIUS_MIN)
            {
                // Reached when the upper value, less the whole range, is at or below
                // TEMP_CELSIUS_MIN; label j then reads TEMP_CELSIUS_MIN plus j spans.
                for (int j = 0; !(j > 5); j++)
                {
                    YAxT[j].Text = ((RoundOnoDecimalPlaces(TEMP_CELSIUS_MIN + YTSpanNow * j))
                                                + TCorrectionValueFromCelsius).ToString();
                }
                lessthan = TEMP_CELSIUS_MIN;
            }
            else
            {
                // For spans that are whole multiples of 10, the lower value is rounded to the
                // nearest ten with halves away from zero, so 25 becomes 30 and 24 becomes 20.
                int count = 0;
                //最低値を１０度単位で動かす
                if (YTSpanNow >= 10 && YTSpanNow % 10 == 0)
                    lessthan = (float)Math.Round(lessthan / 10.0f, MidpointRounding.AwayFromZero) * 10.0f;
                // With comboBoxTEntity1 index 1, the lower value moves down by 3.2 for spans of 5
                // or more, or by 0.2 for spans of 0.5 or more. The shift applies only if the
                // result stays at or above TEMP_CELSIUS_MIN.
                if ((lessthan - 3.2 >= TEMP_CELSIUS_MIN) && YTSpanNow >= 5.0 && comboBoxTEntity1.SelectedIndex == 1) lessthan -= 3.2f;
                else if (lessthan - 0.2 >= TEMP_CELSIUS_MIN && YTSpanNow >= 0.5 && comboBoxTEntity1.SelectedIndex == 1) lessthan -= 0.2f;

                //最上値と最下値の間
                foreach (Label i in YAxT)
                {
                    i.Text = ((RoundOnoDecimalPlaces(lessthan + YTSpanNow * count))
                                                + TCorrectionValueFromCelsius).ToString();
                    count++;
                }
            }
            // StartYTAx is the bottom label's value, also when the labels were anchored at the
            // minimum or maximum above.
            StartYTAx = lessthan;
            // EndYTAx is the lower bound plus DIV_NUM_Y spans, not the clamped upper value.
            EndYTAx = StartYTAx + (YTSpanNow * DIV_NUM_Y);
        }
        #endregion
        #region 圧力
        /// <summary>
        /// Pressure form of the label rebuild. Both bounds are truncated to integers, the lower is
        /// floored at 0 and the upper is capped at the truncated PressureMax × PressCofficient, and
        /// the bottom-anchored case is tested first. With centre 150, span 20 and DIV_NUM_Y at 5,
        /// the bounds are 100 and 200 and the labels read 100, 120 … 200.
        /// </summary>
        private void ReSetPScaleLabel(float center)
        {
            float lessthan = (int)(center - YPSpanNow * DIV_NUM_Y / 2.0f);
            if (lessthan < 0) lessthan = 0;
            float morethan = (int)(center + YPSpanNow * DIV_NUM_Y / 2.0f);
            if (morethan > (int)(PressureMax * PressCofficient)) morethan = (int)(PressureMax * PressCofficient);

            //最下値をminにした時
            if ((morethan - YPSpanNow * DIV_NUM_Y) <= 0)
            {
                for (int j = 0; !(j > 5); j++)
                {
                    float r = (float)Math.Round((0 + YPSpanNow * j), 1, MidpointRounding.AwayFromZero);
                    // Each value is rounded to one decimal with halves away from zero before
                    // FloatToStringOneDecimalPlaces formats it.
                    YAxP[j].Text = FloatToStringOneDecimalPlaces(r);
                }
                StartYPAx = 0;
                EndYPAx = 0 + YPSpanNow * DIV_NUM_Y;
            }
            //最上値をmaxにした時
            else if ((lessthan + YPSpanNow * DIV_NUM_Y) >= (int)(PressureMax * PressCofficient))
            {
                for (int j = 5; !(j < 0); j--)
                {
                    float r = (float)Math.Round(((int)(PressureMax * PressCofficient) - YPSpanNow * (DIV_NUM_Y - j))
                                                     , 1, MidpointRounding.AwayFromZero);
                    YAxP[j].Text = FloatToStringOneDecimalPlaces(r);
                }
                // With the top anchored, the bounds are set directly from the cap instead of from
                // the truncated lower value.
                EndYPAx = (int)(PressureMax * PressCofficient);
                StartYPAx = (int)(PressureMax * PressCofficient) - YPSpanNow * DIV_NUM_Y;
            }
            else
            {
                int count = 0;
                //最低値を１０度単位で動かす
                if (YPSpanNow >= 10 && YPSpanNow % 10 == 0)
                    lessthan = (float)Math.Round(lessthan / 10.0f, MidpointRounding.AwayFromZero) * 10.0f;
                //最上値と最下値の間
                foreach (Label i in YAxP)
                {
                    float f = (float)Math.Round((lessthan + YPSpanNow * count), 1, MidpointRounding.AwayFromZero);
                    i.Text = FloatToStringOneDecimalPlaces(f);
                    count++;
                }
                StartYPAx = lessthan;
                EndYPAx = lessthan + (YPSpanNow * DIV_NUM_Y);
            }
        }
        #endregion

        #region 回転数
        /// <summary>
        /// Integer form for revolutions, limited to the range 0 to REVOLUTION_MAX. Unlike the other
        /// axes, StartYRAx and EndYRAx are read back from the text of YAxR[0] and YAxR[5] after the
        /// labels are written. With centre 150, span 20 and DIV_NUM_Y at 5, 150 - 100 / 2 = 100
        /// gives labels 100 to 200.
        /// </summary>
        private void ReSetRScaleLabel(int center)
        {
            int lessthan = center - YRSpanNow * DIV_NUM_Y / 2;
            if (lessthan < 0)
                lessthan = 0;
            int morethan = center + YRSpanNow * DIV_NUM_Y / 2;
            if (morethan > REVOLUTION_MAX)
                morethan = REVOLUTION_MAX;
            //最下値をminにした時
            if ((morethan - YRSpanNow * DIV_NUM_Y) <= 0)
            {
                // This loop writes indices 0 to DIV_NUM_Y, so YAxR must hold at least
                // DIV_NUM_Y + 1 labels.
                for (int j = 0; !(j > DIV_NUM_Y); j++)
                {
                    YAxR[j].Text = (YRSpanNow * j).ToString();
                }
            }
            //最上値をmaxにした時
            else if ((lessthan + YRSpanNow * DIV_NUM_Y) >= REVOLUTION_MAX)
            {
                for (int j = DIV_NUM_Y; !(j < 0); j--)
                {
                    YAxR[j].Text = (REVOLUTION_MAX - YRSpanNow * (DIV_NUM_Y - j)).ToString();
                }
            }
            else
            {
                int count = 0;
                //最低値を１０回単位で動かす
                if (YRSpanNow >= 10 && YRSpanNow % 10 == 0)
                    lessthan = lessthan / 10 * 10;
                //最上値と最下値の間
                foreach (Label i in YAxR)
                {
                    i.Text = (lessthan + YRSpanNow * count).ToString();
                    count++;
                }
            }
            StartYRAx = int.Parse(YAxR[0].Text);
            EndYRAx = int.Parse(YAxR[5].Text);
        }
        #endregion
        #endregion

        #endregion

        #region textBoxYテキストボックスイベント

        /// <summary>
        /// Applies a typed upper revolution bound. After the range check, the new bound is compared
        /// with StartYRAx: it is at least 5 above, above but within 5, or at or below. Each case
        /// keeps a whole-number span per division. The scale box then gets the new span and
        /// ChangeRevLabelEndToStart runs. Text that doesn't parse restores EndYRAx, and false is
        /// returned only when the range check fails.
        /// </summary>
        private bool textBox18RHTextChanged()
        {
            bool IsChanged = true;
            float f = 0;
            if (float.TryParse(textBox18RH.Text, out f))
            {
                // The upper speed must be between DIV_NUM_Y and 350 so that a span of at
                // least 1 fits.
                IsChanged = InputYAxisCheck(DIV_NUM_Y, REVOLUTION_MAX, (int)f);
                if (IsChanged)
                {
                    if ((int)f >= StartYRAx + 5)
                    {
                        RHTextboxAtNormal(f);
                    }
                    else if ((int)f < StartYRAx + 5 && StartYRAx < (int)f)
                    {
                        RHTextboxAtMoveStart(f);
                    }
                    else if (StartYRAx >= (int)f)
                    {
                        RHTextboxAtUnderStart(f);
                    }
                    textBox13YScale.Text = YRSpanNow.ToString();
                    ChangeRevLabelEndToStart();
                }
                //enter押したにも関わらず、最大最小範囲外
                else
                {
                    textBox18RH.Text = EndYRAx.ToString();
                }
            }
            //enter押したにも関わらず、数字でない
            else
            {
                textBox18RH.Text = EndYRAx.ToString();
            }
            YAxLabelLocation();
            return IsChanged;
        }

        /// <summary>
        /// The span is (End - Start) / DIV_NUM_Y rounded up, and Start moves down to fit whole
        /// divisions. With DIV_NUM_Y at 5, Start 100 and End 212, 112 / 5 leaves 2, so the span is
        /// 23 and Start becomes 97. With Start 0, span 43 would give -3, so it drops to 42 and
        /// Start becomes 2.
        /// </summary>
        private void RHTextboxAtNormal(float dbl)
        {
            EndYRAx = (int)dbl;
            if (((EndYRAx - StartYRAx) % DIV_NUM_Y) == 0)
            {
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
            }
            else
            {
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y) + 1;
            }
            StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;
            //開始位置修正
            if (StartYRAx < 0)
            {
                YRSpanNow = YRSpanNow - 1; //後半はUPしてしまっているから
                StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// The new End is within 5 above Start. The span is the floored quotient but at least 1, so
        /// Start 100 and End 103 give span 1 and Start 98.
        /// </summary>
        private void RHTextboxAtMoveStart(float dbl)
        {
            EndYRAx = (int)dbl;
            YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
            //終点位置修正
            if (YRSpanNow < 1) YRSpanNow = 1;//5で割るから
            StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;

            //開始位置修正
            if (StartYRAx < 0)
            {
                StartYRAx = 0;
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
                StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// The new End is at or below Start. The span is kept and Start becomes End minus the
        /// range. If that is negative, Start is set to 0 and the span becomes the floored quotient:
        /// span 20 with End 60 first gives -40, then span 12 and Start 0.
        /// </summary>
        private void RHTextboxAtUnderStart(float dbl)
        {
            EndYRAx = (int)dbl;
            StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;
            //開始位置修正
            if (StartYRAx < 0)
            {
                StartYRAx = 0;
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
                StartYRAx = EndYRAx - YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// Mirror of the upper-bound handler for a typed lower bound from 0 to 345, compared with
        /// EndYRAx less 5. On success, the scale box is updated and ChangeRevLabelStartToEnd runs.
        /// Otherwise StartYRAx is written back.
        /// </summary>
        private bool textBox19RLTextChanged()
        {
            bool IsChanged = true;
            float f = 0;
            if (float.TryParse(textBox19RL.Text, out f))
            {
                IsChanged = InputYAxisCheck(0, 345, (int)f);
                if (IsChanged)
                {
                    if ((int)f <= EndYRAx - 5)
                    {
                        RLTextboxAtNormal(f);
                    }
                    else if ((int)f > EndYRAx - 5 && EndYRAx > (int)f)
                    {
                        RLTextboxAtMoveEnd(f);
                    }
                    else if (EndYRAx <= (int)f)
                    {
                        // The case where the new Start is at or above EndYRAx is handled by
                        // RHTextboxAtOverEnd.
                        RHTextboxAtOverEnd(f);
                    }

                    textBox13YScale.Text = YRSpanNow.ToString();
                    ChangeRevLabelStartToEnd();
                }
                else //範囲外
                {
                    textBox19RL.Text = StartYRAx.ToString();
                }
            }
            else //数字ではない
            {
                textBox19RL.Text = StartYRAx.ToString();
            }
            YAxLabelLocation();
            return IsChanged;
        }

        /// <summary>
        /// The span is rounded up and End moves to Start plus the range; if that passes
        /// REVOLUTION_MAX, the span drops by one. With DIV_NUM_Y at 5, End 200 and a new Start of
        /// 88, 112 / 5 rounds up to 23 and End becomes 203.
        /// </summary>
        private void RLTextboxAtNormal(float dbl)
        {
            StartYRAx = (int)dbl;
            if (((EndYRAx - StartYRAx) % DIV_NUM_Y) == 0)
            {
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
            }
            else
            {
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y) + 1;
            }
            EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            //修正
            if (EndYRAx > REVOLUTION_MAX)
            {
                YRSpanNow = YRSpanNow - 1;
                EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// The new Start is within 5 of End. The span is the floored quotient but at least 1. If
        /// End then passes REVOLUTION_MAX, End is capped there and the span is floored again.
        /// </summary>
        private void RLTextboxAtMoveEnd(float dbl)
        {
            StartYRAx = (int)dbl;
            YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
            //修正
            if (YRSpanNow < 1) YRSpanNow = 1;
            EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            if (EndYRAx > REVOLUTION_MAX)
            {
                EndYRAx = REVOLUTION_MAX;
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
                EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// The span is kept and End becomes Start plus the range. If that passes REVOLUTION_MAX,
        /// End is capped, the span is floored and End is recomputed, so it may land below the cap.
        /// </summary>
        private void RHTextboxAtOverEnd(float dbl)
        {
            StartYRAx = (int)dbl;
            EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            //修正
            if (EndYRAx > REVOLUTION_MAX)
            {
                EndYRAx = REVOLUTION_MAX; //修正
                YRSpanNow = ((EndYRAx - StartYRAx) / DIV_NUM_Y);
                EndYRAx = StartYRAx + YRSpanNow * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// Applies a typed upper pressure bound. The limits run from DIV_NUM_Y (or DIV_NUM_Y × 0.1
        /// with comboBoxPEntity1 index 1) up to the truncated PressureMax × PressCofficient.
        /// EndYPAx is set before the case is chosen by comparing it with StartYPAx + DIV_NUM_Y.
        /// Afterwards the scale box shows YPSpanNow through PressChangeInToOut and
        /// ChangePressLabelEndToStart runs.
        /// </summary>
        private bool textBox20PHTextChanged()
        {
            bool IsChanged = true;
            float f = 0;
            if (float.TryParse(textBox20PH.Text, out f))
            {
                float infmin, infmax;
                if (comboBoxPEntity1.SelectedIndex != 1)        //選択数１以外 kPa
                {
                    infmin = (int)Math.Ceiling(DIV_NUM_Y * 1.0);
                    infmax = (int)(PressureMax * PressCofficient);
                }
                else                                            //選択数１ MPa
                {
                    infmin = (float)(DIV_NUM_Y * 0.1);
                    infmax = (int)(PressureMax * PressCofficient);
                }
                IsChanged = InputYAxisCheck(infmin,
                                                  infmax,
                                                     f);
              
                if (IsChanged)
                {
                    EndYPAx = f;

                    #region EndYPAx設定
                    if (EndYPAx >= StartYPAx + DIV_NUM_Y)
                    {
                        PHTextboxAtNormal();
                    }
                    else if (EndYPAx < StartYPAx + DIV_NUM_Y && StartYPAx < EndYPAx)
                    {
                        PHTextboxAtMoveStart();
                    }
                    else if (StartYPAx >= EndYPAx)
                    {
                        PHTextboxAtUnderStart();
                    }
                    #endregion
                    textBox13YScale.Text = PressChangeInToOut(YPSpanNow);

                    ChangePressLabelEndToStart();
                }
                //enter押したにも関わらず、最大最小範囲外
                else
                {
                    // The restored text is plain EndYPAx.ToString(), not passed through
                    // PressChangeInToOut.
                    textBox20PH.Text = EndYPAx.ToString();//表示上更新
                }
            }
            //enter押したにも関わらず、数字でない
            else
            {
                textBox20PH.Text = EndYPAx.ToString();
            }
            // The labels are repositioned on every path, including rejected or unparsed input.
            YAxLabelLocation();
            return IsChanged;
        }

        #endregion
    }
}
