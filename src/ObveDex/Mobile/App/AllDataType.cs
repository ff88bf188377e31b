namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Both values are passed to the data survey functions, so keep 0 and 1 fixed.
	/// </summary>
	public enum AllDataType
	{
		/// <summary>
		/// データ測量用関数呼出し時に渡す定数(開始、終了、開始・終了取消測点指定)
		/// </summary>
		XMeasurePnt = 0,
		/// <summary>
		/// データ測量用関数呼出し時に渡す定数(開始・終了水面標高指定)
		/// </summary>
		XMeasureTapeOffset = 1,
	}
}
