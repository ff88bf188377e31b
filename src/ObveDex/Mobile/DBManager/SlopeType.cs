using System.Xml.Serialization;

namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 元カスが格納方法指定まで見る必要はないけど内容はSlope構造体そのもののため
	/// ただし、ＤＢのint値は順番をかえてはいけない事に注意
	/// 道路計算で使う形状は、Width2DとWidthRateのみ
	/// </summary>
	public enum SlopeType
	{
		/// <summary>中心点指定</summary>
		Center = 0,
		/// <summary>勾配幅で指定</summary>
		PercentWidth = 1,
		/// <summary>勾配高さで指定</summary>
		RateHeight = 2,
		/// <summary>幅高さで指定</summary>
		WidthHeight = 3,
		/// <summary>幅勾配指定（基準勾配で指定）</summary>
		Width2D = 4,
		/// <summary>幅勾配で指定</summary>
		WidthRate = 5,
		/// <summary>不正値 (XmlHelper.GetAttrSlopeType が該当なしで返す値)</summary>
		Invalid = -1
	}
}
