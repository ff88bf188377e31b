/*
 * Lists the setup and measure phases of the batter rail tool; BatterRailData.BatterRailPhase holds
 * the current one.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    internal enum BatterRailPhase
    {
        Setup_Initial,
        Setup_Default,
        Setup_Measure,
        Measure_Initial,
        Measure_Default,
        Measure_StakeoutSelectingPoint,
        Measure_Stakeout,
        Measure_Measure,
        Setup_CenterPoint
    };
}
