/*
 * Defines the main monitor window, which plots temperature, pressure and revolution readings
 * against time on one graph with three Y axes and one X axis. The fields hold axis limits and
 * spans, the current scale state, lists that group designer controls by axis or by data line,
 * alarm text tables, and buffers for data in display or from files. The constructor runs in a
 * fixed order: designer controls are created first, then the collections and control groupings are
 * built, the three Y axes get default labels, the static Instance is set, and only then do
 * InitUIGraph, InitJalvorioLogo and Scan run. Many scale and axis fields are static, so every
 * UIGraph object reads and writes the same values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Timers;
using System.Runtime.InteropServices;
using System.Drawing.Printing;

namespace JALVORIO.NVC_3000.MONITOR
{
    public partial class UIGraph : Form
    {



        #region       ----- 定数・設定 -----


        #region  ---- Const4 初期値 -----

        private const int INIT_X_AX = 30;         // X軸の始まりの描写位置
        private const int MAX_DAY = 2;             // XスケールMaxの次のスケールを表示するか否か
        private const int MIN_SEC = 1;              // XスケールMinのの次のスケールを表示するか否か
        /// <summary>
        /// Five divisions give six tick positions, which is why each X and Y label list built in
        /// the constructor holds six labels.
        /// </summary>
        private const int DIV_NUM_X = 5;            // X軸の目盛の数
        private const int DIV_NUM_Y = 5;            // Y軸の目盛の数
        private const float X_Y_PEN_WIDTH = 0.1F;    // Y軸の目盛のペンの太さ

        //  TEMP
        private const float TEMP_CELSIUS_MAX = 200F;   // ℃ 
        /// <summary>
        /// The constructor lays out the temperature axis from 200 down to -30, a 230-degree range;
        /// 230 / 5 divisions = 46 per step, the same value as TEMP_SPAN_MAX.
        /// </summary>
        public const float TEMP_CELSIUS_MIN = -30F;

        /// <summary>
        /// These bound the temperature step per division: 46 is the largest, 0.1 the smallest.
        /// </summary>
        private const float TEMP_SPAN_MAX = 46F;
        private const float TEMP_SPAN_MIN = 0.1F;

        //  PRESSURE
        public const float PRESSURE_MIN = 0F;

        private const int PRESS_SPAN_MIN = 1;
        /// <summary>
        /// The constructor lays out the revolution axis from 0 to 350; 350 / 5 divisions = 70 per
        /// step, matching REV_SPAN_MAX.
        /// </summary>
        private const int REVOLUTION_MAX = 350;              // rpm
        public const int REVOLUTION_MIN = 0;               // rpm

        //  TORR( mmHg )
        private const float P_TORR_MMHG_MAX = 825;  // Torr (mmHg )

        //  MBAR( HPA )
        private const float P_MBAR_HPA_MAX = 1100;  // mBar ( hPa )
        /// <summary>
        /// 1100 / 5 divisions = 220, so this span is the per-step value for the full 0 to 1100 mBar
        /// axis; it also seeds every entry of _old_p_span.
        /// </summary>
        private const float P_MBAR_HPA_SPANMAX = 220; // mBar ( hPa )

        //  REVOLUTION
        private const int REV_SPAN_MAX = 70;
        private const int REV_SPAN_MIN = 1;

        #endregion






        #region ---- Var4 現在の状態 -----

        public string _soft_ver = "1.13";

        //  変更を実行中か否か
        private bool _under_change_f = false;

        //  タブを変更している途中で、画面更新するか否か
        private bool _under_TabChange_f = false;

        //  有効になっていれば、常に最新のデータを探して表示する
        private bool _last_data_change_f = false;

        //  アクティブなタブの名前
        private string _old_lavel;

        //  Y軸の表示条件
        private List<float> _old_p_span;
        /// <summary>
        /// _old_p_span, _old_p_start and _old_p_end each get two entries in the constructor, with
        /// matching indexes, seeded with 220, 0 and 1100.
        /// </summary>
        private List<float> _old_p_start;
        private List<float> _old_p_end;
        private bool _under_Autoscale_button = false;
        private bool _under_button16Com = false;
        private bool _enc_display_f = false;
        private bool _under_StartPoint_f;
        private bool _under_EndPint_f;
        private bool _com_change_first_f = false;
        private bool _com_change_second_f = false;
        private bool _printpreview_f = false;
        private int LastLR = 2;

        private static float _label_p_coefficient;

        #endregion     ----- ----- -----







        #region ---- Var4 計算で出す現在の状態 -----

        //  0 [ ℃ ] の時 273.2
        private const float TEMP_GRADIENT = 273.2F;

        //  生データの単位
        private static int _t_data_entity;

        //  表示の単位
        private static int _t_display_entity;

        //  NVC独自の温度補正
        private static float _t_correction_value;


        //  現在の位置
        public int _chenging_entity_index = -1;

        //  温度の単位
        public List<string> _temp_entity = new List<string> { "NoMeanning", "℃", "K" };

        //  圧力の単位
        public List<string> _press_entity = new List<string> { "NoMeanning", "hPa", "kPa", "mBar", "mmHg", "Torr" };

        public LineSelecter _line_selecter = null;

        #endregion     ----- ----- -----







        #region ---- Var4 各コントロールリスト -----

        //  画面上のペン類(PictureBox)
        private List<PictureBox> _pen_picturebox1;

        //  画面上のTextBoxリスト
        private List<TextBox> _value_textebox1;

        //  画面上のGraphEntity用Labelリスト
        private List<Label> _entity_label1;

        private List<CheckBox> _display_checkbox1;

        //  ...A上SettingTabに有るCheckBox
        private List<CheckBox> _setting_checkbox;

        //   「現在のデータ」Tab　ロック情報に基づいたPictureBox
        private List<PictureBox> _PicBox_Save_lump;

        //   「現在のデータ」Tab　ロック情報に基づいたTextBox
        private List<TextBox> _textbox_save_serialno;


        //  GraphEntityを変更することによって影響を受けるコントロールのリスト
        private List<List<Control>> _visible_change_axis;

        //  GraphEntityを変更することによって影響を受ける コントロール ： Pressure
        private List<Control> _visible_change_set_p;

        //  GraphEntityを変更することによって影響を受ける コントロール ： revolution
        private List<Control> _visible_change_set_r;

        //  GraphEntityを変更することによって影響を受ける コントロール ： Temp
        private List<Control> _visible_change_set_t;


        //  GraphEntity全てに影響するコントロール ： Mark_Pressure
        private List<Control> _visible_cange_other_p;

        //  GraphEntity全てに影響するコントロール ： Mark_Temp
        private List<Control> _visible_cange_othe_t;



        //  X軸のLabelS
        private List<Label> _x_ax;
        /// <summary>
        /// Parallel to _x_ax: the label at each index sits in the same X position as the time label
        /// with that index.
        /// </summary>
        private List<Label> _x_ax_day;

        //  Y軸のLabelS
        private List<Label> _y_ax_t;
        /// <summary>
        /// Like _y_ax_t, each of these holds six labels in order 1 to 6, one per tick of the
        /// five-division axis.
        /// </summary>
        private List<Label> _y_ax_p;
        private List<Label> _y_ax_r;

        //   Y軸のLabelSのLis
        private List<List<Label>> _y_axes;

        //  データ有無によって使用不可にするコントロールS
        private List<Control> _no_data_disable; 

        //  TimeSpanのCustomTxtBoxのリスト
        private List<CustomTextBox> _x_timespans;

        //  自動XY軸スケール計算用 Timespan
        private static TimeSpan _x_timespan;

        /// <summary>
        /// Created empty in the constructor.
        /// </summary>
        private List<NvcMonitor> _nvc_mon;

        #endregion     ----- ----- -----











        #region ---- Var4  座標（最新の状態）-----
        //   軸が描画されているペイントボックス
        private PictureBox _axis_picturebox;

        //  軸が描画されているペイントボックスのリスト
        private static List<PictureBox> _y_ax_picturebox;

        //  許容される最長の期間
        private readonly int MAX_DISPLAY_DATA_NUM = 36000;

        //  余裕がある最長の期間
        private readonly int MAX_EXTENSION_DATA_NUM = 86400;

        //  絶対最短期間
        private readonly int MIN_DATA_BUTTON = 5;

        //  X軸の座標初期値
        private static DateTime _start_xax;
        /// <summary>
        /// Static, so the visible X range is shared by every UIGraph object, not kept per window.
        /// </summary>
        private static DateTime _end_xax;

        //  Y軸目盛りの上下幅
        private static float _yt_span_now = 0;
        private static float _yp_span_now = 0;
        /// <summary>
        /// The revolution axis keeps an integer span, unlike the float temperature and pressure
        /// spans.
        /// </summary>
        private static int _yr_span_now = 0;

        //  Y軸目盛りの上端
        private static float _start_ypax;
        /// <summary>
        /// Static axis limits, shared across every UIGraph object in the same way as the spans
        /// above.
        /// </summary>
        private static float _end_ypax;
        private static float _start_ytax;
        private static float _end_ytax;
        private static int _start_yrax;
        private static int _end_yrax;



        #endregion ----- ----- -----









        #region ---- Var4 カウンタ -----

        //  FileContentに読み込む要素数
        private readonly int A_CONTENT_DATA_NUM = 1000;

        //  掲示される虫眼鏡アイコンの数
        private readonly int DISPLAY_NUM = 3;

        //  ハードディスクに書き込む回数
        private readonly int HEAP_NUM_TO_WRITE = 30;

        //  NOW.dat 以外で MAX か MIN を持っているアラームが
        //  存在しているかどうか
        private bool _mes_box = false;

        //  y軸のLabelと軸の間を開けるスペース
        private readonly int AXIS_Y_WIDTH = 50;

        //  X軸の1目盛の幅 (XTimeSpan 1つ分のグラフの幅)
        private int AXIS_X_WIDTH { get { return pictureBox8UIGraph.Width / DIV_NUM_X; } }

        //  1000,サンプリング周期ごとにXAxisLabelの表示間隔を移動する
        //  この変数で、移動した周期数をカウントする
        private int _cycle_num = 0;

        //  _cycle_numと比較して、一致したら　YAxisLabelを移動する
        private int _cycle_count = 0;

        //  周期を構成するのに必要な XAxisLabelの移動回数
        private int _cycle_a = 5;


        #endregion ----- ----- -----








        #region Var4 スケール用 o(‥ φ） ﾒﾓﾒﾓ

        /// <summary>
        /// Starts equal to P_MBAR_HPA_MAX; the constructor multiplies it by PressCofficient and
        /// truncates the product to int for the top of the pressure axis.
        /// </summary>
        private float PressureMax = 1100;

        /// <summary>
        /// Ｐスケール值増減(mbar)
        /// </summary>
        private float PressSpanMax = 220;


        #endregion     ----- ----- -----ﾒﾓﾒﾓ









        #region Var4  port


        /// <summary>
        /// フォームのポート
        /// </summary>
        private List<ComPort> _list_port = new List<ComPort>();

        //  PORTのすべてのコマンド送信時の、5つのボタンの扱いを同じにする
        private Button[] _btn_function = new Button[3];

        #endregion  ----- ----- -----




        #region 現在時刻の保持　

        /// <summary>
        /// Set in the constructor right after the designer controls exist and before InitThis runs.
        /// </summary>
        private DateTime _boot_time;


        //  前回測定時刻
        private DateTime _last_measure_time;


        #endregion ----- ----- -----














        #region Var4  スレッド

        /// <summary>
        /// 次のアクションまでのインターバル
        /// </summary>
        private int _interval = 0;

        /**
        * スキャンインターバル
        */
        private readonly int SCAN_INTERVAL = 1;

        #endregion  ----- ----- -----


        #endregion        ----- ----- ----- -----








        #region --- Const10 アラーム ----

        /// <summary>
        /// Index 0 is an empty string, so alarm numbers 1 through 18 index their names directly
        /// without subtracting one.
        /// </summary>
        public List<string> _alarms_list = new List<string> {"",
                                            "Pow Fail", "Vapor Sensor", "Pressure Sensor", "Leak",
                                            "High Pressure","EEPROM DATA", "EEPROM WRITE", "Communication",
                                            "NVC-NVC", "Inverter Pump","Control Valve", "System Alarm",
                                            "Pump Capa SHORT", "Too Low Press", "Too Hi Press", "Too Low Press Gradient",
                                                          "Too Hi Press Gradient", "Press Gradient Capa Short"};
        /// <summary>
        /// Index 0 means reset and 1 means set; each text starts with a space so it can follow an
        /// alarm name directly.
        /// </summary>
        public List<string> _alarms_set_list = new List<string> { " Reset", " Set" };
        //  アラーム 

        private Alarm _alarm_form;
        /// <summary>
        /// Static and replaced by a new list each time the constructor runs; the same list object
        /// is passed to the Alarm form, so both refer to one collection.
        /// </summary>
        public static List<AlarmAndWarning> _alarm_and_warning;

        /// <summary>
        /// OPENしたファイル郡を順番通りにしておく
        /// </summary>
        public List<FileOpened> _file_opened_warnning_box;

        /// <summary>
        /// エラーの回数を数える
        /// </summary>
        private int _alarm_freq = 0;


        /// <summary>
        /// CheckAlarmが複数回起動することを防ぐ
        /// </summary>
        private readonly int ALARM_FREQ = 3;

        #endregion     ----- ----- ----- -----








        #region   ----  Const18 コントロール位置  ----

        //  -------------  enclosure   要素  ------------- 

        /// <summary>
        /// 角の部分
        /// </summary>
        private readonly int ENCLOSURE_LINE_W = 7;


        /// <summary>
        /// 8スペースをに引いて、7で割ってもあまる
        /// </summary>
        private readonly int CONTROL_G_SPACE = 48;

        #endregion  -- ----------  ----------  ----------  --






        #region   ---  Const4 file設定   ----




        /**
         * サンプルインターバル
         */
        private readonly int SAMPLE_FREQ = 1;


        /// <summary>
        /// 操作マネージャーでいうリフレッシュレートにあたる
        /// </summary>
        private int _display_data_interval = 1;

        /// <summary>
        /// データ保存開始後、何秒たった時に、nn.dat作成を開始するか
        /// </summary>
        private int _save_start_sec = 0;




        private int _old_checked_num = 1;

        /// <summary>
        /// alarm.datに何行程度記録するか
        /// 1000行で、164KB
        /// </summary>
        private readonly int MAX_ALARM_FILE_LINES = 500;


        #endregion   ---- ------   ------  ---






        #region ヘルプ

        //  ヘルプの表示

        private System.Diagnostics.Process ProcessHelp = null;

        //何回測定に失敗しても動作を継続させるか
        private int _roop_count = 0;
        //モード表示用の波線
        LogoJalvorio jalvorio = new LogoJalvorio(new System.Drawing.Size(150, 20), KnownColor.Control, Color.Orange);

        #endregion


        #region 色々
        const int MAX_COMMUNICATION = 2;        // 1:非表示 2:バーで表示 3:グラフ中央に表示

        /// <summary>
        /// The constructor sets this to None and then to Ignore, so a new form starts with Ignore.
        /// </summary>
        public System.Windows.Forms.DialogResult ComErrorResult;
        public Color BACK_COLOR = Color.Black;
        public Color TEXT_COLOR = Color.White;
        public Color TEXTBOX_FORE = Color.Black;
        public Color SELECTED_AXIS_COLOR = Color.DarkGray;
        public Color ENABLE_TEXTBOX_COLOR = Color.White;
        public Color CHECK_NOW_TEXTBOX_COLOR = Color.YellowGreen;
        public Color CHECK_BAR_COLOR = Color.YellowGreen;
        /// <summary>
        /// Uses the system Control color, so disabled text boxes follow the Windows theme rather
        /// than the fixed black and white scheme above.
        /// </summary>
        public Color DISABLE_TEXTBOX_COLOR = Color.FromKnownColor(KnownColor.Control);
        public Color LINE_COLOR = Color.White;
        public System.Drawing.Brush LINE_BLASH = System.Drawing.Brushes.White;
        public System.Drawing.Brush BACK_COLOR_BLASH = System.Drawing.Brushes.Black;
        public System.Drawing.Brush DRAW_STRING_BRUSH = System.Drawing.Brushes.White;
        private readonly System.Drawing.Brush BRUSH_LAMP_ON = System.Drawing.Brushes.OrangeRed;
        private readonly System.Drawing.Brush BRUSH_LAMP_OFF = System.Drawing.Brushes.DarkRed;
        private readonly System.Drawing.Brush BRUSH_LAMP_NOTHING = System.Drawing.Brushes.Gray;

        //  ウィンドウメッセージ
        private const int WM_NOTIFY = 0x4E;
        /// <summary>
        /// The Windows tab control sends this notification code (TCN_FIRST - 2) inside WM_NOTIFY
        /// before the selected tab changes, while the old tab is still selected.
        /// </summary>
        private const int TCN_SELCHANGING = -552;
        /// <summary>
        /// Windows sends this message to top-level windows when hardware is added or removed, for
        /// example when a serial adapter is plugged in or pulled out.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x219;



        #endregion

        #region 位置

        //  データを一時的に保管 配列
        private static bool _measure_bar_f;
        /// <summary>
        /// Three flags, all off when the constructor creates the list.
        /// </summary>
        private List<bool> _lamps_on_f;
        private List<string> _line_pressure;
        private List<string> _line_vaper_temp;
        private List<string> _line_bath_temp;
        private List<string> _line_cooler_temp;
        private List<string> _line_revolutions;
        private List<string> _ine_mark_press;
        private List<string> _line_mark_temp;
        private List<AllData> _whole_data;
        /// <summary>
        /// Kept apart from _whole_data, so its value is not tied to that list's Count.
        /// </summary>
        private int _wholedata_count;
        private BigAllData _last_data;
        private List<AllData> _display_datas;
        private AllData _air_alldata;
        private List<AllData> _file_content;
        private AllData _for_textbox;

        #endregion


        #region graph



        //  画面サイズ（いじらない）
        public Size PictureBox8Size;



        /// <summary>
        /// X軸　最短の予定Span
        /// </summary>
        private TimeSpan _rapid_traverse;

        /// <summary>
        /// Ｘ軸　最長の予定Span
        /// </summary>
        private TimeSpan _quick_return;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread unless SynchronizingObject
        /// is set, so handlers that touch controls need to marshal to the UI thread.
        /// </summary>
        private System.Timers.Timer _1STimer;
        private int w, h;
        private Bitmap memoryImage;
        /// <summary>
        /// Raster operation code for BitBlt that copies source pixels to the destination unchanged.
        /// </summary>
        const int SRCCOPY = 0x00CC0020;

        /// <summary>
        /// P/Invoke for the GDI BitBlt call, which copies a block of pixels from one device context
        /// to another; with SRCCOPY the destination gets an exact copy.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        private static extern bool BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        private FormWindowState preWindowState;

        private MouseEventArgs _e_MouseMove;

        /// <summary>
        /// Static and replaced by every constructor run; the constructor creates it with an out
        /// flag that it does not read afterward.
        /// </summary>
        private static Display _my_display;

        /// <summary>
        /// Holds the most recently constructed form; a second UIGraph would overwrite it.
        /// </summary>
        private static UIGraph _instance;



        #endregion

        #region 運転モードの表示

        /// <summary>
        /// 現在の運転モード
        /// </summary>
        private List<string> _mode_string;

        #endregion

        private float _nvc_ver = 0;
        private bool _time_over = false;
        /// <summary>
        /// The lowest controller version is 4.0, while _nvc_ver starts at 0.
        /// </summary>
        private readonly float NVC_MIN_VER = 4.0f;
        /// <summary>
        /// Seven caption prefixes, each ending in the same spaced colon so a value can be appended
        /// after it.
        /// </summary>
        private List<string> _conect_equipment;



        #region ----------  ToolTip  ----------


        /// <summary>
        /// Made in InitTooltips on the components container, which Dispose releases
        /// </summary>
        private ToolTip _tool_tip1;

        //  1つのToolTipで動かす
        private Point _marker_mouse_d;

        #endregion ----------  ----------  ----------




        #region  init

        /// <summary>
        /// Static, and the constructor replaces it with an empty dictionary each time it runs.
        /// </summary>
        static private Dictionary<string, string> _setting_datas;





        private List<List<string>> _line_setting;

        static int _glaph_Size_Height;
        static int _glaph_Size_width;



        #endregion

        #region 別画面表示

        /// <summary>
        /// Order is upper, lower, left, right, as set in the constructor.
        /// </summary>
        private List<PictureBox> _enclosure;

        #endregion



        #region タブ

        /// <summary>
        /// 現在選択されているタブ
        /// 選択したときのアクションは tabControl1_SelectedIndexChanged
        /// </summary>
        private TabPage _active_page;

        private TabPage _old_page;

        /// <summary>
        /// Created empty in the constructor; the Mono Deselecting handler reads it through TabSets
        /// under LockClass._lock_TabSets.
        /// </summary>
        private List<Tabset> _tab_sets;

        /// <summary>
        /// An instance field initializer can only use static members, so _ex1 and _ex2 are static;
        /// they are read before the constructor body runs, and the list keeps the objects they held
        /// at that moment.
        /// </summary>
        public List<ExtendedScreen> _list_ex_screen = new List<ExtendedScreen> { _ex1, _ex2 };


        #endregion


        #region コントロール

        /// <summary>
        /// The fields from here to the container below are assigned by InitializeComponent and stay
        /// null until it runs.
        /// </summary>
        private CheckBox checkBoxPress1;
        private PictureBox pictureBoxPressure1;
        private CheckBox checkBoxBathT1;
        private PictureBox pictureBoxBathT1;
        private CheckBox checkBoxCoolerT1;
        private PictureBox pictureBoxCoolerT1;
        private CheckBox checkBoxRev1;
        private PictureBox pictureBoxRevolution1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルToolStripMenuItem;
        private ToolStripMenuItem 保存ToolStripMenuItem;
        private ToolStripMenuItem 設定ToolStripMenuItem;
        private ToolStripMenuItem 開くOToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem 画面印刷ToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem 終了ToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripMenuItem バージョンToolStripMenuItem;
        private Button buttonStart1;
        private Button button2AutoScale;
        private Button button3StartPoint;
        private Button button4QuickReturn;
        private Button button5Back;
        private Button button6Stop;
        private Button button7Next;
        private Button button8RapidTraverse;
        private Button button9EndPoint;
        private Button button10Up;
        private Button button11Down;
        private CheckBox checkBoxMpress1;
        private PictureBox pictureBoxMarkPress1;
        private CheckBox checkBoxMtemp1;
        private PictureBox pictureBoxMarkTemp1;
        private Label labelMode1;
        private Label label3Time;
        private Label labelElapsed1;
        private CheckBox checkBoxVaperT1;
        private PictureBox pictureBoxVaperT1;
        private ToolStripMenuItem 設定の保存ToolStripMenuItem;
        private Label label15YScale;
        private Label label16XScale;
        private Button button12YExtend;
        private Button button13YReduce;
        private Button button14XExtend;
        private Button button15XReduce;
        private ToolStripMenuItem 設定を開くToolStripMenuItem;
        private Label label48d;
        private Label label49h;
        private Label label50m;
        private Label label51s;
        private Label labelEntityVT1;
        private Label labelEntityBT1;
        private Label labelEntityCT1;
        private Label labelEntityR1;
        private Label labelEntityMP1;
        private Label labelEntityMT1;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private Button buttonCom1;
        private ToolStripMenuItem 運転MToolStripMenuItem;
        private ToolStripMenuItem 運転開始ToolStripMenuItem;
        private ToolStripMenuItem 運転停止ToolStripMenuItem;
        private PrintDialog printDialog1;
        private PrintDocument printDocument1;
        private ToolStripMenuItem 保存間隔ToolStripMenuItem;
        private CheckBox checkBox10ComS;
        private CheckBox checkBox9ComF;
        private ImageList imageList1;
        private JalvorioSerialPort jalvorioSerialPort1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 閉じるToolStripMenuItem;
        private ToolStripMenuItem ファイルを開くToolStripMenuItem;
        private TabPage tabPage1;
        private PictureBox pictureBox14Bar;
        private PictureBox pictureBox13Marker;
        private Label label41YR6;
        private Label label40YR5;
        private Label label39YR4;
        private Label label38YR3;
        private Label label37YR2;
        private Label label36YR1;
        private Label label35YP6;
        private Label label24YT1;
        private Label label47Xday6;
        private Label label34YP5;
        private Label label46Xday5;
        private Label label33YP4;
        private Label label23XAx6;
        private Label label30YP1;
        private Label label45Xday4;
        private Label label25YT2;
        private Label label22XAx5;
        private Label label32YP3;
        private Label label44Xday3;
        private Label label26YT3;
        private Label label21XAx4;
        private Label label31YP2;
        private Label label43Xday2;
        private Label label27YT4;
        private Label label20XAx3;
        private Label label28YT5;
        private Label label42Xday1;
        private Label label29YT6;
        private Label label19XAx2;
        /// <summary>
        /// AXIS_X_WIDTH divides this box's Width by five with integer division; a 603-pixel width
        /// gives 120 pixels per division, and the leftover 3 pixels are dropped.
        /// </summary>
        private PictureBox pictureBox8UIGraph;
        private Label label18XAx1;
        private Label label17XAx;
        private PictureBox pictureBox9RevAx;
        private PictureBox pictureBox10PressAx;
        private PictureBox pictureBox12XAx;
        private PictureBox pictureBox11TempAx;
        /// <summary>
        /// On Mono the constructor attaches a Deselecting handler to this control; elsewhere tab
        /// changes are seen through window messages.
        /// </summary>
        private TabControl tabControl1;
        private Label labelEntitySetT1;
        private Label labelEntitySetP1;
        private ComboBox comboBoxPEntity1;
        private ComboBox comboBoxTEntity1;
        private GroupBox groupBoxSelecter1;
        private CheckBox checkBox1AutoSelect;
        private CheckBox checkBox2Slave;
        private GroupBox groupBox1Save;
        private PictureBox pictureBoxSave2;
        private PictureBox pictureBoxSave1;
        private CustomTextBox textBoxPressure1;
        private CustomTextBox textBoxVaperT1;
        private CustomTextBox textBoxBathT1;
        private CustomTextBox textBoxCoolerT1;
        private CustomTextBox textBoxRevolution1;
        private CustomTextBox textBoxMarkPress1;
        private CustomTextBox textBoxMarkTemp1;
        private CustomTextBox textBoxMode1;
        private CustomTextBox textBox11Now;
        private CustomTextBox textBoxElapsed1;
        private CustomTextBox textBox22TH;
        private CustomTextBox textBox23TL;
        private CustomTextBox textBox20PH;
        private CustomTextBox textBox21PL;
        private CustomTextBox textBox19RL;
        private CustomTextBox textBox17XScaleS;
        private CustomTextBox textBox16XScaleM;
        private CustomTextBox textBox15XScaleH;
        private CustomTextBox textBox14XScaleD;
        private CustomTextBox textBox13YScale;
        private CustomTextBox textBoxSerial2;
        private CustomTextBox textBoxSerial1;
        private CustomTextBox textBox18RH;
        private Label labelEntityP1;
        private ToolStripMenuItem ヘルプToolStripMenuItem;
        private PictureBox pictureBox_right;
        private PictureBox pictureBox_lower;
        private PictureBox pictureBox_left;
        private PictureBox pictureBox_uper;
        private ToolStripMenuItem 全画面拡大表示toolStripMenuItem;
        private PrintDialog printDialog2;
        private ToolStripMenuItem 表示データの削除ToolStripMenuItem;
        private Label labelTSpan;
        private Label labelPSpan;
        private Label labelRSpan;
        private ToolStripMenuItem 印刷プレビューToolStripMenuItem;
        private PrintPreviewDialog printPreviewDialog1;
        private CheckBox checkBoxHoming;
        private Label labelHoming;
        private Label labelYScale2;
        private Label labelXScale2;
        private CheckBox checkBoxRange;
        private Label labelTotal;
        private FolderBrowserDialog folderBrowserDialog1;
        private ToolStripMenuItem 保存先の指定ToolStripMenuItem;

        /// <summary>
        /// The designer container; the ToolTip made in InitTooltips is added to it, and disposing
        /// it releases that ToolTip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion


        /// <summary>
        /// The order matters: designer controls must exist before any list refers to them, and
        /// Instance must be set before InitUIGraph and Scan.
        /// </summary>
        public UIGraph()
        {
            // Runs first because nearly every list built below reads designer fields, which would
            // otherwise still be null.
            InitializeComponent();
            // Mono's TabControl sends the form no WM_NOTIFY (TCN_SELCHANGING), on which WndProc saves
            // the leaving tab's state; there its Deselecting event does it (index -1: no tab leaves).
            if (Type.GetType("Mono.Runtime") != null) tabControl1.Deselecting += (s, e) => { if (e.TabPageIndex >= 0) lock (LockClass._lock_TabSets) TabSets[ActiveTabIndex].SetParameter(); };
            // Records the time the form was constructed.
            _boot_time = DateTime.Now;




            // Runs before the instance lists below are created, so those lists are still null
            // while it runs.
            InitThis();
            


           
            // The out value from Display is stored here and not read again in this constructor.
            bool misslate = false;
            _my_display = new Display(out misslate);



            _setting_datas = new Dictionary<string, string>();
            _alarm_and_warning = new List<AlarmAndWarning>();
            // The Alarm form gets the same list object that was just stored in the static field.
            _alarm_form = new Alarm(_alarm_and_warning);



            _whole_data = new List<AllData>();

            _tab_sets = new List<Tabset>();
            _nvc_mon = new List<NvcMonitor>();



            #region 現在読み込んでいるファイルデータ


            _file_content = new List<AllData>();


            _display_datas = new List<AllData>();


            // Three flags, all off at start.
            _lamps_on_f = new List<bool> { false, false, false };




            //  画面に表示する変数

            _for_textbox = new AllData();



            _file_opened_warnning_box = new List<FileOpened>();


            #endregion
            // Two entries per list, each using the full mBar axis: span 220, start 0, end 1100;
            // 220 equals 1100 / 5.
            _old_p_span = new List<float> { P_MBAR_HPA_SPANMAX, P_MBAR_HPA_SPANMAX };
            _old_p_start = new List<float> { PRESSURE_MIN, PRESSURE_MIN };
            _old_p_end = new List<float> { P_MBAR_HPA_MAX, P_MBAR_HPA_MAX };

            #region _y_ax_picturebox


            // Order is temperature, pressure, revolution, the same order as YAxes built below.
            _y_ax_picturebox = new List<PictureBox> {               //  T
                                                                    pictureBox11TempAx,
                                                                    //  P
                                                                    pictureBox10PressAx,                                                
                                                                    //  R
                                                                    pictureBox9RevAx
                                                    
                                                                    };


            #endregion


            // Seven entries, one per equipment line shown in the connection display.
            _conect_equipment = new List<string> { "MACHINE  :  ",
                                                  "SERIAL_No  :  ",
                                                  "EVAPORATOR  :  ",
                                                          "BATH  :  ",
                                                "CIRCULATE  :  ",
                                                         "PUMP  :  ",
                                      "COMMUNICATION  :  " };



            #region mode


            // Indexes 0 to 4 map to standby, manual, auto, program and step.
            _mode_string = new List<string> { "Stanby", "Manual", "Auto", "Program", "Step" };
            _enclosure = new List<PictureBox>   {pictureBox_uper,pictureBox_lower,pictureBox_left,pictureBox_right};
            // Each axis gets six labels, from 1 to 6, one for each tick of a five-division axis.
            _y_ax_t = new List<Label>{label24YT1,label25YT2,label26YT3,label27YT4,label28YT5,label29YT6}  ;
            _y_ax_p = new List<Label>{label30YP1,label31YP2,label32YP3,label33YP4,label34YP5,label35YP6}   ;
            _y_ax_r = new List<Label> { label36YR1, label37YR2, label38YR3, label39YR4, label40YR5, label41YR6 };
            // Order is temperature, pressure, revolution, matching _y_ax_picturebox, so one index
            // selects an axis in both lists.
            YAxes= new List<List<Label>> {_y_ax_t,_y_ax_p,_y_ax_r};
        

            // Six time labels and six date labels with matching indexes, one pair per X tick.
            _x_ax = new List<Label> { label18XAx1,  label19XAx2, label20XAx3, label21XAx4, label22XAx5, label23XAx6 };
            _x_ax_day = new List<Label> { label42Xday1, label43Xday2, label44Xday3, label45Xday4, label46Xday5, label47Xday6 };

            //  値、波、表示エンティティ、表示欄
            PenPictureBox1 = new List<PictureBox> { pictureBoxPressure1, pictureBoxVaperT1, pictureBoxBathT1, pictureBoxCoolerT1, pictureBoxRevolution1, pictureBoxMarkPress1, pictureBoxMarkTemp1 };
            // Nine entries: the first seven match the pen boxes and entity labels index for index,
            // then mode and elapsed time follow.
            ValueTextBox1 = new List<TextBox> { textBoxPressure1, textBoxVaperT1, textBoxBathT1, textBoxCoolerT1, textBoxRevolution1,textBoxMarkPress1, textBoxMarkTemp1, textBoxMode1, textBoxElapsed1 };
            // Seven entity labels, matching the first seven value text boxes and the seven pen
            // boxes.
            EntityLabel1 = new List<Label> { labelEntityP1, labelEntityVT1, labelEntityBT1, labelEntityCT1, labelEntityR1, labelEntityMP1, labelEntityMT1 };
            // Six check boxes, ending with mark pressure; the mark temperature check box is not in
            // this list and appears in _visible_cange_othe_t.
            DisplayCheckBox1 = new List<CheckBox> { checkBoxPress1, checkBoxVaperT1, checkBoxBathT1, checkBoxCoolerT1, checkBoxRev1,checkBoxMpress1};

            // Four setting check boxes, in the order auto select, slave, homing, range.
            SettingCheckBox = new List<CheckBox> { checkBox1AutoSelect, checkBox2Slave, checkBoxHoming, checkBoxRange };

            //  GraphEntityを変更することによって影響を受ける コントロール
            //  ... P
            _visible_change_set_p = new List<Control> {     (Control)pictureBox10PressAx,
                                                            label35YP6,label34YP5,label33YP4,label32YP3,label31YP2,label30YP1,
                                                            (Control)textBox20PH,(Control)textBox21PL};

            //  ... R
            _visible_change_set_r = new List<Control> {     (Control) pictureBox9RevAx,
                                                            label41YR6,label40YR5,label39YR4,label38YR3,label37YR2,label36YR1,
                                                            (Control)textBox18RH,(Control)textBox19RL};

            //  ... T
            _visible_change_set_t = new List<Control> {     (Control)pictureBox11TempAx,
                                                            label29YT6,label28YT5,label27YT4,label26YT3,label25YT2,label24YT1,
                                                            (Control)textBox22TH,(Control)textBox23TL  };


            //  GraphEntityすべてに影響を受けるコントロール
            _visible_cange_other_p = new List<Control> { (Control)textBoxMarkPress1, (Control)checkBoxMpress1 , (Control)labelEntityMP1 , (Control)pictureBoxMarkPress1};
            // These two groups cover the mark pressure and mark temperature rows, each with its
            // text box, check box, entity label and pen box.
            _visible_cange_othe_t = new List<Control> { (Control)textBoxMarkTemp1, (Control)checkBoxMtemp1 , (Control)labelEntityMT1, (Control)pictureBoxMarkTemp1};


            // Order here is revolution, pressure, temperature, the reverse of YAxes and
            // _y_ax_picturebox, so an index into one list does not select the same axis in the
            // other.
            _visible_change_axis = new List<List<Control>> { _visible_change_set_r, _visible_change_set_p, _visible_change_set_t };





            // Two lamp boxes and two serial text boxes with matching indexes.
            _PicBox_Save_lump = new List<PictureBox> { pictureBoxSave1, pictureBoxSave2 };
            _textbox_save_serialno = new List<TextBox> { textBoxSerial1, textBoxSerial2 };







            //  データ有無によって、操作不要となるコントロールS
            _no_data_disable = new List<Control>    {(Control)checkBoxPress1, (Control) checkBoxVaperT1, checkBoxBathT1, checkBoxCoolerT1, checkBoxRev1, checkBoxMpress1,
            textBox17XScaleS,  textBox16XScaleM,  textBox15XScaleH,
            textBox14XScaleD,checkBox1AutoSelect, button2AutoScale,    checkBoxHoming,  labelHoming };

            // Order is days, hours, minutes, seconds, largest unit first, which is the reverse of
            // their order in _no_data_disable.
            _x_timespans = new List<CustomTextBox> { textBox14XScaleD, 
                                                        textBox15XScaleH, 
                                                        textBox16XScaleM, 
                                                        textBox17XScaleS };

            #endregion


            #region SCALEやボタンの初期化


            // Limits are passed maximum first: 200 down to -30, a 230-degree range, and the
            // returned value is stored as the current temperature span.
            YTSpanNow = InitSetYAxisLabelFlo(YAxT, TEMP_CELSIUS_MAX, TEMP_CELSIUS_MIN);
            // The product is truncated to int before use; if PressCofficient were 0.75, 1100 ×
            // 0.75 = 825, the same as P_TORR_MMHG_MAX.
            YPSpanNow =　InitSetYAxisLabelFlo(YAxP, (int)(PressureMax * PressCofficient), 0);
            // Revolution uses the integer version: 0 to 350, and the result is stored as the
            // integer span.
            YRSpanNow = InitSetYAxisLabelInt(YAxR, REVOLUTION_MAX, 0);


            #endregion


            MakeDirectry();




            _mes_box = false;



            // The static instance is set before InitUIGraph and Scan run, so anything they reach
            // through Instance sees this form.
            Instance = this;

            // Runs only after Instance is set and all lists exist, so anything it reaches through
            // Instance finds a fully built form.
            InitUIGraph();
            InitJalvorioLogo();

          
            // Called last among the setup steps, after the axes, lists, logo and Instance are all
            // ready.
            Scan();

            // Gets its value from a static NvcMonitor method, so no monitor object needs to exist
            // yet.
            _air_alldata = NvcMonitor.SetOutOfRangeData();
            ComErrorResult = System.Windows.Forms.DialogResult.None;
            // Overwrites the None set just above, so the form starts with Ignore.
            ComErrorResult = System.Windows.Forms.DialogResult.Ignore;

        }
    }
}
