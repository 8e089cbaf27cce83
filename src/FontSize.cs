/*
 * Lets the user pick one of three text sizes for an ExtendedScreen. The constructor preselects a
 * radio button by comparing the owner's AXIS_W with the axis widths in SIZE_SETS, so AXIS_W alone
 * tells which size is current. On OK the chosen entry is looked up, its font, axis width and
 * margin are written into the owner, and the owner is redrawn before the form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 拡大画面の文字サイズを小・中・大から選ぶ画面。
    /// 選んだ大きさのChangeSizeSetで、拡大画面のフォント・軸幅・余白を変える。
    /// </summary>
    public class FontSize : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonSmall;
        private System.Windows.Forms.RadioButton radioButtonMideam;
        private System.Windows.Forms.RadioButton radioButtonLarge;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// The screen that the OK handler writes to, set once in the constructor.
        /// </summary>
        private ExtendedScreen _owner;

        // enumFontSizeごとの設定値。小は拡大画面の初期値（AXIS_W 40、_margin 20）と同じ。
        private static readonly Dictionary<enumFontSize, ChangeSizeSet> SIZE_SETS = new Dictionary<enumFontSize, ChangeSizeSet>
        {
            { enumFontSize.Small,  new ChangeSizeSet { CharaFontSize = 9f,  AxsisWidth = 40, Margin = 20 } },
            { enumFontSize.Mideam, new ChangeSizeSet { CharaFontSize = 12f, AxsisWidth = 50, Margin = 25 } },
            { enumFontSize.Large,  new ChangeSizeSet { CharaFontSize = 15f, AxsisWidth = 60, Margin = 30 } },
        };

        /// <summary>
        /// For the preselection, an AXIS_W of 60 checks Large, 50 checks Mideam, and any other
        /// value, such as 40 or a width set elsewhere, checks Small.
        /// </summary>
        public FontSize(ExtendedScreen owner)
        {
            InitializeComponent();
            _owner = owner;

            // 今の軸幅に合うものを選んでおく
            if (owner.AXIS_W == SIZE_SETS[enumFontSize.Large].AxsisWidth) radioButtonLarge.Checked = true;
            else if (owner.AXIS_W == SIZE_SETS[enumFontSize.Mideam].AxsisWidth) radioButtonMideam.Checked = true;
            else radioButtonSmall.Checked = true;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            enumFontSize size;
            // Falls back to Small when neither Large nor Mideam is checked, the same as the
            // constructor.
            if (radioButtonLarge.Checked) size = enumFontSize.Large;
            else if (radioButtonMideam.Checked) size = enumFontSize.Mideam;
            else size = enumFontSize.Small;

            ChangeSizeSet set = SIZE_SETS[size];
            // A new Arial font is created at the chosen point size, for example 12 for Mideam.
            _owner.GraphFont = new Font("Arial", set.CharaFontSize);
            _owner.AXIS_W = set.AxsisWidth;
            _owner._margin = set.Margin;
            // Refresh redraws the owner at once, so the new font, AXIS_W and _margin take effect
            // before this form closes.
            _owner.Refresh();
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
            this.radioButtonSmall = new System.Windows.Forms.RadioButton();
            this.radioButtonMideam = new System.Windows.Forms.RadioButton();
            this.radioButtonLarge = new System.Windows.Forms.RadioButton();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioButtonSmall
            // 
            this.radioButtonSmall.AutoSize = true;
            this.radioButtonSmall.Location = new System.Drawing.Point(20, 12);
            this.radioButtonSmall.Name = "radioButtonSmall";
            this.radioButtonSmall.TabIndex = 0;
            this.radioButtonSmall.Text = "小";
            // 
            // radioButtonMideam
            // 
            this.radioButtonMideam.AutoSize = true;
            this.radioButtonMideam.Location = new System.Drawing.Point(20, 36);
            this.radioButtonMideam.Name = "radioButtonMideam";
            this.radioButtonMideam.TabIndex = 1;
            this.radioButtonMideam.Text = "中";
            // 
            // radioButtonLarge
            // 
            this.radioButtonLarge.AutoSize = true;
            this.radioButtonLarge.Location = new System.Drawing.Point(20, 60);
            this.radioButtonLarge.Name = "radioButtonLarge";
            this.radioButtonLarge.TabIndex = 2;
            this.radioButtonLarge.Text = "大";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(20, 92);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(101, 92);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FontSize
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(196, 127);
            this.Controls.Add(this.radioButtonSmall);
            this.Controls.Add(this.radioButtonMideam);
            this.Controls.Add(this.radioButtonLarge);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FontSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "文字サイズ変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
