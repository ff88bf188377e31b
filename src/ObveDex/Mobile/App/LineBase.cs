/*
 * Two-valued In/Out setting held in BatterRailData.LineBase, which InitialObservationData resets
 * to In.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal enum LineBase
    {
        In = 0,
        Out = 1
    }
}
