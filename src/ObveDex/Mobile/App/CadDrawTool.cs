/*
 * Applies a saved viewport to a CAD control and tests coordinates against it. A viewport counts as
 * usable only when it has at least two corners that differ in 2D. Zooming is skipped otherwise,
 * and by default also while the control is hidden.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	public class CadDrawTool
	{
		public static void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort)
		{
			ZoomWindowByViewPort(cadControl, viewPort, true);
		}

		public static void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort, bool cadVisibleDepend)
		{
			if (cadControl == null || viewPort == null) {
				return;
			}

			if (cadVisibleDepend) {
				if (cadControl.Visible && IsViewPortUseful(viewPort)) {
					cadControl.ZoomWindow(viewPort);
				}
			} else {
				if (IsViewPortUseful(viewPort)) {
					cadControl.ZoomWindow(viewPort);
				}
			}
		}

		public static bool IsViewPortUseful(Coordinate[] viewPort)
		{
			if (viewPort == null) {
				return false;
			}
			
			if (viewPort.Length >= 2) {
				if (!RoundCalc.Equals2D(viewPort[0], viewPort[1])) {
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Treats viewPort[0] as the minimum corner and viewPort[1] as the maximum, with inclusive
		/// bounds on N and E.
		/// </summary>
		public static bool IsViewPortInside(SurveyCoordinate coord, ref Coordinate[] viewPort)
		{
			if (coord == null || viewPort == null) {
				return false;
			}

			if (!coord.IsEmpty() && IsViewPortUseful(viewPort)) {
				Coordinate min = viewPort[0];
				Coordinate max = viewPort[1];

				if (min.N <= coord.Coordinate.N && coord.Coordinate.N <= max.N && min.E <= coord.Coordinate.E && coord.Coordinate.E <= max.E) {
					return true;
				}
			}

			// Reached on every miss after the null checks; it clears the caller's array through
			// ref.
			if (viewPort != null) {
				viewPort = null;
			}

			return false;
		}
	}
}
