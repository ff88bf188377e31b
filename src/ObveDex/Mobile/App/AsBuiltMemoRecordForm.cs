/*
 * Lets the user add a memo to an as-built survey result, then either write it straight to the
 * survey log or first save the measured point as a coordinate. On OK, the record checkbox chooses
 * the path. Unchecked logs at once and returns to the back page. Checked opens a coordinate-save
 * page, and that page's Record click logs the same data without a message box. The checkbox state
 * is read from and written to the registry, so it carries over between uses. A nested LogCompare
 * remembers the calculation parameters last logged, so a new calculation block starts only when
 * they change and stays open until LogEnd or the next change.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.App
{
	internal class AsBuiltMemoRecordForm : LogMemoInputForm
	{
		public AsBuiltMemoRecordForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Keeps the as-built data to log and the page to return to after recording; the
		/// parameterless constructor leaves both null.
		/// </summary>
		public AsBuiltMemoRecordForm(AsBuiltData data, EventHandler callBack, BaseFormPageManage form) : base(data.DataCenter, callBack)
		{
			this.InitializeComponent();
			this.m_Data = data;
			this.m_BackPage = form;
		}

		/// <summary>
		/// Raised after each log write, whether it comes from the OK path or from the coordinate
		/// page's Record click.
		/// </summary>
		public event EventHandler Recorded
		{
			add
			{
				this.EventHandler_Recorded = (EventHandler)Delegate.Combine(this.EventHandler_Recorded, value);
			}
			remove
			{
				this.EventHandler_Recorded = (EventHandler)Delegate.Remove(this.EventHandler_Recorded, value);
			}
		}

		/// <summary>
		/// Closes the calculation block left open by LogAsBuiltCalc. It does nothing when no block
		/// is open, and it clears the flag so that a second call also does nothing.
		/// </summary>
		public void LogEnd()
		{
			if (!this.m_LogCompare.BPEPWrite)
			{
				return;
			}
			if (this.m_Log != null)
			{
				this.m_Log.LogEnd();
			}
			this.m_LogCompare.BPEPWrite = false;
		}

		private void Event_ButtonCancel_Click(object sender, EventArgs e)
		{
			try
			{
				base.Close();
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
				this.ReadReg();
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private void ReadReg()
		{
			// A stored 1 means checked; any other value, including the default 0 when nothing is
			// stored, leaves the box unchecked.
			int num = (int)RegistryMgr.GetValue(SurveyAsBuilt.RegRoot, SurveyAsBuilt.RegSaveCoord, 0);
			this.checkBox_Record.Checked = (num == 1);
		}

		private void WriteReg()
		{
			int value = this.checkBox_Record.Checked ? 1 : 0;
			RegistryMgr.SetValue(SurveyAsBuilt.RegRoot, SurveyAsBuilt.RegSaveCoord, value);
		}

		protected override void OnButtonOKClick()
		{
			try
			{
				if (this.checkBox_Record.Checked)
				{
					this.SaveCoordData();
				}
				else
				{
					this.SaveLogData(true);
				}
				// The checkbox state is saved only after the chosen path finishes, because an
				// exception skips this line.
				this.WriteReg();
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		/// <summary>
		/// visible is false when called from the coordinate page, so the recorded message box
		/// appears only on the direct OK path. Subscribers are notified before the form closes back
		/// to m_BackPage.
		/// </summary>
		private void SaveLogData(bool visible)
		{
			this.LogAsBuilt();
			if (visible)
			{
				MesBoxTimerFormEx.ShowRecordedMessage();
			}
			if (this.EventHandler_Recorded != null)
			{
				this.EventHandler_Recorded(this, EventArgs.Empty);
			}
			base.Close(this.m_BackPage);
		}

		private void LogAsBuilt()
		{
			// Without a road measurement nothing is logged, yet SaveLogData still raises Recorded
			// and closes the form.
			if (this.m_Data.RoadMeasure == null)
			{
				return;
			}
			if (this.m_Log == null)
			{
				this.m_Log = new LogRecord(this.m_Data.DataCenter.LogWriter, this.m_Data.DataCenter.CurrentStation);
			}
			// A new calculation block is written only when the BP/EP IDs, dimension, center,
			// width, height or slope differ from the last logged values; otherwise the child
			// record is appended under the block already open.
			if (!this.m_LogCompare.CompareData(this.m_Data))
			{
				this.LogAsBuiltCalc(this.m_Log);
			}
			this.LogChildAsBuiltData(this.m_Log);
		}

		private void LogAsBuiltCalc(LogRecord log)
		{
			// Closes the previous block before starting another, so at most one calculation block
			// is open at a time.
			if (this.m_LogCompare.BPEPWrite)
			{
				log.LogEnd();
			}
			this.m_LogCompare.SetData(this.m_Data);
			this.m_LogCompare.BPEPWrite = true;
			log.LogStart(TagNo.SvyAsBuiltCalc);
			log.LogOutAtrb(AtrNo.Dimention, (int)this.m_Data.Dimention);
			log.LogOutValue(AtrNo.CenterP, this.m_Data.CoordCenter.PointName);
			log.LogOutValue(AtrNo.CenterN, this.m_Data.CoordCenter.Coordinate.N);
			log.LogOutValue(AtrNo.CenterE, this.m_Data.CoordCenter.Coordinate.E);
			log.LogOutValue(AtrNo.Height, this.m_Data.Height);
			log.LogOutValue(AtrNo.Width, this.m_Data.Width);
			log.LogOutValue(AtrNo.Slope, this.m_Data.Slant);
			log.LogOutValue(AtrNo.StartP, this.m_Data.CoordBP.PointName);
			log.LogOutValue(AtrNo.StartN, this.m_Data.CoordBP.Coordinate.N);
			log.LogOutValue(AtrNo.StartE, this.m_Data.CoordBP.Coordinate.E);
			// Start and end Z are written only when they are not Distance.DataEmpty, while N and E
			// are always written.
			if (this.m_Data.CoordBP.Coordinate.Z != Distance.DataEmpty)
			{
				log.LogOutValue(AtrNo.StartZ, this.m_Data.CoordBP.Coordinate.Z);
			}
			log.LogOutValue(AtrNo.EndP, this.m_Data.CoordEP.PointName);
			log.LogOutValue(AtrNo.EndN, this.m_Data.CoordEP.Coordinate.N);
			log.LogOutValue(AtrNo.EndE, this.m_Data.CoordEP.Coordinate.E);
			if (this.m_Data.CoordEP.Coordinate.Z != Distance.DataEmpty)
			{
				log.LogOutValue(AtrNo.EndZ, this.m_Data.CoordEP.Coordinate.Z);
			}
		}

		private void LogChildAsBuiltData(LogRecord log)
		{
			bool viewY = false;
			if (this.m_Data.Dimention == Dimention.Dimention_3D)
			{
				viewY = true;
			}
			// River structure types flip the sign of the offset and of the centre-line length
			// difference, so an offset of 2.5 is logged as -2.5 for a river job and as 2.5
			// otherwise. viewY is true only for 3D data.
			Distance offsetSign = this.IsStructureTypeRiver ? -1.0 : 1.0;
			log.LogChildAsBuiltData(this.m_Data.TSRawData, this.m_Data.RoadMeasure.Name, this.m_Data.RoadMeasure.CumulativeDist, offsetSign * this.m_Data.RoadMeasure.OffsetDist, this.m_Data.RoadMeasure.OffsetCoord.Z, this.m_Data.RoadMeasure.OffsetCoord, this.m_Data.AsBuildView.RoadMeasure.CenterCoord, this.m_Data.AsBuildView.HeightDiff, offsetSign * this.m_Data.AsBuildView.CLLengthDiff, this.m_Data.AsBuildView.CumulativeDistDiff, this.m_Data.RoadMeasure.TangentLineAngle, base.Memo, viewY);
		}

		private bool IsStructureTypeRiver
		{
			get
			{
				return this.m_Data.DataCenter.JobInfo.StructureType == StructureType.River || this.m_Data.DataCenter.JobInfo.StructureType == StructureType.PaviorRiver;
			}
		}

		/// <summary>
		/// Builds the coordinate-save page once and reuses it afterwards. RecordLog is turned off
		/// because this form writes the log itself in CoordDataForm_Record_Click.
		/// </summary>
		private void SaveCoordData()
		{
			if (this.m_SaveCoordData == null)
			{
				if (this.m_BasicData == null)
				{
					this.m_BasicData = new SurveyBasicData(this.m_Data.DataCenter, this.m_Data.StationSetup);
				}
				this.m_SaveCoordData = new BasicMeasureSaveCoordDataForm(this.m_BasicData);
				this.m_SaveCoordData.RecordClicked += this.CoordDataForm_Record_Click;
				this.m_SaveCoordData.RecordLog = false;
				base.Add(this.m_SaveCoordData);
			}
			// The target coordinate is computed while the raw data carries the running PointName.
			// The name is then replaced by one derived from the cumulative and offset distances,
			// and that name is shown on the save page.
			this.m_Data.TSRawData.PointName = this.PointName;
			Coordinate coordinate = this.m_Data.DataCenter.CurrentStation.GetTargetCoordinate(this.m_Data.TSRawData);
			this.m_SaveCoordData.TSRawData = this.m_Data.TSRawData;
			this.m_Data.TSRawData.PointName = RoadPosition.GetOffsetPointName(this.m_Data.DataCenter, this.m_Data.RoadMeasure.CumulativeDist, this.m_Data.RoadMeasure.OffsetDist, false);
			this.m_SaveCoordData.SetCoordinate(this.m_Data.TSRawData.PointName, coordinate, "SurveyAsBuild\\PointName");
			// An out-of-range coordinate stops here, leaving the user on this form with nothing
			// logged.
			if (!BaseInputCoordinateForm.CheckCoordOverRange(coordinate))
			{
				return;
			}
			this.m_SaveCoordData.PageRecNext = null;
			base.MoveToThePage(this.m_SaveCoordData);
		}

		/// <summary>
		/// Runs when the user records on the coordinate page. It logs the memo without the message
		/// box, then advances the running point name from the name actually recorded there.
		/// </summary>
		private void CoordDataForm_Record_Click(object sender, EventArgs e)
		{
			try
			{
				BasicMeasureSaveCoordDataForm basicMeasureSaveCoordDataForm = (BasicMeasureSaveCoordDataForm)sender;
				this.CoordAndRawClickOK(basicMeasureSaveCoordDataForm.PointName);
			}
			catch (Exception errMsg)
			{
				ExceptionMessage.Show(errMsg);
			}
		}

		private void CoordAndRawClickOK(string pointName)
		{
			this.SaveLogData(false);
			this.PointName = PointNameUtility.IncrementPointName(pointName);
		}

		private string PointName
		{
			get
			{
				return this.m_PointName;
			}
			set
			{
				this.m_PointName = value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AsBuiltMemoRecordForm));
			this.checkBox_Record = new CheckBox();
			this.panel_Top.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.listView, "listView");
			this.panel_Top.Controls.Add(this.checkBox_Record);
			this.panel_Top.Controls.SetChildIndex(this.checkBox_Record, 0);
			this.panel_Top.Controls.SetChildIndex(this.listView, 0);
			resources.ApplyResources(this.checkBox_Record, "checkBox_Record");
			this.checkBox_Record.Name = "checkBox_Record";
			base.AutoScaleDimensions = new SizeF(96f, 96f);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			resources.ApplyResources(this, "$this");
			base.Name = "AsBuiltMemoRecordForm";
			base.ButtonCancelClick += this.form_ButtonCancel_Click;
			this.panel_Top.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void form_ButtonCancel_Click(object sender, EventArgs e)
		{
			this.Event_ButtonCancel_Click(sender, e);
		}

		private IContainer components;

		private CheckBox checkBox_Record;

		private AsBuiltData m_Data;

		private BaseFormPageManage m_BackPage;

		private EventHandler EventHandler_Recorded;

		private LogRecord m_Log;

		/// <summary>
		/// Lives as long as the form, so repeated records on this form share one comparison state
		/// and one open calculation block.
		/// </summary>
		private AsBuiltMemoRecordForm.LogCompare m_LogCompare = new AsBuiltMemoRecordForm.LogCompare();

		private SurveyBasicData m_BasicData;

		private BasicMeasureSaveCoordDataForm m_SaveCoordData;

		/// <summary>
		/// Starting running point name, replaced after each coordinate record.
		/// </summary>
		private string m_PointName = "1";

		/// <summary>
		/// Holds a snapshot of the calculation parameters last written, plus whether their block is
		/// still open. Before the first SetData call, the IDs are 0 and the distances hold
		/// Distance.DataEmpty.
		/// </summary>
		private class LogCompare
		{
			public bool BPEPWrite
			{
				get
				{
					return this.m_BPEPWrite;
				}
				set
				{
					this.m_BPEPWrite = value;
				}
			}

			public void SetData(AsBuiltData data)
			{
				this.m_BpID = data.CoordBP.CoordID;
				this.m_EpID = data.CoordEP.CoordID;
				this.m_Dimention = data.Dimention;
				this.m_CoordCenter.Copy(data.CoordCenter);
				this.m_Width = data.Width;
				this.m_Height = data.Height;
				this.m_Slant = data.Slant;
			}

			/// <summary>
			/// Returns true only when every stored field matches; the center point is compared with
			/// SurveyCoordinate.Equals and the other fields with !=.
			/// </summary>
			public bool CompareData(AsBuiltData data)
			{
				if (this.m_BpID != data.CoordBP.CoordID)
				{
					return false;
				}
				if (this.m_EpID != data.CoordEP.CoordID)
				{
					return false;
				}
				if (this.m_Dimention != data.Dimention)
				{
					return false;
				}
				if (!this.m_CoordCenter.Equals(data.CoordCenter))
				{
					return false;
				}
				if (this.m_Width != data.Width)
				{
					return false;
				}
				if (this.m_Height != data.Height)
				{
					return false;
				}
				if (this.m_Slant != data.Slant)
				{
					return false;
				}
				return true;
			}

			private int m_BpID;

			private int m_EpID;

			private Dimention m_Dimention;

			private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();

			private Distance m_Width = Distance.DataEmpty;

			private Distance m_Height = Distance.DataEmpty;

			private Distance m_Slant = Distance.DataEmpty;

			private bool m_BPEPWrite;
		}
	}
}
