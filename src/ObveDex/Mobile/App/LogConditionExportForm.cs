/*
 * Exports a log file to an HTML file under the conditions chosen on screen. The constructor takes
 * the source log path, the HTML destination and the prompt for the end menu. OK validates the time
 * range with CompareDateTime and copies the screen values into LogSettings. It then calls
 * LogToHTML.Transform, and on success shows the file-output message and closes with OK. Errors are
 * shown through ExceptionMessage, and the cursor is always restored afterwards.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// エクスポート
	/// </summary>
	public class LogConditionExportForm : BaseLogConditionForm
	{
		private System.ComponentModel.IContainer components = null;

		#region Constructors
		public LogConditionExportForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Keeps the two paths for OK and the end prompt for the end menu; the parameterless
		/// constructor sets none of them.
		/// </summary>
		public LogConditionExportForm(string pathLog, string pathHTML, string endMessage)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			this.PathLog = pathLog;
			this.PathHTML = pathHTML;
			this.EndMessage = endMessage;

			// Unlike LogConditionForm, which passes existing settings to the base constructor,
			// this form starts from a new LogSettings.
			this.LogSettings = new LogSettings();
		}
		#endregion

		#region プロパティ

		private string PathLog
		{
			get;
			set;
		}

		private string PathHTML
		{
			get;
			set;
		}

		private string EndMessage
		{
			get;
			set;
		}

		#endregion

		#region イベント

		/// <summary>
		/// OKボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				//時間チェック
				if (this.CompareDateTime())
				{
					//画面で指定された条件を一時保存
					this.SetupCurrentLogSettings();

					//編集する前にマウスカーソルをWaitCursorに
					Cursor.Current = Cursors.WaitCursor;
					// Transform reads this.LogSettings, so SetupCurrentLogSettings must run first;
					// when Transform returns false the form stays open and no message is shown.
					if (LogToHTML.Transform(this.PathLog, this.PathHTML, this.LogSettings))
					{
						Cursor.Current = Cursors.Default;

						FileTools.ShowFileOutputMessage();

						// CloseOK ends the page with an OK result, while Cancel only calls Close.
						this.CloseOK();
					}
				}
			}
			catch (Exception err)
			{
				Cursor.Current = Cursors.Default;
				ExceptionMessage.Show(err);
			}
			finally
			{
				// Also covers the paths where CompareDateTime fails or Transform returns false,
				// where no other line resets the wait cursor.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// キャンセルボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#region virtual

		/// <summary>
		/// Closes every page only after the user answers Yes to the EndMessage given to the
		/// constructor.
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//終了確認
				if (DialogResult.Yes == MesBox.Show(this.EndMessage, MessageBoxIcon.Question))
				{
					//終了
					this.CloseAll(true);
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion

		#region Event ButtonFormの処理
		/// <summary>
		/// Hooked to the base ButtonOKClick event in InitializeComponent.
		/// </summary>
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}
		#endregion

		#region Windows フォーム デザイナで生成されたコード

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogConditionExportForm));
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// LogConditionExportForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "log_export_condition";
			this.Name = "LogConditionExportForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
