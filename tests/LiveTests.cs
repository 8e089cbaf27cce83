using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALVORIO.NVC_3000.MONITOR;
using Xunit;

namespace Tests
{
    public class LiveTests
    {
        [Fact]
        public void ControllerFoundAtStartGetsItsTabAndTrendIsDrawn()
        {
            using (Controller nvc = new Controller("COM5", "ABC123456"))
            {
                // A working file left by a run that did not close normally.
                Directory.CreateDirectory(PathName.HistoricalData);
                File.WriteAllText(PathName.TempFile.Replace("Tempo", "TempoABC123456"), new string('0', 2000));
                UIGraph form = Ui.Start();
                try
                {
                    TabControl tabs = Ui.Get<TabControl>(form, "tabControl1");
                    Assert.Equal("ABC123456", tabs.TabPages[0].Text);
                    Assert.Equal("ABC123456", Ui.Get<TextBox>(form, "textBoxSerial1").Text);
                    // Starting the measurement with no samples yet leaves no auto-scale run marked as under way (later busy-waits on it).
                    Assert.False(Ui.Get<bool>(form, "_under_Autoscale_button"), "auto-scale run marked as under way");
                    Ui.Until(() => form.DisplayData.Count >= 3, 15000, "three samples on the graph");
                    Assert.Equal("1013", Ui.Get<TextBox>(form, "textBoxPressure1").Text);
                    Ui.Until(() => Ui.Pixels(Ui.Get<PictureBox>(form, "pictureBox8UIGraph"), System.Drawing.Color.Pink) > 10, 10000, "the pressure line drawn");
                }
                finally { Ui.Close(form); }
            }
        }
    }
}
