/*
 * A startup form that, once loaded, asks for authorization and opens the communication port for
 * the data center component. It then sets angle rounding and the LCD power-save time from the
 * instrument control, writes a registry font size and shows the main page manager as a modal
 * dialog. When that dialog returns, it switches off the instrument's laser plummet, pointer, guide
 * light and reticle, clears the port and closes. The form closes whenever authorization is
 * cancelled or any exception occurs during load.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using ObveDex.Mobile.Communications;
    using ObveDex.Mobile.UIParts;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;


    internal sealed class AppMainLoadForm : Form
    {
        private IContainer components = null;
        private TSControl tsControl;
        private DataCenterComponent dataCenterComponent;

        public AppMainLoadForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns true at once when the authorization form already reports a pass. Otherwise it
        /// shows that form and returns false only on Cancel. Any other result shows the success
        /// message and returns true.
        /// </summary>
        private bool CheckPassword()
        {
            using (AuthorizationForm form = new AuthorizationForm(AuthorizationForm.Mode.NewInput))
            {
                this.WriteVersionToReg();
                if (!form.AuthorizationCheck)
                {
                    if (form.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                    MesBox.Show(App.Properties.Resources.AuthorizationSuccessMessage1 + "\r\n" + App.Properties.Resources.AuthorizationSuccessMessage2, MessageBoxIcon.None);
                    return true;
                }
                return true;
            }
        }

        private void WriteVersionToReg()
        {
            Assembly execAssembly = Assembly.GetExecutingAssembly();
            System.Version version = execAssembly.GetName().Version;
            JobOpenDataFromReg.Version = version.ToString();
            JobOpenDataFromReg.SoftwarName = execAssembly.GetName().Name;
        }


        /// <summary>
        /// Left empty so the background is never erased before painting.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        private void form_Load(object sender, EventArgs e)
        {
            try
            {
                // Stops here when running in the designer, so no dialog or port is opened there.
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }
                if (this.CheckPassword())
                {
                    BaseSerialPort comm = null;
                    // The return value is not checked. When no port opens, comm stays null and
                    // that null is later passed to CommClear.
                    CommOpen(ref comm, ref this.dataCenterComponent);
                    // An accuracy value of 1 selects half-second angle rounding; any other value
                    // selects one-second rounding.
                    if (tsControl.InstInformation.AngleAccuracy == 1)
                    {
                        ConstantData.SetAngleRound05Sec();
                    }
                    else
                    {
                        ConstantData.SetAngleRound1Sec();
                    }
                    // Power-save times of 1, 3 or 10 minutes are raised to 30 minutes. Off and any
                    // other setting are left unchanged.
                    switch (this.tsControl.LCDPowerSave)
                    {
                        case TSControl.LCDPowerSaveType.Off:
                            break;

                        case TSControl.LCDPowerSaveType.Off1min:
                        case TSControl.LCDPowerSaveType.Off3min:
                        case TSControl.LCDPowerSaveType.Off10min:
                            tsControl.LCDPowerSave = TSControl.LCDPowerSaveType.Off30min;
                            break;
                    }
                    SetHelpDefaultFontSize();
                    using (MainModulePageManager manager = new MainModulePageManager())
                    {
                        manager.ShowDialog();
                    }
                    // These outputs are switched off after the main dialog closes and before the
                    // port is cleared.
                    tsControl.LaserPlummet = TSControl.LaserPlummetSwitch.LaserOff;
                    tsControl.LaserPointer = TSControl.HardwareSwitch.OFF;
                    tsControl.Lumiguide = TSControl.LumiguideSwitch.OFF;
                    tsControl.Reticle = TSControl.ReticleSwitch.OFF;
                    CommClear(comm);
                    base.Close();
                }
                // Also reached when authorization is cancelled, so the form closes on that path
                // too.
                base.Close();
            }
            catch
            {
                base.Close();
            }
        }

        private void form_Closed(object sender, EventArgs e)
        {
            base.Font = null;
        }

        private void SetHelpDefaultFontSize()
        {
            // Builds the key path ending in "24" and writes IEFontSize as four bytes: the first
            // byte is 2 and the other three are zero.
            string IEPath = @"Software\Microsoft\Internet Explorer\International\Scripts\";
            string directionPath = "24";
            IEPath += directionPath;
            string valueName = "IEFontSize";
            byte[] data;
            byte[] buf = new byte[4];
            buf[0] = 0x02;
            data = buf;

            SetValue(IEPath, valueName, data);
        }

        private static void SetValue(string localKey, string value, object data)
        {
            // Opens the key under the current user for writing. If the key does not exist, nothing
            // is written and no key is created.
            RegistryKey keyParent = Registry.CurrentUser.OpenSubKey(localKey, true);
            if (keyParent != null)
            {
                if (data != null)
                {
                    keyParent.SetValue(value, data);
                }
                keyParent.Close();
            }
        }

        private bool IsLoadInternational()
        {
            return true;
        }
        private static bool CommOpen(ref BaseSerialPort comm, ref DataCenterComponent dataCenterComponent)
        {
            if (dataCenterComponent == null)
            {
                return false;
            }
            return CommOpenMain(ref comm, ref dataCenterComponent);
        }
        /// <summary>
        /// Clears the static CommObject on TSControl and hands the new port to the data center. It
        /// returns true even when no port opened and false only when the component is null.
        /// </summary>
        private static bool CommOpenMain(ref BaseSerialPort comm, ref DataCenterComponent dataCenterComponent)
        {
            if (dataCenterComponent == null)
            {
                return false;
            }
            comm = BaseCommPrmForm.CommOpen();
            TSControl.CommObject = null;
            dataCenterComponent.DataCenter.CommObject = comm;
            if (comm == null)
            {
                MesBox.Show(App.Properties.Resources.ErrorCommOpen, MessageBoxIcon.Hand);
            }
            return true;
        }
        private static void CommClear(BaseSerialPort comm)
        {
            BaseCommPrmForm.CommClear(comm);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The components container owns the instrument control and the data center component, so
        /// Dispose also disposes both. The instrument control synchronizes with this form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppMainLoadForm));
            this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
            this.dataCenterComponent = new ObveDex.Mobile.App.DataCenterComponent(this.components);
            base.SuspendLayout();
            this.tsControl.SynchronizationObject = this;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            base.Name = "AppMainLoadForm";
            base.Load += new System.EventHandler(this.form_Load);
            base.Closed += new System.EventHandler(this.form_Closed);
            base.ResumeLayout(false);
        }
    }
}
