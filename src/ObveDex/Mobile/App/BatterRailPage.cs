/*
 * Names the four pages of the batter rail tool.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal enum BatterRailPage
    {
        Setup,
        Measure,
        CoordMeasure,
        StakeoutMeasure
    }
}
