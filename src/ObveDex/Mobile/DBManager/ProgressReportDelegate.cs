/*
 * Callbacks for reporting current and next progress percentages, and for a count answered with a
 * bool.
 */
namespace ObveDex.Mobile.DBManager
{
	public delegate void ProgressReportDelegate(int percentProgress, int percentNext);

	public delegate bool ConvertCountDelegate(int count);
}
