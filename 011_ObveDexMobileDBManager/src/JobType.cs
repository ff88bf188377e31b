namespace ObveDex.Mobile.DBManager
{
	public enum JobType
	{
		/// <summary>
		/// Values are explicit, so reordering these members does not change the numbers.
		/// </summary>
		TSForm2006 = 0,				// TSForm国土バージョン
		Muramasa = 1,					// 勘名バージョン
		Normal = 2						// 通常 (設計データなしで作ったジョブ)
	}
}
