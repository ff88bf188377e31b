/*
 * Enum of four actions with explicit values zero through three.
 */
namespace ObveDex.Mobile.UIParts
{
    public enum SIPEntType
    {
        ClickButton = 0,
        MoveNextControl = 1,
        MoveNextControlOnly = 2,
        FocusedControlSelect = 3
    };
}
