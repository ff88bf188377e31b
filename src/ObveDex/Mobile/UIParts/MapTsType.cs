namespace ObveDex.Mobile.UIParts
{
    /// <summary>MapTsType</summary>
    public enum MapTsType
    {
        /// <summary>なし</summary>
        Nothing,
        /// <summary>マップのみ</summary>
        MapOnly,
        /// <summary>TSのみ</summary>
        TsOnly,
        /// <summary>マップとTS</summary>
        MapTs
    }
}
