/*
 * Kinds of calculation point for form control, with None as the last value.
 */
namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 作業整正計算で使用する計算点種類
	/// </summary>
	public enum FormCtrlPntType
	{
		ShoulderToe,
		ToeShoulder,
		InnerOuter,
		LeftRight,
		TargetPnt,
		UpperLower,
		LowerUpper,
		None
	}
}
