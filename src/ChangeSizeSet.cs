/*
 * Groups a float font size with integer axis width and margin values as one settings value.
 */
namespace JALVORIO.NVC_3000.MONITOR  {
    //グラフサイズを変更するための設定値
    internal struct ChangeSizeSet{
        public  float CharaFontSize { get; set; }
        public int AxsisWidth { get; set; }
        public int Margin { get; set; }

    }
 
}
