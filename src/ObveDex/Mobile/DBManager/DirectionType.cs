namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XSectAbc.DirectionType状態
	/// </summary>
	public enum DirectionType
	{
		/// <summary>
		/// CW is 0, so default(DirectionType) is clockwise.
		/// </summary>
		CW,		// 時計回り
		CCW,	// 反時計回り
	}
}
