namespace ObveDex.Mobile.App
{
    /// <summary>
    /// アプリケーションのウィンドウメッセージ
    /// </summary>
    public enum WM : uint
    {
        /// <summary>
        /// ハードキー・状態の通知(WM_USER + 0x100)。wParam に NTEventBit、lParam に NTStatusBarEventType。
        /// BaseForm がステータスバーへこの番号で送ります。
        /// </summary>
        HARDKEYNOTIQ = 0x0500,
    }
}
