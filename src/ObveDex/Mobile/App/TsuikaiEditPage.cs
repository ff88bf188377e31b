/*
 * Pages are numbered from zero in the order listed here.
 */
namespace ObveDex.Mobile.App
{
    // 出来形編集画面のページ定義
    enum TsuikaiEditPage
    {
        StationList = 0,
        StationEdit,
        PointList,
        PointView,
        PointEdit,
        Map,
        EditResult,
    }
}
