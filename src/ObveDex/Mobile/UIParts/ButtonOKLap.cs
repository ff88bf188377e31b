namespace ObveDex.Mobile.UIParts
{
    using System.Windows.Forms;

    /// <summary>
    /// this is the class to define the Basebutton OK Lap.
    /// </summary>
    public class ButtonOKLap : BaseButtonLap
    {
        /// <summary>
        /// Button_ OK_ Type.
        /// </summary>
        private ButtonOKType m_ButtonOKType = ButtonOKType.OK;

        /// <summary>
        /// Gets or sets button OK Type.
        /// </summary>
        public ButtonOKType ButtonOKType
        {
            get
            {
                return m_ButtonOKType;
            }

            set
            {
                m_ButtonOKType = value;

                m_Text = string.Empty;
                if (Control != null)
                {
                    Control.Text = BaseForm.GetButtonOKCaption(value);
                }
            }
        }

        /// <summary>
        /// Call from the outside, animate it according to animation state.
        /// </summary>
        /// <param name="parent">The parent control of this control.</param>
        internal new void Change(Control parent)
        {
            base.Change(parent);
            if (Control != null)
            {
                Control.Text = (m_Text == string.Empty) ? BaseForm.GetButtonOKCaption(m_ButtonOKType) : m_Text;
            }
        }
    }
}
