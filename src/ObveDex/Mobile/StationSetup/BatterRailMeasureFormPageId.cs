namespace ObveDex.Mobile.StationSetup
{
    /// <summary>
    /// 水糸施工画面から見たページ番号(BatterRailPageForm に加えた順)
    /// </summary>
    public enum BatterRailMeasureFormPageId
    {
        /// <summary>水糸施工(BatterRailMeasureForm 自身)</summary>
        Pass = 1,
        /// <summary>座標計測(CoordMeasureForm)</summary>
        Result = 2,
        /// <summary>杭打ち計測(BatterRailStakeoutMeasureForm)</summary>
        Stakeout = 3,
    }
}
