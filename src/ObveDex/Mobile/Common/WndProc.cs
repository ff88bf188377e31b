using System;
using System.Windows.Forms;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// ウィンドウに届く指定メッセージを監視し、受信したらイベントで通知します。
    /// </summary>
    public class WndProc
    {
        public delegate void WndProcEventHandler(object sender, WndProcEventArgs e);

        /// <summary>
        /// 監視メッセージを受信したときに発生します。
        /// </summary>
        public event WndProcEventHandler WndProcDataReceived;

        private uint m_Message;

        private Window m_Window;

        /// <summary>
        /// ウィンドウと監視するメッセージをセットします。
        /// </summary>
        public bool SetOnWndProc(IntPtr hwnd, uint message)
        {
            if (hwnd == IntPtr.Zero)
                return false;
            m_Message = message;
            m_Window = new Window(this);
            m_Window.AssignHandle(hwnd);
            // The subclass ends with its window, as on Windows: left in Mono's window table, it was taken for the
            // destroyed form (Form.ActiveForm, and so Close, threw InvalidCastException)
            Window window = m_Window;
            Control control = Control.FromHandle(hwnd);
            if (control != null)
                control.HandleDestroyed += delegate { window.ReleaseHandle(); };
            return true;
        }

        /// <summary>
        /// 監視を解除します。
        /// </summary>
        public void FreeOnWndProc()
        {
            if (m_Window != null)
                m_Window.ReleaseHandle();
            m_Window = null;
        }

        /// <summary>
        /// ウィンドウのサブクラス。監視メッセージだけを WndProc へ渡します。
        /// </summary>
        private class Window : NativeWindow
        {
            private WndProc m_Owner;

            public Window(WndProc owner)
            {
                m_Owner = owner;
            }

            protected override void WndProc(ref Message m)
            {
                if ((uint)m.Msg == m_Owner.m_Message && m_Owner.WndProcDataReceived != null)
                {
                    m_Owner.WndProcDataReceived(m_Owner, new WndProcEventArgs((uint)m.WParam.ToInt64(), (uint)m.LParam.ToInt64()));
                    return;
                }
                base.WndProc(ref m);
            }
        }
    }

    /// <summary>
    /// WndProc.WndProcDataReceived のイベントデータ
    /// </summary>
    public class WndProcEventArgs : EventArgs
    {
        public WndProcEventArgs(uint wParam, uint lParam)
        {
            this.wParam = wParam;
            this.lParam = lParam;
        }

        public uint wParam { get; private set; }

        public uint lParam { get; private set; }
    }
}
