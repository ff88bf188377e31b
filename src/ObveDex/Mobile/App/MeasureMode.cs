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
        AllRemeas,          // 全対回再測
        Exchange,           // 入れ替え観測
        SingleMeasure,      // 方向観測（単観測）
        TwoPointCircum,     // 2点の対回観測
        MultiPointCircum,   // 多点の対回観測
        Preferences,        // 観測区分の設定直後
        MEASURE_SELECT,     // 観測区分の選択へ戻る
    }
}
