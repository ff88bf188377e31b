/*
 * Enum of OK-button kinds with implicit values in declaration order, so Next is 3 and inserting a
 * member shifts every later value.
 */
namespace ObveDex.Mobile.UIParts
{
    /// <summary>値クラス</summary>
    public enum ButtonOKType
    {	    
        /// <summary> 閉じる </summary>
        Close,
        Complete,
        Finish,
        Next,
        None,
        OK,
        Prev,
        Calc,
        Reset,
        Measure,
        Record,
        Detail,
        List,
        Advance,
        Stakeout
    };
}
