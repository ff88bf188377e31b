/*
 * Lists the form controller's pages, numbered from zero upward.
 */
namespace ObveDex.Mobile.App
{
    internal enum FormCtrlPage
    {
        /// <summary>
        /// Minus one means no page and sits outside the zero-based range.
        /// </summary>
        None = -1,
        XSecion = 0,
        Input = 1,
        Detail = 2,
        StakeoutMeasure = 3,
        ControlMeasure = 4,
        Record = 5,
        Conf = 6,
        UserInput = 7,
        UserMeasure = 8,
        UserSelect = 9
    }
}
