/*
 * Startup steps for the main window and the one-second cycle. The setup methods prepare files, the
 * tabs, lamps, tooltips, menus, help, window size and events. InitTimer starts a timer whose
 * Elapsed handler each second applies the latest received data and runs the per-second work. It
 * then moves the X range during fast rewind or fast forward, relabels the X axis when AxisChangeF
 * is set, and rescans the ports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 起動時（UIGraph_Load）の初期化と１秒周期の処理
    /// </summary>
    public partial class UIGraph : Form
    {
        /// <summary>
        /// 各タブの作業用履歴ファイル（HistoricalData\Tempo[シリアル].csv）を作る
        /// </summary>
        private void MakeFileTempHistoricalData()
        {
            for (int i = 0; i < TabsetsCount(); i++)
            {
                // One working file per tab, named from that tab's serial.
                MakeFileTempHistoricalDataNonCommu(GetTabsetsSerialNoL(i));
            }
        }

        /// <summary>
        /// タイトルバーにソフトのバージョンを書く
        /// </summary>
        private void WriteVersion()
        {
            this.Text = this.Text + "  Ver." + _soft_ver;
        }

        /// <summary>
        /// １秒周期のタイマーを起動する。Elapsed は SynchronizingObject によって UI スレッドで動く。
        /// </summary>
        private void InitTimer()
        {
            // A 1000 ms interval; AutoReset is true by default, so Elapsed repeats every second
            // until stopped.
            _1STimer = new System.Timers.Timer(1000.0d);
            // Without this, Elapsed would run on a thread pool thread, and the handler's access to
            // controls would cross threads.
            _1STimer.SynchronizingObject = this;
            _1STimer.Elapsed += new ElapsedEventHandler(On1STimer_Elapsed);
            _1STimer.Start();
        }

        /// <summary>
        /// １秒ごとに、届いた最新データの処理、グラフ・アラームの処理、ポートの再スキャンを行う
        /// </summary>
        private void On1STimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_last_data_change_f)
            {
                // The flag is cleared before the data is handled, so a flag set again while
                // AccessLastData runs is picked up on the next tick.
                _last_data_change_f = false;
                AccessLastData(_last_data);
            }
            EventEvery1Sec();
            // 高速戻し・早送りの間は毎秒その速さだけ表示範囲を動かし、データの端で止める（CheckOverRun）
            if (QuickReturn != TimeSpan.Zero || RapidTraverse != TimeSpan.Zero)
            {
                // Example: fast forward 10 s and no rewind moves both ends 10 s later, so the
                // width of the range stays the same. If both are set, only their difference moves
                // the range.
                StartXAx += RapidTraverse - QuickReturn;
                EndXAx += RapidTraverse - QuickReturn;
                CheckOverRun();
                WriteGraphLine();
            }
            // X軸の範囲・目盛間が変わったら（AxisChangeF）目盛のラベルを書き直す
            if (AxisChangeF) { AxisChangeF = false; SetXAxisLabel(); }
            // The port scan runs last, after the graph work for this tick.
            DoConstantScan();
        }

        /// <summary>
        /// 起動時に見つかった機器（通信可能なタブ）の通信を開始する
        /// </summary>
        private void CheckCanCommunicationFL()
        {
            for (int i = 0; i < TabsetsCount(); i++)
            {
                // Tabs that cannot communicate are skipped.
                if (!GetTabsetsCanCommunicationF(i)) continue;
                // The tab and ActiveTabIndex are both set to i before the shared handler runs;
                // after the loop the last tab that can communicate stays selected.
                tabControl1.SelectedIndex = i;
                ActiveTabIndex = i;
                button16Com_Click_Substance();
            }
        }

        /// <summary>
        /// アクティブなタブを選択中のタブに合わせる
        /// </summary>
        private void SettabControl1()
        {
            // Keeps the index and the page in step; both read the same selection.
            ActiveTabIndex = tabControl1.SelectedIndex;
            _active_page = tabControl1.SelectedTab;
        }

        /// <summary>
        /// 単位コンボボックスにマウスホイールのイベントを登録する
        /// </summary>
        private void EntryEventComboBox()
        {
            comboBoxPEntity1.MouseWheel += new MouseEventHandler(comboBoxPEntity1_MouseWheel);
            comboBoxTEntity1.MouseWheel += new MouseEventHandler(comboBoxTEntity1_MouseWheel);
        }

        /// <summary>
        /// 保存ランプを未接続で描き、接続中の機器のシリアルを掲示する
        /// </summary>
        private void InitGroupBoxLamp()
        {
            // The group box stays at the bottom right when the window is resized.
            groupBox1Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            for (int i = 0; i < _PicBox_Save_lump.Count; i++)
            {
                // Every lamp is first drawn as not connected, so only the tabs found below light
                // one.
                LampOnOff(i, BRUSH_LAMP_NOTHING);
            }
            for (int i = 0; i < TabsetsCount(); i++)
            {
                if (GetTabsetsCanCommunicationF(i)) RenewGroupBoxLamp(GetTabsetsSerialNoL(i));
            }
        }

        /// <summary>
        /// 絵だけのボタンにツールチップを付ける
        /// </summary>
        private void InitTooltips()
        {
            // Passing components adds the tooltip to the form's container.
            _tool_tip1 = new ToolTip(components);
            _tool_tip1.SetToolTip(button3StartPoint, "始点");
            _tool_tip1.SetToolTip(button4QuickReturn, "高速戻し");
            _tool_tip1.SetToolTip(button5Back, "戻る");
            _tool_tip1.SetToolTip(button6Stop, "停止");
            _tool_tip1.SetToolTip(button7Next, "進む");
            _tool_tip1.SetToolTip(button8RapidTraverse, "早送り");
            _tool_tip1.SetToolTip(button9EndPoint, "終点");
            _tool_tip1.SetToolTip(button10Up, "上へ");
            _tool_tip1.SetToolTip(button11Down, "下へ");
            _tool_tip1.SetToolTip(button12YExtend, "Y拡大");
            _tool_tip1.SetToolTip(button13YReduce, "Y縮小");
            _tool_tip1.SetToolTip(button14XExtend, "X拡大");
            _tool_tip1.SetToolTip(button15XReduce, "X縮小");
        }

        /// <summary>
        /// メニューはドロップダウンを開くまで無効にする。表示データの削除はアクティブタブに合わせる。
        /// </summary>
        private void SetToolStripMenuItemEnabledFalse()
        {
            // Calling the closed handlers directly runs the same disabling that closing each menu
            // does.
            ファイルToolStripMenuItem_DropDownClosed(this, EventArgs.Empty);
            設定ToolStripMenuItem_DropDownClosed(this, EventArgs.Empty);
            運転MToolStripMenuItem_DropDownClosed(this, EventArgs.Empty);
            SetToolStripMenuItem();
        }

        /// <summary>
        /// 縦軸目盛ラベルのサイズ変更イベントを登録する
        /// </summary>
        private void label_SizeChangedEventEntry()
        {
            foreach (List<Label> axis in YAxes)
            {
                // Every label of every Y axis gets the same handler.
                foreach (Label label in axis) label.SizeChanged += new EventHandler(label_SizeChanged);
            }
        }

        /// <summary>
        /// Help フォルダに .chm があるときだけヘルプの表示を有効にする
        /// </summary>
        private void SetHelpFile()
        {
            // Subfolders are searched as well, and one .chm anywhere is enough.
            ヘルプToolStripMenuItem.Enabled = Directory.GetFiles(PathName.Help, "*.chm", SearchOption.AllDirectories).Any();
        }

        /// <summary>
        /// HistoricalData に残った前回の作業ファイルを消す。使用中のタブのファイルと注意書きは残す。
        /// </summary>
        private void DestructionNeedlessData()
        {
            List<string> used = new List<string>();
            // List.Contains compares strings exactly, so a file is kept only when its path is
            // built the same way as the tab's path.
            for (int i = 0; i < TabsetsCount(); i++) used.Add(GetTabsetsHisFileFllPathL(i));
            foreach (string fname in Directory.GetFiles(PathName.HistoricalData, "*.csv", SearchOption.AllDirectories))
            {
                // Only .csv files are deleted; a file still open elsewhere is left alone.
                if (!used.Contains(fname) && !IsFileLocked(fname)) File.Delete(fname);
            }
        }

        /// <summary>
        /// 圧損温度の欄は使わないので隠す
        /// </summary>
        private void MarkTempVisibleFalse()
        {
            foreach (Control c in _visible_cange_othe_t) c.Visible = false;
        }

        /// <summary>
        /// 画面を対応する解像度に合わせ（終了時に Display.Pop で戻す）、ウィンドウを画面いっぱいにする。
        /// サイズが変わるとグラフの大きさ（GetGraphSize）が決まる。
        /// </summary>
        private void SetWindowSize()
        {
            // The display mode is pushed before the bounds are read, so WorkingArea is that of the
            // new mode.
            MyDisplay.Push();
            // WorkingArea leaves out the taskbar.
            this.Bounds = Screen.FromControl(this).WorkingArea;
        }

        /// <summary>
        /// データが無い間は操作しても意味のないコントロールを無効にする
        /// </summary>
        private void SetEnabledNoDataControl(bool enabled)
        {
            // The same call turns the controls back on when true is passed.
            foreach (Control c in _no_data_disable) c.Enabled = enabled;
        }
    }
}
