namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 縦断・横断測量の計測方法
	/// 縦断計算はCDP.TkPointType <= 2 がWorks.Tk[.]に対応する
	/// </summary>
	public enum TkPointType
	{
		/// <summary>
		/// Normal is 0, so default(TkPointType) is a normal point.
		/// </summary>
		Normal,					// 通常点	CDPには通常点をCenterの連続で格納しているのでCDP.CenterPointIndex == -1
		Offset,					// 補助点	
		Check,					// チェック点
		Backsight,				// 後視点 (TsuikaiTSRawData.Empty が設定する)
		CtrlType,				// 既知点（補正計算をしない）
		SETUP,					// 器械点（方向角なし）
		Collimation,			// 視通点（APA出力では代表1の鉛直角のみ有効）
		StandardPoint,			// 基準点（複観測では観測回数分の方向を作る）
	}
}
