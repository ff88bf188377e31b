namespace ObveDex.Mobile.App
{
    // 測定モード
    public enum MeasureMode
    {
        /// <summary>
        /// The values 0 to 2 are explicit, so keep them fixed when adding modes.
        /// </summary>
        Normal = 0,         // 通常測量
        ReMsrPoint = 1,     // 既知点再測
        ReMsrTsuikai = 2,   // 出来形点再計測
    }
}
