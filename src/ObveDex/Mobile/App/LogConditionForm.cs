/*
 * Lets the user set the conditions for viewing a log held in LogViewData, whose LogSetting is
 * handed to the base form. OK validates the time range and saves the screen values. It then
 * renders the log into a temporary HTML file in the app temp folder and opens that file as a new
 * process. The fourth button runs the same checks, then moves to a LogOutptSettingForm page that
 * is created once and reused. Cancel closes all pages at once, and so does the end menu after a
 * Yes to its prompt.
 */
using System;
using System.Windows.Forms;
using System.IO;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ログの表示条件を指定する画面
	/// </summary>
	internal class LogConditionForm : BaseLogConditionForm
	{
		#region フィールド

		/// <summary>
		/// データ
		/// </summary>
		private LogViewData m_Data = null;

		/// <summary>
		/// 出力目的語の場所画面
		/// </summary>
		private LogOutptSettingForm m_LogFolder = null;

		private System.ComponentModel.IContainer components = null;

		#endregion フィールド

		#region 構築
		public LogConditionForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// data must not be null, because data.LogSetting is read in the base call before the body
		/// runs.
		/// </summary>
		public LogConditionForm(LogViewData data)
			: base(data.LogSetting)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Kept for its LogFile, which OK renders, and for building the output page.
			m_Data = data;
		}
		#endregion 構築

		#region Event ButtonOK押下処理
		/// <summary>
		/// Event_ButtonOK処理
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

					//表示指定通りのログを表示する画面へ遷移
					this.MovoToTheFormLogVewr();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 表示指定通りのログを表示する画面へ遷移する
		/// </summary>
		private void MovoToTheFormLogVewr()
		{
			//作業用一時HTMLファイルへ出力
			string tempLog = Path.Combine(FileTools.Path_AppTemp, "$LogWork.htm");
			// The same file name is used on every OK, so each run overwrites the last; on a false
			// result nothing is opened and no message is shown here.
			if (LogToHTML.Transform(m_Data.LogFile, tempLog, this.LogSettings))
			{
				//一時HTMLファイルをブラウザ表示(新規ブラウザウィンドウより起動)
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo { FileName = tempLog });
			}
		}
		#endregion Event ButtonOK押下処理

		#region Event ButtonCancel押下時の処理
		private void Event_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Closes every page, not only this one, unlike the export form's Cancel.
				this.CloseAll(true);
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion Event ButtonCancel押下時の処理

		#region Event メニュー「出力」処理
		/// <summary>
		/// メニュー「出力」
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_MenuItemOutput_Click(object sender, System.EventArgs e)
		{
			try
			{
				//時間チェック
				if (this.CompareDateTime())
				{
					//画面で指定された条件を一時保存
					this.SetupCurrentLogSettings();

					//指定されたログを指定された場所に出力する画面
					this.MoveToTheLogFoler();
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// 指定されたログを指定された場所に出力する画面へ遷移
		/// </summary>
		private void MoveToTheLogFoler()
		{
			// Created on first use and registered with Add, so later visits reuse the same page
			// and keep its inputs.
			if (null == m_LogFolder)
			{
				m_LogFolder = new LogOutptSettingForm(m_Data, m_Data.LogSetting);
				this.Add(m_LogFolder);
			}
			this.MoveToThePage(m_LogFolder);
		}
		#endregion Event メニュー「出力」処理

		#region virtual

		/// <summary>
		/// Uses the QueMes_EndModule resource text as the prompt; only Yes closes all pages.
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//終了確認
				if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndModule, MessageBoxIcon.Question))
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
		private void form_ButtonOK_Click(object sender, System.EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		/// <summary>
		/// Wired to button_Fourth's Click in InitializeComponent; it is the entry to the output
		/// page.
		/// </summary>
		private void menuItem_Output_Click(object sender, EventArgs e)
		{
			Event_MenuItemOutput_Click(sender, e);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogConditionForm));
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.menuItem_Output_Click);
			// 
			// LogConditionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "LogConditionForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
