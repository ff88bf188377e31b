/*
 * Lists the user phases of a form controller, numbered zero to four.
 */
namespace ObveDex.Mobile.App
{
    internal enum FormCtrlUserPhase
    {
        Setup_Initial           = 0,
        XSection_Measure        = 1,
        Svypoint_Measure        = 2,
        Refpoint_Record         = 3,
        Svypoint_Record         = 4
    }
}
