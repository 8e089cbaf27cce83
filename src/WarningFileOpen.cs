/*
 * Each box knows one file path and its own slot in the shared list of warnings. Both buttons go
 * through SetAnser, which writes into that slot under _lock_warnning_box. When the slot no longer
 * exists, it hides the box instead. A close by the user is cancelled and turned into hiding, so
 * the same instance can be shown again.
 */
using System;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// Modeless warning that a data file is open in another program, so its rows are held back.
    /// A button stores the answer in UIGraph._file_opened_warnning_box[list index]; CareMessBoxAnser
    /// reads it, hides this box and, for "stop", ends the saving.
    /// </summary>
    public class WarningFileOpen : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button1Continue;
        private System.Windows.Forms.Button button2Stop;
        /// <summary>
        /// The slot in _file_opened_warnning_box, fixed when the box is made.
        /// </summary>
        private int _list_index;

        public WarningFileOpen(string full_path, int list_index)
        {
            InitializeComponent();
            this._list_index = list_index;
            this.textBox1.Text = full_path;
        }

        private void button1Continue_Click(object sender, EventArgs e)
        {
            SetAnser(true);
        }

        private void button2Stop_Click(object sender, EventArgs e)
        {
            SetAnser(false);
        }

        /// <summary>
        /// true : 保存を続ける（ファイルが閉じられたら書き込む）
        /// false: 保存を中止する
        /// </summary>
        private void SetAnser(bool anser)
        {
            lock (LockClass._lock_warnning_box)
            {
                // リストが消去されていたら答える相手がいないので隠すだけ
                if (_list_index < UIGraph.Instance._file_opened_warnning_box.Count)
                {
                    UIGraph.Instance._file_opened_warnning_box[_list_index].ButtonAnserF = anser;
                    // PushButtonF is set after the answer, both inside the lock, so a reader
                    // holding the lock sees both together.
                    UIGraph.Instance._file_opened_warnning_box[_list_index].PushButtonF = true;
                }
                else
                {
                    this.Visible = false;
                }
            }
        }

        /// <summary>
        /// 閉じても破棄せずに隠す。警告は後でもう一度表示される
        /// </summary>
        private void WarningFileOpen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Other close reasons, such as application exit, still close and dispose the box.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Visible = false;
            }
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.button1Continue = new System.Windows.Forms.Button();
            this.button2Stop = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(376, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "次のファイルがほかのプログラムで開かれています。";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(14, 38);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(456, 19);
            this.textBox1.TabIndex = 2;
            this.textBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label2.Location = new System.Drawing.Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(458, 40);
            this.label2.TabIndex = 4;
            this.label2.Text = "データは書き込まれずに保持されています。\r\nファイルを閉じると書き込みを再開します。";
            // 
            // button1Continue
            // 
            this.button1Continue.Location = new System.Drawing.Point(126, 116);
            this.button1Continue.Name = "button1Continue";
            this.button1Continue.Size = new System.Drawing.Size(110, 23);
            this.button1Continue.TabIndex = 0;
            this.button1Continue.Text = "保存を続ける";
            this.button1Continue.UseVisualStyleBackColor = true;
            this.button1Continue.Click += new System.EventHandler(this.button1Continue_Click);
            // 
            // button2Stop
            // 
            this.button2Stop.Location = new System.Drawing.Point(248, 116);
            this.button2Stop.Name = "button2Stop";
            this.button2Stop.Size = new System.Drawing.Size(110, 23);
            this.button2Stop.TabIndex = 1;
            this.button2Stop.Text = "保存を中止する";
            this.button2Stop.UseVisualStyleBackColor = true;
            this.button2Stop.Click += new System.EventHandler(this.button2Stop_Click);
            // 
            // WarningFileOpen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 151);
            this.Controls.Add(this.button2Stop);
            this.Controls.Add(this.button1Continue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WarningFileOpen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Warning";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WarningFileOpen_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
