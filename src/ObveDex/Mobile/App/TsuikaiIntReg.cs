namespace ObveDex.Mobile.App
{
    // 出来形Int型レジスタ定義
    public enum TsuikaiIntReg
    {
        /// <summary>
        /// Each value is a register slot index and must stay unique and fixed.
        /// </summary>
        WeatherCode = 0,        // 天気コード
        WindCode = 1,           // 風向きコード
        EccentricPnt = 2,       // 回心番外の設置点
        DspCode = 3,            // 表示コード
    }
}
