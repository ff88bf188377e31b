namespace ObveDex.Mobile.App
{
    // 検索結果画面遷移状態
    public enum ResultView
    {
        /// <summary>
        /// None is 0, the default value, and the other views count up implicitly.
        /// </summary>
        None = 0,           // 表示なし
        SetKakusaR,         // 設計格差右
        SetKakusaL,         // 設計格差左
        TuiKakusa,          // 追加格差
        HanTuikai,          // 範囲追加
        TuiDataEdit,        // 追加データ編集
        HaKakusa,           // 水平角較差
    }
}
