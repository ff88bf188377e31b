/*
 * Runs the backsight step of a known-point station setup. The user either picks a known backsight
 * coordinate, with an optional target height, or types a horizontal angle. All choices are kept in
 * the shared StationSetupData, which is also handed to StationSetupTools, the coordinate selector
 * and the results page. On page load the chosen way is restored from the registry and the combo
 * boxes are filled from their stacks. The measure button then validates the input, saves the way,
 * runs the backsight measurement, computes the backsight difference and moves to the results page.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ObveDex.Mobile.App
{
	/// <summary>
	/// The wrapper handlers below only forward to the matching Event_ methods, which hold the logic
	/// and the exception handling.
	/// </summary>
	internal sealed class KnownPoint_BSCoordForm : BaseFormNextPrevPicture
	{
		private IContainer components;

		private BaseGroupBox groupBox;

		private RadioButton radioButton_Angle;

		private RadioButton radioButton_Coord;

		private ComboBoxString comboBox_BSCoord;

		private ComboBoxDistance comboBox_HT;

		private ComboBoxAngle comboBox_BSAngle;

		private Label label_HT;

		private Label label_BS;

		private BaseButton button_Map;

		private BaseButton button_List;

		private ObveDex.Mobile.Communications.TSControl tsControl;

		private MenuItem menuItem_Setting;

		/// <summary>
		/// Setup state shared with m_Tools and m_Results. Every handler reads from it or writes to
		/// it, so changes made here are seen by the later pages.
		/// </summary>
		private StationSetupData m_Data;

		private CoordSelectModule m_CoordSelect;

		private StationSetupTools m_Tools;

		/// <summary>
		/// Created on the first successful measurement and reused afterwards, so measuring again
		/// returns to the same results page.
		/// </summary>
		private KnownPoint_ResultsForm m_Results;

		private void comboBox_BSCoord_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.Event_ComboBox_BSCoord_SelectedIndexChanged(sender, e);
		}

		private void button_List_Click(object sender, EventArgs e)
		{
			this.Event_ButtonList_Click(sender, e);
		}

		private void button_Map_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMap_Click(sender, e);
		}

		private void button_Msr_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMsr_Click(sender, e);
		}

		private void button_Prev_Click(object sender, EventArgs e)
		{
			this.Event_ButtonPrev_Click(sender, e);
		}

		private void radioButton_Angle_CheckedChanged(object sender, EventArgs e)
		{
			this.Event_RadioButtonAngle_CheckedChanged(sender, e);
		}

		private void radioButton_Coord_CheckedChanged(object sender, EventArgs e)
		{
			this.Event_RadioButtonCoord_CheckedChanged(sender, e);
		}

		private void menuItem_Setting_Click(object sender, EventArgs e)
		{
			this.Event_MenuItemSetting_Click(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup. The coordinate way starts checked, target height is limited to -9.99
		/// through 99.99, and the OK and cancel buttons are set up as Measure and Prev.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(KnownPoint_BSCoordForm));
			this.groupBox = new BaseGroupBox();
			this.radioButton_Angle = new RadioButton();
			this.radioButton_Coord = new RadioButton();
			this.button_List = new BaseButton();
			this.button_Map = new BaseButton();
			this.label_BS = new Label();
			this.label_HT = new Label();
			this.comboBox_BSAngle = new ComboBoxAngle(this.components);
			this.comboBox_HT = new ComboBoxDistance(this.components);
			this.comboBox_BSCoord = new ComboBoxString(this.components);
			this.tsControl = new ObveDex.Mobile.Communications.TSControl(this.components);
			this.menuItem_Setting = new MenuItem();
			this.panel_Top.SuspendLayout();
			this.panel_Bottom.SuspendLayout();
			this.panel_Button.SuspendLayout();
			this.groupBox.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.pictureBox_Mes, "pictureBox_Mes");
			componentResourceManager.ApplyResources(this.textBox_Mes, "textBox_Mes");
			componentResourceManager.ApplyResources(base.button_First, "button_First");
			componentResourceManager.ApplyResources(base.button_Second, "button_Second");
			componentResourceManager.ApplyResources(base.button_Third, "button_Third");
			componentResourceManager.ApplyResources(base.button_Fourth, "button_Fourth");
			this.panel_Top.Controls.Add(this.comboBox_HT);
			this.panel_Top.Controls.Add(this.groupBox);
			this.panel_Top.Controls.Add(this.comboBox_BSCoord);
			this.panel_Top.Controls.Add(this.comboBox_BSAngle);
			this.panel_Top.Controls.Add(this.button_Map);
			this.panel_Top.Controls.Add(this.label_HT);
			this.panel_Top.Controls.Add(this.label_BS);
			this.panel_Top.Controls.Add(this.button_List);
			base.BaseFormMenu.MenuItems.Add(this.menuItem_Setting);
			this.groupBox.Controls.Add(this.radioButton_Angle);
			this.groupBox.Controls.Add(this.radioButton_Coord);
			componentResourceManager.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			componentResourceManager.ApplyResources(this.radioButton_Angle, "radioButton_Angle");
			this.radioButton_Angle.Name = "radioButton_Angle";
			this.radioButton_Angle.CheckedChanged += new EventHandler(this.radioButton_Angle_CheckedChanged);
			this.radioButton_Coord.Checked = true;
			componentResourceManager.ApplyResources(this.radioButton_Coord, "radioButton_Coord");
			this.radioButton_Coord.Name = "radioButton_Coord";
			this.radioButton_Coord.CheckedChanged += new EventHandler(this.radioButton_Coord_CheckedChanged);
			this.button_List.ButtonType = 0;
			this.button_List.ImagePosition = 0;
			componentResourceManager.ApplyResources(this.button_List, "button_List");
			this.button_List.Name = "button_List";
			this.button_List.Click += new EventHandler(this.button_List_Click);
			this.button_Map.ButtonType = 0;
			this.button_Map.ImagePosition = 0;
			componentResourceManager.ApplyResources(this.button_Map, "button_Map");
			this.button_Map.Name = "button_Map";
			this.button_Map.Click += new EventHandler(this.button_Map_Click);
			componentResourceManager.ApplyResources(this.label_BS, "label_BS");
			this.label_BS.Name = "label_BS";
			componentResourceManager.ApplyResources(this.label_HT, "label_HT");
			this.label_HT.Name = "label_HT";
			this.comboBox_BSAngle.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox_BSAngle.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_BSAngle.JobDepend = true;
			componentResourceManager.ApplyResources(this.comboBox_BSAngle, "comboBox_BSAngle");
			this.comboBox_BSAngle.Name = "comboBox_BSAngle";
			this.comboBox_HT.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox_HT.DropDownStyleEx = ComboBoxStyle.DropDown;
			componentResourceManager.ApplyResources(this.comboBox_HT, "comboBox_HT");
			this.comboBox_HT.Max = 99.99;
			this.comboBox_HT.Min = -9.99;
			this.comboBox_HT.Name = "comboBox_HT";
			this.comboBox_HT.Type = ComboBoxDistanceType.TargetHeight;
			this.comboBox_BSCoord.DropDownStyle = ComboBoxStyle.DropDown;
			this.comboBox_BSCoord.DropDownStyleEx = ComboBoxStyle.DropDown;
			this.comboBox_BSCoord.JobDepend = true;
			componentResourceManager.ApplyResources(this.comboBox_BSCoord, "comboBox_BSCoord");
			this.comboBox_BSCoord.Name = "comboBox_BSCoord";
			this.comboBox_BSCoord.Null = true;
			this.comboBox_BSCoord.TwoByte = StringType.TwoByte;
			this.comboBox_BSCoord.Type = ComboBoxStringType.PointName;
			this.comboBox_BSCoord.SelectedIndexChanged += new EventHandler(this.comboBox_BSCoord_SelectedIndexChanged);
			this.tsControl.SynchronizationObject = this;
			componentResourceManager.ApplyResources(this.menuItem_Setting, "menuItem_Setting");
			this.menuItem_Setting.Click += new EventHandler(this.menuItem_Setting_Click);
			this.AutoScaleDimensions = new SizeF(96f, 96f);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			base.ButtonCancelType = ButtonCancelType.Prev;
			base.ButtonOKType = ButtonOKType.Measure;
			componentResourceManager.ApplyResources(this, "$this");
			this.HelpContents = "stn_known_bs";
			this.MapTsIcon = MapTsType.TsOnly;
			this.MenuItemEndVisible = true;
			base.Name = "KnownPoint_BSCoordForm";
			this.PanelButton = false;
			base.ButtonCancelClick += new EventHandler(this.button_Prev_Click);
			base.ButtonOKClick += new EventHandler(this.button_Msr_Click);
			this.panel_Top.ResumeLayout(false);
			this.panel_Bottom.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Runs only the designer setup and builds its own known-point data. The tools and
		/// coordinate selector that the handlers use are created only by the public constructor.
		/// </summary>
		private KnownPoint_BSCoordForm()
		{
			this.InitializeComponent();
			this.m_Data = new StationSetupData();
			this.m_Data.StationSetupType = StationSetupType.KnownPoint;
		}

		/// <summary>
		/// InitializeComponent must run before InitializeSelectCoord, because the selector takes
		/// over the combo box and buttons that it creates. An exception is shown rather than
		/// rethrown, so the form can exist only partly initialised.
		/// </summary>
		public KnownPoint_BSCoordForm(StationSetupData data)
		{
			try
			{
				this.InitializeComponent();
				this.m_Data = data;
				this.m_Tools = new StationSetupTools(data);
				this.InitializeSelectCoord();
				this.SetIconButton();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// Binds the backsight combo and the list and map buttons to the selector, which searches
		/// only when its OK button is pressed. When the job cannot take new data and the mask flag
		/// is set, the search is limited to control and BM points.
		/// </summary>
		private void InitializeSelectCoord()
		{
			this.m_CoordSelect = new CoordSelectModule(this.m_Data.DataCenter);
			this.m_CoordSelect.ButtonOKClick += new EventHandler(this.coordSelect_ButtonOK_Click);
			this.m_CoordSelect.ComboBox = this.comboBox_BSCoord;
			this.m_CoordSelect.Controls.Add(this.button_List);
			this.m_CoordSelect.Controls.Add(this.button_Map);
			this.m_CoordSelect.SeachWay = CoordSelectModule.SearchWayDefine.SearchOnlyButtonOK;
			this.m_CoordSelect.SelectedIndexChangedSecond += new CoordSelectModule.SelectedIndexChangedSecondDelegete(this.coordSelect_RoadCoordInput_Click);
			if (!CoordSelectModule.IsAddData(this.m_Data.DataCenter) && this.m_Data.IsMaskControlAndBMPoint)
			{
				this.m_CoordSelect.SearchPointType = CoordSelectModule.Type.ControlAndBMPoint;
			}
		}

		private void SetIconButton()
		{
			this.button_List.Icon = AppResources.LoadIcon(IconType.SelectList);
			this.button_Map.Icon = AppResources.LoadIcon(IconType.SelectMap);
		}

		/// <summary>
		/// Any way other than Coordinate falls through to the angle view.
		/// </summary>
		private void SetViewData()
		{
			switch (this.m_Data.StationSetupWay)
			{
			case StationSetupWay.Coordinate:
				this.SetViewData_Coord();
				break;
			default:
				this.SetViewData_Angle();
				break;
			}
		}

		private void SetViewData_Coord()
		{
			this.label_BS.Text = Properties.Resources.View_BSTitle;
			this.button_List.Visible = true;
			this.button_Map.Visible = true;
			this.label_HT.Visible = true;
			this.comboBox_HT.Visible = true;
			// Target height can be edited only for 3D setups; in 2D the box stays visible but
			// disabled.
			this.comboBox_HT.Enabled = (Dimention.Dimention_3D == this.m_Data.Dimention);
			this.comboBox_BSCoord.Visible = true;
			this.comboBox_BSAngle.Visible = false;
			this.textBox_Mes.Text = Properties.Resources.Help_KnownPoint_BS;
			this.textBox_Mes.SelectionStart = 0;
		}

		/// <summary>
		/// In coordinate mode on a 3D setup, this reloads the height stack with 0 as the default
		/// and copies it into the data. Any other way hides the height controls, because the angle
		/// view does not hide them itself.
		/// </summary>
		private void SetTargetHeight()
		{
			switch (this.m_Data.StationSetupWay)
			{
			case StationSetupWay.Coordinate:
				if (Dimention.Dimention_3D == this.m_Data.Dimention)
				{
					this.comboBox_HT.Enabled = true;
					this.comboBox_HT.ReadStack_Height((Distance)0d);
					this.m_Data.HeightTarget = this.comboBox_HT.Data;
				}
				else
				{
					this.comboBox_HT.Enabled = false;
				}
				break;
			default:
				this.label_HT.Visible = false;
				this.comboBox_HT.Visible = false;
				break;
			}
		}

		private void SetViewData_Angle()
		{
			this.label_BS.Text = Properties.Resources.View_HATitle;
			this.button_List.Visible = false;
			this.button_Map.Visible = false;
			this.comboBox_BSCoord.Visible = false;
			this.comboBox_BSAngle.Visible = true;
			this.textBox_Mes.Text = Properties.Resources.Help_KnownPoint_HA;
			this.textBox_Mes.SelectionStart = 0;
		}

		/// <summary>
		/// Maps the selected combo entry to a coordinate through the selector and stores it as the
		/// backsight.
		/// </summary>
		private void Event_ComboBox_BSCoord_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				this.m_Data.CoordBS = this.m_CoordSelect.SelectedIndexChanged();
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		private void Event_ButtonList_Click(object sender, EventArgs e)
		{
			try
			{
				this.m_CoordSelect.SelectListCoord(this, this.m_Data.CoordBS);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// For Muramasa jobs with the mask flag set, the map also gets the instrument coordinate
		/// and the maximum measure length read from the instrument. If that read fails, the map is
		/// not opened and no message is shown here.
		/// </summary>
		private void Event_ButtonMap_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.m_Data.DataCenter.JobInfo.JobType == JobType.Muramasa)
				{
					if (!this.m_Data.IsMaskControlAndBMPoint)
					{
						this.m_CoordSelect.SelectMapCoord(this, this.m_Data.CoordBS);
					}
					else
					{
						Distance maxMeasureLength = Distance.DataEmpty;
						if (!this.m_Tools.GetMaxMeasureLength(this.tsControl, ref maxMeasureLength))
						{
							return;
						}
						this.m_CoordSelect.SelectMapCoord(this, this.m_Data.CoordBS, this.m_Data.CoordInst, maxMeasureLength);
					}
				}
				else
				{
					this.m_CoordSelect.SelectMapCoord(this, this.m_Data.CoordBS);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Commits the coordinate chosen in the selector, then rebuilds the combo items so the new
		/// point appears in the list.
		/// </summary>
		private void coordSelect_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				this.m_Data.CoordBS = this.m_CoordSelect.SurveyCoordinate;
				this.m_CoordSelect.SetComboBoxItems(this.m_Data.CoordBS);
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Lets the selector pass a road-based input through StationSetup.RoadOffset; the
		/// coordinate is changed in place by reference. An exception is shown and counts as false.
		/// </summary>
		private bool coordSelect_RoadCoordInput_Click(ref SurveyCoordinate coord)
		{
			bool flag = false;
			bool result;
			try
			{
				result = StationSetup.RoadOffset(ref coord);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
				result = flag;
			}
			return result;
		}

		/// <summary>
		/// Steps run in this order: validate, save the chosen way, optionally drive the focus
		/// toward the backsight, measure, check the length, compute the difference, refresh the
		/// height, and show the results. A failed validation or length check stops here, leaving
		/// the page as it is.
		/// </summary>
		private void Event_ButtonMsr_Click(object sender, EventArgs e)
		{
			try
			{
				if (!this.CheckInputData())
				{
					return;
				}
				this.WriteReg();
				// The focus move needs both coordinates, so it is done only in coordinate mode and
				// only when the AF power-save mode is AFOn.
				if (this.m_Data.StationSetupWay == StationSetupWay.Coordinate && this.tsControl.AFPowerSave == ObveDex.Mobile.Communications.TSControl.AFPowerSaveMode.AFOn)
				{
					this.tsControl.FocusToPosition(this.m_Data.CoordInst.Coordinate, this.m_Data.CoordBS.Coordinate);
				}
				StationSetupMSRTools stationSetupMSRTools = new StationSetupMSRTools(this.m_Data);
				StationSetupMeasureForm.FixedModeType fixedModeType = StationSetupMeasureForm.FixedModeType.AngleDistance;
				// When the instrument height is being computed, the measurement is fixed to
				// distance only; otherwise it is angle and distance.
				if (this.m_Data.CalcHeightInstrument)
				{
					fixedModeType = StationSetupMeasureForm.FixedModeType.Distance;
				}
				string pointID = string.Empty;
				if (this.m_Data.StationSetupWay == StationSetupWay.Coordinate)
				{
					pointID = this.m_Data.CoordBS.PointName;
					this.m_Data.HeightTarget = this.comboBox_HT.Data;
				}
				else
				{
					pointID = Properties.Resources.Point_BackSight;
				}
				if (DialogResult.OK == stationSetupMSRTools.MsrBS(pointID, Properties.Resources.TitleStationKnown, fixedModeType, this.m_Data.AngleBS))
				{
					if (!this.m_Tools.CheckMeasureLength(stationSetupMSRTools.TSRawData, this.tsControl))
					{
						return;
					}
					this.m_Tools.KnownPoint_CalcBSDiff(stationSetupMSRTools.TSRawData);
                    // After a measurement for these setup types, the target height is read again
                    // from its stack, with 0 as the default, so the data holds the latest stacked
                    // value.
                    if (this.m_Data.StationSetupType == StationSetupType.KnownPoint ||
                        this.m_Data.StationSetupType == StationSetupType.ResectionPoints ||
                        this.m_Data.StationSetupType == StationSetupType.X)
                    {
                        this.comboBox_HT.ReadStack_Height((Distance)0d);
                        this.m_Data.HeightTarget = this.comboBox_HT.Data;
                    }
					this.MoveToThe_ResultPage();
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// In coordinate mode the checks are: a coordinate is selected, it differs from the
		/// instrument point in 2D, and it is within measure range. Only after all pass is the
		/// backsight angle computed from the two points and the combo values pushed onto their
		/// stacks, with the height also stored as the current target height. In angle mode, an
		/// empty angle is rejected; otherwise it is taken as-is.
		/// </summary>
		private bool CheckInputData()
		{
			switch (this.m_Data.StationSetupWay)
			{
			case StationSetupWay.Coordinate:
			{
				if (!this.m_Tools.CheckSelectCoord(this.m_Data.CoordBS, Properties.Resources.WarMes_SelectKnownCoord))
				{
					this.comboBox_BSCoord.Focus();
					return false;
				}
				if (RoundCalc.Equals2D(this.m_Data.CoordInst.Coordinate, this.m_Data.CoordBS.Coordinate))
				{
					MesBox.Show(Properties.Resources.WarMes_SameCoord, MessageBoxIcon.Exclamation);
					this.comboBox_BSCoord.Focus();
					return false;
				}
				if (!this.CheckSlopeDistanceToBSPoint())
				{
					this.comboBox_BSCoord.Focus();
					return false;
				}
				this.m_Data.AngleBS = this.m_Tools.KnownPoint_CalcBSAngle();
				this.comboBox_HT.WriteStack();
				TargetSetReg.WriteCurrent(this.comboBox_HT.Data);
				this.comboBox_BSAngle.WriteStack();
				this.comboBox_BSCoord.WriteStack(true);
				return true;
			}
			default:
				if (this.comboBox_BSAngle.Data == Angle.DataEmpty)
				{
					MesBox.Show(Properties.Resources.WarMes_InputHA, MessageBoxIcon.Exclamation);
					this.comboBox_BSAngle.Focus();
					return false;
				}
				this.m_Data.AngleBS = this.comboBox_BSAngle.Data;
				this.comboBox_BSAngle.WriteStack();
				return true;
			}
		}

		/// <summary>
		/// Only Muramasa jobs are checked. With a maximum of 500, a distance of 499 passes, 500.4
		/// asks the user, and 501.2 asks too. The exception is a masked job whose debug parameter
		/// is Debug: there, any distance of 501 or more is refused with a warning.
		/// </summary>
		private bool CheckSlopeDistanceToBSPoint()
		{
			bool result;
			if (this.m_Data.DataCenter.JobInfo.JobType == JobType.Muramasa)
			{
				Distance maxMeasureLength = Distance.DataEmpty;
				if (!this.m_Tools.GetMaxMeasureLength(this.tsControl, ref maxMeasureLength))
				{
					result = false;
				}
				else
				{
					Distance measureLength = this.m_Data.CoordInst.Coordinate.CalcSlopeDistance(this.m_Data.CoordBS.Coordinate);
					// Distances at or beyond max+1 form the hard over-range band.
					if ((double)measureLength >= (double)(maxMeasureLength + (Distance)1d))
					{
						if (this.m_Data.IsMaskControlAndBMPoint)
						{
							DebugPrmIO debugPrmIO = new DebugPrmIO();
							debugPrmIO.Read();
							if (debugPrmIO.OverRangeStationMsrMaxLength == DebugWay.Debug)
							{
								MesBox.Show(Properties.Resources.WarMes_OverSlopeDistance, MessageBoxIcon.Exclamation);
								result = false;
								return result;
							}
							result = this.QueMes_OverSlopeDistance();
							return result;
						}
						else
						{
							result = this.QueMes_OverSlopeDistance();
							return result;
						}
					}
					else
					{
						// Reached only below max+1, so the result is true when the distance is
						// under max and otherwise depends on the user's answer.
						result = (!((double)maxMeasureLength <= (double)measureLength) || !((double)measureLength < (double)(maxMeasureLength + (Distance)1d)) || this.QueMes_OverSlopeDistance());
					}
				}
			}
			else
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// No is the default button, so only an explicit Yes accepts the over-range backsight.
		/// </summary>
		private bool QueMes_OverSlopeDistance()
		{
			DialogResult dialogResult = MesBox.Show(Properties.Resources.QueMes_OverSlopeDistanceKnown, AppResources.GetCaptionConfirm(), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			bool result;
			if (dialogResult != DialogResult.Yes)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		private void MoveToThe_ResultPage()
		{
			if (this.m_Results == null)
			{
				this.m_Results = new KnownPoint_ResultsForm(this.m_Data);
				base.Add(this.m_Results);
			}
			base.MoveToThePage(this.m_Results);
		}

		/// <summary>
		/// Closes just this page, going back to the previous one.
		/// </summary>
		private void Event_ButtonPrev_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Switching to angle mode clears any stored resection observations. It also hides the
		/// height controls through SetTargetHeight and redraws the picture.
		/// </summary>
		private void Event_RadioButtonAngle_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButton_Angle.Checked)
				{
					this.m_Data.StationSetupWay = StationSetupWay.Angle;
					this.SetViewData();
					this.SetTargetHeight();
					this.SetIconButton();
					this.pictureBox_Mes.Invalidate();
					if (this.m_Data.ResectionArray != null)
					{
						this.m_Data.ResectionArray.Clear();
					}
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Switching to coordinate mode clears the stored resection observations and redraws the
		/// picture. Height enabling is handled by the coordinate view.
		/// </summary>
		private void Event_RadioButtonCoord_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				if (this.radioButton_Coord.Checked)
				{
					this.m_Data.StationSetupWay = StationSetupWay.Coordinate;
					this.SetViewData();
					this.SetIconButton();
					this.pictureBox_Mes.Invalidate();
					if (this.m_Data.ResectionArray != null)
					{
						this.m_Data.ResectionArray.Clear();
					}
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		private void Event_MenuItemSetting_Click(object sender, EventArgs e)
		{
			try
			{
				using (KnownPoint_SettingForm knownPoint_SettingForm = new KnownPoint_SettingForm())
				{
					knownPoint_SettingForm.ShowDialog();
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// Ends the whole station setup only after the user confirms.
		/// </summary>
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (StationSetup.AskEndModule())
				{
					base.CloseAll(true);
				}
			}
			catch (Exception e2)
			{
				ExceptionMessage.Show(e2);
			}
		}

		/// <summary>
		/// ReadReg runs first. Setting the radio buttons fires their CheckedChanged handlers, which
		/// set up the view before the combo stacks are loaded.
		/// </summary>
		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				this.ReadReg();
				this.SetComboBoxItems();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// A "new point" entry is offered only when the job can take new data. A road coordinate
		/// entry is added on top of that when HorizontalID is not 0.
		/// </summary>
		private void SetComboBoxItems()
		{
			List<string> list = new List<string>();
			list.Clear();
			if (CoordSelectModule.IsAddData(this.m_Data.DataCenter))
			{
				list.Add(AppResources.ComboBox_NewPoint);
				if (this.m_Data.DataCenter.Horizontal.HorizontalID != 0)
				{
					list.Add(AppResources.ComboBox_RoadCoordPoint);
				}
			}
			this.comboBox_BSCoord.SetAddString(list);
			this.comboBox_HT.ReadStack_Height((Distance)0d);
			this.comboBox_BSAngle.ReadStack(StationSetup.StackBSAngle, (Angle)0d);
			this.comboBox_BSCoord.ReadStack(StationSetup.StackBSCoord, string.Empty);
		}

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				this.SetViewData();
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		protected override void OnPaintDraw(DrawDraw draw)
		{
			try
			{
				StationSetupDraw.Draw(draw, this.m_Data, false);
			}
			catch (Exception e)
			{
				ExceptionMessage.Show(e);
			}
		}

		/// <summary>
		/// Muramasa jobs and instrument-height calculation force the coordinate way and disable the
		/// angle option. Otherwise the stored value 0, which is also used when none is stored,
		/// selects the angle way, and any other value selects coordinates.
		/// </summary>
		private void ReadReg()
		{
			if (this.m_Data.DataCenter.JobInfo.JobType == JobType.Muramasa || this.m_Data.CalcHeightInstrument)
			{
				this.radioButton_Angle.Checked = false;
				this.radioButton_Angle.Enabled = false;
				this.radioButton_Coord.Checked = true;
				this.m_Data.StationSetupWay = StationSetupWay.Coordinate;
			}
			else
			{
				this.radioButton_Angle.Enabled = true;
				int num = (int)RegistryMgr.GetValue(StationSetup.RegRoot, StationSetup.RegWay, 0);
				if (num == 0)
				{
					this.radioButton_Angle.Checked = true;
					this.radioButton_Coord.Checked = false;
					this.m_Data.StationSetupWay = StationSetupWay.Angle;
				}
				else
				{
					this.radioButton_Angle.Checked = false;
					this.radioButton_Coord.Checked = true;
					this.m_Data.StationSetupWay = StationSetupWay.Coordinate;
				}
			}
		}

		/// <summary>
		/// Stores 0 for the angle way and 1 for the coordinate way, matching the values ReadReg
		/// reads back.
		/// </summary>
		private void WriteReg()
		{
			int value = this.radioButton_Angle.Checked ? 0 : 1;
			RegistryMgr.SetValue(StationSetup.RegRoot, StationSetup.RegWay, value);
		}
	}
}
