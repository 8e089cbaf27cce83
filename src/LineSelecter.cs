/*
 * Edits one pen of the active tab in UIGraph. On Load, the colour button and the width and
 * dash-style lists take their starting values from MyPen; each list falls back to its first item
 * when the pen's value is not in it, and a sample line is drawn. Changing the colour or either
 * list builds a new pen through MakePen and redraws the sample. OK builds the final pen, stores it
 * in PenSetsL[SelectNo] of the active tab while holding LockClass._lock_TabSets, then redraws the
 * pen samples and the graph. Cancel changes nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 線の色・太さ・線種を選ぶ画面。UIGraphの線見本PictureBoxのクリックで開かれる。
    /// </summary>
    public class LineSelecter : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.ComboBox comboBoxWidth;
        private System.Windows.Forms.ComboBox comboBoxDash;
        private System.Windows.Forms.PictureBox pictureBoxSample;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColorDialog colorDialog1;

        // 選択中の色
        private Color _color;

        /// <summary>
        /// SelectNoとMyPenは呼び出し側がShowの前にセットする。
        /// </summary>
        public LineSelecter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PenSetsLの番号。0 圧力、1 ベーパー温度、2 バス温度、3 冷却水温度、4 回転数、5 マーク圧力、6 マーク温度。
        /// </summary>
        public int SelectNo { get; set; }

        /// <summary>
        /// 選択前の線。OKでは新しいPenに置き換わる。
        /// </summary>
        public Pen MyPen { get; set; }

        private void LineSelecter_Load(object sender, EventArgs e)
        {
            // 今の線を初期値にする
            _color = MyPen.Color;
            buttonColor.BackColor = _color;
            // The width is truncated to an int before the lookup, so 2.5 becomes "2"; a width
            // outside 1 to 5 matches no item, which leaves SelectedIndex at -1 so the next line
            // picks "1".
            comboBoxWidth.SelectedItem = ((int)MyPen.Width).ToString();
            if (comboBoxWidth.SelectedIndex < 0) comboBoxWidth.SelectedIndex = 0;
            // The dash list text matches DashStyle names, so Solid through DashDotDot are found
            // directly; any other style, such as Custom, falls back to Solid.
            comboBoxDash.SelectedItem = MyPen.DashStyle.ToString();
            if (comboBoxDash.SelectedIndex < 0) comboBoxDash.SelectedIndex = 0;
            DrawSample();
        }

        private Pen MakePen()
        {
            // The width comes from parsing the selected string, for example "3" gives 3f, and the
            // dash style from parsing the list text as a DashStyle name.
            Pen pen = new Pen(_color, float.Parse((string)comboBoxWidth.SelectedItem));
            pen.DashStyle = (DashStyle)Enum.Parse(typeof(DashStyle), (string)comboBoxDash.SelectedItem);
            return pen;
        }

        //見本の線を描く
        private void DrawSample()
        {
            // A new bitmap the size of the picture box is made on each redraw, and the line is
            // drawn across its vertical middle, y 10 for the 20 px high box.
            Bitmap bmp = new Bitmap(pictureBoxSample.Width, pictureBoxSample.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Pen pen = MakePen())
            {
                g.Clear(Color.Black);
                g.DrawLine(pen, 0, bmp.Height / 2, bmp.Width, bmp.Height / 2);
            }
            // The old image is disposed before it is replaced, so each redraw releases the bitmap
            // it replaces.
            if (pictureBoxSample.Image != null) pictureBoxSample.Image.Dispose();
            pictureBoxSample.Image = bmp;
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = _color;
            // If the colour dialog is cancelled, _color and the sample stay as they were.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                _color = colorDialog1.Color;
                buttonColor.BackColor = _color;
                DrawSample();
            }
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During Load, setting the width list fires this handler before the dash list has a
            // selection; drawing waits until both lists have one, because MakePen casts both
            // SelectedItem values.
            if (comboBoxWidth.SelectedIndex >= 0 && comboBoxDash.SelectedIndex >= 0)
                DrawSample();
        }

        /// <summary>
        /// 選んだ線をアクティブなタブのPenSetsLに入れ、線見本とグラフを描きなおす。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            UIGraph ui = UIGraph.Instance;
            MyPen = MakePen();
            // ActiveTabIndex is read and the pen is stored under the same lock, so the pen goes to
            // whichever tab is active at the moment of the write.
            lock (LockClass._lock_TabSets)
            {
                ui.TabSets[ui.ActiveTabIndex].PenSetsL[SelectNo] = MyPen;
            }
            // 線見本の描きなおし（中でロックを取る）
            ui.WriteLinePenPictureBox();
            // グラフの再描画
            ui.Refresh();
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Release resoureces.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Method in design window.
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonColor = new System.Windows.Forms.Button();
            this.comboBoxWidth = new System.Windows.Forms.ComboBox();
            this.comboBoxDash = new System.Windows.Forms.ComboBox();
            this.pictureBoxSample = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSample)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Text = "色";
            // 
            // buttonColor
            // 
            this.buttonColor.Location = new System.Drawing.Point(70, 12);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(120, 23);
            this.buttonColor.TabIndex = 0;
            this.buttonColor.UseVisualStyleBackColor = false;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 47);
            this.label2.Name = "label2";
            this.label2.Text = "太さ";
            // 
            // comboBoxWidth
            // 
            this.comboBoxWidth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidth.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            this.comboBoxWidth.Location = new System.Drawing.Point(70, 43);
            this.comboBoxWidth.Name = "comboBoxWidth";
            this.comboBoxWidth.Size = new System.Drawing.Size(120, 20);
            this.comboBoxWidth.TabIndex = 1;
            this.comboBoxWidth.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Name = "label3";
            this.label3.Text = "線種";
            // 
            // comboBoxDash
            // 
            this.comboBoxDash.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDash.Items.AddRange(new object[] { "Solid", "Dash", "Dot", "DashDot", "DashDotDot" });
            this.comboBoxDash.Location = new System.Drawing.Point(70, 73);
            this.comboBoxDash.Name = "comboBoxDash";
            this.comboBoxDash.Size = new System.Drawing.Size(120, 20);
            this.comboBoxDash.TabIndex = 2;
            this.comboBoxDash.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // pictureBoxSample
            // 
            this.pictureBoxSample.Location = new System.Drawing.Point(14, 105);
            this.pictureBoxSample.Name = "pictureBoxSample";
            this.pictureBoxSample.Size = new System.Drawing.Size(176, 20);
            this.pictureBoxSample.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(34, 137);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(115, 137);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // LineSelecter
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(204, 172);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxWidth);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxDash);
            this.Controls.Add(this.pictureBoxSample);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LineSelecter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "線の設定";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.LineSelecter_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSample)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
