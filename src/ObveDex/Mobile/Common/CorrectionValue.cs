namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 軸補正・気象補正の設定（器械の補正の入／切）
    /// </summary>
    public enum CorrectionValue
    {
        /// <summary>補正なし</summary>
        Off = 0,
        /// <summary>補正あり</summary>
        Correction = 1
    }
}
