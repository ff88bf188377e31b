using System;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 機械から取得した単位などを表す
	/// </summary>
	[System.Flags]
	public enum TkInputCode
	{
		/// <summary>
		/// These are flag bits (1, 2, 4) meant to combine; there is no member for 0.
		/// </summary>
		SD = 1,		// 距離補正で使われる値
		VA = 2,	    // TSMeasureでしか使われていない
		HA = 4,		// TSMeasureでしか使われていない
	}

}
