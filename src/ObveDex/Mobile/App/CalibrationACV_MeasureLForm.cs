/*
 * Second-face (Face2) step of the ACV calibration. When OK is confirmed, it averages the right and
 * left readings held in the shared CalibrationData into ResultData_ACV, then hands control to the
 * ACV result page. The Face2 OK event reaches the same handler only while ButtonOK is enabled. An
 * exception on either path is shown through ExceptionMessage and not rethrown.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    partial class CalibrationACV_MeasureLForm : BaseCalibrationMeasureForm
    {
		#region コンストラクタ
		public CalibrationACV_MeasureLForm()
        {
            InitializeComponent();
        }
        public CalibrationACV_MeasureLForm(CalibrationData data)
            : base(data)
        {
            InitializeComponent();
        }
        #endregion
		/// <summary>
		/// A Face2 OK press is ignored while ButtonOK is disabled, so it cannot skip past what
		/// keeps the normal OK disabled.
		/// </summary>
		private void face2_ButtonOK_Click(object sender, EventArgs e)
		{
            try
            {
                if (this.ButtonOK.Enabled)
                {
                    form_ButtonOK_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                ShowDontTuchMessage();
                // データの計算
                CalcError();
                // 次の測定ページに行く
                this.Data.MoveToThe_ACV_ResultPage(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        /// <summary>
        /// データの計算
        /// </summary>
        private void CalcError()
        {
            this.Data.ResultData_ACV.TiltX = (this.Data.Txr + this.Data.Txl) / 2;
            this.Data.ResultData_ACV.TiltY = (this.Data.Tyr + this.Data.Tyl) / 2;
            // Radian sum minus π, halved; a sum above 2π takes off a further π, e.g. VAr=3.2,
            // VAl=3.2: sum 6.4 > 6.2832, (6.4−π)/2 = 1.6292, minus π = −1.5124.
            this.Data.ResultData_ACV.ACV = (this.Data.VAr[0, 0] + this.Data.VAl[0, 0] - 
                                            Math.PI) / 2;
            if ((this.Data.VAr[0, 0] + this.Data.VAl[0, 0]) > (2 * Math.PI))
            {
                this.Data.ResultData_ACV.ACV -= Math.PI;
            }
            // A negative difference is lifted by π, e.g. HAr=3.0, HAl=0.2: (−2.8−π)/2 = −2.9708,
            // plus π = 0.1708.
            this.Data.ResultData_ACV.ACH = (this.Data.HAl[0, 0] - this.Data.HAr[0, 0] - 
                                            Math.PI) / 2;
            if ((this.Data.HAl[0, 0] - this.Data.HAr[0, 0]) < 0)
            {
                this.Data.ResultData_ACV.ACH += Math.PI;
            }
        }
    }
}
