namespace ObveDex.Mobile.DBManager
{
	public enum JobType
	{
		/// <summary>
		/// Values are explicit, so reordering these members does not change the numbers.
		/// </summary>
		TSForm2006 = 0,				// TSForm国土バージョン
		Muramasa = 1,					// 勘名バージョン
		// 以下はこのプログラムでは作られないジョブ種別 (呼び出し側の判定用)
		BaseLine = 2,					// 基線
		CalcSurvey = 3,					// 計算
		GPS = 4,						// GPS
		PERSONAL_JOB = 5,				// 個人
		Static = 6						// スタティック
	}
}
