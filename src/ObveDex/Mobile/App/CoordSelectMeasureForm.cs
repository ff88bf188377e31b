/*
 * Provides a measurement form that receives a Station and TSRawData from its caller and hides the
 * view control's point-name field and label. The form closes with an OK result on OK and closes
 * plainly on Cancel.
 */
namespace ObveDex.Mobile.App
{
	using System;
	using System.Windows.Forms;
	using ObveDex.Mobile.App.Properties;
	using ObveDex.Mobile.Common;
	using ObveDex.Mobile.DBManager;
	using UI = ObveDex.Mobile.UIParts;

	/// <summary>
	/// 
	/// CoordSelectMeasureForm クラス
	/// 
	/// ※ クラス概要 ※
	/// 
	/// </summary>
	sealed partial class CoordSelectMeasureForm : BaseSurveyMeasureForm
	{
		#region プロパティ
		#endregion

		#region 外部へ公開するメンバ (コンストラクタ)

		/// <summary>
		/// 
		/// デフォルトコンストラクタ。
		/// 
		/// </summary>
		private CoordSelectMeasureForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 
		/// デフォルトコンストラクタ。
		/// 
		/// </summary>
		public CoordSelectMeasureForm(Station station, TSRawData tsRawData)
		{
			InitializeComponent();

			TSRawData = tsRawData;
			Station = station;

			// ビューコントロールの設置点名を非表示にする。
			ViewControl.ControlPointName.Visible = false;
			ViewControl.ControlPointNameLabel.Visible = false;

		}
		#endregion

		#region 外部へ公開するメンバ (メソッド)
		#endregion

		#region フォームのイベントハンドラ

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}
		#endregion

		#region 自クラスのイベント処理メソッド

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Cancel does nothing while the base form reports a measurement in progress, so
				// the form cannot be closed mid-measurement this way. OK has no such check.
				if (base.IsMeasuring() == false)
				{
					this.Close();
				}
			}
			catch (Exception ex)
			{
				UI.ExceptionMessage.Show(ex);
			}
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.CloseOK();
			}
			catch (Exception ex)
			{
				UI.ExceptionMessage.Show(ex);
			}
		}
		#endregion

	}
}
