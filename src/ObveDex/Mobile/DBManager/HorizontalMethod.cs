namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 平面線形情報の方法情報
	/// </summary>
	public enum HorizontalMethod
	{
		/// <summary>
		/// IPCoord is 0, so default(HorizontalMethod) is the IP coordinate method.
		/// </summary>
		IPCoord,		// IP座標
		IPAngDist,		// IP連続
		BearingDist,	// 方位距離
		Element,		// 線形要素
		PolyLine		// 折れ線(座標のみ)
	}
}
