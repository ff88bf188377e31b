using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// SKR の点属性を扱う。XML の属性部分の処理関数 RWTFUNCT が引き継ぐ。
	/// 検索時と保存時と一致したらOKなので数値は自由にかえていい
	/// </summary>
	public static class PointTypeT
	{
		/// <summary>属性フラグ：なし</summary>
		public const int Undefined = 0;
		/// <summary>属性フラグ：基準点</summary>
		public const int ControlPoint = 1 << 0;	// 基準点
		/// <summary>属性フラグ：水準点</summary>
		public const int BenchMarkPoint = 1 << 1;	// 水準点
		/// <summary>属性フラグ：要素点</summary>
		public const int ElementPoint = 1 << 2;	// 要素点
		/// <summary>属性フラグ：交点</summary>
		public const int IntersectionPoint = 1 << 3;	// 交点
		/// <summary>属性フラグ：挿入点</summary>
		public const int IntermediatePoint = 1 << 4;	// 挿入点
		/// <summary>属性フラグ：計測点</summary>
		public const int MeasurePoint = 1 << 5;	// 計測点
		/// <summary>属性フラグ：杭打点</summary>
		public const int StakeoutPoint = 1 << 6;	// 杭打点
		/// <summary>属性フラグ：不可視点</summary>
		public const int InvisiblePoint = 1 << 7;	// 不可視点
		/// <summary>属性フラグ：計算結果点</summary>
		public const int CalculatedPoint = 1 << 8;	// 計算結果点
		/// <summary>属性フラグ：断面計測点</summary>
		public const int XSecCoordMsrPoint = 1 << 9;	// （一般）断面計測点
		/// <summary>属性フラグ：X放射データ</summary>
		public const int XRadialMsrPoint = 1 << 10;	// X（放射）データ
		/// <summary>属性フラグ：断面補助点</summary>
		public const int XSectionRefPoint = 1 << 11;	// （一般）断面補助点
		/// <summary>属性フラグ：断面計測補助点</summary>
		public const int XSecRawMsrRefPoint = 1 << 12;	// （一般）断面計測補助点
		/// <summary>属性フラグ：格子計測点</summary>
		public const int GridMsrPoint = 1 << 13;	// 格子計測点
	}
}
