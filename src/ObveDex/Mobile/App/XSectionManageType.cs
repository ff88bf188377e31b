namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Edit is 0, so an unset value means the edit screen.
	/// </summary>
	public enum XSectionManageType
	{
		/// <summary>
		/// 編集画面用
		/// </summary>
		Edit = 0,
		/// <summary>
		/// 新規画面用
		/// </summary>
		New = 1,

	}
}
