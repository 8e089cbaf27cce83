/*
 * Sets up the monitoring graph window and the temporary data files behind it. InitUIGraph is the
 * entry point: it lays out controls in a fixed sequence, placing most of them from the shared
 * ORIGIN point and CONTROL_G_SPACE row spacing and anchoring them so they follow the form's edges
 * on resize. Wherever code sets a control's initial state, it detaches the change handler first
 * and reattaches it afterward, so setup does not fire the handler. The Y-axis helpers fill tick
 * labels from a min and max and return the step. The temp-file helpers build a path by inserting a
 * serial number into PathName.TempFile before its last four characters.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// Detaches UIGraph_SizeChanged while shrinking the form to MinimumSize, so the resize
        /// handler does not run for this initial size, then reattaches it; in C#, removing a
        /// handler that is not attached does nothing.
        /// </summary>
        private void InitThis()
        {
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.SizeChanged -= new System.EventHandler(this.UIGraph_SizeChanged);
            this.Size = this.MinimumSize;
            this.SizeChanged += new System.EventHandler(this.UIGraph_SizeChanged);
        }

        /// <summary>
        /// 機器からデータを取得しない運転データファイルを作る
        /// </summary>
        /// <param name="serialno"></param>
        private void MakeFileTempHistoricalDataNonCommu(string serialno)
        {
            // Example: a serial "AB12.csv" becomes "AB12csv" after RemoveDot and then "AB12" after
            // RemoveCsv; this stripped form is what goes into the new file's path.
            string tempSirialNo = RemoveDot(serialno);
            tempSirialNo = RemoveCsv(tempSirialNo);
            
            // A file is created only when the path from InsertTempFileSirialNo does not exist yet
            // and serialno is not NO_SERIAL; an existing file is left as it is.
            if (!FileExistCheck(InsertTempFileSirialNo(serialno)) && serialno != NO_SERIAL)
            {
                // Inserting at TempFile.Length - 4 puts the serial just before the last four
                // characters of the template path, such as a ".csv" extension; MakeDataFile
                // receives the unstripped serialno.
                MakeDataFile(PathName.TempFile.Insert(PathName.TempFile.Length - 4, tempSirialNo), serialno);
            }
        }

        /// <summary>
        /// Returns str with every '.' removed; more characters can be stripped by adding them to
        /// removeChars. A null str throws on Replace.
        /// </summary>
        public string RemoveDot(string str)
        {
            char[] removeChars = new char[] { '.' };

            foreach (char C in removeChars)
            {
                str = str.Replace(C.ToString(), "");
            }
            return str;
        }

        public string RemoveCsv(string str)
        {
            // Only a lowercase "csv" ending is removed, and only those three letters, so a dot
            // before them stays unless RemoveDot ran first; str needs at least three characters or
            // Substring throws ArgumentOutOfRangeException.
            if (str.Substring(str.Length - 3, 3) == "csv")
            {
                str = str.Substring(0, str.Length - 3);
            }
            return str;
        }

        /// <summary>
        /// Recreates the temp file for fileserial: if IsFileLocked reports it free, the old file is
        /// deleted and MakeDataFile writes a fresh one for serialno; File.Delete does not throw
        /// when the file is absent.
        /// </summary>
        private void TempFileDeleatAndMake(string serialno, string fileserial)
        {
            string Path = PathName.TempFile.Insert(PathName.TempFile.Length - 4, fileserial);
            // The active tab's serial, not the serialno argument, decides whether QuestionMBox is
            // shown for a locked file and which index it receives.
            string serialno1 = GetTabsetsSerialNoL(ActiveTabIndex);
            if (!IsFileLocked(Path))
            {
                System.IO.File.Delete(Path);
                MakeDataFile(Path, serialno);
            }
            else if (serialno1!=NO_SERIAL)QuestionMBox(Path, GetIndexFromSerialNo(serialno1));
        }

        private string InsertTempFileSirialNo(string sirialno)
        {
            string Path;
            // Accepts an all-lowercase or all-uppercase extension and drops four characters
            // including the dot: "AB12.CSV" inserts "AB12", while "AB12" or a mixed-case
            // "AB12.Csv" is inserted whole. Strings under three characters make Substring throw.
            if (sirialno.Substring(sirialno.Length - 3, 3) == "csv" || sirialno.Substring(sirialno.Length - 3, 3) == "CSV")
                
                Path=PathName.TempFile.Insert(PathName.TempFile.Length - 4, sirialno.Substring(0, sirialno.Length - 4));
            else
                Path = PathName.TempFile.Insert(PathName.TempFile.Length - 4, sirialno);
            return Path;
        }

        /// <summary>
        /// Y軸、各項目の最大値、最小値からY軸に描画する目盛用”int”Labelを初期設定する
        /// </summary>
        /// <param name="label">
        /// Y軸目盛用Labelリスト
        /// </param>
        /// <param name="max">
        /// 該当項目の最大値
        /// </param>
        /// <param name="min">
        /// 該当項目の最小値
        /// </param>
        private int InitSetYAxisLabelInt(List<Label> label, int max, int min)
        {
            // Labels are filled in list order from min upward, so the list must run from the
            // bottom tick to the top.
            int I = 0;

            // Integer division truncates the step: max 103, min 0 gives 20, so six labels read 0,
            // 20, 40, 60, 80, 100 and the top one falls short of max; max equal to min gives 0 and
            // every label shows min.
            int Standerd=(max - min) / 5;

            foreach (Label lb in label)
            {
                lb.Text = (min + Standerd * I).ToString();
                I++;
            }
            return Standerd;
        }

        /// <summary>
        /// Y軸、各項目の最大値、最小値からY軸に描画する目盛用”float”Labelを初期設定する
        /// </summary>
        /// <param name="label">
        /// Y軸目盛用Labelリスト
        /// </param>
        /// <param name="max">
        /// 該当項目の最大値
        /// </param>
        /// <param name="min">
        /// 該当項目の最小値
        /// </param>
        private float InitSetYAxisLabelFlo(List<Label> label, float max, float min)
        {
            int I = 0;

            float Standerd = (max - min) / 5;

            // The step is formatted and parsed back so the labels are spaced by the displayed
            // one-decimal value rather than the raw quotient; if parsing fails, TryParse sets
            // Standerd to 0 and every label shows min.
            float.TryParse(FloatToStringOneDecimalPlaces(Standerd), out Standerd);

            foreach (Label lb in label)
            {
                lb.Text = FloatToStringOneDecimalPlaces(min + Standerd * I);
                I++;
            }
            // Rounds the returned step to one decimal with Math.Round's default to-even midpoint
            // rule, e.g. 2.25 scales to 22.5, rounds to 22 and returns 2.2.
            Standerd = (float)Math.Round(Standerd * 10d) / 10;
            return Standerd;
        }

        /// <summary>
        /// 運転データを保存する為のファォルダを作成
        /// </summary>
        private void MakeDirectry()
        {
            // The folder must exist before the notice file is written into it.
            PathName.MakeDirectory();

            // Creates a marker file whose name is the notice that files in this folder are deleted
            // automatically. The name is appended directly to PathName.HistoricalData, so that
            // path must end with a separator. With append false an existing file is overwritten,
            // and disposing at once leaves it empty.
            StreamWriter sw = new StreamWriter(PathName.HistoricalData + "注意：このフォルダ内のファイルは自動で削除されます。", false, System.Text.Encoding.GetEncoding("shift_jis"));
            sw.Dispose();

        }

        /// <summary>
        /// InitTextBox must come after InitLabel, because AxisTexttoTBox copies the text of the end
        /// tick labels and then hides them.
        /// </summary>
        private void InitUIGraph()
        {
            InitCheckBox();

            InitgroupBoxEntity();

            InitLabel();

            InitTextBox();

            InitComboBoxes();

            InitToolStripMenuItem();

            InitButtons();

            InitTab();

            InitPens();

            InitPenPictureBox();

            InitPictureBox();

            InitTempEntity();
            
            InitPressuereEntity();

            XAxLabelLocation();

            InitGraph();
        }

        private void InitCheckBox()
        {

            // Handlers come off before the six boxes are checked, so checkBox_CheckedChanged is
            // not raised for the initial state, and go back on afterward so later clicks reach it.
            checkBoxPress1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxVaperT1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxBathT1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxCoolerT1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxRev1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxMpress1.CheckedChanged -= new System.EventHandler(this.checkBox_CheckedChanged);

            checkBoxPress1.Checked = true;
            checkBoxVaperT1.Checked = true;
            checkBoxBathT1.Checked = true;
            checkBoxCoolerT1.Checked = true;
            checkBoxRev1.Checked = true;
            checkBoxMpress1.Checked = true;

            checkBoxPress1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxVaperT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxBathT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxCoolerT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxRev1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            checkBoxMpress1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);

            int I = 0;

            foreach (CheckBox chk in DisplayCheckBox1)
            {
                // Boxes stack one row per CONTROL_G_SPACE at ORIGIN.X + 62; the third box (I = 2)
                // sits at ORIGIN.Y + 2 * CONTROL_G_SPACE, the same row as the third value text
                // box. DisplayCheckBox1[I] is the same control as chk.
                chk.Location = new Point(ORIGIN.X + 62, ORIGIN.Y + I * CONTROL_G_SPACE);
                DisplayCheckBox1[I].Anchor = AnchorStyles.Top | AnchorStyles.Right;
                I++;
            }

            // Fixed pixel coordinates rather than ORIGIN-based rows, anchored bottom-left so these
            // stay in the lower-left corner on resize.
            checkBoxHoming.Location = new Point(17, 571);
            labelHoming.Location = new Point(34, 586);
            checkBoxHoming.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelHoming.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;


            checkBoxRange.Location = new Point(615, 545);
            checkBoxRange.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            // Same detach, set, reattach pattern, so checkBoxRange_CheckedChanged is not raised
            // for the initial checked state.
            checkBoxRange.CheckedChanged -= new System.EventHandler(this.checkBoxRange_CheckedChanged);
            checkBoxRange.Checked = true;
            checkBoxRange.CheckedChanged += new System.EventHandler(this.checkBoxRange_CheckedChanged);

        }

        private void InitgroupBoxEntity()
        {
            // Placed 3 px left of and 56 px above ORIGIN, just over the first row of value boxes,
            // and anchored Top | Right like them so it moves with them.
            groupBoxSelecter1.Location = new Point(ORIGIN.X - 3, ORIGIN.Y - 56);
            groupBoxSelecter1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        }

        private void InitLabel()
        {
            #region　移動

            labelEntitySetP1.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            labelMode1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            label3Time.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            labelElapsed1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label15YScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            labelYScale2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label16XScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            labelXScale2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            // A label anchored Bottom only is tied to neither side horizontally, so WinForms
            // shifts it by half of any width change, spreading the X-axis ticks as the form
            // widens.
            label17XAx.Anchor = AnchorStyles.Bottom;

            label17XAx.BackColor = BACK_COLOR;
            label17XAx.ForeColor = TEXT_COLOR;

            label18XAx1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label18XAx1.BackColor = BACK_COLOR;
            label18XAx1.ForeColor = TEXT_COLOR;

            label19XAx2.Anchor = AnchorStyles.Bottom;

            label19XAx2.BackColor = BACK_COLOR;
            label19XAx2.ForeColor = TEXT_COLOR;

            label20XAx3.Anchor = AnchorStyles.Bottom;

            label20XAx3.BackColor = BACK_COLOR;
            label20XAx3.ForeColor = TEXT_COLOR;

            label21XAx4.Anchor = AnchorStyles.Bottom;

            label21XAx4.BackColor = BACK_COLOR;
            label21XAx4.ForeColor = TEXT_COLOR;

            label22XAx5.Anchor = AnchorStyles.Bottom;

            label22XAx5.BackColor = BACK_COLOR;
            label22XAx5.ForeColor = TEXT_COLOR;

            label23XAx6.Anchor = AnchorStyles.Bottom;

            label23XAx6.BackColor = BACK_COLOR;
            label23XAx6.ForeColor = TEXT_COLOR;

            label42Xday1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label42Xday1.BackColor = BACK_COLOR;
            label42Xday1.ForeColor = TEXT_COLOR;

            label43Xday2.Anchor = AnchorStyles.Bottom;

            label43Xday2.BackColor = BACK_COLOR;
            label43Xday2.ForeColor = TEXT_COLOR;

            label44Xday3.Anchor = AnchorStyles.Bottom;

            label44Xday3.BackColor = BACK_COLOR;
            label44Xday3.ForeColor = TEXT_COLOR;

            label45Xday4.Anchor = AnchorStyles.Bottom;

            label45Xday4.BackColor = BACK_COLOR;
            label45Xday4.ForeColor = TEXT_COLOR;

            label46Xday5.Anchor = AnchorStyles.Bottom;

            label46Xday5.BackColor = BACK_COLOR;
            label46Xday5.ForeColor = TEXT_COLOR;

            label47Xday6.Anchor = AnchorStyles.Bottom;

            label47Xday6.BackColor = BACK_COLOR;
            label47Xday6.ForeColor = TEXT_COLOR;

            // For each Y axis the lowest tick label is Bottom | Left, the highest Top | Left and
            // the middle ones Left only, so the ends stay pinned to the form's bottom and top
            // while each middle label moves by half of any height change.
            label24YT1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label24YT1.BackColor = BACK_COLOR;
            label24YT1.ForeColor = TEXT_COLOR;

            label25YT2.Anchor = AnchorStyles.Left;

            label25YT2.BackColor = BACK_COLOR;
            label25YT2.ForeColor = TEXT_COLOR;

            label26YT3.Anchor = AnchorStyles.Left;

            label26YT3.BackColor = BACK_COLOR;
            label26YT3.ForeColor = TEXT_COLOR;

            label27YT4.Anchor = AnchorStyles.Left;

            label27YT4.BackColor = BACK_COLOR;
            label27YT4.ForeColor = TEXT_COLOR;

            label28YT5.Anchor = AnchorStyles.Left;

            label28YT5.BackColor = BACK_COLOR;
            label28YT5.ForeColor = TEXT_COLOR;

            label29YT6.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            label29YT6.BackColor = BACK_COLOR;
            label29YT6.ForeColor = TEXT_COLOR;

            // Positions the six temperature tick labels against pictureBox11TempAx; the same call
            // follows below for the pressure axis and the third axis.
            SetYAxLabelLocation(YAxT, pictureBox11TempAx);

            label30YP1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label30YP1.BackColor = BACK_COLOR;
            label30YP1.ForeColor = TEXT_COLOR;

            label31YP2.Anchor = AnchorStyles.Left;

            label31YP2.BackColor = BACK_COLOR;
            label31YP2.ForeColor = TEXT_COLOR;

            label32YP3.Anchor = AnchorStyles.Left;

            label32YP3.BackColor = BACK_COLOR;
            label32YP3.ForeColor = TEXT_COLOR;

            label33YP4.Anchor = AnchorStyles.Left;

            label33YP4.BackColor = BACK_COLOR;
            label33YP4.ForeColor = TEXT_COLOR;

            label34YP5.Anchor = AnchorStyles.Left;

            label34YP5.BackColor = BACK_COLOR;
            label34YP5.ForeColor = TEXT_COLOR;

            label35YP6.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            label35YP6.BackColor = BACK_COLOR;
            label35YP6.ForeColor = TEXT_COLOR;

            SetYAxLabelLocation(YAxP, pictureBox10PressAx);

            label36YR1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label36YR1.BackColor = BACK_COLOR;
            label36YR1.ForeColor = TEXT_COLOR;

            label37YR2.Anchor = AnchorStyles.Left;

            label37YR2.BackColor = BACK_COLOR;
            label37YR2.ForeColor = TEXT_COLOR;

            label38YR3.Anchor = AnchorStyles.Left;

            label38YR3.BackColor = BACK_COLOR;
            label38YR3.ForeColor = TEXT_COLOR;

            label39YR4.Anchor = AnchorStyles.Left;

            label39YR4.BackColor = BACK_COLOR;
            label39YR4.ForeColor = TEXT_COLOR;

            label40YR5.Anchor = AnchorStyles.Left;

            label40YR5.BackColor = BACK_COLOR;
            label40YR5.ForeColor = TEXT_COLOR;

            label41YR6.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            label41YR6.BackColor = BACK_COLOR;
            label41YR6.ForeColor = TEXT_COLOR;

            SetYAxLabelLocation(_y_ax_r, pictureBox9RevAx);

            label48d.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label49h.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label50m.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            label51s.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            labelRSpan.BackColor = BACK_COLOR;
            labelRSpan.ForeColor = TEXT_COLOR;

            labelPSpan.BackColor = BACK_COLOR;
            labelPSpan.ForeColor = TEXT_COLOR;

            labelTSpan.BackColor = BACK_COLOR;
            labelTSpan.ForeColor = TEXT_COLOR;

            int I = 0;

            foreach (Label lbl in EntityLabel1)
            {
                lbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                // Each entity label sits 16 px below its row's check box and 2 px left of it.
                lbl.Location = new Point(ORIGIN.X + 60, ORIGIN.Y + 16 + I * CONTROL_G_SPACE);
                I++;
            }

            // _press_entity[1] matches index 0 of comboBoxPEntity1, which InitComboBoxes fills
            // starting from _press_entity[1].
            labelEntityP1.Text = _press_entity[1];
            labelEntityMP1.Text = _press_entity[1];
            
            // The mode and elapsed labels sit 14 px above their text boxes in InitTextBox
            // (ORIGIN.Y + 300 and + 336); this Top | Right anchor replaces the one set earlier in
            // this method.
            labelMode1.Location = new Point(ORIGIN.X, ORIGIN.Y + 336 - 50);
            labelMode1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelMode1.Text = "運転モード";

            labelElapsed1.Location = new Point(ORIGIN.X, ORIGIN.Y + 372 - 50);
            labelElapsed1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelElapsed1.Text = "経過時間";

            // Puts the label at the left edge of pictureBox12XAx with its bottom edge on the box's
            // bottom edge.
            labelTotal.Location = new Point(this.pictureBox12XAx.Location.X, this.pictureBox12XAx.Location.Y + this.pictureBox12XAx.Height - this.labelTotal.Height);
            labelTotal.BackColor = BACK_COLOR;
            labelTotal.ForeColor = TEXT_COLOR;
            labelTotal.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelTotal.Text = "Total Time: 00:00:00";

            #endregion
        }

        /// <summary>
        /// Y軸目盛ラベルを自動設定する
        /// </summary>
        private void SetYAxLabelLocation(List<Label> ltlabel, PictureBox pb)
        {
            int I = 0;
            foreach (Label Ltbl in ltlabel)
            {
                // X right-aligns each label 10 px inside the box's right edge; Y starts 20 px
                // below the box's bottom and climbs Height / 5 + 5 per label. Example: a box at Y
                // 100 with height 200 gives 320, 275, 230, 185, 140 and 95, so the list must hold
                // the bottom tick first.
                Ltbl.Location = new Point(pb.Location.X + pb.Width - Ltbl.Width - 10, pb.Location.Y + pb.Height + 20 - I * ((pb.Height / 5) + 5));
                I++;
            }
        }

        private void InitTextBox()
        {

            int I = 0;
            // Value boxes share the rows of the check boxes and entity labels at ORIGIN.X, and are
            // disabled so the user cannot edit them.
            foreach (TextBox txt in ValueTextBox1)
            {
                txt.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                txt.Location = new Point(ORIGIN.X, ORIGIN.Y + I * CONTROL_G_SPACE);

                txt.Enabled = false;
                txt.BackColor = DISABLE_TEXTBOX_COLOR;

                I++;
            }

            //最新データ
            textBox11Now.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            // textBox11Now is disabled but keeps its own back color, unlike the other disabled
            // boxes here.
            textBox11Now.Enabled = false;
            //Y軸スケールの単位
            textBox13YScale.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox13YScale.Enabled = false;
            textBox13YScale.BackColor = DISABLE_TEXTBOX_COLOR;
            //X軸スケールの単位
            textBox14XScaleD.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox14XScaleD.ForeColor = TEXTBOX_FORE;
            textBox15XScaleH.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox15XScaleH.ForeColor = TEXTBOX_FORE;
            textBox16XScaleM.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox16XScaleM.ForeColor = TEXTBOX_FORE;
            textBox17XScaleS.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox17XScaleS.ForeColor = TEXTBOX_FORE;
            //Y軸スケールの最大・最小値
            textBox18RH.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            textBox18RH.Enabled = false;
            textBox18RH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox19RL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox19RL.Enabled = false;
            textBox19RL.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox20PH.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            textBox20PH.Enabled = false;
            textBox20PH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox21PL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox21PL.Enabled = false;
            textBox21PL.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox22TH.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            textBox22TH.Enabled = false;
            textBox22TH.BackColor = DISABLE_TEXTBOX_COLOR;
            textBox23TL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBox23TL.Enabled = false;
            textBox23TL.BackColor = DISABLE_TEXTBOX_COLOR;

            // The max/min boxes are placed over the axis picture boxes first, then take over the
            // text of the top and bottom tick labels, which are hidden.
            TBoxSetLocation();
            AxisTexttoTBox();

            //運転モード
            textBoxMode1.Location = new Point(ORIGIN.X, ORIGIN.Y + (350 - 50));
            textBoxMode1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            textBoxMode1.Enabled = false;


            //運転時間
            textBoxElapsed1.Location = new Point(ORIGIN.X, ORIGIN.Y + (386 - 50));
            textBoxElapsed1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            textBoxElapsed1.Enabled = false;

            textBoxElapsed1.BackColor = DISABLE_TEXTBOX_COLOR;

            // Each check box is placed relative to the control above it, so moving textBoxElapsed1
            // moves both.
            checkBox1AutoSelect.Location = new Point(ORIGIN.X, textBoxElapsed1.Location.Y + 25);
            checkBox1AutoSelect.Text = "データを自動選択";

            checkBox2Slave.Location = new Point(ORIGIN.X, checkBox1AutoSelect.Location.Y + 20);
            checkBox2Slave.Text = "機器に連動保存";

            checkBox1AutoSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            checkBox2Slave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

        }

        private void TBoxSetLocation()
        {
            // Max boxes sit 5 px inside the top-left of each axis picture box and min boxes 20 px
            // above its bottom, which matches their Top and Bottom anchors in InitTextBox.
            textBox18RH.Location = new Point(pictureBox9RevAx.Location.X + 5, pictureBox9RevAx.Location.Y + 5);
            textBox19RL.Location = new Point(pictureBox9RevAx.Location.X + 5, pictureBox9RevAx.Location.Y + pictureBox9RevAx.Height - 20);

            textBox20PH.Location = new Point(pictureBox10PressAx.Location.X + 5, pictureBox10PressAx.Location.Y + 5);
            textBox21PL.Location = new Point(pictureBox10PressAx.Location.X + 5, pictureBox10PressAx.Location.Y + pictureBox10PressAx.Height - 20);

            textBox22TH.Location = new Point(pictureBox11TempAx.Location.X + 5, pictureBox11TempAx.Location.Y + 5);
            textBox23TL.Location = new Point(pictureBox11TempAx.Location.X + 5, pictureBox11TempAx.Location.Y + pictureBox11TempAx.Height - 20);
        }

        /// <summary>
        /// Y軸の最大/最小値のLabelテキストをTextBoxに反映して、非表示に
        /// </summary>
        private void AxisTexttoTBox()
        {
            // Labels ending in 6 are the top ticks and those ending in 1 the bottom ticks, so H
            // boxes get the maximum text and L boxes the minimum.
            textBox18RH.Text = label41YR6.Text;
            textBox19RL.Text = label36YR1.Text;

            textBox20PH.Text = label35YP6.Text;
            textBox21PL.Text = label30YP1.Text;

            textBox22TH.Text = label29YT6.Text;
            textBox23TL.Text = label24YT1.Text;

            label41YR6.Visible = false;
            label36YR1.Visible = false;

            label35YP6.Visible = false;
            label30YP1.Visible = false;

            label29YT6.Visible = false;
            label24YT1.Visible = false;

        }



        private void InitComboBoxes()
        {
            // Adds only _temp_entity[1] and [2], so combo index 0 corresponds to entity 1.
            for (int I = 1; I < 3; I++)
            {
                comboBoxTEntity1.Items.Add(_temp_entity[I]);

            }

            comboBoxTEntity1.SelectedIndexChanged -= new System.EventHandler(this.comboBoxTEntity1_SelectedIndexChanged);
            comboBoxTEntity1.SelectedIndex = 0;
            // Set by hand because the handler is detached while SelectedIndex changes; 1 matches
            // index 0 under the offset above.
            TDisplayEntity = 1;
            comboBoxTEntity1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTEntity1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            comboBoxTEntity1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTEntity1_SelectedIndexChanged);

            // Five pressure items, _press_entity[1] through [5], so index 0 is again entity 1;
            // unlike the temperature box, no display field is set here.
            for (int I = 1; I <= 5; I++)
            {
                comboBoxPEntity1.Items.Add(_press_entity[I]);
            }

            comboBoxPEntity1.SelectedIndexChanged -= new System.EventHandler(this.comboBoxPEntity1_SelectedIndexChanged);
            comboBoxPEntity1.SelectedIndex = 0;
            comboBoxPEntity1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPEntity1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            comboBoxPEntity1.SelectedIndexChanged += new System.EventHandler(this.comboBoxPEntity1_SelectedIndexChanged);

        }

        private void InitToolStripMenuItem()
        {
            // Every file and run menu item starts disabled. Only the shortcut keys are set here:
            // Ctrl+G starts a run and Ctrl+T stops it (Ctrl+P is 画面印刷).
            保存ToolStripMenuItem.Enabled = false;
            設定を開くToolStripMenuItem.Enabled = false;
            設定の保存ToolStripMenuItem.Enabled = false;
            運転停止ToolStripMenuItem.Enabled = false;
            運転開始ToolStripMenuItem.Enabled = false;
            保存間隔ToolStripMenuItem.Enabled = false;
            保存先の指定ToolStripMenuItem.Enabled = false;

            運転開始ToolStripMenuItem.ShortcutKeys = (Keys.G | Keys.Control);
            運転停止ToolStripMenuItem.ShortcutKeys = (Keys.T | Keys.Control);
        }
    }
}
