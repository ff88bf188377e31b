namespace ObveDex.Mobile.UIParts.CoordinateControlEx
{
    /// <summary>
    /// 座標コントロールで座標を取り出した先(ログの対象)
    /// </summary>
    public enum B_ChildTarget
    {
        /// <summary>点リストから選択</summary>
        PointList,
        /// <summary>データベースから選択</summary>
        SelectDatabase
    }
}
