/*
 * At construction, builds one check box for each entry in the owner's LineNameList and sizes the
 * form to fit them. Each time the form becomes visible it copies the label texts and the
 * CheckboxChecked states from the owner into the boxes, so the boxes show the owner's state at
 * that moment. OK copies the boxes back into IndicateItem of screen 1 or screen 2, chosen by
 * _my_no, and redraws that screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 拡大画面の凡例ラベルを表示するかどうかを選ぶ画面。
    /// 拡大画面のIndicate_Labelに保持され、閉じても破棄されずに次回また表示される。
    /// </summary>
    public class IndicateLabels : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private List<CheckBox> _check_boxes;

        private ExtendedScreen _owner;
        /// <summary>
        /// A value of 1 makes OK write to ExtendedScreen.Form1Instance; any other value makes it
        /// write to Form2Instance.
        /// </summary>
        private int _my_no;

        public IndicateLabels(ExtendedScreen owner, int myNo)
        {
            InitializeComponent();
            _owner = owner;
            _my_no = myNo;
            InitCheckBoxes();
        }

        /// <summary>
        /// 凡例ラベル1つにチェックボックスを1つ、縦に並べる。
        /// </summary>
        private void InitCheckBoxes()
        {
            _check_boxes = new List<CheckBox>();
            // The count is read only here, so the number of boxes stays fixed even if LineNameList
            // changes later.
            for (int i = 0; i < _owner.LineNameList.Count; i++)
            {
                CheckBox cb = new CheckBox();
                cb.AutoSize = true;
                cb.Location = new System.Drawing.Point(20, 12 + i * 24);
                cb.Name = "checkBox" + i.ToString();
                cb.TabIndex = i;
                _check_boxes.Add(cb);
                this.Controls.Add(cb);
            }
            // For example, with 3 boxes y = 12 + 3*24 + 8 = 92, so both buttons sit at y 92 and
            // the client height is 127.
            int y = 12 + _check_boxes.Count * 24 + 8;
            buttonOK.Location = new System.Drawing.Point(20, y);
            buttonCancel.Location = new System.Drawing.Point(101, y);
            this.ClientSize = new System.Drawing.Size(196, y + 35);
        }

        /// <summary>
        /// 表示のたびに、拡大画面のSetCheckBoxが用意したCheckboxChecked（= IndicateItem）とラベル名を写す。
        /// </summary>
        private void IndicateLabels_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form hides; only the change to visible copies
            // state into the boxes.
            if (!Visible) return;
            for (int i = 0; i < _check_boxes.Count; i++)
            {
                // LineNameList and CheckboxChecked are indexed by box index, so each needs at
                // least as many entries as there are boxes.
                _check_boxes[i].Text = _owner.LineNameList[i].Text;
                _check_boxes[i].Checked = _owner.CheckboxChecked[i];
            }
        }

        /// <summary>
        /// 選択を自分の番号の拡大画面のIndicateItemに入れ、描きなおす。
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ExtendedScreen ex;
            if (_my_no == 1) ex = ExtendedScreen.Form1Instance;
            else ex = ExtendedScreen.Form2Instance;

            for (int i = 0; i < _check_boxes.Count; i++)
            {
                // Writes to the screen chosen by _my_no, which may be a different object from
                // _owner; its IndicateItem needs at least as many entries as there are boxes.
                ex.IndicateItem[i] = _check_boxes[i].Checked;
            }
            ex.Refresh();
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // IndicateLabels
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IndicateLabels";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "凡例の表示";
            this.VisibleChanged += new System.EventHandler(this.IndicateLabels_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
