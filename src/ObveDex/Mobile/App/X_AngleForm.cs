/*
 * Runs one station-setup step from a single known point, either by backsight angle or by a second
 * known coordinate, then measures it and opens a results page. The constructor reads the saved way
 * from the registry, which checks a radio button. That button's handler stores the way in the
 * setup data and switches the visible controls through SetViewData. The coordinate combo and the
 * list and map buttons feed the chosen point into CoordP2 through the coordinate module. OK runs
 * validation, measurement, a length check and the calculation in that order, and any failure ends
 * the press; success saves the way and moves to the results page.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// The tools, the measure helper and the results page are all built from the same
	/// StationSetupData, so values set here are what they read.
	/// </summary>
	internal sealed class X_AngleForm : BaseFormNextPrevPicture
	{
		#region "宣言"
		private StationSetupData m_Data;

		/// <summary>
		/// Null until the end of the constructor. The coordinate combo and the list and map buttons
		/// work through it.
		/// </summary>
		private CoordSelectModule m_CoordSelect;
		private StationSetupTools m_Tools;
		/// <summary>
		/// Stays null until the first measurement that passes the calculation.
		/// </summary>
		private ResectionPoints_ResultsForm m_Results;
		#endregion "宣言"

		#region "初期化", "終了"
		/// <summary>
		/// Parameterless constructor with no tools or coordinate module; it only fixes the setup
		/// type to X.
		/// </summary>
		private X_AngleForm()
		{
			InitializeComponent();
			m_Data = new StationSetupData();
			m_Data.StationSetupType = StationSetupType.X;
		}

		public X_AngleForm(StationSetupData data)
		{
			// A failure anywhere in setup is shown as a message and the constructor still returns,
			// with the later steps skipped.
			try
			{
				m_Data = data;
				// The tools are built before the controls because they need only the data.
				m_Tools = new StationSetupTools(data);

				// Controls must exist before ReadReg, which sets the radio buttons. Setting
				// Checked fires the wired handlers, which store the way and refresh the view.
				InitializeComponent();

				ReadReg();
				SetViewData();
				SetIconButton();

				// This runs after ReadReg and SetViewData. Those only touch controls, so the
				// coordinate module is not needed yet.
				InitializeSelectCoord();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		private void InitializeSelectCoord()
		{
			// The module gets the combo and both buttons, so it can handle selection, list and map
			// picking for this form.
			m_CoordSelect = new CoordSelectModule(m_Data.DataCenter);
			m_CoordSelect.ButtonOKClick += coordSelect_ButtonOKClick;
			m_CoordSelect.ComboBox = comboBox_Coord;
			m_CoordSelect.Controls.Add(button_List);
			m_CoordSelect.Controls.Add(button_Map);
			m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;
			// The road-offset handler receives the coordinate by ref, so the offset input can
			// change it in place.
			m_CoordSelect.SelectedIndexChangedSecond += coordSelect_RoadCoordInput_Click;
		}

		private void SetIconButton()
		{
			button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}
		#endregion "初期化", "終了"

		#region "表示", "制御", "データ設定"
		/// <summary>
		/// Any way other than Coordinate, Angle included, gets the angle layout.
		/// </summary>
		private void SetViewData()
		{
			if (m_Data.StationSetupWay == StationSetupWay.Coordinate)
			{
				SetViewData_Coord();
			}
			else
			{
				SetViewData_Angle();
			}
		}

		private void SetViewData_Coord()
		{
			// The coordinate layout reuses the angle label as the caption for the known point.
			label_HA.Text = Properties.Resources.Point_2;

			button_List.Visible = true;
			button_Map.Visible = true;

			label_HT.Visible = true;
			comboBox_HT.Visible = true;
			comboBox_Coord.Visible = true;
			comboBox_BSAngle.Visible = false;

			// Target height can be edited only in 2D. It is reloaded from stack entry 0 and copied
			// into the data straight away.
			if (m_Data.Dimention == Dimention.Dimention_2D)
			{
				comboBox_HT.Enabled = true;
				comboBox_HT.ReadStack_Height(0);
				m_Data.HeightTarget = comboBox_HT.Data;
			}
			else
			{
				// In 3D the height combo stays visible but locked, and its value is not copied
				// into the data.
				comboBox_HT.Enabled = false;
			}

			textBox_Mes.Text = Properties.Resources.Help_X_Coord;
			textBox_Mes.SelectionStart = 0;
		}

		/// <summary>
		/// The angle layout hides every coordinate control, including the height combo, and leaves
		/// HeightTarget as it was.
		/// </summary>
		private void SetViewData_Angle()
		{
			label_HA.Text = Properties.Resources.View_HA;

			button_List.Visible = false;
			button_Map.Visible = false;

			label_HT.Visible = false;
			comboBox_HT.Visible = false;
			comboBox_Coord.Visible = false;
			comboBox_BSAngle.Visible = true;

			textBox_Mes.Text = Properties.Resources.Help_KnownPoint_HA;
			textBox_Mes.SelectionStart = 0;
		}
		#endregion "表示", "制御", "データ設定"

		#region "測定", "結果", "次へ"
		private void Event_ButtonMsr_Click(Object sender, EventArgs e)
		{
			try
			{
				// Drops resection entries after index 1 before any check or measurement. A
				// repeated press, even one that fails validation, then starts from the same array
				// state. Cancel does the same.
				m_Tools.RemoveResectionArrayAfterAt(1);

				// Height is stored and pushed to the stack before validation, so it is kept even
				// when the input check fails.
				m_Data.HeightTarget = comboBox_HT.Data;
				comboBox_HT.WriteStack();
				TargetSetReg.WriteCurrent(comboBox_HT.Data);

				// Validation also stores its result: AngleHA in angle mode, CoordResection in
				// coordinate mode.
				if (!this.CheckInputData())
				{
					return;
				}

				// 観測。
				// 既知点_測線をする。
				StationSetupMSRTools msr = new StationSetupMSRTools(m_Data);
				StationSetupMeasureForm.FixedModeType fixedMode = StationSetupMeasureForm.FixedModeType.Distance;
				// Only an OK result from the measure dialog continues. Any other result leaves
				// data and pages unchanged.
				if (msr.Msr(Properties.Resources.Point_Known, Properties.Resources.TitleStationKnownLine, fixedMode) == DialogResult.OK)
				{
					// 距離チェック。
					if (!m_Tools.CheckMeasureLength(msr.TSRawData, tsControl))
					{
						// A failed length check drops this measurement before it is added to the
						// array.
						return;
					}

					//同一視準点取得の場合は取得前にあるものを削除する
					if (m_Data.ResectionArray.Count == 2)
					{
						// Example: with entries at index 0 and 1, index 1 is removed before the
						// add. With one entry, nothing is removed.
						m_Data.ResectionArray.RemoveAt(1);
					}

					// 配列に追加。
					m_Tools.Resection_AddData(msr.TSRawData);

					// 高さはリセット。
					comboBox_HT.ReadStack_Height(0);
					// Reloads stack entry 0 into both the combo and the data, so the next press
					// starts from the stored height.
					m_Data.HeightTarget = comboBox_HT.Data;

					// 基準点座標を算出。
					if (!m_Tools.Calc_Resection_X(true, Properties.Resources.WarMes_NotCalc))
					{
						// A failed calculation returns with the measurement already added, and
						// with no registry or coordinate-stack write.
						return;
					}

					// The way is saved only here, so the next opening of the form starts in the
					// way last used successfully.
					WriteReg();
					// The coordinate stack is written only after success, unlike the height, which
					// is written before validation.
					comboBox_Coord.WriteStack();

					// The results page is opened only after a successful measurement and
					// calculation.
					MoveToThe_ResultPage();
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		private bool CheckInputData()
		{
			// Any way other than Angle takes the coordinate checks. These run in order: count
			// limit, selection, then difference from the sight point, and the first failure stops
			// them.
			if (m_Data.StationSetupWay == StationSetupWay.Angle)
			{
				// An empty angle is rejected. Only a filled value is stored as AngleHA and pushed
				// to the stack.
				if (comboBox_BSAngle.Data == Angle.DataEmpty)
				{
					// 方向角が入力されていません。
					MesBox.Show(Properties.Resources.WarMes_InputHA, MessageBoxIcon.Warning);
					return false;
				}

				// 方向角は正しい値になっているので、格納。
				m_Data.AngleHA = comboBox_BSAngle.Data;
				// The angle goes to the stack only after it passes the empty check.
				comboBox_BSAngle.WriteStack();

				return true;
			}
			else
			{
				// 最大値チェック。
				if (!m_Tools.CheckMaxSelect())
				{
					return false;
				}
				// 座標が選択・入力されていない場合はNG。
				if (!m_Tools.CheckSelectCoord(m_Data.CoordP2, Properties.Resources.WarMes_SelectKnownCoord))
				{
					return false;
				}

				// 視準点と同一点になっていないか調べる。
				if (!m_Tools.CheckSameCoord(m_Data.CoordP2))
				{
					return false;
				}

				// The chosen known point becomes the resection coordinate used by the calculation.
				m_Data.CoordResection = m_Data.CoordP2;
				return true;
			}
		}

		private void MoveToThe_ResultPage()
		{
			// The results page is created and added once, then reused. It shares this form's data
			// object, so later measurements show through the same page.
			if (m_Results == null)
			{
				m_Results = new ResectionPoints_ResultsForm(m_Data);
				this.Add(m_Results);
			}
			this.MoveToThePage(m_Results);
		}
		#endregion "測定", "結果", "次へ"

		#region "キャンセル"
		/// <summary>
		/// Cancel is the Prev button here. It trims the array the same way a measure press does
		/// before closing.
		/// </summary>
		private void Event_ButtonCancel_Click(Object sender, EventArgs e)
		{
			try
			{
				m_Tools.RemoveResectionArrayAfterAt(1);
				this.Close();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		#endregion "キャンセル"

		#region "ラジオボタン"
		/// <summary>
		/// Only the button that became checked acts. The uncheck event of the other button is
		/// ignored.
		/// </summary>
		private void Event_RadioButtonAngle_CheckedChanged(Object sender, EventArgs e)
		{
			try
			{
				if (radioButton_Angle.Checked)
				{
					m_Data.StationSetupWay = StationSetupWay.Angle;
					SetViewData();
					pictureBox_Mes.Invalidate();
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		private void Event_RadioButtonCoord_CheckedChanged(Object sender, EventArgs e)
		{
			try
			{
				// Repaints the picture after the switch, so the drawing follows the new way.
				if (radioButton_Coord.Checked)
				{
					m_Data.StationSetupWay = StationSetupWay.Coordinate;
					SetViewData();
					pictureBox_Mes.Invalidate();
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		#endregion "ラジオボタン"

		#region "コンボボックス", "ボタン"
		private void Event_ComboBoxCoord_SelectedIndexChanged(Object sender, EventArgs e)
		{
			try
			{
				// 高さ
				if (m_Data.Dimention == Dimention.Dimention_2D)
				{
					m_CoordSelect.Dimention = Dimention.Dimention_2D;
				}
				else
				{
					m_CoordSelect.Dimention = Dimention.Dimention_3D;
				}
				m_Data.CoordP2 = m_CoordSelect.SelectedIndexChanged();
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		private void Event_ButtonMap_Click(Object sender, EventArgs e)
		{
			try
			{
				//高さ格納
				comboBox_HT.WriteStack();
				// If the count-limit check fails, the picker does not open, but the height has
				// already been written to the stack.
				if (m_Tools.CheckMaxSelect())
				{
					m_CoordSelect.SelectMapCoord(this, m_Data.CoordP2);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		private void Event_ButtonList_Click(Object sender, EventArgs e)
		{
			try
			{
				//高さ格納
				comboBox_HT.WriteStack();
				if (m_Tools.CheckMaxSelect())
				{
					m_CoordSelect.SelectListCoord(this, m_Data.CoordP2);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}
		#endregion "コンボボックス", "ボタン"

		#region "コントロールイベント"

		private void coordSelect_ButtonOKClick(Object sender, EventArgs e)
		{
			try
			{
				//座標モジュール格納の座標データ
				m_Data.CoordP2 = m_CoordSelect.SurveyCoordinate;
				//項目　再セット
				m_CoordSelect.SetComboBoxItems(m_Data.CoordP2);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		/// <summary>
		/// Returns false when the offset input throws. The error is shown instead of propagating.
		/// </summary>
		private bool coordSelect_RoadCoordInput_Click(ref SurveyCoordinate coord)
		{
			// Stays false and is returned only when RoadOffset throws.
			Boolean ret = false;
			try
			{
				return StationSetup.RoadOffset(ref coord);
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
			return ret;
		}

		#endregion "コントロールイベント"

		#region "オーバーライド メソッド"
		protected override void OnMenuItemEndClick(Object sender, EventArgs e)
		{
			try
			{
				//終了確認
				if (StationSetup.AskEndModule())
				{
					// Runs only after the end of the module is confirmed, and closes every page of
					// the flow.
					this.CloseAll(true);
				}
			}
			catch (Exception exp)
			{
				ExceptionMessage.Show(exp);
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();

				// The combo items are rebuilt on each page load, so they follow the current data
				// center.
				SetComboBoxItems();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// Example: if adding is allowed and HorizontalID is 0, only the new-point item is offered.
		/// If HorizontalID is nonzero, the road-coordinate item follows it. If adding is not
		/// allowed, no extra items are added.
		/// </summary>
		private void SetComboBoxItems()
		{
			List<String> items = new List<String>();
			items.Clear();
			//新規 or 退避
			if (CoordSelectModule.IsAddData(m_Data.DataCenter))
			{
				items.Add(AppResources.ComboBox_NewPoint);
				if (m_Data.DataCenter.Horizontal.HorizontalID != 0)
				{
					items.Add(AppResources.ComboBox_RoadCoordPoint);
				}
			}
			//------ コンボボックス追加、データ読込み ------
			comboBox_Coord.SetAddString(items);
			comboBox_HT.ReadStack_Height(0);
			// The coordinate combo falls back to an empty string when its stack is empty.
			comboBox_Coord.ReadStack(StationSetup.StackCoordRX2, String.Empty);
			// An empty stack for the angle defaults to 0.0.
			comboBox_BSAngle.ReadStack(StationSetup.StackBSAngle, (Angle)0.0);
		}

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// The view is reapplied on every activation, so a return from another page matches
				// the current way.
				SetViewData();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// Draws the setup diagram from the current data, so it changes with the way and the chosen
		/// points.
		/// </summary>
		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				StationSetupDraw.Draw(draw, m_Data, false);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}
		#endregion "オーバーライド メソッド"

		#region "レジストリ"
		private void ReadReg()
		{
			// 0 means angle and any other value means coordinate. The default of 0 opens in angle
			// mode.
			int way = (int)Common.RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegWay, 0);
			// The designer leaves Coord checked before its handler is attached. For way 0,
			// checking Angle fires its handler. For any other way, Coord is already checked, so no
			// change event fires. The explicit StationSetupWay assignments cover that case.
			if (way == 0)
			{
				radioButton_Angle.Checked = true;
				radioButton_Coord.Checked = false;
				m_Data.StationSetupWay = StationSetupWay.Angle;
			}
			else
			{
				radioButton_Angle.Checked = false;
				radioButton_Coord.Checked = true;
				m_Data.StationSetupWay = StationSetupWay.Coordinate;
			}
		}

		private void WriteReg()
		{
			// Writes 0 or 1 to match what ReadReg reads.
			int setWay;
			// Any state other than Angle checked writes 1.
			if (radioButton_Angle.Checked)
			{
				setWay = 0;
			}
			else
			{
				setWay = 1;
			}
			Common.RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegWay, setWay);
		}
		#endregion "レジストリ"

		#region "デザイナ"
		/// <summary>
		/// The combo boxes and tsControl are created with this container, and Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label_HA;
		private ObveDex.Mobile.UIParts.ComboBoxAngle comboBox_BSAngle;
		private System.Windows.Forms.Label label_HT;
		private ObveDex.Mobile.UIParts.ComboBoxDistance comboBox_HT;
		private ObveDex.Mobile.UIParts.BaseGroupBox groupBox;
		private System.Windows.Forms.RadioButton radioButton_Angle;
		private System.Windows.Forms.RadioButton radioButton_Coord;
		private ObveDex.Mobile.UIParts.BaseButton button_Map;
		private ObveDex.Mobile.UIParts.BaseButton button_List;
		private ObveDex.Mobile.UIParts.ComboBoxString comboBox_Coord;
		/// <summary>
		/// Passed to the measure-length check and synchronised on this form.
		/// </summary>
		private ObveDex.Mobile.Communications.TSControl tsControl;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Coord is checked before its handler is attached, so no event fires here. The height
		/// combo accepts -9.99 to 99.99. The base form's OK and Cancel are wired to the measure and
		/// cancel handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(X_AngleForm));
			this.label_HA = new System.Windows.Forms.Label();
			this.comboBox_BSAngle = new ObveDex.Mobile.UIParts.ComboBoxAngle(this.components);
			this.label_HT = new System.Windows.Forms.Label();
			this.comboBox_HT = new ObveDex.Mobile.UIParts.ComboBoxDistance(this.components);
			this.groupBox = new ObveDex.Mobile.UIParts.BaseGroupBox();
			this.radioButton_Angle = new System.Windows.Forms.RadioButton();
			this.radioButton_Coord = new System.Windows.Forms.RadioButton();
			this.button_Map = new ObveDex.Mobile.UIParts.BaseButton();
			this.button_List = new ObveDex.Mobile.UIParts.BaseButton();
			this.comboBox_Coord = new ObveDex.Mobile.UIParts.ComboBoxString(this.components);
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.groupBox.SuspendLayout();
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
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.button_List);
			this.panel_Top.Controls.Add(this.comboBox_Coord);
			this.panel_Top.Controls.Add(this.comboBox_HT);
			this.panel_Top.Controls.Add(this.comboBox_BSAngle);
			this.panel_Top.Controls.Add(this.label_HA);
			this.panel_Top.Controls.Add(this.label_HT);
			this.panel_Top.Controls.Add(this.groupBox);
			// 
			// label_HA
			// 
			resources.ApplyResources(this.label_HA, "label_HA");
			this.label_HA.Name = "label_HA";
			// 
			// comboBox_BSAngle
			// 
			this.comboBox_BSAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_BSAngle.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_BSAngle.JobDepend = true;
			resources.ApplyResources(this.comboBox_BSAngle, "comboBox_BSAngle");
			this.comboBox_BSAngle.Name = "comboBox_BSAngle";
			// 
			// label_HT
			// 
			resources.ApplyResources(this.label_HT, "label_HT");
			this.label_HT.Name = "label_HT";
			// 
			// comboBox_HT
			// 
			this.comboBox_HT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_HT.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			resources.ApplyResources(this.comboBox_HT, "comboBox_HT");
			this.comboBox_HT.Max = 99.99;
			this.comboBox_HT.Min = -9.99;
			this.comboBox_HT.Name = "comboBox_HT";
			this.comboBox_HT.Type = ObveDex.Mobile.UIParts.ComboBoxDistanceType.Default;
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.radioButton_Angle);
			this.groupBox.Controls.Add(this.radioButton_Coord);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			// 
			// radioButton_Angle
			// 
			resources.ApplyResources(this.radioButton_Angle, "radioButton_Angle");
			this.radioButton_Angle.Name = "radioButton_Angle";
			this.radioButton_Angle.CheckedChanged += new System.EventHandler(this.radioButton_Angle_CheckedChanged);
			// 
			// radioButton_Coord
			// 
			this.radioButton_Coord.Checked = true;
			resources.ApplyResources(this.radioButton_Coord, "radioButton_Coord");
			this.radioButton_Coord.Name = "radioButton_Coord";
			this.radioButton_Coord.CheckedChanged += new System.EventHandler(this.radioButton_Coord_CheckedChanged);
			// 
			// button_Map
			// 
			this.button_Map.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_Map.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_Map, "button_Map");
			this.button_Map.Name = "button_Map";
			this.button_Map.Click += new System.EventHandler(this.button_Map_Click);
			// 
			// button_List
			// 
			this.button_List.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
			this.button_List.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Left;
			resources.ApplyResources(this.button_List, "button_List");
			this.button_List.Name = "button_List";
			this.button_List.Click += new System.EventHandler(this.button_List_Click);
			// 
			// comboBox_Coord
			// 
			this.comboBox_Coord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Coord.DropDownStyleEx = System.Windows.Forms.ComboBoxStyle.DropDown;
			this.comboBox_Coord.JobDepend = true;
			resources.ApplyResources(this.comboBox_Coord, "comboBox_Coord");
			this.comboBox_Coord.Name = "comboBox_Coord";
			this.comboBox_Coord.Null = true;
			this.comboBox_Coord.TwoByte = ObveDex.Mobile.UIParts.StringType.ASCII;
			this.comboBox_Coord.Type = ObveDex.Mobile.UIParts.ComboBoxStringType.Default;
			this.comboBox_Coord.SelectedIndexChanged += new System.EventHandler(this.comboBox_Coord_SelectedIndexChanged);
			// 
			// tsControl
			// 
			this.tsControl.SynchronizationObject = this;
			// 
			// X_AngleForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ButtonCancelType = ObveDex.Mobile.UIParts.ButtonCancelType.Prev;
			this.ButtonOKType = ObveDex.Mobile.UIParts.ButtonOKType.Measure;
			resources.ApplyResources(this, "$this");
			this.HelpContents = "stn_knownline_crd";
			this.MapTsIcon = ObveDex.Mobile.UIParts.MapTsType.Nothing;
			this.MenuItemEndVisible = true;
			this.Name = "X_AngleForm";
			this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
			this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// These wrappers are the names the designer wires. Each one forwards to the Event_ handler
		/// that holds the logic and the try/catch.
		/// </summary>
		private void form_ButtonOK_Click(Object sender, EventArgs e)
		{
			Event_ButtonMsr_Click(sender, e);
		}

		private void form_ButtonCancel_Click(Object sender, EventArgs e)
		{
			Event_ButtonCancel_Click(sender, e);
		}

		private void radioButton_Angle_CheckedChanged(Object sender, EventArgs e)
		{
			Event_RadioButtonAngle_CheckedChanged(sender, e);
		}

		private void radioButton_Coord_CheckedChanged(Object sender, EventArgs e)
		{
			Event_RadioButtonCoord_CheckedChanged(sender, e);
		}

		private void comboBox_Coord_SelectedIndexChanged(Object sender, EventArgs e)
		{
			Event_ComboBoxCoord_SelectedIndexChanged(sender, e);
		}

		private void button_Map_Click(Object sender, EventArgs e)
		{
			Event_ButtonMap_Click(sender, e);
		}

		private void button_List_Click(Object sender, EventArgs e)
		{
			Event_ButtonList_Click(sender, e);
		}
		#endregion "デザイナ"
	}
}
