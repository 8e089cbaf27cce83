/*
 * Handles the graph window's axis selection, the layout work done on resize, the pressure and
 * temperature unit changes, and saving the history file. Clicking a Y-axis box highlights it and
 * enables the span box and the high/low boxes that belong to it; clicking it again, resizing the
 * form or clicking a unit combo box calls ReleaseAxPictureBox to clear the selection. A resize
 * runs through UIGraph_SizeChanged into ReWriteP8Box, which rebuilds the graph bitmap from the
 * saved PictureBox8Size, and then RenewAxis redraws each axis image and moves the tick labels. A
 * unit change converts the current axis range and updates the unit labels, then writes the per-tab
 * settings under LockClass locks and redraws the affected axis. Saving copies the active tab's
 * history file to the path the user picks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Linq;


namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// グラフウィンドウを作るクラス。
    /// ここでウィンドウ上の他にもいろいろと処理している。
    /// </summary>
    public partial class UIGraph : Form
    {

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.pictureBox10Press_Clickドキュメントヘッド
        /// 圧力軸がクリックされたとき
        /// </summary>
        private void pictureBox10Press_Click(object sender, EventArgs e)
        {
            // The axis can be selected only when the active tab is not auto-scaling, or when
            // homing is checked, and only after more than MIN_DATA_BUTTON records are counted in
            // _wholedata_count; otherwise the click does nothing.
            if ((!GetTabsetsAutoScaleF(ActiveTabIndex) || checkBoxHoming.Checked) && _wholedata_count > MIN_DATA_BUTTON)
            {
                // BACK_COLOR on the box means the pressure axis is not selected, so this click
                // selects it; any other color means it is already selected, and the click releases
                // every axis through ReleaseAxPictureBox.
                if (BACK_COLOR == pictureBox10PressAx.BackColor)
                {
                    // Focus is dropped first so that an edit box being typed into loses focus
                    // before its enabled state and text are rewritten below.
                    RemoveAllActivate();
                    pictureBox9RevAx.BackColor = BACK_COLOR;
                    pictureBox10PressAx.BackColor = SELECTED_AXIS_COLOR;
                    pictureBox11TempAx.BackColor = BACK_COLOR;
                    textBox13YScale.Enabled = true;
                    textBox13YScale.BackColor = ENABLE_TEXTBOX_COLOR;
                    // The span box shows the current pressure span per division, passed through
                    // the one-decimal formatter.
                    textBox13YScale.Text = FloatToStringOneDecimalPlaces(YPSpanNow);
                    textBox18RH.Enabled = false;
                    textBox18RH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox19RL.Enabled = false;
                    textBox19RL.BackColor = DISABLE_TEXTBOX_COLOR;
                    // With homing checked, the pressure high/low boxes are not enabled here, so
                    // only the span box is opened for editing.
                    if (!checkBoxHoming.Checked)
                    {
                        textBox20PH.Enabled = true;
                        textBox20PH.BackColor = ENABLE_TEXTBOX_COLOR;
                        textBox21PL.Enabled = true;
                        textBox21PL.BackColor = ENABLE_TEXTBOX_COLOR;
                    }
                    textBox22TH.Enabled = false;
                    textBox22TH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox23TL.Enabled = false;
                    textBox23TL.BackColor = DISABLE_TEXTBOX_COLOR;
                    // Refills all six high/low boxes from the axis tick labels, so the boxes show
                    // the ends of each axis as currently drawn.
                    YAxTextBoxRewrite();
                    // SelectedYAxis records the choice: 2 for pressure here, 1 for temperature,
                    // and 0 after ReleaseAxPictureBox.
                    SelectedYAxis = 2;
                }
                else ReleaseAxPictureBox();
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.pictureBox11Temp_Clickドキュメントヘッド
        /// 温度軸がクリックされたとき
        /// </summary>
        private void pictureBox11Temp_Click(object sender, EventArgs e)
        {
            // Unlike the pressure handler, homing gives no way past auto-scale here: with
            // auto-scale on, the temperature axis can't be selected at all.
            if (!GetTabsetsAutoScaleF(ActiveTabIndex) && _wholedata_count > MIN_DATA_BUTTON)
            {

                if (pictureBox11TempAx.BackColor == BACK_COLOR)
                {
                    RemoveAllActivate();
                    pictureBox9RevAx.BackColor = BACK_COLOR;
                    pictureBox10PressAx.BackColor = BACK_COLOR;
                    pictureBox11TempAx.BackColor = SELECTED_AXIS_COLOR;
                    textBox13YScale.Enabled = true;
                    textBox13YScale.BackColor = ENABLE_TEXTBOX_COLOR;
                    // The temperature span is written with the default float ToString, not the
                    // one-decimal formatter used for the pressure span.
                    textBox13YScale.Text = YTSpanNow.ToString();
                    textBox18RH.Enabled = false;
                    textBox18RH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox19RL.Enabled = false;
                    textBox19RL.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox20PH.Enabled = false;
                    textBox20PH.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox21PL.Enabled = false;
                    textBox21PL.BackColor = DISABLE_TEXTBOX_COLOR;
                    textBox22TH.Enabled = true;
                    textBox22TH.BackColor = ENABLE_TEXTBOX_COLOR;
                    textBox23TL.Enabled = true;
                    textBox23TL.BackColor = ENABLE_TEXTBOX_COLOR;
                    YAxTextBoxRewrite();
                    SelectedYAxis = 1;
                }
                else ReleaseAxPictureBox();
            }
        }

        //  pictureBox10PressやPictureBox11Tempのクリック時に、色が変わる。

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RemoveAllActivateドキュメントヘッド
        /// エディットボックスの書き込み中で強制的に外す。
        /// </summary>
        private void RemoveAllActivate()
        {
            // Clearing ActiveControl takes focus away from every control, which ends any edit in
            // progress before the handlers overwrite the box contents.
            this.ActiveControl = null;
        }

        // 各軸のエディットボックスなどの、書き換えたか、しないか、を初期化する、
        // 初期値に置き換える。
        // ★20140221 追加
        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.ReleaseAxPictureBoxドキュメントヘッド
        /// 軸のピクチャーボックスをクリックされているかどうか、のやつを初期化する
        /// </summary>
        private void ReleaseAxPictureBox()
        {
            // Returns every axis box to BACK_COLOR, the same color the click handlers test when
            // deciding between selecting and releasing.
            pictureBox9RevAx.BackColor = BACK_COLOR;
            pictureBox10PressAx.BackColor = BACK_COLOR;
            pictureBox11TempAx.BackColor = BACK_COLOR;
            textBox13YScale.Enabled = false;
            textBox13YScale.BackColor = DISABLE_TEXTBOX_COLOR;
            #region ForeColor = System.Drawing.Color.Black
            textBox13YScale.ForeColor = Color.Black;
            #endregion
            // The span box is emptied and disabled, so no span value stays on screen while no axis
            // is selected.
            textBox13YScale.Text = "";
            textBox18RH.Enabled = false;
            textBox18RH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox19RL.Enabled = false;
            textBox19RL.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox20PH.Enabled = false;
            textBox20PH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox21PL.Enabled = false;
            textBox21PL.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox22TH.Enabled = false;
            textBox22TH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox23TL.Enabled = false;
            textBox23TL.BackColor = DISABLE_TEXTBOX_COLOR;
            // Although every box is now disabled, their text is still refreshed from the tick
            // labels, so the next selection starts from the values drawn on the axes.
            YAxTextBoxRewrite();
            SelectedYAxis = 0;
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.YAxTextBoxRewriteドキュメントヘッド
        /// 軸選択されていない部分のテキストボックスに値を入れるだけの簡易メソッド
        /// </summary>
        private void YAxTextBoxRewrite()
        {
            // Each H box takes the label whose name ends in 6 and each L box the one ending in 1,
            // one pair per axis in the order R, P, T; only text is copied, and enabled state is
            // left alone.
            textBox18RH.Text = label41YR6.Text;
            textBox19RL.Text = label36YR1.Text;
            textBox20PH.Text = label35YP6.Text;
            textBox21PL.Text = label30YP1.Text;
            textBox22TH.Text = label29YT6.Text;
            textBox23TL.Text = label24YT1.Text;
        }
        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.pictureBox8UIGraph_SizeChangedドキュメントヘッド
        /// グラフのサイズが変わったときにやること。
        /// マーカーの位置とグラフサイズの保存値を更新する。
        /// </summary>
        private void pictureBox8UIGraph_SizeChanged(object sender, EventArgs e)
        {

            //（横、縦）
            pictureBox13Marker.Location = new Point(pictureBox8UIGraph.Location.X, pictureBox8UIGraph.Location.Y);

            //　グラフ外枠のサイズも初期化（整合性を保つため）
            if (WindowState != FormWindowState.Minimized)
            {
                // The size is saved only outside the Minimized state, so a minimized layout never
                // becomes the size that ReWriteP8Box uses for the graph bitmap.
                PictureBox8Size = pictureBox8UIGraph.Size;
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.tabControl1_SizeChangedドキュメントヘッド
        /// タブコントロールのサイズが変更されたとき、タブコントロール以下の要素の大きさを
        /// 更新する関数
        /// </summary>
        private void tabControl1_SizeChanged(object sender, EventArgs e)
        {
            // b counts the visible Y-axis boxes; w and h are form fields, so when the selected tab
            // has zero width or height they keep the values from the previous call.
            int b = 0;
            // 選択タブの縦横が0でない
            if (tabControl1.SelectedTab.Width != 0 && tabControl1.SelectedTab.Height != 0)
            {
                // 表示されてるY軸の数を数える。
                foreach (PictureBox a in YAxPicturebox)
                {
                    if (a.Visible) b++;		// VisibleがTrueなら加算
                }
                // The graph takes the tab width minus one AXIS_Y_WIDTH per visible axis; with two
                // axes visible, two widths are subtracted.
                w = tabControl1.SelectedTab.Width - (AXIS_Y_WIDTH * b);
                // The 50 pixels match the fixed height that RenewXAxis gives the X-axis box.
                h = tabControl1.SelectedTab.Height - 50;	// タブ1つ下に空が50あるため

            }
            // グラフ用　pictureBoxのサイズに0以外が入ってている時
            if (pictureBox8UIGraph.Size != new Size(0, 0))
            {
                // pictureboxの大きさをSizeにあわせる
                pictureBox8UIGraph.Size = new Size(w, h);
            }
            IndicatYSpan();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.UIGraph_SizeChangedドキュメントヘッド
        /// UIGraph自体のサイズが変更されたとき、タブコントロール以下の要素（グラフとか軸とか）の大きさを
        /// 更新する関数
        /// </summary>
        private void UIGraph_SizeChanged(object sender, EventArgs e)
        {
            // Every form resize drops any axis selection, which also disables and empties the edit
            // boxes.
            ReleaseAxPictureBox();          // 軸のクリックを解除

            //  tabControl1.Width が０でないとき（初期化の時に発生する）
            if (tabControl1.Width != 0 && tabControl1.Height != 0)
                ReWriteP8Box();             // グラフ描画ピクチャーボックスのサイズを変更する。

            //  最小化以外の時のUIGraph自体のフォーム状態を保存しておく
            if (WindowState != FormWindowState.Minimized)
            {
                // preWindowState only ever holds Normal or Maximized, never Minimized, because
                // minimized states are skipped.
                preWindowState = WindowState;
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.ReWriteP8Boxドキュメントヘッド
        /// グラフのサイズ変更時に呼ばれる。
        /// グラフの描画やら、大きさやらをいろいろとリニューアルしてる感じ。
        /// </summary>
        private void ReWriteP8Box()
        {
            //  最小化を押していないとき
            if (WindowState != FormWindowState.Minimized)
            {
                // グラフ用ピクチャーボックスが何か画像を持ってたら
                if (pictureBox8UIGraph.Image != null)
                    // それを廃棄する
                    pictureBox8UIGraph.Image.Dispose();
                // pictureBox8UIGraphのイメージに画像を入れる
                // pictureBox8UIGraphをPictureBox8Sizeの大きさに指定する。
                pictureBox8UIGraph.Image = new Bitmap(PictureBox8Size.Width, PictureBox8Size.Height);
                // The bitmap takes the saved PictureBox8Size, not the control's current Size, and
                // the previous image was disposed just above so its GDI resources are released
                // before it is replaced.
                Graphics g = Graphics.FromImage(pictureBox8UIGraph.Image);
                DrawScale(g);
                g.Dispose();
                // The axes are rebuilt from the same saved size, so the axis heights and the
                // X-axis width match the graph bitmap that was just drawn.
                RenewAxis(PictureBox8Size.Width, PictureBox8Size.Height);
                GetGraphSize();
            }
        }

        // ★20140716 修正

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RenewAxisドキュメントヘッド
        /// 各軸の表示を更新する関数
        /// </summary>
        /// <param name="w">引数</param>
        /// <param name="h">引数</param>
        private void RenewAxis(int w, int h)
        {
            // Order matters: the three Y axes are resized before YAxLabelLocation reads their
            // positions and the graph height, and the X axis is resized before XAxLabelLocation
            // reads its location.
            RenewRevAxis(h);
            RenewPressAxis(h);
            RenewTempAxis(h);
            YAxLabelLocation();
            RenewXAxis(w);
            XAxLabelLocation();
        }

        // ★20140716 追加ここまで

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RenewRevAxisドキュメントヘッド
        /// </summary>
        /// <param name="yax_hright">引数</param>
        private void RenewRevAxis(int yax_hright)
        {
            // A height of 0 is raised to 1 because System.Drawing.Bitmap throws when either
            // dimension is zero.
            if (yax_hright == 0)
                yax_hright = 1;
            // 回転数ピクチャーボックスのサイズを変更
            pictureBox9RevAx.Size = new Size(50, yax_hright);
            // 回転数ピクチャーボックスのイメージに新しく空のピクチャーボックスを貼る
            Image old = pictureBox9RevAx.Image;
            // The new image is assigned before the old one is disposed, so the box never holds a
            // disposed image.
            pictureBox9RevAx.Image = new Bitmap(pictureBox9RevAx.Width, pictureBox9RevAx.Height);
            if (old != null) old.Dispose();
            Graphics g = Graphics.FromImage(pictureBox9RevAx.Image);
            pictureBox9RevAx.BackColor = BACK_COLOR;
            // YAxisWrite draws the axis onto the fresh image first; the title is then drawn
            // vertically at x 15 starting 25 pixels above the middle, and the unit 15 below it, so
            // a 400-pixel box puts them at y 175 and y 215.
            YAxisWrite(pictureBox9RevAx, pictureBox9RevAx.Image, g);
            // Top-left anchoring stops the box from stretching with the form; its height is set
            // explicitly on every resize instead.
            pictureBox9RevAx.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
            g.DrawString("回転数", this.Font, DRAW_STRING_BRUSH, 15, pictureBox9RevAx.Height / 2 - 25, sf);
            g.DrawString("(rpm)", this.Font, DRAW_STRING_BRUSH, 10, pictureBox9RevAx.Height / 2 + 15);
            g.Dispose();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RenewPressAxisドキュメントヘッド
        /// </summary>
        /// <param name="yax_hright">引数</param>
        private void RenewPressAxis(int yax_hright)
        {
            // Same zero guard as the rev axis, for the same Bitmap reason.
            if (yax_hright == 0)
                yax_hright = 1;
            // 圧力ピクチャーボックスのサイズを変更
            pictureBox10PressAx.Size = new Size(50, yax_hright);
            // 圧力ピクチャーボックスのイメージに新しく空のピクチャーボックスを貼る
            Image old = pictureBox10PressAx.Image;
            pictureBox10PressAx.Image = new Bitmap(pictureBox10PressAx.Width, pictureBox10PressAx.Height);
            if (old != null) old.Dispose();
            Graphics g = Graphics.FromImage(pictureBox10PressAx.Image);
            pictureBox10PressAx.BackColor = BACK_COLOR;
            YAxisWrite(pictureBox10PressAx, pictureBox10PressAx.Image, g);
            pictureBox10PressAx.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
            g.DrawString("圧  力", this.Font, DRAW_STRING_BRUSH, 15, pictureBox9RevAx.Height / 2 - 25, sf);
            // The unit text in parentheses comes from the pressure combo box, so this axis has to
            // be redrawn after every pressure unit change, which
            // comboBoxPEntity1_SelectedIndexChanged_substance does.
            g.DrawString("(" + comboBoxPEntity1.Text + ")", this.Font, DRAW_STRING_BRUSH, 3, pictureBox9RevAx.Height / 2 + 15);
            g.Dispose();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RenewTempAxisドキュメントヘッド
        /// </summary>
        /// <param name="yax_hright">引数</param>
        private void RenewTempAxis(int yax_hright)
        {
            if (yax_hright == 0)
                yax_hright = 1;
            // 温度ピクチャーボックスのサイズを変更
            pictureBox11TempAx.Size = new Size(50, yax_hright);
            // 温度ピクチャーボックスのイメージに新しく空のピクチャーボックスを貼る
            Image old = pictureBox11TempAx.Image;
            pictureBox11TempAx.Image = new Bitmap(pictureBox11TempAx.Width, pictureBox11TempAx.Height);
            if (old != null) old.Dispose();
            Graphics g = Graphics.FromImage(pictureBox11TempAx.Image);
            pictureBox11TempAx.BackColor = BACK_COLOR;
            YAxisWrite(pictureBox11TempAx, pictureBox11TempAx.Image, g);
            pictureBox11TempAx.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            StringFormat sf = new StringFormat(StringFormatFlags.DirectionVertical);
            g.DrawString("温  度", this.Font, DRAW_STRING_BRUSH, 15, pictureBox9RevAx.Height / 2 - 25, sf);
            // The unit comes from the temperature combo box, which is why
            // comboBoxTEntity1_SelectedIndexChanged_substance redraws this axis after a unit
            // change.
            g.DrawString("(" + comboBoxTEntity1.Text + ")", this.Font, DRAW_STRING_BRUSH, 10, pictureBox9RevAx.Height / 2 + 15);
            g.Dispose();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.RenewXAxisドキュメントヘッド
        /// グラフ用X軸ピクチャーボックスのサイズ更新
        /// </summary>
        /// <param name="xax_width">引数</param>
        private void RenewXAxis(int xax_width)
        {
            // X軸用　ピクチャーボックスのサイズ変更
            pictureBox12XAx.Size = new Size(xax_width, 50);
            // X軸用　ピクチャーボックスのイメージに空のピクチャーボックスを貼る
            Image old = pictureBox12XAx.Image;
            // The X-axis box follows the graph width at a fixed 50-pixel height and is anchored to
            // the bottom left.
            pictureBox12XAx.Image = new Bitmap(pictureBox12XAx.Width, pictureBox12XAx.Height);
            if (old != null) old.Dispose();
            Graphics g = Graphics.FromImage(pictureBox12XAx.Image);
            pictureBox12XAx.BackColor = BACK_COLOR;
            XAxisWrite(pictureBox12XAx, pictureBox12XAx.Image, g);
            pictureBox12XAx.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            g.Dispose();
        }

        // x軸の表示場所をすべて設定する。grid_x軸に合わせて。

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.XAxLabelLocationドキュメントヘッド
        /// X軸用ラベルの表示場所をすべて設定する。
        /// 今後解像度以外に依ってグラフの内容が変更する可能性がある時は、
        /// どこをいじるのが良いか把握する必要あり。
        /// </summary>
        private void XAxLabelLocation()
        {
            // The labels form two rows below the X axis: time labels 10 pixels down and day labels
            // 25 down, each starting at the axis box's left edge.
            Point p1 = new Point(pictureBox12XAx.Location.X, pictureBox12XAx.Location.Y + 10);
            label18XAx1.Location = p1;
            // label17XAx keeps its own Y and sits half the graph width minus 15 to the right of
            // the first time label, so a 600-pixel graph puts it 285 pixels to the right.
            Point p2 = new Point(label18XAx1.Location.X + pictureBox8UIGraph.Width / 2 - 15, label17XAx.Location.Y);
            label17XAx.Location = p2;
            Point p3 = new Point(pictureBox12XAx.Location.X, pictureBox12XAx.Location.Y + 25);
            label42Xday1.Location = p3;
            // Each further label steps one fifth of the graph width to the right, minus 10 in the
            // time row and minus 14 in the day row; a 500-pixel graph gives steps of 90 and 86.
            Point p4 = new Point(label18XAx1.Location.X + pictureBox8UIGraph.Width / 5 - 10, label18XAx1.Location.Y);
            label19XAx2.Location = p4;
            Point p5 = new Point(label42Xday1.Location.X + pictureBox8UIGraph.Width / 5 - 14, label42Xday1.Location.Y);
            label43Xday2.Location = p5;
            Point p6 = new Point(label19XAx2.Location.X + pictureBox8UIGraph.Width / 5 - 10, label19XAx2.Location.Y);
            label20XAx3.Location = p6;
            Point p7 = new Point(label43Xday2.Location.X + pictureBox8UIGraph.Width / 5 - 14, label43Xday2.Location.Y);
            label44Xday3.Location = p7;
            Point p8 = new Point(label20XAx3.Location.X + pictureBox8UIGraph.Width / 5 - 10, label20XAx3.Location.Y);
            label21XAx4.Location = p8;
            Point p9 = new Point(label44Xday3.Location.X + pictureBox8UIGraph.Width / 5 - 14, label44Xday3.Location.Y);
            label45Xday4.Location = p9;
            Point p10 = new Point(label21XAx4.Location.X + pictureBox8UIGraph.Width / 5 - 10, label21XAx4.Location.Y);
            label22XAx5.Location = p10;
            Point p11 = new Point(label45Xday4.Location.X + pictureBox8UIGraph.Width / 5 - 14, label45Xday4.Location.Y);
            label46Xday5.Location = p11;
            Point p12 = new Point(label22XAx5.Location.X + pictureBox8UIGraph.Width / 5 - 10, label22XAx5.Location.Y);
            label23XAx6.Location = p12;
            Point p13 = new Point(label46Xday5.Location.X + pictureBox8UIGraph.Width / 5 - 14, label46Xday5.Location.Y);
            label47Xday6.Location = p13;
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.YAxLabelLocationドキュメントヘッド
        /// Y軸用ラベルの配置場所を決める。
        /// </summary>
        private void YAxLabelLocation()
        {
            // TieAxisList runs first, so index i refers to the axis in the i-th slot from the
            // left, and its labels follow that axis wherever it is placed.
            TieAxisList();
            for (int i = 0; i < 3; i++)
            {
                // Label 5 is the anchor, since its Y is used for the whole column and its own
                // offset is zero; label j goes (5 - j) fifths of the graph height below it.
                for (int j = 5; j >= 0; j--)
                {
                    // Y軸の数値表示labelのLocationを指定
                    Point p = new Point(YAxPicturebox[i].Location.X + YAxPicturebox[i].Width - YAxes[i][j].Width - 10, YAxes[i][5].Location.Y + (pictureBox8UIGraph.Height / 5) * (5 - j));
                    YAxes[i][j].Location = p;
                }
            }
            TBoxSetLocation();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.TieAxisListドキュメントヘッド
        /// 回転数、圧力、温度の順に表示されているかを表示場所から判別するだけの簡易メソッド
        /// </summary>
        private void TieAxisList()
        {
            // Both lists are rebuilt from scratch: slot i takes any axis box whose X equals i *
            // 50, matching the 50-pixel axis width, so a box at any other X is left out and two
            // boxes at the same X both land in one slot.
            YAxPicturebox.Clear();
            YAxes.Clear();
            for (int i = 0; i < 3; i++)
            {
                if (pictureBox9RevAx.Location.X == i * 50)
                {
                    YAxPicturebox.Add(pictureBox9RevAx);
                    YAxes.Add(YAxR);
                }

                if (pictureBox10PressAx.Location.X == i * 50)
                {
                    YAxPicturebox.Add(pictureBox10PressAx);
                    YAxes.Add(YAxP);
                }

                if (pictureBox11TempAx.Location.X == i * 50)
                {
                    YAxPicturebox.Add(pictureBox11TempAx);
                    YAxes.Add(YAxT);
                }
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.pictureBox8UIGraph_Paintドキュメントヘッド
        /// グラフを描画する
        /// </summary>
        private void pictureBox8UIGraph_Paint(object sender, PaintEventArgs e)
        {
            // グラフ用ピクチャーボックスに表示させるビットマップを作る
            Bitmap p8box = new Bitmap(pictureBox8UIGraph.Width, pictureBox8UIGraph.Height);
            // グラフの土台にビットマップを載せて
            Graphics g1 = Graphics.FromImage(p8box);

            // Each paint draws into a new off-screen bitmap: the data lines first, then the scale
            // on top of them, and the whole bitmap is copied to the screen in one DrawImage.
            DrawAllLines(g1, GetCheckBox());

            DrawScale(g1);
            // ピクチャーボックスにp8boxを描く
            e.Graphics.DrawImage(p8box, new Point(0, 0));
            // The Graphics and the bitmap are both disposed after each paint, since a new pair is
            // created on every call.
            g1.Dispose();
            p8box.Dispose();
            pictureBox8UIGraph.Update();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxPEntity1_SelectedIndexChangedドキュメントヘッド
        /// </summary>
        private void comboBoxPEntity1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The body is kept in a separate method so other code can rerun the unit change
            // without event arguments.
            comboBoxPEntity1_SelectedIndexChanged_substance();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxPEntity1_SelectedIndexChanged_substanceドキュメントヘッド
        /// </summary>
        private void comboBoxPEntity1_SelectedIndexChanged_substance()
        {
            //　バーが表示されたままタブを切り替えると起こる
            if (MeasureBarF) pictureBox13Marker_MouseUp_substace();

            //　圧力単位を変更したとき要素数が足りないと範囲外指定で落ちることと、
            //　タブ切り替え時にも単位メニューで選択肢が動く時があるので、
            //　インデックスによるタブ初期化部分より後に変更した方がよい＝必然的にここへ

            switch (comboBoxPEntity1.SelectedIndex)
            {
                // Indexes 0 to 4 set both unit labels and the active tab's PressIndexL, written
                // under _lock_TabSets; any other index leaves the labels and PressIndexL
                // unchanged.
                case 0:
                    labelEntityP1.Text = "hPa";
                    labelEntityMP1.Text = "hPa";
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 0;
                    }
                    break;
                case 1:
                    labelEntityP1.Text = "kPa";
                    labelEntityMP1.Text = "kPa";
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 1;
                    }
                    break;
                case 2:
                    labelEntityP1.Text = "mBar";
                    labelEntityMP1.Text = "mBar";
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 2;
                    }
                    break;
                case 3:
                    labelEntityP1.Text = "mmHg";
                    labelEntityMP1.Text = "mmHg";
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 3; ;
                    }
                    break;
                case 4:
                    labelEntityP1.Text = "Torr";
                    labelEntityMP1.Text = "Torr";
                    lock (LockClass._lock_TabSets)
                    {
                        TabSets[ActiveTabIndex].PressIndexL = 4;
                    }
                    break;
            }

            // Records the range as it was before conversion in the history lists, so
            // CorrectSmallErorr can snap back to it on a later change.
            SetOldP();

            // With no data, PressCofficient keeps its previous value; otherwise it is recomputed
            // from the entity of the newest record, read under _lock_WholeData.
            if (_wholedata_count != 0)
            {
                lock (LockClass._lock_WholeData)
                {
                    PressCofficient = DecideCoefficientP(WholeData[_wholedata_count - 1].PDataEntity);
                }
            }

            YAxisRemoveSelect();
            // Converts the range; the labels are then rewritten only when neither auto-scale nor
            // homing is active, because those modes overwrite them.
            SetPStartEndSpan();
            //オートスケール・ホーミング時はそれぞれ上書きされて意味ない
            if (!GetTabsetsAutoScaleF(ActiveTabIndex) &&
                !checkBoxHoming.Checked)
                InitSetPYAxisLabelAtCBIndexChange(YAxP, EndYPAx, StartYPAx);

            YAxLabelLocation();
            // Redraws the pressure axis so its title shows the new unit text.
            RenewPressAxis(pictureBox8UIGraph.Height);

            lock (LockClass._lock_TabSets)
            {
                // OldPressEntityL is stored one-based and written after the conversion, so the
                // next change still converts from this unit through DecideCoefficientP.
                TabSets[ActiveTabIndex].OldPressEntityL = this.comboBoxPEntity1.SelectedIndex + 1;
            }

            // The span box is cleared and disabled because its value was given in the previous
            // unit.
            textBox13YScale.Text = "";
            textBox13YScale.Enabled = false;
            textBox13YScale.BackColor = DISABLE_TEXTBOX_COLOR;
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.SetPStartEndSpanドキュメントヘッド
        /// </summary>
        private void SetPStartEndSpan()
        {
            // With auto-scale on and homing off, the range runs from 0 to PressureMax times
            // PressCofficient, truncated to an integer, and the auto-scale routine is run before
            // and after it is set.
            if (GetTabsetsAutoScaleF(ActiveTabIndex) &&
                !checkBoxHoming.Checked)
            {
                //オートスケールボタン押されたのと同じ
                button2AutoScale_Click_Substance();
                StartYPAx = 0f;
                EndYPAx = (int)(PressureMax * PressCofficient);
                // With PressureMax 1000 and a coefficient of 1, the end is 1000 and the span is
                // 1000 divided by DIV_NUM_Y.
                YPSpanNow = (EndYPAx - StartYPAx) / DIV_NUM_Y;

                while (_under_Autoscale_button) { }

                button2AutoScale_Click_Substance();
            }
            else
            {
                if (comboBoxPEntity1.SelectedIndex == 1)
                {
                    StartYPAx *= 10;
                    EndYPAx *= 10;
                }

                lock (LockClass._lock_TabSets)
                {
                    int kpa = TabSets[ActiveTabIndex].OldPressEntityL;
                    // The bounds are then scaled by the coefficient of the previous unit, looked
                    // up from the one-based OldPressEntityL under _lock_TabSets.
                    StartYPAx *= DecideCoefficientP(kpa);
                    EndYPAx *= DecideCoefficientP(kpa);
                }


                // The span and the start are rounded half away from zero to whole numbers, so a
                // span of 202.5 becomes 203 and a start of -2.5 becomes -3.
                YPSpanNow = (int)Math.Round((EndYPAx - StartYPAx) / DIV_NUM_Y, MidpointRounding.AwayFromZero);
                StartYPAx = (int)Math.Round(StartYPAx, MidpointRounding.AwayFromZero);

                // Values within 1 of the earlier recorded range snap back to it, so switching
                // units back and forth returns to the same axis range instead of drifting by
                // rounding.
                CorrectSmallErorr();

                // The end is rebuilt from the start plus a whole number of divisions, so it always
                // lies exactly DIV_NUM_Y spans above the start.
                EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;

                // The span never drops below 1, which for kPa becomes 0.1 after the division
                // below.
                if (YPSpanNow < 1)
                {
                    YPSpanNow = 1;
                    EndYPAx = StartYPAx + YPSpanNow * DIV_NUM_Y;
                }

                // If the range now goes past the unit's maximum, the end is set to the maximum and
                // the start recomputed from it. With kPa the bounds are still in tenths here.
                if (EndYPAx > (int)(PressureMax * PressCofficient) * (comboBoxPEntity1.SelectedIndex == 1 ? 10 : 1))
                {//yend=max(最大値）のようにする
                    EndYPAx = (int)(PressureMax * PressCofficient) * (comboBoxPEntity1.SelectedIndex == 1 ? 10 : 1);
                    StartYPAx = EndYPAx - YPSpanNow * DIV_NUM_Y;
                }


                // Returns the kPa bounds and span from tenths to kPa, so 1013 becomes 101.3.
                if (comboBoxPEntity1.SelectedIndex == 1)
                {
                    StartYPAx /= 10f;
                    EndYPAx /= 10f;
                    YPSpanNow /= 10f;
                }
            }
            // Records the converted range as the newest history entry.
            SetOldP();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.CorrectSmallErorrドキュメントヘッド
        /// </summary>
        private void CorrectSmallErorr()
        {
            // Each comparison uses entry [0], the older one; a recorded span of 20 turns a new 21
            // into 20, while 22 is left as it is.
            if ((_old_p_span[0] - 1) <= YPSpanNow && (_old_p_span[0] + 1) >= YPSpanNow)
            {
                YPSpanNow = _old_p_span[0];
            }

            if (_old_p_start[0] - 1 <= StartYPAx && _old_p_start[0] + 1 >= StartYPAx)
            {
                StartYPAx = _old_p_start[0];
            }

            if (_old_p_end[0] - 1 <= EndYPAx && _old_p_end[0] + 1 >= EndYPAx)
            {
                EndYPAx = _old_p_end[0];
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.SetOldPドキュメントヘッド
        /// </summary>
        private void SetOldP()
        {
            // Each list works as a fixed-length history: when the value differs from entry [1],
            // the new value is appended and the oldest is dropped, and a repeated value is not
            // added. With two entries, a change from hPa to kPa and back leaves the original hPa
            // range in [0] for CorrectSmallErorr.
            if (_old_p_span[1] != YPSpanNow)
            {
                _old_p_span.Add(YPSpanNow);
                _old_p_span.RemoveAt(0);
            }

            if (_old_p_start[1] != StartYPAx)
            {
                _old_p_start.Add(StartYPAx);
                _old_p_start.RemoveAt(0);
            }

            if (_old_p_end[1] != EndYPAx)
            {
                _old_p_end.Add(EndYPAx);
                _old_p_end.RemoveAt(0);
            }
        }

        // ★20140703 修正
        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.InitSetPYAxisLabelAtCBIndexChangeドキュメントヘッド
        /// hPa、kPaのコンボボックスのインデックスを変えたときの処置。
        /// 初期化するとか
        /// </summary>
        /// <param name="label">引数</param>
        /// <param name="max">引数</param>
        /// <param name="min">引数</param>
        /// <returns></returns>
        private float InitSetPYAxisLabelAtCBIndexChange(List<Label> label, float max, float min)
        {
            int i = 0;

            // Uses a literal 5 and assigns labels in list order as min plus span times i, so min 0
            // and max 1013 give 0, 202.6, 405.2, 607.8, 810.4 and 1013. YPSpanNow is set as a side
            // effect, and the caller ignores the return value.
            YPSpanNow = (max - min) / 5;
            foreach (Label x in label)
            {
                string op;

                // Each value is rounded to one decimal place, half away from zero, before being
                // turned into text.
                op = Math.Round(min + YPSpanNow * i, 1, MidpointRounding.AwayFromZero).ToString();

                // If a dot is found, the text is cut one character after it, keeping at most one
                // decimal digit; text without a dot is used whole.
                int point = op.IndexOf(".");

                if (point > 0)
                    x.Text = op.Substring(0, point + 2);
                else
                    x.Text = op;

                ++i;
            }

            return YPSpanNow;
        }
        // ★2014703 修正ここまで

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxTEntity1_SelectedIndexChangedドキュメントヘッド
        /// </summary>
        private void comboBoxTEntity1_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxTEntity1_SelectedIndexChanged_substance();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxTEntity1_SelectedIndexChanged_substanceドキュメントヘッド
        /// </summary>
        private void comboBoxTEntity1_SelectedIndexChanged_substance()
        {
            if (MeasureBarF) pictureBox13Marker_MouseUp_substace();

            // TDisplayEntity becomes 1 for ℃ and 2 for K; any other index leaves it and the unit
            // labels unchanged.
            if (comboBoxTEntity1.SelectedIndex == 0)
            {
                TDisplayEntity = 1;

                labelEntityVT1.Text = "℃";
                labelEntityBT1.Text = "℃";
                labelEntityCT1.Text = "℃";
                labelEntityMT1.Text = "℃";
            }
            else if (comboBoxTEntity1.SelectedIndex == 1)
            {
                TDisplayEntity = 2;

                labelEntityVT1.Text = "K";
                labelEntityBT1.Text = "K";
                labelEntityCT1.Text = "K";
                labelEntityMT1.Text = "K";
            }

            // The start is adjusted before the correction values are recomputed for the new
            // one-based unit index, and the labels and the axis image are rebuilt after that.
            CareTAxPoint();
            TCorrectionValue = DecideCoefficientT();
            TCorrectionValueFromCelsius = DecideCoefficientFromCelsius(comboBoxTEntity1.SelectedIndex + 1);
            ChangeTempLabelStartToEnd();
            YAxisRemoveSelect();

            //  温度軸再描画
            RenewTempAxis(pictureBox8UIGraph.Height);

            // Clears and disables the span box if it was enabled, because its value belongs to the
            // old unit.
            CareYScaleTextbox();

        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.CareTAxPointドキュメントヘッド
        /// </summary>
        private void CareTAxPoint()
        {
            #region 変数初期化の部分
            // StartYTAxの文字列の末尾を取り出しておく
            string tyspan = "00";

            // tyspan holds the last two characters of the formatted start and tbegin the last
            // three; when that text is shorter than 3 characters they keep "00" and "000".
            if (!(FloatToStringOneDecimalPlaces(StartYTAx).Length < 3))
                tyspan = FloatToStringOneDecimalPlaces(StartYTAx).Substring(FloatToStringOneDecimalPlaces(StartYTAx).Length - 2, 2);

            string tbegin = "000";

            if (!(FloatToStringOneDecimalPlaces(StartYTAx).Length < 3))
                tbegin = FloatToStringOneDecimalPlaces(StartYTAx).Substring(FloatToStringOneDecimalPlaces(StartYTAx).Length - 3, 3);
            #endregion

            // Kだったら
            if (comboBoxTEntity1.SelectedIndex == 1 && YTSpanNow >= 5 && !tyspan.Contains(".") && StartYTAx - 3.2f > TEMP_CELSIUS_MIN)
            {
                // At most one of these four branches applies. For K the start is lowered by 3.2
                // when the span is at least 5, or else by 0.2 when it is at least 0.5, and only
                // while the result stays above TEMP_CELSIUS_MIN.
                StartYTAx -= 3.2f;
            }
            else if (comboBoxTEntity1.SelectedIndex == 1 && YTSpanNow >= 0.5 && !tyspan.Contains(".") && StartYTAx - 0.2f > TEMP_CELSIUS_MIN)
            {
                StartYTAx -= 0.2f;
            }
            // ℃だったら
            else if (comboBoxTEntity1.SelectedIndex == 0 && YTSpanNow >= 5 && (tbegin == "6.8" && StartYTAx > 0 || tbegin == "3.2" && StartYTAx < 0) && StartYTAx + 3.2f + YTSpanNow * DIV_NUM_Y <= TEMP_CELSIUS_MAX)
            {
                // For ℃ the start is raised by 3.2 or 0.2 only when its text ending matches and
                // the whole range stays at or below TEMP_CELSIUS_MAX.
                StartYTAx += 3.2f;
            }
            else if (comboBoxTEntity1.SelectedIndex == 0 && YTSpanNow >= 0.5 && (tyspan == ".8" && StartYTAx > 0 || tyspan == ".2" && StartYTAx < 0) && StartYTAx + 0.2f + YTSpanNow * DIV_NUM_Y <= TEMP_CELSIUS_MAX)
            {
                StartYTAx += 0.2f;
            }
            // The end is rebuilt from the start and span even when no branch above matched.
            EndYTAx = StartYTAx + YTSpanNow * DIV_NUM_Y;
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.CareYScaleTextboxドキュメントヘッド
        /// </summary>
        private void CareYScaleTextbox()
        {
            if (textBox13YScale.Enabled)
            {
                textBox13YScale.Text = "";
                textBox13YScale.Enabled = false;
                textBox13YScale.BackColor = DISABLE_TEXTBOX_COLOR;
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxPEntity1_MouseWheelドキュメントヘッド
        /// </summary>
        private void comboBoxPEntity1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Marking the wheel event handled stops the wheel from changing the unit while the
            // pointer is over the combo box.
            var hme = e as HandledMouseEventArgs;
            hme.Handled = true;
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBoxTEntity1_MouseWheelドキュメントヘッド
        /// </summary>
        private void comboBoxTEntity1_MouseWheel(object sender, MouseEventArgs e)
        {
            var hme = e as HandledMouseEventArgs;
            hme.Handled = true;
        }

        // ★20140806 追加
        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.comboBox_Clickドキュメントヘッド
        /// コンボボックスのどこかをクリックした時。軸選択を解除しているみたい
        /// </summary>
        private void comboBox_Click(object sender, EventArgs e)
        {
            // Any click on a unit combo box clears the axis selection and disables the edit boxes.
            ReleaseAxPictureBox();
        }
        // ★20140806 追加ここまで

        // ★20144501 修正
        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.保存ToolStripMenuItem_Clickドキュメントヘッド
        /// メニューのほぞんくりっくされたら
        /// </summary>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The body is public so the save can also be started from outside this menu item.
            保存ToolStripMenuItem_Click_Substans();
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.保存ToolStripMenuItem_Click_Substansドキュメントヘッド
        /// </summary>
        public void 保存ToolStripMenuItem_Click_Substans()
        {
            // The flag is copied out under the lock, so the lock is not held while a message box
            // is shown.
            bool modelNameWrited;
            String serialno;

            lock (LockClass._lock_TabSets)
            {
                modelNameWrited = TabSets[ActiveTabIndex].ModelNameLWrited;
            }

            //  modelnamelの書き込みがされていない = ファイルができてない = 開けない = 落ちる
            if (!modelNameWrited && GetTabsetsCanCommunicationF(ActiveTabIndex))
            {

                // 保存するデータが足りないと指摘するメッセージボックス
                DialogResult d = MessageBox.Show("保存するデータ数が不足しています。",
                                             "Error",
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error,
                                             MessageBoxDefaultButton.Button1);
            }
            else
            {
                //  軸を未選択状態へ

                ReleaseAxPictureBox();

                //保存ファイルダイアログ

                // ファイル保存用のダイアログを出す
                saveFileDialog1.InitialDirectory = PathName.UserData;
                saveFileDialog1.Filter = "txt files (*.csv)|*.csv|All files (*.*)|*.*";

                //  ファイル名初期値は、
                serialno = RemoveDot(GetTabsetsSerialNoL(ActiveTabIndex));  // タブごとのシリアルナンバーが入っている変数
                // The default name is the tab's serial number with dots and ".csv" removed, then
                // "_" and a 12-digit timestamp running from a two-digit year down to seconds.
                serialno = RemoveCsv(serialno);                             // 取得したシリアルナンバーのファイルネームに".csv"が入ってたので消す
                saveFileDialog1.FileName = serialno + "_" + DateTime.Now.ToString("yyMMddHHmmss");   // シリアルナンバー＋年月日とかで

                // OKを押すと
                if (DialogResult.OK == saveFileDialog1.ShowDialog())
                {
                    // Before copying, pending failed writes are flushed through
                    // WriteDataSystemFile, but only when the history file is not locked and
                    // FailWriteDatasTL is not empty; the tab settings stay locked throughout.
                    lock (LockClass._lock_TabSets)
                    {
                        //ファイル占有状態のチェック
                        if (!IsFileLocked(GetTabsetsHisFileFllPathL(ActiveTabIndex)) &&
                            TabSets[ActiveTabIndex].FailWriteDatasTL.Count() != 0)
                        {
                            WriteDataSystemFile(ActiveTabIndex);
                        }
                    }

                    // The copy runs after the lock is released and takes the path chosen in the
                    // dialog.
                    SaveHistiricalFile(saveFileDialog1.FileName);
                }
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.SaveHistiricalFileドキュメントヘッド
        /// </summary>
        /// <param name="fllpath">引数</param>
        private void SaveHistiricalFile(String fllpath)
        {
            string filedata;
            // The source is the active tab's history file, opened read-only with
            // FileShare.ReadWrite so it can be read while another handle still has it open for
            // writing.
            string fllpath2 = GetTabsetsHisFileFllPathL(ActiveTabIndex);

            using (FileStream srfs = new FileStream(fllpath2, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader srread = new StreamReader(srfs, Encoding.GetEncoding("shift_jis")))
            {
                // The whole file is read into memory as Shift_JIS text before the target is
                // opened.
                filedata = srread.ReadToEnd();
            }

            // The target is created or overwritten, since append is false, and written in the same
            // Shift_JIS encoding, so any text Shift_JIS can hold is copied unchanged.
            using (StreamWriter swrite = new StreamWriter(fllpath, false, Encoding.GetEncoding("shift_jis")))
            {
                swrite.Write(filedata);
            }
        }

        /// <summary>
        /// JALVORIO.NVC_3000.MONITOR.UIGraph.開くOToolStripMenuItem_Clickドキュメントヘッド
        /// </summary>
        private void 開くOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only delegates to the body method, which is kept separate so other code can call it
            // without event arguments.
            開くOToolStripMenuItem_Click_Substance();
        }
    }
}
