namespace ObveDex.Mobile.UIParts
{
    /// <summary>InputMode</summary>
    public enum InputMode
    {
        /// <summary>距離</summary>
        DISTANCE,
        /// <summary>角度</summary>
        ANGLE,
        /// <summary>気温</summary>
        TEMP,
        /// <summary>気圧</summary>
        PRESS,
        /// <summary>文字列</summary>
        STRING,
        /// <summary>文字列2Byte対応</summary>
        STRING_2BYTE,
        /// <summary>NoCheck</summary>
        NOCHECK,
    }
}
