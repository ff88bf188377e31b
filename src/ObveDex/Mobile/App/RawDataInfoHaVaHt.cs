using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測距データ情報（水平角・鉛直角・ターゲット高）
	/// </summary>
	public class RawDataInfoHaVaHt : RawDataInfoHaVa
	{
		/// <summary>
		/// ターゲット高
		/// </summary>
		public Distance Ht = Distance.DataEmpty;
	}
}
