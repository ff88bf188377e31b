/*
 * Sets up the first page of a road-point workflow in which the user either picks a known cross
 * section (Control mode) or names a road point, or measures one, from which a section is computed
 * (User mode). OnPageLoad calls InitializeModue, which reads the saved mode and 3D flag from the
 * registry and loads the known-section list. It then sets the radio buttons and swaps the visible
 * panel and buttons to match the mode. Next validates the section, runs the station-setup check,
 * saves the settings and moves to a lazily created select page. The measure button opens a measure
 * page; on return, OnActivated reads m_Data.MeasureEnd and m_CoordSelectOK to decide what to
 * compute or show. All pages share the one RoadData instance, so changes to m_Data here are what
 * the later pages see.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
	internal sealed class RoadPointInitialForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// Registry value names under m_Data.RootKeyPath. ReadReg and WriteReg store the way as 0
		/// for Control and 1 for User, and the 3D flag as 1 when checked and 0 otherwise.
		/// </summary>
		const string RoadPointWayRegKey = "PointSettingWay";               // 道路上の点設定：各点指定方法（CL or X)
		const string RoadPoint3DRegKey = "PointSetting3D";                 // 道路上の点設定：3次元（する）

		/// <summary>
		/// Shared with the select and measure pages, which are built from this same object, so
		/// every assignment to its fields here carries over to them.
		/// </summary>
		RoadData m_Data = null;	                                           // 斯路計算データ

		CoordSelectModule m_CoordSelect;                                   // 座標選択モジュール
		/// <summary>
		/// Set to true by the coordinate module's OK handler and consumed once by OnActivated,
		/// which resets it.
		/// </summary>
		bool m_CoordSelectOK = false;                                      // 座標選択終了フラグ
		/// <summary>
		/// Replaced with the module's SurveyCoordinate on OK rather than updated in place;
		/// OnActivated reads its PointName.
		/// </summary>
		SurveyCoordinate m_CoordCenter = new SurveyCoordinate();           // 中心座標

		NamePrmIO m_NamePrm = new NamePrmIO();                             // 名称入力
		RoadPointSelectForm m_SelectForm = null;                           // RoadPointSelectForm
		RoadPointMeasureForm m_MeasureForm = null;                         // RoadPointMeasureForm

		/// <summary>
		/// Used as a one-shot delay: enabled on a combo selection change and disabled again on its
		/// first tick, so DeselectText runs once about 100 ms later rather than inside
		/// SelectedIndexChanged.
		/// </summary>
		System.Windows.Forms.Timer m_StackTimer = new System.Windows.Forms.Timer();  // タイマー.

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.RadioButton radioButton_UserXSection;
		private System.Windows.Forms.RadioButton radioButton_ControlXSection;
		private System.Windows.Forms.Label label_XSection;
		private System.Windows.Forms.Panel panel_ControlXSection;
		private TextBoxString textBox_existedXSection;
		private BaseButton button_XSecList;
		private BaseButton button_XSecMap;
		private System.Windows.Forms.CheckBox checkBox_3D;
		private System.Windows.Forms.Panel panel_CumulativeDist;
		private ComboBoxString comboBox_Center;
		private BaseButton button_CPntList;
		private BaseButton button_CPntMap;
		private BaseButton button_Span;
		private BaseButton button_Msr;


		#region 初期化
		/// <summary>
		/// コンストラクター
		/// </summary>
		public RoadPointInitialForm(RoadData data)
		{
			// InitializeComponent must run first, because SetButtonInstance and
			// InitializeSelectCoord read controls it creates. Any exception is shown and the form
			// is left as far as it got.
			try
			{
				m_Data = data;

				InitializeComponent();
				SetButtonInstance();

				InitializeSelectCoord();

				m_StackTimer.Interval = 100;
				m_StackTimer.Tick += new System.EventHandler(StackSelectTick);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 座標選択モジュール初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// Reads m_Data.DataCenter, so a null data argument throws here and is reported by the
			// constructor's catch.
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += new EventHandler(Event_SelectCoordButtonOK_Click);	// OKボタンをクリックしたときのハンドラ登録
			m_CoordSelect.ComboBox = this.comboBox_Center;	                                    // コンボボックス
		}

		/// <summary>
		/// ボタン、テキストボックスの設定
		/// </summary>
		private void SetButtonInstance()
		{
			// Aliases the base form's third and second buttons; InitializeComponent wires their
			// Click events to the span and measure handlers, and SetFormCtrl shows or hides them
			// through these fields.
			button_Span = this.button_Third;
			button_Msr = this.button_Second;
			// The known-section name is only written by code (DspSelectXSection and SetFormCtrl),
			// never typed.
			this.textBox_existedXSection.ReadOnly = true;
		}
		#endregion

		#region 画面イベント
		/// <summary>
		/// 次のページ
		/// </summary>
		private void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// 横断を確認
				if (!ChkSelectXSection()) return;

				// Modulation start flag
				bool moduleStart = !m_Data.DataCenter.CurrentStation.SetupDone;
				// 局検測実施
				if (!m_Data.StationSetup.CheckStationSetup()) return;
				// moduleStart was captured before CheckStationSetup, so it reflects whether setup
				// was done before this click; only then does ChkStationDimension force the 3D box
				// on.
				ChkStationDimension(moduleStart);

				// 初期設定を書き込み
				WriteReg(m_Data.RootKeyPath, m_Data.XSectionType, this.checkBox_3D.Checked);

				// dialog returns OK・Load last-cumulative-distance
				if (m_Data.XSectionType == RecordModuleData.FormCtrlXSectionType.User)
				{
					// User mode only: the entered center name is written to the combo box's stack
					// and the first stack item is selected.
					this.comboBox_Center.WriteStack_AsString();
					this.comboBox_Center.SelectFirstStackItem();
				}

				// Copied after the registry write; later pages read the 3D choice from m_Data, not
				// from the check box.
				m_Data.Stakeout3D = this.checkBox_3D.Checked;

				// Reached only when section validation and the station-setup check both passed.
				MoveToThe_SelectPage();
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 選択ページへ進む.
		/// </summary>
		private void MoveToThe_SelectPage()
		{
			// 選択ウィンドウを作っていなかったら、おもむろに作る
			if(m_SelectForm == null)
			{
				// Created once and reused, so the select page keeps its state across visits; Add
				// registers it with the page manager before the first move.
				m_SelectForm = new RoadPointSelectForm(m_Data);
				Add(m_SelectForm);					// ページ管理クラスが知ってくれない。なんで？
			}

			MoveToThePage(m_SelectForm);		// 上記3行は、ついでに書いておく
		}

		/// <summary>
		/// 前のページ
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes false, whereas the End menu passes true after a confirmation.
				CloseAll(false);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 局検測設定
		/// </summary>
		private void Event_ButtonStationSetup_Click(object sender, EventArgs e)
		{
			try
			{
				// Modulation start flag
				bool moduleStart = !m_Data.DataCenter.CurrentStation.SetupDone;
				// 局検測実施
				if (m_Data.StationSetupModule()) ChkStationDimension(moduleStart);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// スパン計算
		/// </summary>
		private void Event_ButtonSpan_Click(object sender, EventArgs e)
		{
			try
			{
				// The span dialog edits m_Data.BaseCalcAsBuiltData, whose CumulativeBP and
				// CumulativeEP later bound CalcXSection's search; the using block disposes the
				// dialog once it closes.
				using(CalcAsBuildPageManage page = new CalcAsBuildPageManage(m_Data.BaseCalcAsBuiltData))
				{
					page.ShowDialog();
				}
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 測点用座標計測
		/// </summary>
		private void Event_ButtonMeasure_Click(object sender, EventArgs e)
		{
			try
			{

				// 局設置完了判断
				if (!m_Data.StationSetup.CheckStationSetup()) return;

				// The measure page is only opened after the station-setup check succeeds.
				MoveToThe_MeasurePage();
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 計測ページへ進む.
		/// </summary>
		private void MoveToThe_MeasurePage()
		{
			// 計測測ウィンドウを作っていなかったら、おもむろに作る
			if(m_MeasureForm == null)
			{
				// Built once and reused, like the select page.
				m_MeasureForm = new RoadPointMeasureForm(m_Data);
				Add(m_MeasureForm);					// ページ管理クラスが知ってくれない。なんで？
			}

			// Cleared before the move, so OnActivated sees true only if it was set while the
			// measure page was shown.
			m_Data.MeasureEnd = false;

			MoveToThePage(m_MeasureForm);		// 上記3行は、ついでに書いておく
		}

		/// <summary>
		/// 入力方法が横断ここで指定するとき
		/// </summary>
		private void Event_radioButton_ControlXSection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButton_ControlXSection.Checked)
			{
				// The handler fires only for the button that became checked, so one mode switch
				// runs one of these two handlers.
				m_Data.XSectionType = RecordModuleData.FormCtrlXSectionType.Control;

				SetFormCtrl();
				this.textBox_existedXSection.Text = "";
				// Drops any section chosen or computed in the other mode, so Next cannot accept a
				// stale one.
				m_Data.XSection.Clear();
			}
		}

		/// <summary>
		/// 入力方法がユーザー計測のとき
		/// </summary>
		private void Event_radioButton_UserXSection_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.radioButton_UserXSection.Checked)
			{
				m_Data.XSectionType = RecordModuleData.FormCtrlXSectionType.User;

				SetFormCtrl();
				m_Data.XSection.Clear();
			}
		}

		/// <summary>
		/// 既知横断のリスト
		/// </summary>
		private void Event_ButtonXSecList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no known sections the list dialog is not opened and a warning is shown
				// instead; the map handler below follows the same rule.
				if(XSectionControl.CheckXsectionList(m_Data.DataCenter))
				{
					if(m_Data.XSectionControl.ListSelect(m_Data.XSection) == DialogResult.OK)
					{
						// The displayed section is replaced only when the dialog returns OK.
						DspSelectXSection();
					}
				}
				else
				{
					MesBox.Show(Properties.Resources.WarningNoXSection, MessageBoxIcon.Warning);
				}
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 既知横断のマップ
		/// </summary>
		private void Event_ButtonXSecMap_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(XSectionControl.CheckXsectionList(m_Data.DataCenter))
				{
					if(m_Data.XSectionControl.MapSelect(m_Data.XSection) == DialogResult.OK)
					{
						DspSelectXSection();
					}
				}
				else
				{
					MesBox.Show(Properties.Resources.WarningNoXSection, MessageBoxIcon.Warning);
				}
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 連続計測点のリスト表示ボタンイベント
		/// </summary>
		private void Event_ButtonCPntList_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The result does not come back from this call; it arrives through the
				// ButtonOKClick handler, and OnActivated then shows it.
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.AllPointControl;
				m_CoordSelect.SelectListCoord(this, m_CoordCenter);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 連続計測点のマップ表示ボタンイベント
		/// </summary>
		private void Event_ButtonCPntMap_Click(object sender, System.EventArgs e)
		{
			try
			{
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.AllPointControl;
				m_CoordSelect.SelectMapCoord(this, m_CoordCenter);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// 座標選択モジュール OKボタンイベント
		/// </summary>
		private void Event_SelectCoordButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// 選択された点
				m_CoordCenter = m_CoordSelect.SurveyCoordinate;

				// モジュールを終了
				m_CoordSelectOK = true;
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// コンボボックスがフォーカスを受け取ったとき
		/// </summary>
		private void Event_comboBoxCenter_GotFocus(object sender, System.EventArgs e)
		{
			DeselectText();
		}

		/// <summary>
		/// 選択された項目が変更されたとき
		/// </summary>
		private void Event_comboBoxCenter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// 項目が選択された場合
			if(this.comboBox_Center.SelectedIndex >= 0)
			{
				// SelectedIndex is -1 when the text was typed rather than chosen from the list,
				// and then no deselect is scheduled.
				m_StackTimer.Enabled = true;
			}
		}

		/// <summary>
		/// タイマーイベント
		/// </summary>
		private void StackSelectTick(object sender, System.EventArgs e)
		{
			// Disabled first, so each selection change yields exactly one tick.
			m_StackTimer.Enabled = false;
			DeselectText();
		}

		/// <summary>
		/// The designer-wired handlers from here to the end of the region only forward to the
		/// matching Event_ methods.
		/// </summary>
		private void button_Next_Click(object sender, System.EventArgs e)
		{
			Event_ButtonNext_Click(sender, e);
		}

		private void button_Prev_Click(object sender, System.EventArgs e)
		{
			Event_ButtonPrev_Click(sender, e);
		}

		private void button_StationSetup_Click(object sender, System.EventArgs e)
		{
			Event_ButtonStationSetup_Click(sender, e);
		}

		private void button_Span_Click(object sender, System.EventArgs e)
		{
			Event_ButtonSpan_Click(sender, e);
		}

		private void button_Measure_Click(object sender, System.EventArgs e)
		{
			Event_ButtonMeasure_Click(sender, e);
		}

		private void radioButton_ControlXSection_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_radioButton_ControlXSection_CheckedChanged(sender, e);
		}

		private void radioButton_UserXSection_CheckedChanged(object sender, System.EventArgs e)
		{
			Event_radioButton_UserXSection_CheckedChanged(sender, e);
		}

		private void button_XSecList_Click(object sender, System.EventArgs e)
		{
			Event_ButtonXSecList_Click(sender, e);
		}

		private void button_XSecMap_Click(object sender, System.EventArgs e)
		{
			Event_ButtonXSecMap_Click(sender, e);
		}

		private void button_CPntList_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCPntList_Click(sender, e);
		}

		private void button_CPntMap_Click(object sender, System.EventArgs e)
		{
			Event_ButtonCPntMap_Click(sender, e);
		}
		#endregion

		#region Handle [Page Events]
		/// <summary>
		/// ページがロードされたとき
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// true applies the saved registry settings; the road-menu path passes false and
				// keeps the current choice.
				InitializeModue(true);

			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// モジュール初期化
		/// </summary>
		/// <param name="mode">True:基本設定</param>
		private void InitializeModue(bool mode)
		{
			// 道路コントロール影響.
			RecordModuleData.FormCtrlXSectionType controlType = m_Data.XSectionType;

			// 初期設定読み込み
			if(mode)
			{
				bool check = false;
				// ReadReg returns false for an empty key path, leaving controlType as
				// m_Data.XSectionType and the check box unchanged.
				if(ReadReg(m_Data.RootKeyPath, ref controlType, ref check))
				{
					m_Data.XSectionType = controlType;
					this.checkBox_3D.Checked = check;
				}
			}

			// X断情報読み込み（断位置付加データ)
			List<XSection> controlXSection = GetXSectionListWithoutCoordinate(m_Data.DataCenter);
			// Null when DataCenter or its XSectType is null; SetupRadiobutton treats null the same
			// as an empty list.
			m_Data.XSectionList = controlXSection;

			// X断使用方法、ラジオボタン設定（管理座標がない場合はControlを選択不可、User選択状態にする）
			if(SetupRadiobutton(m_Data.XSectionList, controlType, ref this.radioButton_ControlXSection, ref this.radioButton_UserXSection))
			{
				// Re-read from the buttons because SetupRadiobutton may force User: for example, a
				// saved Control with zero known sections becomes User here.
				controlType = this.radioButton_ControlXSection.Checked ? RecordModuleData.FormCtrlXSectionType.Control : RecordModuleData.FormCtrlXSectionType.User;
				// X断使用方法、表示画面設定（User）
				m_Data.XSectionType = controlType;
				SetFormCtrl(controlType);
			}

			// 横断を初期化
			if(m_Data.XSection != null)
			{
				// Index -1 means no known section chosen; ChkSelectXSection sets it again on Next
				// in Control mode.
				m_Data.XSection.Clear();
				m_Data.XSectionIndex = -1;
			}

			// 局検測３次元、
			ChkStationDimension(true);
		}

		/// <summary>
		/// 既知X断情報を取得
		/// </summary>
		/// <param name="dc">DataCenterクラス</param>
		/// <returns>既知X断情報リスト（断位置情報付加データ)</returns>
		static private List<XSection> GetXSectionListWithoutCoordinate(DataCenter dc)
		{
			// チェック.
			if(dc == null || dc.XSectType == null) return null;

			// 読み込み
			return XSectionControlEx.GetXSectionListWithoutCoordinate(dc, dc.XSectType);
		}


		/// <summary>
		/// ラジオボタン設定（管理座標がない場合はControlを選択不可、User選択状態にする）
		/// </summary>
		/// <param name="xSectionList">横断リスト</param>
		/// <param name="type">横断入力方法</param>
		/// <param name="radioControl">管理座標選択の場合</param>
		/// <param name="radioUser">ユーザー座標選択の場合</param>
		/// <returns>true:成功</returns>
		static private bool SetupRadiobutton(List<XSection> xSectionList, RecordModuleData.FormCtrlXSectionType type, ref RadioButton radioControl, ref RadioButton radioUser)
		{
			// チェック.
			if(radioControl == null || radioUser == null) return false;

			// Control is offered only when at least one known section exists.
			bool bControl = xSectionList != null && xSectionList.Count > 0;
			if(bControl)
			{
				radioControl.Enabled = true;

				if(type == RecordModuleData.FormCtrlXSectionType.Control)
				{
					// Changing Checked fires the CheckedChanged handlers, which also update
					// m_Data.XSectionType, refresh the panels and clear m_Data.XSection.
					radioControl.Checked = true;
					radioUser.Checked = false;
				}
				else
				{
					radioControl.Checked = false;
					radioUser.Checked = true;
				}
			}
			else
			{
				radioControl.Enabled = false;
				radioControl.Checked = false;
				radioUser.Checked = true;
			}

			// Returns true whenever both buttons exist, whatever the list holds.
			return true;
		}


		/// <summary>
		/// 画面遷移アクティブになったとき　計測したとき、選択画面から戻ってきたときに計算する
		/// </summary>
		protected override void OnActivated()
		{
			try
			{
				// A finished measurement takes priority; the coordinate-selection result is
				// handled only when no measurement is pending.
				base.OnActivated();

				// 計測したとき~！
				if(m_Data.MeasureEnd)
				{
					// ユーザー指定横断計測の場合は、データを変更
					m_Data.UserXSectionMeasureCoordinate = m_Data.DataCenter.CurrentStation.GetTargetCoordinate(m_Data.TSRawData);

					// 横断の計算
					CalcResultStatus calcStatus = CalcXSection();
					// A section that could not be computed is not handed on.
					if(calcStatus == CalcResultStatus.Success || calcStatus == CalcResultStatus.Bend)
					{
						// Success and Bend are both accepted; any other status blanks the combo
						// box and warns.
						comboBox_Center.Text = m_Data.XSection.Name;
					}
					else
					{
						comboBox_Center.Text = "";
						MesBox.Show(Properties.Resources.WarningCannotCalcXSection, MessageBoxIcon.Warning);
					}

					// Reset so that a later activation does not recompute from the same
					// measurement.
					m_Data.MeasureEnd = false;
				}
				// 座標リストから帰ってきたとき
				else if(m_CoordSelectOK)
				{
					// フラグを戻す
					m_CoordSelectOK = false;

					// 座標コンボボックスに座標を登録
					this.comboBox_Center.Text = AppResources.AddPlus(m_CoordCenter.PointName);
					// The text written here passes through GetCenterName on Next, which removes
					// one trailing '+'.
					this.comboBox_Center.Focus();
					// Puts the caret at the end with nothing selected.
					this.comboBox_Center.Select(this.comboBox_Center.Text.Length, 0);
				}
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

        /// <summary>
		/// NT２０００ メニューの「終了」イベント
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, System.EventArgs e)
		{
			try
			{
				// 「終了」を選択
				if(MesBox.Show(Properties.Resources.QueMes_EndStakeout, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// true here, versus false for the Prev button.
					CloseAll(true);
				}
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// ＴＳクリックイベント[Bind; OnMenuItemTSClick()]
		/// </summary>
		protected internal override void OnButtonTSClicked()
		{
			try
			{
				// Modulation start flag
				bool moduleStart = !m_Data.DataCenter.CurrentStation.SetupDone;
				// 局検測実施
				if (m_Data.StationSetup.CheckStationSetupModule()) ChkStationDimension(moduleStart);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}

		/// <summary>
		/// NT２０００　ロードの終了イベント
		/// </summary>
		protected override void OnMenuItemRoadClick(object sender, System.EventArgs e)
		{
			try
			{
				// 基本クラスの処理を行う
				base.OnMenuItemRoadClick(sender, e);

				// false skips the registry, so the current mode is kept while the section list and
				// radio buttons are rebuilt.
				InitializeModue(false);
			}
			catch(Exception exc)
			{
				ExceptionMessage.Show(exc);
			}
		}
		#endregion Handle Page Events

		#region 初期設定（レジストリ）アクセス用メソッド
		/// <summary>
		/// 初期設定（レジストリ）の読み込み
		/// </summary>
		static private bool ReadReg(string kyePath, ref RecordModuleData.FormCtrlXSectionType type, ref bool check3D)
		{
			// チェック
			if(!string.IsNullOrEmpty(kyePath))
			{
				// 方法:Control/User
				int value = (int)RegistryMgr.GetValue(kyePath, RoadPointWayRegKey, 0);
				// Any nonzero value maps to User; a missing value defaults to 0, so Control and an
				// unchecked 3D box are the defaults.
				type = (value == 0) ? RecordModuleData.FormCtrlXSectionType.Control : RecordModuleData.FormCtrlXSectionType.User;

				// ３次元:有無
				value = (int)RegistryMgr.GetValue(kyePath, RoadPoint3DRegKey, 0);
				check3D = (value == 0) ? false : true;

				return true;
			}

			return false;
		}

		/// <summary>
		/// 初期設定（レジストリ）に書き込み
		/// </summary>
		static private bool WriteReg(string kyePath, RecordModuleData.FormCtrlXSectionType type, bool check3D)
		{
			// チェック
			if(!string.IsNullOrEmpty(kyePath))
			{
				// 方法:Control/User
				int value = (type == RecordModuleData.FormCtrlXSectionType.Control) ? 0 : 1;
				// Mirror of ReadReg's mapping, so a value written here reads back as the same
				// mode.
				RegistryMgr.SetValue(kyePath, RoadPointWayRegKey, value);


				// ３次元:有無
				value = check3D ? 1 : 0;
				RegistryMgr.SetValue(kyePath, RoadPoint3DRegKey, value);

				// Nothing is written and false is returned when the key path is empty.
				return true;
			}

			return false;
		}
		#endregion

		#region NT2000 - 画面設定メソッド
		/// <summary>
		/// 道路入力方法設定。
		/// </summary>
		private void SetFormCtrl()
		{
			// 横断入力方法を設定する
			SetFormCtrl(m_Data.XSectionType);
		}

		/// <summary>
		/// 画面入力方法設定. ここで一回画面を操作する。Pansel
		/// </summary>
		/// <param name="type">横断入力方法</param>
		private void SetFormCtrl(RecordModuleData.FormCtrlXSectionType type)
		{
			// 方法:Control/User
			bool bControl = (type == RecordModuleData.FormCtrlXSectionType.Control);

			// 表示項目:Control/User Panel表示
			SetVisiblePanel(bControl ,ref panel_ControlXSection, ref panel_CumulativeDist);

			// 表示ボタン SPAN
			SetVisibleButton(!bControl ,ref button_Span, ref button_Msr);

			// ヘルプイメージ:横断選択/計測
			SetHelpImage(bControl, ref pictureBox_Mes);

			// ヘルプテキスト:横断選択/計測
			SetHelpText(bControl, ref textBox_Mes);

			// 既知横断名
			this.textBox_existedXSection.Text = string.Empty;

            // ComboBox内容を戻す。Stackは座標ー＞累積を利用
            this.comboBox_Center.ReadStack(StakeoutRoad.StackCumulativeDist, string.Empty);

		}

		/// <summary>
		/// Control/User Panel表示
		/// </summary>
		static private bool SetVisiblePanel(bool visible, ref System.Windows.Forms.Panel panelControl, ref System.Windows.Forms.Panel panelUser)
		{
			// チェック.
			if(panelControl != null && panelUser != null)
			{
				// 表示設定
				panelControl.Visible = visible;
				// The two panels are mutually exclusive: Control shows the known-section panel,
				// User shows the center-point panel.
				panelUser.Visible = !visible;

				return true;
			}

			return false;
		}

		/// <summary>
		/// SPAN、MSBボタン表示
		/// </summary>
		static private bool SetVisibleButton(bool visible, ref BaseButton button_Span, ref BaseButton button_Msr)
		{
			// チェック.
			if(button_Span != null && button_Msr != null)
			{
				// 表示設定
				button_Span.Visible = visible;
				// Both buttons share one flag; SetFormCtrl passes !bControl, so span and measure
				// appear only in User mode.
				button_Msr.Visible = visible;

				return true;
			}

			return false;
		}

		/// <summary>
		/// ヘルプイメージ:横断選択/計測
		/// </summary>
		static private bool SetHelpImage(bool mode, ref BasePictureBox pictureBox)
		{
			// チェック.
			if(pictureBox != null)
			{
				// true (Control) shows the selection image, false (User) the measurement image.
				pictureBox.Image = mode ? AppResources.LoadBitMap(BitMapType.Stakeout_RoadPointSelect ) : AppResources.LoadBitMap(BitMapType.Stakeout_RoadPointMeasure );

				return true;
			}

			return false;
		}

		/// <summary>
		/// ヘルプテキスト:横断選択/計測
		/// </summary>
		static private bool SetHelpText(bool mode, ref TextBox textBox)
		{
			// チェック
			if(textBox != null)
			{
				// Same mode split as the help image.
				textBox.Text = mode ? Properties.Resources.SelectCurrentXSectionMessage : Properties.Resources.MeasurePointOfXSectionMessage;

				return true;
			}

			return false;
		}
		#endregion

		#region NT2000
		/// <summary>
		/// 局検測３次元判別
		/// </summary>
		private void ChkStationDimension(bool mode)
		{
			// 局検測、最終終了の場合
			if(m_Data.DataCenter.CurrentStation.SetupDone)
			{
				// Z = 0 なら使用不可
				if(m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty)
				{
					// Acts only after station setup is done. A Z equal to Distance.DataEmpty
					// forces 3D off and disables the box; otherwise the box is enabled and checked
					// only when mode is true. Before setup, nothing changes.
					this.checkBox_3D.Checked = false;
					this.checkBox_3D.Enabled = false;
				}
				// 有効可能時（Zあり）
				else
				{
					// 必ず３次元チェック
					if(mode) this.checkBox_3D.Checked = true;
					// 有効
					this.checkBox_3D.Enabled = true;
				}
			}
		}

		/// <summary>
		/// 横断選択データ設定
		/// </summary>
		private void DspSelectXSection()
		{
			// Replaces the shared section reference with the dialog's selection rather than
			// copying into the old object.
			m_Data.XSection = m_Data.XSectionControl.SelectedXSection;

			// 名称の書き換え
			this.textBox_existedXSection.Text = m_Data.XSection.Name;
		}

		/// <summary>
		/// 横断選択チェック（クリックOK)
		/// </summary>
		private bool ChkSelectXSection()
		{
			// 道路コントロール影響.
			RecordModuleData.FormCtrlXSectionType controlType = m_Data.XSectionType;

			// Control.
			if(controlType == RecordModuleData.FormCtrlXSectionType.Control)
			{
				// 横断データをチェック
				if(m_Data.XSection.ComposedPoints == null || (m_Data.XSection.ComposedPoints != null && m_Data.XSection.ComposedPoints.Count == 0))
				{
					// Control mode needs a selected section with at least one composed point; null
					// and empty lists are both rejected.
					MesBox.Show(Properties.Resources.WarningNoXSectionSelect, MessageBoxIcon.Warning);
					return false;
				}

				// 横断番号登録
				for(int i = 0; i < m_Data.XSectionList.Count; i++)
				{
					// The match is by BuildFormID; if none matches, XSectionIndex keeps its
					// previous value, which is -1 after initialization.
					if(m_Data.XSectionList[i].BuildFormID == m_Data.XSection.BuildFormID)
					{
						m_Data.XSectionIndex = i;
						break;
					}
				}
			}
			// User
			else
			{
				// 文字数が 0 の時はメッセージを吐いて終わり
				if( 0 == this.comboBox_Center.Text.Length)
				{
					// An empty center name is rejected before any road calculation.
					MesBox.Show(Properties.Resources.WarningNoNumber, MessageBoxIcon.Warning);
					return false;
				}

				// チェック
				if(!CheckXSection()) return false;
			}

			return true;
		}

		/// <summary>
		/// 横断算出
		/// </summary>
		private bool CheckXSection()
		{
			//「計算」

			// 文字列末尾の+を除去
			string name = GetCenterName();
			// Written back so the box shows the name without the trailing '+'.
			this.comboBox_Center.Text = name;

			// 横断があるかどうか
			if(!XSectionControl.CheckXsectionList(m_Data.DataCenter))
			{
				RoadPosition pos = null;
				// With no known sections, the named point's road position becomes a one-point
				// section whose only point is the road center, at CL length 0. Its name comes from
				// the cumulative distance when User is checked, else the typed name.
				if(!ListMapSelectRoadForm.CalcRoadPosition(m_Data.DataCenter, ListMapSelectRoadForm.TypeSelect.Name, name, Properties.Resources.WarningNoCalc, out pos))
				{
					return false;
				}

				// 横断データ
				m_Data.XSection.Clear();
				m_Data.XSection.StationNo = -999;
				m_Data.XSection.ComposedPoints = new List<ComposedPoint>();
				ComposedPoint cpnt = new ComposedPoint();
				cpnt.Coordinate = new Coordinate((double)pos.CenterCoord.N, (double)pos.CenterCoord.E, (double)pos.CenterCoord.Z);
				cpnt.Height = pos.CenterCoord.Z;
				cpnt.CLLength = 0.0;
				cpnt.Code = "Fn0";
				m_Data.XSection.ComposedPoints.Add(cpnt);
				m_Data.XSection.CumulativDist = pos.CumulativeDist;
				m_Data.XSection.CenterCoordinate = new Coordinate((double)pos.CenterCoord.N, (double)pos.CenterCoord.E, (double)pos.CenterCoord.Z);
				// 横断名をclに合わせる
				if(this.radioButton_UserXSection.Checked)
				{
					// 横断名を計算で再定義
					m_Data.XSection.Name = XSectionControlEx.GetXsectionName(m_Data.XSection.CumulativDist);
				}
				else
				{
					m_Data.XSection.Name = name;
				}
			}
			else
			{
				// 砂時計
				Cursor.Current = Cursors.WaitCursor;

				// 道路位置を算出
				RoadPosition pos = null;
				// With known sections, a full section is computed at the point's cumulative
				// distance; the cursor is restored on both the failure and success paths.
				if(!ListMapSelectRoadForm.CalcRoadPosition(m_Data.DataCenter, ListMapSelectRoadForm.TypeSelect.Name, name, Properties.Resources.WarningNoCalc, out pos))
				{
					Cursor.Current = Cursors.Default;
					return false;
				}

				// 横断計算
				m_Data.XSection = new XSection();
				// A new XSection is assigned rather than clearing the existing object, so the
				// previous section object is not changed.
				CalcResultStatus calcStatus = XSectionControlEx.CalcXSection(m_Data.DataCenter, pos.CumulativeDist, m_Data.XSection, m_Data.DataCenter.XSectType);

				Cursor.Current = Cursors.Default;

				// A section that could not be computed is not handed on.
				if(calcStatus == CalcResultStatus.Fail)
				{
					MesBox.Show(Properties.Resources.WarningCannotCalcXSection, MessageBoxIcon.Warning);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 中心の名称を取り出し
		/// </summary>
		private string GetCenterName()
		{
			// 書き込まれた名称を取り出し
			string name = this.comboBox_Center.Text;
			int size = name.Length;

			// 文字列末尾が+なら、文字列を除去
			int num = size - 1;
			// Removes at most one trailing '+': "12+" becomes "12" and "12++" becomes "12+". For
			// an empty string num is -1, so it is returned unchanged.
			if(0 <= num && num < size && name[num] == '+')
			{
				name = name.Remove(num, 1);
			}

			return name;
		}

		/// <summary>
		/// 横断算出の実施
		/// </summary>
		private CalcResultStatus CalcXSection()
		{
			// 最寄点算出
			RoadPosition pos = RoadCalc.CalcAsBuilt( m_Data.DataCenter
													,m_Data.UserXSectionMeasureCoordinate
													,m_Data.BaseCalcAsBuiltData.CumulativeBP
													,m_Data.BaseCalcAsBuiltData.CumulativeEP
													,false);

			// 逸脱
			if(pos == null) return CalcResultStatus.Fail;

			// 横断を算出
			m_Data.XSection = new XSection();
			// pos is null when the measured coordinate yields no road position within the BP–EP
			// range, and the method then returns Fail; otherwise the section is computed at the
			// nearest cumulative distance.
			return XSectionControlEx.CalcXSection(m_Data.DataCenter, pos.CumulativeDist, m_Data.XSection, m_Data.DataCenter.XSectType);
		}

		/// <summary>
		/// 入力テキストの選択を解除
		/// </summary>
		private void DeselectText()
		{
			// Focus()後、入力テキストをすべて選択していることと同等の動作をするのは以下の場合
			this.comboBox_Center.SelectionLength = 0;								// テキスト選択中の文字数
			// Clears any selection and puts the caret after the last character, so new input
			// appends instead of replacing the text.
			this.comboBox_Center.SelectionStart = this.comboBox_Center.Text.Length;	// テキスト選択先頭位置
		}
		#endregion NT2000

		#region デザイナ
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed components are released, and only when called with disposing true.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 画面部品の初期化
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoadPointInitialForm));
			this.radioButton_UserXSection = new System.Windows.Forms.RadioButton();
			this.radioButton_ControlXSection = new System.Windows.Forms.RadioButton();
			this.label_XSection = new System.Windows.Forms.Label();
			this.panel_ControlXSection = new System.Windows.Forms.Panel();
			this.textBox_existedXSection = new TextBoxString(this.components);
			this.button_XSecList = new BaseButton();
			this.button_XSecMap = new BaseButton();
			this.checkBox_3D = new System.Windows.Forms.CheckBox();
			this.panel_CumulativeDist = new System.Windows.Forms.Panel();
			this.button_CPntMap = new BaseButton();
			this.button_CPntList = new BaseButton();
			this.comboBox_Center = new ComboBoxString(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.panel_ControlXSection.SuspendLayout();
			this.panel_CumulativeDist.SuspendLayout();
			this.SuspendLayout();
			//
			// pictureBox_Mes
			//
			resources.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			//
			// textBox_Mes
			//
			resources.ApplyResources(this.textBox_Mes, "textBox_Mes");
			//
			// button_First
			//
			resources.ApplyResources(this.button_First, "button_First");
			//
			// button_Second
			//
			resources.ApplyResources(this.button_Second, "button_Second");
			this.button_Second.Click += new System.EventHandler(this.button_Measure_Click);
			//
			// button_Third
			//
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Span_Click);
			//
			// button_Fourth
			//
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_StationSetup_Click);
			//
			// panel_Top
			//
			this.panel_Top.Controls.Add(this.panel_CumulativeDist);
			this.panel_Top.Controls.Add(this.checkBox_3D);
			this.panel_Top.Controls.Add(this.panel_ControlXSection);
			this.panel_Top.Controls.Add(this.label_XSection);
			this.panel_Top.Controls.Add(this.radioButton_UserXSection);
			this.panel_Top.Controls.Add(this.radioButton_ControlXSection);
			//
			// radioButton_UserXSection
			//
			resources.ApplyResources(this.radioButton_UserXSection, "radioButton_UserXSection");
			this.radioButton_UserXSection.Name = "radioButton_UserXSection";
			this.radioButton_UserXSection.CheckedChanged += new System.EventHandler(this.radioButton_UserXSection_CheckedChanged);
			//
			// radioButton_ControlXSection
			//
			resources.ApplyResources(this.radioButton_ControlXSection, "radioButton_ControlXSection");
			this.radioButton_ControlXSection.Name = "radioButton_ControlXSection";
			this.radioButton_ControlXSection.CheckedChanged += new System.EventHandler(this.radioButton_ControlXSection_CheckedChanged);
			//
			// label_XSection
			//
			resources.ApplyResources(this.label_XSection, "label_XSection");
			this.label_XSection.Name = "label_XSection";
			//
			// panel_ControlXSection
			//
			this.panel_ControlXSection.BackColor = System.Drawing.Color.White;
			this.panel_ControlXSection.Controls.Add(this.textBox_existedXSection);
			this.panel_ControlXSection.Controls.Add(this.button_XSecList);
			this.panel_ControlXSection.Controls.Add(this.button_XSecMap);
			resources.ApplyResources(this.panel_ControlXSection, "panel_ControlXSection");
			this.panel_ControlXSection.Name = "panel_ControlXSection";
			//
			// textBox_existedXSection
			//
			resources.ApplyResources(this.textBox_existedXSection, "textBox_existedXSection");
			this.textBox_existedXSection.Name = "textBox_existedXSection";
			this.textBox_existedXSection.Null = true;
			this.textBox_existedXSection.TwoByte = StringType.TwoByte;
			//
			// button_XSecList
			//
			this.button_XSecList.ButtonType = ButtonType.Normal;
			this.button_XSecList.Icon = ((System.Drawing.Icon)(resources.GetObject("button_XSecList.Icon")));
			this.button_XSecList.Icon_Disable = null;
			this.button_XSecList.ImagePosition = ImagePosition.Center;
			resources.ApplyResources(this.button_XSecList, "button_XSecList");
			this.button_XSecList.Name = "button_XSecList";
			this.button_XSecList.Click += new System.EventHandler(this.button_XSecList_Click);
			//
			// button_XSecMap
			//
			this.button_XSecMap.ButtonType = ButtonType.Normal;
			this.button_XSecMap.Icon = ((System.Drawing.Icon)(resources.GetObject("button_XSecMap.Icon")));
			this.button_XSecMap.Icon_Disable = null;
			this.button_XSecMap.ImagePosition = ImagePosition.Center;
			resources.ApplyResources(this.button_XSecMap, "button_XSecMap");
			this.button_XSecMap.Name = "button_XSecMap";
			this.button_XSecMap.Click += new System.EventHandler(this.button_XSecMap_Click);
			//
			// checkBox_3D
			//
			resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
			this.checkBox_3D.Name = "checkBox_3D";
			//
			// panel_CumulativeDist
			//
			this.panel_CumulativeDist.BackColor = System.Drawing.Color.White;
			this.panel_CumulativeDist.Controls.Add(this.button_CPntMap);
			this.panel_CumulativeDist.Controls.Add(this.button_CPntList);
			this.panel_CumulativeDist.Controls.Add(this.comboBox_Center);
			resources.ApplyResources(this.panel_CumulativeDist, "panel_CumulativeDist");
			this.panel_CumulativeDist.Name = "panel_CumulativeDist";
			//
			// button_CPntMap
			//
			this.button_CPntMap.ButtonType = ButtonType.Normal;
			this.button_CPntMap.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntMap.Icon")));
			this.button_CPntMap.Icon_Disable = null;
			this.button_CPntMap.ImagePosition = ImagePosition.Center;
			resources.ApplyResources(this.button_CPntMap, "button_CPntMap");
			this.button_CPntMap.Name = "button_CPntMap";
			this.button_CPntMap.Click += new System.EventHandler(this.button_CPntMap_Click);
			//
			// button_CPntList
			//
			this.button_CPntList.ButtonType = ButtonType.Normal;
			this.button_CPntList.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntList.Icon")));
			this.button_CPntList.Icon_Disable = null;
			this.button_CPntList.ImagePosition = ImagePosition.Center;
			resources.ApplyResources(this.button_CPntList, "button_CPntList");
			this.button_CPntList.Name = "button_CPntList";
			this.button_CPntList.Click += new System.EventHandler(this.button_CPntList_Click);
			//
			// comboBox_Center
			//
			this.comboBox_Center.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Center.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Center.JobDepend = true;
			resources.ApplyResources(this.comboBox_Center, "comboBox_Center");
			this.comboBox_Center.Name = "comboBox_Center";
			this.comboBox_Center.Null = true;
			this.comboBox_Center.TwoByte = StringType.TwoByte;
			this.comboBox_Center.Type = ComboBoxStringType.Road;
			this.comboBox_Center.UseSIP_NTKeyPad = true;
			this.comboBox_Center.SelectedIndexChanged += new System.EventHandler(this.Event_comboBoxCenter_SelectedIndexChanged);
			this.comboBox_Center.GotFocus += new System.EventHandler(this.Event_comboBoxCenter_GotFocus);
			//
			// RoadPointInitialForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.Next;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_road_point";
			this.MenuItemEndVisible = true;
			this.MenuItemRoadVisible = true;
			this.Name = "RoadPointInitialForm";
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_ControlXSection.ResumeLayout(false);
			this.panel_CumulativeDist.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

	}
}
