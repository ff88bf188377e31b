namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 道路一覧・詳細画面のページID(ListViewRoadFormのリストビュー配列の並び)
    /// </summary>
    public enum RoadPageID
    {
        Input   = 0   // 入力
      , Element = 1   // 線形要素
      , Prime   = 2   // 主要点・中間点
      , Brake   = 3   // 補助点(ブレーク)
      , Plus    = 4   // プラス杭
    }
}
