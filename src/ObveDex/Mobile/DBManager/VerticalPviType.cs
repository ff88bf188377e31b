namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// WorksKind.VPLFormXml[].PviType
	/// </summary>
	public enum VerticalPviType
	{
		/// <summary>
		/// StartPoint is 0, so default(VerticalPviType) is the start point.
		/// </summary>
		StartPoint,			// 始点
		IntermediatePoint,	// 端点
		EndPoint			// 終点
	}
}
