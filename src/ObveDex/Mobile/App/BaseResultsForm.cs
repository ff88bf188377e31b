/*
 * Shows the result of a station setup in two views: a list of instrument coordinates, resection
 * errors and check differences, and a map that draws lines from the instrument to the points used.
 * The constructor that takes StationSetupData creates the tools, the CadDraw wrapper and the
 * List/Map tab buttons. Derived forms then call the protected list helpers and DrawCad to fill
 * both views. Error and difference rows are tinted light blue or light pink by comparing them with
 * tolerances that StationSetupPrmIO reads on each call. The Close variants hide the map layers and
 * delete the station setup layer before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
	internal partial class BaseResultsForm : BaseFormNextPrev
	{
		private StationSetupData m_Data;
		private StationSetupTools m_Tools;
		private CadDraw m_CadDraw;
		/// <summary>
		/// Filled by DrawToPointMain with the line and point entity drawn for each reference point,
		/// and cleared at the start of each DrawCad.
		/// </summary>
		List<ResectionPointsCadData> m_ListEntity = new List<ResectionPointsCadData>();

		// Result表示 Measure画面用
		public BaseResultsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first because roadCadControl, which CadDraw wraps, is
		/// created there. Exceptions are shown rather than rethrown, so a failure can leave later
		/// fields unset.
		/// </summary>
		public BaseResultsForm(StationSetupData data)
		{
			try
			{
				InitializeComponent();

				m_Data = data;
				m_Tools = new StationSetupTools(data);
				m_CadDraw = new CadDraw(roadCadControl);
				CreateTabButton();
				SetHelpContents();

				roadCadControl.DrawCoordinate(Data.DataCenter);
				roadCadControl.DrawXSectionAll(Data.DataCenter);
				// Cross sections are drawn but start hidden.
				roadCadControl.VisibleXSectionAll = false;
				roadCadControl.AddUserMenuItems_XSection(false);
				roadCadControl.AddUserMenuItems_Coordinate(true);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		/// <summary>
		/// Setup types not listed here, such as BSCheck, get an empty help key, which replaces the
		/// designer's default.
		/// </summary>
		private void SetHelpContents()
		{
			string helpContents = "";
			switch (m_Data.StationSetupType)
			{
				case StationSetupType.KnownPoint:
					helpContents = "stn_known_result";
					break;
				case StationSetupType.Benchmark:
					helpContents = "stn_bm_result";
					break;
				case StationSetupType.X:
					helpContents = "stn_knownline_result";
					break;
				case StationSetupType.ResectionPoints:
					helpContents = "stn_resect_result";
					break;
			}
			this.HelpContents = helpContents;
		}

		protected StationSetupData Data
		{
			get
			{
				return m_Data;
			}
		}

		protected List<ResectionPointsCadData> ListEntity
		{
			get
			{
				return m_ListEntity;
			}
		}

		protected StationSetupTools Tools
		{
			get
			{
				return m_Tools;
			}
		}

		protected CadDraw CadDraw
		{
			get
			{
				return m_CadDraw;
			}
		}

		/// <summary>
		/// False when there is no result coordinate, true for any setup type other than resection,
		/// and otherwise decided by the per-axis tolerance check.
		/// </summary>
		protected bool IsWithinResectionDiff
		{
			get
			{
				//結果座標がない場合はチェック不可能
				if (Data.CoordInst.IsEmpty())
				{
					return false;
				}

				//後方交会以外なら差異チェック不要
				if (StationSetupType.ResectionPoints != Data.StationSetupType)
				{
					return true;
				}

				return CheckWithinResectionDiff();
			}
		}

		/// <summary>
		/// N and E are each checked against DiffXY, and Z against DiffZ. For example, with DiffXY
		/// 0.010, an N deviation of 0.004 and an E deviation of 0.012 give false.
		/// </summary>
		private bool CheckWithinResectionDiff()
		{
			StationSetupPrmIO prmIO = new StationSetupPrmIO();
			prmIO.Read();

			Coordinate stdDeviation = Data.ResectionResult.stdDeviation;
			// A zero or empty tolerance means the axis is not checked.
			if (prmIO.DiffXY != 0 && prmIO.DiffXY != Distance.DataEmpty)
			{
				//N
				if (!CheckDiffData(stdDeviation.N, prmIO.DiffXY))
				{
					return false;
				}
				//E
				if (!CheckDiffData(stdDeviation.E, prmIO.DiffXY))
				{
					return false;
				}
			}

			//Z
			if (Data.Dimention == Dimention.Dimention_3D && stdDeviation.Z != Distance.DataEmpty)
			{
				// Returning true here skips only Z, because N and E have already passed.
				if (prmIO.DiffZ == 0 || prmIO.DiffZ == Distance.DataEmpty)
				{
					return true;
				}

				if (!CheckDiffData(stdDeviation.Z, prmIO.DiffZ))
				{
					return false;
				}
			}

			return true;
		}

		#region イベント
		protected override void OnMenuItemEndClick(object sender, EventArgs e)
		{
			try
			{
				if (StationSetup.AskEndModule())
				{
					this.CloseAll(true);
				}
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnPageLoad()
		{
			try
			{
				// 高さ2D警告表示
				if (m_Data.Dimention == Dimention.Dimention_3D && m_Data.CoordInst.IsExist2D() &&
					m_Data.CoordInst.Coordinate.Z == Distance.DataEmpty)
				{
					MesBox.Show(Properties.Resources.WarMes_StnIs2Dimention, MessageBoxIcon.Warning);
				}
				MapSelectForm.ZoomDefaultWindow(roadCadControl);
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}

		protected override void OnActivated()
		{
			try
			{
				base.OnActivated();
				// The tab page and layer visibility are reset from the user menu states on every
				// activation, not only on the first load.
				InitializeTabPage();
				roadCadControl.EnabledXSectionLayer_FromUserMenuItems();
				roadCadControl.EnabledCoordinateLayer_FromUserMenuItems();
			}
			catch (Exception ex)
			{
				ExceptionMessage.Show(ex);
			}
		}
		#endregion

		#region ListView
		protected void InitListView()
		{
			listView.AddColumns(Properties.Resources.View_Column, 100, HorizontalAlignment.Left, true);
			// The value column takes the remaining width left after the 100-wide label column.
			listView.AddColumns(Properties.Resources.Coord_InstrumentPoint, listView.ColumnsWidthMax, HorizontalAlignment.Right, true);
		}

		protected void AddListCoordInst(BaseListView listView)
		{
			listView.Items.Clear();
			AddListCoordInst(listView, Data);
		}

		/// <summary>
		/// Four cases. With no 2D coordinate, placeholder 3D rows are added along with empty BS
		/// angle and HI rows. With an empty Z or a 2D setup, only 2D rows are added. Otherwise 3D
		/// rows plus HI are added. The BS angle row appears only when the angle is set.
		/// </summary>
		private static void AddListCoordInst(BaseListView listView, StationSetupData data)
		{
			if (!data.CoordInst.IsExist2D())
			{
				//Error
				listView.AddListVertical3D(data.CoordInst);
				listView.AddList(new object[] { Properties.Resources.View_BSAngle, Angle.DataEmpty });
				listView.AddList(Properties.Resources.Height_HI, Distance.DataEmpty);
			}
			else if (data.CoordInst.Coordinate.Z == Distance.DataEmpty)
			{
				//2D
				listView.AddListVertical2D(data.CoordInst);
				if (data.AngleBS != Angle.DataEmpty)
				{
					listView.AddList(new object[] { Properties.Resources.View_BSAngle, data.AngleBS });
				}
			}
			else if (data.Dimention == Dimention.Dimention_2D)
			{
				//2D
				listView.AddListVertical2D(data.CoordInst);
				if (data.AngleBS != Angle.DataEmpty)
				{
					listView.AddList(new object[] { Properties.Resources.View_BSAngle, data.AngleBS });
				}
			}
			else
			{
				//3D
				listView.AddListVertical3D(data.CoordInst);
				if (data.AngleBS != Angle.DataEmpty)
				{
					listView.AddList(new object[] { Properties.Resources.View_BSAngle, data.AngleBS });
				}
				listView.AddList(Properties.Resources.Height_HI, data.HeightInstrument);
			}
		}

		protected void AddListCoordInst_Resect(BaseListView listView)
		{
			listView.Items.Clear();
			// For resection the rows go in this order: error rows, then instrument coordinates,
			// then the horizontal angle error.
			if (Data.StationSetupType == StationSetupType.ResectionPoints)
			{
				AddListResectionResult(listView, Data);
				AddListCoordInst(listView, Data);
				AddListResectionResult_dPhi(listView, Data);
			}
			else
			{
				AddListCoordInst(listView, Data);
			}
		}

		/// <summary>
		/// When there is no result coordinate, empty values are listed, so the rows still appear.
		/// Each SetBackColor call must directly follow its AddList call, because it tints the last
		/// row.
		/// </summary>
		internal static void AddListResectionResult(BaseListView listView, StationSetupData data)
		{
			Distance errorSigma = Distance.DataEmpty;
			Coordinate errorCoordinate = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
			if (!data.CoordInst.IsEmpty())
			{
				errorSigma = (Distance)data.ResectionResult.sigma;
				errorCoordinate = data.ResectionResult.stdDeviation;
			}

			StationSetupPrmIO prmIO = new StationSetupPrmIO();
			prmIO.Read();

			#region 誤差
			//X
			Distance rData = AppResources.GetCoordinateFirst(errorCoordinate);
			string lblError = AppResources.GetLabelFirst(Properties.Resources.View_ErrorX,
														 Properties.Resources.View_ErrorY,
														 Properties.Resources.View_ErrorN,
														 Properties.Resources.View_ErrorE);
			listView.AddList(lblError, rData);
			if (rData != Distance.DataEmpty)
			{
				SetBackColor(listView, rData, prmIO.DiffXY);
			}

			//Y
			rData = AppResources.GetCoordinateSecond(errorCoordinate);
			lblError = AppResources.GetLabelSecond(Properties.Resources.View_ErrorX,
													Properties.Resources.View_ErrorY,
													Properties.Resources.View_ErrorN,
													Properties.Resources.View_ErrorE);
			listView.AddList(lblError, rData);
			if (rData != Distance.DataEmpty)
			{
				SetBackColor(listView, rData, prmIO.DiffXY);
			}

			//Z
			if (data.Dimention == Dimention.Dimention_3D)
			{
				listView.AddList(Properties.Resources.View_ErrorZ, errorCoordinate.Z);
				if (errorCoordinate.Z != Distance.DataEmpty)
				{
					SetBackColor(listView, errorCoordinate.Z, prmIO.DiffZ);
				}
			}

			//Sigma
			listView.AddList(new object[] {
				Properties.Resources.View_Sigma,
				(errorSigma != Distance.DataEmpty)? (double)errorSigma: Distance.DataEmpty });
			#endregion
		}

		private static void AddListResectionResult_dPhi(BaseListView listView, StationSetupData data)
		{
			object dPhi = Angle.DataEmpty;
			if (!data.CoordInst.IsEmpty())
			{
				// Shows the angle error only when a result coordinate exists; otherwise the row
				// shows an empty angle.
				dPhi = (Angle)data.ResectionResult.dphi;
			}
			listView.AddList(new object[] { Properties.Resources.View_Error_HA, dPhi });
		}

		/// <summary>
		/// Rounds the value, then requires its absolute value to be strictly below the maximum, so
		/// a value equal to the tolerance fails. An empty value also fails.
		/// </summary>
		private static bool CheckDiffData(Distance data, Distance dataMax)
		{
			if (data != Distance.DataEmpty)
			{
				data = RoundCalc.Round(data);
				if ((0 <= Math.Abs(data)) && (Math.Abs(data) < dataMax))
				{
					return true;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// An unset tolerance (zero or empty) counts as passing, so the row is shown in light blue.
		/// </summary>
		private static void SetBackColor(BaseListView listView, Distance data, Distance dataMax)
		{
			bool isDiff = false;

			if (dataMax != 0 && dataMax != Distance.DataEmpty)
			{
				isDiff = CheckDiffData(data, dataMax);
			}
			else
			{
				isDiff = true;
			}

			SetBackColor(listView, isDiff);
		}

		private static void SetBackColor(BaseListView listView, bool mode)
		{
			Color color;
			if (mode)
			{
				color = Color.LightBlue;
			}
			else
			{
				color = Color.LightPink;
			}

			// Colors the most recently added row.
			listView.SetBackColor(listView.Items.Count - 1, color);
		}

		/// <summary>
		/// The HD row is added only when a value exists. The VD row also requires a 3D setup.
		/// </summary>
		protected void AddListKnownBSDiff(BaseListView listView)
		{
			StationSetupPrmIO prmIO = new StationSetupPrmIO();
			prmIO.Read();

			if (Data.DiffHD != Distance.DataEmpty)
			{
				listView.AddList(Properties.Resources.View_DiffHD, Data.DiffHD);
				SetBackColor(listView, Data.DiffHD, prmIO.DiffHD);
			}

			if (Data.Dimention == Dimention.Dimention_3D && Data.DiffVD != Distance.DataEmpty)
			{
				listView.AddList(Properties.Resources.View_DiffVD, Data.DiffVD);
				SetBackColor(listView, Data.DiffVD, prmIO.DiffVD);
			}
		}

		protected void AddListDeltaF1F2(BaseListView listView)
		{
			if (Data.TSRawData.DeltaF1F2 != Angle.DataEmpty)
			{
				listView.AddList(new object[] { Properties.Resources.View_DeltaF1F2, Data.TSRawData.DeltaF1F2 });
			}
		}
		#endregion

		#region Draw Cad
		/// <summary>
		/// The station setup layer is deleted and recreated, and ListEntity is cleared, so repeated
		/// calls do not stack drawings. Points and lines are drawn only once Tools reports the
		/// setup complete.
		/// </summary>
		protected void DrawCad()
		{
			roadCadControl.DrawCenterLine(Data.DataCenter);
			roadCadControl.UnDrawStation();
			roadCadControl.SetExtentMargin(30);

			CadDraw.DeleteLayer(StationSetup.LayerName);
			CadDraw.CreateLayer(StationSetup.LayerName, true);

			ListEntity.Clear();

			if (Tools.IsComplete())
			{
				// 測点アイコン表示
				CadDraw.DrawIcon(IconType.CoordTripod, Data.CoordInst);

				switch (Data.StationSetupType)
				{
					case StationSetupType.ResectionPoints:
						DrawCad_Resection();
						break;
					case StationSetupType.X:
						DrawCad_X();
						break;
					case StationSetupType.KnownPoint:
					// BSCheck uses the same drawing as a known point.
					case StationSetupType.BSCheck: //いまから線出ししないので
						DrawCad_KnownPoint();
						break;
					case StationSetupType.Benchmark:
						DrawCad_Benchmark();
						break;
				}
			}
		}

		/// <summary>
		/// With the Coordinate way, the stored BS point is used. Otherwise a BS point is placed
		/// along AngleBS at the measured slope distance, or at 10 when the distance is zero or
		/// empty, with Z set to 0. For example, an angle of zero places it at N plus the distance
		/// with E unchanged.
		/// </summary>
		private void DrawCad_KnownPoint()
		{
			SurveyCoordinate coordBS;

			if (Data.StationSetupWay == StationSetupWay.Coordinate)
			{
				coordBS = Data.CoordBS;	//BS点（-）ターゲット高はほかの配点と同じなので省略
			}
			else
			{   //（+）ターゲット高
				Distance slopeDistance = 10.0;
				if (Data.TSRawData.SlopeDistance != 0 && Data.TSRawData.SlopeDistance != Distance.DataEmpty)
				{
					slopeDistance = Data.TSRawData.SlopeDistance;
				}
				Coordinate p1 = Data.CoordInst.Coordinate;
				coordBS = new SurveyCoordinate(
					(double)(p1.N + slopeDistance * Math.Cos(Data.AngleBS)),
					(double)(p1.E + slopeDistance * Math.Sin(Data.AngleBS)),
					0);
			}

			CadDraw.LineColorNumber = CadDraw.CadDrawColor.Red;	//点線
			CadDraw.DrawLine(Data.CoordInst, coordBS);
			CadDraw.DrawPoint(coordBS.PointName, coordBS);
			CadDraw.CadControl.ZoomExtent();
		}

		private void DrawCad_Benchmark()
		{
			CadDraw.LineColorNumber = CadDraw.CadDrawColor.Red;	//点線
			CadDraw.DrawLine(Data.CoordInst, Data.CoordBenchmark);
			CadDraw.DrawPoint(Data.CoordBenchmark);
			CadDraw.CadControl.ZoomExtent();
		}

		private void DrawCad_Resection()
		{
			// Only entries marked Checked are drawn.
			for (int i = 0; i < Data.ResectionArray.Count; i++)
			{
				if (Data.ResectionArray[i].Checked)
				{
					DrawToPointMain(Data.ResectionArray[i].Coord, Data.ResectionArray[i].TSRawData);
				}
			}

			CadDraw.CadControl.ZoomExtent();
		}

		/// <summary>
		/// Records the coordinate and raw data with the drawn line and point entities, so the
		/// entities can later be matched to their measurement.
		/// </summary>
		private void DrawToPointMain(SurveyCoordinate coord, TSRawData tsRawData)
		{
			ResectionPointsCadData cadData = new ResectionPointsCadData();
			cadData.Coord = coord;
			cadData.TSRawData = tsRawData;

			CadDraw.LineColorNumber = CadDraw.CadDrawColor.Purple;	//点線
			cadData.CadLineEntity = CadDraw.DrawLine(Data.CoordInst, coord);

			cadData.CadPointEntity = CadDraw.DrawPoint(coord);

			ListEntity.Add(cadData);
		}

		private void DrawCad_X()
		{
			if (Data.StationSetupWay == StationSetupWay.Coordinate)
			{
				DrawCad_Resection();
			}
			else
			{
				DrawToPoint_X();
			}
		}

		private void DrawToPoint_X()
		{
			// The first checked entry is drawn to its own coordinate, and every later checked
			// entry to CoordP2. For example, with entries 0, 2 and 3 checked, entry 0 goes to its
			// own point and entries 2 and 3 both go to CoordP2.
			int drawIndex = 0;
			for (int i = 0; i < Data.ResectionArray.Count; i++)
			{
				if (Data.ResectionArray[i].Checked)
				{
					if (drawIndex == 0)
					{
						DrawToPointMain(Data.ResectionArray[i].Coord, Data.ResectionArray[i].TSRawData);
					}
					else
					{
						DrawToPointMain(Data.CoordP2, Data.ResectionArray[i].TSRawData);
					}

					drawIndex++;
				}
			}
			CadDraw.CadControl.ZoomExtent();
		}
		#endregion

		protected void StationSetupCompleteMessage()
		{
			MesBoxTimerForm dialog = new MesBoxTimerForm(Properties.Resources.Mes_Completed, AppResources.GetCaptionConfirm(), 1000);
			dialog.ShowDialog();
		}

		#region 方位角offset
		/// <summary>
		/// Subtracts the offset from the horizontal angle and normalizes it, keeping the other
		/// values. It does the same for TSRawData1 and TSRawData2 when TSRawData1 is present. The
		/// passed object is changed in place and returned.
		/// </summary>
		protected TSRawData RotateHA(TSRawData rawData, Angle haOffset)
		{
			Angle haNew, haNew1, haNew2;

			haNew = (rawData.HorizontalAngle - haOffset).Normalization();
			rawData.SetData(haNew, rawData.VerticalAngle, rawData.SlopeDistance, rawData.TargetHeight);

			if (rawData.TSRawData1 != null)
			{
				haNew1 = (rawData.TSRawData1.HorizontalAngle - haOffset).Normalization();
				rawData.TSRawData1.SetData(haNew1, rawData.TSRawData1.VerticalAngle, rawData.TSRawData1.SlopeDistance, rawData.TSRawData1.TargetHeight);
				haNew2 = (rawData.TSRawData2.HorizontalAngle - haOffset).Normalization();
				rawData.TSRawData2.SetData(haNew2, rawData.TSRawData2.VerticalAngle, rawData.TSRawData2.SlopeDistance, rawData.TSRawData2.TargetHeight);
			}

			return rawData;
		}

		/// <summary>
		/// The offset makes the given entry's horizontal angle equal AngleBS, and every entry,
		/// including that one, is shifted by the same amount. For example, an HA of 100 with
		/// AngleBS 30 gives an offset of 70, so an entry at 150 becomes 80.
		/// </summary>
		protected void RotateHA(int index)
		{
			//	既納点のHAは無視
			Angle ha = Data.ResectionArray[index].TSRawData.HorizontalAngle;

			//期待されるBS角と実際のHAの差
			Angle offset = ha - Data.AngleBS;

			foreach (ResectionArray data in Data.ResectionArray)
			{
				data.TSRawData = RotateHA(data.TSRawData, offset);
			}
		}
		#endregion

		/// <summary>
		/// Because these are declared with new, the layer cleanup runs only when the call is made
		/// through a BaseResultsForm reference, not through the base type.
		/// </summary>
		new public void Close()
		{
			UnVisibleLayer();
			base.Close();
		}
		private void UnVisibleLayer()
		{
			roadCadControl.VisibleRoadLayer = false;
			roadCadControl.VisibleCoorinateLayer = false;
			// CadDraw is null after the parameterless constructor or an early failure in the data
			// constructor.
			if (this.CadDraw != null)
			{
				this.CadDraw.DeleteLayer(StationSetup.LayerName);
			}
		}

		new public void CloseOK()
		{
			UnVisibleLayer();
			base.CloseOK();
		}

		new public void CloseAll(bool mode)
		{
			UnVisibleLayer();
			base.CloseAll(mode);
		}
	}
}
