using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// XCCS.AC. エントリのデータ属性を扱う。
	/// XML の属性部分の処理関数 RWTFUNCT が引き継ぐ分
	/// </summary>
	public static class XSectAttributesT
	{
		public const int None = 0;				// なし
		public const int NumberStake = 1;		// 矢板杭 XCCS.AC.NUM_FLAG が NUM_START | NUM_MIDDLE
		public const int PlusStake = 2;			// +杭 XCCS.AC.PLS_FLAG
		public const int SubPitchStake = 4;		// サブピッチ杭 XCCS.AC.PITCH_FLAG が (PITCH_START | PITCH_MIDDLE)
		/// <summary>
		/// InputStake is bit 8 and DesignedData is bit 30, so they stay clear of the low stake
		/// bits.
		/// </summary>
		public const int InputStake = 256;		// 杭打点から計測 XCCS.AC.IN_FLAG が (IN_POINT)
		/// <summary>
		/// 0x40000000 is the highest single bit that keeps an int positive.
		/// </summary>
		public const int DesignedData = 0x40000000;	// 設計データから作成 XCCS.AC.DE_FLAG が (DE_POINT)
	}
}
