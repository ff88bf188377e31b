/*
 * Drives one screen of a cross-section survey flow whose mode comes from m_Data.TypeXSection
 * (Control, User or Inspect). That mode decides which controls show, which entries the type combo
 * box holds and which registry key stores its selection. The radio buttons switch between Control
 * and User, and the list and map buttons pick a cross-section whose name goes into
 * textBox_XSection. The OK handler validates that choice and the station setup, records worker
 * details and moves to the next page. Designer-wired handlers each forward to an Event_ method
 * that catches every exception and shows it, and all state is shared through the FormCtrlData
 * passed to the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Bellerio = ObveDex.Mobile;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// アプリケーション画面クラスです。
	/// </summary>
	internal sealed partial class FormCtrlXSectionForm : Bellerio.UIParts.BaseFormNextPrevPicture
	{
		#region Events

		#region EventHandler

		#region RadioButtonControlXSection

		#region RadioButtonControlXSection_CheckedChanged

		/// <summary>
		/// [測量方法選択]ラジオボタン[施工基準点の断面測量]チェックイベントハンドラです。
		/// </summary>
		private void Event_RadioButtonControlXSection_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// m_Block starts true and the constructor sets Checked on the Control radio
				// button, so the first CheckedChanged reaching either handler is swallowed here
				// and the flag is cleared; later changes run normally.
				if (m_Block)
				{
					m_Block = false;
					return;
				}
				if ( radioButton_ControlXSection.Checked )
				{
					// Unchecking this button replaced m_Data.XSection with an empty one, so on
					// re-check the section is reloaded by matching the displayed name against
					// XSectionList and fetching it by BuildFormID; with no match the empty section
					// stays.
					for ( int i = 0; i < m_Data.XSectionList.Count; i++ )
					{
						if ( m_Data.XSectionList[i].Name == textBox_XSection.Text )
						{
							m_Data.XSection = XSectionControlEx.GetXSection(m_Data.DataCenter, m_Data.XSectionList[i].BuildFormID);
							break;
						}
					}
					// Restores the mode saved in m_TypeOld when User was chosen, then rebuilds
					// visibility and the type list for that mode.
					m_Data.TypeXSection = m_TypeOld;
					SetFormControl();
					InitComboBox_Type();
					return;
				}
				// Reached when this button becomes unchecked, so the previously selected section
				// is discarded.
				m_Data.XSection = new XSection();
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion RadioButtonControlXSection_CheckedChanged

		#endregion RadioButtonControlXSection

		#region RadioButtonUserXSection

		#region Event_RadioButtonUserXSection_CheckedChanged

		/// <summary>
		/// [測量方法選択]ラジオボタン[任意の断面測量]チェックイベントハンドラです。
		/// </summary>
		private void Event_RadioButtonUserXSection_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (m_Block)
				{
					m_Block = false;
					return;
				}
				if ( radioButton_UserXSection.Checked )
				{
					// Clears the composed point and remembers the current mode in m_TypeOld so the
					// Control handler can restore it; the form is then rebuilt for User mode,
					// where the type combo holds one empty item and is disabled.
					m_Data.ComposedPoint.Empty();
					m_TypeOld = m_Data.TypeXSection;
					m_Data.TypeXSection = RecordModuleData.FormCtrlXSectionType.User;
					SetFormControl();
					InitComboBox_Type();
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion Event_RadioButtonUserXSection_CheckedChanged

		#endregion RadioButtonUserXSection

		#region button_List

		#region button_List_Click

		/// <summary>
		/// [一覧]ボタンクリックイベントハンドラです。
		/// </summary>
		private void Event_ButtonList_Click(object sender, EventArgs e)
		{
			try
			{
				// リストへ切り替える
				if ( m_Data.SelectMapList(true) )
				{
					// Shown only when SelectMapList(true) returns true; otherwise the box keeps
					// its previous text.
					textBox_XSection.Text = m_Data.XSection.Name;
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion button_List_Click

		#endregion button_List

		#region button_Map 

		#region button_Map_Click

		/// <summary>
		/// [地図]ボタンクリックイベントハンドラです。
		/// </summary>
		private void Event_ButtonMap_Click(object sender, EventArgs e)
		{
			try
			{
				// マップへ切り替える
				if ( m_Data.SelectMapList(false) )
				{
					// Same as the list handler but with false, which opens the map view instead of
					// the list.
					textBox_XSection.Text = m_Data.XSection.Name;
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion button_Map_Click

		#endregion button_Map

		#region button_StationSetup
		/// <summary>
		/// [局所設定]ボタンClickイベントハンドラです。
		/// </summary>
		private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
		{
			try
			{
				// Its outcome is checked later by CheckStationSetup when OK is pressed.
				m_Data.StationSetup.StationSetupModule(true);
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region button_Data
		/// <summary>
		/// [データ補正]ボタンClickイベントハンドラです。
		/// </summary>
		private void Event_ButtonData_Click(object sender, EventArgs e)
		{
			try
			{
				// Builds an AppInstanceData from the shared data center and station setup for the
				// submenu.
				AppInstanceData app = new AppInstanceData(m_Data.DataCenter, m_Data.StationSetup);
				SurveyFormCtrl.DoShowSubMenu(app);

				// コントロール成果の無い場合は呼びださない
				if (m_Data.XSection.BuildFormID != 0)
				{
					// Only a section with a nonzero BuildFormID is marked as measured after the
					// submenu returns.
					m_Data.SetSelectedXSectionMeasured();
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion button_Data

		#region button_Span

		#region button_Span_Click

		/// <summary>
		/// button_span Click
		/// </summary>
		private void Event_ButtonSpan_Click(object sender, EventArgs e)
		{
			try
			{
				// button_Span is button_Second (see SetButtonInstance) and is visible only in User
				// mode; the dialog is disposed when it closes.
				using (CalcAsBuildPageManage page = new CalcAsBuildPageManage(m_Data))
				{
					page.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion button_Span_Click_

		#endregion button_Span

		#region form_ButtonOK

		#region form_ButtonOK_Click

		/// <summary>
		/// form_btconf_OK_Click イベント
		/// </summary>
		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 旧DBの場合は「次へ」できない
				if (m_DatabaseVersion < 205)
				{
					// The warning is shown and nothing is written or recorded.
					Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_OldDBVersionCannotGotoNext, MessageBoxIcon.Warning);
					return;
				}

				// Cleared before any check, so it stays false even when a check below stops the
				// handler.
				m_Data.DrawFlag = false;

				// Maps the combo selection to m_Data.WorkerType before the checks, because the
				// Control case reads WorkerType to decide on the quality-inspection notice.
				// Example: Control mode with index 1 gives QualityInspection.
				IndexToMeasureSectionType(comboBox_Type.SelectedIndex);

				if (!m_Data.CheckIncrementNumber())
					return;

				// Any mode outside these three cases skips validation but is still written and
				// sent to the Input page.
				switch (m_Data.TypeXSection)
				{
					case RecordModuleData.FormCtrlXSectionType.Control:
						// 工基点断面測量は、入力チェックを行う
						if (!CheckInput_Control())
							return;

						if (m_Data.WorkerType == FormControlMeasurePoint.MeasureSectionType.QualityInspection)
						{
							// The notice is informational only; the flow goes on to save and move
							// to the next page.
							Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_QualityInspection, MessageBoxIcon.Information);
						}
						break;

					case RecordModuleData.FormCtrlXSectionType.Inspect:
						// 立会断面測量(自由断面測量)は入力チェックを行う
						if (!CheckInput_Control())
							return;
						break;

					case RecordModuleData.FormCtrlXSectionType.User:
						// 任意断面測量は入力チェックを行う
						if (!CheckInput_User())
							return;
						break;
				}

				// 入力情報を書き込む
				WriteUserInfoToDB();

				// モジュールの選択
				if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.User)
				{
					// 任意断面測量の場合はユーザ設定計算へ飛ばす
					MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.UserSelect));
				}
				else
				{
					// 工基点断面測量、立会断面測量(自由断面測量)の場合は基準点密着計算及び座標計算へ飛ばす
					MoveToThePage(m_Data.GetPageInstance(FormCtrlPage.Input));
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#region CheckInput_Control

		/// <summary>
		/// 工基点断面測量チェック
		/// </summary>
		/// <returns></returns>
		private bool CheckInput_Control()
		{
			// 選択
			if (!CheckSelectXSection())
				return false;

			// 局所を設定してあるか
			if (!CheckStationSetup())
				return false;

			// Selection is checked before station setup, so a missing section is reported first.
			return true;
		}
		#endregion

		#region CheckInput_User

		/// <summary>
		/// ユーザー
		/// </summary>
		/// <returns></returns>
		private bool CheckInput_User()
		{
			// 局所を設定してあるか
			if (!CheckStationSetup())
				return false;
			// User mode needs no section, only a valid station setup.
			return true;
		}
		#endregion

		#region CheckSelectXSection

		/// <summary>
		/// 選択
		/// </summary>
		/// <returns></returns>
		private bool CheckSelectXSection()
		{
			// An empty section name fails only in Control and Inspect modes, each with its own
			// warning; in any other mode it passes.
			if (!Bellerio.UIParts.PointNameUtility.IsExistString(textBox_XSection.Text))
			{
				switch (m_Data.TypeXSection)
				{
					case RecordModuleData.FormCtrlXSectionType.Control:
						Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_SelectSurveyXSection, MessageBoxIcon.Warning);
						return false;
					case RecordModuleData.FormCtrlXSectionType.Inspect:
						Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_SelectCheckXSection, MessageBoxIcon.Warning);
						return false;
				}
			}
			return true;
		}

		#endregion CheckSelectXSection_

		#region CheckStationSetup

		/// <summary>
		/// 局所を設定してあるか
		/// </summary>
		/// <returns></returns>
		private bool CheckStationSetup()
		{
			// Station setup is checked as 3D; on success the instrument height range and, for
			// stations not usable as control or BM points, the debug parameter are checked next.
			Dimention use = Dimention.Dimention_3D;
			if (m_Data.StationSetup.CheckStationSetup(use, true))
			{
				// 器械点高のオーバーレンジチェック
				if (!m_Data.CheckStationOverRange())
					return false;

				// 非基準局の場合はチェックする
				if (!m_Data.DataCenter.CurrentStation.IsUseControlAndBMPoint)
				{
					DebugPrmIO prmIO = new DebugPrmIO();
					prmIO.Read();
					// A station that is not a control or BM point is blocked only when the debug
					// parameter file selects DebugWay.Debug.
					if (prmIO.StationCoordType == DebugWay.Debug)
					{
						Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_IsUseExceptCPorBMPoint, MessageBoxIcon.Stop);
						return false;
					}
				}

				// Succeeds only when the instrument coordinate has a Z value; the current station
				// is then copied into m_Data.Station for the following pages. Every other path
				// returns false.
				if (m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z.HasValue)
				{
					m_Data.Station.Copy(m_Data.DataCenter.CurrentStation);
					return true;
				}
			}
			return false;
		}

		#endregion CheckStationSetup_

		#endregion form_ButtonOK_Click_

		#region WriteUserInfoToDB

		/// <summary>
		/// 入力情報を保存する
		/// </summary>
		private void WriteUserInfoToDB()
		{
			// Repeats the index mapping so WorkerType matches the combo when this is reached, then
			// records the worker details and stores the combo index in the registry.
			IndexToMeasureSectionType(comboBox_Type.SelectedIndex);
			SetFormControlMeasureInfomation(true);
			Write();
		}

		#endregion WriteUserInfoToDB_

		/// <summary>
		/// FormControlMeasureInfomation
		/// </summary>
		private void SetFormControlMeasureInfomation(bool record)
		{
			// Copies the three text boxes into m_Data, pushes each entry onto its stack, then puts
			// the recorded values back into the boxes.
			m_Data.Worker = comboBox_Worker.Text;
			m_Data.WorkName = comboBox_WorkName.Text;
			m_Data.WorkNote = comboBox_WorkMemo.Text;
			comboBox_Worker.WriteStack();
			comboBox_WorkName.WriteStack();
			comboBox_WorkMemo.WriteStack();

			comboBox_Worker.Text = m_Data.Worker;
			comboBox_WorkName.Text = m_Data.WorkName;
			comboBox_WorkMemo.Text = m_Data.WorkNote;

			// Only the OK path passes true; Cancel and End update the stacks but write nothing to
			// RecordControl.
			if (record)
			{
				try
				{
					RecordControl.WorkInfo info = new RecordControl.WorkInfo();
					info.Worker = m_Data.Worker;
					info.WorkerType = m_Data.WorkerType;
					info.WorkName = m_Data.WorkName;
					info.WorkNote = m_Data.WorkNote;
					// データクラスに記録
					m_Data.RecordControl.SetFormControlMeasureInfomation(info);
				}
				catch
				{
					// Any failure to record is treated as an old database: a warning is shown and
					// the exception is not rethrown, so the OK handler still moves on.
					Bellerio.UIParts.MesBox.Show(Properties.Resources.WarMes_OldDBVersionCannotRecord, MessageBoxIcon.Warning);
				}
			}
		}

		#endregion form_ButtonOK

		#region form_ButtonCancel

		#region form_ButtonCancel_Click

		/// <summary>
		/// [終了]ボタンクリックイベントハンドラです。
		/// </summary>
		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Worker details reach the stacks but are not recorded before closing; CloseAll
				// gets false here and true from the End menu.
				SetFormControlMeasureInfomation(false);
				CloseAll(false);
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion form_ButtonCancel_Click_

		#endregion form_ButtonCancel

		#region comboBox_Type

		#region comboBox_Type_SelectedIndexChanged

		/// <summary>
		/// comboBox_testpoint_SelectedIndexChanged イベント
		/// </summary>
		private void Event_ComboBoxType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Saves the new index at once under the key for the current mode; User mode writes
				// nothing.
				Write();
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion　comboBox_Type_SelectedIndexChanged_

		#endregion comboBox_Type

		#region menuItem_Setting

		#region menuItem_Setting_Click

		private void Event_MenuItemSetting_Click(object sender, EventArgs e)
		{
			try
			{
				// The settings dialog is modal and disposed when it closes.
				using ( FormCtrlSettingForm page = new FormCtrlSettingForm() )
				{
					page.ShowDialog();
				}
			}
			catch ( Exception ex )
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		#endregion menuItem_Setting_Click

		#endregion menuItem_Setting

		#region Designer EventHandler

		/// <summary>
		/// Each designer-wired handler below forwards to its Event_ method, which does the work and
		/// catches exceptions.
		/// </summary>
		private void radioButton_ControlXSection_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonControlXSection_CheckedChanged(sender, e);
		}

		private void radioButton_UserXSection_CheckedChanged(object sender, EventArgs e)
		{
			Event_RadioButtonUserXSection_CheckedChanged(sender, e);
		}

		private void button_List_Click(object sender, EventArgs e)
		{
			Event_ButtonList_Click(sender, e);
		}

		private void button_Map_Click(object sender, EventArgs e)
		{
			Event_ButtonMap_Click(sender, e);
		}

		private void button_StationSetup_Click(object sender, EventArgs e)
		{
			Event_ButtonStationSetup_Click(sender, e);
		}

		private void button_Data_Click(object sender, EventArgs e)
		{
			Event_ButtonData_Click(sender, e);
		}

		private void button_Span_Click(object sender, EventArgs e)
		{
			Event_ButtonSpan_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			Event_ComboBoxType_SelectedIndexChanged(sender, e);
		}

		private void menuItem_Setting_Click(object sender, EventArgs e)
		{
			Event_MenuItemSetting_Click(sender, e);
		}

		#endregion Designer EventHandler

		#endregion EventHandler

		#region Other Event

		/// <summary>
		/// OnMenuItemEndClick イベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// Closes only when AskEndModule returns true.
				if (m_Data.AskEndModule())
				{
					SetFormControlMeasureInfomation(false);
					CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// OnPageLoad(ページロード時に行う処理)
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				SetFormControl();

				SetHelpContents();

				bool flag = true;
				// Below schema version 400 the work name stays editable and comes from its stack;
				// otherwise it comes from the structure type and is read-only, matching
				// SetComboBoxItems.
				if (m_Data.DataCenter.DBConnection.GetSchemaVersion() < 400)
					flag = false;

				comboBox_WorkName.ReadOnly = flag;
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		/// <summary>
		/// SetHelpContents
		/// </summary>
		private void SetHelpContents()
		{
			// Control and User share one help id and Inspect has its own; any other mode leaves it
			// empty.
			string id = string.Empty;

			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
				case RecordModuleData.FormCtrlXSectionType.User:
					id = "surv_formctrl_xsect";
					break;
				case RecordModuleData.FormCtrlXSectionType.Inspect:
					id = "surv_formctrl_chk";
					break;
			}

			HelpContents = id;
		}

		/// <summary>
		/// OnActivated
		/// </summary>
		protected override void OnActivated()
		{
			base.OnActivated();

			// 座標系が変わっていたら、クリアする
			if (m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Control ||
				m_Data.TypeXSection == RecordModuleData.FormCtrlXSectionType.Inspect)
			{
				// m_XSectType is captured in OnDeactivate; if the data center's XSectType differs
				// on return, the chosen name is cleared and not refilled.
				if (m_XSectType != m_Data.DataCenter.XSectType)
				{
					textBox_XSection.Text = string.Empty;
					return;
				}

				// 断面選択が出来ていれば、設定する
				if (m_Data.IsXSectionSelected)
				{
					textBox_XSection.Text = m_Data.XSection.Name;
				}
			}
		}

		/// <summary>
		/// OnDeactivate
		/// </summary>
		protected override void OnDeactivate()
		{
			// The snapshot is taken after the base handling and compared in OnActivated.
			base.OnDeactivate();

			// 座標系を保持しておく
			m_XSectType = m_Data.DataCenter.XSectType;
		}

		/// <summary>
		/// アプリケーションイベントの通知
		/// </summary>
		private void OnAppEventNotify(object sender, Common.WndProcEventArgs e)
		{
			try
			{
				// Only messages with bit value 32 set in wParam are handled, and lParam then
				// carries an NTStatusType. StatusMap opens the map dialog and StatusSSetup runs
				// the station setup check; other types are ignored.
				if ((e.wParam & 32u) != 0)
				{
					// カスタムメッセージ
					Bellerio.UIParts.BaseForm.NTStatusType type = (Bellerio.UIParts.BaseForm.NTStatusType)e.lParam;

					// 地図の場合はマッピング画面へ遷移
					if (type == Bellerio.UIParts.BaseForm.NTStatusType.StatusMap ||
						type == Bellerio.UIParts.BaseForm.NTStatusType.StatusSSetup)
					{
						if (type == Bellerio.UIParts.BaseForm.NTStatusType.StatusMap)
						{
							using (MapAllForm map = new MapAllForm(m_Data.DataCenter))
							{
								map.ShowDialog();
							}
						}
						if (type == Bellerio.UIParts.BaseForm.NTStatusType.StatusSSetup)
						{
							m_Data.StationSetup.CheckStationSetupModule(true);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}			
		}
		#region (プロット画面などから戻ってきた場合はデータクリアをしない) 2006.02.01
		/// <summary>
		/// The base handling runs first; data is kept when RecordModuleData.ReadFlag is set,
		/// otherwise the data and section are cleared and RecordControl is rebuilt.
		/// </summary>
		protected override void OnMenuItemRoadClick(object sender, EventArgs e)
		{
			try
			{
				// モジュールの最初の画面に戻るのか、任意断面のビューを利かない時はクリア
				base.OnMenuItemRoadClick(sender, e);

				if (!RecordModuleData.ReadFlag)
				{
					m_Data.Empty();
					m_Data.XSection.Clear();
					
					// 現在線形など再ロードするために一度初期化する
					m_Data.RecordControl = new RecordControl(m_Data.DataCenter);
				}				

				return;
			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#endregion Other Event_

		#endregion Events_

		#region Free Method

		/// <summary>
		/// SetButtonInstance
		/// </summary>
		private void SetButtonInstance()
		{
			// button_Span aliases the base form's button_Second, whose Click the designer wires to
			// button_Span_Click; it must be set before SetFormControl, which changes its
			// visibility.
			button_Span = button_Second;
		}

		#endregion Free

		/// <summary>
		/// Shared with the other pages of the flow; mode and selection state live here.
		/// </summary>
		private FormCtrlData m_Data;							// データクラス
		private Bellerio.Common.WndProc m_WndProc = new Bellerio.Common.WndProc();			// ウィンドウプロシージャクラス
		private int m_DatabaseVersion;							// データベースバージョン
		/// <summary>
		/// True from construction until the first radio-button CheckedChanged consumes it.
		/// </summary>
		private bool m_Block = true;							// 画面書き換えでイベントを発生させないためのフラグ
		/// <summary>
		/// Mode saved on switching to User and restored on switching back to Control.
		/// </summary>
		private RecordModuleData.FormCtrlXSectionType m_TypeOld;
		/// <summary>
		/// Snapshot of the data center's XSectType taken on deactivation.
		/// </summary>
		private XSectType m_XSectType = new XSectType();

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ 
		/// </summary>
		public FormCtrlXSectionForm( FormCtrlData data )
		{
			try
			{
				// Must run first so the designer controls and base buttons exist;
				// SetButtonInstance then links button_Span before anything reads it.
				InitializeComponent();

				SetButtonInstance();
				m_Data = data;

				// Set again just before the radio button is checked, so the CheckedChanged raised
				// below is swallowed instead of rebuilding the form early.
				m_Block = true;
				SetComboBoxItems();

				this.radioButton_ControlXSection.Checked = true;

				// 任意断面空き無しはしない
				if (!(m_Data.DataCenter.AlignmentValid))
				{
					// Without a valid alignment the User mode cannot be chosen.
					this.radioButton_UserXSection.Enabled = false;
				}

				// Loads the type list and its saved index for the current mode, then shows the
				// controls for that mode.
				InitComboBox_Type();
				SetIconButton();		// 本来コントロールが来るが、現段階ではリソースに無いので暫定処置
				SetFormControl();

				m_Data.OpenAsFirst = true;

				// Kept for the version check in the OK handler.
				m_DatabaseVersion = m_Data.DataCenter.DBConnection.GetDatabaseVersion();

				// ウィンドウプロシージャの作成
				m_WndProc.SetOnWndProc(Handle, 1280u);
				// Messages hooked with SetOnWndProc on this handle arrive in OnAppEventNotify.
				m_WndProc.WndProcDataReceived += new Common.WndProc.WndProcEventHandler(OnAppEventNotify);

				// 地図起動のハンドラ設定
				Bellerio.UIParts.BaseForm.HandleMapStation = this.Handle;

			}
			catch (Exception ex)
			{
				Bellerio.UIParts.ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region SetFormControl

		/// <summary>
		/// ラジオボタンの状態に合わせてフォームを再構成する
		/// </summary>
		private void SetFormControl()
		{
			// Control and User show the radio buttons, while Inspect hides them so the mode cannot
			// be switched there. Only User hides the section selector, disables the type combo and
			// shows button_Span.
			MenuItemEndString = m_Data.GetMenuItemEndString();

			switch(m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					label_XSection.Visible = true;
					textBox_XSection.Visible = true;
					button_List.Visible = true;
					button_Map.Visible = true;
					comboBox_Type.Enabled = true;
					button_Span.Visible = false;
					this.radioButton_ControlXSection.Visible = true;
					this.radioButton_UserXSection.Visible = true;
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlControlXSection);
					textBox_Mes.Text = Properties.Resources.Help_XSection_Control;
					Text = Properties.Resources.TitleSurveyFormCtrl;
					break;

				case RecordModuleData.FormCtrlXSectionType.User:
					label_XSection.Visible = false;
					textBox_XSection.Visible = false;
					button_List.Visible = false;
					button_Map.Visible = false;
					comboBox_Type.Enabled = false;
					button_Span.Visible = true;
					this.radioButton_ControlXSection.Visible = true;
					this.radioButton_UserXSection.Visible = true;
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlUserXSection);
					textBox_Mes.Text = Properties.Resources.Help_XSection_User;
					Text = Properties.Resources.TitleSurveyFormCtrl;
					break;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					label_XSection.Visible = true;
					textBox_XSection.Visible = true;
					button_List.Visible = true;
					button_Map.Visible = true;
					comboBox_Type.Enabled = true;
					button_Span.Visible = false;
					this.radioButton_ControlXSection.Visible = false;
					this.radioButton_UserXSection.Visible = false;
					pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.SurveyFormCtrlControlXSection);
					textBox_Mes.Text = Properties.Resources.Help_XSection_Check;
					Text = Properties.Resources.TitleSurveyInspectorCheck;
					break;
			}
		}

		#endregion SetFormControl_

		#region SetComboBoxItems

		private void SetComboBoxItems()
		{
			// 作業メモは旧DBに無いので、どちらにしても読みこむ
			
			// 工事名を設計書から読みこむことになりました
			if (m_Data.DataCenter.DBConnection.GetSchemaVersion() < 400)
			{
				// Below schema version 400 the work name is kept in a stack like the other two
				// boxes.
				comboBox_WorkName.ReadStack(SurveyFormCtrl.StackWorkName, string.Empty);
			}
			else
			{
				comboBox_WorkName.Text = FormCtrlData.GetWorkNameFromStructureType(m_Data.DataCenter);
			}

			comboBox_Worker.ReadStack(SurveyFormCtrl.StackWorker, string.Empty);
			comboBox_WorkMemo.ReadStack(SurveyFormCtrl.StackWorkMemo, string.Empty);
		}

		#endregion SetComboBoxItems_

		#region SetIconButton
		/// <summary>
		/// SetIconButton
		/// </summary>
		private void SetIconButton()
		{
			button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}
		#endregion

		#region InitComboBox_Type
		private void InitComboBox_Type()
		{
			// The entries depend on the mode: Control and Inspect each get two, User one empty
			// item.
			comboBox_Type.Items.Clear();
			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					comboBox_Type.Items.Add(Properties.Resources.Type_FormControl);
					comboBox_Type.Items.Add(Properties.Resources.Type_QualityInspection);
					break;

				case RecordModuleData.FormCtrlXSectionType.User:
					comboBox_Type.Items.Add(string.Empty);
					break;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					comboBox_Type.Items.Add(Properties.Resources.Type_BySuperviser);
					comboBox_Type.Items.Add(Properties.Resources.Type_ByInspector);
					break;
			}

			// Read returns the saved index (0 when nothing is stored) or -1 in User mode, which
			// leaves no item selected. Example: Control with 1 saved selects the
			// quality-inspection entry and sets WorkerType to QualityInspection. Setting
			// SelectedIndex may raise SelectedIndexChanged, which writes the same value back.
			int index = Read();
			IndexToMeasureSectionType(index);

			comboBox_Type.SelectedIndex = index;
		}

		#endregion InitComboBox_Type_

		#region IndexToMeasureSectionType

		/// <summary>
		/// IndexToMeasureSectionType
		/// </summary>
		private void IndexToMeasureSectionType(int index)
		{
			// Indexes 0 and 1 map per mode; any other index, such as -1 with nothing selected,
			// leaves WorkerType unchanged in Control and Inspect. User mode always gives Any.
			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					switch (index)
					{
						case 0:
							m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.Controled;
							break;
						case 1:
							m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.QualityInspection;
							break;
					}
					break;

				case RecordModuleData.FormCtrlXSectionType.User:
					m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.Any;
					break;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					switch (index)
					{
						case 0:
							m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.BySupervisor;
							break;
						case 1:
							m_Data.WorkerType = FormControlMeasurePoint.MeasureSectionType.ByInspector;
							break;
					}
					break;
			}
		}

		#endregion IndexToMeasureSectionType_

		#region Read
		/// <summary>
		/// レジストリ読み込み
		/// </summary>
		private int Read()
		{
			string key = string.Empty;
			int index = 0;

			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					key = SurveyFormCtrl.RegTypeControl;
					break;
				case RecordModuleData.FormCtrlXSectionType.User:
					return -1;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					key = SurveyFormCtrl.RegTypeCheck;
					break;
			}
			// Control and Inspect use separate keys under RegRoot, with 0 as the default.
			index = (int)Bellerio.Common.RegistryMgr.GetValue(SurveyFormCtrl.RegRoot, key, 0);
			return index;
		}

		#endregion Read_

		#region Write
		/// <summary>
		/// Write
		/// </summary>
		private void Write()
		{
			string key = string.Empty;

			switch (m_Data.TypeXSection)
			{
				case RecordModuleData.FormCtrlXSectionType.Control:
					key = SurveyFormCtrl.RegTypeControl;
					break;
				case RecordModuleData.FormCtrlXSectionType.User:
					return;

				case RecordModuleData.FormCtrlXSectionType.Inspect:
					key = SurveyFormCtrl.RegTypeCheck;
					break;
			}
			// Stores SelectedIndex as it is, so -1 is saved when nothing is selected.
			Bellerio.Common.RegistryMgr.SetValue(SurveyFormCtrl.RegRoot, key, comboBox_Type.SelectedIndex);
		}

		#endregion Write_
	}
}
