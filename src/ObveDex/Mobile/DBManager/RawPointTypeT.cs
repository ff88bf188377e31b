namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 角測点の点属性
	/// </summary>
	public static class RawPointTypeT
	{
		public const int Undefined = 0;
		public const int ControlPoint = PointTypeT.ControlPoint;
		public const int MeasurePoint = PointTypeT.MeasurePoint;
		/// <summary>
		/// Face bits start at bit 16, above every PointTypeT bit (0 to 13), so they never collide.
		/// </summary>
		public const int Face1 = 1 << 16;	// 観測値 観側1
		public const int Face2 = 1 << 17;	// 観測値 観側2
	}

}
