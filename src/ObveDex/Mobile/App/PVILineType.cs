/*
 * Two line kinds with implicit values: StraightLine 0, CurveLine 1.
 */
namespace ObveDex.Mobile.App
{
	public enum PVILineType
	{
		StraightLine,
		CurveLine
	}
}
