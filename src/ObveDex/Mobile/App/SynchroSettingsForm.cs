using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile;

using static GARTEBEX.DataExchange.FileManager;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.App.Properties;
#if !__USW_COMMUNICATION__
#endif
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 同期接続情報入力フォームクラス
	/// </summary>
	public partial class SynchroSettingsForm : BaseFormNextPrev
	{
		/// <summary>セントラル名</summary>
		private static readonly string _ComName = "COM5";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SynchroSettingsForm()
		{
			InitializeComponent();

			// 背景色
			groupBox_PathRootLocal.BackColor = this.BackColor;
			groupBox_Extension.BackColor = this.BackColor;
			groupBox_PathRootConnect.BackColor = this.BackColor;
			groupBox_PathRootTCC.BackColor = this.BackColor;

			// テキストボックス読込専用
			textBox_ExtensionAdopt.Enabled = false;
			textBox_ExtensionExclusion.Enabled = false;
			textBox_PathRootDevice.ReadOnly = true;
            textBox_TCCDeviceName.ReadOnly = true;

			// 設定画面
			this.tabControl.TabPages.RemoveAt(this.tabControl.TabPages.Count - 1);
			// 拡張子
			this.panel_Extention.Visible = false;
			// サービスの種類
			this.comboBox_Service.Items.RemoveAt(2);

			// 最後のタブページ削除
			this.tabControl.TabPages.RemoveAt(this.tabControl.TabPages.Count - 1);
			// タブの配置
			SetTabAlignment(tabControl);
			// 先頭のページ
			this.tabControl.SelectedIndex = 0;

			// パターン設定
			string strPattern = @"^[^\\\\/:\*\?<>\|.""]*$";
			comboBox_TCCOrganization.StrPattern = strPattern;
			comboBox_TCCWorkGroup.StrPattern = strPattern;
		}

		/// <summary>
		/// ページロード
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// アイコン
				button_PathRootLocal.Icon = AppResources.LoadIcon(IconType.FileOpen);

				// 設定
				SynchroPrmIO synchroPrm = new SynchroPrmIO();
				synchroPrm.Read();

				// サービス種別
				ReadService(synchroPrm, ref this.comboBox_Service);
				// TCCサービス
				ReadServiceTCC(synchroPrm, this.tsControl,
							   ref this.comboBox_TCCWorkGroup, ref this.comboBox_TCCOrganization, ref this.textBox_TCCDeviceName, ref this.textBox_TCCPassword);
				// 接続サービス
				ReadServiceConnect(synchroPrm,
								   ref this.comboBox_ConnectUserName, ref this.textBox_ConnectPassword);
				// 拡張子
				ReadExtension(synchroPrm,
							  ref this.comboBox_Confrilct, ref this.checkBox_ExtensionAdopt, ref this.checkBox_ExtensionExclusion, ref this.textBox_ExtensionAdopt, ref this.textBox_ExtensionExclusion);
				// ルートパス
				ReadPathRoot(synchroPrm,
							 ref this.textBox_PathRootDevice, ref this.textBox_PathRootTCC, ref this.textBox_PathRootConnect);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// サービス設定
		/// </summary>
		/// <param name="prm"></param>
		/// <param name="comboBox_Service"></param>
		private static void ReadService(SynchroPrmIO prm, ref ComboBoxString comboBox_Service)
		{
			// パネルの切替
			switch (prm.Service)
			{
				case SynchroPrmIO.ServiceType.TCC:
					comboBox_Service.SelectedIndex = 0;
					break;

				case SynchroPrmIO.ServiceType.Device:
					comboBox_Service.SelectedIndex = 1;
					break;

				case SynchroPrmIO.ServiceType.Connect:
				default:
					comboBox_Service.SelectedIndex = 0;
					break;
			}
		}

		/// <summary>
		/// TCCサービス設定
		/// </summary>
		private static void ReadServiceTCC(SynchroPrmIO prm, TSControl tsControl,
									 ref ComboBoxString comboBox_TCCWorkGroup, ref ComboBoxString comboBox_TCCOrganization, ref TextBoxString textBox_TCCDeviceName, ref TextBoxString textBox_TCCPassword)
		{
			// コンボボックス
			comboBox_TCCWorkGroup.ReadStack("Synchronizer\\TCCWordGroup", string.Empty);
			comboBox_TCCOrganization.ReadStack("Synchronizer\\TCCOrganization", string.Empty);

			// 設定
			comboBox_TCCWorkGroup.Text = prm.TCCWorkGroup;
			comboBox_TCCOrganization.Text = prm.TCCOrganization;
			textBox_TCCDeviceName.Text = prm.TCCDeviceID;
			textBox_TCCPassword.Text = prm.TCCPassword;

			// デバイス名
			if (string.IsNullOrEmpty(textBox_TCCDeviceName.Text))
			{
				// デバイス名（付記なし）
				string deviceNameNotAddSerial = CleanInput(tsControl.InstInformation.Name);
				textBox_TCCDeviceName.Text = string.Format("{0}-{1}", deviceNameNotAddSerial, tsControl.InstInformation.Serial);
			}
		}

		/// <summary>
		/// 入力文字クリーン処理
		/// </summary>
		/// <returns></returns>
		private static string CleanInput(string strInput)
		{
			try
			{
				return System.Text.RegularExpressions.Regex.Replace(strInput, @"["" ]", "");
			}
			catch
			{
				return strInput;
			}
		}

		/// <summary>
		/// 接続サービス設定
		/// </summary>
		private static void ReadServiceConnect(SynchroPrmIO prm,
											   ref ComboBoxString comboBox_ConnectUserName, ref TextBoxString textBox_ConnectPassword)
		{

			// コンボボックス
			comboBox_ConnectUserName.ReadStack("Synchronizer\\ConnectUserName", string.Empty);
			comboBox_ConnectUserName.Text = prm.ConnectUserName;
			textBox_ConnectPassword.Text = prm.ConnectPassword;
		}

		/// <summary>
		/// 拡張子設定
		/// </summary>
		private static void ReadExtension(SynchroPrmIO prm,
										  ref ComboBoxString comboBox_Confrilct, ref CheckBox checkBox_ExtensionAdopt, ref CheckBox checkBox_ExtensionExclusion, ref TextBoxString textBox_ExtensionAdopt, ref TextBoxString textBox_ExtensionExclusion)
		{
			// 競合
			int conflict = 0;
			switch (prm.Conflict)
			{
				case ConflictResolution.Cancel:
					conflict = 0;
					break;
				case ConflictResolution.NewerFile:
					conflict = 1;
					break;
				case ConflictResolution.OlderFile:
					conflict = 2;
					break;
			}
			comboBox_Confrilct.SelectedIndex = conflict;

			// 拡張子
			textBox_ExtensionAdopt.Text = prm.ExtensionAdopt;
			textBox_ExtensionExclusion.Text = prm.ExtensionExclusion;
			// 拡張子チェック
			checkBox_ExtensionAdopt.Checked = prm.IsExtensionAdopt;
			checkBox_ExtensionExclusion.Checked = prm.IsExtensionExclusion;
		}

		/// <summary>
		/// ルートパス設定
		/// </summary>
		private static void ReadPathRoot(SynchroPrmIO prm,
										 ref TextBoxString textBox_PathRootDevice, ref TextBoxString textBox_PathRootTCC, ref TextBoxString textBox_PathRootConnect)
		{
			// ローカルPC
			textBox_PathRootDevice.Text = prm.PathRootLocal;
			switch (prm.Service)
			{
				case SynchroPrmIO.ServiceType.TCC:
					// TCCサービス
					textBox_PathRootTCC.Text = prm.PathRootTCC;
					break;

				case SynchroPrmIO.ServiceType.Device:
					// 接続サービス
					textBox_PathRootConnect.Text = prm.PathRootConnect;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// サービス区分が変更された
		/// </summary>
		private void comboBox_Service_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// パネルの切替
                switch (this.comboBox_Service.SelectedIndex)
				{
					case 0:
				this.panel_ServiceTCC.Visible		= true;
				this.panel_ServiceConnect.Visible	= false;
				this.panel_PathRootTCC.Visible		= true;
				this.panel_PathRootConnect.Visible	= false;
						break;

					case 1:
				this.panel_ServiceTCC.Visible		= false;
				this.panel_ServiceConnect.Visible	= false;
				this.panel_PathRootTCC.Visible		= false;
						this.panel_PathRootConnect.Visible	= false;
						break;

					case 2:
						this.panel_ServiceTCC.Visible		= false;
						this.panel_ServiceConnect.Visible	= true;
						this.panel_PathRootTCC.Visible		= false;
						this.panel_PathRootConnect.Visible	= true;
						break;
					}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// 拡張子_採用チェックステータス変更
		/// </summary>
		private void checkBox_ExtensionAdopt_CheckStateChanged(object sender, EventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			if (cb != null)
			{
				this.textBox_ExtensionAdopt.Enabled = cb.Checked;
			}
		}

		/// <summary>
		/// 拡張子_除外チェックステータス変更
		/// </summary>
		private void checkBox_ExtensionExclusion_CheckStateChanged(object sender, EventArgs e)
		{
			CheckBox cb = sender as CheckBox;
			if (cb != null)
			{
				this.textBox_ExtensionExclusion.Enabled = cb.Checked;
			}
		}

		/// <summary>
		/// ルートフォルダ_Localフォルダフォルダ参照クリック
		/// </summary>
		private void button_PathRootLocal_Click(object sender, EventArgs e)
		{
			try
			{
				// 現在の設定値取得
				SynchroPrmIO synchroPrm = new SynchroPrmIO();
				synchroPrm.Read();

				// 参照フォルダ選択
				FilerForm filerForm = new FilerForm();
				filerForm.FileChoice = FilerForm.ChoceType.Folder;
				filerForm.FileName = string.Empty;
				filerForm.InitialDirectory = synchroPrm.PathRootLocal;
				if (DialogResult.OK == filerForm.ShowDialog())
				{
					// 新設定値
					synchroPrm.PathRootLocal	= filerForm.InitialDirectory;
					synchroPrm.Write();
					this.textBox_PathRootDevice.Text = synchroPrm.PathRootLocal;
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// フォーム右ボタンクリック
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			// 閉じる
			this.Close();
		}

		/// <summary>
		/// フォーム左ボタンクリック
		/// </summary>
		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 閉じる可否
				bool isClose = true;

				// 設定値
				SynchroPrmIO prm = new SynchroPrmIO();
				// 現在の設定値取得
				prm.Read();

				// サービス区分
				WriteService(this.comboBox_Service, ref prm);

				if (prm.Service == SynchroPrmIO.ServiceType.TCC)
				{
					// TCC設定
					if (	string.IsNullOrEmpty(this.comboBox_TCCOrganization.Text)
						||  string.IsNullOrEmpty(this.textBox_TCCPassword.Text))
					{
						// エラーメッセージ
						MesBox.Show(Resources.Err_TCCInput, MessageBoxIcon.Stop);
						return;
					}

					// TCCサービス
					if (!WriteServiceTCC(this.comboBox_TCCWorkGroup, this.comboBox_TCCOrganization, this.textBox_TCCDeviceName, this.textBox_TCCPassword,
											  ref prm))
					{
						// キャンセル
						return;
					}
				}
				else if (prm.Service == SynchroPrmIO.ServiceType.Connect)
				{
					// 接続サービス
					WriteServiceConnect(this.comboBox_ConnectUserName, this.textBox_ConnectPassword,
											  ref prm);
				}
				else if (prm.Service == SynchroPrmIO.ServiceType.Device)
				{
					// 接続設定してください
					isClose = CheckComOpen();
				}

				// 拡張子
				WriteExtension(this.comboBox_Confrilct, this.checkBox_ExtensionAdopt, this.checkBox_ExtensionExclusion, this.textBox_ExtensionAdopt, this.textBox_ExtensionExclusion,
								  ref prm);

				// ルートパス
				WritePathRoot(this.textBox_PathRootDevice, this.textBox_PathRootTCC, this.textBox_PathRootConnect,
								  ref prm);

				// 設定値書込
				prm.Write();

				// 閉じる場合
				if (isClose)
					// 閉じる
					base.Close();
				else
					// すべて閉じる
					base.CloseAll(true);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// サービス設定
		/// </summary>
		private static void WriteService(ComboBoxString comboBox_Service, ref SynchroPrmIO prm)
		{
			switch (comboBox_Service.SelectedIndex)
			{
				case 0:
				default:
					prm.Service = SynchroPrmIO.ServiceType.TCC;
					break;

				case 1:
					prm.Service = SynchroPrmIO.ServiceType.Device;
					break;

				case 2:
					prm.Service = SynchroPrmIO.ServiceType.Connect;
					break;
			}
		}

		/// <summary>
		/// TCCサービス設定
		/// </summary>
		private static bool WriteServiceTCC(ComboBoxString comboBox_TCCWorkGroup, ComboBoxString comboBox_TCCOrganization, TextBoxString textBox_TCCDeviceName, TextBoxString textBox_TCCPassword,
									   ref SynchroPrmIO prm)
		{
			// 設定値変更
			prm.TCCWorkGroup	= comboBox_TCCWorkGroup.Text;
			prm.TCCOrganization = comboBox_TCCOrganization.Text;
			prm.TCCDeviceID		= textBox_TCCDeviceName.Text;
			prm.TCCPassword		= textBox_TCCPassword.Text;

			// 警告メッセージ
			if (	string.IsNullOrEmpty(prm.TCCDeviceID)
				&&	!string.IsNullOrEmpty(textBox_TCCDeviceName.Text))
			{
					string mes = string.Format(Resources.QueMes_WriteTCCDeviceID, textBox_TCCDeviceName.Text);
					if (DialogResult.Yes != MesBox.Show(mes, MessageBoxIcon.Question))
					{
					// キャンセル
					return false;
					}
			}

			// スタック更新
			comboBox_TCCWorkGroup.WriteStack();
			comboBox_TCCOrganization.WriteStack();
			return true;
		}

		/// <summary>
		/// 接続サービス設定
		/// </summary>
		private static void WriteServiceConnect(ComboBoxString comboBox_ConnectUserName, TextBoxString textBox_ConnectPassword,
									   ref SynchroPrmIO prm)
		{
			// 設定値変更
			prm.ConnectUserName = comboBox_ConnectUserName.Text;
			prm.ConnectPassword = textBox_ConnectPassword.Text;

			// スタック
			comboBox_ConnectUserName.WriteStack();
		}

		/// <summary>
		/// 拡張子設定
		/// </summary>
		private static void WriteExtension(ComboBoxString comboBox_Confrilct, CheckBox checkBox_ExtensionAdopt, CheckBox checkBox_ExtensionExclusion, TextBoxString textBox_ExtensionAdopt, TextBoxString textBox_ExtensionExclusion,
									   ref SynchroPrmIO prm)
		{
			// 競合
			ConflictResolution conflict = ConflictResolution.NewerFile;
			switch (comboBox_Confrilct.SelectedIndex)
			{
				case 0:
					conflict = ConflictResolution.Cancel;
					break;

				case 1:
					conflict = ConflictResolution.NewerFile;
					break;

				case 2:
					conflict = ConflictResolution.OlderFile;
					break;
			}

			// 設定値変更
			prm.Conflict				= conflict;
			prm.ExtensionAdopt			= textBox_ExtensionAdopt.Text;
			prm.ExtensionExclusion		= textBox_ExtensionExclusion.Text;
			// 拡張子チェック
			prm.IsExtensionAdopt		= checkBox_ExtensionAdopt.Checked;
			prm.IsExtensionExclusion	= checkBox_ExtensionExclusion.Checked;
		}

		/// <summary>
		/// ルートパス設定
		/// </summary>
		private static void WritePathRoot(TextBoxString textBox_PathRootDevice, TextBoxString textBox_PathRootTCC, TextBoxString textBox_PathRootConnect,
									   ref SynchroPrmIO prm)
		{
			// 設定値変更
			prm.PathRootLocal = textBox_PathRootDevice.Text;
			switch (prm.Service)
			{
				case SynchroPrmIO.ServiceType.TCC:
					// TCCサービス
					prm.PathRootTCC	 = textBox_PathRootTCC.Text;
					break;

				case SynchroPrmIO.ServiceType.Device:
					// 接続サービス
					prm.PathRootConnect = textBox_PathRootConnect.Text;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// 接続ポート設定しているか
		/// </summary>
		/// <returns></returns>
		private static bool CheckComOpen()
		{
			// 接続設定値
			CommPrmIO prm = new CommPrmIO();
			prm.Read();

			// セントラルと連携できない
			if (prm.PortName != _ComName)
			{
				MesBox.Show(Resources.WarMes_BTSyncRS232C, MessageBoxIcon.Warning);
		   		return false;
		   	}
		   	return true;
		}
	}
}
