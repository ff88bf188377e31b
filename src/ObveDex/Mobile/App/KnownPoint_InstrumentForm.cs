/*
 * Runs one page of a station setup wizard, where the user picks the instrument point and the
 * instrument height for the KnownPoint or X setup types. The constructor binds the shared
 * StationSetupData, restores the 3D and computed-height flags from the registry and lays out the
 * page. For the X type it hides the point-selection row. The check box and selection handlers
 * write straight into that shared data and then call SetViewData to resync which controls are
 * enabled. Next validates the input, persists the settings and input stacks, then switches to a
 * follow-on page that is created once and reused.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// 器械高指定画面クラス
	/// </summary>
	internal sealed class KnownPoint_InstrumentForm : BaseFormNextPrevPicture
	{
		/// <summary>
		/// Owns the components built with this.components (both combo boxes), so Dispose releases
		/// them with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_Instrument;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Instrument;
		private ObveDex.Mobile.UIParts.BaseButton button_List;
		private ObveDex.Mobile.UIParts.BaseButton button_Map;
		private System.Windows.Forms.Label label_IH;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_IH;
		private System.Windows.Forms.CheckBox checkBox_3D;
		private System.Windows.Forms.CheckBox checkBox_Inst;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
		private System.Windows.Forms.MenuItem menuItem_Setting;

		/// <summary>
		/// The constructor and SetViewData branch on this field, whereas SetHelpContents and the
		/// Next handler branch on m_Data.StationSetupType instead.
		/// </summary>
		private StationSetupType m_StationType;

		/// <summary>
		/// Shared with m_Tools and with the next pages; handlers here write CoordInst, Dimention,
		/// CalcHeightInstrument and HeightInstrument into it.
		/// </summary>
		private StationSetupData m_Data;

		private StationSetupTools m_Tools;

		private CoordSelectModule m_CoordSelect;

		/// <summary>
		/// Created on the first Next for the KnownPoint type and kept, so later visits reuse the
		/// same page and its state.
		/// </summary>
		private KnownPoint_BSCoordForm m_KnownPoint_BSCoord;

		private X_AngleCoordForm m_X_AngleCoord;

		private void comboBox_Instrument_SelectedIndexChanged(object sender, EventArgs e) { Event_ComboBoxInstrument_SelectedIndexChanged(sender, e); }
		private void button_List_Click(object sender, EventArgs e) { Event_ButtonList_Click(sender, e); }
		private void button_Map_Click(object sender, EventArgs e) { Event_ButtonMap_Click(sender, e); }
		private void checkBox_3D_CheckStateChanged(object sender, EventArgs e) { Event_CheckBox3D_CheckStateChanged(sender, e); }
		private void checkBox_Inst_CheckStateChanged(object sender, EventArgs e) { Event_CheckBoxInst_CheckStateChanged(sender, e); }
		private void button_Next_Click(object sender, EventArgs e) { Event_ButtonNext_Click(sender, e); }
		private void button_Prev_Click(object sender, EventArgs e) { Event_ButtonPrev_Click(sender, e); }
		private void menuItem_Setting_Click(object sender, EventArgs e) { Event_MenuItemSetting_Click(sender, e); }

		/// <summary>
		/// 後始末、使用しているリソースを解放します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 画面コンポーネントを設定します。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KnownPoint_InstrumentForm));
			this.label_Instrument = new System.Windows.Forms.Label();
			this.comboBox_Instrument = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
			this.label_IH = new System.Windows.Forms.Label();
			this.comboBox_IH = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.checkBox_3D = new System.Windows.Forms.CheckBox();
			this.checkBox_Inst = new System.Windows.Forms.CheckBox();
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.menuItem_Setting = new System.Windows.Forms.MenuItem();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.checkBox_Inst);
			this.panel_Top.Controls.Add(this.checkBox_3D);
			this.panel_Top.Controls.Add(this.comboBox_IH);
			this.panel_Top.Controls.Add(this.label_IH);
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.comboBox_Instrument);
			this.panel_Top.Controls.Add(this.label_Instrument);
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// BaseFormMenu
			// 
			this.BaseFormMenu.MenuItems.Add(this.menuItem_Setting);
			// 
			// label_Instrument
			// 
			resources.ApplyResources(this.label_Instrument, "label_Instrument");
			this.label_Instrument.Name = "label_Instrument";
			// 
			// comboBox_Instrument
			// 
			this.comboBox_Instrument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Instrument.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Instrument.JobDepend = true;
			resources.ApplyResources(this.comboBox_Instrument, "comboBox_Instrument");
			this.comboBox_Instrument.Name = "comboBox_Instrument";
			this.comboBox_Instrument.Null = true;
			this.comboBox_Instrument.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_Instrument.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.PointName;
			this.comboBox_Instrument.SelectedIndexChanged += new System.EventHandler(this.comboBox_Instrument_SelectedIndexChanged);
			// 
			// button_List
			// 
			this.button_List.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			resources.ApplyResources(this.button_List, "button_List");
			this.button_List.Name = "button_List";
			this.button_List.Click += new System.EventHandler(this.button_List_Click);
			// 
			// button_Map
			// 
			this.button_Map.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_Map.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
			resources.ApplyResources(this.button_Map, "button_Map");
			this.button_Map.Name = "button_Map";
			this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
			// 
			// label_IH
			// 
			resources.ApplyResources(this.label_IH, "label_IH");
			this.label_IH.Name = "label_IH";
			// 
			// comboBox_IH
			// 
			this.comboBox_IH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_IH.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_IH, "comboBox_IH");
			this.comboBox_IH.Max = 99.99;
			this.comboBox_IH.Min = -9.99;
			this.comboBox_IH.Name = "comboBox_IH";
			this.comboBox_IH.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.InstrumentHeight;
			// 
			// checkBox_3D
			// 
			resources.ApplyResources(this.checkBox_3D, "checkBox_3D");
			this.checkBox_3D.Name = "checkBox_3D";
			this.checkBox_3D.TabStop = false;
			this.checkBox_3D.CheckStateChanged += new System.EventHandler(this.checkBox_3D_CheckStateChanged);
			// 
			// checkBox_Inst
			// 
			resources.ApplyResources(this.checkBox_Inst, "checkBox_Inst");
			this.checkBox_Inst.Name = "checkBox_Inst";
			this.checkBox_Inst.TabStop = false;
			this.checkBox_Inst.CheckStateChanged += new System.EventHandler(this.checkBox_Inst_CheckStateChanged);
			// 
			// groupBox
			// 
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// menuItem_Setting
			// 
			resources.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
			this.menuItem_Setting.Click += new System.EventHandler(this.menuItem_Setting_Click);
			// 
			// KnownPoint_InstrumentForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Next;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "stn_known";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.TsOnly;
			this.MenuItemEndVisible = true;
			this.Name = "KnownPoint_InstrumentForm";
			this.PanelButton = false;
			this.ButtonCancelClick += new System.EventHandler(this.button_Prev_Click);
			this.ButtonOKClick += new System.EventHandler(this.button_Next_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region コンストラクタ／デストラクタ

		/// <summary>
		/// デザイナ用インタフェース
		/// </summary>
		private KnownPoint_InstrumentForm()
		{
			//デザイナ用
			this.InitializeComponent();
			// Gives the designer a KnownPoint data object; m_Tools and m_CoordSelect stay null on
			// this path.
			m_Data = new StationSetupData();
			m_Data.StationSetupType = StationSetupType.KnownPoint;
		}

		/// <summary>
		/// 器械高指定画面コンストラクタ
		/// </summary>
		public KnownPoint_InstrumentForm(
			StationSetupType type,
			StationSetupData data
		)
		{
			// The order matters: m_Data must be set before ReadReg, because setting Checked can
			// fire the check box handlers that write into it. InitializeSelectCoord needs the
			// controls that InitializeComponent creates. SetViewData runs after ReadReg so that
			// enablement reflects the restored flags. Exceptions are only shown, so the form can
			// end up partly set up.
			try
			{
				m_Data = data;
				m_Tools = new StationSetupTools(data);
				m_StationType = type;
				InitializeComponent();
				InitializeSelectCoord();
				ReadReg();
				SetViewData();
				SetIconButton();
				if (m_StationType == StationSetupType.X)
				{
					// Moves the height row up 25 pixels into the space of the instrument-point
					// row, which SetViewData hides for this type.
					ShiftControlVertical(label_IH, -25);
					ShiftControlVertical(comboBox_IH, -25);
					ShiftControlVertical(checkBox_3D, -25);
					checkBox_Inst.Visible = false;
					menuItem_Setting.Enabled = false;
				}
				SetHelpContents();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		#endregion

		/// <summary>
		/// アイコンボタンをセットアップします。
		/// </summary>
		private void SetIconButton()
		{
			//ボタンアイコン
			this.button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			this.button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}

		private void SetViewData()
		{
			// The computed-height option can only be changed while 3D is checked.
			checkBox_Inst.Enabled = checkBox_3D.Checked;

			// The height combo is editable only in 3D and only when the height is not computed
			// from the point. For example, 3D with Inst checked disables it, and 2D disables it
			// whatever Inst shows.
			if (m_Data.Dimention == Dimention.Dimention_3D)
			{
				comboBox_IH.Enabled = true;
				if (checkBox_Inst.Checked)
					comboBox_IH.Enabled = !checkBox_Inst.Checked;
			}
			else
				comboBox_IH.Enabled = false;

			switch (m_StationType)
			{
				case StationSetupType.KnownPoint://既知点
					textBox_Mes.Text = Properties.Resources.Help_KnownPoint_Inst;
					break;
				case StationSetupType.X://任意点
					textBox_Mes.Text = Properties.Resources.Help_X_Inst;
					Text = Properties.Resources.View_XCaption;
					label_Instrument.Visible = false;
					comboBox_Instrument.Visible = false;
					button_List.Visible = false;
					button_Map.Visible = false;
					break;
			}
			// Puts the caret at the start of the new message text.
			textBox_Mes.SelectionStart = 0;
		}

		private void InitializeSelectCoord()
		{
			// Binds the point combo and the list and map buttons to one selection module; its OK
			// event feeds coordSelect_ButtonOK_Click.
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += new EventHandler(coordSelect_ButtonOK_Click);
			m_CoordSelect.IsInputInstrument = true;
			m_CoordSelect.ComboBox = comboBox_Instrument;
			m_CoordSelect.Controls.Add(button_List);
			m_CoordSelect.Controls.Add(button_Map);

			m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;
			m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(coordSelect_RoadCoordInput_Click);

			// The point search is limited to control and BM points only when adding data is not
			// allowed and the data asks for that mask.
			if (!CoordSelectModule.IsAddData(m_Data.DataCenter) && m_Data.IsMaskControlAndBMPoint)
				m_CoordSelect.SearchPointType = CoordSelectModule.Type.ControlAndBMPoint;
		}

		private void SetHelpContents()
		{
			// Any other setup type leaves the help key empty.
			string help = "";
			switch (m_Data.StationSetupType)
			{
				case StationSetupType.KnownPoint:
					help = "stn_known";
					break;
				case StationSetupType.X:
					help = "stn_knownline";
					break;
			}
			this.HelpContents = help;
		}

		#region コントロールイベントハンドラ

		/// <summary>
		/// 指定点コンボボックスの選択が変更された場合のイベント。
		/// </summary>
		private void Event_ComboBoxInstrument_SelectedIndexChanged(object sender, EventArgs e)
		{
			try {
				// The module resolves the combo selection into a coordinate, which becomes the
				// instrument point.
				m_Data.CoordInst = m_CoordSelect.SelectedIndexChanged();
			}
			catch(Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 一覧ボタンが押された場合のイベント
		/// </summary>
		private void Event_ButtonList_Click(object sender, EventArgs e)
		{
			try {
				m_CoordSelect.SelectListCoord(this, m_Data.CoordInst);
			}
			catch(Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// ＭＴＳボタンが押された場合のイベント
		/// </summary>
		private void Event_ButtonMap_Click(object sender, EventArgs e)
		{
			try {
				m_CoordSelect.SelectMapCoord(this, m_Data.CoordInst);
			}
			catch(Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 指定点選択画面でＯＫが押された場合のイベント
		/// </summary>
		private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
		{
			try {
				// After a point is confirmed in the list or map screen, it is stored and the combo
				// items are refreshed to show it.
				m_Data.CoordInst = m_CoordSelect.SurveyCoordinate;
				m_CoordSelect.SetComboBoxItems(m_Data.CoordInst);
			}
			catch(Exception exception) {
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 法線方向入力
		/// </summary>
		private bool coordSelect_RoadCoordInput_Click(ref SurveyCoordinate coord)
		{
			try {
				// Called through SelectedIndexChangedSecond; returns RoadOffset's result, or false
				// if it throws.
				return StationSetup.RoadOffset(ref coord);
			}
			catch (Exception exception) {
				ExceptionMessage.Show(exception);
			}
			return false;
		}

		/// <summary>
		/// ３Ｄのチェックが変更された場合のイベント。
		/// </summary>
		private void Event_CheckBox3D_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// Checking 3D restores the Inst choice, while 2D forces CalcHeightInstrument to
				// false. In 2D the Inst box keeps its checked state but is disabled.
				if (checkBox_3D.Checked)
				{
					m_Data.Dimention = Dimention.Dimention_3D;
					m_Data.CalcHeightInstrument = checkBox_Inst.Checked;
				}
				else
				{
					m_Data.Dimention = Dimention.Dimention_2D;
					m_Data.CalcHeightInstrument = false;
				}
				SetViewData();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 器械点から器械高を求めるのチェックが変更された場合のイベント。
		/// </summary>
		private void Event_CheckBoxInst_CheckStateChanged(object sender, EventArgs e)
		{
			try
			{
				// SetViewData runs again so that the height combo's enablement follows the new
				// choice.
				m_Data.CalcHeightInstrument = checkBox_Inst.Checked;
				SetViewData();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		#endregion

		/// <summary>
		/// [次へ]ボタンが押された場合のイベント。
		/// </summary>
		private void Event_ButtonNext_Click(object sender, EventArgs e)
		{
			try
			{
				// When the validation returns false, the wizard stays on this page.
				if (m_Data.StationSetupType == StationSetupType.KnownPoint)
				{
					if (!CheckInputData_KnownPoint())
						return;
					MoveToThe_BSCoordPage();
				}
				else
				{
					if (!CheckInputData_X())
						return;
					MoveToThe_AngleCoordPage();
				}
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		#region 次画面呼び出し
		private bool CheckInputData_KnownPoint()
		{
			//控え点／ＢＳを使用しないとして初期化
			m_Data.ResetIsUseControlAndBMPoint();

			// Only the KnownPoint path requires a selected coordinate; on failure the point combo
			// gets focus. The reset above has already run by then.
			if (!m_Tools.CheckSelectCoord(m_Data.CoordInst, Properties.Resources.WarMes_SelectHICoord))
			{
				comboBox_Instrument.Focus();
				return false;
			}
			//レジストリに書き込む
			WriteReg();

			// The height is read from the combo even while it is disabled in computed-height mode.
			m_Data.HeightInstrument = comboBox_IH.Data;

			//値をスタックに保存する
			comboBox_IH.WriteStack();
			comboBox_Instrument.WriteStack(true);

			return true;
		}

		/// <summary>
		/// The X path performs no check and always returns true.
		/// </summary>
		private bool CheckInputData_X()
		{
			//レジストリに書き込む
			WriteReg();

			//値をスタックに保存する
			comboBox_IH.WriteStack();
			m_Data.HeightInstrument = comboBox_IH.Data;
			return true;
		}

		/// <summary>
		/// 後視点画面移行
		/// </summary>
		private void MoveToThe_BSCoordPage()
		{
			// The page is created and added once; later calls only switch to it.
			if (m_KnownPoint_BSCoord == null)
			{
				m_KnownPoint_BSCoord = new KnownPoint_BSCoordForm(m_Data);
				Add(m_KnownPoint_BSCoord);
			}
			//画面切替
			MoveToThePage(m_KnownPoint_BSCoord);
		}

		/// <summary>
		/// 角度画面移行
		/// </summary>
		private void MoveToThe_AngleCoordPage()
		{
			if (m_X_AngleCoord == null)
			{
				m_X_AngleCoord = new X_AngleCoordForm(m_Data);
				Add(m_X_AngleCoord);
			}
			//画面切替
			MoveToThePage(m_X_AngleCoord);
		}
		#endregion

		/// <summary>
		/// [戻る]ボタンが押された場合のイベント。
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				// Passes false here, whereas the end menu passes true, and only after AskEndModule
				// confirms.
				CloseAll(false);
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 既知点設定メニューイベント
		/// </summary>
		private void Event_MenuItemSetting_Click(object sender, EventArgs e)
		{
			try
			{
				// Shows the settings dialog modally and disposes it when it closes; the menu item
				// is disabled for the X type.
				using (KnownPoint_SettingForm settingForm = new KnownPoint_SettingForm())
				{
					settingForm.ShowDialog();
				}
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				//測定終了の確認を呼び出す
				if (StationSetup.AskEndModule())
				{
					//全画面を閉じる
					CloseAll(true);
				}
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 着底線図作成処理
		/// </summary>
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				// Draws the diagram from the current m_Data. Errors are shown instead of being
				// propagated out of painting.
				StationSetupDraw.Draw(draw, m_Data, true);
			}
			catch(Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// ページロード時の処理を行います。
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				// The base load runs before the combos are filled.
				base.OnPageLoad();

				//コンボボックスのアイテムを設定する
				SetComboBoxItems();
			}
			catch (Exception exception)
			{
				ExceptionMessage.Show(exception);
			}
		}

		/// <summary>
		/// 指定点コンボボックスのアイテムを設定します。
		/// </summary>
		private void SetComboBoxItems()
		{
			List<string> items = new List<string>();
			items.Clear();

			// The new-point entry is offered only when adding data is allowed, and the
			// road-coordinate entry only when HorizontalID is nonzero.
			if (CoordSelectModule.IsAddData(m_Data.DataCenter))
			{
				//新点追加
				items.Add(AppResources.ComboBox_NewPoint);
				if (m_Data.DataCenter.Horizontal.HorizontalID != 0)
					items.Add(AppResources.ComboBox_RoadCoordPoint);
			}

			comboBox_Instrument.SetAddString(items);
			// Restores the last stacked point and height, passing empty and 0.0 as the fallbacks.
			comboBox_Instrument.ReadStack(StationSetup.StackInstrument, string.Empty);//器械点（既知点／任意点）
			comboBox_IH.ReadStack_Height((Distance)0.0);//器械高
		}

		/// <summary>
		/// レジストリ読み込み
		/// </summary>
		private void ReadReg()
		{
			//3D=0,2D=1
			int dimention = (int)RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegDimention, 0);
			// A stored 0, which is also the default when the value is missing, means 3D; any other
			// value means 2D.
			if (dimention == 0)
			{
				checkBox_3D.Checked = true;
				m_Data.Dimention = Dimention.Dimention_3D;
			}
			else
			{
				checkBox_3D.Checked = false;
				m_Data.Dimention = Dimention.Dimention_2D;
			}

			dimention = (int)RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegCalcInstHeight, 0);
			// This flag uses the opposite encoding from the dimension: nonzero means the height is
			// computed from the point.
			bool isCalc = (dimention == 0 ? false : true);
			checkBox_Inst.Checked = isCalc;
			m_Data.CalcHeightInstrument = isCalc;
		}

		/// <summary>
		/// レジストリ書き込み
		/// </summary>
		private void WriteReg()
		{
			int dimention;
			//3D=0,2D=1
			dimention = (checkBox_3D.Checked ? 0 : 1);
			RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegDimention, dimention);

			dimention = (checkBox_Inst.Checked ? 1 : 0);
			RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegCalcInstHeight, dimention);
		}
	}
}
