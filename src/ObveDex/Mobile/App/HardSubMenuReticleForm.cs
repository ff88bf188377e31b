/*
 * Pops up a borderless, topmost trackbar for choosing the reticle light level and writes each move
 * to tsControl. The constructor places and sizes the form and loads the current level. Show runs
 * it modally over the status bar form. Losing focus sets DialogResult, which ends that modal run
 * without disposing the form, so the owner can show the same instance again.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal sealed partial class HardSubMenuReticleForm : Form
   {
      private HardStatusBarForm m_HardStatusBarForm;

      public HardSubMenuReticleForm(int X, int Y, HardStatusBarForm input, bool shift)
      {
         BaseFormPageManage.BlockOnDeactivate = true;
         
         this.InitializeComponent();

         m_HardStatusBarForm = input;

         // With shift set, X is the right edge: X 200 and a width of 120 give a left edge of 80.
         // The width used is the one before the resize below.
         this.Location = shift ? 
            new Point(X - this.Width, Y) : new Point(X, Y);

         // Makes the form 2 pixels wider and 2 pixels taller than the panel.
         this.Width = this.panel.Width + 2;
         this.Height = this.panel.Height + 2;
         SetReticleValue();
      }

      public new void Show()
      {
         BaseFormPageManage.BlockOnDeactivate = true;

         // Modal for Mono, as the guide-light popup (HardSubMenuLumiguideForm.Show).
         base.ShowDialog(m_HardStatusBarForm);
         // Runs only after ShowDialog returns, that is, once the pop-up has been dismissed.
         BaseFormPageManage.BlockOnActivated = false;
      }

      internal void SetReticleValue()
      {
         // Casts the enum straight to a trackbar position, which the designer limits to 0 through
         // 3. The reverse mapping is spelled out in trackBar_Reticle_ValueChanged.
         this.trackBar_Reticle.Value = (int)(tsControl.Reticle);
      }

       #region イベント処理
       //---------------
       //				--
       //	イベント処理--
       //              --
       //---------------
       //--------
       private void form_Activated(object sender, System.EventArgs e)
      {
         try
         {
            SetReticleValue();
         }
         catch (Exception exp)
         {
            ExceptionMessage.Show(exp);
         }
      }
      //------------------
       private void frm_Deactivate(object sender, System.EventArgs e)
      {
         try
         {
            // Losing focus ends the pop-up's dialog without disposing it, so the owner can reuse
            // the same instance.
            BaseFormPageManage.BlockOnActivated = true;               

            this.DialogResult = DialogResult.Cancel;
			m_HardStatusBarForm.SetDeactivateTime();
         }
         catch (Exception exp)
         {
            ExceptionMessage.Show(exp);
         }
      }

      private void form_Closed(object sender, System.EventArgs e)
      {
         try
         {
            this.Font = null;
         }
         catch (Exception exp)
         {
            ExceptionMessage.Show(exp);
         }
      }

      private void trackBar_Reticle_ValueChanged(object sender, System.EventArgs e)
      {
         try
         {
            // Positions 0 to 3 map to OFF, DEEP, WEAK and STRONG. Setting Value in SetReticleValue
            // also raises this handler whenever it moves the position.
            switch (this.trackBar_Reticle.Value)
            {
               case 0:
                  tsControl.Reticle = TSControl.ReticleSwitch.OFF;
                  break;
               case 1:
                  tsControl.Reticle = TSControl.ReticleSwitch.DEEP;
                  break;
               case 2:
                  tsControl.Reticle = TSControl.ReticleSwitch.WEAK;
                  break;
               case 3:
                  tsControl.Reticle = TSControl.ReticleSwitch.STRONG;
                  break;
            }
         }
         catch (Exception exp)
         {
            ExceptionMessage.Show(exp);
         }
      }
       #endregion
   }
}
