namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 標定方法。
    /// </summary>
    enum StationSetupType
    {
        /// <summary>
        /// 単点(既知点に依る)
        /// </summary>
        KnownPoint = 0,

        /// <summary>
        /// 後視2点
        /// </summary>
        ResectionPoints,

        /// <summary>
        /// ベンチマーク
        /// </summary>
        Benchmark,

        /// <summary>
        /// X点
        /// </summary>
        X,

        /// <summary>
        /// BS Check
        /// </summary>
        BSCheck,

        /// <summary>
        /// クイック標定局
        /// </summary>
        Quick,

        /// <summary>
        /// 基準点+方位標
        /// </summary>
        BaseXYZ
    }
}
