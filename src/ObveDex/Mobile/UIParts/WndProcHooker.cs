/*
 * Passes chosen window messages of a control to callbacks. HookWndProc keeps one HookedWindow per
 * control in a static dictionary. Each HookedWindow is a NativeWindow on the control's handle: it
 * is reattached when the handle is created, released when the handle is destroyed, and removed
 * from the dictionary when the control is disposed. Callbacks are kept per message as a combined
 * delegate. For WM_COMMAND, and for WM_LBUTTONDOWN on a ListView, the window also builds those
 * messages from ComboBox DropDown and MouseDown events and feeds them to the same callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// コントロールのウィンドウプロシージャをフックして、指定したメッセージをコールバックへ渡すクラス。
    /// コントロールのハンドルに NativeWindow を割り当てて受け取ります(Mono WinForms では
    /// 同じハンドルのすべての NativeWindow にメッセージが届き、コントロール自身の処理も行われます)。
    /// </summary>
    public static class WndProcHooker
    {
        /// <summary>
        /// フックしたメッセージの処理
        /// </summary>
        /// <returns>メッセージの結果</returns>
        public delegate int WndProcCallback(IntPtr hwnd, uint msg, uint wParam, int lParam, ref bool handled);

        /// <summary>
        /// Entries leave only in Control_Disposed.
        /// </summary>
        private static Dictionary<Control, HookedWindow> m_Windows = new Dictionary<Control, HookedWindow>();

        /// <summary>コンボボックスのリストが開く通知(CBN_DROPDOWN)</summary>
        private const uint CBN_DROPDOWN = 7;

        /// <summary>
        /// コントロールのメッセージをフックします。
        /// </summary>
        /// <param name="ctl">フックするコントロール</param>
        /// <param name="callback">メッセージを受けたときの処理</param>
        /// <param name="msg">メッセージ</param>
        public static void HookWndProc(Control ctl, WndProcCallback callback, uint msg)
        {
            HookedWindow window;
            // A second hook on the same control reuses its window, so the control events are
            // subscribed once.
            if (!m_Windows.TryGetValue(ctl, out window))
            {
                window = new HookedWindow(ctl);
                m_Windows.Add(ctl, window);
            }
            window.Add(msg, callback);
        }

        /// <summary>
        /// フックしたコントロールのウィンドウ
        /// </summary>
        private class HookedWindow : NativeWindow
        {
            private Control m_Control;
            private Dictionary<uint, WndProcCallback> m_Callbacks = new Dictionary<uint, WndProcCallback>();

            public HookedWindow(Control ctl)
            {
                m_Control = ctl;
                ctl.HandleCreated += new EventHandler(Control_HandleCreated);
                ctl.HandleDestroyed += new EventHandler(Control_HandleDestroyed);
                ctl.Disposed += new EventHandler(Control_Disposed);
                ctl.ControlAdded += new ControlEventHandler(Control_ControlAdded);
                // Events are subscribed first; if there is no handle yet, Control_HandleCreated
                // attaches it later.
                if (ctl.IsHandleCreated)
                {
                    AssignHandle(ctl.Handle);
                }
            }

            public void Add(uint msg, WndProcCallback callback)
            {
                WndProcCallback current;
                // current stays null when the message is new, and null + callback is just
                // callback, so first and later adds take the same path; adding one callback twice
                // calls it twice.
                m_Callbacks.TryGetValue(msg, out current);
                m_Callbacks[msg] = current + callback;

                // Mono のコンボボックスは親へ WM_COMMAND を送らないので、リストが開く通知はイベントから作る
                if (msg == WM_COMMAND)
                {
                    // Covers children present now; children added later get hooked in
                    // Control_ControlAdded once a WM_COMMAND callback exists.
                    foreach (Control child in m_Control.Controls)
                    {
                        HookComboBox(child);
                    }
                }
                // Mono のリストビューはクリックを中の窓で受けるので、左クリックはイベントから作る
                if (msg == WM_LBUTTONDOWN && m_Control is ListView)
                {
                    // wParam is 1, and lParam packs Y in the high word and X in the low word: X 10
                    // and Y 20 give (20 << 16) | 10 = 1310730, which Win32.HiWord and LoWord split
                    // again.
                    m_Control.MouseDown += (sender, e) => Invoke(WM_LBUTTONDOWN, 1, (e.Y << 16) | e.X);
                }
            }

            private const uint WM_COMMAND = 0x0111;
            private const uint WM_LBUTTONDOWN = 0x0201;

            private void HookComboBox(Control child)
            {
                ComboBox comboBox = child as ComboBox;
                if (comboBox != null)
                {
                    // Removing before adding keeps one handler per combo box even when WM_COMMAND
                    // is hooked again.
                    comboBox.DropDown -= new EventHandler(ComboBox_DropDown);
                    comboBox.DropDown += new EventHandler(ComboBox_DropDown);
                }
            }

            private void ComboBox_DropDown(object sender, EventArgs e)
            {
                ComboBox comboBox = (ComboBox)sender;
                // Mono は開き終える前に DropDown を起こすので、通知は開き終えてから送る(通知の中で閉じられるように)
                comboBox.BeginInvoke(new MethodInvoker(() => Invoke(WM_COMMAND, (CBN_DROPDOWN << 16), (int)comboBox.Handle)));
            }

            private void Control_ControlAdded(object sender, ControlEventArgs e)
            {
                if (m_Callbacks.ContainsKey(WM_COMMAND))
                {
                    HookComboBox(e.Control);
                }
            }

            private void Control_HandleCreated(object sender, EventArgs e)
            {
                // Skips reassigning when the window already holds this handle.
                if (Handle != m_Control.Handle)
                {
                    AssignHandle(m_Control.Handle);
                }
            }

            private void Control_HandleDestroyed(object sender, EventArgs e)
            {
                ReleaseHandle();
            }

            private void Control_Disposed(object sender, EventArgs e)
            {
                m_Windows.Remove(m_Control);
            }

            private int Invoke(uint msg, uint wParam, int lParam)
            {
                WndProcCallback callback;
                bool handled = false;
                if (m_Callbacks.TryGetValue(msg, out callback) && callback != null)
                {
                    // Synthetic delivery: handled is ignored and the callback's result returned
                    // directly, with IntPtr.Zero as hwnd if the control has no handle.
                    return callback(m_Control.IsHandleCreated ? m_Control.Handle : IntPtr.Zero, msg, wParam, lParam, ref handled);
                }
                return 0;
            }

            protected override void WndProc(ref Message m)
            {
                WndProcCallback callback;
                if (m_Callbacks.TryGetValue((uint)m.Msg, out callback) && callback != null)
                {
                    bool handled = false;
                    // WParam and LParam are cut to 32 bits, and m.Result is set only when a
                    // callback sets handled.
                    int result = callback(m.HWnd, (uint)m.Msg, (uint)m.WParam.ToInt64(), (int)m.LParam.ToInt64(), ref handled);
                    if (handled)
                    {
                        m.Result = (IntPtr)result;
                    }
                }
                // コントロール自身の処理は、コントロールのウィンドウで行われる
            }
        }
    }
}
