namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// 作業整正毎の整正作業区分
	/// </summary>
	public enum FormCtrlWorkType
	{
		/// <summary>
		/// RE_CutWork is 0, so it is the default value of this type.
		/// </summary>
		RE_CutWork,		// 擦り付け切盛
		RE_FillWork		// 擦り付け盛土
	}
}
