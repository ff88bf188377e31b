namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 縦断・横断測量の設置方法
	/// </summary>
	public enum RefType
	{
		/// <summary>
		/// Ref_2D is 0, so default(RefType) is the two-dimensional method.
		/// </summary>
		Ref_2D,		// 前の点から TargetIsBP のためRef_3Dは考慮必要
		Ref_3D,		// TargetIsBP のため使われていないが交換用資料で作成した
		Ref_BM,		// WorksLn.SetMethod＝=1000 V-BM
	}
}
