using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 測距データ情報（水平角・鉛直角・斜距離・ターゲット高）
	/// </summary>
	public class RawDataInfoHaVaSdHt : RawDataInfoHaVaHt
	{
		/// <summary>
		/// 斜距離
		/// </summary>
		public Distance Sd = Distance.DataEmpty;
	}
}
