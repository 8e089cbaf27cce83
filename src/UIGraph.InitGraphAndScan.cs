/*
 * Sets up the graph window: it places the control buttons, builds the per-tab line pens, draws the
 * dotted chart grid and the axis strips, and scans serial ports for matching devices. InitGraph
 * sizes the chart from tabPage1 and then calls InitAxis, so the axes always match the chart's
 * height and width. Scan hands each matching port to SetNewNvcMonitor, which waits up to about one
 * second for a version reply and then ties the device to a tab named after its serial number. Tab
 * state lives in TabSets and device objects in NvcMonList; both are only grown together, so a tab
 * index also finds its device slot, and each list is used under its own lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using System.Resources;
using System.Diagnostics;
using System.Management;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// グラフ描画画面クラス
    /// </summary>
    public partial class UIGraph : Form {
        /// <summary>
        /// Puts every button at fixed pixel coordinates in the design layout. The buttons along the
        /// bottom are anchored to the bottom edge, so they follow it when the form is resized. The
        /// four buttons in the left column (Y extend, Y reduce, up, down) are anchored top-left, so
        /// they stay beside the axis strips.
        /// </summary>
        private void InitButtons(){
            //#27315投機コメント 描画モード:ボタン化

            //開始ボタン1
            buttonStart1.Location = new Point(692, 540);
            buttonStart1.Size = new Size(100, 25);
            buttonStart1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);

            //自動ボタン2
            button2AutoScale.Location = new Point(510, 540);
            button2AutoScale.Size = new Size(100, 25);
            button2AutoScale.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);


            button3StartPoint.Location = new Point(90, 574);
            button3StartPoint.Size = new Size(55, 25);
            button3StartPoint.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button4QuickReturn.Location = new Point(150, 574);
            button4QuickReturn.Size = new Size(55, 25);
            button4QuickReturn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button5Back.Location = new Point(210, 574);
            button5Back.Size = new Size(55, 25);
            button5Back.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button6Stop.Location = new Point(270, 574);
            button6Stop.Size = new Size(55, 25);
            button6Stop.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button7Next.Location = new Point(330, 574);
            button7Next.Size = new Size(55, 25);
            button7Next.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button8RapidTraverse.Location = new Point(390, 574);
            button8RapidTraverse.Size = new Size(55, 25);
            button8RapidTraverse.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button9EndPoint.Location = new Point(450, 574);
            button9EndPoint.Size = new Size(55, 25);
            button9EndPoint.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button10Up.Location = new Point(12, 232);
            button10Up.Size = new Size(25, 55);
            button10Up.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            button11Down.Location = new Point(12, 296);
            button11Down.Size = new Size(25, 55);
            button11Down.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            button12YExtend.Location = new Point(12, 80);
            button12YExtend.Size = new Size(25, 55);
            button12YExtend.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            button13YReduce.Location = new Point(12, 144);
            button13YReduce.Size = new Size(25, 55);
            button13YReduce.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            button14XExtend.Location = new Point(390, 540);
            button14XExtend.Size = new Size(55, 25);
            button14XExtend.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);

            button15XReduce.Location = new Point(450, 540);
            button15XReduce.Size = new Size(55, 25);
            button15XReduce.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            

            // Shares the exact location, size and anchor of buttonStart1, so it is hidden to keep
            // the two from overlapping on screen.
            buttonCom1.Location = new Point(692, 540);
            buttonCom1.Size = new Size(100, 25);
            buttonCom1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            //#「機器確認ボタンを追加」
            buttonCom1.Visible = false;

            #region 状態によってボタンを変化させるメソッド参照
            //#27315投機コメント 描画モード:ボタン化
            //ボタンに直接イメージを描く
            button3StartPoint.Paint += new PaintEventHandler(AllGraphButton_Paint);
            // All thirteen buttons, from button3StartPoint to button15XReduce, share one Paint
            // handler; the Paint event passes the button being drawn as sender.
            button4QuickReturn.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button5Back.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button6Stop.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button7Next.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button8RapidTraverse.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button9EndPoint.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button10Up.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button11Down.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button12YExtend.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button13YReduce.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button14XExtend.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button15XReduce.Paint += new PaintEventHandler(AllGraphButton_Paint);
            #endregion

            button3StartPoint.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button4QuickReturn.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button5Back.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button6Stop.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button7Next.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button8RapidTraverse.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button9EndPoint.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button10Up.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button11Down.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button12YExtend.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button13YReduce.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button14XExtend.Paint += new PaintEventHandler(AllGraphButton_Paint);
            button15XReduce.Paint += new PaintEventHandler(AllGraphButton_Paint);
        }

        /// <summary>
        /// Records the selected temperature unit on the active tab and derives the correction
        /// coefficient for that unit.
        /// </summary>
        private void InitTempEntity()
        {
            lock (LockClass._lock_TabSets)
            {
                // The tab list is shared under _lock_TabSets, so the write happens inside the
                // lock; the coefficient below is a form field and needs no lock.
                TabSets[ActiveTabIndex].TempIndexL = this.comboBoxTEntity1.SelectedIndex;
            }
            TDataEntity = 1;//生データ
            // The combo box index is zero-based, but DecideCoefficientFromCelsius is given a
            // one-based number; for example, the first entry (index 0) is passed as 1.
            TCorrectionValueFromCelsius = DecideCoefficientFromCelsius(this.comboBoxTEntity1.SelectedIndex + 1);
        }

        /// <summary>
        /// Stores only the selected pressure unit index on the active tab; unlike the temperature
        /// case, no coefficient is computed here.
        /// </summary>
        private void InitPressuereEntity()
        {
            lock (LockClass._lock_TabSets)
            {
                TabSets[ActiveTabIndex].PressIndexL = this.comboBoxPEntity1.SelectedIndex;
            }
        }

        /// <summary>
        /// Builds the six line pens for the active tab from settings lists of the form [width,
        /// style, colour name]. Colour comes from item 2 through Color.FromName, and width from
        /// item 0 through Convert.ToSingle.
        /// </summary>
        public void InitPens()
        {
            //設定読込みの中エラー発生（ノイズ等）でLINE_settingが読めなかった場合デフォルトの値をもって来る
            DefoltSettingPens();

            //入力されている情報に基づいてペンを作る。
            _line_setting = new List<List<string>>
            {
                _line_pressure,_line_vaper_temp,_line_bath_temp,_line_cooler_temp,_line_revolutions,_ine_mark_press
            };
            //#27315投機コメント 描画モード:ボタン化
            //キャンパスの切り替え時に再作成しない様にする
            lock (LockClass._lock_TabSets)
            {
                // The pen order is pressure, vapour temperature, bath temperature, cooler
                // temperature, revolutions and pressure mark, matching _line_setting.
                // WriteLinePenPictureBox reads indices 0 to 5 in this same order, so the two must
                // stay in step.
                TabSets[ActiveTabIndex].PenSetsL = new List<Pen> { 
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[0][2]),System.Convert.ToSingle(_line_setting[0][0])),
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[1][2]),System.Convert.ToSingle(_line_setting[1][0])),
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[2][2]),System.Convert.ToSingle(_line_setting[2][0])),
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[3][2]),System.Convert.ToSingle(_line_setting[3][0])),
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[4][2]),System.Convert.ToSingle(_line_setting[4][0])),
                    new System.Drawing.Pen(System.Drawing.Color.FromName(_line_setting[5][2]),System.Convert.ToSingle(_line_setting[5][0])),
                };
            }
        }

        /// <summary>
        /// Fills every line-settings list with width "1", style "Solid" and a fixed colour.
        /// InitPens runs this first, so the lists it indexes are never null. _line_mark_temp is set
        /// here but is not part of the six-pen list.
        /// </summary>
        private void DefoltSettingPens()
        {
            _line_pressure = new List<string> { "1", "Solid", "Pink" };//線幅、線種、色
            _line_vaper_temp = new List<string> { "1", "Solid", "Green" };
            _line_bath_temp = new List<string> { "1", "Solid", "Orange" };
            _line_cooler_temp = new List<string> { "1", "Solid", "Blue" };
            _line_revolutions = new List<string> { "1", "Solid", "Yellow" };
            _ine_mark_press = new List<string> { "1", "Solid", "Gray" };
            _line_mark_temp = new List<string> { "1", "Solid", "Black" };//mark時の線幅、線種、色
        }

        /// <summary>
        /// Draws the yellow-green position marker, a 15×8 triangle, and puts it at the chart's
        /// top-left corner. It also hides the bar and the four edge boxes.
        /// </summary>
        public void InitPictureBox()
		{
            pictureBox13Marker.Location = new Point(pictureBox8UIGraph.Location.X, pictureBox8UIGraph.Location.Y);
            pictureBox13Marker.BackColor = BACK_COLOR;
            pictureBox13Marker.Size = new Size(15, 8);
            Bitmap marker = new System.Drawing.Bitmap(pictureBox13Marker.Width, pictureBox13Marker.Height);
            Graphics gMarker = System.Drawing.Graphics.FromImage(marker);
            // The points (0,0), (15,0) and (8,8) give a flat top edge and an apex at the bottom
            // centre, so the triangle points down at the chart.
            Point[] currentPoints = { 
                                        new Point(0,0),
                                        new Point(15,0),
                                        new Point(8,8)};

            gMarker.DrawPolygon(Pens.YellowGreen, currentPoints);
            gMarker.FillPolygon(Brushes.YellowGreen, currentPoints, System.Drawing.Drawing2D.FillMode.Alternate);
            gMarker.Dispose();
            marker.MakeTransparent();
            // The new bitmap is assigned before the old one is disposed, so the control never
            // holds a disposed image, and repeated calls do not keep the previous marker alive.
            Image old = pictureBox13Marker.Image;
            pictureBox13Marker.Image = marker;
            if (old != null) old.Dispose();

			pictureBox14Bar.Visible = false;


            pictureBox_left.Visible = false;
            pictureBox_right.Visible = false;
            pictureBox_uper.Visible = false;
            pictureBox_lower.Visible = false;
        }

        /// <summary>
        /// Gives the pen sample boxes the background colour and a top-right anchor, and stacks them
        /// vertically. Box i sits at ORIGIN.Y + 30 + i × CONTROL_G_SPACE; for example, with a
        /// spacing of 25, box 2 is 80 pixels below ORIGIN.
        /// </summary>
        public void InitPenPictureBox() 
        {
            for (int i = 0; i < (this.PenPictureBox1.Count - 1); i++) 
            {
                PenPictureBox1[i].BackColor = BACK_COLOR;
                //WriteLinePenPictureBoxメソッドによって作りなおし
                WriteLinePenPictureBox();
                PenPictureBox1[i].Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                this.PenPictureBox1[i].Location = new Point(ORIGIN.X, ORIGIN.Y + 30 + i * CONTROL_G_SPACE);
            }
        }

        //#27315投機コメント 描画モード:ボタン化
        //キャンパスの切り替え時に再作成しない様にする
        public void WriteLinePenPictureBox()
        {
            // Draws one sample line per pen into the matching picture box. It needs at least six
            // boxes in PenPictureBox1 and six pens on the active tab. The lock is taken on each
            // pass so that ActiveTabIndex and the pen list are read together.
            for (int i = 0; i < 6; i++)
            {
                lock (LockClass._lock_TabSets)
                {
                    WriteDownLine(PenPictureBox1[i], TabSets[ActiveTabIndex].PenSetsL[i]);
                }
            }
        }

        /// <summary>
        /// Makes sure tab 0 exists and resets it for a new session. If there are no tabs, it adds a
        /// placeholder tab with NO_SERIAL and a matching null device slot, so TabSets and
        /// NvcMonList keep the same length.
        /// </summary>
        private void InitTab()
        {
            tabControl1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            if (TabsetsCount() != 0)
                tabPage1.Text = GetTabsetsSerialNoL(0);
            else 
            {
                lock (LockClass._lock_TabSets)
                {
                    TabSets.Add(new Tabset(NO_SERIAL));
                }
                SetTabsetsSerialNoL(0, NO_SERIAL);

                lock (LockClass._lock_NvcMon)
                {
                    NvcMonList.Add(null);//新規のTabに関連づけられたNVC3000インスタンス
                }
            }
            // The history and user file paths of tab 0 are cleared whether or not it already
            // existed, so no earlier file stays attached to the first tab.
            SetTabsetsHisFileFllPathL(0, null);
            lock (LockClass._lock_TabSets)
            {
                TabSets[0].UserDataFileFllPathL = null;
            }

            //以下ファイル前処理
            //自動スケーリングを手動モードにセット
            SetTabsetsRecordF(ActiveTabIndex, false);
            // Auto-scaling starts in manual mode and recording starts off; both flags belong to
            // the active tab.
            SetTabsetsAutoScaleF(ActiveTabIndex, false);
            _active_page = tabPage1;

            tabPage1.Text = GetTabsetsSerialNoL(ActiveTabIndex);

            
            tabPage1.BackColor = BACK_COLOR;
            // Runs last, after the tab title and colours are set, to put the controls into their
            // disconnected state.
            SetUIAtStart();
        }

        /// <summary>
        /// Scan turns buttonStart1 back on when it opens a device; until then, nothing can start a
        /// measurement.
        /// </summary>
        private void SetUIAtStart()
        {
            checkBox2Slave.Enabled = false;//起動時には通信していない
            buttonStart1.Enabled = false;//COMポートを見つけたら有効にする

            表示データの削除ToolStripMenuItem.Enabled = false;
        }

        ///水平の直線をつける（PictireBoxに対して）
        public void WriteDownLine(PictureBox pb, Pen col)
        {
            // Makes a fresh bitmap the size of the box and draws a horizontal line across its
            // vertical middle; for example, a box 10 pixels high gets its line at y = 5.
            Bitmap penBmp = new Bitmap(pb.Width, pb.Height);
            using (Graphics penG = Graphics.FromImage(penBmp))
            {
                //直線を引く
                penG.DrawLine(col, 0, pb.Height / 2, pb.Width, pb.Height / 2);
            }
            pb.Image = penBmp;
        }

        ///直線をつける（始点、終点を指定する）
        public void WriteDownLine(PictureBox pb, Pen col, Point startpoint, Point endpoint)
        {
            // Clears the box's image first, then draws a single line between the two given points
            // on a new bitmap of the box's size.
            pb.Image = null;
            Bitmap penBmp = new Bitmap(pb.Width, pb.Height);
            using (Graphics penG = Graphics.FromImage(penBmp))
            {
                //直線を引く
                penG.DrawLine(col, startpoint, endpoint);
            }
            pb.Image = penBmp;
        }

        /// <summary>
        /// The chart takes the tab page minus 150 pixels on the left, for the three 50-pixel axis
        /// strips, and minus 50 pixels at the bottom, for the X axis. For example, an 800×600 page
        /// gives a 650×550 chart at (150, 0).
        /// </summary>
        private void InitGraph()
        {
            int extendedWidth = tabPage1.Width - 150;
            int extendedHeight = tabPage1.Height - 50;

            //Yスパン幅の初期化
            _yt_span_now = TEMP_SPAN_MAX;
            // The pressure full scale is truncated to an integer and split into five grid spans.
            // For example, a full scale of 1013.7 becomes 1013, which gives spans of 202.6.
            _yp_span_now = ((int)(PressureMax * PressCofficient) - 0) / 5.0F;
            _yr_span_now = REV_SPAN_MAX;

            //各軸の最大値・最小値の初期化
            _start_ytax = TEMP_CELSIUS_MIN;
            _end_ytax = TEMP_CELSIUS_MAX;
            _start_ypax = 0.0F;
            // The pressure axis top uses the same truncated full scale as the span above, so five
            // spans exactly cover the range from 0 to the top.
            _end_ypax = (float)((int)(PressureMax * PressCofficient));
            _start_yrax = 0;
            _end_yrax = REVOLUTION_MAX;
            
            //ペンチャートの初期化
            Point xyAxOrigin = new Point(150, 0);
            pictureBox8UIGraph.Location = xyAxOrigin;
            pictureBox8UIGraph.Size = new System.Drawing.Size(extendedWidth, extendedHeight);
            // The bitmap matches the box size at this moment; the grid drawn into it uses the same
            // width and height.
            pictureBox8UIGraph.Image = new Bitmap(pictureBox8UIGraph.Width, pictureBox8UIGraph.Height);
            Graphics gGraph = Graphics.FromImage(this.pictureBox8UIGraph.Image);
            pictureBox8UIGraph.BackColor = BACK_COLOR;
            pictureBox8UIGraph.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);

            //グラフに補助線を引く
            DrawScale(gGraph);
            gGraph.Dispose();

            // These repeat the chart's height and width, so every Y axis is as tall as the chart
            // and the X axis is as wide as it.
            int yAxHright = tabPage1.Height - 50;
            int xAxWidth = tabPage1.Width - 150;

            InitAxis(yAxHright, xAxWidth);
        }

        /// <summary>
        /// SetTempAxis places itself according to whether the revolution and pressure strips are
        /// visible, so those two are laid out first; the X axis is independent and comes last.
        /// </summary>
        private void InitAxis(int yax_hright, int xax_width)
        {
            SetRevAxis(yax_hright);
            SetPressAxis(yax_hright);
            SetTempAxis(yax_hright);
            SetXAxis(xax_width);
        }

        /// <summary>
        /// The revolution strip is the leftmost 50 pixels. Its labels are drawn onto the same
        /// bitmap after the tick marks: a vertical caption 15 pixels in, centred near mid-height,
        /// with the unit just below it.
        /// </summary>
        private void SetRevAxis(int yax_hright)
        {
            //タブのヘッダの高さは固定。座標も固定
            //Width＝50固定
            pictureBox9RevAx.Location = new System.Drawing.Point(0, 0);
            pictureBox9RevAx.Size = new System.Drawing.Size(50, yax_hright);
            pictureBox9RevAx.Image = new System.Drawing.Bitmap(pictureBox9RevAx.Width, pictureBox9RevAx.Height);
            Graphics gAxWidth = System.Drawing.Graphics.FromImage(this.pictureBox9RevAx.Image);
            pictureBox9RevAx.BackColor = BACK_COLOR;

            //YAxisWriteメソッド
            YAxisWrite(pictureBox9RevAx, this.pictureBox9RevAx.Image, gAxWidth);

            //表示前に書かれていて距離を取りたい為Anchor指定
            pictureBox9RevAx.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical);
            gAxWidth.DrawString("回転数", this.Font, LINE_BLASH, 15, pictureBox9RevAx.Height / 2 - 25, vertical);
            gAxWidth.DrawString("(rpm)", this.Font, LINE_BLASH, 10, pictureBox9RevAx.Height / 2 + 15);

            gAxWidth.Dispose();
        }

        private void SetPressAxis(int yax_hright)
        {
            // The pressure strip sits directly to the right of the revolution strip, at x = 50.
            pictureBox10PressAx.Location = new System.Drawing.Point(50, 0);
            pictureBox10PressAx.Size = new System.Drawing.Size(50, yax_hright);
            pictureBox10PressAx.Image = new System.Drawing.Bitmap(pictureBox10PressAx.Width, pictureBox10PressAx.Height);
            Graphics gAxWidth = System.Drawing.Graphics.FromImage(this.pictureBox10PressAx.Image);
            pictureBox10PressAx.BackColor = BACK_COLOR;

            YAxisWrite(this.pictureBox10PressAx, this.pictureBox10PressAx.Image, gAxWidth);
            pictureBox10PressAx.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical);
            // The revolution strip height is used to place the label; both strips were given the
            // same height, yax_hright, so the label lands where it would with this strip's own
            // height.
            gAxWidth.DrawString("圧  力", this.Font, LINE_BLASH, 15, pictureBox9RevAx.Height / 2 - 25, vertical);
            // The unit text is taken from the pressure combo box at drawing time, so the axis
            // needs redrawing when the unit changes.
            gAxWidth.DrawString("(" + comboBoxPEntity1.Text + ")", this.Font, LINE_BLASH, 3, pictureBox9RevAx.Height / 2 + 15);

            gAxWidth.Dispose();
        }

        /// <summary>
        /// Places the temperature strip after whichever of the other two strips are shown.
        /// </summary>
        private void SetTempAxis(int yax_hright)
        {
            System.Drawing.Point point;
            // With both shown it starts at x = 100, with one shown at 50, and with none at 0. The
            // `&` operator on two bools gives the same result as `&&` here.
            if (pictureBox10PressAx.Visible & pictureBox9RevAx.Visible)
            {
                point = new System.Drawing.Point(100, 0);
            }
            else if (pictureBox10PressAx.Visible || pictureBox9RevAx.Visible)
            {
                point = new System.Drawing.Point(50, 0);
            }
            else
            {
                point = new System.Drawing.Point(0, 0);
            }
            //「温度軸が非表示ならば」
            if (!this.pictureBox11TempAx.Visible) point = new Point(100, 0);

            pictureBox11TempAx.Location = point;
            pictureBox11TempAx.Size = new System.Drawing.Size(50, yax_hright);
            pictureBox11TempAx.Image = new System.Drawing.Bitmap(pictureBox11TempAx.Width, pictureBox11TempAx.Height);
            Graphics gax = System.Drawing.Graphics.FromImage(this.pictureBox11TempAx.Image);
            pictureBox11TempAx.BackColor = BACK_COLOR;

            YAxisWrite(this.pictureBox11TempAx, this.pictureBox11TempAx.Image, gax);
            pictureBox11TempAx.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

            StringFormat vertical = new StringFormat(StringFormatFlags.DirectionVertical);
            gax.DrawString("温  度", this.Font, LINE_BLASH, 15, pictureBox11TempAx.Height / 2 - 25, vertical);
            gax.DrawString("(" + comboBoxTEntity1.Text + ")", this.Font, LINE_BLASH, 10, pictureBox11TempAx.Height / 2 + 15);
            
            gax.Dispose();
        }

        private void SetXAxis(int xax_width)
        {
            // The X axis sits under the chart, starting at x = 150 like the chart and ending at
            // the top of the bottom 50-pixel band.
            Point point = new Point(150, tabPage1.Height - 50);
            pictureBox12XAx.Location = point;
            pictureBox12XAx.Size = new System.Drawing.Size(xax_width, 50);
            pictureBox12XAx.Image = new System.Drawing.Bitmap(pictureBox12XAx.Width, pictureBox12XAx.Height);
            Graphics gax = System.Drawing.Graphics.FromImage(this.pictureBox12XAx.Image);
            pictureBox12XAx.BackColor = BACK_COLOR;

            XAxisWrite(pictureBox12XAx, this.pictureBox12XAx.Image, gax);
            pictureBox12XAx.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            gax.Dispose();
        }

        ///軸を書く（PictureBoxの右端にライン）各軸
        private void YAxisWrite(PictureBox pb, Image bm, Graphics gr)
        {
            Keisen = new Pen(LINE_COLOR, 0.1f);
            Point pointse1 = new Point(pb.Width - 5, 0);
            Point pointse2 = new Point(pb.Width - 5, pb.Height);
            gr.DrawLine(Keisen, pointse1, pointse2);

            PointF startp, endp;
            for (int i = 0; !(i > 5); i++)
            {
                // For example, a strip 550 pixels high gives steps of 549.9 / 5 = 109.98, so the
                // ticks fall at 0, 109.98 and so on up to 549.9.
                var w = System.Convert.ToSingle(System.Convert.ToSingle(pb.Height - 0.1f) / System.Convert.ToSingle(5) * i);

                if (i == 0)
                {
                    startp = new PointF(pb.Width - 5, w);
                    endp = new PointF(pb.Width, w);
                }
                else
                {
                    // Every tick after the first is moved up by X_Y_PEN_WIDTH, so the last tick
                    // stays inside the bitmap and lines up with the chart's grid lines, which use
                    // the same shift.
                    startp = new PointF(pb.Width - 5, w - ExtendedScreen.X_Y_PEN_WIDTH);
                    endp = new PointF(pb.Width, w - ExtendedScreen.X_Y_PEN_WIDTH);
                }
                gr.DrawLine(Keisen, startp, endp);
            }
        }

        ///軸を書く（PictureBoxの上端にライン）X軸
        private void XAxisWrite(PictureBox pb, Image bm, Graphics gr)
        {
            // The axis line runs along y = 5, and the ticks hang from the top edge down to it.
            Keisen = new Pen(LINE_COLOR, 0.1f);
            Point startp2 = new Point(0, 5);
            Point end2p2 = new Point(pb.Width, 5);
            gr.DrawLine(Keisen, startp2, end2p2);

            PointF point3s, point3se;
            for (int i = 0; !(i > 5); i++)
            {
                // The width is divided into five equal steps, as DrawScale does for the chart's
                // vertical grid lines; for example, a width of 650 gives steps of 129.98.
                var x = System.Convert.ToSingle(System.Convert.ToSingle(pb.Width - 0.1f) / System.Convert.ToSingle(5) * i);

                if (i == 0)
                {
                    point3s = new PointF(x, 0);
                    point3se = new PointF(x, 5);
                }
                else
                {
                    point3s = new PointF(x - ExtendedScreen.X_Y_PEN_WIDTH, 0);
                    point3se = new PointF(x - ExtendedScreen.X_Y_PEN_WIDTH, 5);
                }
                gr.DrawLine(Keisen, point3s, point3se);
            }
        }

        /// <summary>
        /// Holds the pen made by the most recent YAxisWrite, XAxisWrite or DrawScale call; each of
        /// them replaces it with a new 0.1-wide pen in LINE_COLOR.
        /// </summary>
        public Pen Keisen { get; private set; }

        ///グラフに目盛りを入れる
		private void DrawScale(Graphics g) 
        {
            // Draws a 5×5 dotted grid with six vertical and six horizontal lines. Because the
            // division formula and the X_Y_PEN_WIDTH shift match the axis methods, the grid lines
            // meet the axis tick marks.
            Keisen = new Pen(LINE_COLOR, 0.1f);
			//ドットジると線にするだけでペンの上下をずらす必要はなくやってみると精度は良くなった。
            Keisen.DashStyle = DashStyle.Dot;
            PointF startp2, endp2;

            for (int i = 0; !(i > 5); i++) 
            {
                var x2 = System.Convert.ToSingle(System.Convert.ToSingle(pictureBox8UIGraph.Width - 0.1f) / System.Convert.ToSingle(5) * i);

                if (i == 0)
                {
                    startp2 = new PointF(x2, 0);
                    endp2 = new PointF(x2, pictureBox8UIGraph.Height);
                }
                else
                {
                    startp2 = new PointF(x2 - ExtendedScreen.X_Y_PEN_WIDTH, 0);
                    endp2 = new PointF(x2 - ExtendedScreen.X_Y_PEN_WIDTH, pictureBox8UIGraph.Height);
                }
                g.DrawLine(Keisen, startp2, endp2);
            }

            for (int i = 0; !(i > 5); i++)
            {
                var y = System.Convert.ToSingle(System.Convert.ToSingle(pictureBox8UIGraph.Height - 0.1f) / System.Convert.ToSingle(5) * i);

                if (i == 0)
                {
                    startp2 = new PointF(0,y);
                    endp2 = new PointF(pictureBox8UIGraph.Width,y);
                }
                else 
                {
                    startp2 = new PointF(0, y - ExtendedScreen.X_Y_PEN_WIDTH);
                    endp2 = new PointF(pictureBox8UIGraph.Width, y - ExtendedScreen.X_Y_PEN_WIDTH);
                }
                g.DrawLine(Keisen, startp2, endp2);
            }
		}

        /// <summary>
        /// Places the logo at a fixed spot, adds it to the form's controls, and anchors it
        /// bottom-right so it stays in the corner.
        /// </summary>
        private void InitJalvorioLogo() 
        {
            jalvorio.Location = new System.Drawing.Point(750, 580);
			this.Controls.Add(jalvorio);

			jalvorio.Anchor= (AnchorStyles.Bottom| AnchorStyles.Right);
        }

		/// <summary>
		/// Enumerates the COM ports and opens the first two whose product ID is 1 and vendor ID is
		/// 4517, storing them in device slots 0 and 1. A third match shows a notice and ends the
		/// scan.
		/// </summary>
		private void Scan() {
            int nvcCount = 0;

            _list_port = JalvorioSerialPort.EnumComPorts();
            foreach (ComPort cp in _list_port)
            {
                NvcMonitor nvc1 = null;
                

                // nvcCount ≤ 1 allows slots 0 and 1 only; for example, after two successful
                // devices nvcCount is 2, and the next match takes the branch below.
                if (cp.ProductID == 1 && cp.VenderID == 4517 && nvcCount <= 1)
                {
                    if (nvc1 == null)
                    {
                        nvc1 = SetNewNvcMonitor(cp);
                        if (nvc1 != null)
                        {
                            // Turns the start button back on (SetUIAtStart disabled it) as soon as
                            // one device passes the version check.
                            buttonStart1.Enabled = true;
                            GetModelName(nvc1,nvcCount);
                            GetConection(nvc1, nvcCount);
                        }
                    }
                    else
                    {
                        if (nvc1.IsOpen)
                        {
                            try
                            {
                                nvc1.Close();
                            }
                            catch
                            {
                                nvc1.PortName = cp.PortName;
                                nvc1.Open();
                            }
                        }
                        else
                        {
                            nvc1.PortName = cp.PortName;
                            nvc1.Open();
                        }
                    }
                    // A device that passed is set to the Stop trend and stored at slot nvcCount.
                    // NvcMonList must already have that many entries, since the list indexer does
                    // not add new ones.
                    if (nvc1 != null)
                    {
                        nvc1.Trend = enumTrend.Stop;
                        lock (LockClass._lock_NvcMon)
                        {
                            NvcMonList[nvcCount] = nvc1;
                        }
                        nvcCount++;
                    }
                }
                else if (cp.ProductID == 1 && cp.VenderID == 4517 && nvcCount > 1)
                {
                    MessageBox.Show("接続可能な機器は2台までです。", "Information", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires; it sets the flag that ends the wait
        /// loop in GetNvcVersion.
        /// </summary>
        public void OnElapsed_TimersTimer(object sender, ElapsedEventArgs e)
        {
            _time_over = true;
        }

		/// <summary>
		/// Opens a device on the port and checks its version; it returns null if the check fails. A
		/// device that passes is bound to the last tab.
		/// </summary>
		private NvcMonitor SetNewNvcMonitor(ComPort cp)
        {
            NvcMonitor nvc1 = new NvcMonitor(cp.PortName);
            nvc1 = SelectNvcFromVer(nvc1);
            if (nvc1 == null)
            {
                return nvc1;
            }

			//シリアル末尾がcsvか、タブ数i-1の通信リソースにすでに通信が割り当てられているのならば新規にタブを作る
            string previousSerialNo = GetTabsetsSerialNoL(TabsetsCount() - 1);
            string extensionCsv = previousSerialNo.Substring(previousSerialNo.Length-3,3);
            bool useInitialized = true;
            lock (LockClass._lock_NvcMon)
            {
                if (NvcMonList[TabsetsCount() - 1] != null)
                {
                    useInitialized = false;
                }
            }
            // A new tab is requested when the last tab already holds a device or its serial ends
            // in "csv". Otherwise the last tab, such as the NO_SERIAL placeholder, is reused.
            if (!useInitialized || (previousSerialNo.Substring(previousSerialNo.Length - 3, 3) == "csv"))
            {
                MakeCommunicationTab(cp.SerialNumber);//新規追加のため通信インデックスは更新しない
            }
            // This always works on the last tab, which is the new one whenever
            // MakeCommunicationTab added one.
            SetCommunicationTab(cp.SerialNumber);

            lock (LockClass._lock_NvcMon)
            {
                //オリジナルタブは未通信状態時に不具合を来すため廃止する。
                NvcMonList[TabsetsCount() - 1] = nvc1;//通信リソースのタブは別途作ったタブと関連づける
            }

           	CareControlEnabled(true);
			return nvc1;
		}

        /// <summary>
        /// Subscribes to received data before asking for the version, so the reply can be caught.
        /// It resets _nvc_ver to 0 so that a value left from an earlier device is not taken as this
        /// one's.
        /// </summary>
        private NvcMonitor SelectNvcFromVer(NvcMonitor nvc1)
        {
            nvc1.Recieved += new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
            _nvc_ver = 0.0f;
            nvc1.GetVersion();

            GetNvcVersion();
            //#27190#データ取得
            if (_nvc_ver < NVC_MIN_VER)
            {
                // A new delegate instance can be used to unsubscribe because delegates compare
                // equal by target and method.
                nvc1.Recieved -= new NvcMonitor.DataReceivedEventHandler(nvc_Recieved);
                if (nvc1.IsOpen) nvc1.Close();

                //「バージョンが取得出来ない場合はエラーメッセージを出す」
                if (_nvc_ver == 0.0f) ComErrorMessageBox("バージョンが取得出来ませんでした。\r\nNVC3000を再起動して下さい。");

                return null;
            }
            else return nvc1;
        }

        /// <summary>
        /// Waits until _nvc_ver turns nonzero or until a one-second System.Timers.Timer sets
        /// _time_over. For example, a reply after 200 ms ends the wait then; with no reply, it ends
        /// after about one second.
        /// </summary>
        private void GetNvcVersion() {
            System.Timers.Timer t = new System.Timers.Timer();
            t.Elapsed += new System.Timers.ElapsedEventHandler(OnElapsed_TimersTimer);
            t.Interval = 1000.0d;
            _time_over = false;
            t.Start();
            while (!_time_over) {
                if (_nvc_ver != 0.0F) break;
            }
            t.Stop();
            t.Dispose();
        }


        #region COM接続

        /// <summary>
        /// 通信エラーメッセージを出力する
        /// </summary>
        /// <param name="message"></param>
        public void ComErrorMessageBox(string message) 
        {
            //一度表示したら以降は表示しない
            if(ComErrorResult != DialogResult.Ignore)
                //#27233投機 コメント 追加
                ComErrorResult = MessageBox.Show(message,
                            "Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            // Whatever button the user pressed, the result is then set to Ignore, so later calls
            // skip the dialog for as long as it stays Ignore.
            if (ComErrorResult != DialogResult.Ignore)
                ComErrorResult = DialogResult.Ignore;
        }
        #endregion

        /// <summary>
        /// 通信用のタブを新規に追加する
        /// </summary>
        /// <param name="serialno">シリアル番号</param>
        /// <returns>追加したタブのインデックス。追加しなかった場合は-1</returns>
        private int MakeCommunicationTab(string serialno)
        {
            // exists marks a tab with the same serial number, and communicationCount counts tabs
            // that can communicate; either condition stops a new tab from being made.
            bool exists = false;
            int communicationCount = 0;
            lock (LockClass._lock_TabSets)
            {
                foreach (Tabset ts in TabSets)
                {
                    if (serialno == ts.SerialNoL) exists = true;
                    if (ts.CanCommunicationFL) communicationCount++;
                    // The loop stops at the second tab that can communicate; no tab is made then,
                    // so the duplicate check needs no later tabs.
                    if (communicationCount == 2)
                    {
                        break;
                    }
                }
                // For example, with a file tab and one device tab, the count is 1, so a new serial
                // B is added at index 2. The last tab page is then selected and made active, and a
                // null device slot is appended to keep both lists the same length.
                if (!exists && communicationCount < 2)
                {
                    Tabset newTabset = new Tabset(serialno, true);
                    TabSets.Add(newTabset);
                    tabControl1.SelectedIndex = tabControl1.TabPages.Count - 1;
                    ActiveTabIndex = tabControl1.SelectedIndex;
                    lock (LockClass._lock_NvcMon)
                    {
                        NvcMonList.Add(null);
                    }
                    return TabSets.IndexOf(newTabset);
                }
            }
            // -1 means the serial number was already present or two communication tabs already
            // exist.
            return -1;
        }

        /// <summary>
        /// 最後のタブを通信用に設定する
        /// </summary>
        /// <param name="name">シリアル番号</param>
        private void SetCommunicationTab(string name)
        {
            // Resets the last tab to a communication-ready state: communication, recording and
            // auto-scale are off, the serial number is the given name, and it is marked as able to
            // communicate. It requires tabControl1 to have at least TabsetsCount() pages.
            SetTabsetsCommunicatoinF(TabsetsCount() - 1, false);
            SetTabsetsRecordF(TabsetsCount() - 1, false);
            SetTabsetsAutoScaleF(TabsetsCount() - 1, false);
            SetTabsetsSerialNoL(TabsetsCount() - 1, name);
            SetTabsetsCanCommunicationF(TabsetsCount() - 1, true);
            // The tab page title shows the serial number, matching the title InitTab sets from the
            // stored serial.
            tabControl1.TabPages[TabsetsCount() - 1].Text = name;
        }
    }
}
