namespace ObveDex.Mobile.App
{
	public enum RecordKind
	{
		/// <summary>
		/// ダミーを表します。
		/// </summary>
		Dummy = -1,
		/// <summary>
		/// Dummy is -1, so the real kinds start at 0.
		/// </summary>
		HaVaSd = 0,
		HaVa = 1,
		Ha = 2,
	}
}
