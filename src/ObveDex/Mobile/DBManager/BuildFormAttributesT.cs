using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// WorksKind の内容を表す。
	/// XML の属性部分の処理関数 RWTFUNCT  が引き継ぐ分
	/// </summary>
	public static class BuildFormAttributesT
	{
		public const int None = 0;		// なし
		public const int Begin = 1;		// 開始 WORKS_KIND.AKn.BeginPointType が Undefined
		public const int Change = 2;	// 変化 WORKS_KIND.AKn.CoincidentPoints
		public const int End = 4;		// 終了 WORKS_KIND.AKn.EndPointType が Undefined
		public const int XSectChg = 16;// 断面変化 WORKS_KIND.AKn.NotSettingCtrlWork
		/// <summary>
		/// Covers Begin, Change and End (1|2|4 = 7); XSectChg at 16 lies outside this mask.
		/// </summary>
		public const int EdgeTypeMask = 0x07;
	}

}
