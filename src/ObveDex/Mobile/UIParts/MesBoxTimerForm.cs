namespace ObveDex.Mobile.UIParts
{
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Message box with deleted timer form.
    /// </summary>
    public sealed class MesBoxTimerForm
    {
        /// <summary>
        /// define dll.
        /// </summary>
        /// <param name="message">display message.</param>
        /// <param name="caption">title.</param>
        /// <param name="timeout">display time.</param>
        /// <param name="icon">icon style.</param>
        [DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MessageBoxTimer(string message, string caption, int timeout, int icon);

        /// <summary>
        /// define dll.
        /// </summary>
        /// <param name="title">title.</param>
        /// <param name="message">display message.</param>
        /// <param name="caption">title.</param>
        /// <param name="timeout">display time.</param>
        [DllImport("MiscParts.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void MessageBoxTimerCoord(string title, string message, string caption, int timeout);

        /// <summary>
        /// display title.
        /// </summary>
        private string m_Title;

        /// <summary>
        /// display caption.
        /// </summary>
        private string m_Caption;

        /// <summary>
        /// display message.
        /// </summary>
        private string m_Message;

        /// <summary>
        /// timer interval time.
        /// </summary>
        private int m_Interval;

        /// <summary>
        /// sip display status.
        /// </summary>
        private bool m_SIPStatus;

        /// <summary>
        /// icon style.
        /// </summary>
        private int m_Icon = (int)MessageBoxIcon.Information;

        /// <summary>
        /// Initializes a new instance of the MesBoxTimerForm class.
        /// </summary>
        /// <param name="message">display message.</param>
        /// <param name="title">title.</param>
        /// <param name="timerCount">display time.</param>
        public MesBoxTimerForm(string message, string title, int timerCount)
        {
            // m_Title stays null, so ShowDialog uses MessageBoxTimer with m_Icon.
            m_Caption = title;
            m_Message = message;
            m_Interval = timerCount;
            m_Icon = (int)MessageBoxIcon.Information;
        }

        /// <summary>
        /// Initializes a new instance of the MesBoxTimerForm class.
        /// </summary>
        /// <param name="message">display message.</param>
        /// <param name="title">title.</param>
        /// <param name="timerCount">display time.</param>
        /// <param name="icon">icon style.</param>
        public MesBoxTimerForm(string message, string title, int timerCount, MessageBoxIcon icon)
        {
            m_Caption = title;
            m_Message = message;
            m_Interval = timerCount;
            m_Icon = (int)icon;
        }

        /// <summary>
        /// Initializes a new instance of the MesBoxTimerForm class.
        /// </summary>
        /// <param name="title">title.</param>
        /// <param name="message">display message.</param>
        /// <param name="caption">title.</param>
        /// <param name="timerCount">display time.</param>
        public MesBoxTimerForm(string title, string message, string caption, int timerCount)
        {
            // This constructor leaves m_Icon at Information. A non-null title makes ShowDialog
            // take the MessageBoxTimerCoord path, which has no icon parameter.
            m_Title = title;
            m_Caption = caption;
            m_Message = message;
            m_Interval = timerCount;
        }

        /// <summary>
        /// display dialog.
        /// </summary>
        /// <param name="face2">whether mode change or not.</param>
        public void ShowDialog(bool face2)
        {
            // The block flags are raised first, before any other step.
            BaseFormPageManage.BlockOnDeactivate = true;
            BaseFormPageManage.BlockOnActivated = true;

            // CloseSIP always returns false, and the value is only carried to OpenSIP at the end.
            m_SIPStatus = CloseSIP();
            // With face2, the activation and deactivation handlers bracket the native call.
            // Without it, both are skipped.
            if (face2)
            {
                OnActivated();
            }

            // A null title selects the icon variant. Any non-null title, even an empty one,
            // selects the coordinate variant, and m_Icon is not passed there.
            if (m_Title != null)
            {
                MessageBoxTimerCoord(m_Title, m_Message, m_Caption, m_Interval);
            }
            else
            {
                MessageBoxTimer(m_Message, m_Caption, m_Interval, m_Icon);
            }

            if (face2)
            {
                OnDeactivate();
            }
            // The device's box gives the activation back as it closes, which ends the block; the
            // box here opens no window, so nothing else ends it before the next page's activation.
            BaseFormPageManage.BlockOnActivated = false;

            OpenSIP(m_SIPStatus);
        }

        /// <summary>
        /// display dialog.
        /// </summary>
        public void ShowDialog()
        {
            ShowDialog(true);
        }

        /// <summary>
        /// close SIP.
        /// </summary>
        /// <returns>bool</returns>
        private static bool CloseSIP()
        {
            return false;
        }

        /// <summary>
        /// set SIP.
        /// </summary>
        /// <param name="mode">display setting.</param>
        private static void OpenSIP(bool mode)
        {
        }

        /// <summary>
        /// when display dialog happened  OnActivated.
        /// </summary>
        private void OnActivated()
        {
        }

        /// <summary>
        /// when display dialog happened OnDeactivate.
        /// </summary>
        private void OnDeactivate()
        {
        }

        /// <summary>
        /// display normal message.
        /// </summary>
        public static void ShowRecordedMessage()
        {
            ShowRecordedMessage(Properties.Resources.Mes_Record, Properties.Resources.Caption_QueMes);
        }

        /// <summary>
        /// display normal message.
        /// </summary>
        /// <param name="mode">message mode.</param>
        public static void ShowRecordedMessage(bool mode)
        {
            if (mode)
            {
                // true shows the record message under the question caption. false shows the error
                // record message under the error caption.
                ShowRecordedMessage();
            }
            else
            {
                ShowRecordedMessage(Properties.Resources.ErrMes_Record, Properties.Resources.Caption_ErrMes);
            }
        }

        /// <summary>
        /// display normal message.
        /// </summary>
        /// <param name="message">display message.</param>
        public static void ShowRecordedMessage(string message)
        {
            // This uses the fixed timeout of 1000 that all ShowRecordedMessage variants pass.
            MesBoxTimerForm recMessage = new MesBoxTimerForm(message, Properties.Resources.Caption_QueMes, 1000);
            recMessage.ShowDialog();
        }

        /// <summary>
        /// display normal message.
        /// </summary>
        /// <param name="message">display message.</param>
        /// <param name="caption">caption.</param>
        public static void ShowRecordedMessage(string message, string caption)
        {
            MesBoxTimerForm recMessage = new MesBoxTimerForm(message, caption, 1000);
            recMessage.ShowDialog();
        }

        /// <summary>
        /// display normal message.
        /// common photo auto color measuring.
        /// </summary>
        public static void ShowRecordedMessageEx()
        {
            MesBoxTimerForm recMessage = new MesBoxTimerForm(Properties.Resources.Mes_Record, Properties.Resources.Caption_QueMes, 1000);

            // This does the same as ShowDialog(), which also passes true.
            recMessage.ShowDialog(true);
        }
    }
}
