namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 各レコードが記録されたファンクションフォーム
	/// </summary>
	public enum RecordedFunction
	{
		/// <summary>
		/// Undefined is 0, so default(RecordedFunction) names no function.
		/// </summary>
		Undefined,
		BasicMeasure,		//基本測定
		FormControl,		//作業整正 
		XSecCoordMeasure,	//横断測点計測
		ExistingMeasure,	//現況計測
		Stakeout,			//スポット設置
		StakeoutRoad,		//スポット設置（道路）
		StationSetup,		//器械点
		XRadialMeasure,		//横断Ｘ測量
		Other				//その他（カメラ計測など未使用部分）
	}
}
