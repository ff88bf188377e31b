namespace ObveDex.Mobile.App
{
	/// <summary>
	/// エラーコードID
	/// </summary>
	public enum ErrorCode
	{
		/// <summary> 無効（誤ったコード ） </summary>
		Unavailable			,
		/// <summary> ログイン失敗 </summary>
		LoginFaile			,
	}
}
