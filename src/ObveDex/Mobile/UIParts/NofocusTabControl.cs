namespace ObveDex.Mobile.UIParts
{
    using System.Windows.Forms;

    /// <summary>
    /// no focus of the tab control class.
    /// </summary>
    internal class NofocusTabControl : TabControl
    {
        /// <summary>
        /// component container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the NofocusTabControl class.
        /// </summary>
        public NofocusTabControl()
        {
            this.InitializeComponent();

            // The control is not selectable, so clicks and Tab never move the focus onto the tab
            // control itself.
            this.SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// release the resources.
        /// </summary>
        /// <param name="disposing">whether managed resources are released.</param>
        protected override void Dispose(bool disposing)
        {
            // The container from InitializeComponent is disposed only on an explicit Dispose,
            // never from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// initialize the components.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
