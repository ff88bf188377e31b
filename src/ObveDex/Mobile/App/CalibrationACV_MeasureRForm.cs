/*
 * First-face (Face1) step of the ACV calibration. Each activation resets the shared
 * CalibrationData to Point1 with a set count of 1. OK goes straight on to the ACV L page and
 * computes nothing here; the Face2 OK event is accepted only while ButtonOK is enabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ObveDex.Mobile;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    partial class CalibrationACV_MeasureRForm : BaseCalibrationMeasureForm
    {
		#region コンストラクタ
		public CalibrationACV_MeasureRForm()
        {
            InitializeComponent();
        }
        public CalibrationACV_MeasureRForm(CalibrationData data) : base(data)
        {
            InitializeComponent();
        }
        #endregion
		#region メッセージハンドラ
		/// <summary>
		/// フォームの表示をアクティブにする。
		/// </summary>
		protected override void OnActivated()
		{
            try
            {
                // The reset is skipped when no CalibrationData is attached. It runs before
                // base.OnActivated, so the base activation already sees Point1 and a set count of
                // 1.
                if (Data != null)
                {
                    Data.Point = CalibrationData.PointType.Point1;
                    Data.SetCount = 1;
                }
                base.OnActivated();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
		}
		#endregion
		private void face2_ButtonOK_Click(object sender, EventArgs e)
		{
            try
            {
                // Same gate as the normal OK path: a disabled OK button blocks the Face2 shortcut.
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
                // 次の測定ページに行く
                this.Data.MoveToThe_ACV_LPage(this);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
		}
        private void form_Button_DebugClick(object sender, EventArgs e)
        {
        }
    }
}
