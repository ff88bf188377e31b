namespace ObveDex.Mobile.App{
	/// <summary>
	/// Errors raised when half set or full set point counts are set wrongly.
	/// </summary>
	enum MeasureFormError{
		/// <summary>
		/// 半回測定点数及び、全回測定点数を規定値より大きい値を設定する場合のエラー
		/// </summary>
		OverMaxMsrPnt,
		/// <summary>
		/// 測定が、完了後、設定点数を規定値より小さい値を設定する場合のエラー
		/// </summary>
		MeasureIsNotCompleted,
	}
}
