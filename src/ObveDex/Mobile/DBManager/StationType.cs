/*
 * Ways a station can be expressed; Cumulative is the fourth value, after NO, SP and STA.
 */
namespace ObveDex.Mobile.DBManager
{
	public enum StationType
	{
		NO,
		SP,
		STA,
		Cumulative,		// 累計距離
	}
}
