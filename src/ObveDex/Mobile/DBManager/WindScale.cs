namespace ObveDex.Mobile.DBManager
{
	/// <summary>
	/// DBディフォルトで存在する風力
	/// </summary>
	public enum WindScale
	{
		/// <summary>
		/// Undefined is 0, so an unset WindScale reads as Undefined, not Calm.
		/// </summary>
		Undefined,
		Calm,			// "無風"
		GentleBreeze,	// "軽風"
		ModerateBreeze,	// "和風"
		FreshBreeze,	// "疾風"
		ModerateGale	// "強風" 
	}
}
