namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ƒfƒoƒbƒOÝ’è‚âƒNƒ‰ƒbƒVƒ…—p‚Ì‚±‚Æ‚ªl‚¦‚ç‚ê‚éu‹HÚ’l
    /// </summary>
    public enum DebugWay
    {
        /// <summary>
        /// ’Êí”Å‚Å“®ì‚³‚µ‚Ü‚·iƒfƒoƒbƒO“à—e‚ğo—Í‚µ‚Ü‚¹‚ñj
        /// </summary>
        Release = 0,
        /// <summary>
        /// Only 0 and 1 are named, and Release is the 0 default of an unset field.
        /// </summary>
        Debug = 1,

    }
}
