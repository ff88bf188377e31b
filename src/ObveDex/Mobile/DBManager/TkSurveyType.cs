namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 縦断・横断測量の計測方法
	/// </summary>
	public enum TkSurveyType
	{
		/// <summary>
		/// Traverse is 0, so default(TkSurveyType) is a traverse survey.
		/// </summary>
		Traverse,					// TK：トラバース測量
		Brder,						// BD：ボーダ測量
		Radial,						// RD：放射測量
		Level						// 水準 (TsuikaiTSRawData.Empty が設定する)
	}
}
