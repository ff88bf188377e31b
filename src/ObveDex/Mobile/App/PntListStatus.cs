/*
 * Tracks the acquired-point list through successive deletions, each undoing more measurement.
 */
namespace ObveDex.Mobile.App
{
    // 取得点リストのステータス
    public enum PntListStatus
    {
        Normal = 0,
        PntDelete = 1,      // 1度目の削除：再測を削除し現場へ戻る
        DirDelete = 2,      // 2度目の削除：方向を削除し再測量
        AllDelete = 4       // 3度目の削除：状態0へ戻る
    }
}
