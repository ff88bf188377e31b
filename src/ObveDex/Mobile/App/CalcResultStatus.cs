/*
 * Three calculation outcomes with explicit values 0, 1 and 2.
 */
namespace ObveDex.Mobile.App
{
	public enum CalcResultStatus
	{
		Success = 0,
		Fail = 1,
		Bend = 2
	}
}
