namespace JALVORIO.NVC_3000.MONITOR
{
    /// <summary>
    /// 表示の解像度
    /// </summary>
    public enum DisplayResolution : byte { High, Middle, Low };

    public struct AlarmUnit
    {
        public enumAlarm Alarm;
        public enumSetReset Info;
    }
    /// <summary>
    /// 全ての情報を包含した構造体
    /// </summary>
    public struct PressureAndUnit
    {
       /// <summary>
        /// 実際の単位
        /// </summary>
        public JALVORIO.NVC_3000.MONITOR.enumPressUnit Unit;
        /// <summary>
        /// 単位合わせ後の圧力
        /// </summary>
        public float floatPressure;
        /// <summary>
        /// 真空キメ用に値を単純に乗じて0を整える値
        /// </summary>
        public int IntPressure;
    }

    #region 表示用データの単位完結をやめる
    public struct POINTL { public int x; public int y; }

    /// <summary>
    /// 圧力の補正係数
    /// </summary>
    /// 
    internal static class PressEntityChange
    {
        /// <summary>
        /// 表示換算用
        /// </summary>
        internal const float HPA_TO_HPA = 1.0f;
        /// <summary>
        /// Multiply a value in the first unit by the factor to get the second unit. For example, 10
        /// kPa × KPA_TO_MMHG ≈ 75.006 mmHg, and 100 hPa × HPA_TO_KPA = 10 kPa. hPa and mbar are
        /// equal.
        /// </summary>
        internal const float HPA_TO_MBAR = 1.0f;
        internal const float HPA_TO_KPA = 0.1f;
        internal const float HPA_TO_MMHG = 0.7500616f;
        internal const float HPA_TO_TORR = 0.7500617f;
        internal const float KPA_TO_HPA = 10.0f;
        internal const float KPA_TO_KPA = 1.0f;
        internal const float KPA_TO_MBAR = 10.0f;
        internal const float KPA_TO_MMHG = 7.5006156f;
        internal const float KPA_TO_TORR = 7.500617f;
        internal const float MBAR_TO_HPA = 1.0f;
        internal const float MBAR_TO_KPA = 0.1f;
        internal const float MBAR_TO_MBAR = 1.0f;
        internal const float MBAR_TO_MMHG = 0.7500616f;
        internal const float MBAR_TO_TORR = 0.7500617f;
        internal const float MMHG_TO_HPA = 1.3332238f;
        internal const float MMHG_TO_KPA = 0.13332239f;
        internal const float MMHG_TO_MBAR = 1.3332238f;
        internal const float MMHG_TO_MMHG = 1.0f;
        /// <summary>
        /// mmHg and Torr are taken as equal. These two factors lie one float step above and below
        /// 1.
        /// </summary>
        internal const float MMHG_TO_TORR = 1.0000001f;
        internal const float TORR_TO_HPA = 1.3332237f;
        internal const float TORR_TO_KPA = 0.13332237f;
        internal const float TORR_TO_MBAR = 1.3332237f;
        internal const float TORR_TO_MMHG = 0.9999999f;
        internal const float TORR_TO_TORR = 1.0f;
    }

    #endregion
}
