namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ŠÏ‘ªƒf[ƒ^Œ`®ƒ^ƒCƒviƒ†[ƒUİ’èj
    /// </summary>
    public enum RecordType
    {
        /// <summary>
        /// Dummy is -1 so that HaVaSd keeps 0. A zero-initialised field therefore means HaVaSd, not
        /// Dummy.
        /// </summary>
        Dummy = -1,
        /// <summary>
        /// ŠÏ‘ªƒf[ƒ^Œ`®(¾°Óİ¼ÞÂs’lŠp“xù‹——£)
        /// </summary>
        HaVaSd = 0,

        /// <summary>
        /// ŠÏ‘ªƒf[ƒ^Œ`®(¾°Óİ¼ÞÂs’l)
        /// </summary>
        HaVa = 1,

        /// <summary>
        /// ŠÏ‘ªƒf[ƒ^Œ`®(¾°Óİ¼Þ)
        /// </summary>
        Ha = 2
    };
}
