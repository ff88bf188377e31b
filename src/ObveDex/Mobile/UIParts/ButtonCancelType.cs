/*
 * Enum of cancel-button kinds whose implicit values follow declaration order, Abort being zero.
 */
namespace ObveDex.Mobile.UIParts
{
    /// <summary>値クラス</summary>
    public enum ButtonCancelType
    {
        Abort,
        Cancel,
        Close,
        Finish,
        None,
        Prev,
        _MainMenu,
        _MyMenu,
        _Survey,
        _CancelIcon
    };
}
