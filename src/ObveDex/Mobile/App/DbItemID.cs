namespace ObveDex.Mobile.App
{
	/// <summary>
	/// DB の ID の特別な値
	/// </summary>
	public enum DbItemID
	{
		/// <summary>
		/// 該当なし（BaseDataCenter は線形のない状態の ID を 0 にする。DB の ID は 1 から）
		/// </summary>
		NotFound = 0
	}
}
