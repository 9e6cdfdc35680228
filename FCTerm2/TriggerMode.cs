namespace FCTerm2
{
    /// <summary>
    /// トリガモード
    /// </summary>
    public enum TriggerMode
    {
        /// <summary>
        /// 自動モード
        /// </summary>
        Rool,
        /// <summary>
        /// イベントモード(INPUT の Hi→Low)
        /// </summary>
        InpHiLoEdge,
        /// <summary>
        /// イベントモード(INPUT の Low→Hi)
        /// </summary>
        InpLoHiEdge,
        /// <summary>
        /// イベントモード(Alarm の 立ち上がりエッジ)
        /// </summary>
        AlmOnEdge,
        /// <summary>
        /// エラー
        /// </summary>
        Error
    }
}
