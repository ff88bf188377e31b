/*
 * Drives the batter rail setup page, where the cross-section comes either from an existing
 * cross-section picked from a list or map (ControlXSection) or from a road position given as a
 * center point name or derived from a measured point (UserXSection). The radio buttons set
 * m_Data.BatterRailType, and SetViewData swaps the visible panel, message, picture and
 * Second/Third buttons to match. Handlers that open a selector or another page first record
 * m_Data.BatterRailPhase; OnActivated reads that phase when the form is active again, applies the
 * measured or picked point, then resets the phase to Setup_Default. Next checks station setup and
 * the input before moving to the Measure page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Road;
using ObveDex.Mobile.StationSetup;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;


namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 水糸設置
	/// </summary>
	internal sealed class BatterRailInitialForm : BaseFormNextPrevPicture
	{
		//レジストリ定義
		private const string UserXSectionNumberReg = @"BatterRail\UserXSectionNumber";           //測点番号
		private const string UserXSectionPlusReg = @"BatterRail\UserXSectionPlus";
		/// <summary>
		/// Stack key from which SetComboBoxItems reads the cumulative distance combobox history.
		/// </summary>
		private const string UserCumulativeDist = @"BatterRail\CumulativeDist";					//距離程リスト

		private System.ComponentModel.IContainer components;
		private BaseButton button_XSecMap;
		private BaseButton button_XSecList;
		private System.Windows.Forms.Label label_XSection;
		private System.Windows.Forms.RadioButton radioButton_UserXSection;
		private System.Windows.Forms.RadioButton radioButton_ControlXSection;
		private System.Windows.Forms.Panel panel_ControlXSection;
		private TextBoxString textBox_existedXSection;
		private System.Windows.Forms.Panel panel_CumulativeDist;
		private ComboBoxString comboBox_Center;
		private BaseButton button_CPntList;
		private BaseButton button_CPntMap;
		/// <summary>
		/// Shared page data handed in by the constructor: the mode, the selected XSection, the
		/// phase and the station setup, which the handlers read and update.
		/// </summary>
		private BatterRailData m_Data;
		/// <summary>
		/// Alias for the base form's button_Second, assigned by SetButtonInstance and null until
		/// then.
		/// </summary>
		private BaseButton button_Span;
		/// <summary>
		/// Alias for the base form's button_Third, assigned by SetButtonInstance and null until
		/// then.
		/// </summary>
		private BaseButton button_Measure;
				
		//予想波形選択で使用
		private NamePrmIO m_NamePrm = new NamePrmIO();		//幅員名取得
		/// <summary>
		/// Center point passed to the selectors and replaced by the chosen coordinate when
		/// Event_SelectCoordButtonOK_Click fires.
		/// </summary>
		private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();
		

		/// <summary>
		/// 点名選択モジュール
		/// </summary>
		private CoordSelectModule m_CoordSelect;
		/// <summary>
		/// Set when a center point pick is confirmed; OnActivated clears it as it applies the pick,
		/// so each confirmation fills the combobox once.
		/// </summary>
		private bool m_CoordSelectOK;
		/// <summary>
		/// One-shot timer that moves the combobox caret to the end shortly after a list item is
		/// picked.
		/// </summary>
		private Timer m_StackTimer = new Timer();

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatterRailInitialForm));
			this.radioButton_ControlXSection = new System.Windows.Forms.RadioButton();
			this.radioButton_UserXSection = new System.Windows.Forms.RadioButton();
			this.label_XSection = new System.Windows.Forms.Label();
			this.button_XSecList = new BaseButton();
			this.button_XSecMap = new BaseButton();
			this.panel_ControlXSection = new System.Windows.Forms.Panel();
			this.textBox_existedXSection = new TextBoxString(this.components);
			this.panel_CumulativeDist = new System.Windows.Forms.Panel();
			this.comboBox_Center = new ComboBoxString(this.components);
			this.button_CPntList = new BaseButton();
			this.button_CPntMap = new BaseButton();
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
			this.button_Second.Click += new System.EventHandler(this.button_Span_Click);
			// 
			// button_Third
			// 
			resources.ApplyResources(this.button_Third, "button_Third");
			this.button_Third.Click += new System.EventHandler(this.button_Third_Click);
			// 
			// button_Fourth
			// 
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			this.button_Fourth.Click += new System.EventHandler(this.button_Fourth_Click);
			// 
			// panel_Top
			// 
			this.panel_Top.Controls.Add(this.panel_CumulativeDist);
			this.panel_Top.Controls.Add(this.panel_ControlXSection);
			this.panel_Top.Controls.Add(this.label_XSection);
			this.panel_Top.Controls.Add(this.radioButton_UserXSection);
			this.panel_Top.Controls.Add(this.radioButton_ControlXSection);
			// 
			// radioButton_ControlXSection
			// 
			resources.ApplyResources(this.radioButton_ControlXSection, "radioButton_ControlXSection");
			this.radioButton_ControlXSection.Name = "radioButton_ControlXSection";
			this.radioButton_ControlXSection.CheckedChanged += new System.EventHandler(this.radioButton_ControlXSection_CheckedChanged);
			// 
			// radioButton_UserXSection
			// 
			resources.ApplyResources(this.radioButton_UserXSection, "radioButton_UserXSection");
			this.radioButton_UserXSection.Name = "radioButton_UserXSection";
			this.radioButton_UserXSection.CheckedChanged += new System.EventHandler(this.radioButton_UserXSection_CheckedChanged);
			// 
			// label_XSection
			// 
			resources.ApplyResources(this.label_XSection, "label_XSection");
			this.label_XSection.Name = "label_XSection";
			// 
			// button_XSecList
			// 
			this.button_XSecList.ButtonType = ButtonType.Normal;
			this.button_XSecList.Icon = ((System.Drawing.Icon)(resources.GetObject("button_XSecList.Icon")));
			this.button_XSecList.Icon_Disable = null;
			this.button_XSecList.ImagePosition = ImagePosition.Left;
			resources.ApplyResources(this.button_XSecList, "button_XSecList");
			this.button_XSecList.Name = "button_XSecList";
			this.button_XSecList.Click += new System.EventHandler(this.button_XSecList_Click);
			// 
			// button_XSecMap
			// 
			this.button_XSecMap.ButtonType = ButtonType.Normal;
			this.button_XSecMap.Icon = ((System.Drawing.Icon)(resources.GetObject("button_XSecMap.Icon")));
			this.button_XSecMap.Icon_Disable = null;
			this.button_XSecMap.ImagePosition = ImagePosition.Left;
			resources.ApplyResources(this.button_XSecMap, "button_XSecMap");
			this.button_XSecMap.Name = "button_XSecMap";
			this.button_XSecMap.Click += new System.EventHandler(this.button_XSecMap_Click);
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
			// panel_CumulativeDist
			// 
			this.panel_CumulativeDist.BackColor = System.Drawing.Color.White;
			this.panel_CumulativeDist.Controls.Add(this.button_CPntMap);
			this.panel_CumulativeDist.Controls.Add(this.button_CPntList);
			this.panel_CumulativeDist.Controls.Add(this.comboBox_Center);
			resources.ApplyResources(this.panel_CumulativeDist, "panel_CumulativeDist");
			this.panel_CumulativeDist.Name = "panel_CumulativeDist";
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
			this.comboBox_Center.GotFocus += new System.EventHandler(this.Event_comboBoxCenter_GotFocus);
			this.comboBox_Center.SelectedIndexChanged += new System.EventHandler(this.Event_comboBoxCenter_SelectedIndexChanged);
			// 
			// button_CPntList
			// 
			this.button_CPntList.ButtonType = ButtonType.Normal;
			this.button_CPntList.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntList.Icon")));
			this.button_CPntList.Icon_Disable = null;
			this.button_CPntList.ImagePosition = ImagePosition.Left;
			resources.ApplyResources(this.button_CPntList, "button_CPntList");
			this.button_CPntList.Name = "button_CPntList";
			this.button_CPntList.Click += new System.EventHandler(this.button_CPntList_Click);
			// 
			// button_CPntMap
			// 
			this.button_CPntMap.ButtonType = ButtonType.Normal;
			this.button_CPntMap.Icon = ((System.Drawing.Icon)(resources.GetObject("button_CPntMap.Icon")));
			this.button_CPntMap.Icon_Disable = null;
			this.button_CPntMap.ImagePosition = ImagePosition.Left;
			resources.ApplyResources(this.button_CPntMap, "button_CPntMap");
			this.button_CPntMap.Name = "button_CPntMap";
			this.button_CPntMap.Click += new System.EventHandler(this.button_CPntMap_Click);
			// 
			// BatterRailInitialForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ButtonCancelType.Prev;
			this.ButtonOKType = ButtonOKType.Next;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "so_btrail";
			this.MenuItemEndVisible = true;
			this.MenuItemJobInfoVisible = true;
			this.MenuItemRoadVisible = true;
			this.Name = "BatterRailInitialForm";
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.panel_ControlXSection.ResumeLayout(false);
			this.panel_CumulativeDist.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data"></param>
		public BatterRailInitialForm(BatterRailData data)
		{
			// Any exception is shown and not rethrown, so the form can open only partly
			// initialized.
			try
			{
				m_Data = data;
				m_NamePrm.Read();
				// Starts with an empty XSection so the list and map selectors receive a current
				// cross-section even before anything is picked.
				m_Data.XSection = new XSection();

				InitializeComponent();

				// InitializeSelectCoord binds comboBox_Center, so it must come after
				// InitializeComponent creates the combobox.
				InitializeSelectCoord();
				// Must run before SetViewData, which OnPageLoad calls, because ShowMeasureButton
				// uses these aliases.
				SetButtonInstance();

				m_StackTimer.Interval = 100;
				m_StackTimer.Tick += new EventHandler(StackSelectTick);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 座標選択モジュール初期化
		/// </summary>
		private void InitializeSelectCoord()
		{
			// The selector searches m_Data.DataCenter and reports a confirmed choice through
			// ButtonOKClick.
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			this.m_CoordSelect.ButtonOKClick += new EventHandler(Event_SelectCoordButtonOK_Click);
			this.m_CoordSelect.ComboBox = comboBox_Center;
		}


		#region -----イベント処理-----

		/// <summary>
		/// ラジオボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_ControlXSection_CheckedChanged(object sender, EventArgs e)
		{
			//既定の断面図で設置
			if (radioButton_ControlXSection.Checked)
			{
				// Layout is suspended while panels and buttons swap visibility, so the page
				// redraws once.
				SuspendLayout();

				//表示項目
				m_Data.BatterRailType = BatterRailData.BatterRailDefMethod.ControlXSection;
				// SetViewData reads BatterRailType, so the type is set first; clearing the
				// measured flag and the picked name then makes CheckInputData ask for a new
				// cross-section.
				SetViewData();
				//定義方法変更
				m_Data.UserXsectionMeasured = false;

				//既定の断面図を選択
				textBox_existedXSection.Text = string.Empty;

				ResumeLayout();
			}
		}

		/// <summary>
		/// ラジオボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_radioButton_UserXSection_CheckedChanged(object sender, EventArgs e)
		{
			//現断面図で設置
			if (radioButton_UserXSection.Checked)
			{
				SuspendLayout();

				//水糸設置方法
				m_Data.BatterRailType = BatterRailData.BatterRailDefMethod.UserXSection;
				// Only the measured flag is reset in this mode; the combobox text is kept.
				SetViewData();
				//定義方法変更
				m_Data.UserXsectionMeasured = false;

				ResumeLayout();
			}
		}

		/// <summary>
		/// ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_XSecList_Click(object sender, EventArgs e)
		{
			try
			{
				//リスト表示
				DialogResult dialog_result = m_Data.XSectionControl.ListSelect(m_Data.XSection);
				// On any result other than OK, the previous XSection and text stay as they were.
				if (dialog_result == DialogResult.OK)
				{
					// Apart from the clears on page load and on switching to this mode, the
					// read-only text box is set only here and in the map handler, and
					// CheckInputData treats a non-empty name as proof of a pick.
					m_Data.XSection = m_Data.XSectionControl.SelectedXSection;
					textBox_existedXSection.Text = m_Data.XSection.Name;
				}
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_XSecMap_Click(object sender, EventArgs e)
		{
			try
			{
				//図から選ぶ選択画面表示
				DialogResult dialog_result = m_Data.XSectionControl.MapSelect(m_Data.XSection);
				// Same flow as the list handler, using the map picker instead.
				if (dialog_result == DialogResult.OK)
				{
					m_Data.XSection = m_Data.XSectionControl.SelectedXSection;
					textBox_existedXSection.Text = m_Data.XSection.Name;
				}
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_CPntList_Click(object sender, EventArgs e)
		{
			try
			{
				//リスト表示
				m_CoordSelect.SearchPointType =  CoordSelectModule.Type.CenterPoint;
				// The phase is set after the selector call so OnActivated applies the pick; the
				// point itself arrives only if the OK event fired.
				m_CoordSelect.SelectListCoord(this, m_CoordCenter);
				this.m_Data.BatterRailPhase = BatterRailPhase.Setup_CenterPoint;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_CPntMap_Click(object sender, EventArgs e)
		{
			try
			{
				//図から選択表示
				m_CoordSelect.SearchPointType =  CoordSelectModule.Type.CenterPoint;
				m_CoordSelect.SelectMapCoord(this, m_CoordCenter);
				this.m_Data.BatterRailPhase = BatterRailPhase.Setup_CenterPoint;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 座標選択処理OK
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_SelectCoordButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// Stores the chosen point and flags it; OnActivated then writes its name into the
				// combobox.
				this.m_CoordCenter = this.m_CoordSelect.SurveyCoordinate;
				this.m_CoordSelectOK = true;
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// スパン設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_buttonSpan_Click(object sender, EventArgs e)
		{
			try
			{
				// Edits BaseCalcAsBuiltData, whose CumulativeBP and CumulativeEP are later passed
				// to the as-built search in CalcXSection; the dialog is disposed on close.
				using (CalcAsBuildPageManage calcAsBuildPM = new CalcAsBuildPageManage(m_Data.BaseCalcAsBuiltData))
				{
					calcAsBuildPM.ShowDialog();
				}
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 前へボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_Prev_Click(object sender, EventArgs e)
		{
			// Closes with false; the End menu instead closes with true after confirmation.
			try
			{
				//閉じる
				CloseAll(false);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 次へボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_Next_Click(object sender, EventArgs e)
		{
			try
			{
				// Next only requires a 2D station setup, unlike the Measure button, which also
				// rejects a station without height.
				if (!m_Data.StationSetup.CheckStationSetup(Dimention.Dimention_2D))
				{
					return;
				}

				//必要事項の確認
				if (!CheckInputData())
				{
					return;
				}
                try
                {
                    //水糸施工実行画面へ
                    this.m_Data.BatterRailPhase = BatterRailPhase.Measure_Initial;
                    // Measure_Initial is recorded before the page move.
                    MoveToThePage((int)PageNo.Measure);
                }
                catch (Exception _e)
                {
                    ExceptionMessage.Show(_e);
                }
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 標定ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_StationSetup_Click(object sender, EventArgs e)
		{
			try
			{
				m_Data.StationSetup.StationSetupModule();
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 測点取得ボタン押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_button_Measure_Click(object sender, EventArgs e)
		{
			//標定のチェック
			if (!m_Data.StationSetup.CheckStationSetup())
			{
				return;
			}

			// An instrument Z of DataEmpty marks a 2D station, and measuring a cross-section point
			// is refused for it.
			if (m_Data.DataCenter.CurrentStation.InstrumentCoordinate.Z == Distance.DataEmpty)
			{//2次元標定点
				MesBox.Show(Resources.ErrorStationSetup2D, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				//水糸計測へ
				m_Data.BatterRailPhase = BatterRailPhase.Setup_Measure;
				//計測結果初期化
				m_Data.MeasureOK = false;
				// Setup_Measure tells OnActivated to read m_Data.TSRawData when the form is active
				// again; MeasureOK is cleared before the move.
				MoveToThePage((int)PageNo.Calc);
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }
		}

		/// <summary>
		/// 名称決定用コンボボックス処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Event_comboBoxCenter_GotFocus(object sender, EventArgs e)
		{
			//カーソル位置を末尾へ
			comboBox_Center.SelectionLength = 0;
			// Puts the caret at the end with nothing selected.
			comboBox_Center.SelectionStart = comboBox_Center.Text.Length;
		}

		private void Event_comboBoxCenter_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index -1 means no list item, so the timer is not started.
			if (this.comboBox_Center.SelectedIndex >= 0)
			{
				// The caret move is deferred to the timer tick, so it runs after this handler has
				// returned.
				this.m_StackTimer.Enabled = true;
			}
		}

		private void StackSelectTick(object sender, EventArgs e)
		{
			// Disabling first makes the tick run once per pick.
			m_StackTimer.Enabled = false;
			DeselectText();
		}
		#endregion


		/// <summary>
		/// メニュー処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			// Starts as No; only an explicit Yes closes everything.
			DialogResult result = DialogResult.No;
			//強制終了確認メッセージ
			result = MesBox.Show(Resources.FinishMessage, MessageBoxIcon.Question);
			if (DialogResult.Yes == result)
			{//メニュー閉じる
				CloseAll(true);
			}
		}

		/// <summary>
		/// レイアウトウィンドウになった時
		/// </summary>
		protected override void OnActivated()
		{
			base.OnActivated();

			// The phase is the handoff from the handler that left this form; every path through
			// this switch ends at the reset to Setup_Default, so a later activation does nothing
			// extra.
			switch (this.m_Data.BatterRailPhase)
			{
				case BatterRailPhase.Setup_Measure:
					//輪郭形状取得
					if (m_Data.TSRawData.SlopeDistance != Distance.DataEmpty)
					{
						// An empty slope distance means no reading came back, and the combobox is
						// left alone; otherwise the raw reading becomes a coordinate from the
						// current station and the cross-section is computed at that point's road
						// position.
						this.m_Data.UserXSectionMeasureCoordinate = this.m_Data.DataCenter.CurrentStation.GetTargetCoordinate(m_Data.TSRawData);
						//輪郭形状算出
						CalcResultStatus status = CalcXSection();
						// On failure the combobox is cleared so CheckInputData will demand a
						// number; a Bend status gets its own warning.
						if (status != CalcResultStatus.Success)
						{
							comboBox_Center.Text = string.Empty;

							if (status == CalcResultStatus.Bend)
							{//折れ点指定で乱数を作成した場合は起こらない
								ObveDex.Mobile.UIParts.MesBox.Show(Resources.WarMes_CannotCalcXSectionBecauseOfBend, MessageBoxIcon.Warning);
							}
							else
							{
								ObveDex.Mobile.UIParts.MesBox.Show(Resources.WarningCannotCalcXSection, MessageBoxIcon.Warning);
							}

							break;
						}
						else
						{
							// On success the combobox shows the XSection name and
							// UserXsectionMeasured marks the cross-section as measured.
							comboBox_Center.Text = m_Data.XSection.Name;

							m_Data.UserXsectionMeasured = true;
						}
					}
					break;
				case BatterRailPhase.Setup_CenterPoint:
					//距離程入力
					if (this.m_CoordSelectOK == true)
					{
						this.m_CoordSelectOK = false;
						// The flag was cleared just above, so the same pick is not applied twice;
						// the combobox gets the point name run through AppResources.AddPlus, and
						// focusing it triggers the GotFocus caret move.
						comboBox_Center.Text = AppResources.AddPlus(this.m_CoordCenter.PointName);
						this.comboBox_Center.Focus();
					}
					break;
			}

			m_Data.BatterRailPhase = BatterRailPhase.Setup_Default;
		}

		/// <summary>
		/// ページ遷移時の処理
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// Each page load resets the page to the current road data.
				InitializeModue();

			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }

		}

		/// <summary>
		/// Clears the inputs and the measured flag, chooses the mode from the road data, then
		/// reloads the history and the view.
		/// </summary>
		private void InitializeModue()
		{
			//初期化 150205 VS2010 proto落ちるため
			m_Data.UserXsectionMeasured = false;
			textBox_existedXSection.ReadOnly = true;
			textBox_existedXSection.Text = string.Empty;
			comboBox_Center.Text = string.Empty;

			// Without a valid alignment the user cross-section option is disabled and the mode is
			// forced to ControlXSection.
			if (!m_Data.DataCenter.AlignmentValid)
			{
				radioButton_UserXSection.Enabled = false;

				// Setting Checked raises the CheckedChanged handlers, which also set
				// BatterRailType and call SetViewData, but only when the value really changes.
				radioButton_ControlXSection.Checked = true;
				radioButton_UserXSection.Checked = !radioButton_ControlXSection.Checked;

				//定義方法
				m_Data.BatterRailType = BatterRailData.BatterRailDefMethod.ControlXSection;
			}
			else
			{
				//ユーザ断面ラジオボタンを有効
				radioButton_UserXSection.Enabled = true;
				// Restores the last mode from m_Data.BatterRailType; for example, with type
				// UserXSection, control becomes false and user becomes true.
				radioButton_ControlXSection.Checked = m_Data.BatterRailType != BatterRailData.BatterRailDefMethod.ControlXSection ? false : true;
				radioButton_UserXSection.Checked = !radioButton_ControlXSection.Checked;
			}

			// SetViewData is called explicitly because a restore that changes no radio raises no
			// handler.
			SetComboBoxItems();
			SetViewData();
		}

		/// <summary>
		/// The base road menu can change the road data, so the page is reinitialized afterwards to
		/// follow the current AlignmentValid.
		/// </summary>
		protected override void OnMenuItemRoadClick(object sender, EventArgs e)
		{
			try
			{
				base.OnMenuItemRoadClick(sender, e);

				InitializeModue();
			}
			catch (Exception ex) { ExceptionMessage.Show(ex); }

		}

		/// <summary>
		/// 表示されるビットマップとボタンの制御
		/// </summary>
		private void SetViewData()
		{
			//水糸設置方法
			if (m_Data.BatterRailType == BatterRailData.BatterRailDefMethod.ControlXSection)
			{
				//既定の断面図を使用
				panel_ControlXSection.Visible = true;
				panel_CumulativeDist.Visible = false;

				//説明文とビットマップ
				textBox_Mes.Text = Resources.SelectCurrentXSectionMessage;
				// The existing-cross-section mode shows the list/map panel and hides the span and
				// measure buttons, which only the user cross-section mode offers.
				pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.BatterRail_FixedXSection);
				pictureBox_Mes.Invalidate();

				//測点取得ボタン
				ShowMeasureButton(false);
			}
			else
			{
				//現断面を使用
				panel_ControlXSection.Visible = false;
				panel_CumulativeDist.Visible = true;

                //説明文とビットマップ
				textBox_Mes.Text = Resources.MeasurePointOfXSectionMessage;
				pictureBox_Mes.Image = AppResources.LoadBitMap(BitMapType.BatterRail_UserXSection);
				pictureBox_Mes.Invalidate();

				//測点取得ボタン
				ShowMeasureButton(true);
			}
		}

		/// <param name="sw"></param>
		private void ShowMeasureButton(bool sw)
		{
			// Shows or hides the span (Second) and measure (Third) buttons together.
			button_Measure.Visible = sw;
			button_Span.Visible = sw;
		}

		/// <summary>
		/// 距離程入力コンボボックス
		/// </summary>
		private void SetComboBoxItems()
		{
			//スタックリード
			this.comboBox_Center.ReadStack(UserCumulativeDist, string.Empty);
		}

		/// <summary>
		/// 入力チェック
		/// </summary>
		/// <returns></returns>
		private bool CheckInputData()
		{
			//距離程入力
			if (m_Data.BatterRailType == BatterRailData.BatterRailDefMethod.UserXSection)
			{
				// An empty entry is rejected before any road lookup.
				if (comboBox_Center.Text.Length == 0)
				{//断面番号入力なし
					MesBox.Show(Resources.WarningNoNumber, MessageBoxIcon.Warning);
					return false;
				}

				// Only after every check passes is the entry written to the history stack and the
				// first stack item selected.
				CalcResultStatus status = CalcResultStatus.Success;
				// The name without a trailing '+' is written back, so the saved history holds the
				// cleaned name.
				string centerName = GetCenterName();
				comboBox_Center.Text = centerName;
				RoadPosition roadPos = null;
				// Resolves the name as a point name; on failure the lookup receives
				// Resources.WarningNoAddDist for its message and the check stops.
				if (!ListMapSelectRoadForm.CalcRoadPosition(this.m_Data.DataCenter, ListMapSelectRoadForm.TypeSelect.Name, centerName, Resources.WarningNoAddDist, out roadPos))
				{
					return false;
				}

				// A fresh XSection is used, so the result holds only this calculation's points.
				m_Data.XSection = new XSection();
				status = XSectionControlEx.CalcXSection(this.m_Data.DataCenter, roadPos.CumulativeDist, m_Data.XSection, this.m_Data.DataCenter.XSectType);
				// The cursor is put back to default after the calculation.
				System.Windows.Forms.Cursor.Current = Cursors.Default;

				if (status == CalcResultStatus.Bend)
				{
					//折れ点指定で乱数を作成した場合は起こらない
					MesBox.Show(Resources.WarMes_CannotCalcXSectionBecauseOfBend, MessageBoxIcon.Warning);
					return false;
				}
				else if (m_Data.XSection.ComposedPoints == null || m_Data.XSection.ComposedPoints.Count == 0)
				{
					// Bend is checked first; any other result with null or no composed points also
					// fails.
					MesBox.Show(Resources.WarningNoXSectionData, MessageBoxIcon.Warning);
					return false;
				}

				//正常終了したときはレジストリに保存する
				comboBox_Center.WriteStack_AsString();

				//距離程入力画面のリスト先頭を表示する
				comboBox_Center.SelectFirstStackItem();
			}
			else
			{
                //既定の断面で
				//断面図が選択された
				if (textBox_existedXSection.Text.Length == 0)
				{
					// In the existing-cross-section mode only a list or map pick fills this
					// read-only text box.
					MesBox.Show(Resources.WarningNotSelect, MessageBoxIcon.Warning);
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// 測点名抽出
		/// </summary>
		/// <returns></returns>
		private string GetCenterName()
		{
			string name = comboBox_Center.Text;
			// pos is the last index, or -1 for empty text, which leaves the name as it is; only
			// one trailing '+' is removed, so "100+" becomes "100" and "100++" becomes "100+".
			int pos = name.Length - 1;
			if(0 <= pos && pos < name.Length)
			{
				if(name[pos] == '+')
				{
					name = name.Remove(pos, 1);
				}
			}
			return name;
		}

		/// <summary>
		/// 歪みを考慮した算出ができないときはエラーを表示するだけで戻る
		/// </summary>
		/// <returns></returns>
		private CalcResultStatus CalcXSection()
		{
			RoadPosition roadPos = null;
			// Finds the as-built road position of the measured coordinate, passing CumulativeBP
			// and CumulativeEP from BaseCalcAsBuiltData; a null result is reported as Fail.
			roadPos = RoadCalc.CalcAsBuilt(m_Data.DataCenter, m_Data.UserXSectionMeasureCoordinate //取得した座標を使う
				, m_Data.BaseCalcAsBuiltData.CumulativeBP, m_Data.BaseCalcAsBuiltData.CumulativeEP, false);
			if (roadPos == null)
			{
				return CalcResultStatus.Fail;
			}
			// m_Data.XSection is replaced before the calculation, so even a failed status leaves a
			// new XSection rather than the earlier pick.
			m_Data.XSection = new XSection();
			return XSectionControlEx.CalcXSection(this.m_Data.DataCenter, roadPos.CumulativeDist, m_Data.XSection, this.m_Data.DataCenter.XSectType);
		}

		private void DeselectText()
		{
			comboBox_Center.SelectionLength = 0;
			comboBox_Center.SelectionStart = comboBox_Center.Text.Length;
		}

		/// <summary>
		/// 作業順番名称変更
		/// </summary>
		private void SetButtonInstance()
		{
			// InitializeComponent wires Second and Third by their base names; these aliases give
			// them the span and measure roles that ShowMeasureButton uses.
			this.button_Span = button_Second;
			this.button_Measure = button_Third;
		}

		/// <summary>
		/// The designer-wired handlers from here on only forward to the Event_ methods, where each
		/// control's behaviour lives.
		/// </summary>
		private void radioButton_ControlXSection_CheckedChanged(object sender, EventArgs e)
		{
			Event_radioButton_ControlXSection_CheckedChanged(sender, e);
		}

		private void radioButton_UserXSection_CheckedChanged(object sender, EventArgs e)
		{
			Event_radioButton_UserXSection_CheckedChanged(sender, e);
		}

		private void button_XSecList_Click(object sender, EventArgs e)
		{
			Event_button_XSecList_Click(sender, e);
		}

		private void button_XSecMap_Click(object sender, EventArgs e)
		{
			Event_button_XSecMap_Click(sender, e);
		}

		private void button_CPntList_Click(object sender, EventArgs e)
		{
			Event_button_CPntList_Click(sender, e);
		}

		private void button_CPntMap_Click(object sender, EventArgs e)
		{
			Event_button_CPntMap_Click(sender, e);
		}

		/// <summary>
		/// Second is the span button.
		/// </summary>
		private void button_Span_Click(object sender, EventArgs e)
		{
			Event_buttonSpan_Click(sender, e);
		}

		private void button_Prev_Click(object sender, EventArgs e)
		{
			Event_button_Prev_Click(sender, e);
		}

		private void button_Next_Click(object sender, EventArgs e)
		{
			Event_button_Next_Click(sender, e);
		}

		/// <summary>
		/// Third is the measure button.
		/// </summary>
		private void button_Third_Click(object sender, EventArgs e)
		{
			Event_button_Measure_Click(sender, e);
		}

		/// <summary>
		/// Fourth opens the station setup.
		/// </summary>
		private void button_Fourth_Click(object sender, EventArgs e)
		{
			Event_button_StationSetup_Click(sender, e);
		}
	}
}
