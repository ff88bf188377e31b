/*
 * Declares two combo-box enums, one for string kinds and one for distance kinds.
 */
namespace ObveDex.Mobile.UIParts
{
    /// <summary>値クラス</summary>
    public enum ComboBoxStringType
    {
        Default,
        PointName,
        PointNameIncrement,
        Road
    };


    /// <summary>値クラス</summary>
    public enum ComboBoxDistanceType
    {
        /// <summary>
        /// Default is not first here, so default(ComboBoxDistanceType) is TargetHeight, with
        /// Default being 3.
        /// </summary>
        TargetHeight,
        InstrumentHeight,
        SealevelHeight,
        Default,
        Milli,
        NoUnit
    };
}
