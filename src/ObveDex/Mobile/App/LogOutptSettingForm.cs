/*
 * Lets the user pick an output folder and file name, then writes the log to that path as HTML.
 * OnPageLoad proposes the log's own folder and a default .html name, and the folder button can
 * replace the folder. OK checks the file name, joins folder and name, and asks before overwriting
 * before running the conversion. The folder and file name are stored only in the label and text
 * box, through the two private properties. The page needs the two-argument constructor, because
 * both OnPageLoad and OK read m_Data.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// ログを出力する場所を指定する画面
	/// </summary>
	/// <remarks>
	///	フォルダを選択した後、ファイル名を指定することもできるようにする。
	/// </remarks>
	internal class LogOutptSettingForm : BaseFormNextPrev
	{
		#region プロパティ

		/// <summary>
		/// 初期ディレクトリ
		/// </summary>
		private string InitialDirectory
		{
			// The folder exists only as the label's text, so the path shown on screen is exactly
			// the one Path.Combine uses.
			get { return label_Path.Text; }
			set { label_Path.Text = value; }
		}

		/// <summary>
		/// 初期ファイル名
		/// </summary>
		private string InitialFileName
		{
			// The name is read from the text box when OK is pressed, so any edit the user makes to
			// the proposed name is used.
			get { return textBox_File.Text; }
			set { textBox_File.Text = value; }
		}

		#endregion プロパティ

		#region フィールド

		/// <summary>
		/// データ 
		/// </summary>
		private LogViewData m_Data = null;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label_File;
		private BaseButton button_Folder;
		private System.Windows.Forms.Label label_Path;
		private BaseTextBox textBox_File;

		#endregion フィールド

		#region 構築
		public LogOutptSettingForm()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// The settings argument is not stored; the export always uses m_Data.LogSetting.
		/// </summary>
		public LogOutptSettingForm(LogViewData data, LogSettings settings)
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

			// Supplies the log path for OnPageLoad and both the log file and its settings for the
			// export.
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
			// If the name check fails or the overwrite prompt is declined, nothing is written and
			// the page stays open.
			try
			{
				//ファイル名のチェック
				if (FileTools.CheckFileName(InitialFileName))
				{
					//出力先のフルパス
					string output = Path.Combine(InitialDirectory, InitialFileName);

					//ファイルが存在していたら上書き確認
					if (FileTools.CheckOverWrite(output))
					{
						//編集する前にマウスカーソルをWaitCursorに
						Cursor.Current = Cursors.WaitCursor;

						//指定されたログを指定された場所に出力
						if (LogToHTML.Transform(m_Data.LogFile, output, m_Data.LogSetting))
						{
							// The cursor is reset before the message is shown, so the message does
							// not appear under a wait cursor.
							Cursor.Current = Cursors.Default;

							FileTools.ShowFileOutputMessage();
							this.Close();
						}
						else
						{
							Cursor.Current = Cursors.Default;

							// On a failed conversion the page stays open, so the user can try
							// another folder or name.
							FileTools.ShowFileOutputFailedMessage();
						}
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
				// Resets the cursor on every path, including the early exits where no conversion
				// ran.
				Cursor.Current = Cursors.Default;
			}
		}


		/// <summary>
		/// Event_ButtonCancel処理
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

		#endregion Event ButtonOK押下処理

		#region Event ButtonFolder押下処理

		/// <summary>
		/// Event_ButtonFolder処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_ButtonFolder_Click(object sender, System.EventArgs e)
		{
			try
			{
				FilerForm form = new FilerForm();

				//フォルダ指定
				form.FileChoice = FilerForm.ChoceType.Folder;

				//ファイル指定
				form.FileName = string.Empty;

				//フォルダ
				form.InitialDirectory = InitialDirectory;

				// The folder changes only on OK; cancelling the dialog keeps the previous folder.
				if (DialogResult.OK == form.ShowDialog())
				{
					InitialDirectory = form.InitialDirectory;
				}
			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}
		#endregion Event ButtonFolder押下処理

		#region Event Form(Base)の処理

		/// <summary>
		/// 画面出力直後を捕らえるイベント
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				//Form
				base.OnPageLoad();


				//フォルダアイコンの読み込み
				this.button_Folder.Icon = AppResources.LoadIcon(IconType.Folder);

				//既定のログの場所
				InitialDirectory = Path.GetDirectoryName(m_Data.LogFile);
				// The log's own name without extension is the base for the proposed output name.
				string name = Path.GetFileNameWithoutExtension(m_Data.LogFile);

				//デフォルトのファイル名
				string output = string.Empty;
				// Proposes a file name in the log's folder with the .html extension, written to
				// the file name box.
				FileTools.GetDefaultFileName(InitialDirectory, name, ".html", ref output);
				InitialFileName = output;

			}
			catch (Exception err)
			{
				ExceptionMessage.Show(err);
			}
		}

		/// <summary>
		/// The End menu item closes every page through CloseAll(true), but only after the user
		/// answers Yes.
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
		/// InitializeComponent attaches this handler to the folder button's Click; it only forwards
		/// to Event_ButtonFolder_Click.
		/// </summary>
		private void button_Folder_Click(object sender, EventArgs e)
		{
			Event_ButtonFolder_Click(sender, e);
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogOutptSettingForm));
			this.label_File = new System.Windows.Forms.Label();
			this.textBox_File = new ObveDex.Mobile.UIParts.BaseTextBox(this.components);
			this.label_Path = new System.Windows.Forms.Label();
			this.button_Folder = new ObveDex.Mobile.UIParts.BaseButton();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_First
			// 
			resources.ApplyResources(this.button_First, "button_First");
			// 
			// button_Second
			// 
			resources.ApplyResources(this.button_Second, "button_Second");
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.button_Folder);
			this.panel_Top.Controls.Add(this.label_Path);
			this.panel_Top.Controls.Add(this.textBox_File);
			this.panel_Top.Controls.Add(this.label_File);
			resources.ApplyResources(this.panel_Top, "panel_Top");
			// 
			// panel_Button
			// 
			resources.ApplyResources(this.panel_Button, "panel_Button");
			// 
			// panel_ButtonOK
			// 
			resources.ApplyResources(this.panel_ButtonOK, "panel_ButtonOK");
			// 
			// label_File
			// 
			resources.ApplyResources(this.label_File, "label_File");
			this.label_File.Name = "label_File";
			// 
			// textBox_File
			// 
			resources.ApplyResources(this.textBox_File, "textBox_File");
			this.textBox_File.Name = "textBox_File";
			// 
			// label_Path
			// 
			resources.ApplyResources(this.label_Path, "label_Path");
			this.label_Path.Name = "label_Path";
			// 
			// button_Folder
			// 
			resources.ApplyResources(this.button_Folder, "button_Folder");
			this.button_Folder.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			this.button_Folder.Name = "button_Folder";
			this.button_Folder.Click += new System.EventHandler(this.button_Folder_Click);
			// 
			// LogOutptSettingForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.HelpContents = "log_output";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "LogOutptSettingForm";
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Top.PerformLayout();
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
