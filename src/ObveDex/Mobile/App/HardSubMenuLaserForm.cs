/*
 * Shows a small borderless, top-most popup with one button that switches the TSControl laser
 * pointer setting between ON and OFF. Show opens it modally, owned by the status bar form. Each
 * activation refreshes the button text from the current setting. A click toggles the setting and
 * ends the dialog. Losing focus also ends the dialog and records the time on the status bar form.
 * The popup sets the BaseFormPageManage block flags around the dialog's lifetime.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace ObveDex.Mobile.App
{
    internal sealed class HardSubMenuLaserForm:Form
    {
        private BaseHardStatusBarForm m_HardStatusBarForm;
        private IContainer components;
        private Button button_Fourth;
        private ObveDex.Mobile.Communications.TSControl tsControl;
       
        public HardSubMenuLaserForm(Int32 X, Int32 Y, BaseHardStatusBarForm input)
        {
            // Set here and again in Show, so the flag is raised before the popup first takes
            // focus.
            ObveDex.Mobile.UIParts.BaseFormPageManage.BlockOnDeactivate = true;
            InitializeComponent();
            m_HardStatusBarForm = input;
            // X acts as the popup's right edge: its left is X minus the current width, and Y is
            // its top.
            this.Location = new Point(X - this.Width, Y);
            this.Width = ObveDex.Mobile.Common.DPITool.ChangeSizeX(40);
            this.Height = ObveDex.Mobile.Common.DPITool.ChangeSizeY(40);
            SetLaserPointerTitle();
        }
        private void SetLaserPointerTitle()
        {
            // Any state other than ON or OFF leaves the button text unchanged.
            switch (tsControl.LaserPointer)
            {
                case ObveDex.Mobile.Communications.TSControl.HardwareSwitch.ON:
                    this.button_Fourth.Text = Properties.Resources.HardSubMenu_ON ;
                    break;
                case ObveDex.Mobile.Communications.TSControl.HardwareSwitch.OFF:
                    this.button_Fourth.Text = Properties.Resources.HardSubMenu_OFF;
                    break;
            }
        }
        /// <summary>
        /// Declared with new rather than override, so a caller holding a plain Form reference gets
        /// the base, non-modal Show instead.
        /// </summary>
        public new void Show()
        {
            ObveDex.Mobile.UIParts.BaseFormPageManage.BlockOnDeactivate = true;
            // Modal for Mono, as the guide-light popup (HardSubMenuLumiguideForm.Show).
            base.ShowDialog(m_HardStatusBarForm);
            // Reached only after ShowDialog returns, which happens when a click or deactivation
            // sets DialogResult.
            ObveDex.Mobile.UIParts.BaseFormPageManage.BlockOnActivated = false;
        }
        private void form_Activated(object sender, EventArgs e)
        {
            try
            {

                // The popup is reused across showings, so the text is re-read on every activation
                // in case the setting changed elsewhere.
                SetLaserPointerTitle();
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);

            }
        }
        /// <summary>
        /// The popup's dialog ends on deactivation and the popup is reused; it is not disposed.
        /// </summary>
        private void frm_Deactivate(object sender, EventArgs e)
        {
            try
            {
                ObveDex.Mobile.UIParts.BaseFormPageManage.BlockOnActivated = true;
                // Setting DialogResult on a modal form ends ShowDialog, so any loss of focus
                // closes the popup.
                this.DialogResult = DialogResult.Cancel;
                this.m_HardStatusBarForm.SetDeactivateTime();
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);

            }
        }
        private void form_Closed(object sender, EventArgs e)
        {
            try
            {
                this.Font = null;
           }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);

            }
        }
        private void laserPointer_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Flips ON to OFF and OFF to ON; any other state is left as it is.
                switch (tsControl.LaserPointer)
                {
                    case ObveDex.Mobile.Communications.TSControl.HardwareSwitch.OFF:
                        tsControl.LaserPointer = ObveDex.Mobile.Communications.TSControl.HardwareSwitch.ON;
                        break;
                    case ObveDex.Mobile.Communications.TSControl.HardwareSwitch.ON:
                        tsControl.LaserPointer = ObveDex.Mobile.Communications.TSControl.HardwareSwitch.OFF;
                        break;
                }
            }
            catch (Exception ex)
            {
                ObveDex.Mobile.UIParts.ExceptionMessage.Show(ex);
            }
            // This sits outside the try, so the popup closes even when switching the setting
            // threw.
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            // tsControl was constructed with this container, so disposing the container also
            // covers it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HardSubMenuLaserForm));
            this.button_Fourth = new Button();
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.SuspendLayout();
            // 
            // button_Fourth
            // 
            this.button_Fourth.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            this.button_Fourth.Name = "button_Fourth";
            this.button_Fourth.Click += new EventHandler(this.laserPointer_Click);
            // 
            // tsControl
            // 
            this.tsControl.SynchronizationObject = this;
            // 
            // HardSubMenuLaserForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.BackColor = Color.White;
            this.ControlBox = false;
            this.Controls.Add(this.button_Fourth);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HardSubMenuLaserForm";
            this.TopMost = true;
            this.Deactivate += new EventHandler(this.frm_Deactivate);
            this.Closed += new EventHandler(this.form_Closed);
            this.Activated += new EventHandler(this.form_Activated);
            this.ResumeLayout(false);
        }
    }
}
