/*
 * Shows a log file as a browser page. On page load the log in the form's data is converted to an
 * HTML file under the app temp Help folder, and that file becomes the page to display before the
 * base page load runs. The cancel button closes this form. The end menu asks for confirmation and
 * then calls CloseAll. The file output menu moves to a log output settings page, which is created
 * on first use and reused afterwards. Each handler catches exceptions and shows them in a message.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using System.IO;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// LogViewerフォームクラス
	/// </summary>
	internal sealed partial class LogViewerForm : BaseBrowserForm
	{
		#region 静的 / ロールバック用

		#endregion

		#region 定数/列挙型

		#region エラーメッセージ.

		#endregion
		#region 警告メッセージ.

		#endregion

		#endregion

		#region DB関連

		#endregion


		// *****************************<概要>*********************************

		#region クラス変数

		// *************************メンバー変数***********************

		/// <summary>フォームのデータ </summary>
		private LogViewData m_Data;

		/// <summary>ログフォルダフォーム</summary>
		private LogOutptSettingForm m_LogFolder;

		#endregion

		#region コンストラクタ/デストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private LogViewerForm()
		{
			// The data constructor chains here so the controls exist before m_Data is stored.
			InitializeComponent();
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="data"></param>
		internal LogViewerForm(LogViewData data) : this()
		{
			m_Data = data;
		}

		#endregion

		#region デリゲート

		#endregion

		#region イベント



		#region BaseFormMenuのイベント処理

		/// <summary>MenuItemEnd押下処理メソッド</summary>
		/// <param name="e">
		/// 1.終了 :確認後、すべてのフォームを閉じる</param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//メッセージを表示し、[はい]ボタンが押下されれば、
				if (MesBox.Show(Properties.Resources.QueMes_EndModule,
								MessageBoxIcon.Question)
				   == DialogResult.Yes)
				{
					//すべてのフォームを閉じます.
					this.CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		#endregion
		#region BaseBrowserFormのイベント処理


		protected override void OnPageLoad()
		{
			try
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

				string path = System.IO.Path.Combine(FileTools.Path_AppTemp, "Help");
				// The same fixed file name is overwritten on each load.
				path = System.IO.Path.Combine(path, "$LogWork.htm");
				// The page path is set only when the transform returns true; otherwise it is left
				// unchanged and the base load still runs.
				if (LogToHTML.Transform(m_Data.LogFile, path, m_Data.LogSetting))
				{
					this.SetHTMLFullPath(path);
				}
				base.OnPageLoad();
			}
			catch (Exception ex)
			{
				// The cursor is reset before the exception message so the message is not shown
				// under a wait cursor; the finally block resets it again.
				System.Windows.Forms.Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(ex);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = Cursors.Default;
			}
		}

		#endregion

		#region イベント処理

		/// <summary>キャンセル押下イベント処理メソッド</summary>
		/// <param name="e">
		/// 1.キャンセル処理:自フォームを閉じる</param>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				//自フォームを閉じます.
				this.Close();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		/// <summary>MenuItemFileOutput押下イベント処理メソッド</summary>
		private void Event_MenuItemFileOutput_Click(object sender, EventArgs e)
		{
			try
			{
				//ログフォルダ変更画面に移動.
				MoveToTheLogFoler();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>キャンセルボタン押下イベント</summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			// Wired by the designer; forwards to the handler that holds the try/catch.
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>ファイル出力メニュー押下イベント</summary>
		private void menuItem_FileOutput_Click(object sender, EventArgs e)
		{
			Event_MenuItemFileOutput_Click(sender, e);
		}

		#endregion

		#endregion

		#region パブリックメソッド

		#endregion

		#region プライベートメソッド

		/// <summary>ログフォルダ変更画面に移動する</summary>
		private void MoveToTheLogFoler()
		{
			// The settings page is built and added once, so later menu selections move to the same
			// instance.
			if (m_LogFolder == null)
			{
				m_LogFolder = new LogOutptSettingForm(this.m_Data, m_Data.LogSetting);
				this.Add(m_LogFolder);
			}
			//登録フォームを表示し、ネクストページを更新する.
			this.MoveToThePage(m_LogFolder);
		}

		#endregion

		#region リソースマネージャ

		#endregion
	}
}
