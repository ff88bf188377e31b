namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// WorksKind.AKn.IPというentry　が必要になった
	/// </summary>
	public enum IPType
	{
		/// <summary>
		/// Normal is 0, so default(IPType) is Normal, not Hairpin.
		/// </summary>
		Normal,
		Hairpin,
		StartPI,	// 始点の仮IP(IPCalcが開始点に置く)
	}
}
