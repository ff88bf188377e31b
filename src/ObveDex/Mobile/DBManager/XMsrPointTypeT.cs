namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XMSR.CenPnInfoの点属性
	/// </summary>
	public static class XMsrPointTypeT
	{
		/// <summary>
		/// Each point kind has its own bit (0 to 6), so a point can carry several kinds at once.
		/// </summary>
		public const int CenterPoint = 1 << 0;	// センター点
		public const int PrevPoint = 1 << 1;	// 前回施工高
		public const int WidthPoint = 1 << 2;	// 幅杭
		public const int ChangePoint = 1 << 3;	// 変化点
		public const int TPPoint = 1 << 4;		// ＴＰ点
		public const int BMPoint = 1 << 5;		// ＢＭ点
		public const int PoleData = 1 << 6;		// 測定高データ
	}
}
