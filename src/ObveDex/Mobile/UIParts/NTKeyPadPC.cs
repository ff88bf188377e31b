/*
 * Keeps the keypad state on PC as nothing more than the control it was opened for; it counts as
 * shown while that control is non-null. The state is static and shared by every caller.
 */
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 入力用キーパッド(N-T KeyPad)の表示を管理するクラス。
    /// PC(デスクトップ)ではキーボードで入力するので、表示状態と入力先のコントロールだけを保持します。
    /// </summary>
    internal static class NTKeyPadPC
    {
        private static Control m_Target = null;

        /// <summary>キーパッドが表示されているか</summary>
        internal static bool Visible
        {
            get { return m_Target != null; }
        }

        /// <summary>入力先のコントロール</summary>
        internal static Control Target
        {
            get { return m_Target; }
        }

        /// <summary>コントロールへの入力用にキーパッドを表示する</summary>
        internal static void Show(Control control)
        {
            // Show(null) leaves the keypad counted as hidden.
            m_Target = control;
        }

        /// <summary>キーパッドを閉じる</summary>
        internal static void Hide()
        {
            m_Target = null;
        }

        /// <summary>キーパッドの表示／非表示を切り替える</summary>
        internal static void Toggle(Control control)
        {
            // While the keypad is open, Toggle closes it even when a different control is passed;
            // a second call is needed to open it for that control.
            if (Visible)
            {
                Hide();
            }
            else
            {
                Show(control);
            }
        }
    }
}
