/*
 * Asks for a horizontal angle in a combo box that is filled by ReadStack under the "HA" key and
 * written back with WriteStack on OK. Callers read the result through Angle.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
   internal sealed partial class HorizontalAngleInputForm : BaseForm
   {
      public HorizontalAngleInputForm()
      {
         InitializeComponent();

         this.comboBox_HA.ReadStack("HA", (Angle)0.0);
      }

      public Angle Angle
      {
         get { return this.comboBox_HA.Data; }
      }

      #region イベント処理
      public event HAControl.MeasureButtonAngleEventHandler ButtonHAResetClick = null;
      //---------------
      private void Event_ButtonOK_Click(object sender, EventArgs e)
      {
         try
         {
            // A subscriber to ButtonHAResetClick can veto OK by returning false, which leaves the
            // form open and the stack unwritten. With no subscriber, OK always proceeds.
            if (this.ButtonHAResetClick != null && !this.ButtonHAResetClick(sender, e)) return;
            this.comboBox_HA.WriteStack();
            this.CloseOK();
         }
         catch (Exception exp) { ExceptionMessage.Show(exp); }
      }

      //---------------
      private void Event_ButtonCancel_Click(object sender, EventArgs e)
      {
         try
         {
            // Clearing the data on cancel makes Angle return Angle.DataEmpty, so callers can tell
            // a cancel from an entry.
            this.comboBox_HA.Data = Angle.DataEmpty;
            this.Close();
         }
         catch (Exception exp) { ExceptionMessage.Show(exp); }
      }

      private void form_ButtonOK_Click(object sender, EventArgs e)
      {
         Event_ButtonOK_Click(sender, e);
      }

      private void form_ButtonCancel_Click(object sender, EventArgs e)
      {
         Event_ButtonCancel_Click(sender, e);
      }
      #endregion
   }
}
