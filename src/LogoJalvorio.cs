/*
 * A PictureBox that paints a logo as six filled polygons in one brush color: letter outlines for
 * E, Y, E and L, and an A drawn from two pieces. Each Paint event recomputes every vertex from the
 * current Width and Height, so the drawing follows the control's size. The width is split into
 * five slots, and each letter is shifted right by a multiple of Width / 5. The constructor creates
 * the brush, which the control owns until Dispose.
 */
namespace JALVORIO.NVC_3000.MONITOR
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using JALVORIO.NVC_3000.MONITOR.Properties;
    public class LogoJalvorio : PictureBox
    {
        /// <summary>
        /// Created once in the constructor, shared by all six FillPolygon calls and disposed with
        /// the control.
        /// </summary>
        System.Drawing.SolidBrush brush;
        /// <summary>
        /// Each array length is the vertex count of one closed outline, and FillPolygon joins the
        /// last point back to the first.
        /// </summary>
        PointF[] logoE1 = new PointF[12];
        PointF[] logoY = new PointF[9];
        PointF[] logoE2 = new PointF[12];
        PointF[] logoL = new PointF[6];
        PointF[] logoA1 = new PointF[8];
        PointF[] logoA2 = new PointF[4];
        /// <summary>
        /// The back color comes from a KnownColor, while the logo color is any Color, so the two
        /// are set in different ways.
        /// </summary>
        public LogoJalvorio(Size size, KnownColor backcolor, Color logocolor)
        {
            this.Size = size;
            this.BackColor = Color.FromKnownColor(backcolor);
            brush = new SolidBrush(logocolor);
            this.Paint += new PaintEventHandler(this.LogoJalvorio_Paint);
        }
        /// <summary>
        /// Every array is rebuilt on each paint, so a resize followed by a repaint draws at the new
        /// size.
        /// </summary>
        void LogoJalvorio_Paint(object sender, PaintEventArgs e)
        {
            #region EがEにみえるように座標決定            
            logoE1[0] = new PointF(0, 0);
            // Width and Height are ints, so divisions such as Width / 15 truncate. With Width 100
            // this gives 6, not 6.67. Only divisors written as 2.5, 1.2 or 1.5 give a double,
            // which is then converted to float.
            logoE1[1] = new PointF(this.Width / 5, 0);
            logoE1[2] = new PointF(this.Width / 5, this.Height / 10);
            logoE1[3] = new PointF(this.Width / 15, this.Height / 10);
            logoE1[4] = new PointF(this.Width / 15, Convert.ToSingle(this.Height / 2.5));
            logoE1[5] = new PointF(this.Width / 5, Convert.ToSingle(this.Height / 2.5));
            logoE1[6] = new PointF(this.Width / 5, this.Height / 2);
            logoE1[7] = new PointF(this.Width / 15, this.Height / 2);
            logoE1[8] = new PointF(this.Width / 15, Convert.ToSingle(this.Height / 1.2));
            logoE1[9] = new PointF(this.Width / 5, Convert.ToSingle(this.Height / 1.2));
            logoE1[10] = new PointF(this.Width / 5, this.Height);
            logoE1[11] = new PointF(0,this.Height);
           
            #endregion
            #region 縦棒
            // Two arms run down from the top edge to a notch at Height / 2.5, and a stem from
            // Width / 13 to Width / 7 reaches the bottom.
            logoY[0] = new PointF(0, 0);
           logoY[1] = new PointF(this.Width / 14, 0);
           logoY[2] = new PointF(this.Width / 8, Convert.ToSingle(this.Height / 2.5));
           logoY[3] = new PointF(Convert.ToSingle(this.Width / 5.7), 0);
           logoY[4] = new PointF(this.Width / 5, 0);
           logoY[5] = new PointF(this.Width / 7, Convert.ToSingle(this.Height / 2.1));
           logoY[6] = new PointF(this.Width / 7, this.Height);
           logoY[7] = new PointF(this.Width / 13, this.Height);
           logoY[8] = new PointF(this.Width / 13, Convert.ToSingle(this.Height / 1.8));
            #endregion

            #region Yのズレために値変更
           // Shifting with += is safe on repeated paints because every logoY point was just
           // replaced with a fresh value above.
           for (int i = 0; i < logoY.Length; i++)
           {logoY[i].X += this.Width / 5;}
           // logoE2 is copied from logoE1, so this loop must run after logoE1 is filled. (Width *
           // 2) / 5 is integer math, so Width 100 gives an offset of 40.
           for (int i = 0; i < logoE1.Length; i++)
           {
               logoE2[i].X = logoE1[i].X + this.Width * 2 / 5;
               logoE2[i].Y = logoE1[i].Y;
           }
            #endregion
            #region Lにみえるように座標決定
            // The left edge starts at Width / 100 rather than 0, which is 1 pixel at Width 100.
            logoL[0] = new PointF(this.Width / 100,0);
           logoL[1] = new PointF(this.Width / 15, 0);
           logoL[2] = new PointF(this.Width / 15, Convert.ToSingle(this.Height / 1.2));
           logoL[3] = new PointF(this.Width / 5, Convert.ToSingle(this.Height / 1.2));
           logoL[4] = new PointF(this.Width / 5, this.Height);
           logoL[5] = new PointF(this.Width / 100, this.Height);
            #endregion

            #region L移動
           for (int i = 0; i < logoL.Length; i++)
           {
               // At Width 100 the L moves into the fourth slot and spans x 61 to 80.
               logoL[i].X += this.Width * 3 / 5;
           }
            #endregion

            #region Aを二つにわけ、四角二つ
            // The right vertical bar of the A runs from Width / 7 to Width / 5. At Width 100,
            // after the shift below, it covers x 94 to 100.
            logoA2[0] = new PointF(this.Width / 7, 0);
           logoA2[1] = new PointF(this.Width / 5, 0);
           logoA2[2] = new PointF(this.Width / 5, this.Height);
           logoA2[3] = new PointF(this.Width / 7, this.Height);
            
           for (int i = 0; i < logoA2.Length; i++)
           {
               logoA2[i].X += this.Width * 4 / 5;
           };
            #endregion
            #region Aにみえるように座標決定
            // The slanted left part of the A starts at the bar's left edge, Width / 7, and reaches
            // x 0 at the bottom, so the two pieces join into one letter.
            logoA1[0] = new PointF(this.Width / 7,0);
            logoA1[1] = new PointF(this.Width / 7, this.Height / 5);
            logoA1[2] = new PointF(this.Width / 16, Convert.ToSingle(this.Height / 1.5));
            logoA1[3] = new PointF(this.Width / 7, Convert.ToSingle(this.Height / 1.5));
            logoA1[4] = new PointF(this.Width / 7, Convert.ToSingle(this.Height / 1.3));
            logoA1[5] = new PointF(this.Width / 22, Convert.ToSingle(this.Height / 1.3));
            logoA1[6] = new PointF(0, this.Height);
            logoA1[7] = new PointF(0, Convert.ToSingle(this.Height/1.2));
            #endregion
            #region A移動
            for (int i = 0; i < logoA1.Length; i++)
            {
                logoA1[i].X += this.Width * 4 / 5;
            };
            #endregion

            // All six shapes use the same brush, so the order they are drawn in changes nothing
            // visible.
            e.Graphics.FillPolygon(brush, logoE1);
            e.Graphics.FillPolygon(brush, logoY);
            e.Graphics.FillPolygon(brush, logoE2);
            e.Graphics.FillPolygon(brush, logoL);
            e.Graphics.FillPolygon(brush, logoA1);
            e.Graphics.FillPolygon(brush, logoA2);

        }

        // The brush is released with the control.
        protected override void Dispose(bool disposing)
        {
            // The brush is released only on the explicit disposal path, not when a finalizer calls
            // with disposing false.
            if (disposing) brush.Dispose();
            base.Dispose(disposing);
        }
     
    }
}
