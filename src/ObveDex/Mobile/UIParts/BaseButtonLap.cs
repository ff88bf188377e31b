namespace ObveDex.Mobile.UIParts
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// フォームの OK／キャンセルボタン(BaseButton)を包むクラス
    /// </summary>
    public class BaseButtonLap
    {
        /// <summary>
        /// 利用者が設定した表示文字列(空ならボタン種別の文字列)
        /// </summary>
        protected internal string m_Text = string.Empty;

        /// <summary>
        /// Gets or sets the wrapped button.
        /// </summary>
        public BaseButton Control { get; set; }

        /// <summary>
        /// Gets the wrapped button.
        /// </summary>
        public BaseButton GetBaseButtonControl()
        {
            return Control;
        }

        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        public string Text
        {
            get
            {
                return (Control != null) ? Control.Text : m_Text;
            }

            set
            {
                m_Text = value;
                if (Control != null)
                {
                    Control.Text = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the button is shown.
        /// </summary>
        public bool Visible
        {
            get { return (Control != null) && Control.Visible; }
            set
            {
                if (Control != null)
                {
                    Control.Visible = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the button can be used.
        /// </summary>
        public bool Enabled
        {
            get { return (Control != null) && Control.Enabled; }
            set
            {
                if (Control != null)
                {
                    Control.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Gets whether the button has the focus.
        /// </summary>
        public bool Focused
        {
            get { return (Control != null) && Control.Focused; }
        }

        /// <summary>
        /// Sets the sub icon of the button.
        /// </summary>
        public Icon IconSub
        {
            set
            {
                if (Control != null)
                {
                    Control.IconSub = value;
                }
            }
        }

        /// <summary>
        /// Gives the button the focus.
        /// </summary>
        public bool Focus()
        {
            return (Control != null) && Control.Focus();
        }

        /// <summary>
        /// Draws the button pressed (true) or released (false).
        /// </summary>
        public void ReDraw(bool enable)
        {
            if (Control != null)
            {
                Control.ReDraw(enable);
            }
        }

        /// <summary>
        /// Called as a page is shown; the button keeps the visibility its form gave it (the form's
        /// ButtonCancelType, or the page's own rule).
        /// </summary>
        /// <param name="parent">The parent control of this control.</param>
        internal void Change(Control parent)
        {
        }
    }
}
