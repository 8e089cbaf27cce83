/*
 * A single shared dialog reads and writes the save interval of whichever tab is active when it
 * opens or its OK is pressed. The Instance property hands out the one live form and builds a new
 * one after the old one is disposed. On Load it selects the tab's current value under the TabSets
 * lock. OK writes the chosen value back under the same lock and closes, and Cancel only closes.
 */
using System;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// Sets the save interval (Save_IntervalL, seconds) of the active tab. A row is saved when the
    /// second count since the start, 0 to 59, is a multiple of the interval, so only divisors of
    /// 60 are offered.
    /// </summary>
    public class SaveFreq : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The one shared form; Instance replaces it once IsDisposed is true, since a disposed form
        /// cannot be shown again.
        /// </summary>
        private static SaveFreq _instance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1OK;
        private System.Windows.Forms.Button button2Cancel;

        /// <summary>
        /// 無いか破棄されていたら新しく作る
        /// </summary>
        public static SaveFreq Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                    _instance = new SaveFreq();
                return _instance;
            }
        }

        private SaveFreq()
        {
            InitializeComponent();
            // 表示する時に今の設定を選んでおく (タブ切替時に破棄されるだけのインスタンスはタブを読まない)
            Load += (s, e) =>
            {
                lock (LockClass._lock_TabSets)
                {
                    // The items are boxed ints, and the match uses object equality with them, so
                    // the current value is selected only when it equals one of the listed numbers.
                    comboBox1.SelectedItem = UIGraph.Instance.TabSets[UIGraph.Instance.ActiveTabIndex].Save_IntervalL;
                }
            };
        }

        private void button1OK_Click(object sender, EventArgs e)
        {
            // With nothing selected, OK only closes and the tab keeps its old interval.
            if (comboBox1.SelectedItem != null)
            {
                lock (LockClass._lock_TabSets)
                {
                    // The cast holds because every item added in InitializeComponent is an int.
                    UIGraph.Instance.TabSets[UIGraph.Instance.ActiveTabIndex].Save_IntervalL = (int)comboBox1.SelectedItem;
                }
            }
            this.Close();
        }

        private void button2Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1OK = new System.Windows.Forms.Button();
            this.button2Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "保存間隔";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Items.AddRange(new object[] { 1, 2, 3, 4, 5, 6, 10, 12, 15, 20, 30, 60 });
            this.comboBox1.Location = new System.Drawing.Point(80, 15);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(60, 20);
            this.comboBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(146, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "秒";
            // 
            // button1OK
            // 
            this.button1OK.Location = new System.Drawing.Point(14, 52);
            this.button1OK.Name = "button1OK";
            this.button1OK.Size = new System.Drawing.Size(75, 23);
            this.button1OK.TabIndex = 1;
            this.button1OK.Text = "OK";
            this.button1OK.UseVisualStyleBackColor = true;
            this.button1OK.Click += new System.EventHandler(this.button1OK_Click);
            // 
            // button2Cancel
            // 
            this.button2Cancel.Location = new System.Drawing.Point(101, 52);
            this.button2Cancel.Name = "button2Cancel";
            this.button2Cancel.Size = new System.Drawing.Size(75, 23);
            this.button2Cancel.TabIndex = 2;
            this.button2Cancel.Text = "キャンセル";
            this.button2Cancel.UseVisualStyleBackColor = true;
            this.button2Cancel.Click += new System.EventHandler(this.button2Cancel_Click);
            // 
            // SaveFreq
            // 
            this.AcceptButton = this.button1OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2Cancel;
            this.ClientSize = new System.Drawing.Size(190, 87);
            this.Controls.Add(this.button2Cancel);
            this.Controls.Add(this.button1OK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SaveFreq";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保存間隔";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
