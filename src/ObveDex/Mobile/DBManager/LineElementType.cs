namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 線形要素書類
	/// </summary>
	public enum LineElementType
	{
		/// <summary>
		/// StraightLine is 0, so default(LineElementType) is a straight line.
		/// </summary>
		StraightLine,		//直線
		CurveLine,			//円曲線
		ClothoidCurveLine	//クロソイド曲線
	}
}
