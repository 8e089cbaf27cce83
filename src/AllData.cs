using System;
using System.Collections.Generic;
using System.Drawing;

namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 表示データをまとめるためのクラス 
    /// </summary>
    public class AllData : ICloneable
    {
        /// <summary>
        /// 前回の測定日時
        /// </summary>
        public DateTime DateTimeMeasure { get; set; }
        /// <summary>
        /// 前回の圧力データ
        /// </summary>
        public int PDataEntity { get; set; }
        /// <summary>
        /// 前回の圧力 換算後
        /// </summary>
        public float Pressure { get; set; }
        /// <summary>
        /// 前回の回転数のデータ
        /// </summary>
        public int Revolution { get; set; }
        /// <summary>
        /// 前回の外槽温度データ
        /// </summary>
        public int TDataEntity { get; set; }
        /// <summary>
        /// 製品温度
        /// </summary>
        public float VaperT { get; set; }
        /// <summary>
        /// ジャケット温度
        /// </summary>
        public float BathT { get; set; }
        /// <summary>
        /// 冷却水温度
        /// </summary>
        public float CoolerT { get; set; }
        /// <summary>
        /// 前回のメモリ設定圧力
        /// </summary>
        public float MarkPress { get; set; }
        /// <summary>
        /// 前回のメモリ設定温度
        /// </summary>
        public float MarkTemp { get; set; }

        /// <summary>
        /// 保存するかどうか
        /// </summary>
        public bool SaveOrNot { get; set; }  
        /// <summary>
        /// 運転モード
        /// </summary>
        public int Mode { get; set; }
        /// <summary>
        /// 経過時間
        /// </summary>
        public TimeSpan Elapsed { get; set; }
        /// <summary>
        /// アラーム情報
        /// </summary>
        public int Alarm { get; set; }
        /// <summary>
        /// アラーム状態
        /// </summary>
        public int AlarmSet { get; set; }

        /// <summary>
        /// 各フィールドは、値型なので値が複製。参照タイプでは、参照値が複製される
        /// </summary>
        /// <returns></returns>
        public AllData DeepCopyMyData()
        {
            // All properties are value types (DateTime, int, float, bool, TimeSpan), so this
            // member-wise copy shares no state with the original and can be changed freely.
            return (AllData)this.Clone();
        }

        /// <summary>
        /// 複製する
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone copies fields one by one, so any reference-type property added here
            // would end up shared by the copy and the original.
            return this.MemberwiseClone();
        }


    }

    /// <summary>
    /// Assigning this struct already copies its fields, but ConnectEquipment and AllDataInBig are
    /// references, so every copy points at the same list and AllData object.
    /// </summary>
    public struct BigAllData
    {
        public String ModelName;
        public String SerialNo;
        public String SoftVersion;
        public String PortName;
        public List<String> ConnectEquipment;
        public AllData AllDataInBig;

        /// <summary>
        /// 各フィールドは、値型なので値が複製。参照タイプでは、参照値が複製される
        /// </summary>
        /// <returns></returns>
        public BigAllData DeepCopyMyData()
        {
            // The copy still shares ConnectEquipment and AllDataInBig with the original, so
            // changing the list or the AllData inside one copy changes it in the other.
            return (BigAllData)this.Clone();
        }

        /// <summary>
        /// 複製する
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
   }


    public class ExtensionAllData
    {
        public int? ExStartR;
        public int ExEndR;
        public float? ExStartP;
        public float ExEndP;
        public float? ExStartT;
        public float ExEndT;
        public string PEntity;
        public string TEntity;
        public DateTime ExStartX;
        public DateTime ExEndX;

        public List<AllData> ExAlDat;
        public List<Pen> ExDataPen;
        public List<bool> ExAxisVisible;
        public List<int> ExAxisOrder; //P、LT、RPM
    }
}
