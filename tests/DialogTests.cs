/*
 * Drives each small dialog of the monitor from the menu item, button or picture box that opens it
 * in UIGraph or ExtendedScreen, then checks what the dialog changed in the form, its files or its
 * drawing. Dialogs that open inside a click are handled by WhenShown, set up before that click,
 * and buttons are pressed by their text with Press. Drawing is checked on pixels: Shot renders a
 * control to a bitmap, Rows counts pixel rows of an exact colour, and Bright and BrightRows count
 * light pixels or light rows in an area. WriteData makes data files for the file-opening test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The small dialogs, each driven from its place in the main window or in ExtendedScreen.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void LineSelecterStoresThePenThatTheSampleAndGraphDraw()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    PictureBox graph = Ui.Get<PictureBox>(form, "pictureBox8UIGraph");
                    PictureBox sample = Ui.Get<PictureBox>(form, "pictureBoxPressure1");
                    // Rows counts pixel rows, so a nearly flat pressure trace one or two pixels
                    // thick gives 1 or 2.
                    Ui.Until(() => Rows(graph, Color.Pink) > 0, 15000, "pressure line");
                    Assert.True(Rows(graph, Color.Pink) <= 2, "thin pressure line");

                    // A click on the pressure sample picture box opens LineSelecter.
                    ClickControl(sample);
                    LineSelecter dialog = Application.OpenForms.OfType<LineSelecter>().Single();
                    // The width is chosen as the string "3", which must equal an item of the combo
                    // for the choice to take.
                    Ui.Get<ComboBox>(dialog, "comboBoxWidth").SelectedItem = "3";
                    Press(dialog, "OK");

                    // The first pen of the first tab set is the pressure's.
                    Assert.Equal(3f, form.TabSets[0].PenSetsL[0].Width);
                    // The sample is redrawn at once, exactly three rows thick.
                    Assert.Equal(3, Rows(sample, Color.Pink));
                    // The graph changes on a later drawing, hence the wait, and at least 3 rows
                    // rather than exactly 3, as a trace can slope.
                    Ui.Until(() => Rows(graph, Color.Pink) >= 3, 5000, "thick pressure line on the graph");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void SaveFreqIntervalDecidesWhichSecondsAreSaved()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    Ui.Until(() => form.DisplayData.Count >= 2, 15000, "samples");
                    Ui.Menu(form, "保存間隔ToolStripMenuItem");
                    SaveFreq dialog = Application.OpenForms.OfType<SaveFreq>().Single();
                    // The item is the int 2, so it must match a boxed int in the combo; it sets
                    // rows two seconds apart.
                    Ui.Get<ComboBox>(dialog, "comboBox1").SelectedItem = 2;
                    Press(dialog, "OK");

                    Ui.Click(form, "buttonStart1");   // 保存開始
                    // Read right after the start, once the recording's file path is set.
                    string path = form.TabSets[0].UserDataFileFllPathL;
                    // FailWriteDatasSL holds the rows not yet written; eight are waited for.
                    Ui.Until(() => form.TabSets[0].FailWriteDatasSL.Count >= 8, 30000, "eight rows to save");
                    // The stop writes the held rows, so the file is read only after it.
                    Ui.Click(form, "buttonStart1");   // 保存停止 writes them

                    List<DateTime> times = new List<DateTime>();
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] f = line.Split(',');
                        DateTime t;
                        // Date and time fields join, e.g. 2024/05/01 10:00:02; the unit line and
                        // column line fail TryParse and are skipped.
                        if (DateTime.TryParse(f[0] + " " + f[1], out t)) times.Add(t);
                    }
                    Assert.True(times.Count >= 8, "rows saved: " + times.Count);
                    for (int i = 1; i < times.Count; i++)
                        Assert.True((times[i] - times[i - 1]).TotalSeconds % 2 == 0, "rows " + times[i - 1].ToLongTimeString() + " and " + times[i].ToLongTimeString());
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void VersionInfShowsOnceWhateverTheClicks()
        {
            UIGraph form = Ui.Start();
            try
            {
                Ui.Click(form, "バージョンToolStripMenuItem");
                Ui.Click(form, "バージョンToolStripMenuItem");
                Ui.Pump(200);
                // Single proves the second click did not open another VersionInf.
                VersionInf shown = Application.OpenForms.OfType<VersionInf>().Single();
                Assert.True(shown.Visible);
                Assert.Contains(Ui.Descendants(shown), c => c.Text.Contains(form._soft_ver));
            }
            finally { Ui.Close(form); }
        }

        [Fact]
        public void MyMessageBoxTellsOfTheLostControllerUntilItsButton()
        {
            // Not in a using block, as it is ended mid-test; the second Dispose in finally returns
            // at once because the process has already exited.
            Controller nvc = new Controller("COM5", "ABC123456");
            UIGraph form = Ui.Start();
            try
            {
                Ui.Until(() => form.DisplayData.Count >= 2, 15000, "samples");
                nvc.Dispose();   // unplugged
                Ui.Until(() => form.TabSets[0].DisconnectL != null && form.TabSets[0].DisconnectL.Visible, 10000, "the notice");

                MyMessageBox notice = form.TabSets[0].DisconnectL;
                // The notice names the serial that was lost.
                Assert.Contains(Ui.Descendants(notice), c => c.Text == "ABC123456の通信が途絶えました");
                Press(notice, "Yes");
                // Yes must hide the notice.
                Assert.False(notice.Visible);
            }
            finally { Ui.Close(form); nvc.Dispose(); }
        }

        [Fact]
        public void CommonMessBoxTellsOfEachUnitChange()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    ComboBox unit = Ui.Get<ComboBox>(form, "comboBoxPEntity1");
                    Ui.Until(() => form.DisplayData.Count >= 2 && unit.Text == "hPa", 15000, "samples in hPa");
                    // Each entry is the controller's unit code and the name the combo must then
                    // show: "2 kPa" types punit 2 and expects kPa.
                    foreach (string change in new[] { "2 kPa", "1 hPa" })
                    {
                        nvc.Type("punit " + change.Split(' ')[0]);
                        Ui.Until(() => Application.OpenForms.OfType<CommonMessBox>().Any(), 10000, "notice of " + change);
                        Assert.Equal(change.Split(' ')[1], unit.Text);
                        Press(Application.OpenForms.OfType<CommonMessBox>().Single(), "OK");
                        // None may stay open, so the next change waits for its own new notice.
                        Assert.Empty(Application.OpenForms.OfType<CommonMessBox>());
                    }
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void WarningFileOpenHoldsRowsBackUntilTheFileIsFree()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    Ui.Until(() => form.DisplayData.Count >= 3, 15000, "samples");
                    // The program writes every 30 rows and warns after a minute of held rows;
                    // here it writes every row and warns at once.
                    Ui.Set(form, "HEAP_NUM_TO_WRITE", 1);
                    Ui.Click(form, "buttonStart1");   // 保存開始
                    string path = form.TabSets[0].UserDataFileFllPathL;
                    // FileShare.None keeps any other handle, the program's included, off the
                    // recording while it is held.
                    using (FileStream held = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        // Set only after the file is held, so the writes that now fail meet a
                        // count already at zero.
                        form.TabSets[0].OpenMinuUserL = 0;
                        Ui.Until(() => Application.OpenForms.OfType<WarningFileOpen>().Any(x => x.Visible), 10000, "the warning");
                        WarningFileOpen warning = Application.OpenForms.OfType<WarningFileOpen>().Single();
                        // The warning names the held file by its full path.
                        Assert.Equal(path, Ui.Get<TextBox>(warning, "textBox1").Text);
                        Press(warning, "保存を続ける");
                        Ui.Until(() => !warning.Visible, 5000, "the warning answered");
                        // 保存を続ける keeps the recording on.
                        Assert.True(form.GetTabsetsRecordF(0), "still saving");
                        // Nothing reached the held file, not even its header lines.
                        Assert.Equal(0, held.Length);
                    }
                    // Once the handle is closed the held rows are written: more than three lines
                    // means two header lines and at least two rows.
                    Ui.Until(() => File.ReadAllLines(path).Length > 3, 10000, "held rows written");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void FixEntityRepairsTheUnitLineSoTheFileOpens()
        {
            UIGraph form = Ui.Start();
            try
            {
                // Beside another tab, so the damaged file's tab has to go whole.
                Ui.AnswerFile(WriteData("other.csv", "hPa", 30));
                // other.csv opens first, so it fills one tab before the damaged file is tried.
                Ui.Click(form, "開くOToolStripMenuItem");
                // The unit line carries ??? where the pressure unit belongs.
                string path = WriteData("ABC123456_240501100000.csv", "???", 30);
                Ui.AnswerFile(path);
                // Three answers, in the order the comment names their questions.
                Ui.Answer("Yes", "Yes", "OK");   // 新しいタブ / 修復してみますか？ / 修復しました
                // Set up before the click, as FixEntity opens inside it.
                WhenShown<FixEntity>(d =>
                {
                    Ui.Get<ComboBox>(d, "comboBoxP").SelectedItem = "kPa";
                    Press(d, "修復");
                });
                Ui.Click(form, "開くOToolStripMenuItem");
                // The repair rewrote the unit line in the file itself.
                Assert.StartsWith(",Units, Pressure:,kPa,", File.ReadAllLines(path)[0]);

                Ui.AnswerFile(path);
                Ui.Answer("Yes");
                Ui.Click(form, "開くOToolStripMenuItem");
                // The reopened file gives all its 30 rows, now in kPa.
                Assert.Equal(30, form.WholeData.Count);
                Assert.Equal("kPa", Ui.Get<ComboBox>(form, "comboBoxPEntity1").Text);
                // Two tabs and two tab sets: other.csv's and the repaired file's, with nothing
                // left from the failed open.
                Assert.Equal(2, Ui.Get<TabControl>(form, "tabControl1").TabCount);
                Assert.Equal(2, form.TabSets.Count);
            }
            finally { Ui.Close(form); }
        }

        [Fact]
        public void IndicateLabelsHidesTheUncheckedLegend()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    ExtendedScreen ex = OpenExtended(form);
                    Assert.True(ex.LineNameList[0].Visible);
                    WhenShown<IndicateLabels>(d =>
                    {
                        // The box whose text matches the first legend label is unticked; Single
                        // needs exactly one such box.
                        Ui.Descendants(d).OfType<CheckBox>().Single(c => c.Text == ex.LineNameList[0].Text).Checked = false;
                        Press(d, "OK");
                    });
                    Ui.Click(ex, "ラベル表示ToolStripMenuItem");
                    // Only the unticked label is hidden; the second stays shown.
                    Assert.False(ex.LineNameList[0].Visible);
                    Assert.True(ex.LineNameList[1].Visible);
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void TitleIsDrawnOnExtendedScreen()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    ExtendedScreen ex = OpenExtended(form);
                    PictureBox pb = Ui.Get<PictureBox>(ex, "pictureBox1");
                    // Light pixels in the title area before any title is set.
                    int before = Bright(pb, TitleArea);
                    WhenShown<Title>(d =>
                    {
                        Ui.Get<TextBox>(d, "textBox1").Text = "WWWWWWWWWWWWWWWW";
                        Press(d, "OK");
                    });
                    Ui.Click(ex, "titleを記入するToolStripMenuItem");
                    Assert.Equal("WWWWWWWWWWWWWWWW", ex.StringTitle);
                    // Sixteen W's must more than double the light pixels there.
                    Assert.True(Bright(pb, TitleArea) > 2 * before, "longer title drawn");
                }
                finally { Ui.Close(form); }
            }
        }

        [Fact]
        public void FontSizeLargeEnlargesExtendedScreenText()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                UIGraph form = Ui.Start();
                try
                {
                    ExtendedScreen ex = OpenExtended(form);
                    PictureBox pb = Ui.Get<PictureBox>(ex, "pictureBox1");
                    // Light rows in the title area, that is, the height of the text there.
                    int before = BrightRows(pb, TitleArea);
                    WhenShown<FontSize>(d =>
                    {
                        Ui.Get<RadioButton>(d, "radioButtonLarge").Checked = true;
                        Press(d, "OK");
                    });
                    Ui.Click(ex, "文字サイズ変更ToolStripMenuItem");
                    // Large gives a 15-point GraphFont and an AXIS_W of 60.
                    Assert.Equal(15f, ex.GraphFont.Size);
                    Assert.Equal(60, ex.AXIS_W);
                    // More light rows means taller title text.
                    Assert.True(BrightRows(pb, TitleArea) > before, "taller title: " + before + " rows before");
                }
                finally { Ui.Close(form); }
            }
        }

        // ---- helpers ----

        /// <summary>Where DrawTitle writes the title on ExtendedScreen's graph.</summary>
        static readonly Rectangle TitleArea = new Rectangle(300, 0, 400, 30);

        /// <summary>Opens ExtendedScreen from the graph's menu 現行表示を拡大 once live data is drawn.</summary>
        static ExtendedScreen OpenExtended(UIGraph form)
        {
            // Three samples, so a trace exists to enlarge.
            Ui.Until(() => form.DisplayData.Count >= 3, 15000, "three samples on the graph");
            Ui.Click(form, "全画面拡大表示toolStripMenuItem");
            ExtendedScreen ex = Application.OpenForms.OfType<ExtendedScreen>().Single();
            Ui.Pump(300);
            return ex;
        }

        /// <summary>Opens a menu's drop-down, which enables its items, and clicks one.</summary>
        /// <summary>A mouse click on a control that has no PerformClick, such as a picture box.</summary>
        static void ClickControl(Control c)
        {
            // OnClick is protected, so it is invoked through reflection on Control; the control's
            // Click handlers run as on a real click.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            Ui.Pump(100);
        }

        static void Press(Form f, string button)
        {
            // Single throws unless exactly one button carries that text.
            Ui.Descendants(f).OfType<Button>().Single(b => b.Text == button).PerformClick();
            Ui.Pump(100);
        }

        /// <summary>Acts on the next shown form of type T; a modal dialog waits for it.</summary>
        static void WhenShown<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, every 50 ms here, also while a modal
            // dialog runs its message loop.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                // Stopped and disposed before act, so a Press inside act, which pumps messages,
                // cannot run this handler a second time.
                t.Stop(); t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>Answers the next file dialog with that path, typed in its file name box.</summary>

        /// <summary>Writes a data file as WriteHedder and WriteDataCsv write it: unit line, column line, a row a second.</summary>
        static string WriteData(string name, string pUnit, int rows)
        {
            StringBuilder sb = new StringBuilder();
            // Pressure unit as given, Celsius and rpm; each line ends in CRLF.
            sb.Append(",Units, Pressure:," + pUnit + ",     Temp:,'C, Rotation:,rpm\r\n");
            sb.Append("MeasurDate,MeasurTime,Elapsed,Pressure[" + pUnit + "],VaperT['C],BathT['C],CirculateT['C],Rotation[rpm],MarkPress[" + pUnit + "],Condition,Alarm\r\n");
            DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
            // Row i is i seconds after t0, elapsed TimeSpan.FromSeconds(i), pressure 100 - i: i =
            // 29 gives 00:00:29 and 71. The / in the format is the current culture's date
            // separator.
            for (int i = 0; i < rows; i++)
                sb.Append(t0.AddSeconds(i).ToString("yyyy/MM/dd,HH:mm:ss") + "," + TimeSpan.FromSeconds(i) + "," + (100 - i) + ",25.0,30.0,5.0,100,,Stop,\r\n");
            string path = Path.Combine(PathName.UserData, name);
            // Written in Shift JIS, the encoding passed to GetEncoding here.
            File.WriteAllText(path, sb.ToString(), Encoding.GetEncoding("shift_jis"));
            return path;
        }

        static Bitmap Shot(Control c)
        {
            // The caller owns the bitmap and disposes it.
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        /// <summary>How many pixel rows of the control hold that colour.</summary>
        static int Rows(Control c, Color color)
        {
            // A row counts if any pixel equals the colour exactly, alpha included; a
            // three-pixel-thick horizontal line gives 3.
            using (Bitmap bmp = Shot(c))
                return Enumerable.Range(0, bmp.Height).Count(y => Enumerable.Range(0, bmp.Width).Any(x => bmp.GetPixel(x, y).ToArgb() == color.ToArgb()));
        }

        /// <summary>How many light (text) pixels the control paints in that area.</summary>
        static int Bright(Control c, Rectangle area)
        {
            // Brightness above 0.5 counts as light; the area must lie inside the control, else
            // GetPixel throws ArgumentOutOfRangeException, and TitleArea reaches x 699 and y 29.
            using (Bitmap bmp = Shot(c))
                return Enumerable.Range(area.Top, area.Height).Sum(y => Enumerable.Range(area.Left, area.Width).Count(x => bmp.GetPixel(x, y).GetBrightness() > 0.5f));
        }

        /// <summary>How many pixel rows of that area hold light (text) pixels.</summary>
        static int BrightRows(Control c, Rectangle area)
        {
            // Counts rows rather than pixels, so it measures how tall the light text is, not how
            // much of it there is.
            using (Bitmap bmp = Shot(c))
                return Enumerable.Range(area.Top, area.Height).Count(y => Enumerable.Range(area.Left, area.Width).Any(x => bmp.GetPixel(x, y).GetBrightness() > 0.5f));
        }
    }
}
