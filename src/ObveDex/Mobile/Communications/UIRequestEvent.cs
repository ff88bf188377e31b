/*
 * Declares four kinds of UI request, valued 0 to 3, and their handler signature.
 */
namespace ObveDex.Mobile.Communications
{
    public enum UIRequestEventType
    {
        DispNext,
        DispDefault,
        DspStakeOut,
        SoundBuzzer
    };

    public delegate void UIRequestEventHandler(object sender, UIRequestEventArgs e);
}
