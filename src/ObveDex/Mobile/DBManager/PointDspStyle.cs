namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 縦断・横断網図の測点表現方法
	/// </summary>
	public enum PointDspStyle
	{
		/// <summary>
		/// NO_AddDist is 0, so default(PointDspStyle) shows no added distance.
		/// </summary>
		NO_AddDist,				// 測点なし(追加距離なし)
		CumulativeDist,			// 累計距離
		SP_CumulativeDist,		// SP 累計距離
		SK_3digit,				// ＳＫ  測点計算用データ(３桁)
		SK_2digit,				// ＳＫ  測点計算用データ(２桁)
		Absolute				// 絶対値
	}
}
