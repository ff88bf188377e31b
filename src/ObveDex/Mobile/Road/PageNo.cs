namespace ObveDex.Mobile.Road
{
    /// <summary>
    /// 水糸施工のページ番号(BatterRailPageForm に加えた順: 0 初期設定、1 水糸施工、2 座標計測、3 杭打ち計測)
    /// </summary>
    public enum PageNo
    {
        /// <summary>水糸施工(BatterRailMeasureForm)</summary>
        Measure = 1,
        /// <summary>座標計測(CoordMeasureForm)</summary>
        Calc = 2,
    }
}
