namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// WorksKind.InputStat状態
	/// </summary>
	public enum InputStat
	{
		/// <summary>
		/// Unfixed is 0, so default(InputStat) is unconfirmed.
		/// </summary>
		Unfixed,	// 未確定
		Fixed,		// 確定済み
		CenterDone,	// センター情報済み
		ElementDone,// 線形情報済み
		Done,		// 完了
		Undone,		// 未完了
		Elevation,		// 標高計算済み
		BoreholeSelection,	// ボーリング選択入力中
	}
}
