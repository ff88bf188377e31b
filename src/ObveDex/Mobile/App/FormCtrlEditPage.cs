namespace ObveDex.Mobile.App
{
	// 出来形編集画面のページ定義
    enum FormCtrlEditPage
    {
        /// <summary>
        /// Pages count up from 0 in declaration order, so inserting one renumbers every later page.
        /// </summary>
        XSecion = 0, // 断面選択
        Detail, // 形状図詳細
        View, // 図面表示
        Edit, // 編集結果
        Conf, // 確認画面
        XSecionUser, // 断面手入力

        ConfUser, // 確認画面（手入力）

        RegioMap, // 選択マップ
        AreaCalc, // 面積計算
        LengthCalc, // 延長計算
    }
}
