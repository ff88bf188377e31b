namespace ObveDex.Mobile.UIParts
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Message Box class.
    /// </summary>
    public class MesBox
    {
        /// <summary>
        /// the shorthand of the MuBoxEx Class.
        /// </summary>
        private class MessageBoxEx
        {
            /// <summary>
            /// window handle for owner window.
            /// </summary>
            private static IntPtr m_hOwne = IntPtr.Zero;

            /// <summary>
            /// HookProc function pinter.
            /// </summary>
            private static HookProc m_hookProc;

            /// <summary>
            /// hook handle.
            /// </summary>
            private static IntPtr m_hHook = IntPtr.Zero;

            // WinUser.h
            // Windows NT/2000 only: Installs a hook procedure that monitors messages are
            // after they have been processed by the destination window procedure. For more
            // information, see the CallWndRetProc hook procedure.
            /// <summary>
            /// define WH_CALLWNDPROCRET.
            /// </summary>
            public const int WH_CALLWNDPROCRET = 12;

            /// <summary>
            /// the callback function pointer name define.
            /// </summary>
            /// <param name="nCode">nCode.</param>
            /// <param name="wParam">wParam.</param>
            /// <param name="lParam">lParam.</param>
            /// <returns>CallNextHookEx.</returns>
            public delegate IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// CWPRETSTRUCT struct.
            /// </summary>
            public struct CWPRETSTRUCT
            {
                /// <summary>
                /// 32 bits message processing.
                /// </summary>
                public IntPtr lResult;

                /// <summary>
                /// the same to lParam member of the CWPSTRUCT structure.
                /// </summary>
                public IntPtr lParam;

                /// <summary>
                /// the same to wParam member of the CWPSTRUCT structure.
                /// </summary>
                public IntPtr wParam;

                /// <summary>
                /// message identifier.
                /// </summary>
                [MarshalAs(UnmanagedType.U4)]
                public uint message;

                /// <summary>
                /// window handle that receive resultant message.
                /// </summary>
                public IntPtr hwnd;
            }

            /// <summary>
            /// the hook function enumeration.
            /// </summary>
            public enum CbtHookAction : int
            {
                /// <summary>
                /// Window is about to be moved or sized.
                /// </summary>
                HCBT_MOVESIZE = 0,

                /// <summary>
                /// Window is about to be minimized or maximized.
                /// </summary>
                HCBT_MINMAX = 1,

                /// <summary>
                /// A QS_SENDMESSAGE event occurred.
                /// </summary>
                HCBT_QS = 2,

                /// <summary>
                /// Window is about to be created.
                /// </summary>
                HCBT_CREATEWND = 3,

                /// <summary>
                /// Window is about to be destroyed.
                /// </summary>
                HCBT_DESTROYWND = 4,

                /// <summary>
                /// Window is about to be activated.
                /// </summary>
                HCBT_ACTIVATE = 5,

                /// <summary>
                /// Message has been removed from the system message queue and is about to be processed when a WH_JOURNALPLAYBACK hook procedure is installed.
                /// </summary>
                HCBT_CLICKSKIPPED = 6,

                /// <summary>
                /// A keystroke message has been removed from the system message queue and is about to be processed when a WH_JOURNALPLAYBACK hook procedure is installed.
                /// </summary>
                HCBT_KEYSKIPPED = 7,

                /// <summary>
                /// A system command is about to be carried out.
                /// </summary>
                HCBT_SYSCOMMAND = 8,

                /// <summary>
                /// Window is about to receive the keyboard focus.
                /// </summary>
                HCBT_SETFOCUS = 9,
            }

            /// <summary>
            /// get the active window.
            /// </summary>
            /// <returns>window handle of the active window.</returns>
            [DllImport("user32", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
            internal static extern IntPtr GetActiveWindow();

            /// <summary>
            /// get the active window.
            /// </summary>
            /// <param name="hWnd">window handle.</param>
            /// <param name="lpRect">winow rect.</param>
            /// <returns>valid value is true.</returns>
            [DllImport("user32.dll")]
            private static extern bool GetWindowRect(IntPtr hWnd, ref Rectangle lpRect);

            /// <summary>
            /// move the window.
            /// </summary>
            /// <param name="hWnd">window handle,</param>
            /// <param name="X">X point.</param>
            /// <param name="Y">Y point.</param>
            /// <param name="nWidth">window width.</param>
            /// <param name="nHeight">window height.</param>
            /// <param name="bRepaint">valid value is true.</param>
            /// <returns>valid value is greater than zero.</returns>
            [DllImport("user32.dll")]
            private static extern int MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

            /// <summary>
            /// set the hook to attach callback function.
            /// </summary>
            /// <param name="idHook">hook type.</param>
            /// <param name="lpfn">callback function pointer.</param>
            /// <param name="hInstance">2 = message queue, 3 = callback.</param>
            /// <param name="threadId">thread ID.</param>
            /// <returns>handle for the hook procedure.</returns>
            [DllImport("user32.dll")]
            public static extern IntPtr SetWindowsHookEx(int idHook, HookProc lpfn, IntPtr hInstance, int threadId);

            /// <summary>
            /// update the hook.
            /// </summary>
            /// <param name="idHook">hook type.</param>
            /// <param name="nCode">TheHookProcFunction code.</param>
            /// <param name="wParam">help.</param>
            /// <param name="lParam">stocking.</param>
            /// <returns>return the final value returned by the hook.</returns>
            [DllImport("user32.dll")]
            public static extern IntPtr CallNextHookEx(IntPtr idHook, int nCode, IntPtr wParam, IntPtr lParam);

            /// <summary>
            /// remove a hook procedure installed in a hook chain by the SetWindowsHookEx function.
            /// </summary>
            /// <param name="idHook">handle to the hook to be removed.</param>
            /// <returns>valid value is greater than zero.</returns>
            [DllImport("user32.dll")]
            public static extern int UnhookWindowsHookEx(IntPtr idHook);

            /// <summary>
            /// window position adjustment in the owner window.
            /// </summary>
            /// <param name="hChildWnd">window handle.</param>
            private static void CenterWindow(IntPtr hChildWnd)
            {
                // GetWindowRect writes a RECT (left, top, right, bottom) into this Rectangle, so X
                // and Y hold left and top while Width and Height hold right and bottom.
                Rectangle rChild = new Rectangle(0, 0, 0, 0);
                GetWindowRect(hChildWnd, ref rChild);
                // Hence Width - X is the real width: left 100 and right 340 give 240. The height
                // is read the same way.
                int nChildWndWidth = rChild.Width - rChild.X;
                int nChildWndHeight = rChild.Height - rChild.Y;

                Rectangle rParent = new Rectangle(0, 0, 0, 0);
                // The owner is the window that was active when Show was called. Its rectangle is
                // read with the same edge layout as the child's.
                GetWindowRect(m_hOwne, ref rParent);

                Point ptCenter = new Point(0, 0);
                // Centre of the owner: left 0 and right 480 give X = 0 + 480 / 2 = 240.
                ptCenter.X = rParent.X + (rParent.Width - rParent.X) / 2;
                ptCenter.Y = rParent.Y + (rParent.Height - rParent.Y) / 2;

                Point ptStart = new Point(0, 0);
                // Top-left corner that puts the box's centre on the owner's centre. For example,
                // 240 - 240 / 2 = 120.
                ptStart.X = ptCenter.X - nChildWndWidth / 2;
                ptStart.Y = ptCenter.Y - nChildWndHeight / 2;
                // A box larger than its owner would start left of or above the screen origin, so
                // it is pinned to 0 there. The right and bottom edges are not clamped.
                ptStart.X = ptStart.X < 0 ? 0 : ptStart.X;
                ptStart.Y = ptStart.Y < 0 ? 0 : ptStart.Y;

                // Only the position changes. Width and height go back unchanged, and bRepaint
                // false leaves repainting to the window.
                MoveWindow(hChildWnd, ptStart.X, ptStart.Y, nChildWndWidth, nChildWndHeight, false);
            }

            /// <summary>
            /// initialize class static member.
            /// </summary>
            static MessageBoxEx()
            {
                // The delegate is kept in a static field so the garbage collector cannot reclaim
                // it while native code still holds the hook pointer.
                m_hookProc = new HookProc(MessageBoxHookProc);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text)
            {
                // Each overload installs the hook first. The standard MessageBox then creates the
                // window that the hook will move.
                Initialize();

                // MessageBox.Show runs on this thread, which is the thread the hook is bound to.
                return MessageBox.Show(text);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <param name="caption">caption.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text, string caption)
            {
                Initialize();

                return MessageBox.Show(text, caption);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <param name="caption">caption.</param>
            /// <param name="buttons">button variation.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
            {
                Initialize();

                return MessageBox.Show(text, caption, buttons);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <param name="caption">caption.</param>
            /// <param name="buttons">button variation.</param>
            /// <param name="icon">icon variation.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
            {
                Initialize();

                return MessageBox.Show(text, caption, buttons, icon);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <param name="caption">caption.</param>
            /// <param name="buttons">button variation.</param>
            /// <param name="icon">icon variation.</param>
            /// <param name="defaultButton">default button variation.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
            {
                Initialize();

                return MessageBox.Show(text, caption, buttons, icon, defaultButton);
            }

            /// <summary>
            /// sample of code.
            /// This method has the same interface as the standard MessageBox class.
            /// </summary>
            /// <param name="text">message.</param>
            /// <param name="caption">caption.</param>
            /// <param name="buttons">button variation.</param>
            /// <param name="icon">icon variation.</param>
            /// <param name="defaultButton">default button variation.</param>
            /// <param name="options">option message.</param>
            /// <returns>confirm result.</returns>
            public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
            {
                Initialize();

                return MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
            }

            /// <summary>
            /// adjust the window handle and the hook handle.
            /// </summary>
            private static void Initialize()
            {
                // The owner is captured on every call, even one that then throws. CenterWindow
                // centres on it.
                m_hOwne = GetActiveWindow();

                // Only one hook may exist at a time, and only the hook procedure removes it. A
                // second Show while the earlier hook is still installed, such as a nested call,
                // ends here with NotSupportedException.
                if (m_hHook != IntPtr.Zero)
                {
                    throw new NotSupportedException("multiple calls are not supported");
                }
                else
                {
                    // With no active window there is nothing to centre on. No hook is installed,
                    // and the box appears wherever the system puts it.
                    if (m_hOwne != IntPtr.Zero)
                    {
                        // This is a thread-local hook (no module handle, current thread id), so it
                        // sees only messages of windows on this UI thread.
                        m_hHook = SetWindowsHookEx(WH_CALLWNDPROCRET, m_hookProc, IntPtr.Zero, AppDomain.GetCurrentThreadId());
                    }
                }
            }

            /// <summary>
            /// Callback function.
            /// This function is used to replace with of MessageBox.
            /// </summary>
            /// <param name="nCode">nCode.</param>
            /// <param name="wParam">wParam.</param>
            /// <param name="lParam">lParam.</param>
            /// <returns>return the final value returned by the hook.</returns>
            private static IntPtr MessageBoxHookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                // Negative codes must be passed on untouched, as the hook protocol requires.
                if (nCode < 0)
                {
                    return CallNextHookEx(m_hHook, nCode, wParam, lParam);
                }

                // For this hook type, lParam points to a CWPRETSTRUCT describing a message that
                // has already been processed.
                CWPRETSTRUCT msg = (CWPRETSTRUCT)Marshal.PtrToStructure(lParam, typeof(CWPRETSTRUCT));
                // The handle is copied before the finally block zeroes m_hHook, so the chain call
                // below still gets the real handle.
                IntPtr hHook = m_hHook;

                // hook action is HCBT_ACTIVATE?
                if (msg.message == (uint)CbtHookAction.HCBT_ACTIVATE)
                {
                    // The first message with this identifier both centres its window and removes
                    // the hook, so at most one window moves per Show. The finally removes the hook
                    // even if centring throws, which keeps Initialize usable for the next call.
                    try
                    {
                        // position adjustment.
                        CenterWindow(msg.hwnd);
                    }
                    finally
                    {
                        UnhookWindowsHookEx(m_hHook);
                        m_hHook = IntPtr.Zero;
                    }
                }

                // Every message is passed on, including the one that caused the unhook.
                return CallNextHookEx(hHook, nCode, wParam, lParam);
            }
        }

        /// <summary>
        /// get MesBox form.
        /// </summary>
        /// <param name="text">message.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text)
        {
            // No caption is chosen here, unlike the icon overloads. Null goes straight through
            // with OK, no icon and the first button.
            return MessageBoxShowMain(text, null, (int)MessageBoxButtons.OK, (int)MessageBoxIcon.None, (int)MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Display the MesBox.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="caption">caption.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <param name="defaultButton">default button variation.</param>
        /// <returns>confirm result.</returns>
        private static DialogResult MessageBoxShowMain(string text, string caption, int buttons, int icon, int defaultButton)
        {
            // Close SIP.
            bool SIPStatus = false;
            // CloseSIP always returns false here, and that value is what OpenSIP receives
            // afterwards.
            SIPStatus = CloseSIP();

            // The ints are cast back to the WinForms enums unchanged. Every public overload goes
            // through this one path, so the hook and the SIP steps apply to all of them.
            DialogResult ret = MessageBoxEx.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultButton);
            // On the device the owner's activation as the box closes spends the block raised above
            // before the box returns; under Mono with a window manager it may never come, and the
            // block would swallow the next form's activation, so it is lowered here.
            BaseFormPageManage.BlockOnActivated = false;

            // Open SIP.
            OpenSIP(SIPStatus);
            return ret;
        }

        /// <summary>
        /// close SIP.
        /// </summary>
        /// <returns>bool</returns>
        private static bool CloseSIP()
        {
            // Both BaseFormPageManage block flags are raised before every box shown through this
            // class.
            BaseFormPageManage.BlockOnDeactivate = true;
            BaseFormPageManage.BlockOnActivated = true;

            return false;
        }

        /// <summary>
        /// Open SIP.
        /// </summary>
        /// <param name="mode">SIP Mode.</param>
        private static void OpenSIP(bool mode)
        {
        }

        #region Display the Mesbox :text and icon
        /// <summary>
        /// Display the MesBox.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="icon">icon variation.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, MessageBoxIcon icon)
        {
            // OK is only the starting value, because a Question icon switches it to YesNo.
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            string caption = string.Empty;
            GetMessageCaptionAndButtons(icon, ref caption, ref buttons);
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// get the caption string.
        /// </summary>
        /// <param name="icon">icon variation.</param>
        /// <param name="caption">caption.</param>
        /// <param name="buttons">button variation.</param>
        /// <returns>bool</returns>
        private static bool GetMessageCaptionAndButtons(MessageBoxIcon icon, ref string caption, ref MessageBoxButtons buttons)
        {
            // Callers here always pass string.Empty, so this branch always runs. A null caption
            // would come back unchanged with false.
            if (caption != null)
            {
                caption = string.Empty;

                // Hand shares its value with Error and Stop, and Exclamation shares its value with
                // Warning, so those aliases get the same captions.
                switch (icon)
                {
                    case MessageBoxIcon.Hand:
                        caption = Properties.Resources.Caption_ErrMes;
                        break;

                    case MessageBoxIcon.Question:
                        caption = Properties.Resources.Caption_QueMes;

                        // Only this path changes the buttons. Through GetMessageCaption the YesNo
                        // choice is discarded.
                        buttons = MessageBoxButtons.YesNo;
                        break;

                    default:
                        if (icon == MessageBoxIcon.Exclamation)
                        {
                            caption = Properties.Resources.Caption_WarMes;
                        }
                        else
                        {
                            // Every other icon, including None, Information and Asterisk, falls
                            // back to the question caption.
                            caption = Properties.Resources.Caption_QueMes;
                        }

                        break;
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Display the ointer has two types as follows the string.
        /// <summary>
        /// Display the MesBox.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            string caption = string.Empty;
            // The caption follows the icon, but the caller's buttons are kept, even for Question.
            GetMessageCaption(icon, ref caption);
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// get the caption string.
        /// </summary>
        /// <param name="icon">icon variation.</param>
        /// <param name="caption">caption.</param>
        /// <returns>bool.</returns>
        private static bool GetMessageCaption(MessageBoxIcon icon, ref string caption)
        {
            // A local buttons value absorbs the YesNo that Question would set, leaving the
            // caller's buttons alone.
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            return GetMessageCaptionAndButtons(icon, ref caption, ref buttons);
        }

        /// <summary>
        /// Display the MesBox.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <param name="fstCaption">first caption.</param>
        /// <param name="sndCaption">second caption.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon, string fstCaption, string sndCaption)
        {
            string caption = string.Empty;
            GetMessageCaption(icon, ref caption);
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Display the MesBox.
        /// This method has the same interface as the standard MessageBox class.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="caption">caption.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The caller's caption is used as given, and no icon-based caption is chosen.
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Display the MesBox.
        /// This method has the same interface as the standard MessageBox class.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="caption">caption.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <param name="defaultButton">default button variation.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            // This is the only public overload that passes a default button other than Button1.
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)defaultButton);
        }

        /// <summary>
        /// Display the MesBox.
        /// </summary>
        /// <param name="text">message.</param>
        /// <param name="caption">caption.</param>
        /// <param name="buttons">button variation.</param>
        /// <param name="icon">icon variation.</param>
        /// <param name="fstCaption">first caption.</param>
        /// <param name="sndCaption">second caption.</param>
        /// <returns>confirm result.</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, string fstCaption, string sndCaption)
        {
            return MessageBoxShowMain(text, caption, (int)buttons, (int)icon, (int)MessageBoxDefaultButton.Button1);
        }
        #endregion
    }
}
