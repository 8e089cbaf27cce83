/*
 * Starts the main window in-process and checks its start-up state. Runs two copies of Program.exe
 * under mono and checks that the second ends while the first keeps running. Calls the program's
 * private error handler and checks what it shows and logs. The single-copy test drives real
 * windows through xdotool, and the other two tests use Ui's reflection and message-pump helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsWithEmptyGraphAndItsFolders()
        {
            Directory.CreateDirectory(PathName.HistoricalData);
            // A Tempo*.csv file left in the historical-data folder stands for a file from an
            // earlier run, and start-up is expected to delete it.
            string stale = PathName.HistoricalData + "TempoOLD123456.csv";
            File.WriteAllText(stale, "left from an earlier run");
            UIGraph form = Ui.Start();
            try
            {
                TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal("Serial No", tabs.TabPages[0].Text);
                Assert.NotNull(Ui.Get<PictureBox>(form, "pictureBox8UIGraph").Image);
                Assert.Contains("Ver." + form._soft_ver, form.Text);
                foreach (string folder in new[] { PathName.UserData, PathName.HistoricalData, PathName.PenSetting, PathName.AlarmLogPath })
                    Assert.True(Directory.Exists(folder), folder);
                Assert.True(File.Exists(Path.Combine(PathName.InitSettingPath, "init_setting.csv")));
                // The one-second timer must already be running straight after Show, before any
                // controller is found.
                Assert.True(Ui.Get<System.Timers.Timer>(form, "_1STimer").Enabled);
                Assert.False(File.Exists(stale));
                Assert.False(Ui.Get<Control>(form, "textBoxMarkTemp1").Visible);
                Assert.False(Ui.Get<Control>(form, "checkBoxPress1").Enabled);
            }
            finally { Ui.Close(form); }
        }

        [Fact]
        public void ASecondCopyTellsItCannotStartAndEnds()
        {
            // second stays null until it is started, so the finally block kills it only if it
            // exists and is still running.
            Process first = Process.Start("mono", "Program.exe"), second = null;
            try
            {
                Ui.Until(() => Xdotool("search --onlyvisible --name NVC3000Monitor").Length > 0, 20000, "the first copy's window");
                second = Process.Start("mono", "Program.exe");
                // Its box (多重起動はできません。) is the top window without a title, after the root; Return presses its OK.
                string[] untitled = null;
                // --maxdepth 1 keeps the search to top-level windows; more than one hit means the
                // box is there besides the root, and untitled keeps that list for the next step.
                Ui.Until(() => (untitled = Xdotool("search --onlyvisible --maxdepth 1 --name ^$")).Length > 1, 20000, "the box");
                Xdotool("mousemove --window " + untitled[1] + " 1 1 key Return");
                Assert.True(second.WaitForExit(5000));
                Assert.False(first.HasExited);
            }
            finally { first.Kill(); if (second != null && !second.HasExited) second.Kill(); }
        }

        /// <summary>
        /// Returns xdotool's output as non-empty lines, so a search gives one window id per element
        /// and an empty array when nothing matches.
        /// </summary>
        static string[] Xdotool(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true }))
                return p.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void AnExceptionIsShownAndLoggedInExceptionLogByTheDate()
        {
            // Answer is armed before the call because ShowErrorMessage blocks in its modal box
            // until the timer clicks OK; said then holds the box's texts with its title last.
            List<string> said = Ui.Answer("OK");
            Ui.Call(typeof(UIGraph).Assembly.GetType("JALVORIO.NVC_3000.MONITOR.Program"), "ShowErrorMessage", new Exception("abc"), "");
            Assert.Equal("OK\n警告", said.Single());
            Assert.Contains("abc", File.ReadAllText(Directory.GetFiles(PathName.ExceptionLog).Single()));
        }
    }
}
