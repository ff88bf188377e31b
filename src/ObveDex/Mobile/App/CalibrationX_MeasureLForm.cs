/*
 * Face2 step of the X calibration, taken once for Point1 and once for Point2 on the shared
 * CalibrationData. After the don't-touch message, OK runs the base CheckDiffHA test. A pass
 * advances the point or moves to the X R page; a failure is passed to CheckReMeasure.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    partial class CalibrationX_MeasureLForm : BaseCalibrationMeasureForm
    {
		#region コンストラクタ
		public CalibrationX_MeasureLForm()
        {
            InitializeComponent();
        }
        public CalibrationX_MeasureLForm(CalibrationData data)
            : base(data)
        {
            InitializeComponent();
        }
        #endregion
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
                if (CheckDiffHA())
                {
                    SetDataAndNextPage();
                }
                else
                {
                    CheckReMeasure();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
        private void SetDataAndNextPage()
        {
            // At Point1 it switches Data to Point2 and returns to the X L page for the second
            // reading. At Point2 it goes on to the X R page.
            if (this.Data.Point == CalibrationData.PointType.Point1)
            {
                this.Data.Point = CalibrationData.PointType.Point2;
                this.Data.MoveToThe_X_LPage(this);
            }
            else
            {
                this.Data.MoveToThe_X_RPage(this);
            }
        }
    }
}
