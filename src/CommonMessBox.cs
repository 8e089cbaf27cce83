/*
 * Shows a notice built from a serial number. However the form closes, it resets
 * UIGraph.Instance._chenging_entity_index to -1 and clears UIGraph.Instance.ComMessBox, doing both
 * under LockClass._lock_TabSets.
 */
using System;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// Modeless notice that the controller's pressure or temperature unit changed and the display
    /// follows it. While it is open (UIGraph.ComMessBox not null) CareComboBoxAtChangeEntity takes
    /// the new units from the tab in _chenging_entity_index.
    /// </summary>
    public class CommonMessBox : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;

        public CommonMessBox(string serial_no)
        {
            InitializeComponent();
            // The serial number goes in front of the fixed message text, and the label centres the
            // two lines in its 396x60 box.
            this.label1.Text = serial_no + "の圧力または温度の単位が変更されました。\r\n表示の単位を変更します。";
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The OK button, Enter through AcceptButton and the title-bar close all end in the
            // FormClosed handler below.
            this.Close();
        }

        /// <summary>
        /// 単位変更の処理を元に戻し、次の単位変更を受け付ける
        /// </summary>
        private void CommonMessBox_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Both fields change inside one lock, so code that takes the same lock sees them
            // change together.
            lock (LockClass._lock_TabSets)
            {
                UIGraph.Instance._chenging_entity_index = -1;
                UIGraph.Instance.ComMessBox = null;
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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(396, 60);
            this.label1.TabIndex = 1;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(172, 82);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // CommonMessBox
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 117);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CommonMessBox";
            this.Text = "Information";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CommonMessBox_FormClosed);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
