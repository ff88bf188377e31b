namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Point-type bit flags, distinct powers of two from 1 to 64, so they combine with OR, e.g.
	/// CenterPoint|TPPoint = 17.
	/// </summary>
	public static class XMsrPointTypeT
	{
		public const int CenterPoint = 1;

		public const int PrevPoint = 2;

		public const int WidthPoint = 4;

		public const int ChangePoint = 8;

		public const int TPPoint = 16;

		public const int BMPoint = 32;

		public const int PoleData = 64;
	}
}
