/*
 * Draws a zoomed slice of logged measurement data as a time graph with several vertical axes on a
 * black picture box, and adds draggable legend labels, CSV export of the matching log lines,
 * printing, print preview and bitmap saving. Each paint of pictureBox1 runs DrawGraph. It first
 * snaps the rpm, temperature, pressure and time ranges from ExAllData to five even divisions,
 * stored in the WriteEx* properties, then plots every checked series, masks the margin bands and
 * draws grid, axes, tick labels and header text on top. Only the first paint decides which legend
 * labels are shown, based on which series have a point inside the plot band, and where they start;
 * later moves come from dragging or from rescaling on resize. Both print paths swap the color
 * fields to black on white, repaint, capture pictureBox1 into _memory_image and hand it to
 * pd_PrintPage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// Load stores each instance in the static Form1Instance slot when MyNo is 1 and in
    /// Form2Instance for any other number, so at most two screens are reachable through these slots
    /// at a time.
    /// </summary>
    public class ExtendedScreen : Form
    {
        // UIGraphクラスのX_Y_PEN_WIDTHと同じものを用意する。
        public static readonly float X_Y_PEN_WIDTH = 1.0f;

        /// <summary>
        /// Vertical pixel step of one division; recomputed in DrawScale and on picture box resize.
        /// </summary>
        int _y_ax_span;
        /// <summary>
        /// Pixel width of one of the DIV_NUM_X grid columns, computed in FillMargin and DrawScale
        /// and reused by the label and footer methods in the same paint. Example: width 984, margin
        /// 20, three axes: (984 - 19 - 120) / 5 = 169.
        /// </summary>
        int _xaxis_gap;
        /// <summary>
        /// Vertical counterpart of _xaxis_gap, with the margin taken off both top and bottom.
        /// </summary>
        int _yaxis_gap;
        
        /// <summary>
        /// Copy of the caller's list, one bool per series; its count fixes how many legend labels
        /// MakeLabels creates.
        /// </summary>
        List<bool> _checkbox_checked;
        
        string _serial_no;
        /// <summary>
        /// Read and replaced only through the ExAllData property, which takes
        /// LockClass._lock_ExAllData.
        /// </summary>
        ExtensionAllData _ex_all_data;

        /// <summary>
        /// Snapshot of pictureBox1 taken after the print colors are applied; pd_PrintPage draws it,
        /// and it is disposed once the print or preview dialog returns.
        /// </summary>
        Bitmap _memory_image;

        /// <summary>
        /// Size of pictureBox1 when legend positions were last recorded; ExtendedScreen_SizeChanged
        /// scales label positions by the ratio of the current size to this one.
        /// </summary>
        Size _picturebox_size;

        /// <summary>
        /// One Label per series, aligned index for index with IndicateItem, _indicate_item_point,
        /// _indicate_item_y_axis, DisplayCheckBox1 and the pens.
        /// </summary>
        List<Label> _line_name_list;

        /// <summary>
        /// Recorded position of each shown legend label at the reference size _picturebox_size;
        /// hidden or null entries hold (0, 0).
        /// </summary>
        List<Point> _indicate_item_point;
        /// <summary>
        /// Whether each legend label is shown; all false at construction, switched on during the
        /// first paint for every series that has a point inside the plot band.
        /// </summary>
        public List<bool> _indicate_item;

        /// <summary>
        /// Last in-range y pixel of each series, written by DrawData and used by InitLabels to
        /// place the label beside its line.
        /// </summary>
        List<int> _indicate_item_y_axis;

        /// <summary>
        /// Bordered outline that follows the mouse while a label is dragged; the label itself only
        /// moves on mouse up.
        /// </summary>
        Panel _drag_panel;

        /// <summary>
        /// Becomes true after InitLabels has placed and recorded the labels once, so later repaints
        /// keep dragged or rescaled positions.
        /// </summary>
        bool _setted_cursor_f;

        static ExtendedScreen _form1_instance;

        static ExtendedScreen _form2_instance;

        /// <summary>
        /// Declares the GDI BitBlt entry point for copying a block of pixels between device
        /// contexts.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool BitBlt (IntPtr hdcDest, int nXDest, int nYDest,
            int nWidth, int nHeight, IntPtr hdcSrc,
            int nXSrc, int nYSrc, int dwRop);

        // 描画に使用する色等の値を、メンバ変数として持つ
        private Brush FILL_RECTANGLE_COLOR = Brushes.Black;
        /// <summary>
        /// DrawGraph reads these on every paint; both print handlers switch them to white fill,
        /// black text and white background, and switch them back afterwards, so changing them and
        /// calling Refresh recolors the whole graph.
        /// </summary>
        private Color TEXT_COLOR = Color.White;
        private Brush LINE_BLASH = Brushes.White;
        private Color BACK_COLOR = Color.Black;


        // 印刷プレビュー用
        private bool _draw_f = false;

        /// <summary>
        /// Number of grid divisions along the time axis; six time labels (0 to 5) are drawn.
        /// </summary>
        private readonly int DIV_NUM_X = 5;
        /// <summary>
        /// Number of grid divisions along every vertical axis; each axis gets six tick values from
        /// start to start plus five steps.
        /// </summary>
        private readonly int DIV_NUM_Y = 5;
        /// <summary>
        /// Pixel width reserved per visible vertical axis on the left; the plot area begins at
        /// AXIS_W * AxixNum.
        /// </summary>
        public int AXIS_W = 40;

        /// <summary>
        /// Pen width used when shrinking the plot height and margin bands, so the top and bottom
        /// grid lines stay visible.
        /// </summary>
        private readonly int Line_W = 1;
        /// <summary>
        /// Blank band in pixels at the top, bottom and right of the plot area, later painted over
        /// by FillMargin.
        /// </summary>
        public int _margin = 20;

        /// <summary>
        /// Smallest per-division step for the rpm axis; a smaller computed step is raised to this
        /// and the end is recomputed as start plus five steps.
        /// </summary>
        private readonly int MIN_SPAN_R = 1;
        /// <summary>
        /// Smallest per-division temperature step, used the same way as MIN_SPAN_R.
        /// </summary>
        private readonly float MIN_SPAN_T = 0.1f;
        /// <summary>
        /// Smallest per-division pressure step when the pressure unit is kPa.
        /// </summary>
        private readonly float MIN_SPAN_kPa = 0.1f;
        /// <summary>
        /// Smallest per-division pressure step for any other pressure unit, where steps are whole
        /// numbers.
        /// </summary>
        private readonly int MIN_SPAN_OTHER_P = 1;

        // 点線の仕様
        Pen Keisen { get; set; }

        /// <summary>
        /// True until the first DrawGraph completes; DrawData only switches IndicateItem entries on
        /// while it is true.
        /// </summary>
        private bool _first_Draw = true;


        //=かっぱ保存用=================
        public int _my_no;
        /// <summary>
        /// 1 registers this form in Form1Instance, any other value in Form2Instance; the number is
        /// also passed to IndicateLabels.
        /// </summary>
        public int MyNo { get { return _my_no; } set { _my_no = value; } }

        //凡例項目を保存するために、IndicateLabels.csのIndicateLabelsクラスへの参照を用意しておく。
        IndicateLabels _indicate_label = null;
        /// <summary>
        /// Created on demand by the legend-settings menu handler, and created again when it is null
        /// or already disposed.
        /// </summary>
        public IndicateLabels Indicate_Label { get { return _indicate_label; } set { _indicate_label = value; } }

        //ExtendInstanceにアクセスするため私はForm1と2のインスタンスそれぞれを持っている
        public static ExtendedScreen Form1Instance { get { return _form1_instance; } set { _form1_instance = value; } }
        /// <summary>
        /// Static, so every ExtendedScreen sees the same two slots.
        /// </summary>
        public static ExtendedScreen Form2Instance { get { return _form2_instance; } set { _form2_instance = value; } }

        //描画項目　Form1のインスタンスへの直接参照を避けて間接的にForm1のIndicateItemをセットする。
        public List<bool> IndicateItem { get { return _indicate_item; } set { _indicate_item = value; } }
        //==============================

        //描画項目を保存するため、ラベルを保存しておく。
        public List<Label> LineNameList { get { return _line_name_list; } set { _line_name_list = value; } }

        /// <summary>
        /// True between a left mouse down and mouse up on a legend label.
        /// </summary>
        private bool _isDraging = false;
        /// <summary>
        /// Mouse position inside the label at mouse down; MouseMove subtracts it so the outline
        /// keeps the same grab offset.
        /// </summary>
        private Point? _diffPoint = null;
        /// <summary>
        /// Starts at 3 but is overwritten by CheckAxisNum at the start of every paint.
        /// </summary>
        private int _axis_num = 3;

        /// <summary>
        /// With the default text "Title", DrawTitle skips the title when the print colors are
        /// active, so the placeholder appears only on screen.
        /// </summary>
        public string StringTitle = "Title";

        /// <summary>
        /// The order of steps matters: the labels must exist before InitIndicateItem and
        /// InitIndicateItemYAxis size their lists from LineNameList.Count, and SetEvent comes last
        /// to hook the mouse handlers onto those labels.
        /// </summary>
        public ExtendedScreen(ExtensionAllData ead, List<bool> checkboxes, string serialno)
        {
            // Runs first so pictureBox1 and the menus exist before GraphFont reads
            // pictureBox1.Font.
            InitializeComponent();

            _drag_panel = new Panel();
            _line_name_list = new List<Label>();
            _indicate_item_point = new List<Point>();
            IndicateItem = new List<bool>();
            _indicate_item_y_axis = new List<int>();

            // This empty instance is replaced at once by ead through the locked setter.
            _ex_all_data = new ExtensionAllData();
            ExAllData = ead;

            // Copies the caller's list, so later edits to CheckboxChecked do not change the
            // caller's list object.
            _checkbox_checked = new List<bool>(checkboxes);

            // Dotted pen used for the grid, the axis lines and their ticks.
            Keisen = new Pen(TEXT_COLOR, X_Y_PEN_WIDTH);
            Keisen.DashStyle = DashStyle.Dot;

            _setted_cursor_f = false;

            _serial_no = serialno;

            LineNameList = MakeLabels(_checkbox_checked);
            IndicateItem = InitIndicateItem();
            _indicate_item_y_axis = InitIndicateItemYAxis();

            // Graph text uses Arial at the picture box's current font size; the FontSize dialog
            // can replace GraphFont later.
            GraphFont = new Font("Arial", pictureBox1.Font.Size);

            SetEvent();
        }

        /// <summary>
        /// Creates one Label per checkbox entry, named item0, item1 and so on, adds it to the
        /// form's own Controls (not to pictureBox1), and makes it visible when its entry is true.
        /// It also grows _indicate_item_point in step so the two lists stay the same length.
        /// </summary>
        private List<Label> MakeLabels(List<bool> checkboxes)
        {
            int i = 0;
            List<Label> ls = new List<Label>();
            foreach (bool item in checkboxes)
            {
                Label lbl = new Label();
                lbl.Name = "item" + i.ToString();
                ls.Add(lbl);
                this.Controls.Add(ls[i]);

                if (item == true)
                {
                    ls[i].Visible = true;
                }
                else
                {
                    ls[i].Visible = false;
                }
                _indicate_item_point.Add(new Point(0,0));
                i++;
            }
            return ls;
        }



        /// <summary>
        /// Every entry starts false; DrawData turns entries on during the first paint.
        /// </summary>
        private List<bool> InitIndicateItem()
        {
            List<bool> li = new List<bool>();
            for (int i = 0; i < LineNameList.Count; i++)
            {
                li.Add(false);
            }
            return li;
        }
        /// <summary>
        /// One zero per label; DrawData overwrites an entry whenever that series has a point inside
        /// the plot band.
        /// </summary>
        private List<int> InitIndicateItemYAxis()
        {
            List<int> li = new List<int>();
            for (int i = 0; i < LineNameList.Count; i++)
            {
                li.Add(0);
            }
            return li;
        }


        /// <summary>
        /// Hooks the three drag handlers onto every non-null legend label; all labels share the
        /// same handlers and are told apart by sender.
        /// </summary>
        private void SetEvent()
        {
            for (int i = 0; i < LineNameList.Count; i++)
            {
                if (LineNameList[i] != null)
                {
                    LineNameList[i].MouseDown += new MouseEventHandler(label_MouseDown);
                    LineNameList[i].MouseMove += new MouseEventHandler(label_MouseMove);
                    LineNameList[i].MouseUp += new MouseEventHandler(label_MouseUp);
                }
            }
        }


        /// <summary>
        /// Number of vertical axes currently shown; it fixes how far the plot area is pushed right.
        /// </summary>
        private int AxixNum
        {
            get
            {
                return _axis_num;
            }
            set
            {
                _axis_num = value;
            }
        }

        /// <summary>
        /// The lock covers reading or replacing the reference; members read through the returned
        /// object are read after the lock has been released.
        /// </summary>
        private ExtensionAllData ExAllData
        {
            get
            {
                lock (LockClass._lock_ExAllData)
                {
                    return _ex_all_data;
                }
            }
            set
            {
                lock (LockClass._lock_ExAllData)
                {
                    _ex_all_data = value;
                }
            }
        }

        /// <summary>
        /// The WriteEx* values are the rounded ranges actually drawn; CulcWriteEndSpan and DrawData
        /// recompute them on every paint.
        /// </summary>
        public int WriteExStartR { get; set; }

        public float WriteExStartP { get; set; }

        public float WriteExStartT { get; set; }

        public int WriteExEndR { get; set; }

        public float WriteExEndP { get; set; }

        public float WriteExEndT { get; set; }

        public int WriteExSpanR { get; set; }

        public float WriteExSpanP { get; set; }

        public float WriteExSpanT { get; set; }

        /// <summary>
        /// Set by RemoveExcessData to the exact time of the first sample after ExStartX, and used
        /// as time zero by CalcXCoordinate.
        /// </summary>
        public DateTime WriteExStartX { get; set; }

        /// <summary>
        /// Set in DrawData to start plus five spans, and pulled back to one second before the first
        /// sample that lies beyond it; MakeHisDataFile exports up to this time.
        /// </summary>
        public DateTime WriteExEndX { get; set; }

        public TimeSpan WriteExSpanX { get; set; }

        /// <summary>
        /// SetCheckBox overwrites its entries from IndicateItem before the legend-settings dialog
        /// opens.
        /// </summary>
        public List<bool> CheckboxChecked
        {
            get
            {
                return _checkbox_checked;
            }
            set
            {
                _checkbox_checked = value;
            }
        }

        /// <summary>
        /// Copies of the picture box size taken at the start of each paint and on resize; the
        /// layout math reads these instead of pictureBox1 itself.
        /// </summary>
        public int PictureBoxWidth { get; set; }

        public int PictureBoxHeight { get; set; }

        /// <summary>
        /// Runs after the constructor, once the form is about to be shown; it lays out the picture
        /// box and drag panel, then registers this form in the static slot for its MyNo.
        /// </summary>
        private void ExtendedScreen_Load(object sender, EventArgs e)
        {
            InitpictureBox();
            InitPanel();

            if (MyNo == 1) Form1Instance = this;
            else Form2Instance = this;
        }


        // 拡張画面 の　構築に使うメソッド

        public Font GraphFont;//グラフに描く文字のフォント（FontSizeで変わる）
        /// <summary>
        /// Kept in fields so Dispose can release the last opened dialog.
        /// </summary>
        FontSize fsize;

        Title title;
        /// <summary>
        /// Places the picture box under the menu strip and anchors it on all four sides, so it
        /// follows the form's size and raises Resize, which repaints the graph.
        /// </summary>
        private void InitpictureBox()
        {
            pictureBox1.Location = new Point(0, menuStrip1.Height);
            pictureBox1.Size = new Size(ClientSize.Width, ClientSize.Height - menuStrip1.Height);

            pictureBox1.Anchor =  AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            pictureBox1.BackColor = BACK_COLOR;

            pictureBox1.Paint += PictureBox1_Paint;
        }

        /// <summary>
        /// The drag outline stays hidden until a label is pressed.
        /// </summary>
        private void InitPanel()
        {
            _drag_panel.Visible = false;
            _drag_panel.BorderStyle = BorderStyle.Fixed3D;
            this.Controls.Add(_drag_panel);
        }


        /// <summary>
        /// Clears UIGraph's reference only when it points at this form, so closing one screen
        /// leaves the other registered.
        /// </summary>
        private void ExtendedScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this == UIGraph._ex1)
            UIGraph._ex1 = null;
            if (this == UIGraph._ex2)
            UIGraph._ex2 = null;
        }


        // InitPictureBox関数の内容
        private void PictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // _draw_f stays true while DrawGraph runs; the print-preview handler polls it.
            _draw_f = true;
            DrawGraph(e.Graphics);
            _draw_f = false;
        }


        // PictureBox1Paint() の 構築に利用するメソッド
        private void DrawGraph(Graphics g)
        {
            // Nearest-neighbour scaling and half-pixel offset keep the one-pixel lines crisp when
            // the box stretches its image.
            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            g.PixelOffsetMode = PixelOffsetMode.Half;
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.BackColor = BACK_COLOR;

            GetPictureBoxWidthHeight();  //pictureBox1の横幅ーmargin/2の値
            // Must run before any x coordinate is computed, because CalcXCoordinate and the layout
            // methods offset the plot by AxixNum * AXIS_W.
            CheckAxisNum();


            // Must come before DrawData, which maps values with the WriteEx start and end values
            // computed here.
            CulcWriteEndSpan();


            // Data lines are drawn first and FillMargin then paints over the margin bands, hiding
            // segments that fall outside the range; grid, axes and text follow so they lie on top.
            DrawData(g);
            FillMargin(g);
            DrawScale(g);
            DrawAxis(g);
            DrawLabel(g);
            DrawNo(g, _serial_no);
            DrawDate(g);
            DrawTotalTime(g);
            DrawTitle(g);

            // Runs after DrawData because it reads the IndicateItem flags and y positions that
            // DrawData has just set.
            InitLabels();
            _first_Draw = false;
        }


        private void GetPictureBoxWidthHeight() //横幅を取得
        {
            PictureBoxWidth = pictureBox1.Width;
            PictureBoxHeight = pictureBox1.Height;
        }

        /// <summary>
        /// Counts the true entries of ExAxisVisible; the result sets how many axis slots are
        /// reserved on the left.
        /// </summary>
        private void CheckAxisNum() //θ軸の本数だけ数える
        {
            AxixNum = 0;
            foreach (bool cb in ExAllData.ExAxisVisible)
            {
                if (cb) AxixNum++;
            }
        }


        // DrawGraph関数の内容

        private void CulcWriteEndSpan()
        {
            CulcWriteEndSpanR();
            CulcWriteEndSpanT();
            CulcWriteEndSpanP();
        }
        /// <summary>
        /// Trims the rpm end so the range splits into five whole steps. Example: start 0, end 1234:
        /// cut 1234 % 5 = 4, end 1230, step 246. With end 3: cut 3, end 0, step 0, raised to 1, so
        /// end becomes 5.
        /// </summary>
        private void CulcWriteEndSpanR()
        {
            // The remainder is taken from the unclamped start, before a negative start is raised
            // to 0.
            int cutvalue = GetCutNumInt(ExAllData.ExEndR - ExAllData.ExStartR.Value, DIV_NUM_Y);


            WriteExStartR = ExAllData.ExStartR.Value;
            if (WriteExStartR < 0) WriteExStartR = 0;
            WriteExEndR = ExAllData.ExEndR - cutvalue;
            // Integer division, so after a start clamp any leftover below five rpm is dropped from
            // the step.
            WriteExSpanR = (WriteExEndR - WriteExStartR) / DIV_NUM_Y;

            if (WriteExSpanR < MIN_SPAN_R)
            {
                WriteExSpanR = MIN_SPAN_R;
                WriteExEndR = WriteExStartR + WriteExSpanR * DIV_NUM_Y;
            }

        }

        /// <summary>
        /// C# % keeps the sign of num, so for a negative difference the cut is negative and
        /// subtracting it raises the end: -7 % 5 = -2.
        /// </summary>
        private int GetCutNumInt(int num, int ax_num)
        {
            return num % ax_num;
        }


        /// <summary>
        /// Rounds the temperature range to one decimal, trims it to whole tenths divisible by five
        /// and derives the step. Example: start 20.0, end 83.7: difference 63.7, 637 % 5 = 2, cut
        /// 0.2, end 83.5, step 12.7, end recomputed to 83.5.
        /// </summary>
        private void CulcWriteEndSpanT()
        {
            //ExStartT、ExEndTはすでに補正後のデータである
            float starttemp;
            // Formatting to one decimal and parsing back rounds the value; a failed parse leaves 0
            // in starttemp.
            Single.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(ExAllData.ExStartT.Value), out starttemp);
            WriteExStartT = starttemp;
            // The start is never below the lowest Celsius temperature plus the current correction
            // offset, both taken from UIGraph.
            if (WriteExStartT < UIGraph.TEMP_CELSIUS_MIN + UIGraph.Instance.TCorrectionValueFromCelsius) WriteExStartT = UIGraph.TEMP_CELSIUS_MIN + UIGraph.Instance.TCorrectionValueFromCelsius;


            float endtemp;
            Single.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(ExAllData.ExEndT), out endtemp);
            WriteExEndT = endtemp;
            float cutvalue = GetCutNumfloat(WriteExEndT - WriteExStartT, DIV_NUM_Y);
            // The cut is subtracted from the unrounded ExAllData.ExEndT, not from endtemp.
            WriteExEndT = ExAllData.ExEndT - cutvalue;
            WriteExSpanT = (WriteExEndT - WriteExStartT) / DIV_NUM_Y;
            float spantemp;
            Single.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(WriteExSpanT), out spantemp);
            WriteExSpanT = spantemp;

            // Rebuilding the end from the rounded step makes the sixth tick land exactly on the
            // top grid line.
            WriteExEndT = WriteExStartT + WriteExSpanT * DIV_NUM_Y;

            if (WriteExSpanT < MIN_SPAN_T)
            {
                WriteExSpanT = MIN_SPAN_T;
                WriteExEndT = WriteExStartT + WriteExSpanT * DIV_NUM_Y;
            }

        }


        /// <summary>
        /// For kPa the range is rounded to one decimal and the end rebuilt from the rounded step;
        /// for other units the step and start are truncated to whole numbers. Example, non-kPa:
        /// start 3.7, end 760: step (int)151.26 = 151, start 3, end 758.
        /// </summary>
        private void CulcWriteEndSpanP()
        {

            // The unit is recognized by comparing ExAllData.PEntity with the kPa entry of
            // UIGraph's pressure unit list.
            string kpa = UIGraph.Instance._press_entity[(int)UIGraph.P_Entity.kPa];
          if (ExAllData.PEntity == kpa)
            {
                float start;
                float.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(ExAllData.ExStartP.Value), out start);
                WriteExStartP = start;
                if (WriteExStartP < 0) WriteExStartP = 0;
                float end;
                float.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(ExAllData.ExEndP), out end);
                WriteExEndP = end;
                WriteExSpanP = (WriteExEndP - WriteExStartP) / DIV_NUM_Y;
                float tempspan;
                float.TryParse(UIGraph.Instance.FloatToStringOneDecimalPlaces(WriteExSpanP), out tempspan);
                WriteExSpanP = tempspan;
                // For a formatter result of 20.3 from 0 to 101.3, the end becomes 101.5, slightly
                // above the data end.
                WriteExEndP = WriteExStartP + WriteExSpanP * DIV_NUM_Y;
                if (WriteExSpanP < MIN_SPAN_kPa)
                {
                    WriteExSpanP = MIN_SPAN_kPa;
                    WriteExEndP = WriteExStartP + WriteExSpanP * DIV_NUM_Y;
                }
            }
            else
            {
                // The step comes from the unclamped start, before a negative start is raised to 0.
                WriteExSpanP = (int)((ExAllData.ExEndP - ExAllData.ExStartP.Value) / DIV_NUM_Y);
                if (WriteExSpanP < MIN_SPAN_OTHER_P) WriteExSpanP = MIN_SPAN_OTHER_P; // mmHgの小数点以下を消すためにint
                WriteExStartP = (int)ExAllData.ExStartP.Value;
                if (WriteExStartP < 0) WriteExStartP = 0;
                WriteExEndP = WriteExStartP + WriteExSpanP * DIV_NUM_Y;
            }
        }

        /// <summary>
        /// Works in tenths: the difference is scaled by 10 and truncated to an int, so anything
        /// past the first decimal is dropped before the remainder is taken.
        /// </summary>
        private float GetCutNumfloat(float num, int ax_num)//1.3 -> 1.3%5 = 1 -> 0.1
        {
            int inttemp = (int)(num * 10);

            int cut = inttemp % ax_num;

            return cut / 10.0f;
        }


        //---- 横軸の最大最小を求める ---------
        private void DrawData(Graphics g)//DrawGraph関数の描画呼出し
        {
            // i walks ExAlDat, and each of the six points below holds the previous pixel of one
            // series, seeded by CalcFirstPoint.
            int i;
            int xcode = 0;

            Point dpoint0 = new Point(0, 0);
            Point Press1 = dpoint0;
            
            Point Rev1 = dpoint0;
            Point VT1 = dpoint0;
            Point CT1 = dpoint0;
            Point BT1 = dpoint0;
            Point MPress1 = dpoint0;
            
            int intervalL;
            // The logging interval of the active tab is read under the TabSets lock; consecutive
            // samples further apart than twice this many seconds are not joined, so logging gaps
            // show as breaks.
            lock (LockClass._lock_TabSets)
            {
                intervalL = UIGraph.Instance.TabSets[UIGraph.Instance.ActiveTabIndex].Save_IntervalL;
            }


            // The time step is one fifth of the requested range, and the end is rebuilt as start
            // plus five steps so the x scale matches the time labels.
            WriteExSpanX = UIGraph.DivisionTimeSpan(ExAllData.ExEndX - ExAllData.ExStartX, DIV_NUM_X);
            WriteExEndX = ExAllData.ExStartX + UIGraph.MultiplyTimeSpan(WriteExSpanX,DIV_NUM_X);


            // i becomes the index of the first sample strictly after ExStartX; that sample becomes
            // the first point.
            i = RemoveExcessData();

            CalcFirstPoint(ref i, ref xcode, ref Press1, ref Rev1, ref VT1, ref CT1, ref BT1, ref MPress1);


            // Plotting starts from the sample after the first point; each pass draws one segment
            // per checked series.
            for (i++; i < ExAllData.ExAlDat.Count; i++)
            {
                DateTime last_time = ExAllData.ExAlDat[i - 1].DateTimeMeasure;
                DateTime now_time = ExAllData.ExAlDat[i].DateTimeMeasure;

                // Times are compared at whole-second resolution; the first sample past WriteExEndX
                // pulls WriteExEndX back to one second before it and ends all plotting.
                if (new DateTime(now_time.Year, now_time.Month, now_time.Day, now_time.Hour,
                    now_time.Minute, now_time.Second, 0) > new DateTime(WriteExEndX.Year, WriteExEndX.Month, WriteExEndX.Day,
                    WriteExEndX.Hour, WriteExEndX.Minute, WriteExEndX.Second, 0))
                {
                    WriteExEndX = new DateTime(now_time.Year, now_time.Month, now_time.Day,
                        now_time.Hour, now_time.Minute, now_time.Second, 0) - new TimeSpan(0, 0, 0, 1);
                    return;
                }

                // One x pixel per sample is shared by every series.
                int data_x = CalcXCoordinate(ExAllData.ExAlDat[i].DateTimeMeasure);

                // Series slots: 0 pressure, 1 VaperT, 2 BathT, 3 CoolerT, 4 Revolution, 5
                // MarkPress; the checkbox, pen, IndicateItem and y-axis entries all use the same
                // slot.
                if (UIGraph.Instance.DisplayCheckBox1[0].Checked == true)
                {
                    int data_y = CalcYCoordinate(ExAllData.ExAlDat[i].Pressure, WriteExStartP, WriteExEndP);

                    Point next_point = new Point(data_x, data_y);
                    // A point inside the vertical plot band counts as visible; the last such y is
                    // kept for placing the legend label.
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[0] = true;
                        _indicate_item_y_axis[0] = data_y;
                    }
                    // Example: a 10 s interval joins samples up to 20 s apart, and a 25 s gap is
                    // left open.
                    if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                        g.DrawLine(ExAllData.ExDataPen[0], Press1, next_point);
                    // The previous point advances even when no segment is drawn, so after a gap
                    // the line starts again from the new sample.
                    Press1 = next_point;
                }
                if (UIGraph.Instance.DisplayCheckBox1[1].Checked == true)
                {
                    int datay = CalcYCoordinate(ExAllData.ExAlDat[i].VaperT, WriteExStartT, WriteExEndT);
                    Point next_point = new Point(data_x, datay);
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[1] = true;
                        _indicate_item_y_axis[1] = datay;
                    }
                    if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                        g.DrawLine(ExAllData.ExDataPen[1], VT1, next_point);
                    VT1 = next_point;
                }
                if (UIGraph.Instance.DisplayCheckBox1[3].Checked == true)
                {
                    int datay = CalcYCoordinate(ExAllData.ExAlDat[i].CoolerT, WriteExStartT, WriteExEndT);
                    Point next_point = new Point(data_x, datay);
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[3] = true;
                        _indicate_item_y_axis[3] = datay;
                    }
                    if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                        g.DrawLine(ExAllData.ExDataPen[3], CT1, next_point);
                    CT1 = next_point;
                }
                if (UIGraph.Instance.DisplayCheckBox1[2].Checked == true)
                {
                    int datay = CalcYCoordinate(ExAllData.ExAlDat[i].BathT, WriteExStartT, WriteExEndT);
                    Point next_point = new Point(data_x, datay);
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[2] = true;
                        _indicate_item_y_axis[2] = datay;
                    }
                    if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                        g.DrawLine(ExAllData.ExDataPen[2], BT1, next_point);
                    BT1 = next_point;
                }
                if (UIGraph.Instance.DisplayCheckBox1[4].Checked == true)
                {
                    int datay = CalcYCoordinate(ExAllData.ExAlDat[i].Revolution, WriteExStartR, WriteExEndR);
                    Point next_point = new Point(data_x, datay);
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[4] = true;
                        _indicate_item_y_axis[4] = datay;
                    }
                    if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                        g.DrawLine(ExAllData.ExDataPen[4], Rev1, next_point);
                    Rev1 = next_point;
                }
                if (UIGraph.Instance.DisplayCheckBox1[5].Checked == true)
                {
                    int datay = CalcYCoordinate(ExAllData.ExAlDat[i].MarkPress, WriteExStartP, WriteExEndP);
                    Point next_point = new Point(data_x, datay);
                    if (next_point.Y >= _margin && next_point.Y <= pictureBox1.Height - _margin)
                    {
                        if (_first_Draw)
                            IndicateItem[5] = true;
                        _indicate_item_y_axis[5] = datay;
                    }
                    // Mark pressure is joined only when its y pixel equals the previous one, so it
                    // appears as flat steps with breaks wherever the value changes.
                    if (MPress1.Y == next_point.Y)
                        if ((now_time - last_time).TotalSeconds <= intervalL * 2)
                            g.DrawLine(ExAllData.ExDataPen[5], MPress1, next_point);

                    MPress1 = next_point;
                }

            }
        }


        /// <summary>
        /// Compares at whole seconds and needs a strictly later time, so samples in the same second
        /// as ExStartX are skipped. If no sample qualifies, it returns ExAlDat.Count and
        /// WriteExStartX keeps its previous value.
        /// </summary>
        private int RemoveExcessData()
        {
            int i = 0;
            for (; i < ExAllData.ExAlDat.Count; i++)
            {
                DateTime now_time = ExAllData.ExAlDat[i].DateTimeMeasure;
                DateTime start_time = ExAllData.ExStartX;
                now_time = new DateTime(now_time.Year, now_time.Month, now_time.Day,
                    now_time.Hour, now_time.Minute, now_time.Second, 0);
                start_time = new DateTime(start_time.Year, start_time.Month, start_time.Day,
                    start_time.Hour, start_time.Minute, start_time.Second, 0);
                if (now_time > start_time)//データの日時がStartXよりかなり大きくなるまで異常
                {
                    WriteExStartX = ExAllData.ExAlDat[i].DateTimeMeasure;
                    break;
                }
            }
            return i;
        }



        /// <summary>
        /// Seeds the previous point of all six series from sample i, whether or not each series is
        /// checked, so the first drawn segment starts at that sample.
        /// </summary>
        private void CalcFirstPoint(ref int i, ref int xcode,
            ref Point Press1, ref Point Rev1, ref Point VT1, ref Point CT1, 
            ref Point BT1, ref Point MPress1)
        {
            xcode = CalcXCoordinate(ExAllData.ExAlDat[i].DateTimeMeasure);
            Press1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].Pressure, WriteExStartP, WriteExEndP));
            Rev1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].Revolution, WriteExStartR, WriteExEndR));
            VT1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].VaperT, WriteExStartT, WriteExEndT));
            CT1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].CoolerT, WriteExStartT, WriteExEndT));
            BT1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].BathT, WriteExStartT, WriteExEndT));
            MPress1 = new Point(xcode,
                CalcYCoordinate(ExAllData.ExAlDat[i].MarkPress, WriteExStartP, WriteExEndP));
        }


        //Y座標の計算式
        public int CalcYCoordinate(float yvalue, float ystart, float yend)
        {
            float dy = pictureBox1.Height - _margin * 2 - Line_W;
            float y0 = pictureBox1.Height - _margin;
            float y0_y0ax = y0 - ((yvalue - ystart) / (yend - ystart) * dy);
            return (int)y0_y0ax;
        }
        //X座標の計算式
        public int CalcXCoordinate(DateTime xvalue)
        {
            // x座標のスケーリング

            int axis_w = AxixNum * AXIS_W;
            // Maps a time linearly from WriteExStartX at the left plot edge to WriteExEndX at the
            // right edge, at whole seconds. Example: three axes, width 984: left 120, width 844;
            // 300 s into a 600 s span gives 120 + 422 = 542.
            int x0_xend = PictureBoxWidth - axis_w - _margin;

            int x_span = (int)(WriteExEndX - WriteExStartX).TotalSeconds;
            int x0_x = (int)(xvalue - WriteExStartX).TotalSeconds;
            return (int)(axis_w + ((double)(x0_x) / x_span * x0_xend));
        }


        /// <summary>
        /// Paints the band above the top grid line, the top half margin, the bottom margin and a
        /// strip right of the last grid column in the fill color, covering line segments that fall
        /// outside the range.
        /// </summary>
        private void FillMargin(Graphics g) //ベタ塗り部分
        {
            _xaxis_gap = (PictureBoxWidth - (_margin - Line_W) - AXIS_W * AxixNum) / DIV_NUM_X;
            _yaxis_gap = (PictureBoxHeight - (_margin - Line_W) * 2) / DIV_NUM_Y;

            // Every axis uses the same five divisions, so the rpm range alone fixes the grid's
            // pixel rows for the temperature and pressure axes too.
            float top = WriteExStartR + WriteExSpanR * DIV_NUM_Y;
            int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);

            g.FillRectangle(FILL_RECTANGLE_COLOR, 0, 0, PictureBoxWidth, y_top_coordinate - 1);//上部の大きな正方形
            g.FillRectangle(FILL_RECTANGLE_COLOR, 0, 0, PictureBoxWidth, _margin / 2);//上部の分線上のでたっぱりの部分
            g.FillRectangle(FILL_RECTANGLE_COLOR, 0, pictureBox1.Height - _margin, PictureBoxWidth, _margin);//下部　すぐ上
            g.FillRectangle(FILL_RECTANGLE_COLOR, AXIS_W * AxixNum + _xaxis_gap * DIV_NUM_X, 0,
                _margin - Line_W, PictureBoxHeight);//右側ー１０ほどでっぱりとってしまう
        }

        // Income: X座標の目盛りの生成  起点 << ここから横の目安たて点線をかく
        private void DrawScale(Graphics g)
        {
            // Draws the dotted grid: six vertical lines one column apart and six horizontal lines
            // at the rpm tick rows, bounded by the bottom margin and the top grid line.
            Point start_point = new Point(AXIS_W * AxixNum, _margin);
            Point end_point = new Point(PictureBoxWidth - _margin, _margin);// - 1
            //x
            _xaxis_gap = (PictureBoxWidth - (_margin - Line_W) - AXIS_W * AxixNum) / DIV_NUM_X;
            //y
            _yaxis_gap = (PictureBoxHeight - (_margin - Line_W) * 2) / DIV_NUM_Y;
            //Y軸に引く目盛り線分を算出する。移動目盛りの値を目標としては書く補正した値を利用して割合で座標を算出。
            _y_ax_span = (PictureBoxHeight - 2 * (_margin - Line_W)) / DIV_NUM_Y;
            float top = WriteExStartR + WriteExSpanR * DIV_NUM_Y;
            int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);
            // Vertical lines run from the bottom margin up to the top grid row, not to the picture
            // top.
            for (int x = 0; x <= DIV_NUM_X; x++)
            {
                Point a_x2 = new Point(start_point.X + _xaxis_gap * x, PictureBoxHeight - _margin);
                Point a_x1 = new Point(start_point.X + _xaxis_gap * x, y_top_coordinate);

                g.DrawLine(Keisen, a_x2, a_x1); //軸補助線
            }
            // Horizontal lines span from the axis edge to the last vertical line, at the rows of
            // values start + step * tx.
            for (int tx = 0; tx <= DIV_NUM_Y; tx++)
            {
                //DIV_NUM_Y 移動目盛り左右の尺度　この個数だけ実行する。        
                float data_y = WriteExStartR + WriteExSpanR * tx;
                int y0_y1 = CalcYCoordinate(data_y, WriteExStartR, WriteExEndR);
                Point a_y1 = new Point(start_point.X, y0_y1);// もとは-1
                Point a_y2 = new Point(start_point.X + _xaxis_gap * DIV_NUM_X, y0_y1);
                g.DrawLine(Keisen, a_y1, a_y2);
            }
        }

        // 画面の左右の枠（軸）を生成  ↓からぬっている面積指定、長さを決定
        private void DrawAxis(Graphics g)//AXIS_NUM軸の本数
        {
            // One dotted vertical line per visible axis at AXIS_W * i - 5, each with 3-pixel ticks
            // at the six grid rows.
            float top = WriteExStartR + WriteExSpanR * DIV_NUM_Y;
            int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);

            for (int i = 1; i <= AxixNum; i++)
            {
                Point a_x1 = new Point(AXIS_W * i - 5, PictureBoxHeight - _margin);
                Point a_x2 = new Point(AXIS_W * i - 5, y_top_coordinate);
                g.DrawLine(Keisen, a_x1, a_x2);

                //以下 drawAxis()の目安よこ線
                for (int j = 0; j <= DIV_NUM_Y; j++)//つまみを付ける
                {
                    float data_y = WriteExStartR + WriteExSpanR * j;
                    int y0_y1 = CalcYCoordinate(data_y, WriteExStartR, WriteExEndR);

                    Point p1 = new Point(AXIS_W * i - 5, y0_y1);
                    Point p2 = new Point(AXIS_W * i - 5 + 3, y0_y1);
                    g.DrawLine(Keisen, p1, p2);
                }
            }
        }




        //--- ラベルをPictureBox1 右下に表示　グラフの両端にできるラベルのとこ------
        private void DrawLabel(Graphics g)//DrawGraph関数のラベル描画呼出し        
        {
            // Axis slots are filled left to right in ExAxisOrder order, with code 3 for rpm, 2 for
            // pressure and 1 for temperature; count only advances for these codes, so it gives the
            // slot position.
            int count = 0;

            DrawXLabel(g);

            for (int i = 0; i < ExAllData.ExAxisOrder.Count; i++)
            {
                if (ExAllData.ExAxisOrder[i] == 3)
                {
                    DrawRLabel(g, count);
                    DrawYSpan(g, count, WriteExSpanR.ToString());
                    count++;
                }
                if (ExAllData.ExAxisOrder[i] == 2)
                {
                    DrawPLabel(g, count);
                    DrawYSpan(g, count, WriteExSpanP.ToString());
                    count++;
                }


                if (ExAllData.ExAxisOrder[i] == 1)
                {
                    DrawTLabel(g, count);
                    DrawYSpan(g, count,WriteExSpanT.ToString());
                    count++;
                }
            }



            DrawXSpan(g);
            //横軸、各縦軸の、最大スパンを追加
        }


        /// <summary>
        /// Writes six clock times start + step * i under the grid, using ExAllData.ExStartX. Labels
        /// 0 to 3 get hand-set x nudges, label 4 takes the plain column position and the last is
        /// pinned 70 pixels from the right edge.
        /// </summary>
        private void DrawXLabel(Graphics g)
        {
            Point start_point = new Point(AXIS_W * AxixNum - 15, _margin);
            //先に横軸の最大最小
            DateTime start = ExAllData.ExStartX;
            List<DateTime> temp_XAxisNameList = new List<DateTime>(); //temp_XAxisNameList に String---> DateTime


            Point x0_x = new Point(0, 0);

            for (int i = 0; i <= DIV_NUM_X; i++)
            {
                if (i != DIV_NUM_X)
                    x0_x = new Point((start_point.X + (_xaxis_gap - 4) * i), PictureBoxHeight - 17);
                if (i == 0) x0_x = new Point(x0_x.X + 5, x0_x.Y);
                if (i == 1) x0_x = new Point(x0_x.X + 10, x0_x.Y);//x・yが0から遠くなるにつれて少しずつ右に
                if (i == 2) x0_x = new Point(x0_x.X - 25, x0_x.Y);
                if (i == 3) x0_x = new Point(x0_x.X + 20, x0_x.Y);
                if (i == DIV_NUM_X) x0_x = new Point(PictureBoxWidth - 70, PictureBoxHeight - 17);
                //Y座標は固定
                g.DrawString((start + UIGraph.MultiplyTimeSpan(WriteExSpanX, i)).ToLongTimeString(), GraphFont, LINE_BLASH, x0_x);

            }
        }


        /// <summary>
        /// Writes the unit text at mid-height of the slot and each tick value next to its grid row,
        /// 15 pixels higher and moved down 2 pixels per step. Only pictureBox1.Font is changed
        /// here, using integer division (984 / 260 = 3); the strings are drawn with GraphFont.
        /// </summary>
        private void DrawRLabel(Graphics g, int position)   ///画面左右のrpmとかが書かれている部分を作成 位置が始まりms
        {
            if (pictureBox1.Font.Size != PictureBoxWidth / 260) pictureBox1.Font = new Font("Arial", PictureBoxWidth / 260); // Mono repaints on every Font set, even an equal one
            Point y0 = new Point(5 + position * AXIS_W, PictureBoxHeight / 2 - 5);
            g.DrawString("rpm", GraphFont, LINE_BLASH, y0);
            for (int i = 0; i <= DIV_NUM_Y; i++)
            {
                float top = WriteExStartR + WriteExSpanR * i;
                int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);
                g.DrawString((WriteExStartR + WriteExSpanR * i).ToString(), GraphFont, LINE_BLASH,
                     new Point(5 + position * AXIS_W, y_top_coordinate - 15 + i * 2));//左から
            }
        }
        /// <summary>
        /// Same layout as DrawRLabel for pressure; an mmHg unit caption is moved 5 pixels further
        /// left. kPa values show one decimal, other units whole numbers built from the truncated
        /// step.
        /// </summary>
        private void DrawPLabel(Graphics g, int position)
        {
            string strP = null;
            if (pictureBox1.Font.Size != PictureBoxWidth / 260) pictureBox1.Font = new Font("Arial", PictureBoxWidth / 260); // Mono repaints on every Font set, even an equal one
            Point y0;
            if (ExAllData.PEntity == "mmHg")
            {
                y0 = new Point(position * AXIS_W - 5, PictureBoxHeight / 2 - 5);
            }
            else
            {
                y0 = new Point(position * AXIS_W, PictureBoxHeight / 2 - 5);
            }
            g.DrawString(ExAllData.PEntity, GraphFont, LINE_BLASH, y0);

            for (int i = 0; i <= DIV_NUM_Y; i++)
            {
                float top = WriteExStartR + WriteExSpanR * i;
                int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);
                float temppressure = WriteExStartP + WriteExSpanP * i;
                if (ExAllData.PEntity == UIGraph.Instance._press_entity[(int)UIGraph.P_Entity.kPa]) strP = UIGraph.Instance.FloatToStringOneDecimalPlaces(temppressure);
                else strP = ((int)(WriteExStartP + (int)WriteExSpanP * i)).ToString();
                g.DrawString(strP, GraphFont, LINE_BLASH,
                     new Point(3 + position * AXIS_W, y_top_coordinate - 15 + i * 2));//左から
            }
        }
        /// <summary>
        /// Same layout as DrawRLabel for temperature, with values shown to one decimal.
        /// </summary>
        private void DrawTLabel(Graphics g, int position)
        {

            if (pictureBox1.Font.Size != PictureBoxWidth / 260) pictureBox1.Font = new Font("Arial", PictureBoxWidth / 260); // Mono repaints on every Font set, even an equal one
            Point y0 = new Point(5 + position * AXIS_W, PictureBoxHeight / 2 - 5);
            g.DrawString(ExAllData.TEntity, GraphFont, LINE_BLASH, y0);
            for (int i = 0; i <= DIV_NUM_Y; i++)
            {
                float top = WriteExStartR + WriteExSpanR * i;
                int y_top_coordinate = CalcYCoordinate(top, WriteExStartR, WriteExEndR);
                g.DrawString(UIGraph.Instance.FloatToStringOneDecimalPlaces(WriteExStartT + WriteExSpanT * i), GraphFont, LINE_BLASH,
                     new Point(position * AXIS_W, y_top_coordinate - 15 + i * 2));//左から
            }
        }



        /// <summary>
        /// The text comes from the _serial_no field set in the constructor.
        /// </summary>
        private void DrawNo(Graphics g, string serialno)//DrawGraph関数のラベル描画呼出し
        {
            Point point = new Point(0, 0);
            g.DrawString("No: " + _serial_no, GraphFont, LINE_BLASH, point);
        }

        /// <summary>
        /// "d" is the current culture's short date format.
        /// </summary>
        private void DrawDate(Graphics g)//DrawGraph関数のラベル描画呼出し
        {

            Point point = new Point(165, 0);
            g.DrawString("Start: " + ExAllData.ExStartX.ToString("d"), GraphFont, LINE_BLASH, point);
        }

        /// <summary>
        /// Shows the length of the whole requested range ExEndX - ExStartX, about 2.3 columns in
        /// from the plot's left edge, on the time-label row.
        /// </summary>
        private void DrawTotalTime(Graphics g)//DrawGraph関数のラベル描画呼出し
        {
            Point point = new Point(AXIS_W * AxixNum + (int)((_xaxis_gap - 10) * 2.3),
                    PictureBoxHeight - 17);

            TimeSpan total = ExAllData.ExEndX - ExAllData.ExStartX;
            g.DrawString("Total:" + total.ToString(), GraphFont, LINE_BLASH, point);
        }

        /// <summary>
        /// With the placeholder text and a non-white text brush (the print colors), nothing is
        /// drawn, so "Title" never reaches paper or a saved image.
        /// </summary>
        private void DrawTitle(Graphics g)
        {
            Point point = new Point(305, 0);
            if (StringTitle == "Title" && LINE_BLASH != Brushes.White) return;
            g.DrawString(StringTitle , GraphFont, LINE_BLASH, point);
        }

        /// <summary>
        /// Writes the per-division step in brackets at the bottom of the given axis slot.
        /// </summary>
        private void DrawYSpan(Graphics g, int position, string span)
        {
            Point point1 = new Point(position * AXIS_W, pictureBox1.Height - 19);
            g.DrawString("[" + span + "]", GraphFont, LINE_BLASH, point1);
        }
        /// <summary>
        /// The time step is written in TimeSpan's default format, near the left of the time-label
        /// row.
        /// </summary>
        private void DrawXSpan(Graphics g)
        {
            Point point1 = new Point((AXIS_W * AxixNum + (int)((_xaxis_gap - 10) * 0.4)),
                  PictureBoxHeight - 19);

            g.DrawString("[" + WriteExSpanX.ToString() + "]", GraphFont, LINE_BLASH, point1); //spx　は時分まで。日じゃだめ
        }





        /// <summary>
        /// On every paint, sets each label's text from its checkbox, its visibility from
        /// IndicateItem and its colors from the active tab's pens. Until _setted_cursor_f is true
        /// it also places labels at x = 150 + 50 * count and at y = series y minus half the margin,
        /// never above 3 * margin (60 px). Because x is at least 150, each placed label also
        /// records positions and the reference size.
        /// </summary>
        private void InitLabels()
        {
            int index = 0;
            int count = 0;
            bool flag = false;
            foreach (Label label in LineNameList)
            {
                if (label != null)
                {
                    label.Text = UIGraph.Instance.DisplayCheckBox1[index].Text;
                    if (IndicateItem[index])
                        label.Visible = true;
                    else
                        label.Visible = false;

                    label.BackColor = BACK_COLOR;
                    lock (LockClass._lock_TabSets)
                    {
                        label.ForeColor = UIGraph.Instance.TabSets[UIGraph.Instance.ActiveTabIndex].PenSetsL[index].Color;
                    }
                    label.AutoSize = true;

                    if (!_setted_cursor_f)
                    {
                        int temp = _indicate_item_y_axis[index] - _margin / 2;
                        if (temp < _margin * 3) temp = _margin * 3;
                        Point TempPoint = new Point(pictureBox1.Location.X + 150 + 50 * count,temp);
                        label.Location = TempPoint;

                        if (TempPoint != new Point(0, 0))
                        {
                            flag = true;
                            GetLabelsLocation();
                            GetPictureBoxSize();
                        }
                    }
                    label.BringToFront();
                    count++;
                }
                index++;

                // Anchoring on all sides is set again on every paint, for every label.
                label.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            }
            if (flag) _setted_cursor_f = true;
        }


        //--- ここから 印刷と保存と設定メニュー ---------
        private void MakeHisDataFile()
        {
            // Copies the active tab's history CSV into a file the user picks: leading lines
            // without a parsable time are copied as header, then only records timed from
            // WriteExStartX to WriteExEndX inclusive. Both files use Shift_JIS.
            string line;
            string deta_name2;
            string serialno = UIGraph.Instance.GetTabsetsSerialNoL(UIGraph.Instance.ActiveTabIndex);
            string file_name = UIGraph.Instance.GetTabsetsHisFileFllPathL(UIGraph.Instance.ActiveTabIndex);
            // Name = first six characters of the serial number + start time + "to" + last eight
            // characters of the end time text + ".csv", then '/', ':' and spaces are removed; a
            // serial shorter than six characters makes Substring throw.
            deta_name2 = UIGraph.Instance.GetTabsetsSerialNoL(UIGraph.Instance.ActiveTabIndex).Substring(0, 6) + WriteExStartX.ToString() + "to"
                + (WriteExEndX.ToString()).Substring(WriteExEndX.ToString().Length - 8, 8) + ".csv";
            char[] charsToTrim = new char[] { '/', ':', ' ' };
            deta_name2 = charsToTrim.Aggregate(deta_name2, (s, c) => s.Replace(c.ToString(), ""));
            saveFileDialog1.FileName = deta_name2;
            saveFileDialog1.InitialDirectory = PathName.UserData;
            saveFileDialog1.Filter = "CSVファイル(*.csv;*.CSV)|*.csv;|すべてのファイル(*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.Title = "保存先のファイルを選択してください";
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;
            saveFileDialog1.CheckPathExists = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using StreamReader his_data_reader =
                               new StreamReader(file_name, Encoding.GetEncoding("Shift_JIS"));
                using StreamWriter his_data_writer = new StreamWriter(saveFileDialog1.FileName, false, Encoding.GetEncoding("Shift_JIS"));

                // Header phase: lines whose time parses to the default DateTime are copied; the
                // first line with a real time leaves the loop with that line still in line for the
                // data phase. An empty line or end of file closes both files and ends the export.
                do
                {
                    line = his_data_reader.ReadLine();
                    if (string.IsNullOrEmpty(line))
                    {
                        his_data_writer.Close();
                        his_data_reader.Close();
                        return;
                    }

                    DateTime time;
                    // The measured time is formatted and parsed back, so a parse failure also
                    // yields the default DateTime and counts as header.
                    DateTime.TryParse(UIGraph.Instance.ALineDivideData(line).DateTimeMeasure.ToString(), out time);
                    if (time == new DateTime())
                        his_data_writer.WriteLine(line);
                    else break;

                } while (line != null);
                // Data phase: lines before the start are skipped and the first record after
                // WriteExEndX stops the copy.
                while (line != null)
                {
                    DateTime time;
                    time = UIGraph.Instance.ALineDivideData(line).DateTimeMeasure;

                    if (time >= WriteExStartX && time <= WriteExEndX)
                    {
                        his_data_writer.WriteLine(line);
                    }
                    else if (time >= WriteExEndX)
                        break;

                    line = his_data_reader.ReadLine();
                }
                his_data_writer.Close();
                his_data_reader.Close();
            }
        }


        /// <summary>
        /// Refreshes the cached width and height and invalidates the box so the graph is rebuilt at
        /// the new size.
        /// </summary>
        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            GetPictureBoxWidthHeight();
            _y_ax_span = (PictureBoxHeight - 2 * _margin) / DIV_NUM_Y;
            ((PictureBox)sender).Invalidate();
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MakeHisDataFile();
        }

        /// <summary>
        /// Switches to print colors and repaints, waits while a paint is still running, repaints
        /// again and captures the box for the preview. The screen colors come back in
        /// printPreviewDialog1_FormClosing, not here.
        /// </summary>
        private void 印刷プレビューVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 白黒反転
            FILL_RECTANGLE_COLOR = Brushes.White;
            TEXT_COLOR = Color.Black;
            LINE_BLASH = Brushes.Black;
            BACK_COLOR = Color.White;
            Keisen = new Pen(TEXT_COLOR, X_Y_PEN_WIDTH);
            Keisen.DashStyle = DashStyle.Dot;

            // 画面を再描画
            Refresh();
            // Refresh paints synchronously; this loop spins while _draw_f is still set.
            while (_draw_f)
            { ;}
            //  確実に再描画が行われるまで処理を待つ
            Refresh();
            _memory_image = UIGraph.Instance.CaptureControl(pictureBox1);


            // 印刷プレビュー用の関数を呼び出し
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.DefaultPageSettings.Landscape = true;

            // 印刷プレビュー表示位置の調整
            printPreviewDialog1.StartPosition = FormStartPosition.Manual;
            // The preview window opens in the top-left corner at 620 x 470 and half zoom.
            printPreviewDialog1.SetBounds(0, 0, 620, 470);
            printPreviewDialog1.PrintPreviewControl.Zoom = 0.5;


            // 印刷プレビューの呼び出し ////////////////////
            printPreviewDialog1.Document = pd;
            printPreviewDialog1.ShowDialog();
            // The preview is modal, so the captured image is no longer needed once ShowDialog
            // returns.
            _memory_image.Dispose();
            ////////////////////////////////////////////
        }
        /// <summary>
        /// Restores the black screen scheme when the preview closes and repaints.
        /// </summary>
        private void printPreviewDialog1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 黒が背景の通常描画処理
            FILL_RECTANGLE_COLOR = Brushes.Black;
            TEXT_COLOR = Color.White;
            LINE_BLASH = Brushes.White;
            BACK_COLOR = Color.Black;
            Keisen = new Pen(TEXT_COLOR, X_Y_PEN_WIDTH);
            Keisen.DashStyle = DashStyle.Dot;

            // 画面を再描画
            Refresh();
        }

        /// <summary>
        /// Switches to print colors, repaints and captures the graph, then offers a print dialog
        /// limited to one page and one copy. The screen colors are restored whatever the dialog
        /// result.
        /// </summary>
        private void 画面印刷ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 白黒反転
            FILL_RECTANGLE_COLOR = Brushes.White;
            TEXT_COLOR = Color.Black;
            LINE_BLASH = Brushes.Black;
            BACK_COLOR = Color.White;
            Keisen = new Pen(TEXT_COLOR, X_Y_PEN_WIDTH);
            Keisen.DashStyle = DashStyle.Dot;

            // 画面を再描画
            this.Refresh();
            _memory_image = UIGraph.Instance.CaptureControl(pictureBox1);


            // 印刷処理開始
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
            pd.DefaultPageSettings.Landscape = true;

            PrintDialog pdialog = new PrintDialog();
            pdialog.PrinterSettings = new PrinterSettings();
            // Page range is fixed to page 1 and the selection and page-range options are disabled,
            // since pd_PrintPage always produces one page.
            pdialog.PrinterSettings.PrintRange = PrintRange.SomePages;
            pdialog.PrinterSettings.MaximumPage = 1;
            pdialog.PrinterSettings.MinimumPage = 1;
            pdialog.PrinterSettings.FromPage = 1;
            pdialog.PrinterSettings.ToPage = 1;
            pdialog.AllowSelection = false;
            pdialog.AllowSomePages = false;
            pdialog.PrinterSettings.Copies = 1;
            pdialog.UseEXDialog = true;


            pdialog.Document = pd;

            if (pdialog.ShowDialog() == DialogResult.OK)
            {
                // If the dialog's print-to-file option is chosen, a bitmap is saved instead of
                // sending the page to the printer. The tick is read from PrinterSettings, which Mono's
                // dialog sets (its PrintToFile stays false).
                if (pdialog.PrinterSettings.PrintToFile == false)
                {
                    pd.Print();
                }
                else
                {
                    PrintToFile();
                }
            }

            //黒に戻す
            FILL_RECTANGLE_COLOR = Brushes.Black;
            TEXT_COLOR = Color.White;
            LINE_BLASH = Brushes.White;
            BACK_COLOR = Color.Black;
            Keisen = new Pen(TEXT_COLOR, X_Y_PEN_WIDTH);
            Keisen.DashStyle = DashStyle.Dot;

            this.Refresh();
            pdialog.Dispose();
            _memory_image.Dispose();
        }


        /// <summary>
        /// Each page scales pictureBox1, as captured before the dialog, into the margin bounds.
        /// Only one page is ever produced.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(_memory_image, e.MarginBounds);

            e.HasMorePages = false;
        }
        //--- ここまで 印刷--------------------

        //--- ここから 保存 -------------------
        // 凡例ラベルも画像に含めて保存する
        private void PrintToFile()
        {
            // Renders the picture box and then each visible legend label into one bitmap and saves
            // it as BMP under PathName.Copy. Label positions are shifted by (-10, -28) before
            // rendering and shifted back afterwards, so the two calls must stay paired.
            PowerFixLabelLocateToFile();

            Bitmap _printImage = new Bitmap(pictureBox1.Width, pictureBox1.Height);
            pictureBox1.DrawToBitmap(_printImage, new Rectangle(0, 0, pictureBox1.Width, pictureBox1.Height));
            foreach (Label label in _line_name_list)
            {
                if (label.Visible)
                {
                    // The label's form coordinates are used directly as bitmap coordinates, which
                    // is what the shift above adjusts for.
                    label.DrawToBitmap(_printImage, new Rectangle(label.Location.X,label.Location.Y, pictureBox1.Width, pictureBox1.Height));
                }
            }

            saveFileDialog1.InitialDirectory = PathName.Copy;
            saveFileDialog1.Filter = "bmp files (*.bmp)|*.bmp|All files (*.*)|*.*";


            //SaveFileDialogで保存するファイル名を指定
            saveFileDialog1.FileName = DateTime.Now.ToLongDateString() + DateTime.Now.ToString("tthh時mm分ss秒") + "AllData";

            // ダイアログを表示する
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                _printImage.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            _printImage.Dispose();

            RePowerFixLabelLocateToFile();
        }


        /// <summary>
        /// bmp保存時の位置調整を行う
        /// </summary>
        private void PowerFixLabelLocateToFile()
        {
            // Moves only visible labels, the same set RePowerFixLabelLocateToFile moves back.
            foreach (Label label in _line_name_list)
            {
                if (label.Visible)
                {
                    label.Location = new Point(label.Location.X - 10, label.Location.Y - 28);
                }
            }
        }
        /// <summary>
        ///  bmp保存で移動させた位置を戻す
        /// </summary>
        private void RePowerFixLabelLocateToFile()
        {
            // Undoes PowerFixLabelLocateToFile by the same amounts, for visible labels only.
            foreach (Label label in _line_name_list)
            {
                if (label.Visible)
                {
                    label.Location = new Point(label.Location.X + 10, label.Location.Y + 28);
                }
            }

        }


        private void 終了ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The default button is No, so pressing Enter keeps the screen open.
            DialogResult dialog = System.Windows.Forms.MessageBox.Show("終了しますか？", "ExtendedScreenの終了",
                MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (dialog == DialogResult.Yes)
            {
                // Choosing Yes closes the form (which disposes it). FormClosed then clears the
                // matching UIGraph reference.
                this.Close();
            }
            else if (dialog == DialogResult.No)
            {
            }
        }

        /// <summary>
        /// Left button only: records the grab offset and shows the outline panel over the label at
        /// the same size and place.
        /// </summary>
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            Label l = sender as Label;
            Cursor.Current = Cursors.Hand;
            _isDraging = true;
            _diffPoint = e.Location;
            _drag_panel.Size = l.Size;
            _drag_panel.Location = l.Location;
            _drag_panel.BringToFront();
            _drag_panel.Visible = true;
        }

        private void label_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isDraging)
                return;

            Label l = sender as Label;
            // e is relative to the label, which does not move during the drag, so label origin +
            // mouse - grab offset gives the outline's new position; it is clamped at 0 on the left
            // and top.
            int newX = l.Location.X + e.X - _diffPoint.Value.X;
            int newY = l.Location.Y + e.Y - _diffPoint.Value.Y;

            if (newX <= 0) newX = 0;
            if (newY <= 0) newY = 0;

            _drag_panel.Location = new Point(newX, newY);
            _drag_panel.BringToFront();
        }

        /// <summary>
        /// Moves the label to the outline's last position, then records every label position and
        /// the picture box size as the new reference for resize scaling.
        /// </summary>
        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            Label l = sender as Label;
            Cursor.Current = Cursors.Default;
            _isDraging = false;
            _drag_panel.Visible = false;
            l.Location = _drag_panel.Location;

            GetLabelsLocation();
            GetPictureBoxSize();
        }


        /// <summary>
        /// Points for hidden or null labels are reset to (0, 0). This keeps _indicate_item_point
        /// aligned index for index with LineNameList.
        /// </summary>
        private void GetLabelsLocation()
        {
            int i = 0;
            foreach (Label label in LineNameList)
            {
                _indicate_item_point[i] = new Point(0, 0);
                if (label != null)
                {
                    // Only labels marked in IndicateItem keep a recorded position.
                    if (IndicateItem[i])
                    {
                        _indicate_item_point[i] = new Point(label.Location.X, label.Location.Y);
                    }
                }
                i++;
            }
        }

        private void GetPictureBoxSize()
        {
            _picturebox_size = pictureBox1.Size;
        }

        /// <summary>
        /// Scales each shown label's recorded position about the plot origin by the ratio of the
        /// current plot size to the reference size. Example: reference width 984 gives 845, current
        /// 1200 gives 1061; a label at x 500 moves to (380 * 1061 / 845) + 120 = 597. The recorded
        /// points are not updated, so each resize scales from the last recorded layout.
        /// </summary>
        private void ExtendedScreen_SizeChanged(object sender, EventArgs e)
        {

            int fWidth = _picturebox_size.Width - AXIS_W * AxixNum - (_margin - Line_W); //AxisNum
            int fHeight = _picturebox_size.Height - (_margin - Line_W) * 2;

            int sWidth = pictureBox1.Width - AXIS_W * AxixNum - (_margin - Line_W);
            int sHeight = pictureBox1.Height - (_margin - Line_W) * 2;

            int j = 0;
            foreach (Label label in LineNameList)
            {
                if (label != null)
                {
                    if (IndicateItem[j])
                    {
                        int newX = (int)((_indicate_item_point[j].X - AXIS_W * AxixNum)
                            * ((float)sWidth / (float)fWidth))
                            + AXIS_W * AxixNum;
                        // Y is measured from the plot top, which includes the picture box's offset
                        // below the menu, and the offset is added back afterwards.
                        int newY = (int)((_indicate_item_point[j].Y - (_margin - Line_W) - pictureBox1.Location.Y)
                            * ((float)sHeight / (float)fHeight))
                            + (_margin - Line_W) + pictureBox1.Location.Y;

                        label.Location = new Point(newX, newY);
                    }
                }
                j++;
            }
        }

        /// <summary>
        /// Starts the dialog from the first label's font, allows 8 to 20 points, and applies the
        /// choice to every non-null legend label; Cancel changes nothing.
        /// </summary>
        private void フォントToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fontDialog1.Font = LineNameList[0].Font;
            fontDialog1.Color = Color.Black;
            fontDialog1.MaxSize = 20;
            fontDialog1.MinSize = 8;
            fontDialog1.FontMustExist = true;
            fontDialog1.AllowVerticalFonts = false;
            fontDialog1.ShowColor = false;
            fontDialog1.ShowEffects = false;
            fontDialog1.FixedPitchOnly = false;
            fontDialog1.AllowVectorFonts = true;

            if (fontDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            else
            {
                foreach (Label label in LineNameList)
                {
                    if (label != null)
                    {
                        label.Font = fontDialog1.Font;
                    }
                }
            }
        }

        /// <summary>
        /// The IndicateLabels dialog is kept across openings and rebuilt only when missing or
        /// disposed; SetCheckBox syncs CheckboxChecked from IndicateItem before it is shown
        /// modally.
        /// </summary>
        private void ラベル表示ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (Indicate_Label == null || Indicate_Label.IsDisposed)
            {
                Indicate_Label = new IndicateLabels(this, MyNo);

            }

            SetCheckBox();
            Indicate_Label.ShowDialog();
        }

        /// <summary>
        /// Reads IndicateItem from the static slot for this form's MyNo, which Load filled with the
        /// form that last loaded with that number, and copies it entry by entry into
        /// CheckboxChecked; CheckboxChecked must be at least as long.
        /// </summary>
        public void SetCheckBox()
        {
            int i = 0;
            if (MyNo == 1)
            {
                foreach (bool item in Form1Instance.IndicateItem)
                {
                    if (item) CheckboxChecked[i] = true;
                    else CheckboxChecked[i] = false;
                    i++;
                }
            }
            else
            {
                foreach (bool item in Form2Instance.IndicateItem)
                {
                    if (item) CheckboxChecked[i] = true;
                    else CheckboxChecked[i] = false;
                    i++;
                }
            }

        }



        /// <summary>
        /// Shared by the menu item and the picture box's context menu; the dialog gets this form
        /// and is kept in title for Dispose.
        /// </summary>
        private void titleを記入するToolStripMenuItem_Click(object sender, EventArgs e)
        {
            title = new Title(this);
            title.ShowDialog();
        }

        /// <summary>
        /// Shared by the menu and the context menu; the dialog is kept in fsize for Dispose.
        /// </summary>
        private void 文字サイズ変更ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fsize = new FontSize(this);
            fsize.ShowDialog();
        }

        /// <summary>
        /// Besides the designer components, this also disposes the last Title and FontSize dialogs
        /// when they were created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if(fsize != null)
            fsize.Dispose();
            if(title != null)
            title.Dispose();            
            base.Dispose(disposing);
        }

        private IContainer components = null;

        /// <summary>
        /// Designer-created controls; InitializeComponent wires their Click handlers to the methods
        /// above.
        /// </summary>
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private ToolStripMenuItem 保存ToolStripMenuItem;
        private SaveFileDialog saveFileDialog1;
        private ToolStripMenuItem 画面印刷ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem 終了ToolStripMenuItem;
        private PictureBox pictureBox1;
        private ToolStripMenuItem 編集EToolStripMenuItem;
        private ToolStripMenuItem フォントToolStripMenuItem;
        private FontDialog fontDialog1;
        private ToolStripMenuItem ラベル表示ToolStripMenuItem;
        private ToolStripMenuItem 印刷プレビューVToolStripMenuItem;
        private PrintPreviewDialog printPreviewDialog1;
        private ToolStripMenuItem titleの表示変更ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem titleを記入するToolStripMenuItem;
        private ToolStripMenuItem 文字サイズ変更ToolStripMenuItem;
        private ToolStripMenuItem 文字サイズ変更ToolStripMenuItem1;

        /// <summary>
        /// Builds the menus (Ctrl+S save, Alt+V preview, Ctrl+P print, Alt+X exit), the dialogs,
        /// the picture box with a context menu for title and text size, and sets a minimum form
        /// size of 1000 x 600. The picture box's location and size given here are replaced by
        /// InitpictureBox on Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExtendedScreen));
            this.menuStrip1 = new MenuStrip();
            this.ファイルFToolStripMenuItem = new ToolStripMenuItem();
            this.保存ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.印刷プレビューVToolStripMenuItem = new ToolStripMenuItem();
            this.画面印刷ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.終了ToolStripMenuItem = new ToolStripMenuItem();
            this.編集EToolStripMenuItem = new ToolStripMenuItem();
            this.フォントToolStripMenuItem = new ToolStripMenuItem();
            this.ラベル表示ToolStripMenuItem = new ToolStripMenuItem();
            this.titleの表示変更ToolStripMenuItem = new ToolStripMenuItem();
            this.文字サイズ変更ToolStripMenuItem = new ToolStripMenuItem();
            this.saveFileDialog1 = new SaveFileDialog();
            this.fontDialog1 = new FontDialog();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.pictureBox1 = new PictureBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.titleを記入するToolStripMenuItem = new ToolStripMenuItem();
            this.文字サイズ変更ToolStripMenuItem1 = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.編集EToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(984, 26);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.保存ToolStripMenuItem,
            this.toolStripSeparator1,
            this.印刷プレビューVToolStripMenuItem,
            this.画面印刷ToolStripMenuItem,
            this.toolStripSeparator2,
            this.終了ToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new Size(85, 22);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.S;
            this.保存ToolStripMenuItem.Size = new Size(227, 22);
            this.保存ToolStripMenuItem.Text = "保存";
            this.保存ToolStripMenuItem.Click += new EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(224, 6);
            // 
            // 印刷プレビューVToolStripMenuItem
            // 
            this.印刷プレビューVToolStripMenuItem.Name = "印刷プレビューVToolStripMenuItem";
            this.印刷プレビューVToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.V;
            this.印刷プレビューVToolStripMenuItem.Size = new Size(227, 22);
            this.印刷プレビューVToolStripMenuItem.Text = "印刷プレビュー（V)";
            this.印刷プレビューVToolStripMenuItem.Click += new EventHandler(this.印刷プレビューVToolStripMenuItem_Click);
            // 
            // 画面印刷ToolStripMenuItem
            // 
            this.画面印刷ToolStripMenuItem.Name = "画面印刷ToolStripMenuItem";
            this.画面印刷ToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.P;
            this.画面印刷ToolStripMenuItem.Size = new Size(227, 22);
            this.画面印刷ToolStripMenuItem.Text = "画面印刷";
            this.画面印刷ToolStripMenuItem.Click += new EventHandler(this.画面印刷ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(224, 6);
            // 
            // 終了ToolStripMenuItem
            // 
            this.終了ToolStripMenuItem.Name = "終了ToolStripMenuItem";
            this.終了ToolStripMenuItem.ShortcutKeys = Keys.Alt | Keys.X;
            this.終了ToolStripMenuItem.Size = new Size(227, 22);
            this.終了ToolStripMenuItem.Text = "終了(X)";
            this.終了ToolStripMenuItem.Click += new EventHandler(this.終了ToolStripMenuItem_Click);
            // 
            // 編集EToolStripMenuItem
            // 
            this.編集EToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.フォントToolStripMenuItem,
            this.ラベル表示ToolStripMenuItem,
            this.titleの表示変更ToolStripMenuItem,
            this.文字サイズ変更ToolStripMenuItem});
            this.編集EToolStripMenuItem.Name = "編集EToolStripMenuItem";
            this.編集EToolStripMenuItem.Size = new Size(61, 22);
            this.編集EToolStripMenuItem.Text = "編集(&E)";
            // 
            // フォントToolStripMenuItem
            // 
            this.フォントToolStripMenuItem.Name = "フォントToolStripMenuItem";
            this.フォントToolStripMenuItem.Size = new Size(162, 22);
            this.フォントToolStripMenuItem.Text = "凡例フォント";
            this.フォントToolStripMenuItem.Click += new EventHandler(this.フォントToolStripMenuItem_Click);
            // 
            // ラベル表示ToolStripMenuItem
            // 
            this.ラベル表示ToolStripMenuItem.Name = "ラベル表示ToolStripMenuItem";
            this.ラベル表示ToolStripMenuItem.Size = new Size(162, 22);
            this.ラベル表示ToolStripMenuItem.Text = "凡例の表示設定";
            this.ラベル表示ToolStripMenuItem.Click += new EventHandler(this.ラベル表示ToolStripMenuItem_Click);
            // 
            // titleの表示変更ToolStripMenuItem
            // 
            this.titleの表示変更ToolStripMenuItem.Name = "titleの表示変更ToolStripMenuItem";
            this.titleの表示変更ToolStripMenuItem.Size = new Size(162, 22);
            this.titleの表示変更ToolStripMenuItem.Text = "Titleを記入する";
            this.titleの表示変更ToolStripMenuItem.Click += new EventHandler(this.titleを記入するToolStripMenuItem_Click);
            // 
            // 文字サイズ変更ToolStripMenuItem
            // 
            this.文字サイズ変更ToolStripMenuItem.Name = "文字サイズ変更ToolStripMenuItem";
            this.文字サイズ変更ToolStripMenuItem.Size = new Size(162, 22);
            this.文字サイズ変更ToolStripMenuItem.Text = "文字サイズ変更";
            this.文字サイズ変更ToolStripMenuItem.Click += new EventHandler(this.文字サイズ変更ToolStripMenuItem_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            this.printPreviewDialog1.FormClosing += new FormClosingEventHandler(this.printPreviewDialog1_FormClosing);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBox1.Location = new Point(0, 29);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(984, 533);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Resize += new EventHandler(this.pictureBox1_Resize);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.titleを記入するToolStripMenuItem,
            this.文字サイズ変更ToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(163, 48);
            // 
            // titleを記入するToolStripMenuItem
            // 
            this.titleを記入するToolStripMenuItem.Name = "titleを記入するToolStripMenuItem";
            this.titleを記入するToolStripMenuItem.Size = new Size(162, 22);
            this.titleを記入するToolStripMenuItem.Text = "Titleを記入する";
            this.titleを記入するToolStripMenuItem.Click += new EventHandler(this.titleを記入するToolStripMenuItem_Click);
            // 
            // 文字サイズ変更ToolStripMenuItem1
            // 
            this.文字サイズ変更ToolStripMenuItem1.Name = "文字サイズ変更ToolStripMenuItem1";
            this.文字サイズ変更ToolStripMenuItem1.Size = new Size(162, 22);
            this.文字サイズ変更ToolStripMenuItem1.Text = "文字サイズ変更";
            this.文字サイズ変更ToolStripMenuItem1.Click += new EventHandler(this.文字サイズ変更ToolStripMenuItem_Click);
            // 
            // ExtendedScreen
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(984, 562);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new Size(1000, 600);
            this.Name = "ExtendedScreen";
            this.Text = "ExtendedScreen";
            this.FormClosed += new FormClosedEventHandler(this.ExtendedScreen_FormClosed);
            this.Load += new EventHandler(this.ExtendedScreen_Load);
            this.SizeChanged += new EventHandler(this.ExtendedScreen_SizeChanged);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
