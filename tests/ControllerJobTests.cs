using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The live jobs with the controller stand-in. Each test has its own serial number, so that each
    /// starts on its own working file. Mono's MessageBox buttons read "Yes", "No" and "OK" whatever
    /// the language.
    /// </summary>
    public class ControllerJobTests
    {
        /// <summary>
        /// The working file is looked for in NVC3000/HistoricalData under HOME, the alarm log in
        /// NVC3000/AlarmLog and recordings in NVC3000/UserData. If HOME is unset this is null, and
        /// each Path.Combine with it throws ArgumentNullException.
        /// </summary>
        static readonly string Home = Environment.GetEnvironmentVariable("HOME");

        [Fact]
        public void LiveTrendShowsModeAndElapsedTimeFillsTheWorkingFileAndSavesAll()
        {
            using (Controller nvc = new Controller("COM5", "TRD100001"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    TextBox mode = Ui.Get<TextBox>(form, "textBoxMode1"), elapsed = Ui.Get<TextBox>(form, "textBoxElapsed1");
                    Ui.Until(() => mode.Text == "Stanby", 15000, "mode shown");
                    nvc.Type("run");
                    // Elapsed must begin 00:00:0 yet not be 00:00:00, so the run has been counted
                    // for one to nine seconds: 00:00:03 passes, while 00:00:00 and 00:00:12 fail.
                    Ui.Until(() => mode.Text == "Manual" && elapsed.Text.StartsWith("00:00:0") && elapsed.Text != "00:00:00", 10000, "run mode and elapsed time");
                    // A short reply (a pressure without its data) is dropped and the trend goes on.
                    string shown = elapsed.Text;
                    nvc.Type("send #R0022");
                    // Any elapsed text other than the one taken before the frame was sent passes,
                    // so the check holds whatever that frame itself shows.
                    Ui.Until(() => elapsed.Text != shown, 5000, "the trend after a short reply");
                    // int.Parse needs the hPa display, whose text has no decimal point; under 900
                    // means the pressure has fallen during the run.
                    Ui.Until(() => int.Parse(Ui.Get<TextBox>(form, "textBoxPressure1").Text) < 900, 10000, "pressure follows");

                    // The rows reach the working file 30 at a time (HEAP_NUM_TO_WRITE), after its unit line and header.
                    string work = Path.Combine(Home, "NVC3000/HistoricalData/TempoTRD100001.csv");
                    // The working file is named Tempo plus this test's serial, so no other test's
                    // rows are in it; its first non-zero length is taken as the first batch.
                    Ui.Until(() => new FileInfo(work).Length > 0, 45000, "first batch in the working file");
                    string[] lines = File.ReadAllLines(work);
                    // lines[0] is the unit line and lines[1] the column header, in the layout that
                    // WriteData in DialogTests copies.
                    Assert.StartsWith(",Units, Pressure:,hPa,     Temp:,'C", lines[0]);
                    Assert.StartsWith("MeasurDate,MeasurTime,Elapsed,Pressure[hPa],VaperT['C]", lines[1]);
                    // Two header lines plus one batch of 30 rows make 32, the fewest lines a
                    // written batch can give.
                    Assert.True(lines.Length >= 32, "a batch of 30 rows");
                    // In the header's column order, ",120,,Manual," is a rotation of 120, an empty
                    // mark pressure and the condition Manual, so rows from the run reached the
                    // file.
                    Assert.Contains(lines, l => l.Contains(",120,,Manual,"));

                    // ファイル→全保存 copies the whole history, rows not yet in the working file too.
                    Ui.Pump(2500);
                    string all = Path.Combine(Home, "all.csv");
                    // The action sets the ComboBox whose text begins TRD100001_ to the full path
                    // of all.csv; First throws InvalidOperationException if no box begins so.
                    Ui.FileDialog(f => Ui.Descendants(f).OfType<ComboBox>().First(c => c.Text.StartsWith("TRD100001_")).Text = all, "Save");
                    Ui.Menu(form, "保存ToolStripMenuItem");
                    // The copy must equal the working file as it reads now, header and rows alike.
                    Assert.Equal(File.ReadAllText(work), File.ReadAllText(all));
                    // It also has more lines than the earlier read, so rows sampled after that
                    // read are in both.
                    Assert.True(File.ReadAllLines(all).Length > lines.Length, "rows after the batch");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void RecordingWritesUserFilesInTheChosenFolderFollowsTheRunAndSelectsChannels()
        {
            using (Controller nvc = new Controller("COM5", "REC200002"))
            {
                UIGraph form = Ui.Start();
                // Desktop/Records under HOME is created below, and the folder tree must show it as
                // a child named Records of its first root node.
                string folder = Path.Combine(Home, "Desktop/Records");
                try
                {
                    Ui.Until(() => form.DisplayData.Count >= 2, 15000, "trend");
                    // 設定→保存先の指定: the user picks a folder, then is told the free space.
                    Directory.CreateDirectory(folder);
                    Ui.FileDialog(f =>
                    {
                        TreeView tree = Ui.Descendants(f).OfType<TreeView>().Single();
                        // Single throws InvalidOperationException unless exactly one child of the
                        // first root is named Records.
                        tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Records");
                    }, "OK");
                    // Once the menu has run, this list must hold one entry: the free-space notice,
                    // answered OK.
                    List<string> said = Ui.Answer("OK");
                    Ui.Menu(form, "保存先の指定ToolStripMenuItem");
                    Ui.Until(() => said.Count == 1, 5000, "free space notice");

                    // 保存開始 ... 保存停止
                    Button start = Ui.Get<Button>(form, "buttonStart1");
                    Ui.Click(form, "buttonStart1");
                    Assert.Equal("保存停止", start.Text);
                    // Single also proves the new folder holds just this one recording.
                    string file = Directory.GetFiles(folder).Single();
                    // Serial, underscore, twelve digits and .csv, as ABC123456_240501100000.csv in
                    // DialogTests.
                    Assert.Matches(@"/REC200002_\d{12}\.csv$", file);
                    Ui.Pump(8000);
                    Ui.Click(form, "buttonStart1");
                    Assert.Equal("保存開始", start.Text);
                    string[] lines = File.ReadAllLines(file);
                    Assert.StartsWith(",Units, Pressure:,hPa,     Temp:,'C", lines[0]);
                    Assert.StartsWith("MeasurDate,MeasurTime,Elapsed,Pressure[hPa],VaperT['C]", lines[1]);
                    // At least eight lines: the two header lines and the rows sampled between
                    // start and stop.
                    Assert.True(lines.Length >= 8, "rows");

                    // 機器に連動保存: recording follows the controller's run, also when ticked right after
                    // 表示データの削除, before the next sample.
                    Ui.Answer("Yes");
                    Ui.Click(form, "表示データの削除ToolStripMenuItem");
                    Assert.Empty(form.WholeData);
                    // Ticked while WholeData is empty and the controller idle, so the button must
                    // still read 保存開始.
                    Ui.Click(form, "checkBox2Slave");
                    Assert.Equal("保存開始", start.Text);
                    nvc.Type("run");
                    // The run alone, with no click, must turn the button to 保存停止, and the stop
                    // turn it back.
                    Ui.Until(() => start.Text == "保存停止", 10000, "recording starts with the run");
                    nvc.Type("stop");
                    Ui.Until(() => start.Text == "保存開始", 15000, "recording stops with the run");
                    // Except drops the manual recording, leaving exactly one file: the one made
                    // for the followed run.
                    string followed = Directory.GetFiles(folder).Except(new[] { file }).Single();
                    Assert.Contains(File.ReadAllLines(followed), l => l.Contains(",Manual,"));

                    // データを自動選択: the channels the data has, and no mark pressure.
                    Ui.Get<CheckBox>(form, "checkBoxPress1").Checked = false;
                    Ui.Get<CheckBox>(form, "checkBox1AutoSelect").Checked = true;
                    // checkBoxPress1 was unticked just before, so its true here comes from
                    // auto-select; index 5, the mark pressure channel, stays unticked while no
                    // mark is set.
                    Assert.Equal(new[] { true, true, true, true, true, false }, form.DisplayCheckBox1.Take(6).Select(c => c.Checked));
                    // A mark pressure set on the controller is shown, and its channel selected.
                    nvc.Type("mark 30");
                    Ui.Until(() => Ui.Get<TextBox>(form, "textBoxMarkPress1").Text == "30" && form.DisplayCheckBox1[5].Checked, 10000, "the mark and its channel");
                }
                finally
                {
                    Ui.Close(form);
                    // PathName.UserData is set back to the UserData folder, so the folder chosen
                    // here does not carry into later tests.
                    PathName.UserData = PathName.Folder("UserData");
                }
            }
        }

        [Fact]
        public void RunCommandsAfterConfirmationStartAndStopTheController()
        {
            using (Controller nvc = new Controller("COM5", "RUN300003"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    TextBox mode = Ui.Get<TextBox>(form, "textBoxMode1"), press = Ui.Get<TextBox>(form, "textBoxPressure1");
                    Ui.Until(() => mode.Text == "Stanby", 15000, "mode shown");
                    List<string> said = Ui.Answer("Yes");
                    Ui.Menu(form, "運転開始ToolStripMenuItem");
                    // Exactly one question is recorded for the start command, and its entry must
                    // read Yes\nNo\nQuestion.
                    Assert.Equal("Yes\nNo\nQuestion", said.Single());
                    Ui.Until(() => mode.Text == "Manual" && int.Parse(press.Text) < 900, 15000, "run: mode and falling pressure");
                    // 運転停止 by its key with the 運転 menu open: Ctrl+T (Ctrl+P is 画面印刷's).
                    Ui.Answer("Yes");
                    ToolStripMenuItem run = Ui.Get<ToolStripMenuItem>(form, "運転MToolStripMenuItem");
                    run.ShowDropDown();
                    // ProcessCmdKey is protected, so it is called by name; the message's wParam
                    // holds only Keys.T, while keyData adds Keys.Control, the pair Windows Forms
                    // passes for Ctrl+T.
                    Ui.Call(form, "ProcessCmdKey", Message.Create(form.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.T, IntPtr.Zero), Keys.Control | Keys.T);
                    run.HideDropDown();
                    // Idle mode with pressure above 950 shows the stop took effect on the
                    // controller, not just on the display.
                    Ui.Until(() => mode.Text == "Stanby" && int.Parse(press.Text) > 950, 15000, "stop: mode and rising pressure");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void AlarmSetOnTheControllerShowsItsRowAndIsLoggedUntilReset()
        {
            using (Controller nvc = new Controller("COM5", "ALM400004"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    Ui.Until(() => form.DisplayData.Count >= 2, 15000, "trend");
                    string log = Path.Combine(Home, "NVC3000/AlarmLog/Alarm.csv");
                    // Only a visible Alarm window counts, so a form kept hidden after the reset
                    // gives null here.
                    Func<Form> window = () => Application.OpenForms.OfType<Alarm>().FirstOrDefault(f => f.Visible);
                    nvc.Type("alarm 5 set");
                    Ui.Until(() => window() != null, 10000, "alarm window");
                    // Single needs the grid to hold exactly one row, for the one alarm set.
                    DataGridViewRow row = Ui.Descendants(window()).OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Single();
                    // The grid pads the number to two digits, 05, after the serial.
                    Assert.Equal(new object[] { "ALM400004", "05", "Set" }, row.Cells.Cast<DataGridViewCell>().Take(3).Select(c => c.Value));
                    // The log line starts with the number unpadded, 5, then the serial and Set.
                    Assert.StartsWith("5,ALM400004,Set,", File.ReadAllLines(log).Last());
                    nvc.Type("alarm 5 reset");
                    // The reset must hide the window with no click.
                    Ui.Until(() => window() == null, 10000, "alarm window gone with the reset");
                    Assert.StartsWith("5,ALM400004,Reset,", File.ReadAllLines(log).Last());
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void UnitsFollowTheCombosAndAUnitChangeOnTheController()
        {
            using (Controller nvc = new Controller("COM5", "UNI500005"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    TextBox press = Ui.Get<TextBox>(form, "textBoxPressure1"), vapour = Ui.Get<TextBox>(form, "textBoxVaperT1");
                    ComboBox punit = Ui.Get<ComboBox>(form, "comboBoxPEntity1"), tunit = Ui.Get<ComboBox>(form, "comboBoxTEntity1");
                    PictureBox graph = Ui.Get<PictureBox>(form, "pictureBox8UIGraph");
                    // A trace stays at its height whatever unit is shown or its samples came in.
                    Tuple<int, int> pressLine = null, vapourLine = null;
                    // Compares a pen's current pair from the graph with one recorded earlier, each
                    // item within 1: (120, 122) against (121, 122) passes, (118, 122) fails, and a
                    // null pair fails.
                    Func<System.Drawing.Color, Tuple<int, int>, bool> inPlace = (pen, line) =>
                    {
                        Tuple<int, int> now = Ui.Rows(graph, pen);
                        return now != null && Math.Abs(now.Item1 - line.Item1) <= 1 && Math.Abs(now.Item2 - line.Item2) <= 1;
                    };
                    // pressLine is assigned inside the condition, so it is the Pink pair at the
                    // moment 1013 hPa and 25 °C are shown.
                    Ui.Until(() => press.Text == "1013" && vapour.Text == "25" && (pressLine = Ui.Rows(graph, System.Drawing.Color.Pink)) != null, 15000, "hPa and Celsius");
                    punit.SelectedIndex = 1;
                    tunit.SelectedIndex = 1;
                    // Index 1 is kPa and K: 1013 hPa / 10 = 101.3 kPa, and 25 + 273.15 = 298.15,
                    // shown as 298.2; the Pink pair must not have moved.
                    Ui.Until(() => press.Text == "101.3" && vapour.Text == "298.2" && inPlace(System.Drawing.Color.Pink, pressLine), 5000, "kPa and K, the kPa line where the hPa one was");
                    punit.SelectedIndex = 0;
                    tunit.SelectedIndex = 0;
                    Ui.Until(() => press.Text == "1013" && vapour.Text == "25", 5000, "hPa and Celsius again");

                    // Now the controller itself changes to unit 2, and the notice, the combo at
                    // index 1 and 101.3 must follow with no choice in the form.
                    nvc.Type("punit 2");
                    Ui.Until(() => form.ComMessBox != null && form.ComMessBox.Visible, 10000, "unit change notice");
                    Ui.Until(() => punit.SelectedIndex == 1 && press.Text == "101.3", 10000, "display in the controller's kPa");
                    Ui.Pump(2500);
                    // The trace now holds samples taken in hPa and in kPa, and its pair must still
                    // match the one recorded in hPa.
                    Ui.Until(() => inPlace(System.Drawing.Color.Pink, pressLine), 3000, "hPa and kPa samples on one line");

                    // Kelvin from the controller, shown in K.
                    Ui.Click(form.ComMessBox, "button1");
                    Ui.Pump(1500);
                    // K is shown before the controller changes, so the Green pair is recorded in
                    // K.
                    tunit.SelectedIndex = 1;
                    Ui.Until(() => vapour.Text == "298.2" && (vapourLine = Ui.Rows(graph, System.Drawing.Color.Green)) != null, 5000, "K");
                    nvc.Type("tunit 2");
                    Ui.Until(() => form.ComMessBox != null && form.ComMessBox.Visible, 10000, "unit change notice");
                    Ui.Pump(2500);
                    // tunit 2 makes the controller send Kelvin; the text stays 298.2 and the Green
                    // pair must not move.
                    Ui.Until(() => vapour.Text == "298.2" && inPlace(System.Drawing.Color.Green, vapourLine), 5000, "Kelvin samples on the Celsius ones' line");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void ControllerPluggedInLaterConnectsAndAfterALossReconnectsAndRecordsOn()
        {
            // The form opens with no controller attached, so the one started below arrives after
            // the start.
            UIGraph form = Ui.Start();
            try
            {
                TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                Button start = Ui.Get<Button>(form, "buttonStart1");
                string folder = Path.Combine(Home, "NVC3000/UserData");
                // Recordings for this serial, sorted by name, which begins with the serial and a
                // twelve-digit stamp.
                Func<string[]> files = () => Directory.GetFiles(folder, "HOT600006_*.csv").OrderBy(f => f).ToArray();
                // Not in a using block: the finally below disposes it as the unplugging, and the
                // variable is reused for the second controller.
                Controller nvc = new Controller("COM6", "HOT600006");
                object receiving = null;
                try
                {
                    Ui.Until(() => tabs.SelectedTab.Text == "HOT600006" && form.DisplayData.Count >= 2, 15000, "its tab and trend");
                    Ui.Click(form, "buttonStart1");
                    Ui.Pump(3000);
                    // It goes while a frame is half sent: the reading must end and let go of the port.
                    receiving = Ui.Get<object>(Ui.Get<System.Collections.IList>(form, "NvcMonList")[form.ActiveTabIndex], "_obj_lock_rev");
                    nvc.Type("part #R0022");
                    Ui.Pump(100);
                }
                finally { nvc.Dispose(); }
                Ui.Until(() => Application.OpenForms.OfType<MyMessageBox>().Any(f => f.Visible && Ui.Descendants(f).Any(c => c.Text == "HOT600006の通信が途絶えました")), 10000, "loss notice");
                // Monitor.TryEnter fails while another thread holds the lock; a taken lock is
                // released at once so the test does not keep it. Were receiving still null,
                // TryEnter would throw ArgumentNullException.
                Ui.Until(() => { if (!System.Threading.Monitor.TryEnter(receiving)) return false; System.Threading.Monitor.Exit(receiving); return true; }, 5000, "the receive lock free");
                // The loss ends the recording, so the button reads 保存開始.
                Assert.Equal("保存開始", start.Text);
                using (nvc = new Controller("COM6", "HOT600006"))
                {
                    // Same port and serial again: recording must resume with no click.
                    Ui.Until(() => start.Text == "保存停止", 15000, "recording goes on");
                    Ui.Pump(8000);
                    Ui.Click(form, "buttonStart1");
                }
                // Two files: the recording before the loss and the one made after reconnecting.
                Assert.Equal(2, files().Length);
                // Both hold idle Stanby rows, as the controller is never run here.
                Assert.All(files(), f => Assert.Contains(File.ReadAllLines(f), l => l.Contains(",Stanby,")));
            }
            finally { Ui.Close(form); }
        }

        [Fact]
        public void TwoControllersInTwoTabsEachKeepTheirDataAndAxes()
        {
            using (Controller a = new Controller("COM5", "TWO700007"))
            using (Controller b = new Controller("COM6", "TWO700008"))
            {
                // b switches to kPa before the form starts, so its tab opens in kPa while a's
                // stays in hPa.
                b.Type("punit 2");
                UIGraph form = Ui.Start();
                try
                {
                    TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                    TextBox press = Ui.Get<TextBox>(form, "textBoxPressure1"), span = Ui.Get<TextBox>(form, "textBox17XScaleS");
                    // The pressure axis labels joined by commas, e.g. 0,220,440,660,880,1100 in
                    // hPa.
                    Func<string> axis = () => string.Join(",", Ui.Get<List<Label>>(form, "YAxP").Select(l => l.Text));
                    // With two tabs, kpa is the other index: hpa 0 gives kpa 1 and hpa 1 gives 0;
                    // a missing tab gives hpa -1 and kpa 2.
                    int hpa = tabs.TabPages.Cast<TabPage>().ToList().FindIndex(p => p.Text == "TWO700007"), kpa = 1 - hpa;
                    SelectTab(tabs, kpa);
                    // Each kPa label is a tenth of the hPa one, 110 against 1100; WholeData above
                    // 5 means six samples or more.
                    Ui.Until(() => press.Text == "101.3" && axis() == "0,22,44,66,88,110" && form.WholeData.Count > 5, 15000, "kPa tab with six samples");
                    // X縮小 widens this tab's time span from 30 s to 36 s; the tab keeps it.
                    Ui.Call(form, "button15XReduce_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Ui.Call(form, "button15XReduce_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                    Assert.Equal("36", span.Text);
                    // Two rounds, so each tab keeps its unit, axis and span over repeated
                    // switches, not only the first.
                    for (int i = 0; i < 2; i++)
                    {
                        SelectTab(tabs, hpa);
                        Ui.Until(() => press.Text == "1013" && axis() == "0,220,440,660,880,1100" && span.Text == "30", 15000, "hPa tab");
                        SelectTab(tabs, kpa);
                        Ui.Until(() => press.Text == "101.3" && axis() == "0,22,44,66,88,110" && span.Text == "36", 15000, "kPa tab as it was left");
                    }
                }
                finally { Ui.Close(form); }
            }
        }

        /// <summary>Clicks a tab's header as a user does.</summary>
        private static void SelectTab(TabControl tabs, int index)
        {
            // The click point is the centre of the tab's header: a rectangle at (2, 2) of 80 × 20
            // gives (42, 12).
            System.Drawing.Rectangle r = tabs.GetTabRect(index);
            MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // OnMouseDown and OnMouseUp are protected, so they are called by name in the order a
            // real click gives.
            Ui.Call(tabs, "OnMouseDown", click);
            Ui.Call(tabs, "OnMouseUp", click);
            Ui.Pump(100);
            Assert.Equal(index, tabs.SelectedIndex);
        }
    }
}
