/*
 * Drives the main window through jobs on saved data files and, in a few tests, on a live
 * controller process, checking fields, labels and pixels afterwards. WriteData produces input
 * files, and Run starts the window and guards against unanswered modal boxes. Helpers act on the
 * UI thread: Answer, ClosePreview and AnswerPrint answer dialogs, while Raise, Press and Type
 * stand in for user input. Each helper timer goes into the shared _timers list, so Run stops all
 * of them when a test ends. A helper must be armed before the action that opens its dialog,
 * because that action blocks in the dialog's own message loop, which is where the timers tick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Jobs on data already in the program: a saved file opened, the tab menu, pens, axes, moving
    /// in time, the marker, the zoom window, printing, help and exit.
    /// </summary>
    public class SavedDataTests
    {
        /// <summary>
        /// Writes a data file as WriteHedder and WriteDataCsv write it: the unit line, the column
        /// line, then one row every step seconds.
        /// </summary>
        static string WriteData(string name, int rows, string pUnit = "Torr", string tUnit = "K", int step = 1)
        {
            // The name is appended to PathName.UserData by plain concatenation, with no separator
            // added.
            string path = PathName.UserData + name;
            var sb = new StringBuilder();
            // The unit line has 8 comma-separated fields. It starts with an empty field, so it
            // never has the 11 fields that later tests use to tell data rows apart.
            sb.Append(",Units, Pressure:," + pUnit + ",     Temp:," + tUnit + ", Rotation:,rpm\r\n");
            // There are 11 column names. The pressure and temperature units chosen here reappear
            // in the headers, so both lines agree.
            sb.Append("MeasurDate,MeasurTime,Elapsed,Pressure[" + pUnit + "],VaperT[" + tUnit + "],BathT[" + tUnit + "],CirculateT[" + tUnit + "],Rotation[rpm],MarkPress[" + pUnit + "],Condition,Alarm\r\n");
            // Tests rebuild expected times from this same start value, so it must stay in step
            // with them.
            DateTime t0 = new DateTime(2024, 5, 1, 10, 0, 0);
            // Row i is stamped at i*step seconds. For example, with step 10, row 3 has elapsed
            // time 00:00:30 and pressure 697. Over 30 rows the pressure runs from 700 down to 671.
            for (int i = 0; i < rows; i++)
            {
                DateTime t = t0.AddSeconds(i * step);
                // Date and time use the current culture's short date and long time formats.
                // Vapour, bath and circulating temperatures and rotation are the same in every
                // row, and MarkPress and Alarm stay empty.
                sb.Append(t.ToShortDateString() + "," + t.ToLongTimeString() + "," + TimeSpan.FromSeconds(i * step) + "," + (700 - i) + ",25.0,30.0,-5.0,100,,Manual,\r\n");
            }
            // The text is ASCII apart from the units, so a Shift_JIS reader sees the same
            // characters for the units used here.
            File.WriteAllText(path, sb.ToString(), Encoding.GetEncoding("shift_jis"));
            // The path is returned so callers can open the file directly or rewrite it first.
            return path;
        }


        /// <summary>
        /// Every helper timer goes here. Run's finally stops them all, so an unused answerer cannot
        /// click a box in a later test.
        /// </summary>
        static readonly List<Timer> _timers = new List<Timer>();
        /// <summary>
        /// Describes each modal box the guard had to close. A test that passes fails anyway if this
        /// list is not empty.
        /// </summary>
        static readonly List<string> _unexpected = new List<string>();
        /// <summary>
        /// Records when each modal form was first noticed, so the guard can tell how long it has
        /// stayed open.
        /// </summary>
        static readonly Dictionary<Form, DateTime> _seen = new Dictionary<Form, DateTime>();

        /// <summary>
        /// A Windows Forms timer ticks only while the UI thread pumps messages, for example inside
        /// ShowDialog, Ui.Pump or Ui.Until, so ticks never race with test code.
        /// </summary>
        static Timer Every(int ms)
        {
            var t = new Timer { Interval = ms };
            _timers.Add(t);
            t.Start();
            return t;
        }

        /// <summary>
        /// Reads the private msgbox_text field that the message box paints. Other forms have no
        /// such field, so their title is used instead.
        /// </summary>
        static string Said(Form f)
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        /// <summary>
        /// Starts the main window and runs the test on it. A modal box nobody answers within five
        /// seconds is noted and closed, so that a test fails instead of hanging.
        /// </summary>
        static void Run(Action<UIGraph> test)
        {
            // Shared lists are cleared so boxes or timestamps from an earlier run do not count
            // here.
            _unexpected.Clear(); _seen.Clear();
            UIGraph form = Ui.Start();
            // The guard checks twice a second. A box is closed on the first tick that is more than
            // 5 s after it was first seen, so at most about 5.5 s later.
            Timer guard = Every(500);
            guard.Tick += (s, e) =>
            {
                // OpenForms is copied, because closing a form during the loop would change the
                // collection being enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
                {
                    if (!_seen.ContainsKey(f)) _seen[f] = DateTime.Now;
                    else if (DateTime.Now - _seen[f] > TimeSpan.FromSeconds(5))
                    {
                        _unexpected.Add(f.GetType().Name + ": " + Said(f));
                        _seen.Remove(f);
                        // Setting Cancel before Close ends the box's ShowDialog, so the blocked
                        // call in the test returns and the test can fail instead of hanging.
                        f.DialogResult = DialogResult.Cancel;
                        f.Close();
                    }
                }
            };
            // The test runs on this same thread, so the guard only acts while the test waits in a
            // message loop.
            try { test(form); }
            finally
            {
                // This also stops the guard and any answerer whose boxes never came.
                foreach (Timer t in _timers) { t.Stop(); t.Dispose(); }
                _timers.Clear();
                // The window is closed even when the test threw an exception.
                Ui.Close(form);
            }
            // This is reached only when the test body succeeded. A box that had to be force-closed
            // still fails the test.
            Assert.Empty(_unexpected);
        }

        /// <summary>
        /// Answers the next message boxes in turn by clicking the button with that text, and keeps
        /// what each said. Mono's MessageBox names its buttons in English (Yes, No, OK) and paints
        /// its message itself (field msgbox_text), so Ui.Answer would click them but not read them.
        /// </summary>
        static List<string> Answer(params string[] buttons)
        {
            // The list is filled later, as boxes are answered, so callers read it only after the
            // action that raised the boxes has returned.
            var said = new List<string>();
            // Buttons are used strictly in order. For Answer("Yes", "OK"), the first box needs a
            // Yes button and the next needs OK, and said[1] holds the second box's text.
            var left = new Queue<string>(buttons);
            Timer t = Every(50);
            t.Tick += (s, e) =>
            {
                // Once every button has been pressed the timer stops itself. It stays in _timers
                // until Run disposes it.
                if (left.Count == 0) { t.Stop(); return; }
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal) continue;
                    // Mnemonic ampersands are stripped before comparing. A modal form without the
                    // expected button is left alone, and the guard closes it after about five
                    // seconds and records it.
                    Button b = Ui.Descendants(f).OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == left.Peek());
                    if (b == null) continue;
                    // The text is read before the click, because clicking closes the box.
                    said.Add(Said(f));
                    left.Dequeue();
                    b.PerformClick();
                    // Only one box is answered per tick, so a second box opened by the first click
                    // waits for the next tick.
                    break;
                }
            };
            return said;
        }

        /// <summary>Opens a saved file through ファイル→開く.</summary>
        static void Open(UIGraph form, string path, string menu = "開くOToolStripMenuItem")
        {
            // The file answer has to be armed before the menu, because the file dialog blocks the
            // menu click until it closes.
            Ui.AnswerFile(path);
            Ui.Menu(form, menu);
            // The controls that need data come alive within the next second.
            Ui.Until(() => C<Button>(form, "button2AutoScale").Enabled, 3000, "the data controls");
        }


        /// <summary>Raises a control's own event (OnClick, OnMouseDown, ...) as the user's action would.</summary>
        static void Raise(Control c, string on, EventArgs e)
        {
            // Looks up the protected handler by its exact argument type. KeyPressEventArgs must
            // therefore go to OnKeyPress and MouseEventArgs to the mouse handlers. If no method
            // matches, the call throws.
            c.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// A single left click with no wheel movement, at control-relative coordinates.
        /// </summary>
        static MouseEventArgs Left(int x, int y) { return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0); }

        /// <summary>Presses a picture button (they act on MouseDown) and lets it go.</summary>
        static void Press(UIGraph form, string button)
        {
            Button b = C<Button>(form, button);
            // The point (5, 5) lies inside any of the picture buttons, and the press acts on
            // MouseDown before the release is raised.
            Raise(b, "OnMouseDown", Left(5, 5));
            Raise(b, "OnMouseUp", Left(5, 5));
        }

        /// <summary>Types the text into the box and presses Enter.</summary>
        static void Type(UIGraph form, string box, string text)
        {
            TextBox tb = C<TextBox>(form, box);
            // The box is made the form's active control before its text changes and Enter arrives.
            form.ActiveControl = tb;
            tb.Text = text;
            // Enter is sent as the carriage-return character, the key code a KeyPress handler sees
            // for Enter.
            Raise(tb, "OnKeyPress", new KeyPressEventArgs('\r'));
        }

        [DllImport("libX11")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
        [DllImport("libX11")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Does what a desktop's window manager does when the user clicks a window: marks it as the
        /// active one (_NET_ACTIVE_WINDOW on the root window, which Mono reads for Form.ActiveForm).
        /// Bare Xvfb has no window manager, so no window is ever active there.
        /// </summary>
        static void MakeActive(Form f)
        {
            // A zero name opens the display given by the DISPLAY environment variable.
            IntPtr d = XOpenDisplay(IntPtr.Zero);
            // Replaces, with mode 0, the root window's property with one 32-bit window ID, the
            // form's handle.
            XChangeProperty(d, XDefaultRootWindow(d), XInternAtom(d, "_NET_ACTIVE_WINDOW", false), (IntPtr)33 /* XA_WINDOW */, 32, 0, new[] { f.Handle }, 1);
            // Closing the display flushes the request to the X server.
            XCloseDisplay(d);
            // Mono notices the change asynchronously, so the test waits until Form.ActiveForm
            // reports the window.
            Ui.Until(() => Form.ActiveForm == f, 3000, "the window to be active");
        }

        /// <summary>
        /// Looks at the next print preview when its page is shown, notes what the window's colours
        /// were then (via the check), and closes it as a user does.
        /// </summary>
        static List<string> ClosePreview(Func<string> look)
        {
            var seen = new List<string>();
            Timer t = Every(200);
            t.Tick += (s, e) =>
            {
                // Only a modal preview counts, so a preview form that is closing but still listed
                // is not handled again.
                PrintPreviewDialog f = Application.OpenForms.OfType<PrintPreviewDialog>().FirstOrDefault(x => x.Modal);
                if (f == null) return;
                // The timer stops before Ui.Pump, because pumping would otherwise let this same
                // tick run again on the still-open preview.
                t.Stop();
                Ui.Pump(300);
                // The check runs while the preview is open, so it sees the window's colours as
                // they are during preview, not after.
                seen.Add(look());
                // Mono's preview dialog labels its close button in English.
                Ui.Descendants(f).OfType<Button>().First(b => b.Text == "Close").PerformClick();
            };
            return seen;
        }

        /// <summary>
        /// Answers Mono's print dialog: ticks or unticks "Print to file" and presses OK. Returns what
        /// the check (if any) saw while the dialog was up.
        /// </summary>
        static List<string> AnswerPrint(bool toFile, Func<string> look = null)
        {
            var seen = new List<string>();
            Timer t = Every(100);
            t.Tick += (s, e) =>
            {
                // Mono's print dialog is found by its English title, Print.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Text == "Print");
                if (f == null) return;
                // The timer stops first, so the dialog is answered only once.
                t.Stop();
                // The check runs while the dialog is still up, before OK lets the program finish
                // printing.
                if (look != null) seen.Add(look());
                // Setting the box off sends the page to the default printer, and setting it on
                // makes the program ask for a file.
                Ui.Descendants(f).OfType<CheckBox>().First(c => c.Text.Replace("&", "") == "Print to file").Checked = toFile;
                Ui.Descendants(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            return seen;
        }

        /// <summary>
        /// "white" when the graph's area in a captured image is mostly white (black on white),
        /// holds none of a dialog's or menu's grey, and the labels over it are there with their
        /// white background; else what it holds.
        /// </summary>
        static string Captured(Image image, Control graph, Control from, params Control[] over)
        {
            try
            {
                Bitmap bmp = (Bitmap)image;
                // Gives the graph's top-left corner in the client coordinates of `from`. This is
                // correct only if the image is a capture of that client area.
                Point at = from.PointToClient(graph.PointToScreen(Point.Empty));
                int white = 0, grey = 0, all = 0;
                // Samples every fourth pixel in both directions. A 400×300 graph, for instance,
                // gives 100×75 = 7500 samples in `all`.
                for (int x = 0; x < graph.Width; x += 4)
                    for (int y = 0; y < graph.Height; y += 4, all++)
                    {
                        int c = bmp.GetPixel(at.X + x, at.Y + y).ToArgb();
                        if (c == Color.White.ToArgb()) white++;
                        if (c == SystemColors.Control.ToArgb()) grey++;
                    }
                // Each label is tested at its pixel (1, 1). A label counts as lost when that point
                // in the image is not pure white.
                int lost = over.Select(c => from.PointToClient(c.PointToScreen(new Point(1, 1)))).Count(p => bmp.GetPixel(p.X, p.Y).ToArgb() != Color.White.ToArgb());
                // The check needs more than half of the samples white and not a single grey
                // sample. Otherwise the counts come back so the failing assertion shows them.
                return white > all / 2 && grey == 0 && lost == 0 ? "white" : white + " white, " + grey + " grey of " + all + ", " + lost + " labels lost";
            }
            catch (Exception e) { return e.Message; }
        }

        /// <summary>The PDFs the CUPS PDF printer has written (it writes into the printing user's PDF folder).</summary>
        static string[] Pdfs()
        {
            // Both folders are searched recursively, and folders that do not exist are skipped.
            return new[] { "/root/PDF", "/var/spool/cups-pdf" }.Where(Directory.Exists)
                .SelectMany(d => Directory.GetFiles(d, "*.pdf", SearchOption.AllDirectories)).ToArray();
        }

        /// <summary>
        /// Forms already disposed are excluded, so a zoom window closed through its menu no longer
        /// counts.
        /// </summary>
        static List<ExtendedScreen> Zooms() { return Application.OpenForms.OfType<ExtendedScreen>().Where(f => !f.IsDisposed).ToList(); }

        /// <summary>
        /// S reads a static member of UIGraph, while C reads a member of the given window.
        /// </summary>
        static T S<T>(string name) { return Ui.Get<T>(typeof(UIGraph), name); }

        static T C<T>(UIGraph form, string name) { return Ui.Get<T>(form, name); }
        static TabControl Tabs(UIGraph form) { return C<TabControl>(form, "tabControl1"); }
        /// <summary>
        /// Counts the pixels of one colour on the main graph, which tells whether a pen's line is
        /// drawn in it.
        /// </summary>
        static int Lines(UIGraph form, Color c) { return Ui.Pixels(C<PictureBox>(form, "pictureBox8UIGraph"), c); }

        [Fact]
        public void OpenSavedFileMakesItsTabWithItsUnitsAndDrawsIt_TooShortFileIsRefused()
        {
            Run(form =>
            {
                Open(form, WriteData("run1.csv", 30));
                // A saved file's tab takes the file's name.
                Assert.Equal(new[] { "run1.csv" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
                // The units come from the file's unit line, not from settings.
                Assert.Equal("Torr", C<Label>(form, "labelEntityP1").Text);
                Assert.Equal("K", C<Label>(form, "labelEntityVT1").Text);
                foreach (string box in new[] { "checkBoxPress1", "checkBoxVaperT1", "checkBoxBathT1", "checkBoxCoolerT1", "checkBoxRev1" })
                    Assert.True(C<CheckBox>(form, box).Checked, box);
                // All 30 rows of the file are loaded for display.
                Assert.Equal(30, form.DisplayData.Count);
                Assert.True(Lines(form, Color.Pink) > 10, "pressure line drawn");

                // A second file goes to a new tab (after asking); one with too few rows says so and its tab goes.
                List<string> said = Answer("Yes", "OK");
                // The second file goes through the other open item. The Yes answers the new-tab
                // question, and the OK closes the message that follows it.
                Open(form, WriteData("short.csv", 2), "ファイルを開くToolStripMenuItem");
                // A count of two shows that the question and the refusal message both came up.
                Assert.Equal(2, said.Count);
                Assert.Contains("欠損", said[1]);
                // The refused file leaves no tab behind.
                Assert.Equal(new[] { "run1.csv" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));

                // So is a file that is not a CSV.
                File.WriteAllText(PathName.UserData + "notes.txt", "plain\r\ntext\r\nwith no\r\ncommas\r\nat all\r\n");
                // A text file with no commas is refused in the same way.
                said = Answer("Yes", "OK");
                Open(form, PathName.UserData + "notes.txt", "ファイルを開くToolStripMenuItem");
                Assert.Contains("欠損", said[1]);
                Assert.Equal(new[] { "run1.csv" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
            });
        }

        [Fact]
        public void TabMenuDeletesShownDataAndClosesTabsButNotTheLastOrACommunicatingOne()
        {
            // The controller runs only during the first Run and is ended before the second one
            // starts.
            using (new Controller("COM5", "ABC123456"))
                Run(form =>
                {
                    // Three samples are required so that a later count below three shows the data
                    // was cleared.
                    Ui.Until(() => form.DisplayData.Count >= 3, 15000, "three samples");
                    List<string> said = Answer("Yes");
                    Ui.Click(form, "表示データの削除ToolStripMenuItem");
                    Assert.Contains("ABC123456", said.Single());
                    // Samples keep arriving after the clear, so the check is a bound rather than
                    // zero.
                    Assert.True(form.DisplayData.Count < 3, "shown data cleared");

                    // A tab whose controller is communicating is not closed, and its tab stays.
                    said = Answer("OK");
                    Ui.Click(form, "閉じるToolStripMenuItem");
                    Assert.Contains("通信中", said.Single());
                    Assert.Equal("ABC123456", Tabs(form).TabPages[0].Text);
                });
            Run(form =>
            {
                // The first file fills the empty tab, and the second asks before taking a new one.
                Open(form, WriteData("a.csv", 30));
                Answer("Yes");
                Open(form, WriteData("b.csv", 30));
                Assert.Equal(new[] { "a.csv", "b.csv" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
                // The first tab, clicked, is the one closed, and its working copy is deleted.
                string copy = form.TabSets[0].HistoricalFileFllPathL;
                Assert.True(File.Exists(copy), copy);
                Rectangle first = Tabs(form).GetTabRect(0);
                // Raising the tab control's own mouse events at the first tab's rectangle selects
                // that tab, as a click would.
                Raise(Tabs(form), "OnMouseDown", Left(first.X + 5, first.Y + 5));
                Raise(Tabs(form), "OnMouseUp", Left(first.X + 5, first.Y + 5));
                List<string> said = Answer("Yes");
                Ui.Click(form, "閉じるToolStripMenuItem");
                // There is only one question, with no follow-up message.
                Assert.Single(said);
                Assert.Equal(new[] { "b.csv" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.False(File.Exists(copy), copy);
                // With one tab left, close is refused with a message.
                said = Answer("OK");
                Ui.Click(form, "閉じるToolStripMenuItem");
                Assert.Contains("最後のタブ", said.Single());
                Assert.Equal(1, Tabs(form).TabCount);
            });
        }

        [Fact]
        public void PenSettingsSaveAndOpen_WrongLineCountIsRefused_PickerChangesOneLine()
        {
            Run(form =>
            {
                Open(form, WriteData("pens.csv", 30));
                // The pen file is saved under PathName.PenSetting.
                string saved = PathName.PenSetting + "mine.csv";
                Ui.AnswerFile(saved);
                Ui.Menu(form, "設定の保存ToolStripMenuItem");
                // Saved again over it, as the overwrite question allows: the file is written afresh.
                Answer("OK");
                Ui.AnswerFile(saved);
                Ui.Menu(form, "設定の保存ToolStripMenuItem");
                // Pumping gives the save time to finish before the file is read.
                Ui.Pump(200);
                string[] lines = File.ReadAllLines(saved);
                // The first line is the pressure pen as width, style and colour. Width 3, Solid,
                // Pink is what the later width check relies on.
                Assert.Equal("1,Solid,Pink", lines[0]);
                // Six lines are expected here. The short file below has only four.
                Assert.Equal(6, lines.Length);

                // Only the colour is meant to change. The width stays at 3.
                lines[0] = "3,Solid,Red";
                File.WriteAllLines(PathName.PenSetting + "red.csv", lines);
                Ui.AnswerFile(PathName.PenSetting + "red.csv");
                Ui.Menu(form, "設定を開くToolStripMenuItem");
                Ui.Pump(300);
                // The active tab's first pen takes the colour from the file.
                Assert.Equal(Color.Red.ToArgb(), form.TabSets[form.ActiveTabIndex].PenSetsL[0].Color.ToArgb());
                // No pink remains, which shows the graph was redrawn with the loaded pen.
                Assert.Equal(0, Lines(form, Color.Pink));
                Assert.True(Lines(form, Color.Red) > 10, "pressure line red");
                // The pen sample beside the pressure value is repainted in the new colour.
                Assert.True(Ui.Pixels(C<PictureBox>(form, "pictureBoxPressure1"), Color.Red) > 0, "pen sample red");

                // The pen picker (a click on a pen sample) changes that one line.
                Raise(C<PictureBox>(form, "pictureBoxVaperT1"), "OnClick", EventArgs.Empty);
                // The picker is a private field of the window, shown by the click on the
                // vapour-temperature sample.
                LineSelecter picker = C<LineSelecter>(form, "_line_selecter");
                Ui.Until(() => picker.Visible, 3000, "the pen picker");
                // The width list holds its items as strings, so "4" is selected as text.
                Ui.Get<ComboBox>(picker, "comboBoxWidth").SelectedItem = "4";
                Ui.Click(picker, "buttonOK");
                // Only the second pen, vapour temperature, changes. The first keeps width 3 from
                // the loaded file.
                Assert.Equal(4f, form.TabSets[form.ActiveTabIndex].PenSetsL[1].Width);
                Assert.Equal(3f, form.TabSets[form.ActiveTabIndex].PenSetsL[0].Width);

                // A four-line pen file has too few lines.
                File.WriteAllLines(PathName.PenSetting + "short.csv", lines.Take(4));
                List<string> said = Answer("OK");
                Ui.AnswerFile(PathName.PenSetting + "short.csv");
                Ui.Menu(form, "設定を開くToolStripMenuItem");
                // The refusal leaves the pens as they were, with the first still red.
                Assert.Contains("読み取りが出来ません", said.Single());
                Assert.Equal(Color.Red.ToArgb(), form.TabSets[form.ActiveTabIndex].PenSetsL[0].Color.ToArgb());
            });
        }

        [Fact]
        public void YAxesAreSelectedTypedMovedZoomedReorderedAndAutoScaled()
        {
            Run(form =>
            {
                // The file uses hPa and 'C units, which the axis limits below are checked against.
                Open(form, WriteData("axes.csv", 30, "hPa", "'C"));
                PictureBox pAx = C<PictureBox>(form, "pictureBox10PressAx");
                Raise(pAx, "OnClick", EventArgs.Empty);
                // Clicking an axis selects it, which changes its background and unlocks its
                // top-value box.
                Assert.Equal(form.SELECTED_AXIS_COLOR, pAx.BackColor);
                Assert.True(C<TextBox>(form, "textBox20PH").Enabled);

                Type(form, "textBox20PH", "900");
                // The typed top value goes to the static axis end.
                Assert.Equal(900f, S<float>("EndYPAx"));
                List<string> said = Answer("OK");
                // 5000 is out of range. The box is put back to 900 and the axis does not move.
                Type(form, "textBox20PH", "5000");
                Assert.Contains("入力範囲は", said.Single());
                Assert.Equal(900f, S<float>("EndYPAx"));
                Assert.Equal("900", C<TextBox>(form, "textBox20PH").Text);

                // The scale box sets the span of the selected pressure axis.
                Type(form, "textBox13YScale", "50");
                Assert.Equal(50f, S<float>("YPSpanNow"));
                said = Answer("OK");
                Type(form, "textBox13YScale", "99999");
                Assert.Contains("入力範囲は", said.Single());
                Assert.Equal(50f, S<float>("YPSpanNow"));

                float top = S<float>("EndYPAx");
                // Up and Down move the axis by one span. With a span of 50, the end goes from top
                // to top+50 and back.
                Press(form, "button10Up");
                Assert.Equal(top + 50, S<float>("EndYPAx"));
                Press(form, "button11Down");
                Assert.Equal(top, S<float>("EndYPAx"));
                // Extend halves the span (50 to 25) and Reduce doubles it back.
                Press(form, "button12YExtend");
                Assert.Equal(25f, S<float>("YPSpanNow"));
                Press(form, "button13YReduce");
                Assert.Equal(50f, S<float>("YPSpanNow"));

                // A typed temperature span keeps the axis centre (12.5); one that would pass 200 stops there, labels and axis alike.
                Raise(C<PictureBox>(form, "pictureBox11TempAx"), "OnClick", EventArgs.Empty);
                // A span of 0.5 keeps the axis centred on 12.5, within a tenth.
                Type(form, "textBox13YScale", "0.5");
                Assert.InRange((S<float>("StartYTAx") + S<float>("EndYTAx")) / 2, 12.4f, 12.6f);
                // The top is set to 200 and then a span of 40 is asked for. The end stops at 200,
                // the start stays 0, and the sixth label of YAxT also reads 200.
                Type(form, "textBox22TH", "200");
                Type(form, "textBox13YScale", "40");
                Assert.Equal(new[] { 0f, 200f, 200f }, new[] { S<float>("StartYTAx"), S<float>("EndYTAx"), float.Parse(C<List<Label>>(form, "YAxT")[5].Text) });
                // The pressure axis is selected again for the drag that follows.
                Raise(pAx, "OnClick", EventArgs.Empty);

                // Dragging the pressure axis onto the next slot swaps the two.
                int from = pAx.Left;
                // The drop point is 50 pixels from the press. It goes right when the axis sits at
                // the left edge and left otherwise, so it lands on a neighbouring slot.
                Raise(pAx, "OnMouseDown", Left(25, 100));
                Raise(pAx, "OnMouseUp", Left(from == 0 ? 75 : -25, 100));
                Assert.NotEqual(from, pAx.Left);
                // The other axis is expected to take over the pressure axis's old position.
                Assert.Contains(new[] { "pictureBox11TempAx", "pictureBox9RevAx" }, n => C<PictureBox>(form, n).Left == from);

                // Auto scale: the axes follow the data and can no longer be picked, unless P スケール is ticked.
                C<Button>(form, "button2AutoScale").PerformClick();
                // The button's text shows the mode the next click switches to.
                Assert.Equal("フリースケール", C<Button>(form, "button2AutoScale").Text);
                // The data runs from 671 (row 29) to 700 (row 0), and the pressure axis has to
                // cover both ends.
                Assert.True(S<float>("StartYPAx") <= 671 && S<float>("EndYPAx") >= 700, "pressure axis fits the data");
                // The X boxes lock while checkBoxRange is ticked.
                Assert.False(C<TextBox>(form, "textBox14XScaleD").Enabled, "X boxes locked with AllData");
                Raise(pAx, "OnClick", EventArgs.Empty);
                // During auto scale a click leaves the axis unselected.
                Assert.Equal(form.BACK_COLOR, pAx.BackColor);
                C<CheckBox>(form, "checkBoxHoming").Checked = true;
                Raise(pAx, "OnClick", EventArgs.Empty);
                // With checkBoxHoming ticked the axis can be selected, but its top-value box stays
                // locked.
                Assert.Equal(form.SELECTED_AXIS_COLOR, pAx.BackColor);
                Assert.False(C<TextBox>(form, "textBox20PH").Enabled);
                C<CheckBox>(form, "checkBoxRange").Checked = false;
                // Unticking checkBoxRange frees the X boxes again.
                Assert.True(C<TextBox>(form, "textBox14XScaleD").Enabled, "X boxes free without AllData");

                // Auto scale with only a temperature that has no readings ticked (a file without vapour temperature): the full scale.
                string novap = WriteData("novap.csv", 30, "hPa", "'C");
                // Every row's 25.0 becomes empty, so the vapour-temperature column has no
                // readings.
                File.WriteAllText(novap, File.ReadAllText(novap).Replace(",25.0,", ",,"));
                Answer("Yes");
                Open(form, novap, "ファイルを開くToolStripMenuItem");
                // These clicks untick bath and circulating temperatures, so the only temperature
                // left ticked is the one with no readings.
                Ui.Click(form, "checkBoxBathT1");
                Ui.Click(form, "checkBoxCoolerT1");
                C<Button>(form, "button2AutoScale").PerformClick();
                // The axis end and its sixth label are both expected to show the full scale of
                // 200.
                Ui.Until(() => S<float>("EndYTAx") == 200 && C<List<Label>>(form, "YAxT")[5].Text == "200", 3000, "the full temperature scale");
            });
        }

        [Fact]
        public void XAxisBoxesSetTheDivisionAndButtonsStepIt()
        {
            Run(form =>
            {
                // 600 rows one second apart make ten minutes of data.
                Open(form, WriteData("x.csv", 600));
                // Two minutes a division resets the seconds box to 0.
                Type(form, "textBox16XScaleM", "2");
                Assert.Equal(TimeSpan.FromMinutes(2), S<TimeSpan>("XTimeSpan"));
                Assert.Equal("0", C<TextBox>(form, "textBox17XScaleS").Text);
                // labelTotal is expected to show the whole ten-minute span.
                Ui.Until(() => C<Label>(form, "labelTotal").Text.Contains("00:10:00"), 3000, "the X labels to follow");
                List<string> said = Answer("OK");
                // Three days is refused with a message that mentions the 2日 limit, and the
                // division stays at two minutes.
                Type(form, "textBox14XScaleD", "3");
                Assert.Contains("2日", said.Single());
                Assert.Equal(TimeSpan.FromMinutes(2), S<TimeSpan>("XTimeSpan"));

                Press(form, "button14XExtend");
                TimeSpan narrower = S<TimeSpan>("XTimeSpan");
                // Extend narrows the division, and Reduce brings it back to exactly two minutes.
                Assert.True(narrower < TimeSpan.FromMinutes(2), "X拡大 narrows: " + narrower);
                Press(form, "button15XReduce");
                Assert.Equal(TimeSpan.FromMinutes(2), S<TimeSpan>("XTimeSpan"));
            });
            // Live: once the view has scrolled, X拡大 keeps the window around its centre instead of jumping to now.
            using (new Controller("COM5", "XZM900009"))
                Run(form =>
                {
                    // With live data, the division is set to 2 s, a ten-second view, so the view
                    // soon scrolls past the first sample.
                    Ui.Until(() => form.DisplayData.Count >= 2, 15000, "samples");
                    Type(form, "textBox17XScaleS", "2");
                    Ui.Until(() => S<DateTime>("StartXAx") > form.DisplayData[0].DateTimeMeasure, 20000, "the view to scroll");
                    // The centre of a ten-second view is its start plus 5 s.
                    DateTime mid = S<DateTime>("StartXAx").AddSeconds(5);
                    Press(form, "button14XExtend");
                    // Extend halves the division from 2 s to 1 s, making a five-second view.
                    Assert.Equal(TimeSpan.FromSeconds(1), S<TimeSpan>("XTimeSpan"));
                    // The new view's centre, start plus 2.5 s, stays within half a second of the
                    // old centre.
                    Assert.InRange((S<DateTime>("StartXAx").AddSeconds(2.5) - mid).TotalSeconds, -0.5, 0.5);
                });
        }

        [Fact]
        public void TimeButtonsMoveTheView()
        {
            Run(form =>
            {
                // 200 rows one second apart, from the fixed start to last = start + 199 s.
                Open(form, WriteData("time.csv", 200));
                DateTime first = new DateTime(2024, 5, 1, 10, 0, 0), last = first.AddSeconds(199);
                // A ten-second division gives a 50-second view, which StartPoint places at the
                // first row.
                Type(form, "textBox17XScaleS", "10");
                Press(form, "button3StartPoint");
                Assert.Equal(first, S<DateTime>("StartXAx"));
                Assert.Equal(first.AddSeconds(50), S<DateTime>("EndXAx"));
                // Next moves the view by one division.
                Press(form, "button7Next");
                Assert.Equal(first.AddSeconds(10), S<DateTime>("StartXAx"));
                // The first X label shows the view's start in long time format.
                Ui.Until(() => C<Label>(form, "label18XAx1").Text == first.AddSeconds(10).ToString("T"), 3000, "the X labels to follow");
                Press(form, "button5Back");
                Assert.Equal(first, S<DateTime>("StartXAx"));
                Press(form, "button9EndPoint");
                // EndPoint puts the view's end on the last row.
                Assert.Equal(last, S<DateTime>("EndXAx"));

                // Quick return runs the view back until it reaches the start; stop halts a run.
                Press(form, "button4QuickReturn");
                Ui.Until(() => S<DateTime>("EndXAx") < last, 3000, "quick return moving");
                Press(form, "button6Stop");
                DateTime stopped = S<DateTime>("StartXAx");
                // The view must not move at all during 1.5 s of pumping after Stop.
                Ui.Pump(1500);
                Assert.Equal(stopped, S<DateTime>("StartXAx"));
                // Nine presses in a row, then a wait for the start point with QuickReturn back at
                // zero, which marks the run as over.
                for (int i = 0; i < 9; i++) Press(form, "button4QuickReturn");
                Ui.Until(() => S<DateTime>("StartXAx") == first && Ui.Get<TimeSpan>(form, "QuickReturn") == TimeSpan.Zero, 10000, "quick return stopping at the start");

                // Rapid traverse runs it forward until it reaches the end.
                for (int i = 0; i < 9; i++) Press(form, "button8RapidTraverse");
                // Rapid traverse ends at the last row, with RapidTraverse back at zero.
                Ui.Until(() => S<DateTime>("EndXAx") == last && Ui.Get<TimeSpan>(form, "RapidTraverse") == TimeSpan.Zero, 10000, "rapid traverse stopping at the end");
                // At the end the view starts 50 s before the last row.
                Ui.Until(() => C<Label>(form, "label18XAx1").Text == last.AddSeconds(-50).ToString("T"), 3000, "the X labels to follow");
            });
        }

        [Fact]
        public void DraggingTheMarkerShowsTheValuesAtThatTime()
        {
            Run(form =>
            {
                // Rows 10 s apart, 10 min a division: a pixel covers about 3 s, so the marker, which reads
                // the time in whole seconds, takes a row up to 2 s away. It goes one second before a row.
                Open(form, WriteData("marker.csv", 30, "hPa", "'C", 10));
                // Ten minutes a division makes a 50-minute view over 30 rows that span only 290 s.
                Type(form, "textBox16XScaleM", "10");
                PictureBox marker = C<PictureBox>(form, "pictureBox13Marker"), graph = C<PictureBox>(form, "pictureBox8UIGraph");
                DateTime start = S<DateTime>("StartXAx"), end = S<DateTime>("EndXAx");
                // Converts a graph pixel to seconds after the first row: the view start's offset
                // plus the pixel's share of the view's length.
                Func<int, double> seconds = i => (start - new DateTime(2024, 5, 1, 10, 0, 0)).TotalSeconds + i * (end - start).TotalSeconds / graph.Width;
                // Picks the first pixel between 0.2 and 0.8 s before a row, and before 290 s,
                // where the last row lies.
                int x = Enumerable.Range(0, graph.Width).First(i => seconds(i) < 290 && seconds(i) % 10 > 9.2 && seconds(i) % 10 < 9.8);
                // The press is at (7, 4) on the marker, and the move below keeps that same grab
                // offset.
                Raise(marker, "OnMouseDown", Left(7, 4));
                // The cursor is also placed over the target pixel, for any handler that reads the
                // screen position.
                Cursor.Position = graph.PointToScreen(new Point(x, graph.Height / 2));
                Ui.Pump(100);
                // The x value is in the marker's coordinates and equals graph.Left + x −
                // marker.Left plus the grab offset of 7, so the marker lines up with the chosen
                // pixel.
                Raise(marker, "OnMouseMove", Left(7 + graph.Left + x - marker.Left, 4));
                // The nearest row is expected. For example, 99.5 s rounds to row 10, whose
                // pressure is 690.
                int row = (int)Math.Round(seconds(x) / 10);
                Assert.Equal((700 - row).ToString(), C<TextBox>(form, "textBoxPressure1").Text);
                // 25.0 is expected to show as 25.
                Assert.Equal("25", C<TextBox>(form, "textBoxVaperT1").Text);
                Assert.Equal("100", C<TextBox>(form, "textBoxRevolution1").Text);
                // The bar under the marker is expected to be visible.
                Assert.True(C<PictureBox>(form, "pictureBox14Bar").Visible);
            });
        }

        [Fact]
        public void ExitAsksFlushesPendingRowsEmptiesHistoricalDataAndCloses()
        {
            using (new Controller("COM5", "ABC123456"))
                Run(form =>
                {
                    Ui.Until(() => form.DisplayData.Count >= 2, 15000, "samples");
                    // Recording is started so that rows build up and wait to be saved.
                    C<Button>(form, "buttonStart1").PerformClick();
                    // At least three rows waiting in FailWriteDatasSL are needed before exit, so
                    // their writing can be checked.
                    Ui.Until(() => form.TabSets[0].FailWriteDatasSL.Count >= 3, 15000, "rows waiting to be saved");
                    // The user file's path is read before the window goes away.
                    string saved = form.TabSets[0].UserDataFileFllPathL;

                    List<string> said = Answer("No");
                    Ui.Menu(form, "終了ToolStripMenuItem");
                    Assert.Contains("終了しますか", said.Single());
                    // Answering No keeps the window open.
                    Assert.False(form.IsDisposed);

                    said = Answer("Yes");
                    Ui.Menu(form, "終了ToolStripMenuItem");
                    Assert.Single(said);
                    Assert.True(form.IsDisposed, "window closed");
                    // Skips the unit and column lines and counts the 11-field rows, which should
                    // include the three that were waiting.
                    Assert.True(File.ReadAllLines(saved).Skip(2).Count(l => l.Split(',').Length == 11) >= 3, "pending rows written");
                    // After exit, no CSV file is left in the historical data folder.
                    Assert.Empty(Directory.GetFiles(PathName.HistoricalData, "*.csv"));
                });
        }

        [Fact]
        public void ZoomWindowOpensFromADraggedBoxOrTheMenu_AtMostTwo_SavesItsRange_LegendsMove()
        {
            Run(form =>
            {
                // 現行表示を拡大 with no data in the shown range opens nothing (and does not throw).
                Ui.Menu(form, "全画面拡大表示toolStripMenuItem");
                Assert.Empty(Zooms());
                Open(form, WriteData("zoom.csv", 60, "hPa", "'C"));
                PictureBox graph = C<PictureBox>(form, "pictureBox8UIGraph");
                // The window is made active first, because a bare Xvfb desktop never makes it
                // active.
                MakeActive(form);
                // Drags a box from a fifth to three fifths of the graph's width and height.
                Raise(graph, "OnMouseDown", Left(graph.Width / 5, graph.Height / 5));
                Raise(graph, "OnMouseMove", Left(graph.Width * 3 / 5, graph.Height * 4 / 5));
                Raise(graph, "OnMouseUp", Left(graph.Width * 3 / 5, graph.Height * 4 / 5));
                Ui.Until(() => Zooms().Count == 1, 5000, "the zoom window from the box");
                ExtendedScreen ex = Zooms()[0];
                DateTime first = new DateTime(2024, 5, 1, 10, 0, 0);
                Ui.Until(() => Ui.Pixels(Ui.Get<PictureBox>(ex, "pictureBox1"), Color.Pink) > 10, 5000, "the magnified pressure line");
                // The zoom window's range lies strictly inside the 59 s of data.
                Assert.True(ex.WriteExStartX > first && ex.WriteExEndX < first.AddSeconds(59), ex.WriteExStartX + " to " + ex.WriteExEndX);

                Ui.Menu(form, "全画面拡大表示toolStripMenuItem");
                Ui.Until(() => Zooms().Count == 2, 5000, "the zoom window from the menu");
                List<string> said = Answer("OK");
                // A third zoom is refused with the 2画面まで message, and the count stays at two.
                Ui.Menu(form, "全画面拡大表示toolStripMenuItem");
                Assert.Contains("2画面まで", said.Single());
                Assert.Equal(2, Zooms().Count);

                // 保存 writes the rows of the magnified range.
                string csv = PathName.UserData + "part.csv";
                Ui.AnswerFile(csv);
                Ui.Click(ex, "保存ToolStripMenuItem");
                // The unit line has 8 fields, so the 11-field filter keeps the column line and the
                // data rows, and Skip(1) drops the column line.
                string[] rows = File.ReadAllLines(csv).Where(l => l.Split(',').Length == 11).Skip(1).ToArray();
                Assert.NotEmpty(rows);
                // Each saved row's date and time falls within the zoom window's range.
                Assert.All(rows, r => Assert.InRange(DateTime.Parse(r.Split(',')[0] + " " + r.Split(',')[1]), ex.WriteExStartX, ex.WriteExEndX));

                // A legend can be dragged to another place.
                Label legend = ex.Controls.OfType<Label>().First(l => l.Visible && l.Text != "");
                // A drag by (40, 20) is expected to move the legend by exactly that much.
                Point at = legend.Location;
                Raise(legend, "OnMouseDown", Left(3, 3));
                Raise(legend, "OnMouseMove", Left(43, 23));
                Raise(legend, "OnMouseUp", Left(43, 23));
                Assert.Equal(new Point(at.X + 40, at.Y + 20), legend.Location);

                // The zoom window on top (printing reads the screen) prints as the main window: black on white with its legends, then back.
                ex = Zooms()[1];
                // The second zoom window is used because it is on top, and the captured image
                // comes from the screen.
                PictureBox pic = Ui.Get<PictureBox>(ex, "pictureBox1");
                // The capture has to be white under the picture, with every visible legend label
                // still white at its corner.
                Func<string> captured = () => Captured(Ui.Get<Bitmap>(ex, "_memory_image"), pic, pic, ex.Controls.OfType<Label>().Where(l => l.Visible && l.Text != "").ToArray());
                // The check also records the zoom window's background colour while the preview is
                // up.
                List<string> seen = ClosePreview(() => Ui.Get<Color>(ex, "BACK_COLOR").Name + " " + captured());
                Ui.Click(ex, "印刷プレビューVToolStripMenuItem");
                // The background is white during the preview and the capture is white too.
                // Afterwards the background is black again.
                Assert.Equal("White white", seen.Single());
                Assert.Equal(Color.Black, Ui.Get<Color>(ex, "BACK_COLOR"));
                seen = AnswerPrint(true, captured);
                // With print to file set, a bitmap is written and its first two bytes must read
                // BM.
                Ui.AnswerFile(PathName.Copy + "zoom.bmp");
                Ui.Click(ex, "画面印刷ToolStripMenuItem");
                Assert.Equal("white", seen.Single());
                Assert.Equal("BM", Encoding.ASCII.GetString(File.ReadAllBytes(PathName.Copy + "zoom.bmp"), 0, 2));
                using (Bitmap bmp = new Bitmap(PathName.Copy + "zoom.bmp"))
                    Assert.Equal(pic.Size, bmp.Size);
                // Mono's file dialog loads the pictures in its folder on a thread that can deadlock with its closing.
                File.Delete(PathName.Copy + "zoom.bmp");
                Assert.Equal(Color.Black, Ui.Get<Color>(ex, "BACK_COLOR"));

                // Both closed through 終了, a box over more than 86400 samples (rows 1 s apart, then 2 h apart) is cut to 86400.
                foreach (ExtendedScreen z in Zooms()) { Answer("Yes"); Ui.Click(z, "終了ToolStripMenuItem"); }
                // Closing both zoom windows through their own menu removes them.
                Assert.Empty(Zooms());
                // Both calls write wide.csv and their lines are kept in memory. The second uses
                // rows two hours apart.
                string[] fine = File.ReadAllLines(WriteData("wide.csv", 30)), coarse = File.ReadAllLines(WriteData("wide.csv", 30, step: 7200));
                // The first 12 lines are the 2 header lines and rows 0–9 one second apart. Rows
                // 10–29 then come from the coarse set, at 72000 s to 208800 s.
                File.WriteAllLines(PathName.UserData + "wide.csv", fine.Take(12).Concat(coarse.Skip(12)));
                Answer("Yes");
                // The rebuilt file is opened in a new tab, which is what the Yes answers.
                Open(form, PathName.UserData + "wide.csv");
                MakeActive(form);
                said = Answer("OK");
                // This box spans from a tenth to nine tenths of the width, over both parts of the
                // data.
                Raise(graph, "OnMouseDown", Left(graph.Width / 10, graph.Height / 5));
                Raise(graph, "OnMouseMove", Left(graph.Width * 9 / 10, graph.Height * 4 / 5));
                Raise(graph, "OnMouseUp", Left(graph.Width * 9 / 10, graph.Height * 4 / 5));
                Ui.Until(() => Zooms().Count == 1, 5000, "the capped zoom window");
                // The window still opens, after a message with 件数が多過ぎた.
                Assert.Contains("件数が多過ぎた", said.Single());
            });
        }

        [Fact]
        public void HelpOpensTheFirstChmWithTheDesktopsOpener()
        {
            // With no .chm file in the help folder, the help item is disabled.
            Run(form => Assert.False(C<ToolStripMenuItem>(form, "ヘルプToolStripMenuItem").Enabled, "no help file, no help"));

            // The desktop's opener (xdg-open on the PATH) is stood in for by one that notes what it was given.
            string bin = Path.Combine(Path.GetTempPath(), "opener" + Guid.NewGuid().ToString("N"));
            // The old PATH is kept so it can be put back in the finally block.
            string path = Environment.GetEnvironmentVariable("PATH"), opened = Path.Combine(bin, "opened.txt");
            Directory.CreateDirectory(bin);
            // The script writes its first argument to opened.txt.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            // Putting the folder first on PATH means it is found before any other xdg-open.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            Directory.CreateDirectory(PathName.Help + "sub");
            // A non-.chm file at the top level is ignored, and the .chm in the subfolder is the
            // one opened.
            File.WriteAllText(PathName.Help + "readme.txt", "not help");
            File.WriteAllText(PathName.Help + "sub/manual.chm", "help");
            try
            {
                Run(form =>
                {
                    Ui.Menu(form, "ヘルプToolStripMenuItem");
                    // The script runs in its own process, so the test polls until the file has
                    // content.
                    Ui.Until(() => File.Exists(opened) && File.ReadAllText(opened).Trim() != "", 5000, "the opener");
                    Assert.Equal(PathName.Help + "sub/manual.chm", File.ReadAllText(opened).Trim());
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
                // The help folder is recreated empty, so later tests see no help file.
                Directory.Delete(PathName.Help, true);
                Directory.CreateDirectory(PathName.Help);
            }
        }

        [Fact]
        public void PrintPreviewIsBlackOnWhite_PrintGivesOneLandscapePage_PrintToFileSavesABitmap()
        {
            Run(form =>
            {
                Open(form, WriteData("print.csv", 30, "hPa", "'C"));
                PictureBox graph = C<PictureBox>(form, "pictureBox8UIGraph");
                // The captured window, which the page shows, has the graph black on white and no menu or dialog over it.
                Func<string> captured = () => Captured(Ui.Get<Bitmap>(form, "memoryImage"), graph, form);
                // The check records the main window's background colour while the preview is up.
                List<string> seen = ClosePreview(() => form.BACK_COLOR.Name + " " + captured());
                Ui.Menu(form, "印刷プレビューToolStripMenuItem");
                // The preview shows a white background and a white graph, and afterwards the
                // background goes back to black.
                Assert.Equal("White white", seen.Single());
                Assert.Equal(Color.Black, form.BACK_COLOR);
                // More than half of the graph's pixels are black again.
                Assert.True(Ui.Pixels(graph, Color.Black) > graph.Width * graph.Height / 2, "black again");

                // PDFs already present are excluded, so only the new page is looked at.
                string[] before = Pdfs();
                // With print to file off, the page goes to the printer, which writes a PDF.
                seen = AnswerPrint(false, captured);
                Ui.Menu(form, "画面印刷ToolStripMenuItem");
                Assert.Equal("white", seen.Single());
                // The new file may take a while to appear, hence the 30-second wait.
                Ui.Until(() => Pdfs().Except(before).Any(), 30000, "the printed page");
                string pdf = Pdfs().Except(before).Single();
                // The PDF may still be being written. %%EOF marks that it is complete.
                Ui.Until(() => File.ReadAllText(pdf, Encoding.ASCII).Contains("%%EOF"), 10000, "the whole PDF");
                string text = File.ReadAllText(pdf, Encoding.ASCII);
                // Exactly one page is expected.
                Assert.Contains("/Count 1", text);
                System.Text.RegularExpressions.Match box = System.Text.RegularExpressions.Regex.Match(text, @"/MediaBox \[0 0 (\d+) (\d+)\]");
                // A MediaBox wider than it is tall means landscape.
                Assert.True(int.Parse(box.Groups[1].Value) > int.Parse(box.Groups[2].Value), "landscape: " + box.Value);
                Assert.Equal(Color.Black, form.BACK_COLOR);

                AnswerPrint(true);
                Ui.AnswerFile(PathName.Copy + "window.bmp");
                Ui.Menu(form, "画面印刷ToolStripMenuItem");
                // Printing to file writes a bitmap, and its first two bytes must read BM.
                Assert.Equal("BM", Encoding.ASCII.GetString(File.ReadAllBytes(PathName.Copy + "window.bmp"), 0, 2));
                using (Bitmap bmp = new Bitmap(PathName.Copy + "window.bmp"))
                {
                    // The bitmap has the size of the window's client area.
                    Assert.Equal(form.ClientSize, bmp.Size);
                    // The saved image has the same white graph the capture check expects.
                    Assert.Equal("white", Captured(bmp, graph, form));
                }
                File.Delete(PathName.Copy + "window.bmp"); // as zoom.bmp
                Assert.Equal(Color.Black, form.BACK_COLOR);
            });
        }
    }
}
