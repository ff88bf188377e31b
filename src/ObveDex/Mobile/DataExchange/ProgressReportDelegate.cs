/*
 * Callback shapes for reporting progress percentages and switching a progress timer.
 */
namespace ObveDex.Mobile.DataExchange
{
    public delegate void ProgressReportDelegate(int percentProgress, int percentNext);

    public delegate void ProgressTimerEnableDelegate(bool enable);

}
