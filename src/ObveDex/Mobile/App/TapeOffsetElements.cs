using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// テープオフセットの要素（視準点から目標点まで）
	/// </summary>
	public class TapeOffsetElements
	{
		/// <summary>
		/// 前後（視準方向の奥が正）
		/// </summary>
		public Distance BackFoward = Distance.DataEmpty;

		/// <summary>
		/// 左右（視準方向の右が正）
		/// </summary>
		public Distance LeftRight = Distance.DataEmpty;

		/// <summary>
		/// 上下（上が正）
		/// </summary>
		public Distance UpDown = Distance.DataEmpty;
	}
}
