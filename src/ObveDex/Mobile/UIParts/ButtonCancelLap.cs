namespace ObveDex.Mobile.UIParts
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.UIParts;
    using ObveDex.Mobile.UIParts.Properties;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// this is the class to define the Basebutton Cancel Lap.
    /// </summary>
    public class ButtonCancelLap : BaseButtonLap
    {
        /// <summary>
        /// Button_ Cancel_ Type.
        /// </summary>
        private ButtonCancelType m_ButtonCancelType = ButtonCancelType.Cancel;

        /// <summary>
        /// Gets or sets button Cancel Type.
        /// </summary>
        public ButtonCancelType ButtonCancelType
        {
            get
            {
                return m_ButtonCancelType;
            }

            set
            {
                // Choosing a type drops any explicit text, so Change afterwards shows the type's
                // caption rather than an older m_Text.
                m_ButtonCancelType = value;

                m_Text = string.Empty;
                if (Control != null)
                {
                    Control.Text = BaseForm.GetButtonCancelCaption(value);
                }
            }
        }

        /// <summary>
        /// change location and size.
        /// </summary>
        private void ChengeLocationSize()
        {
            // Only the icon variant gets a fixed 23 by 23 size at 295, 2, scaled through DPITool.
            // Other types keep the layout set elsewhere.
            if (m_ButtonCancelType == ButtonCancelType._CancelIcon)
            {
                Control.Size = DPITool.NewSize(23, 23);
                Control.Location = DPITool.NewLocation(295, 2);
                Control.Icon = Resources.CancelButton;
            }
        }

        /// <summary>
        /// Call from the outside, animate it according to animation state.
        /// </summary>
        /// <param name="parent">The parent control of this control.</param>
        internal void Change(Control parent)
        {
            // Base runs first, and Control is checked for null afterwards. An empty m_Text means
            // the caption for the current type is used.
            base.Change(parent);
            if (Control != null)
            {
                if (m_Text == string.Empty)
                {
                    Control.Text = BaseForm.GetButtonCancelCaption(m_ButtonCancelType);
                }
                else
                {
                    Control.Text = m_Text;
                }

                ChengeLocationSize();
            }
        }
    }
}
