using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測距データ情報（水平角・鉛直角）
	/// </summary>
	public class RawDataInfoHaVa
	{
		/// <summary>
		/// 水平角
		/// </summary>
		public Angle Ha = Angle.DataEmpty;

		/// <summary>
		/// 鉛直角
		/// </summary>
		public Angle Va = Angle.DataEmpty;
	}
}
