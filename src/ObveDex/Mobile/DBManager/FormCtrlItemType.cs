namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 整正内容
	/// </summary>
	public enum FormCtrlItemType
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order.
		/// </summary>
		Height,			// 高さ
		SlopeLength,	// 法長
		Width,			// 幅
		Length,			// 延長
		Thickness,		// 厚さ
		Depth,			// 深さ
		XSectArea,		// 断面積
		Area,			// 面積
		TwoPoint,		// ２点間
		InvalidItem = -1,	// 不正値 (XmlHelper.GetAttrFormCtrlItemType が該当なしで返す値)、全管理点
		KousakubutsuStop = 10,	// 工作物の天端
	}
}
