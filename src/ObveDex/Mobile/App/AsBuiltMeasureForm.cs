/*
 * Shows a measurement screen that compares each instrument reading with the planned road and fills
 * three list pages with the results. Continuous readings (MeasureDataRecv) and completed ones
 * (MeasureCompleted) both go to MsrReceived_SetViewData. That method runs CalcAsBuilt_Sv on the
 * shared AsBuiltData, keeps the raw reading in TSRawDataEx, and then either fills the pages or
 * clears them. OnPageLoad decides whether height is shown, retitles the pages to match, and gives
 * the station a plan-only instrument coordinate when height is hidden. OK copies the kept reading
 * into the shared data, and Cancel empties it.
 */
using ObveDex.Mobile.App.Properties;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	/// <summary>
	/// Measurement screen for as-built checks; each reading is compared with the plan on three list
	/// pages: road position, differences and coordinate differences.
	/// </summary>
	internal sealed class AsBuiltMeasureForm : BaseSurveyMeasureForm
	{
		private TSRawData TSRawDataEx { get; set; }

		/// <summary>
		/// Builds only the controls; m_Data stays null, so none of the data-driven members can run
		/// on an instance made this way.
		/// </summary>
		private AsBuiltMeasureForm()
		{
			this.InitializeComponent();
		}

		public AsBuiltMeasureForm(AsBuiltData data)
		{
			this.InitializeComponent();
			// Must run before any reading arrives, because MsrReceived_SetViewData enables and
			// disables button_OK.
			this.SetButtonInstance();
			this.m_Data = data;
			// A separate Station built from the current one; OnPageLoad later sets its instrument
			// coordinate, with or without height.
			base.Station = new Station(this.m_Data.DataCenter.CurrentStation);
			this.AddUserPage();
			base.ViewControl.ControlPointName.Visible = false;
			base.ViewControl.ControlPointNameLabel.Visible = false;
			base.Message = Resources.Measure_Message;
			// Holds the latest reading; only OK copies it into the shared data, so Cancel leaves
			// the stored reading empty.
			this.TSRawDataEx = new TSRawData();
		}

		/// <summary>
		/// Each page's row titles and view types are set by slot index: four rows on the first page
		/// and three on each of the others.
		/// </summary>
		private void AddUserPage()
		{
			ListMeasureData item = new ListMeasureData
			{
				ListTitleF1 = 
				{
					[0] = Resources.ListView_OffsetName,
					[1] = Resources.ListView_CumulativeDist,
					[2] = Resources.ListView_OffsetWidth,
					[3] = Resources.ListView_OffsetHeight
				},
				ListViewType = 
				{
					[0] = MeasureDataTool.MeasureViewType.Other,
					[1] = MeasureDataTool.MeasureViewType.CumulativDist,
					[2] = MeasureDataTool.MeasureViewType.Wide,
					[3] = MeasureDataTool.MeasureViewType.Wide
				}
			};
			ListMeasureData item2 = new ListMeasureData
			{
				ListTitleF1 = 
				{
					[0] = Resources.ListView_DiffHeight,
					[1] = Resources.ListView_DiffCLLength,
					[2] = Resources.ListView_DiffXSection
				},
				ListViewType = 
				{
					[0] = MeasureDataTool.MeasureViewType.Wide,
					[1] = MeasureDataTool.MeasureViewType.Wide,
					[2] = MeasureDataTool.MeasureViewType.Wide
				}
			};
			ListMeasureData item3 = new ListMeasureData
			{
				ListTitleF1 = 
				{
					[0] = AppResources.GetLabelFirstDiff(),
					[1] = AppResources.GetLabelSecondDiff(),
					[2] = AppResources.GetLabelThirdDiff()
				},
				ListViewType = 
				{
					[0] = MeasureDataTool.MeasureViewType.Coordinate,
					[1] = MeasureDataTool.MeasureViewType.Coordinate,
					[2] = MeasureDataTool.MeasureViewType.Coordinate
				}
			};
			// The order of these Add calls fixes the indexes 0, 1 and 2 that ChangeUserPageTitle
			// and the SetListMsrData_No methods rely on.
			base.ListData.Add(item);
			base.ListData.Add(item2);
			base.ListData.Add(item3);
			base.MeasurePageIndex = MeasureDataTool.MeasurePageIndexType.PageAdd0;
		}

		/// <summary>
		/// Without height, the height row is removed and the difference rows move up a slot, so
		/// index 0 on page two becomes the centerline difference.
		/// </summary>
		private void ChangeUserPageTitle()
		{
			// The height branch restores every slot that the other branch blanks, so switching
			// between the two modes on later loads leaves consistent titles.
			if (this.IsVisibleHeight)
			{
				ListMeasureData listMeasureData = base.ListData[0];
				listMeasureData.ListTitleF1[3] = Resources.ListView_OffsetHeight;
				listMeasureData.ListViewType[3] = MeasureDataTool.MeasureViewType.Wide;
				listMeasureData = base.ListData[1];
				listMeasureData.ListTitleF1[0] = Resources.ListView_DiffHeight;
				listMeasureData.ListTitleF1[1] = Resources.ListView_DiffCLLength;
				listMeasureData.ListTitleF1[2] = Resources.ListView_DiffXSection;
				listMeasureData.ListViewType[2] = MeasureDataTool.MeasureViewType.Wide;
				listMeasureData = base.ListData[2];
				listMeasureData.ListTitleF1[2] = AppResources.GetLabelThirdDiff();
				listMeasureData.ListViewType[2] = MeasureDataTool.MeasureViewType.Coordinate;
			}
			else
			{
				ListMeasureData listMeasureData = base.ListData[0];
				listMeasureData.ListTitleF1[3] = string.Empty;
				listMeasureData.ListViewType[3] = MeasureDataTool.MeasureViewType.None;
				listMeasureData = base.ListData[1];
				listMeasureData.ListTitleF1[0] = Resources.ListView_DiffCLLength;
				listMeasureData.ListTitleF1[1] = Resources.ListView_DiffXSection;
				listMeasureData.ListTitleF1[2] = string.Empty;
				listMeasureData.ListViewType[2] = MeasureDataTool.MeasureViewType.None;
				listMeasureData = base.ListData[2];
				listMeasureData.ListTitleF1[2] = string.Empty;
				listMeasureData.ListViewType[2] = MeasureDataTool.MeasureViewType.None;
			}
			// The changed titles are pushed to the display data before the labels are laid out
			// again.
			base.UserAddPageDataToListDspData();
			base.LabelReLocation();
		}

		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				// The module closes only when AskEndModule returns true.
				if (SurveyAsBuilt.AskEndModule())
				{
					base.CloseAll(true);
				}
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				base.OnPageLoad();
				// Duplicate is reset on each load, so the VisibleRoadInfo call below only moves
				// labels back when a label offset is left over.
				base.Duplicate = false;
				this.VisibleRoadInfo(false);
				// Runs after the reset above; the titles depend on IsVisibleHeight, which reads
				// the current station and the job dimension.
				this.ChangeUserPageTitle();
				Station currentStation = this.m_Data.DataCenter.CurrentStation;
				Coordinate instrumentCoordinate;
				if (this.IsVisibleHeight)
				{
					instrumentCoordinate = currentStation.InstrumentCoordinate;
				}
				else
				{
					// When height is not shown, the instrument Z is set to DataEmpty, so the
					// calculation works in plan only.
					instrumentCoordinate = new Coordinate(currentStation.InstrumentCoordinate.N, currentStation.InstrumentCoordinate.E, Distance.DataEmpty);
				}
				base.Station.SetInstrumentCoordinate(instrumentCoordinate);
				// Tracking starts only after the station has its instrument coordinate.
				base.TrackingEnabled = true;
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		protected override void OnDeactivate()
		{
			try
			{
				base.OnDeactivate();
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				// Cancel is ignored while a measurement is running.
				if (!base.IsMeasuring())
				{
					base.Clear();
					this.m_Data.TSRawData.Empty();
					base.Close();
				}
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private void Event_ButtonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// If no reading has arrived, this copies the empty TSRawData created in the
				// constructor.
				this.m_Data.TSRawData.Copy(this.TSRawDataEx);
				base.IsMeasuring();
				base.Clear();
				base.Close();
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private void Event_ButtonView_Click(object sender, EventArgs e)
		{
			try
			{
				this.VisibleRoadInfo(true);
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		protected override void OnAngleChanged()
		{
			try
			{
				base.OnAngleChanged();
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private bool Event_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			try
			{
				this.MsrReceived_SetViewData(e, true);
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
			// Returning false for every completed measurement.
			return false;
		}

		private void MsrReceived_SetViewData(MeasureEventArgs e, bool mode)
		{
			// Always passed as true here.
			bool vdifflevel = true;
			bool flag = false;
			// Continuous readings (mode false) and completed ones (mode true) go through the same
			// calculation; flag reports a duplicate road match, which changes the label layout.
			e.MeasureViewItem.Result = this.m_Data.CalcAsBuilt_Sv(e.TSRawData, mode, vdifflevel, ref flag);
			this.TSRawDataEx.Copy(e.TSRawData);
			// Labels are relaid only when the duplicate state changes; for example, going from
			// false to true shifts them by DPITool.ChangeSizeY(-5).
			if (base.Duplicate != flag)
			{
				base.Duplicate = flag;
				this.VisibleRoadInfo(false);
			}
			if (e.MeasureViewItem.Result)
			{
				// Page one also takes CoordMeasure, whose Z is shown as the measured height.
				this.SetListMsrData_No0(this.m_Data.AsBuildView, this.m_Data.CoordMeasure, e.ListData[0]);
				this.SetListMsrData_No1(this.m_Data.AsBuildView, e.ListData[1]);
				this.SetListMsrData_No2(this.m_Data.AsBuildView, e.ListData[2]);
				this.button_OK.Enabled = true;
				return;
			}
			e.ListData[0].ListMsrDataEmpty();
			e.ListData[1].ListMsrDataEmpty();
			e.ListData[2].ListMsrDataEmpty();
			e.ListData[0].ListInfoEmpty();
			e.ListData[1].ListInfoEmpty();
			e.ListData[2].ListInfoEmpty();
			// A failed calculation clears every page and disables OK, so a stale result cannot be
			// accepted.
			this.button_OK.Enabled = false;
		}

		/// <summary>
		/// With no road measurement this returns at once, and page one keeps whatever values it
		/// already held.
		/// </summary>
		private void SetListMsrData_No0(CalcAsBuildView asBuildData, SurveyCoordinate coordMeasure, ListMeasureData output)
		{
			if (asBuildData.RoadMeasure == null)
			{
				return;
			}
			output.ListMsrF1Data[0] = asBuildData.RoadMeasure.Name;
			output.ListMsrF1Data[1] = AppResources.ToString(asBuildData.RoadMeasure.CumulativeDist);
			// Same sign flip for river and vertical jobs as in the memo log, so screen and log
			// agree.
			Distance distance = this.IsStructureTypeRiver ? -1.0 : 1.0;
			output.ListMsrF1Data[2] = AppResources.ToString(distance * asBuildData.RoadMeasure.OffsetDist);
			if (this.IsVisibleHeight)
			{
				// Shows the measured Z itself, not a difference from the plan.
				output.ListMsrF1Data[3] = AppResources.ToString(coordMeasure.Coordinate.Z);
			}
		}

		private bool IsStructureTypeRiver
		{
			get
			{
				return this.m_Data.DataCenter.JobInfo.StructureType == StructureType.River || this.m_Data.DataCenter.JobInfo.StructureType == StructureType.PaviorRiver;
			}
		}

		private void SetListMsrData_No1(CalcAsBuildView asBuildData, ListMeasureData output)
		{
			// With height shown, the rows are height, centerline length and cumulative distance
			// differences. Without height they move up one slot, matching ChangeUserPageTitle. On
			// a river job a centerline difference of 0.03 is shown as -0.03.
			Distance distance = this.IsStructureTypeRiver ? -1.0 : 1.0;
			if (this.IsVisibleHeight)
			{
				output.ListMsrF1Data[0] = AppResources.ToString(asBuildData.HeightDiff);
				output.ListMsrF1Data[1] = AppResources.ToString(distance * asBuildData.CLLengthDiff);
				output.ListMsrF1Data[2] = AppResources.ToString(asBuildData.CumulativeDistDiff);
				return;
			}
			output.ListMsrF1Data[0] = AppResources.ToString(distance * asBuildData.CLLengthDiff);
			output.ListMsrF1Data[1] = AppResources.ToString(asBuildData.CumulativeDistDiff);
		}

		private void SetListMsrData_No2(CalcAsBuildView asBuildData, ListMeasureData output)
		{
			// Z is written even when height is hidden; in that case ChangeUserPageTitle has set
			// this row's type to None.
			output.ListMsrF1Data[0] = AppResources.ToString(asBuildData.CoordDiff.Coordinate.N);
			output.ListMsrF1Data[1] = AppResources.ToString(asBuildData.CoordDiff.Coordinate.E);
			output.ListMsrF1Data[2] = AppResources.ToString(asBuildData.CoordDiff.Coordinate.Z);
		}

		private void Event_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			try
			{
				this.MsrReceived_SetViewData(e, false);
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		/// <summary>
		/// Returns true at most once every mSeconds; the first call only starts the timer. The
		/// subtraction of TickCount values stays correct across wraparound, but a stored tick of
		/// exactly 0 looks like "not started".
		/// </summary>
		private static bool DiffMilliseconds(int mSeconds)
		{
			if (AsBuiltMeasureForm.m_StartTick == 0)
			{
				AsBuiltMeasureForm.m_StartTick = Environment.TickCount;
				return true;
			}
			int tickCount = Environment.TickCount;
			// Example: with a start tick of 1000 and mSeconds 500, a call at tick 1300 gives 300,
			// which is below 500, so it returns false. A call at tick 1600 gives 600, so it
			// returns true and restarts the timer from 1600.
			int num = tickCount - AsBuiltMeasureForm.m_StartTick;
			if (mSeconds > num)
			{
				return false;
			}
			AsBuiltMeasureForm.m_StartTick = tickCount;
			return true;
		}

		private void Event_ButtonMeasure_Click(object sender, EventArgs e)
		{
			try
			{
				// The Measure button passes the plan's offset coordinate to the base form.
				base.SetCoordForDebug(this.m_Data.RoadPlan.OffsetCoord);
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private bool IsVisibleHeight
		{
			get
			{
				Station currentStation = this.m_Data.DataCenter.CurrentStation;
				// Height is shown only when the station has an instrument height and the job is in
				// height dimension; both are needed.
				return currentStation.InstrumentCoordinate.Z != Distance.DataEmpty && this.m_Data.Dimention == Dimention.Dimention_3D;
			}
		}

		private void VisibleRoadInfo(bool mode)
		{
			// On the current page with a duplicate match, the labels are shifted up to make room;
			// otherwise they are moved back only when an offset is present.
			if (base.Duplicate && base.MsrPage == (int)MeasureDataTool.MeasurePageIndexType.PageAdd0)
			{
				// A negative value moves the labels up; ChangeSizeY scales it for the screen DPI.
				this.RoadInfoRefleshLabel(DPITool.ChangeSizeY(-5), mode);
				return;
			}
			bool flag = false;
			if (base.LabelOffsetY != 0 || flag)
			{
				this.RoadInfoRefleshLabel(0, mode);
			}
		}

		/// <summary>
		/// With mode true, which comes from the View button, the angle handling runs again before
		/// the title is reset.
		/// </summary>
		private void RoadInfoRefleshLabel(int offsetY, bool mode)
		{
			base.LabelReLocation();
			if (mode)
			{
				this.OnAngleChanged();
			}
			base.ResetTitle();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed before the base form releases its own resources.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AsBuiltMeasureForm));
			this.panel_Back.SuspendLayout();
			this.panel_Top.SuspendLayout();
			this.panel_Button.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.label_Info4, "label_Info4");
			resources.ApplyResources(this.label_Info3, "label_Info3");
			resources.ApplyResources(this.label_Info2, "label_Info2");
			resources.ApplyResources(this.label_Info1, "label_Info1");
			resources.ApplyResources(this.label_Data4, "label_Data4");
			resources.ApplyResources(this.label_Data3, "label_Data3");
			resources.ApplyResources(this.label_Data2, "label_Data2");
			resources.ApplyResources(this.label_Data1, "label_Data1");
			resources.ApplyResources(this.label_Title4, "label_Title4");
			resources.ApplyResources(this.label_Title3, "label_Title3");
			resources.ApplyResources(this.label_Title2, "label_Title2");
			resources.ApplyResources(this.label_Title1, "label_Title1");
			resources.ApplyResources(this.button_View, "button_View");
			resources.ApplyResources(this.pictureBox_Title4, "pictureBox_Title4");
			resources.ApplyResources(this.pictureBox_Title3, "pictureBox_Title3");
			resources.ApplyResources(this.pictureBox_Title2, "pictureBox_Title2");
			resources.ApplyResources(this.pictureBox_Title1, "pictureBox_Title1");
			resources.ApplyResources(this.label_Message, "label_Message");
			resources.ApplyResources(this.pictureBox_Data1, "pictureBox_Data1");
			resources.ApplyResources(this.pictureBox_Data2, "pictureBox_Data2");
			resources.ApplyResources(this.pictureBox_Data3, "pictureBox_Data3");
			resources.ApplyResources(this.pictureBox_Data4, "pictureBox_Data4");
			resources.ApplyResources(this.button_First, "button_First");
			resources.ApplyResources(this.button_Second, "button_Second");
			resources.ApplyResources(this.button_Third, "button_Third");
			resources.ApplyResources(this.button_Fourth, "button_Fourth");
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			base.Face2Draw = false;
			base.HelpContents = "surv_asbuilt_result";
			base.MenuItemEndVisible = true;
			base.Name = "AsBuiltMeasureForm";
			base.TargetSetRecordWayVisible = false;
			base.ButtonCancelClick += this.form_ButtonCancel_Click;
			base.ButtonViewClick += this.form_ButtonView_Click;
			base.MeasureDataRecv += new BaseMeasureForm.MeasureDataRecvHandler(this.form_MeasureDataRecv);
			base.ButtonOKClick += this.form_ButtonOK_Click;
			base.ButtonMeasureClick += this.form_ButtonMeasure_Click;
			base.MeasureCompleted += new BaseMeasureForm.MeasureCompletedHandler(this.form_MeasureCompleted);
			this.panel_Back.ResumeLayout(false);
			this.panel_Top.ResumeLayout(false);
			this.panel_Button.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Keeps a reference to the base form's OK button so it can be enabled and disabled per
		/// reading.
		/// </summary>
		private void SetButtonInstance()
		{
			this.button_OK = base.ButtonOK;
		}

		/// <summary>
		/// Each handler attached in InitializeComponent forwards to its Event_ method, which holds
		/// the try/catch.
		/// </summary>
		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private void form_ButtonOK_Click(object sender, EventArgs e)
		{
			this.Event_ButtonOK_Click(sender, e);
		}

		private void form_ButtonView_Click(object sender, EventArgs e)
		{
			this.Event_ButtonView_Click(sender, e);
		}

		private bool form_MeasureCompleted(object sender, MeasureEventArgs e)
		{
			return this.Event_MeasureCompleted(sender, e);
		}

		private void form_MeasureDataRecv(object sender, MeasureEventArgs e)
		{
			this.Event_MeasureDataRecv(sender, e);
		}

		private void form_ButtonMeasure_Click(object sender, EventArgs e)
		{
			this.Event_ButtonMeasure_Click(sender, e);
		}

		/// <summary>
		/// Shared with the caller. The form reads station, dimension, job info and plan from it,
		/// and writes the accepted reading into its TSRawData.
		/// </summary>
		private AsBuiltData m_Data;

		/// <summary>
		/// Static, so one timer start is shared by every instance of this form.
		/// </summary>
		private static int m_StartTick = 0;

		private IContainer components;

		/// <summary>
		/// Disabled after a failed calculation and enabled after a successful one.
		/// </summary>
		private BaseButtonLap button_OK;
	}
}
