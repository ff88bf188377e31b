namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ベンチマーク入力方法
    /// </summary>
    enum BenchMarkWay
    {
        /// <summary>
        /// Z入力
        /// </summary>
        Z,
        /// <summary>
        /// Hi入力
        /// </summary>
        Hi
    }
}
