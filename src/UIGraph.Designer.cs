using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

using System.Drawing;
using JALVORIO.NVC_3000;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {
        /// <summary>
        /// Layout is suspended until every control is configured, so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UIGraph));
            this.checkBoxPress1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxPressure1 = new System.Windows.Forms.PictureBox();
            this.checkBoxBathT1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxBathT1 = new System.Windows.Forms.PictureBox();
            this.checkBoxCoolerT1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxCoolerT1 = new System.Windows.Forms.PictureBox();
            this.checkBoxRev1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxRevolution1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.開くOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定を開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定の保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.印刷プレビューToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.画面印刷ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.終了ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存間隔ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存先の指定ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.運転MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.運転開始ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.運転停止ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.バージョンToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonStart1 = new System.Windows.Forms.Button();
            this.button2AutoScale = new System.Windows.Forms.Button();
            this.button3StartPoint = new System.Windows.Forms.Button();
            this.button4QuickReturn = new System.Windows.Forms.Button();
            this.button5Back = new System.Windows.Forms.Button();
            this.button6Stop = new System.Windows.Forms.Button();
            this.button7Next = new System.Windows.Forms.Button();
            this.button8RapidTraverse = new System.Windows.Forms.Button();
            this.button9EndPoint = new System.Windows.Forms.Button();
            this.button10Up = new System.Windows.Forms.Button();
            this.button11Down = new System.Windows.Forms.Button();
            this.checkBoxMpress1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxMarkPress1 = new System.Windows.Forms.PictureBox();
            this.checkBoxMtemp1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxMarkTemp1 = new System.Windows.Forms.PictureBox();
            this.labelMode1 = new System.Windows.Forms.Label();
            this.label3Time = new System.Windows.Forms.Label();
            this.labelElapsed1 = new System.Windows.Forms.Label();
            this.checkBoxVaperT1 = new System.Windows.Forms.CheckBox();
            this.pictureBoxVaperT1 = new System.Windows.Forms.PictureBox();
            this.label15YScale = new System.Windows.Forms.Label();
            this.label16XScale = new System.Windows.Forms.Label();
            this.button12YExtend = new System.Windows.Forms.Button();
            this.button13YReduce = new System.Windows.Forms.Button();
            this.button14XExtend = new System.Windows.Forms.Button();
            this.button15XReduce = new System.Windows.Forms.Button();
            this.label48d = new System.Windows.Forms.Label();
            this.label49h = new System.Windows.Forms.Label();
            this.label50m = new System.Windows.Forms.Label();
            this.label51s = new System.Windows.Forms.Label();
            this.labelEntityVT1 = new System.Windows.Forms.Label();
            this.labelEntityBT1 = new System.Windows.Forms.Label();
            this.labelEntityCT1 = new System.Windows.Forms.Label();
            this.labelEntityR1 = new System.Windows.Forms.Label();
            this.labelEntityMP1 = new System.Windows.Forms.Label();
            this.labelEntityMT1 = new System.Windows.Forms.Label();
            this.labelEntityP1 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.buttonCom1 = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.checkBox10ComS = new System.Windows.Forms.CheckBox();
            this.checkBox9ComF = new System.Windows.Forms.CheckBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.閉じるToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ファイルを開くToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全画面拡大表示toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.表示データの削除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelTotal = new System.Windows.Forms.Label();
            this.labelTSpan = new System.Windows.Forms.Label();
            this.labelPSpan = new System.Windows.Forms.Label();
            this.labelRSpan = new System.Windows.Forms.Label();
            this.pictureBox_right = new System.Windows.Forms.PictureBox();
            this.pictureBox_lower = new System.Windows.Forms.PictureBox();
            this.pictureBox_left = new System.Windows.Forms.PictureBox();
            this.pictureBox_uper = new System.Windows.Forms.PictureBox();
            this.pictureBox14Bar = new System.Windows.Forms.PictureBox();
            this.pictureBox13Marker = new System.Windows.Forms.PictureBox();
            this.textBox22TH = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox23TL = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox20PH = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox21PL = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox19RL = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox18RH = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.label41YR6 = new System.Windows.Forms.Label();
            this.label40YR5 = new System.Windows.Forms.Label();
            this.label39YR4 = new System.Windows.Forms.Label();
            this.label38YR3 = new System.Windows.Forms.Label();
            this.label37YR2 = new System.Windows.Forms.Label();
            this.label36YR1 = new System.Windows.Forms.Label();
            this.label35YP6 = new System.Windows.Forms.Label();
            this.label24YT1 = new System.Windows.Forms.Label();
            this.label47Xday6 = new System.Windows.Forms.Label();
            this.label34YP5 = new System.Windows.Forms.Label();
            this.label46Xday5 = new System.Windows.Forms.Label();
            this.label33YP4 = new System.Windows.Forms.Label();
            this.label23XAx6 = new System.Windows.Forms.Label();
            this.label30YP1 = new System.Windows.Forms.Label();
            this.label45Xday4 = new System.Windows.Forms.Label();
            this.label25YT2 = new System.Windows.Forms.Label();
            this.label22XAx5 = new System.Windows.Forms.Label();
            this.label32YP3 = new System.Windows.Forms.Label();
            this.label44Xday3 = new System.Windows.Forms.Label();
            this.label26YT3 = new System.Windows.Forms.Label();
            this.label21XAx4 = new System.Windows.Forms.Label();
            this.label31YP2 = new System.Windows.Forms.Label();
            this.label43Xday2 = new System.Windows.Forms.Label();
            this.label27YT4 = new System.Windows.Forms.Label();
            this.label20XAx3 = new System.Windows.Forms.Label();
            this.label28YT5 = new System.Windows.Forms.Label();
            this.label42Xday1 = new System.Windows.Forms.Label();
            this.label29YT6 = new System.Windows.Forms.Label();
            this.label19XAx2 = new System.Windows.Forms.Label();
            this.pictureBox8UIGraph = new System.Windows.Forms.PictureBox();
            this.label18XAx1 = new System.Windows.Forms.Label();
            this.label17XAx = new System.Windows.Forms.Label();
            this.pictureBox9RevAx = new System.Windows.Forms.PictureBox();
            this.pictureBox10PressAx = new System.Windows.Forms.PictureBox();
            this.pictureBox12XAx = new System.Windows.Forms.PictureBox();
            this.pictureBox11TempAx = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.labelEntitySetT1 = new System.Windows.Forms.Label();
            this.labelEntitySetP1 = new System.Windows.Forms.Label();
            this.comboBoxPEntity1 = new System.Windows.Forms.ComboBox();
            this.comboBoxTEntity1 = new System.Windows.Forms.ComboBox();
            this.groupBoxSelecter1 = new System.Windows.Forms.GroupBox();
            this.checkBox1AutoSelect = new System.Windows.Forms.CheckBox();
            this.checkBox2Slave = new System.Windows.Forms.CheckBox();
            this.groupBox1Save = new System.Windows.Forms.GroupBox();
            this.textBoxSerial2 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxSerial1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.pictureBoxSave2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxSave1 = new System.Windows.Forms.PictureBox();
            this.printDialog2 = new System.Windows.Forms.PrintDialog();
            this.textBox13YScale = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox17XScaleS = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox16XScaleM = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox15XScaleH = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox14XScaleD = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxElapsed1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBox11Now = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxMode1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxMarkTemp1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxMarkPress1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxRevolution1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxCoolerT1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxBathT1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxVaperT1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.textBoxPressure1 = new JALVORIO.NVC_3000.MONITOR.CustomTextBox();
            this.jalvorioSerialPort1 = new JALVORIO.NVC_3000.MONITOR.JalvorioSerialPort();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.checkBoxHoming = new System.Windows.Forms.CheckBox();
            this.labelHoming = new System.Windows.Forms.Label();
            this.labelYScale2 = new System.Windows.Forms.Label();
            this.labelXScale2 = new System.Windows.Forms.Label();
            this.checkBoxRange = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressure1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBathT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCoolerT1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRevolution1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarkPress1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarkTemp1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVaperT1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_uper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14Bar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13Marker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8UIGraph)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9RevAx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10PressAx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12XAx)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11TempAx)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.groupBoxSelecter1.SuspendLayout();
            this.groupBox1Save.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxPress1
            // 
            this.checkBoxPress1.AutoSize = true;
            this.checkBoxPress1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxPress1.Location = new System.Drawing.Point(858, 89);
            this.checkBoxPress1.Name = "checkBoxPress1";
            this.checkBoxPress1.Size = new System.Drawing.Size(53, 16);
            this.checkBoxPress1.TabIndex = 2;
            this.checkBoxPress1.Text = "Press";
            this.checkBoxPress1.UseVisualStyleBackColor = true;
            this.checkBoxPress1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxPressure1
            // 
            this.pictureBoxPressure1.Location = new System.Drawing.Point(797, 123);
            this.pictureBoxPressure1.Name = "pictureBoxPressure1";
            this.pictureBoxPressure1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxPressure1.TabIndex = 1;
            this.pictureBoxPressure1.TabStop = false;
            this.pictureBoxPressure1.Click += new System.EventHandler(this.pictureBox1Pressure_Click);
            // 
            // checkBoxBathT1
            // 
            this.checkBoxBathT1.AutoSize = true;
            this.checkBoxBathT1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxBathT1.Location = new System.Drawing.Point(860, 190);
            this.checkBoxBathT1.Name = "checkBoxBathT1";
            this.checkBoxBathT1.Size = new System.Drawing.Size(48, 16);
            this.checkBoxBathT1.TabIndex = 0;
            this.checkBoxBathT1.Text = "Bath";
            this.checkBoxBathT1.UseVisualStyleBackColor = true;
            this.checkBoxBathT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxBathT1
            // 
            this.pictureBoxBathT1.Location = new System.Drawing.Point(798, 222);
            this.pictureBoxBathT1.Name = "pictureBoxBathT1";
            this.pictureBoxBathT1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxBathT1.TabIndex = 1;
            this.pictureBoxBathT1.TabStop = false;
            this.pictureBoxBathT1.Click += new System.EventHandler(this.pictureBox3BathT_Click);
            // 
            // checkBoxCoolerT1
            // 
            this.checkBoxCoolerT1.AutoSize = true;
            this.checkBoxCoolerT1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxCoolerT1.Location = new System.Drawing.Point(860, 240);
            this.checkBoxCoolerT1.Name = "checkBoxCoolerT1";
            this.checkBoxCoolerT1.Size = new System.Drawing.Size(51, 16);
            this.checkBoxCoolerT1.TabIndex = 0;
            this.checkBoxCoolerT1.Text = "Circu";
            this.checkBoxCoolerT1.UseVisualStyleBackColor = true;
            this.checkBoxCoolerT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxCoolerT1
            // 
            this.pictureBoxCoolerT1.Location = new System.Drawing.Point(798, 272);
            this.pictureBoxCoolerT1.Name = "pictureBoxCoolerT1";
            this.pictureBoxCoolerT1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxCoolerT1.TabIndex = 1;
            this.pictureBoxCoolerT1.TabStop = false;
            this.pictureBoxCoolerT1.Click += new System.EventHandler(this.pictureBox4CoolerT_Click);
            // 
            // checkBoxRev1
            // 
            this.checkBoxRev1.AutoSize = true;
            this.checkBoxRev1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxRev1.Location = new System.Drawing.Point(860, 290);
            this.checkBoxRev1.Name = "checkBoxRev1";
            this.checkBoxRev1.Size = new System.Drawing.Size(52, 16);
            this.checkBoxRev1.TabIndex = 0;
            this.checkBoxRev1.Text = "Rotat";
            this.checkBoxRev1.UseVisualStyleBackColor = true;
            this.checkBoxRev1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxRevolution1
            // 
            this.pictureBoxRevolution1.Location = new System.Drawing.Point(798, 322);
            this.pictureBoxRevolution1.Name = "pictureBoxRevolution1";
            this.pictureBoxRevolution1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxRevolution1.TabIndex = 1;
            this.pictureBoxRevolution1.TabStop = false;
            this.pictureBoxRevolution1.Click += new System.EventHandler(this.pictureBox5Revolution_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルToolStripMenuItem,
            this.設定ToolStripMenuItem,
            this.運転MToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(918, 26);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルToolStripMenuItem
            // 
            this.ファイルToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.開くOToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.設定を開くToolStripMenuItem,
            this.設定の保存ToolStripMenuItem,
            this.toolStripMenuItem1,
            this.印刷プレビューToolStripMenuItem,
            this.画面印刷ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.終了ToolStripMenuItem});
            this.ファイルToolStripMenuItem.Name = "ファイルToolStripMenuItem";
            this.ファイルToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.ファイルToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.ファイルToolStripMenuItem.Text = "ファイル(&F)";
            this.ファイルToolStripMenuItem.DropDownClosed += new System.EventHandler(this.ファイルToolStripMenuItem_DropDownClosed);
            this.ファイルToolStripMenuItem.DropDownOpened += new System.EventHandler(this.ファイルToolStripMenuItem_DropDownOpened);
            // 
            // 開くOToolStripMenuItem
            // 
            this.開くOToolStripMenuItem.Name = "開くOToolStripMenuItem";
            this.開くOToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Alt)));
            this.開くOToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.開くOToolStripMenuItem.Text = "開く（O)";
            this.開くOToolStripMenuItem.Click += new System.EventHandler(this.開くOToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.保存ToolStripMenuItem.Text = "全保存";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 設定を開くToolStripMenuItem
            // 
            this.設定を開くToolStripMenuItem.Name = "設定を開くToolStripMenuItem";
            this.設定を開くToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.設定を開くToolStripMenuItem.Text = "PENの設定を開く";
            this.設定を開くToolStripMenuItem.Click += new System.EventHandler(this.Pen設定を開くToolStripMenuItem_Click);
            // 
            // 設定の保存ToolStripMenuItem
            // 
            this.設定の保存ToolStripMenuItem.Name = "設定の保存ToolStripMenuItem";
            this.設定の保存ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.設定の保存ToolStripMenuItem.Text = "PENの設定を保存";
            this.設定の保存ToolStripMenuItem.Click += new System.EventHandler(this.Pen設定の保存ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(217, 6);
            // 
            // 印刷プレビューToolStripMenuItem
            // 
            this.印刷プレビューToolStripMenuItem.Name = "印刷プレビューToolStripMenuItem";
            this.印刷プレビューToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Alt)));
            this.印刷プレビューToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.印刷プレビューToolStripMenuItem.Text = "印刷プレビュー(V)";
            this.印刷プレビューToolStripMenuItem.Click += new System.EventHandler(this.印刷プレビューToolStripMenuItem_Click);
            // 
            // 画面印刷ToolStripMenuItem
            // 
            this.画面印刷ToolStripMenuItem.Name = "画面印刷ToolStripMenuItem";
            this.画面印刷ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.画面印刷ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.画面印刷ToolStripMenuItem.Text = "画面印刷";
            this.画面印刷ToolStripMenuItem.Click += new System.EventHandler(this.画面印刷ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(217, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.X | System.Windows.Forms.Keys.Alt)));
            this.終了ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.終了ToolStripMenuItem.Text = "終了（X)";
            this.終了ToolStripMenuItem.Click += new System.EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 設定ToolStripMenuItem
            // 
            this.設定ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.保存間隔ToolStripMenuItem,
            this.保存先の指定ToolStripMenuItem});
            this.設定ToolStripMenuItem.Name = "設定ToolStripMenuItem";
            this.設定ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt)));
            this.設定ToolStripMenuItem.Size = new System.Drawing.Size(62, 22);
            this.設定ToolStripMenuItem.Text = "設定(&S)";
            this.設定ToolStripMenuItem.DropDownClosed += new System.EventHandler(this.設定ToolStripMenuItem_DropDownClosed);
            this.設定ToolStripMenuItem.DropDownOpened += new System.EventHandler(this.設定ToolStripMenuItem_DropDownOpened);
            // 
            // 保存間隔ToolStripMenuItem
            // 
            this.保存間隔ToolStripMenuItem.Name = "保存間隔ToolStripMenuItem";
            this.保存間隔ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.保存間隔ToolStripMenuItem.Text = "保存間隔";
            this.保存間隔ToolStripMenuItem.Click += new System.EventHandler(this.保存間隔ToolStripMenuItem_Click);
            // 
            // 保存先の指定ToolStripMenuItem
            // 
            this.保存先の指定ToolStripMenuItem.Name = "保存先の指定ToolStripMenuItem";
            this.保存先の指定ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.保存先の指定ToolStripMenuItem.Text = "保存先の指定";
            this.保存先の指定ToolStripMenuItem.Click += new System.EventHandler(this.保存先の指定ToolStripMenuItem_Click);
            // 
            // 運転MToolStripMenuItem
            // 
            this.運転MToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.運転開始ToolStripMenuItem,
            this.運転停止ToolStripMenuItem});
            this.運転MToolStripMenuItem.Name = "運転MToolStripMenuItem";
            this.運転MToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.M | System.Windows.Forms.Keys.Alt)));
            this.運転MToolStripMenuItem.Size = new System.Drawing.Size(64, 22);
            this.運転MToolStripMenuItem.Text = "運転(&M)";
            this.運転MToolStripMenuItem.DropDownClosed += new System.EventHandler(this.運転MToolStripMenuItem_DropDownClosed);
            this.運転MToolStripMenuItem.DropDownOpened += new System.EventHandler(this.運転MToolStripMenuItem_DropDownOpened);
            // 
            // 運転開始ToolStripMenuItem
            // 
            this.運転開始ToolStripMenuItem.Name = "運転開始ToolStripMenuItem";
            this.運転開始ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.G | System.Windows.Forms.Keys.Control;
            this.運転開始ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.運転開始ToolStripMenuItem.Text = "運転開始コマンド";
            this.運転開始ToolStripMenuItem.Click += new System.EventHandler(this.運転開始ToolStripMenuItem_Click);
            // 
            // 運転停止ToolStripMenuItem
            // 
            this.運転停止ToolStripMenuItem.Name = "運転停止ToolStripMenuItem";
            this.運転停止ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control;
            this.運転停止ToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.運転停止ToolStripMenuItem.Text = "運転停止コマンド";
            this.運転停止ToolStripMenuItem.Click += new System.EventHandler(this.運転停止ToolStripMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプToolStripMenuItem,
            this.バージョンToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Alt)));
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(75, 22);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // ヘルプToolStripMenuItem
            // 
            this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
            this.ヘルプToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Alt)));
            this.ヘルプToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.ヘルプToolStripMenuItem.Text = "ヘルプの表示(&Ｈ)";
            this.ヘルプToolStripMenuItem.Click += new System.EventHandler(this.ヘルプToolStripMenuItem_Click);
            // 
            // バージョンToolStripMenuItem
            // 
            this.バージョンToolStripMenuItem.Name = "バージョンToolStripMenuItem";
            this.バージョンToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Alt)));
            this.バージョンToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.バージョンToolStripMenuItem.Text = "バージョン情報(A)";
            this.バージョンToolStripMenuItem.Click += new System.EventHandler(this.バージョンToolStripMenuItem_Click);
            // 
            // buttonStart1
            // 
            this.buttonStart1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonStart1.Location = new System.Drawing.Point(689, 540);
            this.buttonStart1.Name = "buttonStart1";
            this.buttonStart1.Size = new System.Drawing.Size(100, 25);
            this.buttonStart1.TabIndex = 7;
            this.buttonStart1.Text = "保存開始";
            this.buttonStart1.UseVisualStyleBackColor = true;
            this.buttonStart1.Click += new System.EventHandler(this.button1Start_Click);
            // 
            // button2AutoScale
            // 
            this.button2AutoScale.Font = new System.Drawing.Font("MS UI Gothic", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button2AutoScale.Location = new System.Drawing.Point(517, 540);
            this.button2AutoScale.Name = "button2AutoScale";
            this.button2AutoScale.Size = new System.Drawing.Size(100, 25);
            this.button2AutoScale.TabIndex = 7;
            this.button2AutoScale.Text = "オートスケール";
            this.button2AutoScale.UseVisualStyleBackColor = true;
            this.button2AutoScale.Click += new System.EventHandler(this.button2AutoScale_Click);
            // 
            // button3StartPoint
            // 
            this.button3StartPoint.Location = new System.Drawing.Point(89, 572);
            this.button3StartPoint.Name = "button3StartPoint";
            this.button3StartPoint.Size = new System.Drawing.Size(55, 25);
            this.button3StartPoint.TabIndex = 9;
            this.button3StartPoint.UseVisualStyleBackColor = true;
            this.button3StartPoint.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button3StartPoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button3StartPoint_MouseDown);
            this.button3StartPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button3StartPoint_MouseUp);
            // 
            // button4QuickReturn
            // 
            this.button4QuickReturn.Location = new System.Drawing.Point(150, 572);
            this.button4QuickReturn.Name = "button4QuickReturn";
            this.button4QuickReturn.Size = new System.Drawing.Size(55, 25);
            this.button4QuickReturn.TabIndex = 10;
            this.button4QuickReturn.UseVisualStyleBackColor = true;
            this.button4QuickReturn.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button4QuickReturn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button4QuickReturn_MouseDown);
            this.button4QuickReturn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button4QuickReturn_MouseUp);
            // 
            // button5Back
            // 
            this.button5Back.Location = new System.Drawing.Point(211, 572);
            this.button5Back.Name = "button5Back";
            this.button5Back.Size = new System.Drawing.Size(55, 25);
            this.button5Back.TabIndex = 10;
            this.button5Back.UseVisualStyleBackColor = true;
            this.button5Back.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button5Back.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button5Back_MouseDown);
            this.button5Back.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button5Back_MouseUp);
            // 
            // button6Stop
            // 
            this.button6Stop.Location = new System.Drawing.Point(273, 571);
            this.button6Stop.Name = "button6Stop";
            this.button6Stop.Size = new System.Drawing.Size(55, 25);
            this.button6Stop.TabIndex = 10;
            this.button6Stop.UseVisualStyleBackColor = true;
            this.button6Stop.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button6Stop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button6Stop_MouseDown);
            this.button6Stop.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button6Stop_MouseUp);
            // 
            // button7Next
            // 
            this.button7Next.Location = new System.Drawing.Point(334, 571);
            this.button7Next.Name = "button7Next";
            this.button7Next.Size = new System.Drawing.Size(55, 25);
            this.button7Next.TabIndex = 10;
            this.button7Next.UseVisualStyleBackColor = true;
            this.button7Next.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button7Next.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button7Next_MouseDown);
            this.button7Next.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button7Next_MouseUp);
            // 
            // button8RapidTraverse
            // 
            this.button8RapidTraverse.Location = new System.Drawing.Point(395, 571);
            this.button8RapidTraverse.Name = "button8RapidTraverse";
            this.button8RapidTraverse.Size = new System.Drawing.Size(55, 25);
            this.button8RapidTraverse.TabIndex = 10;
            this.button8RapidTraverse.UseVisualStyleBackColor = true;
            this.button8RapidTraverse.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button8RapidTraverse.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button8RapidTraverse_MouseDown);
            this.button8RapidTraverse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button8RapidTraverse_MouseUp);
            // 
            // button9EndPoint
            // 
            this.button9EndPoint.Location = new System.Drawing.Point(456, 571);
            this.button9EndPoint.Name = "button9EndPoint";
            this.button9EndPoint.Size = new System.Drawing.Size(55, 25);
            this.button9EndPoint.TabIndex = 10;
            this.button9EndPoint.UseVisualStyleBackColor = true;
            this.button9EndPoint.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button9EndPoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button9EndPoint_MouseDown);
            this.button9EndPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button9EndPoint_MouseUp);
            // 
            // button10Up
            // 
            this.button10Up.Location = new System.Drawing.Point(12, 232);
            this.button10Up.Name = "button10Up";
            this.button10Up.Size = new System.Drawing.Size(25, 55);
            this.button10Up.TabIndex = 10;
            this.button10Up.UseVisualStyleBackColor = true;
            this.button10Up.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button10Up.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button10Up_MouseDown);
            this.button10Up.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button10Up_MouseUp);
            // 
            // button11Down
            // 
            this.button11Down.Location = new System.Drawing.Point(12, 296);
            this.button11Down.Name = "button11Down";
            this.button11Down.Size = new System.Drawing.Size(25, 55);
            this.button11Down.TabIndex = 10;
            this.button11Down.UseVisualStyleBackColor = true;
            this.button11Down.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button11Down.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button11Down_MouseDown);
            this.button11Down.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button11Down_MouseUp);
            // 
            // checkBoxMpress1
            // 
            this.checkBoxMpress1.AutoSize = true;
            this.checkBoxMpress1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxMpress1.Location = new System.Drawing.Point(860, 337);
            this.checkBoxMpress1.Name = "checkBoxMpress1";
            this.checkBoxMpress1.Size = new System.Drawing.Size(56, 16);
            this.checkBoxMpress1.TabIndex = 0;
            this.checkBoxMpress1.Text = "MarkP";
            this.checkBoxMpress1.UseVisualStyleBackColor = true;
            this.checkBoxMpress1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxMarkPress1
            // 
            this.pictureBoxMarkPress1.Location = new System.Drawing.Point(798, 372);
            this.pictureBoxMarkPress1.Name = "pictureBoxMarkPress1";
            this.pictureBoxMarkPress1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxMarkPress1.TabIndex = 1;
            this.pictureBoxMarkPress1.TabStop = false;
            this.pictureBoxMarkPress1.Click += new System.EventHandler(this.pictureBox6MarkPress_Click);
            // 
            // checkBoxMtemp1
            // 
            this.checkBoxMtemp1.AutoSize = true;
            this.checkBoxMtemp1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxMtemp1.Location = new System.Drawing.Point(995, 385);
            this.checkBoxMtemp1.Name = "checkBoxMtemp1";
            this.checkBoxMtemp1.Size = new System.Drawing.Size(56, 16);
            this.checkBoxMtemp1.TabIndex = 0;
            this.checkBoxMtemp1.Text = "MarkT";
            this.checkBoxMtemp1.UseVisualStyleBackColor = true;
            this.checkBoxMtemp1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxMarkTemp1
            // 
            this.pictureBoxMarkTemp1.Location = new System.Drawing.Point(933, 417);
            this.pictureBoxMarkTemp1.Name = "pictureBoxMarkTemp1";
            this.pictureBoxMarkTemp1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxMarkTemp1.TabIndex = 1;
            this.pictureBoxMarkTemp1.TabStop = false;
            this.pictureBoxMarkTemp1.Click += new System.EventHandler(this.pictureBox7MarkTemp_Click);
            // 
            // labelMode1
            // 
            this.labelMode1.AutoSize = true;
            this.labelMode1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelMode1.Location = new System.Drawing.Point(798, 396);
            this.labelMode1.Name = "labelMode1";
            this.labelMode1.Size = new System.Drawing.Size(57, 12);
            this.labelMode1.TabIndex = 11;
            this.labelMode1.Text = "運転モード";
            // 
            // label3Time
            // 
            this.label3Time.AutoSize = true;
            this.label3Time.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label3Time.Location = new System.Drawing.Point(542, 577);
            this.label3Time.Name = "label3Time";
            this.label3Time.Size = new System.Drawing.Size(33, 13);
            this.label3Time.TabIndex = 12;
            this.label3Time.Text = "日時";
            // 
            // labelElapsed1
            // 
            this.labelElapsed1.AutoSize = true;
            this.labelElapsed1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelElapsed1.Location = new System.Drawing.Point(798, 432);
            this.labelElapsed1.Name = "labelElapsed1";
            this.labelElapsed1.Size = new System.Drawing.Size(53, 12);
            this.labelElapsed1.TabIndex = 12;
            this.labelElapsed1.Text = "経過時間";
            // 
            // checkBoxVaperT1
            // 
            this.checkBoxVaperT1.AutoSize = true;
            this.checkBoxVaperT1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBoxVaperT1.Location = new System.Drawing.Point(860, 140);
            this.checkBoxVaperT1.Name = "checkBoxVaperT1";
            this.checkBoxVaperT1.Size = new System.Drawing.Size(54, 16);
            this.checkBoxVaperT1.TabIndex = 0;
            this.checkBoxVaperT1.Text = "Vaper";
            this.checkBoxVaperT1.UseVisualStyleBackColor = true;
            this.checkBoxVaperT1.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pictureBoxVaperT1
            // 
            this.pictureBoxVaperT1.Location = new System.Drawing.Point(798, 172);
            this.pictureBoxVaperT1.Name = "pictureBoxVaperT1";
            this.pictureBoxVaperT1.Size = new System.Drawing.Size(90, 12);
            this.pictureBoxVaperT1.TabIndex = 1;
            this.pictureBoxVaperT1.TabStop = false;
            this.pictureBoxVaperT1.Click += new System.EventHandler(this.pictureBox2VaperT_Click);
            // 
            // label15YScale
            // 
            this.label15YScale.AutoSize = true;
            this.label15YScale.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label15YScale.Location = new System.Drawing.Point(15, WM_DEVICECHANGE);
            this.label15YScale.Name = "label15YScale";
            this.label15YScale.Size = new System.Drawing.Size(24, 12);
            this.label15YScale.TabIndex = 20;
            this.label15YScale.Text = "Y軸";
            // 
            // label16XScale
            // 
            this.label16XScale.AutoSize = true;
            this.label16XScale.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label16XScale.Location = new System.Drawing.Point(149, WM_DEVICECHANGE);
            this.label16XScale.Name = "label16XScale";
            this.label16XScale.Size = new System.Drawing.Size(24, 12);
            this.label16XScale.TabIndex = 21;
            this.label16XScale.Text = "X軸";
            // 
            // button12YExtend
            // 
            this.button12YExtend.Location = new System.Drawing.Point(12, 80);
            this.button12YExtend.Name = "button12YExtend";
            this.button12YExtend.Size = new System.Drawing.Size(25, 55);
            this.button12YExtend.TabIndex = 10;
            this.button12YExtend.UseVisualStyleBackColor = true;
            this.button12YExtend.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button12YExtend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button12YExtend_MouseDown);
            this.button12YExtend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button12YExtend_MouseUp);
            // 
            // button13YReduce
            // 
            this.button13YReduce.Location = new System.Drawing.Point(12, 144);
            this.button13YReduce.Name = "button13YReduce";
            this.button13YReduce.Size = new System.Drawing.Size(25, 55);
            this.button13YReduce.TabIndex = 10;
            this.button13YReduce.UseVisualStyleBackColor = true;
            this.button13YReduce.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button13YReduce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button13YReduce_MouseDown);
            this.button13YReduce.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button13YReduce_MouseUp);
            // 
            // button14XExtend
            // 
            this.button14XExtend.Location = new System.Drawing.Point(395, 540);
            this.button14XExtend.Name = "button14XExtend";
            this.button14XExtend.Size = new System.Drawing.Size(55, 25);
            this.button14XExtend.TabIndex = 10;
            this.button14XExtend.UseVisualStyleBackColor = true;
            this.button14XExtend.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button14XExtend.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button14XExtend_MouseDown);
            this.button14XExtend.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button14XExtend_MouseUp);
            // 
            // button15XReduce
            // 
            this.button15XReduce.Location = new System.Drawing.Point(456, 540);
            this.button15XReduce.Name = "button15XReduce";
            this.button15XReduce.Size = new System.Drawing.Size(55, 25);
            this.button15XReduce.TabIndex = 10;
            this.button15XReduce.UseVisualStyleBackColor = true;
            this.button15XReduce.Paint += new System.Windows.Forms.PaintEventHandler(this.AllGraphButton_Paint);
            this.button15XReduce.MouseDown += new System.Windows.Forms.MouseEventHandler(this.button15XReduce_MouseDown);
            this.button15XReduce.MouseUp += new System.Windows.Forms.MouseEventHandler(this.button15XReduce_MouseUp);
            // 
            // label48d
            // 
            this.label48d.AutoSize = true;
            this.label48d.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label48d.Location = new System.Drawing.Point(222, 546);
            this.label48d.Name = "label48d";
            this.label48d.Size = new System.Drawing.Size(11, 12);
            this.label48d.TabIndex = 21;
            this.label48d.Text = "d";
            // 
            // label49h
            // 
            this.label49h.AutoSize = true;
            this.label49h.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label49h.Location = new System.Drawing.Point(271, 546);
            this.label49h.Name = "label49h";
            this.label49h.Size = new System.Drawing.Size(11, 12);
            this.label49h.TabIndex = 30;
            this.label49h.Text = "h";
            // 
            // label50m
            // 
            this.label50m.AutoSize = true;
            this.label50m.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label50m.Location = new System.Drawing.Point(319, 546);
            this.label50m.Name = "label50m";
            this.label50m.Size = new System.Drawing.Size(14, 12);
            this.label50m.TabIndex = 30;
            this.label50m.Text = "m";
            // 
            // label51s
            // 
            this.label51s.AutoSize = true;
            this.label51s.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label51s.Location = new System.Drawing.Point(370, 546);
            this.label51s.Name = "label51s";
            this.label51s.Size = new System.Drawing.Size(11, 12);
            this.label51s.TabIndex = 30;
            this.label51s.Text = "s";
            // 
            // labelEntityVT1
            // 
            this.labelEntityVT1.AutoSize = true;
            this.labelEntityVT1.Location = new System.Drawing.Point(857, 156);
            this.labelEntityVT1.Name = "labelEntityVT1";
            this.labelEntityVT1.Size = new System.Drawing.Size(17, 12);
            this.labelEntityVT1.TabIndex = 31;
            this.labelEntityVT1.Text = "℃";
            // 
            // labelEntityBT1
            // 
            this.labelEntityBT1.AutoSize = true;
            this.labelEntityBT1.Location = new System.Drawing.Point(857, 206);
            this.labelEntityBT1.Name = "labelEntityBT1";
            this.labelEntityBT1.Size = new System.Drawing.Size(17, 12);
            this.labelEntityBT1.TabIndex = 32;
            this.labelEntityBT1.Text = "℃";
            // 
            // labelEntityCT1
            // 
            this.labelEntityCT1.AutoSize = true;
            this.labelEntityCT1.Location = new System.Drawing.Point(857, 256);
            this.labelEntityCT1.Name = "labelEntityCT1";
            this.labelEntityCT1.Size = new System.Drawing.Size(17, 12);
            this.labelEntityCT1.TabIndex = 33;
            this.labelEntityCT1.Text = "℃";
            // 
            // labelEntityR1
            // 
            this.labelEntityR1.AutoSize = true;
            this.labelEntityR1.Location = new System.Drawing.Point(857, 307);
            this.labelEntityR1.Name = "labelEntityR1";
            this.labelEntityR1.Size = new System.Drawing.Size(24, 12);
            this.labelEntityR1.TabIndex = 34;
            this.labelEntityR1.Text = "rpm";
            // 
            // labelEntityMP1
            // 
            this.labelEntityMP1.AutoSize = true;
            this.labelEntityMP1.Location = new System.Drawing.Point(857, 356);
            this.labelEntityMP1.Name = "labelEntityMP1";
            this.labelEntityMP1.Size = new System.Drawing.Size(37, 12);
            this.labelEntityMP1.TabIndex = 35;
            this.labelEntityMP1.Text = "mmHg";
            // 
            // labelEntityMT1
            // 
            this.labelEntityMT1.AutoSize = true;
            this.labelEntityMT1.Location = new System.Drawing.Point(992, 401);
            this.labelEntityMT1.Name = "labelEntityMT1";
            this.labelEntityMT1.Size = new System.Drawing.Size(17, 12);
            this.labelEntityMT1.TabIndex = 36;
            this.labelEntityMT1.Text = "℃";
            // 
            // labelEntityP1
            // 
            this.labelEntityP1.AutoSize = true;
            this.labelEntityP1.Location = new System.Drawing.Point(855, 105);
            this.labelEntityP1.Name = "labelEntityP1";
            this.labelEntityP1.Size = new System.Drawing.Size(24, 12);
            this.labelEntityP1.TabIndex = 37;
            this.labelEntityP1.Text = "hPa";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // buttonCom1
            // 
            this.buttonCom1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.buttonCom1.Location = new System.Drawing.Point(938, 556);
            this.buttonCom1.Name = "buttonCom1";
            this.buttonCom1.Size = new System.Drawing.Size(100, 25);
            this.buttonCom1.TabIndex = 42;
            this.buttonCom1.Text = "通信開始";
            this.buttonCom1.UseVisualStyleBackColor = true;
            this.buttonCom1.Click += new System.EventHandler(this.button16Com_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // checkBox10ComS
            // 
            this.checkBox10ComS.AutoSize = true;
            this.checkBox10ComS.Location = new System.Drawing.Point(77, 28);
            this.checkBox10ComS.Name = "checkBox10ComS";
            this.checkBox10ComS.Size = new System.Drawing.Size(55, 16);
            this.checkBox10ComS.TabIndex = 0;
            this.checkBox10ComS.Text = "COM5";
            this.checkBox10ComS.UseVisualStyleBackColor = true;
            // 
            // checkBox9ComF
            // 
            this.checkBox9ComF.AutoSize = true;
            this.checkBox9ComF.Location = new System.Drawing.Point(0, 0);
            this.checkBox9ComF.Name = "checkBox9ComF";
            this.checkBox9ComF.Size = new System.Drawing.Size(55, 16);
            this.checkBox9ComF.TabIndex = 0;
            this.checkBox9ComF.Text = "COM3";
            this.checkBox9ComF.UseVisualStyleBackColor = true;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.閉じるToolStripMenuItem,
            this.ファイルを開くToolStripMenuItem,
            this.全画面拡大表示toolStripMenuItem,
            this.表示データの削除ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(173, 92);
            // 
            // 閉じるToolStripMenuItem
            // 
            this.閉じるToolStripMenuItem.Name = "閉じるToolStripMenuItem";
            this.閉じるToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.閉じるToolStripMenuItem.Text = "閉じる";
            this.閉じるToolStripMenuItem.Click += new System.EventHandler(this.閉じるToolStripMenuItem_Click);
            // 
            // ファイルを開くToolStripMenuItem
            // 
            this.ファイルを開くToolStripMenuItem.Name = "ファイルを開くToolStripMenuItem";
            this.ファイルを開くToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.ファイルを開くToolStripMenuItem.Text = "ファイルを開く";
            this.ファイルを開くToolStripMenuItem.Click += new System.EventHandler(this.ファイルを開くToolStripMenuItem_Click);
            // 
            // 全画面拡大表示toolStripMenuItem
            // 
            this.全画面拡大表示toolStripMenuItem.Name = "全画面拡大表示toolStripMenuItem";
            this.全画面拡大表示toolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.全画面拡大表示toolStripMenuItem.Text = "現行表示を拡大";
            this.全画面拡大表示toolStripMenuItem.Click += new System.EventHandler(this.全画面拡大表示toolStripMenuItem_Click);
            // 
            // 表示データの削除ToolStripMenuItem
            // 
            this.表示データの削除ToolStripMenuItem.Name = "表示データの削除ToolStripMenuItem";
            this.表示データの削除ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.表示データの削除ToolStripMenuItem.Text = "表示データの削除";
            this.表示データの削除ToolStripMenuItem.Click += new System.EventHandler(this.表示データの削除ToolStripMenuItem_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelTotal);
            this.tabPage1.Controls.Add(this.labelTSpan);
            this.tabPage1.Controls.Add(this.labelPSpan);
            this.tabPage1.Controls.Add(this.labelRSpan);
            this.tabPage1.Controls.Add(this.pictureBox_right);
            this.tabPage1.Controls.Add(this.pictureBox_lower);
            this.tabPage1.Controls.Add(this.pictureBox_left);
            this.tabPage1.Controls.Add(this.pictureBox_uper);
            this.tabPage1.Controls.Add(this.pictureBox14Bar);
            this.tabPage1.Controls.Add(this.pictureBox13Marker);
            this.tabPage1.Controls.Add(this.textBox22TH);
            this.tabPage1.Controls.Add(this.textBox23TL);
            this.tabPage1.Controls.Add(this.textBox20PH);
            this.tabPage1.Controls.Add(this.textBox21PL);
            this.tabPage1.Controls.Add(this.textBox19RL);
            this.tabPage1.Controls.Add(this.textBox18RH);
            this.tabPage1.Controls.Add(this.label41YR6);
            this.tabPage1.Controls.Add(this.label40YR5);
            this.tabPage1.Controls.Add(this.label39YR4);
            this.tabPage1.Controls.Add(this.label38YR3);
            this.tabPage1.Controls.Add(this.label37YR2);
            this.tabPage1.Controls.Add(this.label36YR1);
            this.tabPage1.Controls.Add(this.label35YP6);
            this.tabPage1.Controls.Add(this.label24YT1);
            this.tabPage1.Controls.Add(this.label47Xday6);
            this.tabPage1.Controls.Add(this.label34YP5);
            this.tabPage1.Controls.Add(this.label46Xday5);
            this.tabPage1.Controls.Add(this.label33YP4);
            this.tabPage1.Controls.Add(this.label23XAx6);
            this.tabPage1.Controls.Add(this.label30YP1);
            this.tabPage1.Controls.Add(this.label45Xday4);
            this.tabPage1.Controls.Add(this.label25YT2);
            this.tabPage1.Controls.Add(this.label22XAx5);
            this.tabPage1.Controls.Add(this.label32YP3);
            this.tabPage1.Controls.Add(this.label44Xday3);
            this.tabPage1.Controls.Add(this.label26YT3);
            this.tabPage1.Controls.Add(this.label21XAx4);
            this.tabPage1.Controls.Add(this.label31YP2);
            this.tabPage1.Controls.Add(this.label43Xday2);
            this.tabPage1.Controls.Add(this.label27YT4);
            this.tabPage1.Controls.Add(this.label20XAx3);
            this.tabPage1.Controls.Add(this.label28YT5);
            this.tabPage1.Controls.Add(this.label42Xday1);
            this.tabPage1.Controls.Add(this.label29YT6);
            this.tabPage1.Controls.Add(this.label19XAx2);
            this.tabPage1.Controls.Add(this.pictureBox8UIGraph);
            this.tabPage1.Controls.Add(this.label18XAx1);
            this.tabPage1.Controls.Add(this.label17XAx);
            this.tabPage1.Controls.Add(this.pictureBox9RevAx);
            this.tabPage1.Controls.Add(this.pictureBox10PressAx);
            this.tabPage1.Controls.Add(this.pictureBox12XAx);
            this.tabPage1.Controls.Add(this.pictureBox11TempAx);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(740, 479);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelTotal
            // 
            this.labelTotal.AutoSize = true;
            this.labelTotal.Location = new System.Drawing.Point(155, 464);
            this.labelTotal.Name = "labelTotal";
            this.labelTotal.Size = new System.Drawing.Size(35, 12);
            this.labelTotal.TabIndex = 55;
            this.labelTotal.Text = "label1";
            // 
            // labelTSpan
            // 
            this.labelTSpan.AutoSize = true;
            this.labelTSpan.Location = new System.Drawing.Point(105, 426);
            this.labelTSpan.Name = "labelTSpan";
            this.labelTSpan.Size = new System.Drawing.Size(35, 12);
            this.labelTSpan.TabIndex = 54;
            this.labelTSpan.Text = "label3";
            // 
            // labelPSpan
            // 
            this.labelPSpan.AutoSize = true;
            this.labelPSpan.Location = new System.Drawing.Point(55, 426);
            this.labelPSpan.Name = "labelPSpan";
            this.labelPSpan.Size = new System.Drawing.Size(35, 12);
            this.labelPSpan.TabIndex = 53;
            this.labelPSpan.Text = "label2";
            // 
            // labelRSpan
            // 
            this.labelRSpan.AutoSize = true;
            this.labelRSpan.Location = new System.Drawing.Point(6, 426);
            this.labelRSpan.Name = "labelRSpan";
            this.labelRSpan.Size = new System.Drawing.Size(35, 12);
            this.labelRSpan.TabIndex = 52;
            this.labelRSpan.Text = "label1";
            // 
            // pictureBox_right
            // 
            this.pictureBox_right.Location = new System.Drawing.Point(535, 51);
            this.pictureBox_right.Name = "pictureBox_right";
            this.pictureBox_right.Size = new System.Drawing.Size(15, 168);
            this.pictureBox_right.TabIndex = 51;
            this.pictureBox_right.TabStop = false;
            // 
            // pictureBox_lower
            // 
            this.pictureBox_lower.Location = new System.Drawing.Point(332, 225);
            this.pictureBox_lower.Name = "pictureBox_lower";
            this.pictureBox_lower.Size = new System.Drawing.Size(207, 17);
            this.pictureBox_lower.TabIndex = 50;
            this.pictureBox_lower.TabStop = false;
            // 
            // pictureBox_left
            // 
            this.pictureBox_left.Location = new System.Drawing.Point(299, 60);
            this.pictureBox_left.Name = "pictureBox_left";
            this.pictureBox_left.Size = new System.Drawing.Size(14, 164);
            this.pictureBox_left.TabIndex = 49;
            this.pictureBox_left.TabStop = false;
            // 
            // pictureBox_uper
            // 
            this.pictureBox_uper.Location = new System.Drawing.Point(299, 32);
            this.pictureBox_uper.Name = "pictureBox_uper";
            this.pictureBox_uper.Size = new System.Drawing.Size(241, 12);
            this.pictureBox_uper.TabIndex = 48;
            this.pictureBox_uper.TabStop = false;
            // 
            // pictureBox14Bar
            // 
            this.pictureBox14Bar.Location = new System.Drawing.Point(185, 24);
            this.pictureBox14Bar.Name = "pictureBox14Bar";
            this.pictureBox14Bar.Size = new System.Drawing.Size(10, 326);
            this.pictureBox14Bar.TabIndex = 41;
            this.pictureBox14Bar.TabStop = false;
            // 
            // pictureBox13Marker
            // 
            this.pictureBox13Marker.Location = new System.Drawing.Point(171, 0);
            this.pictureBox13Marker.Name = "pictureBox13Marker";
            this.pictureBox13Marker.Size = new System.Drawing.Size(15, 15);
            this.pictureBox13Marker.TabIndex = 40;
            this.pictureBox13Marker.TabStop = false;
            this.pictureBox13Marker.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox13Marker_MouseDown);
            this.pictureBox13Marker.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox13Marker_MouseMove);
            this.pictureBox13Marker.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox13Marker_MouseUp);
            // 
            // textBox22TH
            // 
            this.textBox22TH.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox22TH.ForeColor = System.Drawing.Color.White;
            this.textBox22TH.Location = new System.Drawing.Point(106, 18);
            this.textBox22TH.Name = "textBox22TH";
            this.textBox22TH.Size = new System.Drawing.Size(32, 19);
            this.textBox22TH.TabIndex = 43;
            this.textBox22TH.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox22TH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox22TH.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox23TL
            // 
            this.textBox23TL.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox23TL.ForeColor = System.Drawing.Color.White;
            this.textBox23TL.Location = new System.Drawing.Point(106, 357);
            this.textBox23TL.Name = "textBox23TL";
            this.textBox23TL.Size = new System.Drawing.Size(32, 19);
            this.textBox23TL.TabIndex = 43;
            this.textBox23TL.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox23TL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox23TL.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox20PH
            // 
            this.textBox20PH.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox20PH.ForeColor = System.Drawing.Color.White;
            this.textBox20PH.Location = new System.Drawing.Point(57, 18);
            this.textBox20PH.Name = "textBox20PH";
            this.textBox20PH.Size = new System.Drawing.Size(37, 19);
            this.textBox20PH.TabIndex = 45;
            this.textBox20PH.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox20PH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox20PH.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox21PL
            // 
            this.textBox21PL.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox21PL.ForeColor = System.Drawing.Color.White;
            this.textBox21PL.Location = new System.Drawing.Point(56, 357);
            this.textBox21PL.Name = "textBox21PL";
            this.textBox21PL.Size = new System.Drawing.Size(37, 19);
            this.textBox21PL.TabIndex = 44;
            this.textBox21PL.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox21PL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox21PL.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox19RL
            // 
            this.textBox19RL.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox19RL.ForeColor = System.Drawing.Color.White;
            this.textBox19RL.Location = new System.Drawing.Point(9, 357);
            this.textBox19RL.Name = "textBox19RL";
            this.textBox19RL.Size = new System.Drawing.Size(32, 19);
            this.textBox19RL.TabIndex = 46;
            this.textBox19RL.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox19RL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox19RL.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox18RH
            // 
            this.textBox18RH.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.textBox18RH.ForeColor = System.Drawing.Color.White;
            this.textBox18RH.Location = new System.Drawing.Point(8, 18);
            this.textBox18RH.Name = "textBox18RH";
            this.textBox18RH.Size = new System.Drawing.Size(32, 19);
            this.textBox18RH.TabIndex = 47;
            this.textBox18RH.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox18RH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxInt_KeyPress);
            this.textBox18RH.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // label41YR6
            // 
            this.label41YR6.AutoSize = true;
            this.label41YR6.Location = new System.Drawing.Point(16, 3);
            this.label41YR6.Name = "label41YR6";
            this.label41YR6.Size = new System.Drawing.Size(23, 12);
            this.label41YR6.TabIndex = 29;
            this.label41YR6.Text = "200";
            this.label41YR6.TextChanged += new System.EventHandler(this.label41YR6_TextChanged);
            // 
            // label40YR5
            // 
            this.label40YR5.AutoSize = true;
            this.label40YR5.Location = new System.Drawing.Point(6, 62);
            this.label40YR5.Name = "label40YR5";
            this.label40YR5.Size = new System.Drawing.Size(35, 12);
            this.label40YR5.TabIndex = 29;
            this.label40YR5.Text = "label2";
            // 
            // label39YR4
            // 
            this.label39YR4.AutoSize = true;
            this.label39YR4.Location = new System.Drawing.Point(6, 145);
            this.label39YR4.Name = "label39YR4";
            this.label39YR4.Size = new System.Drawing.Size(35, 12);
            this.label39YR4.TabIndex = 29;
            this.label39YR4.Text = "label2";
            // 
            // label38YR3
            // 
            this.label38YR3.AutoSize = true;
            this.label38YR3.Location = new System.Drawing.Point(6, 217);
            this.label38YR3.Name = "label38YR3";
            this.label38YR3.Size = new System.Drawing.Size(35, 12);
            this.label38YR3.TabIndex = 29;
            this.label38YR3.Text = "label2";
            // 
            // label37YR2
            // 
            this.label37YR2.AutoSize = true;
            this.label37YR2.Location = new System.Drawing.Point(5, 291);
            this.label37YR2.Name = "label37YR2";
            this.label37YR2.Size = new System.Drawing.Size(35, 12);
            this.label37YR2.TabIndex = 29;
            this.label37YR2.Text = "label2";
            // 
            // label36YR1
            // 
            this.label36YR1.AutoSize = true;
            this.label36YR1.Location = new System.Drawing.Point(7, 379);
            this.label36YR1.Name = "label36YR1";
            this.label36YR1.Size = new System.Drawing.Size(35, 12);
            this.label36YR1.TabIndex = 29;
            this.label36YR1.Text = "label2";
            this.label36YR1.TextChanged += new System.EventHandler(this.label36YR1_TextChanged);
            // 
            // label35YP6
            // 
            this.label35YP6.AutoSize = true;
            this.label35YP6.Location = new System.Drawing.Point(63, 3);
            this.label35YP6.Name = "label35YP6";
            this.label35YP6.Size = new System.Drawing.Size(23, 12);
            this.label35YP6.TabIndex = 29;
            this.label35YP6.Text = "200";
            this.label35YP6.TextChanged += new System.EventHandler(this.label35YP6_TextChanged);
            // 
            // label24YT1
            // 
            this.label24YT1.AutoSize = true;
            this.label24YT1.Location = new System.Drawing.Point(112, 379);
            this.label24YT1.Name = "label24YT1";
            this.label24YT1.Size = new System.Drawing.Size(23, 12);
            this.label24YT1.TabIndex = 29;
            this.label24YT1.Text = "-30";
            this.label24YT1.TextChanged += new System.EventHandler(this.label24YT1_TextChanged);
            // 
            // label47Xday6
            // 
            this.label47Xday6.AutoSize = true;
            this.label47Xday6.Location = new System.Drawing.Point(505, 456);
            this.label47Xday6.Name = "label47Xday6";
            this.label47Xday6.Size = new System.Drawing.Size(35, 12);
            this.label47Xday6.TabIndex = 28;
            this.label47Xday6.Text = "label2";
            // 
            // label34YP5
            // 
            this.label34YP5.AutoSize = true;
            this.label34YP5.Location = new System.Drawing.Point(56, 66);
            this.label34YP5.Name = "label34YP5";
            this.label34YP5.Size = new System.Drawing.Size(35, 12);
            this.label34YP5.TabIndex = 29;
            this.label34YP5.Text = "label2";
            // 
            // label46Xday5
            // 
            this.label46Xday5.AutoSize = true;
            this.label46Xday5.Location = new System.Drawing.Point(435, 456);
            this.label46Xday5.Name = "label46Xday5";
            this.label46Xday5.Size = new System.Drawing.Size(35, 12);
            this.label46Xday5.TabIndex = 28;
            this.label46Xday5.Text = "label2";
            // 
            // label33YP4
            // 
            this.label33YP4.AutoSize = true;
            this.label33YP4.Location = new System.Drawing.Point(56, 141);
            this.label33YP4.Name = "label33YP4";
            this.label33YP4.Size = new System.Drawing.Size(35, 12);
            this.label33YP4.TabIndex = 29;
            this.label33YP4.Text = "label2";
            // 
            // label23XAx6
            // 
            this.label23XAx6.AutoSize = true;
            this.label23XAx6.Location = new System.Drawing.Point(525, 443);
            this.label23XAx6.Name = "label23XAx6";
            this.label23XAx6.Size = new System.Drawing.Size(35, 12);
            this.label23XAx6.TabIndex = 28;
            this.label23XAx6.Text = "label2";
            // 
            // label30YP1
            // 
            this.label30YP1.AutoSize = true;
            this.label30YP1.Location = new System.Drawing.Point(56, 379);
            this.label30YP1.Name = "label30YP1";
            this.label30YP1.Size = new System.Drawing.Size(35, 12);
            this.label30YP1.TabIndex = 29;
            this.label30YP1.Text = "label2";
            this.label30YP1.TextChanged += new System.EventHandler(this.label30YP1_TextChanged);
            // 
            // label45Xday4
            // 
            this.label45Xday4.AutoSize = true;
            this.label45Xday4.Location = new System.Drawing.Point(365, 456);
            this.label45Xday4.Name = "label45Xday4";
            this.label45Xday4.Size = new System.Drawing.Size(35, 12);
            this.label45Xday4.TabIndex = 28;
            this.label45Xday4.Text = "label2";
            // 
            // label25YT2
            // 
            this.label25YT2.AutoSize = true;
            this.label25YT2.Location = new System.Drawing.Point(103, 295);
            this.label25YT2.Name = "label25YT2";
            this.label25YT2.Size = new System.Drawing.Size(35, 12);
            this.label25YT2.TabIndex = 29;
            this.label25YT2.Text = "label2";
            // 
            // label22XAx5
            // 
            this.label22XAx5.AutoSize = true;
            this.label22XAx5.Location = new System.Drawing.Point(458, 443);
            this.label22XAx5.Name = "label22XAx5";
            this.label22XAx5.Size = new System.Drawing.Size(35, 12);
            this.label22XAx5.TabIndex = 28;
            this.label22XAx5.Text = "label2";
            // 
            // label32YP3
            // 
            this.label32YP3.AutoSize = true;
            this.label32YP3.Location = new System.Drawing.Point(56, 217);
            this.label32YP3.Name = "label32YP3";
            this.label32YP3.Size = new System.Drawing.Size(35, 12);
            this.label32YP3.TabIndex = 29;
            this.label32YP3.Text = "label2";
            // 
            // label44Xday3
            // 
            this.label44Xday3.AutoSize = true;
            this.label44Xday3.Location = new System.Drawing.Point(295, 456);
            this.label44Xday3.Name = "label44Xday3";
            this.label44Xday3.Size = new System.Drawing.Size(35, 12);
            this.label44Xday3.TabIndex = 28;
            this.label44Xday3.Text = "label2";
            // 
            // label26YT3
            // 
            this.label26YT3.AutoSize = true;
            this.label26YT3.Location = new System.Drawing.Point(106, 224);
            this.label26YT3.Name = "label26YT3";
            this.label26YT3.Size = new System.Drawing.Size(35, 12);
            this.label26YT3.TabIndex = 29;
            this.label26YT3.Text = "label2";
            // 
            // label21XAx4
            // 
            this.label21XAx4.AutoSize = true;
            this.label21XAx4.Location = new System.Drawing.Point(380, 443);
            this.label21XAx4.Name = "label21XAx4";
            this.label21XAx4.Size = new System.Drawing.Size(35, 12);
            this.label21XAx4.TabIndex = 28;
            this.label21XAx4.Text = "label2";
            // 
            // label31YP2
            // 
            this.label31YP2.AutoSize = true;
            this.label31YP2.Location = new System.Drawing.Point(57, 291);
            this.label31YP2.Name = "label31YP2";
            this.label31YP2.Size = new System.Drawing.Size(35, 12);
            this.label31YP2.TabIndex = 29;
            this.label31YP2.Text = "label2";
            // 
            // label43Xday2
            // 
            this.label43Xday2.AutoSize = true;
            this.label43Xday2.Location = new System.Drawing.Point(225, 456);
            this.label43Xday2.Name = "label43Xday2";
            this.label43Xday2.Size = new System.Drawing.Size(35, 12);
            this.label43Xday2.TabIndex = 28;
            this.label43Xday2.Text = "label2";
            // 
            // label27YT4
            // 
            this.label27YT4.AutoSize = true;
            this.label27YT4.Location = new System.Drawing.Point(103, 145);
            this.label27YT4.Name = "label27YT4";
            this.label27YT4.Size = new System.Drawing.Size(35, 12);
            this.label27YT4.TabIndex = 29;
            this.label27YT4.Text = "label2";
            // 
            // label20XAx3
            // 
            this.label20XAx3.AutoSize = true;
            this.label20XAx3.Location = new System.Drawing.Point(304, 443);
            this.label20XAx3.Name = "label20XAx3";
            this.label20XAx3.Size = new System.Drawing.Size(35, 12);
            this.label20XAx3.TabIndex = 28;
            this.label20XAx3.Text = "label2";
            // 
            // label28YT5
            // 
            this.label28YT5.AutoSize = true;
            this.label28YT5.Location = new System.Drawing.Point(103, 73);
            this.label28YT5.Name = "label28YT5";
            this.label28YT5.Size = new System.Drawing.Size(35, 12);
            this.label28YT5.TabIndex = 29;
            this.label28YT5.Text = "label2";
            // 
            // label42Xday1
            // 
            this.label42Xday1.AutoSize = true;
            this.label42Xday1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label42Xday1.Location = new System.Drawing.Point(155, 456);
            this.label42Xday1.Name = "label42Xday1";
            this.label42Xday1.Size = new System.Drawing.Size(35, 12);
            this.label42Xday1.TabIndex = 28;
            this.label42Xday1.Text = "label2";
            // 
            // label29YT6
            // 
            this.label29YT6.AutoSize = true;
            this.label29YT6.Location = new System.Drawing.Point(112, 6);
            this.label29YT6.Name = "label29YT6";
            this.label29YT6.Size = new System.Drawing.Size(23, 12);
            this.label29YT6.TabIndex = 29;
            this.label29YT6.Text = "200";
            this.label29YT6.TextChanged += new System.EventHandler(this.label29YT6_TextChanged);
            // 
            // label19XAx2
            // 
            this.label19XAx2.AutoSize = true;
            this.label19XAx2.Location = new System.Drawing.Point(227, 443);
            this.label19XAx2.Name = "label19XAx2";
            this.label19XAx2.Size = new System.Drawing.Size(35, 12);
            this.label19XAx2.TabIndex = 28;
            this.label19XAx2.Text = "label2";
            // 
            // pictureBox8UIGraph
            // 
            this.pictureBox8UIGraph.Location = new System.Drawing.Point(147, 0);
            this.pictureBox8UIGraph.Name = "pictureBox8UIGraph";
            this.pictureBox8UIGraph.Size = new System.Drawing.Size(593, 400);
            this.pictureBox8UIGraph.TabIndex = 23;
            this.pictureBox8UIGraph.TabStop = false;
            this.pictureBox8UIGraph.SizeChanged += new System.EventHandler(this.pictureBox8UIGraph_SizeChanged);
            this.pictureBox8UIGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox8UIGraph_Paint);
            this.pictureBox8UIGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox8UIGraph_MouseDown);
            this.pictureBox8UIGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox8UIGraph_MouseMove);
            this.pictureBox8UIGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox8UIGraph_MouseUp);
            // 
            // label18XAx1
            // 
            this.label18XAx1.AutoSize = true;
            this.label18XAx1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label18XAx1.Location = new System.Drawing.Point(155, 443);
            this.label18XAx1.Name = "label18XAx1";
            this.label18XAx1.Size = new System.Drawing.Size(35, 12);
            this.label18XAx1.TabIndex = 28;
            this.label18XAx1.Text = "label2";
            // 
            // label17XAx
            // 
            this.label17XAx.AutoSize = true;
            this.label17XAx.Location = new System.Drawing.Point(287, 468);
            this.label17XAx.Name = "label17XAx";
            this.label17XAx.Size = new System.Drawing.Size(29, 12);
            this.label17XAx.TabIndex = 27;
            this.label17XAx.Text = "日時";
            // 
            // pictureBox9RevAx
            // 
            this.pictureBox9RevAx.Location = new System.Drawing.Point(0, 0);
            this.pictureBox9RevAx.Name = "pictureBox9RevAx";
            this.pictureBox9RevAx.Size = new System.Drawing.Size(50, 400);
            this.pictureBox9RevAx.TabIndex = 24;
            this.pictureBox9RevAx.TabStop = false;
            this.pictureBox9RevAx.Click += new System.EventHandler(this.pictureBox9RevAx_Click);
            this.pictureBox9RevAx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseDown);
            this.pictureBox9RevAx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseUp);
            // 
            // pictureBox10PressAx
            // 
            this.pictureBox10PressAx.Location = new System.Drawing.Point(50, 0);
            this.pictureBox10PressAx.Name = "pictureBox10PressAx";
            this.pictureBox10PressAx.Size = new System.Drawing.Size(50, 400);
            this.pictureBox10PressAx.TabIndex = 24;
            this.pictureBox10PressAx.TabStop = false;
            this.pictureBox10PressAx.Click += new System.EventHandler(this.pictureBox10Press_Click);
            this.pictureBox10PressAx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseDown);
            this.pictureBox10PressAx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseUp);
            // 
            // pictureBox12XAx
            // 
            this.pictureBox12XAx.Location = new System.Drawing.Point(145, 429);
            this.pictureBox12XAx.Name = "pictureBox12XAx";
            this.pictureBox12XAx.Size = new System.Drawing.Size(595, 50);
            this.pictureBox12XAx.TabIndex = 26;
            this.pictureBox12XAx.TabStop = false;
            // 
            // pictureBox11TempAx
            // 
            this.pictureBox11TempAx.Location = new System.Drawing.Point(100, 0);
            this.pictureBox11TempAx.Name = "pictureBox11TempAx";
            this.pictureBox11TempAx.Size = new System.Drawing.Size(50, 400);
            this.pictureBox11TempAx.TabIndex = 25;
            this.pictureBox11TempAx.TabStop = false;
            this.pictureBox11TempAx.Click += new System.EventHandler(this.pictureBox11Temp_Click);
            this.pictureBox11TempAx.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseDown);
            this.pictureBox11TempAx.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAx_MouseUp);
            // 
            // tabControl1
            // 
            this.tabControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(42, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(748, 505);
            this.tabControl1.TabIndex = 52;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
            // 
            // labelEntitySetT1
            // 
            this.labelEntitySetT1.AutoSize = true;
            this.labelEntitySetT1.Location = new System.Drawing.Point(71, 14);
            this.labelEntitySetT1.Name = "labelEntitySetT1";
            this.labelEntitySetT1.Size = new System.Drawing.Size(29, 12);
            this.labelEntitySetT1.TabIndex = 38;
            this.labelEntitySetT1.Text = "温度";
            // 
            // labelEntitySetP1
            // 
            this.labelEntitySetP1.AutoSize = true;
            this.labelEntitySetP1.Location = new System.Drawing.Point(15, 14);
            this.labelEntitySetP1.Name = "labelEntitySetP1";
            this.labelEntitySetP1.Size = new System.Drawing.Size(29, 12);
            this.labelEntitySetP1.TabIndex = 0;
            this.labelEntitySetP1.Text = "圧力";
            // 
            // comboBoxPEntity1
            // 
            this.comboBoxPEntity1.FormattingEnabled = true;
            this.comboBoxPEntity1.Location = new System.Drawing.Point(6, 27);
            this.comboBoxPEntity1.Name = "comboBoxPEntity1";
            this.comboBoxPEntity1.Size = new System.Drawing.Size(54, 20);
            this.comboBoxPEntity1.TabIndex = 3;
            this.comboBoxPEntity1.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // comboBoxTEntity1
            // 
            this.comboBoxTEntity1.FormattingEnabled = true;
            this.comboBoxTEntity1.Location = new System.Drawing.Point(62, 27);
            this.comboBoxTEntity1.Name = "comboBoxTEntity1";
            this.comboBoxTEntity1.Size = new System.Drawing.Size(54, 20);
            this.comboBoxTEntity1.TabIndex = 39;
            this.comboBoxTEntity1.SelectedIndexChanged += new System.EventHandler(this.comboBoxTEntity1_SelectedIndexChanged);
            this.comboBoxTEntity1.Click += new System.EventHandler(this.comboBox_Click);
            // 
            // groupBoxSelecter1
            // 
            this.groupBoxSelecter1.Controls.Add(this.comboBoxTEntity1);
            this.groupBoxSelecter1.Controls.Add(this.comboBoxPEntity1);
            this.groupBoxSelecter1.Controls.Add(this.labelEntitySetP1);
            this.groupBoxSelecter1.Controls.Add(this.labelEntitySetT1);
            this.groupBoxSelecter1.Location = new System.Drawing.Point(794, 33);
            this.groupBoxSelecter1.Name = "groupBoxSelecter1";
            this.groupBoxSelecter1.Size = new System.Drawing.Size(120, 50);
            this.groupBoxSelecter1.TabIndex = 50;
            this.groupBoxSelecter1.TabStop = false;
            this.groupBoxSelecter1.Text = "表示単位選択";
            // 
            // checkBox1AutoSelect
            // 
            this.checkBox1AutoSelect.AutoSize = true;
            this.checkBox1AutoSelect.Location = new System.Drawing.Point(798, 472);
            this.checkBox1AutoSelect.Name = "checkBox1AutoSelect";
            this.checkBox1AutoSelect.Size = new System.Drawing.Size(80, 16);
            this.checkBox1AutoSelect.TabIndex = 53;
            this.checkBox1AutoSelect.Text = "checkBox1";
            this.checkBox1AutoSelect.UseVisualStyleBackColor = true;
            this.checkBox1AutoSelect.CheckedChanged += new System.EventHandler(this.checkBox1AutoSelect_CheckedChanged);
            // 
            // checkBox2Slave
            // 
            this.checkBox2Slave.AutoSize = true;
            this.checkBox2Slave.Location = new System.Drawing.Point(798, 494);
            this.checkBox2Slave.Name = "checkBox2Slave";
            this.checkBox2Slave.Size = new System.Drawing.Size(80, 16);
            this.checkBox2Slave.TabIndex = 54;
            this.checkBox2Slave.Text = "checkBox2";
            this.checkBox2Slave.UseVisualStyleBackColor = true;
            this.checkBox2Slave.CheckedChanged += new System.EventHandler(this.checkBox2Slave_CheckedChanged);
            // 
            // groupBox1Save
            // 
            this.groupBox1Save.Controls.Add(this.textBoxSerial2);
            this.groupBox1Save.Controls.Add(this.textBoxSerial1);
            this.groupBox1Save.Controls.Add(this.pictureBoxSave2);
            this.groupBox1Save.Controls.Add(this.pictureBoxSave1);
            this.groupBox1Save.Location = new System.Drawing.Point(798, 516);
            this.groupBox1Save.Name = "groupBox1Save";
            this.groupBox1Save.Size = new System.Drawing.Size(115, 64);
            this.groupBox1Save.TabIndex = 55;
            this.groupBox1Save.TabStop = false;
            this.groupBox1Save.Text = "保存実行";
            // 
            // textBoxSerial2
            // 
            this.textBoxSerial2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSerial2.ForeColor = System.Drawing.Color.White;
            this.textBoxSerial2.Location = new System.Drawing.Point(28, 35);
            this.textBoxSerial2.Name = "textBoxSerial2";
            this.textBoxSerial2.Size = new System.Drawing.Size(81, 19);
            this.textBoxSerial2.TabIndex = 3;
            // 
            // textBoxSerial1
            // 
            this.textBoxSerial1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSerial1.ForeColor = System.Drawing.Color.White;
            this.textBoxSerial1.Location = new System.Drawing.Point(28, 15);
            this.textBoxSerial1.Name = "textBoxSerial1";
            this.textBoxSerial1.Size = new System.Drawing.Size(81, 19);
            this.textBoxSerial1.TabIndex = 3;
            // 
            // pictureBoxSave2
            // 
            this.pictureBoxSave2.Location = new System.Drawing.Point(3, 35);
            this.pictureBoxSave2.Name = "pictureBoxSave2";
            this.pictureBoxSave2.Size = new System.Drawing.Size(19, 19);
            this.pictureBoxSave2.TabIndex = 2;
            this.pictureBoxSave2.TabStop = false;
            // 
            // pictureBoxSave1
            // 
            this.pictureBoxSave1.Location = new System.Drawing.Point(3, 15);
            this.pictureBoxSave1.Name = "pictureBoxSave1";
            this.pictureBoxSave1.Size = new System.Drawing.Size(19, 19);
            this.pictureBoxSave1.TabIndex = 2;
            this.pictureBoxSave1.TabStop = false;
            // 
            // printDialog2
            // 
            this.printDialog2.UseEXDialog = true;
            // 
            // textBox13YScale
            // 
            this.textBox13YScale.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox13YScale.ForeColor = System.Drawing.Color.White;
            this.textBox13YScale.Location = new System.Drawing.Point(61, WM_DEVICECHANGE);
            this.textBox13YScale.Name = "textBox13YScale";
            this.textBox13YScale.Size = new System.Drawing.Size(70, 26);
            this.textBox13YScale.TabIndex = 19;
            this.textBox13YScale.Enter += new System.EventHandler(this.textBox_Enter);
            this.textBox13YScale.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox13YScale_KeyPress);
            this.textBox13YScale.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox17XScaleS
            // 
            this.textBox17XScaleS.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox17XScaleS.ForeColor = System.Drawing.Color.White;
            this.textBox17XScaleS.Location = new System.Drawing.Point(339, WM_DEVICECHANGE);
            this.textBox17XScaleS.Name = "textBox17XScaleS";
            this.textBox17XScaleS.Size = new System.Drawing.Size(27, 26);
            this.textBox17XScaleS.TabIndex = 19;
            this.textBox17XScaleS.Enter += new System.EventHandler(this.textBox_X_Enter);
            this.textBox17XScaleS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXScaleD_KeyPress);
            this.textBox17XScaleS.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox16XScaleM
            // 
            this.textBox16XScaleM.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox16XScaleM.ForeColor = System.Drawing.Color.White;
            this.textBox16XScaleM.Location = new System.Drawing.Point(288, WM_DEVICECHANGE);
            this.textBox16XScaleM.Name = "textBox16XScaleM";
            this.textBox16XScaleM.Size = new System.Drawing.Size(27, 26);
            this.textBox16XScaleM.TabIndex = 19;
            this.textBox16XScaleM.Enter += new System.EventHandler(this.textBox_X_Enter);
            this.textBox16XScaleM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXScaleD_KeyPress);
            this.textBox16XScaleM.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox15XScaleH
            // 
            this.textBox15XScaleH.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox15XScaleH.ForeColor = System.Drawing.Color.White;
            this.textBox15XScaleH.Location = new System.Drawing.Point(243, WM_DEVICECHANGE);
            this.textBox15XScaleH.Name = "textBox15XScaleH";
            this.textBox15XScaleH.Size = new System.Drawing.Size(27, 26);
            this.textBox15XScaleH.TabIndex = 19;
            this.textBox15XScaleH.Enter += new System.EventHandler(this.textBox_X_Enter);
            this.textBox15XScaleH.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXScaleD_KeyPress);
            this.textBox15XScaleH.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBox14XScaleD
            // 
            this.textBox14XScaleD.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox14XScaleD.ForeColor = System.Drawing.Color.White;
            this.textBox14XScaleD.Location = new System.Drawing.Point(194, WM_DEVICECHANGE);
            this.textBox14XScaleD.Name = "textBox14XScaleD";
            this.textBox14XScaleD.Size = new System.Drawing.Size(27, 26);
            this.textBox14XScaleD.TabIndex = 19;
            this.textBox14XScaleD.Enter += new System.EventHandler(this.textBox_X_Enter);
            this.textBox14XScaleD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxXScaleD_KeyPress);
            this.textBox14XScaleD.Leave += new System.EventHandler(this.textBox_Leave);
            // 
            // textBoxElapsed1
            // 
            this.textBoxElapsed1.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.textBoxElapsed1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxElapsed1.ForeColor = System.Drawing.Color.White;
            this.textBoxElapsed1.Location = new System.Drawing.Point(797, 446);
            this.textBoxElapsed1.Name = "textBoxElapsed1";
            this.textBoxElapsed1.Size = new System.Drawing.Size(76, 20);
            this.textBoxElapsed1.TabIndex = 13;
            // 
            // textBox11Now
            // 
            this.textBox11Now.BackColor = System.Drawing.SystemColors.Control;
            this.textBox11Now.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBox11Now.ForeColor = System.Drawing.Color.White;
            this.textBox11Now.Location = new System.Drawing.Point(581, 574);
            this.textBox11Now.Name = "textBox11Now";
            this.textBox11Now.Size = new System.Drawing.Size(130, 20);
            this.textBox11Now.TabIndex = 13;
            // 
            // textBoxMode1
            // 
            this.textBoxMode1.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxMode1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMode1.ForeColor = System.Drawing.Color.White;
            this.textBoxMode1.Location = new System.Drawing.Point(798, 410);
            this.textBoxMode1.Name = "textBoxMode1";
            this.textBoxMode1.ReadOnly = true;
            this.textBoxMode1.Size = new System.Drawing.Size(76, 19);
            this.textBoxMode1.TabIndex = 1;
            // 
            // textBoxMarkTemp1
            // 
            this.textBoxMarkTemp1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxMarkTemp1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMarkTemp1.ForeColor = System.Drawing.Color.White;
            this.textBoxMarkTemp1.Location = new System.Drawing.Point(932, 385);
            this.textBoxMarkTemp1.Name = "textBoxMarkTemp1";
            this.textBoxMarkTemp1.ReadOnly = true;
            this.textBoxMarkTemp1.Size = new System.Drawing.Size(55, 28);
            this.textBoxMarkTemp1.TabIndex = 1;
            // 
            // textBoxMarkPress1
            // 
            this.textBoxMarkPress1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxMarkPress1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxMarkPress1.ForeColor = System.Drawing.Color.White;
            this.textBoxMarkPress1.Location = new System.Drawing.Point(798, 340);
            this.textBoxMarkPress1.Name = "textBoxMarkPress1";
            this.textBoxMarkPress1.ReadOnly = true;
            this.textBoxMarkPress1.Size = new System.Drawing.Size(55, 28);
            this.textBoxMarkPress1.TabIndex = 1;
            // 
            // textBoxRevolution1
            // 
            this.textBoxRevolution1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxRevolution1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxRevolution1.ForeColor = System.Drawing.Color.White;
            this.textBoxRevolution1.Location = new System.Drawing.Point(798, 290);
            this.textBoxRevolution1.Name = "textBoxRevolution1";
            this.textBoxRevolution1.ReadOnly = true;
            this.textBoxRevolution1.Size = new System.Drawing.Size(55, 28);
            this.textBoxRevolution1.TabIndex = 1;
            // 
            // textBoxCoolerT1
            // 
            this.textBoxCoolerT1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxCoolerT1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxCoolerT1.ForeColor = System.Drawing.Color.White;
            this.textBoxCoolerT1.Location = new System.Drawing.Point(798, 240);
            this.textBoxCoolerT1.Name = "textBoxCoolerT1";
            this.textBoxCoolerT1.ReadOnly = true;
            this.textBoxCoolerT1.Size = new System.Drawing.Size(55, 28);
            this.textBoxCoolerT1.TabIndex = 1;
            // 
            // textBoxBathT1
            // 
            this.textBoxBathT1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxBathT1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxBathT1.ForeColor = System.Drawing.Color.White;
            this.textBoxBathT1.Location = new System.Drawing.Point(798, 190);
            this.textBoxBathT1.Name = "textBoxBathT1";
            this.textBoxBathT1.ReadOnly = true;
            this.textBoxBathT1.Size = new System.Drawing.Size(55, 28);
            this.textBoxBathT1.TabIndex = 1;
            // 
            // textBoxVaperT1
            // 
            this.textBoxVaperT1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxVaperT1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxVaperT1.ForeColor = System.Drawing.Color.White;
            this.textBoxVaperT1.Location = new System.Drawing.Point(798, 140);
            this.textBoxVaperT1.Name = "textBoxVaperT1";
            this.textBoxVaperT1.ReadOnly = true;
            this.textBoxVaperT1.Size = new System.Drawing.Size(55, 28);
            this.textBoxVaperT1.TabIndex = 1;
            // 
            // textBoxPressure1
            // 
            this.textBoxPressure1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.textBoxPressure1.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxPressure1.ForeColor = System.Drawing.Color.White;
            this.textBoxPressure1.Location = new System.Drawing.Point(796, 89);
            this.textBoxPressure1.Name = "textBoxPressure1";
            this.textBoxPressure1.ReadOnly = true;
            this.textBoxPressure1.Size = new System.Drawing.Size(55, 28);
            this.textBoxPressure1.TabIndex = 1;
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            this.printPreviewDialog1.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.printPreviewDialog1_FormClosing);
            // 
            // checkBoxHoming
            // 
            this.checkBoxHoming.AutoSize = true;
            this.checkBoxHoming.Location = new System.Drawing.Point(17, 571);
            this.checkBoxHoming.Name = "checkBoxHoming";
            this.checkBoxHoming.Size = new System.Drawing.Size(73, 16);
            this.checkBoxHoming.TabIndex = 56;
            this.checkBoxHoming.Text = "P スケール";
            this.checkBoxHoming.UseVisualStyleBackColor = true;
            this.checkBoxHoming.CheckedChanged += new System.EventHandler(this.checkBoxHoming_CheckedChanged);
            // 
            // labelHoming
            // 
            this.labelHoming.AutoSize = true;
            this.labelHoming.Location = new System.Drawing.Point(34, 586);
            this.labelHoming.Name = "labelHoming";
            this.labelHoming.Size = new System.Drawing.Size(53, 12);
            this.labelHoming.TabIndex = 57;
            this.labelHoming.Text = "固定追尾";
            // 
            // labelYScale2
            // 
            this.labelYScale2.AutoSize = true;
            this.labelYScale2.Location = new System.Drawing.Point(15, 553);
            this.labelYScale2.Name = "labelYScale2";
            this.labelYScale2.Size = new System.Drawing.Size(43, 12);
            this.labelYScale2.TabIndex = 58;
            this.labelYScale2.Text = "スケール";
            // 
            // labelXScale2
            // 
            this.labelXScale2.AutoSize = true;
            this.labelXScale2.Location = new System.Drawing.Point(149, 553);
            this.labelXScale2.Name = "labelXScale2";
            this.labelXScale2.Size = new System.Drawing.Size(43, 12);
            this.labelXScale2.TabIndex = 59;
            this.labelXScale2.Text = "スケール";
            // 
            // checkBoxRange
            // 
            this.checkBoxRange.AutoSize = true;
            this.checkBoxRange.Location = new System.Drawing.Point(621, 545);
            this.checkBoxRange.Name = "checkBoxRange";
            this.checkBoxRange.Size = new System.Drawing.Size(62, 16);
            this.checkBoxRange.TabIndex = 60;
            this.checkBoxRange.Text = "AllData";
            this.checkBoxRange.UseVisualStyleBackColor = true;
            this.checkBoxRange.CheckedChanged += new System.EventHandler(this.checkBoxRange_CheckedChanged);
            // 
            // UIGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(918, 603);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.checkBoxRange);
            this.Controls.Add(this.labelXScale2);
            this.Controls.Add(this.labelYScale2);
            this.Controls.Add(this.labelHoming);
            this.Controls.Add(this.checkBoxHoming);
            this.Controls.Add(this.groupBox1Save);
            this.Controls.Add(this.checkBox2Slave);
            this.Controls.Add(this.checkBox1AutoSelect);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.groupBoxSelecter1);
            this.Controls.Add(this.buttonCom1);
            this.Controls.Add(this.labelEntityP1);
            this.Controls.Add(this.labelEntityMT1);
            this.Controls.Add(this.labelEntityMP1);
            this.Controls.Add(this.labelEntityR1);
            this.Controls.Add(this.labelEntityCT1);
            this.Controls.Add(this.labelEntityBT1);
            this.Controls.Add(this.labelEntityVT1);
            this.Controls.Add(this.label51s);
            this.Controls.Add(this.label50m);
            this.Controls.Add(this.label49h);
            this.Controls.Add(this.label15YScale);
            this.Controls.Add(this.textBox13YScale);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.label48d);
            this.Controls.Add(this.label16XScale);
            this.Controls.Add(this.textBox17XScaleS);
            this.Controls.Add(this.textBox16XScaleM);
            this.Controls.Add(this.textBox15XScaleH);
            this.Controls.Add(this.textBox14XScaleD);
            this.Controls.Add(this.pictureBoxPressure1);
            this.Controls.Add(this.pictureBoxVaperT1);
            this.Controls.Add(this.textBoxElapsed1);
            this.Controls.Add(this.checkBoxVaperT1);
            this.Controls.Add(this.labelElapsed1);
            this.Controls.Add(this.textBox11Now);
            this.Controls.Add(this.label3Time);
            this.Controls.Add(this.labelMode1);
            this.Controls.Add(this.button13YReduce);
            this.Controls.Add(this.button11Down);
            this.Controls.Add(this.button12YExtend);
            this.Controls.Add(this.button10Up);
            this.Controls.Add(this.button9EndPoint);
            this.Controls.Add(this.button8RapidTraverse);
            this.Controls.Add(this.button15XReduce);
            this.Controls.Add(this.button14XExtend);
            this.Controls.Add(this.button7Next);
            this.Controls.Add(this.button6Stop);
            this.Controls.Add(this.button5Back);
            this.Controls.Add(this.button4QuickReturn);
            this.Controls.Add(this.button3StartPoint);
            this.Controls.Add(this.button2AutoScale);
            this.Controls.Add(this.buttonStart1);
            this.Controls.Add(this.pictureBoxMarkTemp1);
            this.Controls.Add(this.pictureBoxMarkPress1);
            this.Controls.Add(this.pictureBoxRevolution1);
            this.Controls.Add(this.pictureBoxCoolerT1);
            this.Controls.Add(this.pictureBoxBathT1);
            this.Controls.Add(this.checkBoxMtemp1);
            this.Controls.Add(this.checkBoxMpress1);
            this.Controls.Add(this.checkBoxRev1);
            this.Controls.Add(this.checkBoxCoolerT1);
            this.Controls.Add(this.checkBoxBathT1);
            this.Controls.Add(this.checkBoxPress1);
            this.Controls.Add(this.textBoxMode1);
            this.Controls.Add(this.textBoxMarkTemp1);
            this.Controls.Add(this.textBoxMarkPress1);
            this.Controls.Add(this.textBoxRevolution1);
            this.Controls.Add(this.textBoxCoolerT1);
            this.Controls.Add(this.textBoxBathT1);
            this.Controls.Add(this.textBoxVaperT1);
            this.Controls.Add(this.textBoxPressure1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(934, 641);
            this.Name = "UIGraph";
            this.Text = "NVC3000Monitor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UIGraph_FormClosing);
            this.Load += new System.EventHandler(this.UIGraph_Load);
            this.SizeChanged += new System.EventHandler(this.UIGraph_SizeChanged);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UIGraph_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressure1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBathT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCoolerT1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRevolution1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarkPress1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMarkTemp1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVaperT1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_right)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_lower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_left)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_uper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14Bar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13Marker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8UIGraph)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9RevAx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10PressAx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12XAx)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11TempAx)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.groupBoxSelecter1.ResumeLayout(false);
            this.groupBoxSelecter1.PerformLayout();
            this.groupBox1Save.ResumeLayout(false);
            this.groupBox1Save.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSave1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
