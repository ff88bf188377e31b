/*
 * Wires the bubble-level form to two events. On activation it sets HardBubbleLevelVisible and
 * calls ChangeLCDPowerSaveMode. On the OK button it closes only when CheckTilt passes; otherwise
 * it shows a warning and stays open. Exceptions from either handler are shown through
 * ExceptionMessage instead of escaping the event.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// HW水準器クラス(TSデザイン世代)
    /// </summary>
    public sealed partial class HardBubbleLevelForm : BaseHardBubbleLevelForm
    {
        public HardBubbleLevelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 確定ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // A false result keeps the form open so the user can level the instrument and
                // press OK again; the warning text comes from the WarMes_TiltOver resource.
                if (!CheckTilt())
                {
                    MesBox.Show(Resources.WarMes_TiltOver, MessageBoxIcon.Warning);
                }
                else
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        /// <summary>
        /// Activatedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void form_Activated(object sender, EventArgs e)
        {
            try
            {
                HardBubbleLevelVisible = true;

                ChangeLCDPowerSaveMode();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
