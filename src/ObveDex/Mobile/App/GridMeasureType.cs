/*
 * Four grid measurement kinds, numbered 0 to 3 by declaration order.
 */
namespace ObveDex.Mobile.App
{
	public enum GridMeasureType
	{
		TwoPoints,
		ThreePoints,
		Video,
		Measure
	}
}
