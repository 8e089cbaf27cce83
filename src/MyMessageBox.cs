using System;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// Modeless notice kept per tab (Tabset.ConnectL, ConectSlaveL, DisconnectL). It shows
    /// "serial + message" and one button that only hides it, so the same box is shown again by
    /// setting Visible.
    /// </summary>
    public class MyMessageBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        /// <summary>
        /// 接続されたことを知らせる
        /// </summary>
        public MyMessageBox(string serial_no)
            : this(serial_no, "が接続されました。", "", "", "OK", false, true)
        {
        }

        /// <summary>
        /// message2 and message3 are further lines under the first one; an empty string adds no
        /// line. control_box_f false leaves out the close box of the title bar, so the box is
        /// dismissed only by its button, which hides it. top_most_f keeps the box above the main
        /// window.
        /// </summary>
        public MyMessageBox(string serial_no, string message, string message2, string message3, string button_text, bool control_box_f, bool top_most_f)
        {
            InitializeComponent();
            string text = serial_no + message;
            if (message2 != "") text += "\r\n" + message2;
            if (message3 != "") text += "\r\n" + message3;
            this.label1.Text = text;
            this.button1.Text = button_text;
            this.ControlBox = control_box_f;
            this.TopMost = top_most_f;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // 閉じずに隠す。呼び出し側がVisibleで再表示する
            this.Visible = false;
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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(336, 60);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(142, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // MyMessageBox
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 117);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(300, 300);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyMessageBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Infomation";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
