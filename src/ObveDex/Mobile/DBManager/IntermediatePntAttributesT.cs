using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// SKP の内容を表す。
	/// XML の属性部分の処理関数 RWTFMPCST が引き継ぐ分
	/// </summary>
	public static class IntermediatePntAttributesT
	{
		/// <summary>
		/// The flags use separate bits (1, 2, 4, 8), so several can be ORed into one value.
		/// </summary>
		public const int None = 0;				// なし
		public const int NumberStake = 1;		// 矢板杭 SKP.AW.NUM_FLAG が NUM_START | NUM_MIDDLE
		public const int PlusStake = 2;			// +杭 SKP.AW.PLS_FLAG
		public const int SubPitchStake = 4;		// サブピッチ杭 SKP.AW.PITCH_FLAG が (PITCH_START | PITCH_MIDDLE)
		public const int BrakeStake = 8;		// ブレーク杭 SKP.AW.BRK_FLAG
	}
}
