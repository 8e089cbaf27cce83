/*
 * Rewrites, in place, a data file whose units could not be read. The constructor shows the form
 * modally. On OK, FixFile reads the file as Shift-JIS and finds the first line whose first two
 * comma fields parse as a date-time. It drops every line before that one and puts a units line and
 * a heading line, built from the two combo boxes, in their place. Cancel leaves the file
 * untouched. The form disposes itself as soon as ShowDialog returns, so the caller gets back an
 * object that is already disposed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 単位が読めなかったデータファイルの修復画面。
    /// 選んだ単位で単位行と見出し行を書きなおし、データ行はそのまま残す。
    /// 呼び出し側（TryFixFile）はnewするだけなので、コンストラクタの中で画面を出す。
    /// </summary>
    public class FixEntity : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxP;
        private System.Windows.Forms.ComboBox comboBoxT;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// Full path of the file that FixFile reads and overwrites.
        /// </summary>
        private string _fll_path;

        public FixEntity(string fullPath)
        {
            InitializeComponent();
            _fll_path = fullPath;
            label1.Text = Path.GetFileName(fullPath) + "\r\nの圧力と温度の単位を選んでください。";

            // Blocks until the form closes, and the Dispose that follows means this instance
            // cannot be shown again.
            ShowDialog();
            Dispose();
        }

        /// <summary>
        /// 読込み（LineDivideData）と同じく、1・2列目が日時として読める行をデータ行とする。
        /// </summary>
        private static bool IsDataLine(string line)
        {
            string[] s = line.Split(',');
            DateTime dt;
            // The ja-JP culture sets the accepted date format; a line with fewer than two fields,
            // or with an unparsable date such as a heading, counts as non-data.
            return s.Length >= 2 && DateTime.TryParse(s[0] + ' ' + s[1], new CultureInfo("ja-JP"), DateTimeStyles.AssumeLocal, out dt);
        }

        /// <summary>
        /// 最初のデータ行より前の行を、WriteHedderと同じ形の単位行と見出し行に置き換える。
        /// 単位行は1行目に来るので、GetPEntityAtFileOpen/GetTEntityAtFileOpenで読める。
        /// </summary>
        private void FixFile()
        {
            Encoding ec = Encoding.GetEncoding("shift_jis");
            string[] lines = File.ReadAllLines(_fll_path, ec);

            // 圧力の選択番号+1がP_Entityの値
            string p_unit = Enum.GetName(typeof(UIGraph.P_Entity), comboBoxP.SelectedIndex + 1);
            // Temperature index 0 gives the first unit string; any other index gives K.
            string t_unit = comboBoxT.SelectedIndex == 0 ? "'C" : "K";

            int first = Array.FindIndex(lines, IsDataLine);
            // When no line is a data line, first becomes 0, so every original line is kept under
            // the two new header lines instead of being replaced.
            if (first < 0) first = 0;

            List<string> fixed_lines = new List<string>();
            fixed_lines.Add(",Units, Pressure:," + p_unit + ",     Temp:," + t_unit + ", Rotation:,rpm");
            fixed_lines.Add("MeasurDate,MeasurTime,Elapsed,Pressure[" + p_unit + "],VaperT[" + t_unit + "],BathT[" + t_unit + "],CirculateT[" + t_unit + "],Rotation[rpm],MarkPress[" + p_unit + "],Condition,Alarm");
            for (int i = first; i < lines.Length; i++)
            {
                fixed_lines.Add(lines[i]);
            }
            // Overwrites the file with the same Shift-JIS encoding; there is no try block, so a
            // read or write failure propagates out of the OK handler.
            File.WriteAllLines(_fll_path, fixed_lines, ec);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            FixFile();
            // Nothing here reloads the file; the user has to open it again.
            MessageBox.Show("ファイルを修復しました。\r\nもう一度ファイルを開いてください。", "Information",
                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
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
            this.comboBoxP = new System.Windows.Forms.ComboBox();
            this.comboBoxT = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(260, 36);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 57);
            this.label2.Name = "label2";
            this.label2.Text = "圧力";
            // 
            // comboBoxP
            // 
            this.comboBoxP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxP.Items.AddRange(new object[] { "hPa", "kPa", "mBar", "mmHg", "Torr" });
            this.comboBoxP.Location = new System.Drawing.Point(70, 53);
            this.comboBoxP.Name = "comboBoxP";
            this.comboBoxP.Size = new System.Drawing.Size(100, 20);
            this.comboBoxP.SelectedIndex = 0;
            this.comboBoxP.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 87);
            this.label3.Name = "label3";
            this.label3.Text = "温度";
            // 
            // comboBoxT
            // 
            this.comboBoxT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxT.Items.AddRange(new object[] { "℃", "K" });
            this.comboBoxT.Location = new System.Drawing.Point(70, 83);
            this.comboBoxT.Name = "comboBoxT";
            this.comboBoxT.Size = new System.Drawing.Size(100, 20);
            this.comboBoxT.SelectedIndex = 0;
            this.comboBoxT.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(116, 120);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "修復";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(197, 120);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FixEntity
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxP);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxT);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FixEntity";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ファイルの修復";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
