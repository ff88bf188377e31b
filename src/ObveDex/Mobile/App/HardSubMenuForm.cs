/*
 * Shows a sub-menu of instrument hardware switches (laser, guide light, reticle light) plus a
 * level dialog, and keeps each button's ON/OFF text in step with the tsControl device state. On
 * page load, and again whenever tsControl raises a change event, the SetButton_* methods read the
 * instrument's feature flags and current switch states into the buttons. The click handlers only
 * write new states back to tsControl. The reticle button opens a single reused
 * HardSubMenuReticleForm below itself, and the guide-light toggle also starts or stops the status
 * bar form's timer.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
  // 用途:「ハードＳＯＦＴＫＥＹ」メニュー
  public sealed partial class HardSubMenuForm : BaseFormNextPrev
  {
     /// <summary>
     /// Status bar form passed in by the creator; its Timer follows the guide-light state, and it
     /// is handed on to the reticle pop-up.
     /// </summary>
     HardStatusBarForm m_HardStatusBarForm;
     /// <summary>
     /// Created on the first reticle click and reused afterwards, so that first click fixes the
     /// pop-up's position.
     /// </summary>
     private HardSubMenuReticleForm m_HardSubMenuReticleForm = null;


        public HardSubMenuForm(HardStatusBarForm input)
        {
           BaseFormPageManage.BlockOnDeactivate = true;
            
           InitializeComponent();
           m_HardStatusBarForm = input;
            // 文言設定
           this.button_Bubble.Icon = Properties.Resources.Menu_Bubble;
                // These resource strings replace the TextUp captions set in the designer, so the
                // resources decide what is displayed.
                this.button_Bubble.TextUp = Properties.Resources.Level;//整準;
           this.button_Laser.Icon  = Properties.Resources.Menu_LaserPointer;
                this.button_Laser.TextUp = Properties.Resources.Laser;//レーザー;
           this.button_ReticleLight.Icon = Properties.Resources.Menu_ReticleLight;
                this.button_ReticleLight.TextUp = Properties.Resources.Reticle;//レチクル;
           this.button_LumiGuide.Icon = Properties.Resources.Menu_TrackLight_Nivo;
                this.button_LumiGuide.TextUp = Properties.Resources.Lumiguide;//ルミガイド;
           this.button_TSMode.Icon = AppResources.LoadIcon(IconType.TS_Mode);
           // Hidden here although the designer adds it to panel_Top with a click handler, so this
           // menu does not offer the TS-mode switch.
           this.button_TSMode.Visible = false;
        }
 

        public void CloseSubMenu()
        {
            this.Close();
        }

        /// <summary>
        /// Close and CloseOK are declared with new, not override. The flag is set only when they
        /// are called through a HardSubMenuForm reference; a call through a BaseFormNextPrev
        /// reference skips it.
        /// </summary>
        public new void Close()
        {
            BaseFormPageManage.BlockOnActivated = true;
            base.Close();
        }

        public new void CloseOK()
        {
            BaseFormPageManage.BlockOnActivated = true;
            base.CloseOK();
        }

        protected override void OnPageLoad()
        {
            // The base load runs first, then the three buttons are refreshed. An exception in one
            // SetButton call skips the calls after it and is shown as a message.
            try 
                {
                    base.OnPageLoad();
                    this.SetButton_Laser();
                    this.SetButton_Lumiguide();
                    this.SetButton_Reticle();
                }
            catch (Exception exp) 
                { 
                    ExceptionMessage.Show( exp ); 
                }
        }

        #region メソッド
        private void SetButton_Laser()
        {
            // When the instrument reports no laser, the button is disabled and shows OFF.
            // Otherwise only OFF and ON change the text, and any other switch value leaves it as
            // it was.
            if (this.tsControl.InstInformation.LaserPointer)
            {
                switch (this.tsControl.LaserPointer)
                {
                    case Communications.TSControl.HardwareSwitch.OFF:
                        this.button_Laser.Text = Properties.Resources.HardSubMenu_OFF;
                        break;
                    case Communications.TSControl.HardwareSwitch.ON:
                        this.button_Laser.Text = Properties.Resources.HardSubMenu_ON;
                        break;
                }
            }
            else
            {
                this.button_Laser.Enabled = false;
                this.button_Laser.Text = Properties.Resources.HardSubMenu_OFF;
            }
        }

        private void SetButton_Lumiguide()
        {
            // Unlike the laser, every value other than OFF, such as ON_NORMAL, shows the ON text.
            if (this.tsControl.InstInformation.LumiGuide)
            {
                switch (this.tsControl.Lumiguide)
                {
                    case Communications.TSControl.LumiguideSwitch.OFF:
                        this.button_LumiGuide.Text = Properties.Resources.HardSubMenu_OFF;
                        break;
                    default:
                        this.button_LumiGuide.Text = Properties.Resources.HardSubMenu_ON;
                        break;
                }
            }
            else
            {
                this.button_LumiGuide.Enabled = false;
                this.button_LumiGuide.Text = Properties.Resources.HardSubMenu_OFF;
            }
        }

        /// <summary>
        /// Follows the same pattern as the guide light: OFF shows OFF and any reticle level shows
        /// ON. The level itself is chosen in HardSubMenuReticleForm.
        /// </summary>
        private void SetButton_Reticle()
        {
            if (this.tsControl.InstInformation.ReticleLight)
            {
                switch (this.tsControl.Reticle)
                {
                    case Communications.TSControl.ReticleSwitch.OFF:
                        this.button_ReticleLight.Text = Properties.Resources.HardSubMenu_OFF;
                        break;
                    default:
                        this.button_ReticleLight.Text = Properties.Resources.HardSubMenu_ON;
                        break;
                }
            }
            else
            {
                this.button_ReticleLight.Enabled = false;
                this.button_ReticleLight.Text = Properties.Resources.HardSubMenu_OFF;
            }
        }
        #endregion

        #region イベント処理
        //---------------
        //				--
        //	イベント処理--
        //              --
        //---------------

        // レーザー
        private void button_LaserPointer_Click(object sender, EventArgs e)
        {
            try
            {
                // Toggles between OFF and ON only. The button text is not touched here;
                // tsControl_LaserPointerChanged refreshes it.
                switch (this.tsControl.LaserPointer)
                {
                    case Communications.TSControl.HardwareSwitch.OFF:
                        this.tsControl.LaserPointer = Communications.TSControl.HardwareSwitch.ON;
                        break;
                    case Communications.TSControl.HardwareSwitch.ON:
                        this.tsControl.LaserPointer = Communications.TSControl.HardwareSwitch.OFF;
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void button_Lumiguide_Click(object sender, EventArgs e)
        {
            try
            {
                // OFF always switches to ON_NORMAL, and any other state switches to OFF. The
                // status bar timer is enabled or disabled to match.
                switch (this.tsControl.Lumiguide)
                {
                    case Communications.TSControl.LumiguideSwitch.OFF:
                        this.tsControl.Lumiguide = Communications.TSControl.LumiguideSwitch.ON_NORMAL;
                        this.m_HardStatusBarForm.Timer.Enabled = true;
                        break;
                    default:
                        this.tsControl.Lumiguide = Communications.TSControl.LumiguideSwitch.OFF;
                        this.m_HardStatusBarForm.Timer.Enabled = false;
                        break;
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void button_ReticleLight_Click(object sender, EventArgs e)
        {
           int x;
           int y;

           x = this.button_ReticleLight.Location.X;
           // Places the pop-up just under the button. For example, a button at Y 40 with height 50
           // gives 90, plus the title bar height as converted by ChangeLocationX. X is the
           // button's left edge.
           y = this.button_ReticleLight.Location.Y + this.button_ReticleLight.Size.Height + this.FormLocation.ChangeLocationX(this.TitleBarHeight);

           ShowReticleLightForm(x,y);

        }

        private void ShowReticleLightForm(int x, int y)
        {
           // Does nothing when the instrument has no reticle light. The pop-up is built with shift
           // false, so its left edge sits at x, and it is shown only when it is not already
           // visible.
           if (tsControl.InstInformation.ReticleLight)
           {
              if (m_HardSubMenuReticleForm == null)
              { m_HardSubMenuReticleForm = new HardSubMenuReticleForm(x,y, this.m_HardStatusBarForm, false); }

              if (!m_HardSubMenuReticleForm.Visible)
              { m_HardSubMenuReticleForm.Show(); }
           }
        }

        private void button_Bubble_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the level dialog only if none is already showing. The using block disposes
                // the dialog after ShowDialog returns. The designer also wires button_First to
                // this handler.
                if (!BaseHardBubbleLevelForm.HardBubbleLevelVisible)
                {
                    using (HardBubbleLevelForm form_Bubble = new HardBubbleLevelForm())
                    {
                        form_Bubble.ShowDialog();
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void button_TSMode_Click(object sender, EventArgs e)
        {
            try
            {
                // HardSubMenuBlock is lowered only for the SendMessage call, which waits until the
                // receiving window has handled the notification, and is raised again afterwards.
                m_HardStatusBarForm.HardSubMenuBlock = false;
                                  
                // ＴＳモードへ
                Common.Win32API.SendMessage(UIParts.BaseForm.HandleTSMode, (uint)UIParts.BaseForm.NTMessage.NWM_APPEVENT_NOTIFY, (uint)UIParts.BaseForm.NTStatusType.TSMode, 0);
                m_HardStatusBarForm.HardSubMenuBlock = true;
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show( exp );
            }
        }

        /// <summary>
        /// Wired to ButtonCancelClick; it goes through the new Close, so BlockOnActivated is set.
        /// </summary>
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        { 
            try
            { 
                this.Close();
            }
            catch (Exception exp) 
            { 
                ExceptionMessage.Show(exp); 
            }
        }

        /// <summary>
        /// The three change handlers are wired to tsControl events in the designer. They bring the
        /// button text back in line with the device, whatever changed it.
        /// </summary>
        private void tsControl_LaserPointerChanged(object sender, EventArgs e)
        { 
            try
            { 
                this.SetButton_Laser();
            }
            catch (Exception exp) 
            { 
                ExceptionMessage.Show(exp); 
            }
        }

        private void tsControl_LumiguideChanged(object sender, EventArgs e)
        { 
            try
            { 
                this.SetButton_Lumiguide();
            }
            catch (Exception exp) 
            { 
                ExceptionMessage.Show(exp); 
            }
        }

        private void tsControl_ReticleChanged(object sender, EventArgs e)
        { 
            try
            { 
                this.SetButton_Reticle();
            }
            catch (Exception exp) 
            { 
                ExceptionMessage.Show(exp); 
            }
        }
        #endregion
    }
}
