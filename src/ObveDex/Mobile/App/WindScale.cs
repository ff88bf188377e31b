namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Six wind levels with Undefined as 0, so a default value means unset.
	/// </summary>
	public enum WindScale
	{
		Undefined,
		Calm,
		GentleBreeze,
		ModerateBreeze,
		FreshBreeze,
		ModerateGale
	}
}
