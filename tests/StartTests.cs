using System.IO;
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
                Assert.True(Ui.Get<System.Timers.Timer>(form, "_1STimer").Enabled);
                Assert.False(File.Exists(stale));
                Assert.False(Ui.Get<Control>(form, "textBoxMarkTemp1").Visible);
                Assert.False(Ui.Get<Control>(form, "checkBoxPress1").Enabled);
            }
            finally { Ui.Close(form); }
        }
    }
}
