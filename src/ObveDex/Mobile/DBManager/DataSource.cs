namespace ObveDex.Mobile.DBManager
{
	public enum DataSource
	{
		/// <summary>
		/// Undefined is 0, so default(DataSource) reads as Undefined.
		/// </summary>
		Undefined,			// 未定義
		ManuallyInput,		// 手入力
		Upload,				// アップロード
		Design,				// 設計データ
		AutomaticallyInput,	// 自動入力
		Measure,			// 計測
		Resection,			// 計測（器械点）
		Base				// 基地点（Bellerio-Raw出力ではこの器械点の座標を書かない）
	}
}
