namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 精通の構成線種類の区分
	/// </summary>
	public enum ComponentType
	{
		/// <summary>
		/// Values are implicit from 0, so inserting a member shifts all later ones.
		/// </summary>
		RoadbedFill,
		RoadbedCut,
		SlopeFill,
		SlopeCut,
		BermFill,
		BermCut,
		Other,
		Roadbed,
		Slope,
		Berm,
		Invalid = -1	// 不正値 (XmlHelper.GetAttrComponentType が該当なしで返す値)
	}
}
