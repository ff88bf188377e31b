/*
 * Opens the data export, data import and background-image registration dialogs as modal forms for
 * a given DataCenter, disposes each form when it closes, and returns its DialogResult. It also
 * asks the user to confirm ending the survey. Export and import first switch off remote command
 * reception through TSControl, but the background-image dialog leaves it as it is.
 */
using System.Windows.Forms;
using ObveDex.Mobile.DataExchange;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// DataExchangeモジュールクラス
	/// </summary>
	public class DataExchangeClass
	{
		/// <summary>
		/// データ出力ダイアログを表示する
		/// </summary>
		/// <returns></returns>
		public DialogResult DataOut(DataCenter dc)
		{
			RemoveRemortComandDataReceived();
			// Besides the DataCenter, the export form gets its database connection, the current
			// horizontal ID, the job name and the app package.
			using (ExportForm form = new ExportForm(dc, dc.DBConnection, dc.Horizontal.HorizontalID, JobInfoPrmIO.JobName, AppPackageTool.Package))
			{
				return form.ShowDialog();
			}
		}
		/// <summary>
		/// クライアントからの指示を無効にする
		/// </summary>
		private static void RemoveRemortComandDataReceived()
		{
			TSControl.SetRemortComandDataReceived(false);
		}

		/// <summary>
		/// データ読込ダイアログを表示する
		/// </summary>
		/// <returns></returns>
		public DialogResult DataIn(DataCenter dc)
		{
			RemoveRemortComandDataReceived();
			using (ImportForm form = new ImportForm(dc))
			{
				return form.ShowDialog();
			}
		}

		/// <summary>
		/// 背景画像登録を表示する
		/// </summary>
		/// <returns></returns>
		public DialogResult DataInBackGroundImage(DataCenter dc)
		{
			using (BackGroundImagePageManage form = new BackGroundImagePageManage(dc))
			{
				return form.ShowDialog();
			}
		}
		/// <summary>
		/// 測量終了確認ダイアログ
		/// </summary>
		/// <returns></returns>
		internal static bool AskEndModule()
		{
			// Only an explicit Yes returns true. Any other result, such as No or closing the box,
			// returns false.
			if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey, MessageBoxIcon.Question))
			{
				return true;
			}
			return false;
		}
	}
}
