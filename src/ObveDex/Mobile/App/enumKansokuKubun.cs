namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 観測区分(レジストリの App\Tsuikai\Kansokukubun。値は TkSurveyType と同じ)
    /// </summary>
    public enum enumKansokuKubun
    {
        /// <summary>多角(トラバース)</summary>
        KansokuTakaku = 0,
        /// <summary>境界</summary>
        KansokuKyokai = 1,
        /// <summary>放射</summary>
        KansokuHosha = 2,
    }
}
