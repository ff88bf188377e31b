namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Each value is a separate bit (1, 2, 4, 8, 0x10000), so packages can be combined with OR and
    /// tested with AND. AutoFocus lies in the upper 16 bits, apart from the rest.
    /// </summary>
    public enum AppPackage
    {
        /// <summary>
        /// Basiciß»¸À°•^ÌÞ¯¸‚É‚æ‚é‰Šú’ls’lj
        /// ÌÞ¯¸À°¿¬Ú°Ù–Ø¼®Ý‚Åw’èj
        /// </summary>
        Basic = 1,

        /// <summary>
        /// FormControlifƒtƒH[ƒ€ƒRƒ“ƒgƒ[ƒ‹j
        /// </summary>
        FormControl = 2,

        /// <summary>
        /// Tsuikaiitsuikai“]ŠŠay
        /// </summary>
        Tsuikai = 4,

        /// <summary>
        /// FormControlV4ifƒtƒH[ƒ€ƒRƒ“ƒgƒ[ƒ‹‚UŠ®¬Œ`j
        /// </summary>
        FormControlV4 = 8,

        /// <summary>
        /// ¥¶²Ü¸¨½°Þ¼®İ
        /// </summary>
        AutoFocus = 0x00010000
    }
}
