/*
 * Two-state outcome where Unsuccess is 0, so a default value reads as failure.
 */
namespace ObveDex.Mobile.App
{
	public enum TKStatus
	{
		Unsuccess,
		Success
	}
}
