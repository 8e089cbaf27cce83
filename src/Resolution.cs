/*
 * Copies the width, height, refresh rate and colour depth out of a DevMode into read-only
 * properties, with width and height combined into a Size.
 */
using System.Drawing;

namespace JALVORIO.NVC_3000.MONITOR
{
    public class Resolution
    {
        public Size Size { get; private set; }
        public int Frequency { get; private set; }
        public int BitsPerPixel { get; private set; }
        public Resolution(DevMode devMode)
        {
            this.Size = new Size(devMode.dmPelsWidth, devMode.dmPelsHeight);
            this.Frequency = devMode.dmDisplayFrequency;
            this.BitsPerPixel = devMode.dmBitsPerPel;
        }
    }
}
