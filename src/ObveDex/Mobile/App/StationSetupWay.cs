namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 標定方法。
    /// </summary>
    enum StationSetupWay
    {
        /// <summary>
        /// 座標入力
        /// </summary>
        Coordinate = 0,

        /// <summary>
        /// 角度入力
        /// </summary>
        Angle
    }
}
