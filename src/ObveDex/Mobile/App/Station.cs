/*
 * Holds the state of one instrument setup: the instrument coordinate and height, the backsight
 * name and angle, setup flags and record metadata. From that setup it turns raw total-station
 * readings into horizontal distance, vertical distance and target coordinates. The correction
 * flags, refraction constant and map scale are not instance fields; their properties read and
 * write Calculation.RawData, so every Station shares them. The constructor and both ReadCorrection
 * overloads also set the shared BasicCalc2D.AzZone. A setup is built through the Set methods, and
 * ClearSetup returns it to the unset state, with DataEmpty as the marker for missing distances and
 * angles.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using System;

namespace ObveDex.Mobile.App
{
	public class Station
	{
		public string InstrumentName
		{
			get { return m_InstrumentName; }
		}
		/// <summary>
		/// m_InstrumentCoordinate
		/// </summary>
		public Coordinate InstrumentCoordinate
		{
			get { return m_InstrumentCoordinate; }
		}
		public Distance InstrumentHeight
		{
			get { return m_InstrumentHeight; }
		}
		public string BackSightName
		{
			get { return m_BackSightName; }
		}
		public Angle BackSightAngle
		{
			get { return m_BackSightAngle; }
		}
		public Angle DeltaF1F2
		{
			get { return m_DeltaF1F2; }
		}
		public bool SetupDone
		{
			get { return m_SetupDone; }
		}
		/// <summary>
		/// not Setup not Resection
		/// </summary>
		public bool IsPureNotSetupDone
		{
			get
			{
				// There are three outcomes: set up gives false; not set up with StationID 0 gives
				// true; not set up with a nonzero ID gives false only when a backsight angle is
				// stored, which is the case recorded as a resection.
				if (!SetupDone)
				{
					// Setup として記録したか
					if (0 == StationID)
					{
						return true;
					}
					// Resectionとして記録したか
					if (Angle.DataEmpty != BackSightAngle)
					{
						return false;
					}
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// ステーションID
		/// </summary>
		public Int32 StationID
		{
			get { return m_StationID; }
			set { m_StationID = value; }
		}
		/// <summary>
		/// 球差・屈折補正（true-補正有り, false-補正無し）
		/// </summary>
		public bool CorrectionCurvatureRefraction
		{
			// Writes go to Calculation.RawData, so changing this on one Station changes it for
			// every other instance too.
			get { return Calculation.RawData.CorrectionCurvatureRefraction; }
			set { Calculation.RawData.CorrectionCurvatureRefraction = value; }
		}
		/// <summary>
		/// 標高補正（true-補正有り, false-補正無し）
		/// </summary>
		public bool CorrectionProjection
		{
			get { return Calculation.RawData.CorrectionProjection; }
			set { Calculation.RawData.CorrectionProjection = value; }
		}
		/// <summary>
		/// スケール補正（true-補正有り, false-補正無し）
		/// </summary>

		public bool CorrectionScale
		{
			get { return Calculation.RawData.CorrectionScale; }
			set { Calculation.RawData.CorrectionScale = value; }
		}
		/// <summary>
		/// 設計機関に基づく縮尺（μm指定）
		/// </summary>
		public double MapScale
		{
			get { return Calculation.RawData.ScaleFactor; }
			set { Calculation.RawData.ScaleFactor = value; }
		}
		/// <summary>
		/// 屈折係数（[0.1µm] - [0.50µm]設定可能）
		/// </summary>
		public double CurvatureRefractionParameter
		{
			get { return (double)Calculation.RawData.CurvatureRefractionParameter; }
			// The value is converted to Distance on write and back to double on read, so the
			// stored type is Distance even though the property is double.
			set { Calculation.RawData.CurvatureRefractionParameter = (Distance)value; }
		}
		/// <summary>
		/// 器械点座標参照点id
		/// </summary>
		public int RefInstCoordID
		{
			get { return m_refInstCoordID; }
			set { m_refInstCoordID = value; }
		}
		/// <summary>
		/// 器械点座標設定方法
		/// </summary>
		public SetupWay SetupWay
		{
			get { return m_setupWay; }
			set { m_setupWay = value; }
		}
		/// <summary>
		/// 器械機種
		/// </summary>
		public EquipmentType EquipmentType
		{
			get { return m_equipmentType; }
			set { m_equipmentType = value; }
		}
		/// <summary>
		/// 設置日時
		/// </summary>
		public DateTime SetupDate
		{
			get { return m_setupDate; }
			set { m_setupDate = value; }
		}
		/// <summary>
		/// 特記事項
		/// </summary>
		public string Note
		{
			get { return m_note; }
			set { m_note = value; }
		}

		/// <summary>
		/// 器械点座標を超えているかどうか(true：超えている false：超えていない)
		/// </summary>
		public Boolean OverRange
		{
			get { return m_OverRange; }
			set { m_OverRange = value; }
		}

		/// <summary>
		/// true:touchingShipから器械点座標・後視方向、直下水準点/水準点/基準杭
		/// を使用して器械点を設置した場合
		/// false: それ以外
		/// </summary>
		public Boolean IsUseControlAndBMPoint
		{
			get
			{
				return m_IsUseControlAndBMPoint;
			}

			private set
			{
				m_IsUseControlAndBMPoint = value;
			}
		}

		/// <summary>
		/// 器械名
		/// </summary>
		private string m_InstrumentName = string.Empty;

		/// <summary>
		/// 器械点座標（N,E,Z）
		/// </summary>
		private Coordinate m_InstrumentCoordinate;

		/// <summary>
		/// 機械高
		/// </summary>
		private Distance m_InstrumentHeight = Distance.DataEmpty;

		/// <summary>
		/// 後視点名
		/// </summary>
		private string m_BackSightName = string.Empty;

		/// <summary>
		/// 後視方向角
		/// </summary>
		private Angle m_BackSightAngle = Angle.DataEmpty;

		/// <summary>
		/// 偏心補正
		/// </summary>
		private Angle m_DeltaF1F2 = Angle.DataEmpty;

		/// <summary>
		/// 器械点設置判定
		/// </summary>
		private Boolean m_SetupDone = false;

		/// <summary>
		/// ステーションID
		/// </summary>
		private int m_StationID;

		/// <summary>
		/// record
		/// </summary>
		private int m_refInstCoordID;
		/// <summary>
		/// These zero-valued enum fields are set to 0 explicitly by both the constructor and
		/// ClearSetup.
		/// </summary>
		private SetupWay m_setupWay;
		private EquipmentType m_equipmentType;
		/// <summary>
		/// DateTime.MinValue marks that no setup time has been recorded.
		/// </summary>
		private DateTime m_setupDate;
		private string m_note;
		private Boolean m_OverRange;

		/// <summary>
		/// true:touchingShipから器械点座標・後視方向、直下水準点/水準点/基準杭
		/// を使用して器械点を設置した場合
		/// false: それ以外
		/// </summary>
		private Boolean m_IsUseControlAndBMPoint;

		/// <summary>
		/// ctor
		/// </summary>
		public Station()
		{
			// The coordinate starts with every axis at DataEmpty, so the Z check in the private
			// GetTargetCoordinate treats the height as missing until SetInstrumentCoordinate
			// supplies one.
			m_InstrumentCoordinate.N = Distance.DataEmpty;
			m_InstrumentCoordinate.E = Distance.DataEmpty;
			m_InstrumentCoordinate.Z = Distance.DataEmpty;

			// The persisted correction settings are read on every construction and overwrite the
			// shared values in Calculation.RawData for all Station instances.
			CorrectionPrmIO io = new CorrectionPrmIO();
			io.Read();
			CorrectionCurvatureRefraction = io.CorrectionCurvatureRefraction;
			CorrectionProjection = io.CorrectionProjection;
			CorrectionScale = io.CorrectionScale;
			CurvatureRefractionParameter = (double)io.CurvatureRefractionParameter;
			MapScale = io.ScaleFactor;

			CoordinatePrmIO ioxy = new CoordinatePrmIO();
			ioxy.Read();
			// Any azimuth value other than North selects AZ_SOUTH, and this setting is shared by
			// all users of BasicCalc2D.
			Common.Calculation.BasicCalc2D.AzZone = (ioxy.Azimuth == CoordinateAzimuth.North) ? Common.Calculation.BasicCalc2D.Az_Zone.AZ_NORTH : Common.Calculation.BasicCalc2D.Az_Zone.AZ_SOUTH;

			m_refInstCoordID = 0;
			m_setupWay = 0;
			m_equipmentType = 0;
			m_setupDate = DateTime.MinValue;
			m_note = string.Empty;

			// 2.0.0.0版より追加
			m_IsUseControlAndBMPoint = false;

		}
		/// <param name="input"></param>
		public Station(Station input)
		{
			// Unlike the default constructor, this reads no parameter files; all state comes from
			// input.
			Copy(input);
		}
		public void ClearSetup()
		{
			// Returns the setup to the same unset markers that the constructor uses; the
			// correction settings in Calculation.RawData are left as they are.
			m_InstrumentCoordinate.N = Distance.DataEmpty;
			m_InstrumentCoordinate.E = Distance.DataEmpty;
			m_InstrumentCoordinate.Z = Distance.DataEmpty;
			m_BackSightAngle = Angle.DataEmpty;
			m_BackSightName = string.Empty;
			m_InstrumentHeight = Distance.DataEmpty;
			m_InstrumentName = string.Empty;
			m_SetupDone = false;
			m_StationID = 0;
			m_refInstCoordID = 0;
			m_setupWay = 0;
			m_equipmentType = 0;
			m_setupDate = DateTime.MinValue;
			m_note = string.Empty;
			m_OverRange = false;

			// 2.0.0.0版より追加
			m_IsUseControlAndBMPoint = false;
			// Also clears the station held by JobReturnPrmIO, so the stored station is cleared
			// along with the in-memory one.
			JobReturnPrmIO.ClearStation();
		}
		/// <param name="input"></param>
		public void Copy(Station input)
		{
			// IsUseControlAndBMPoint is assigned below through its private setter, which code
			// inside the class can reach.
			m_BackSightAngle = input.BackSightAngle;
			m_BackSightName = input.BackSightName;
			m_InstrumentCoordinate = input.InstrumentCoordinate;
			m_InstrumentHeight = input.InstrumentHeight;
			m_InstrumentName = input.InstrumentName;
			m_SetupDone = input.SetupDone;
			m_StationID = input.StationID;
			m_DeltaF1F2 = input.DeltaF1F2;
			CorrectionCurvatureRefraction = input.CorrectionCurvatureRefraction;
			CorrectionProjection = input.CorrectionProjection;
			CorrectionScale = input.CorrectionScale;
			CurvatureRefractionParameter = input.CurvatureRefractionParameter;
			MapScale = input.MapScale;
			m_refInstCoordID = input.RefInstCoordID;
			m_setupWay = input.SetupWay;
			m_equipmentType = input.EquipmentType;
			m_setupDate = input.SetupDate;
			m_note = input.Note;
			m_OverRange = input.OverRange;

			// 2.0.0.0版より追加
			IsUseControlAndBMPoint = input.IsUseControlAndBMPoint;
		}
		/// <param name="tsr"></param>
		/// <returns></returns>
		public Distance GetTargetHorizontalDistance(TSRawData tsr)
		{
			// The instrument Z is passed as it is, including DataEmpty before a coordinate has
			// been set.
			return Calculation.RawData.CalcHorizontalDistance
				(tsr.SlopeDistance, tsr.VerticalAngle,
				tsr.TargetHeight,m_InstrumentCoordinate.Z);
		}

		/// <summary>
		/// Read Correction for Job
		/// </summary>
		public void ReadCorrection()
		{
			// Reloads the same persisted settings that the constructor reads; the result again
			// applies to every Station.
			CorrectionPrmIO io = new CorrectionPrmIO();
			io.Read();
			CorrectionCurvatureRefraction = io.CorrectionCurvatureRefraction;
			CorrectionProjection = io.CorrectionProjection;
			CurvatureRefractionParameter = (double)io.CurvatureRefractionParameter;
			CorrectionScale = io.CorrectionScale;
			MapScale = io.ScaleFactor;

			CoordinatePrmIO ioxy = new CoordinatePrmIO();
			ioxy.Read();
			Common.Calculation.BasicCalc2D.AzZone = (ioxy.Azimuth == CoordinateAzimuth.North) ? Common.Calculation.BasicCalc2D.Az_Zone.AZ_NORTH : Common.Calculation.BasicCalc2D.Az_Zone.AZ_SOUTH;
		}

		/// <summary>
		/// パラーメータの補正解除
		/// </summary>
		/// <param name="info"></param>
		public void ReadCorrection(JobInfo info)
		{
			CorrectionCurvatureRefraction = info.UseCRCorrection;
			CorrectionProjection = info.UseProjectionCorrection;
			CurvatureRefractionParameter = info.CRConst;
			// Scale correction is on exactly when the job's map scale differs from 1.0: 0.9999
			// turns it on and 1.0 turns it off. The comparison is exact, so 1.0000000001 also
			// turns it on.
			CorrectionScale = (info.MapScale != 1.0) ? (true) : (false);
			MapScale = info.MapScale;
			// Takes the shared azimuth zone from the job rather than from the coordinate parameter
			// file.
			Common.Calculation.BasicCalc2D.AzZone =
				(info.AzimuthNorth) ? Common.Calculation.BasicCalc2D.Az_Zone.AZ_NORTH :
				Common.Calculation.BasicCalc2D.Az_Zone.AZ_SOUTH;
		}

		/// <param name="tsr"></param>
		/// <returns></returns>
		public Distance GetTargetHorizontalDistanceEx(TSRawData tsr)
		{
			// Unlike GetTargetHorizontalDistance, this passes neither the target height nor the
			// instrument Z.
			return Calculation.RawData.CalcHorizontalDistanceWithoutCorr
				(tsr.SlopeDistance, tsr.VerticalAngle);
		}
		/// <param name="tsr"></param>
		/// <returns></returns>
		public Distance GetTargetVerticalDistance(TSRawData tsr)
		{
			Distance hd = tsr.HorizontalDistanceRaw;
			// A stored raw horizontal distance takes priority; only when it is DataEmpty is the
			// vertical distance derived from slope distance and vertical angle alone.
			if (hd != Distance.DataEmpty)
			{
				return Calculation.RawData.CalcVerticalDistanceEx
					(tsr.SlopeDistance, tsr.VerticalAngle, hd);
			}
			return Calculation.RawData.CalcVerticalDistance
				(tsr.SlopeDistance, tsr.VerticalAngle);
		}
		/// <param name="tsr"></param>
		/// <returns></returns>
		public Coordinate GetTargetCoordinate(TSRawData tsr)
		{
			Distance hd;
			if (tsr.HorizontalDistanceRaw != Distance.DataEmpty)
			{
				// Instrument Z is passed only once the setup is marked done, so before that the
				// raw horizontal distance is corrected as if the height were unknown.
				Distance instrumentZ = (SetupDone) ? InstrumentCoordinate.Z : Distance.DataEmpty;
				hd = Calculation.RawData.SetCorrHorizontalDistance( 
					tsr.HorizontalDistanceRaw, tsr.SlopeDistance,
					tsr.VerticalAngle, instrumentZ );
			}
			else
			{
				hd = GetTargetHorizontalDistance(tsr);
			}
			Distance vd = GetTargetVerticalDistance(tsr);
			return GetTargetCoordinate( tsr, hd, vd );
		}
		/// <param name="tsr"></param>
		/// <param name="hd"></param>
		/// <param name="vd"></param>
		/// <returns></returns>
		private Coordinate GetTargetCoordinate(TSRawData tsr, Distance hd, Distance vd)
		{
			Angle ha = tsr.HorizontalAngle;
			// The vertical angle is in radians; a reading above π is treated as the reversed face,
			// so the horizontal angle is turned by π and normalized. For example, 0.5 rad becomes
			// about 3.6416 rad.
			if ((double)tsr.VerticalAngle > Math.PI)
			{
				ha += (Angle)Math.PI;
				ha.Normalization();
			}

			ha = Common.Calculation.BasicCalc2D.TurnHAngle(ha);

			Coordinate tg = new Coordinate();
			// The base height is instrument Z plus instrument height minus target height, for
			// example 100.000 + 1.500 − 2.000 = 99.500, and the vertical distance in tg.Z is added
			// to it.
			Coordinate ic = new Coordinate(
				(double)m_InstrumentCoordinate.N,
				(double)m_InstrumentCoordinate.E,
				(double)(m_InstrumentCoordinate.Z + m_InstrumentHeight - tsr.TargetHeight) );
			// Without a slope distance, tg is left as constructed and ic alone sets the result.
			if (tsr.SlopeDistance != Distance.DataEmpty)
			{
				// The plane offsets come from the adjusted angle: N = cos(ha)·hd and E =
				// sin(ha)·hd, so ha = 0 and hd = 10 give N +10 and E 0.
				tg.N = (Distance)Math.Cos((double)ha) * hd;
				tg.E = (Distance)Math.Sin((double)ha) * hd;
				// Z is marked empty whenever the instrument Z, instrument height or target height
				// is missing, since the heights feeding ic are then incomplete.
				if (( m_InstrumentCoordinate.Z == Distance.DataEmpty ) ||
					( tsr.TargetHeight == Distance.DataEmpty ) ||
					( m_InstrumentHeight == Distance.DataEmpty ) ||
					( tsr.TargetHeight == Distance.DataEmpty ))
				{
					tg.Z = Distance.DataEmpty;
				}
				else
				{
					tg.Z = vd;
				}
			}
			return (tg + ic);
		}
		/// <param name="Input"></param>
		public void SetInstrumentName(string Input)
		{
			m_InstrumentName = Input;
		}
		/// <param name="Input"></param>
		public void SetInstrumentCoordinate(Coordinate Input)
		{
			m_InstrumentCoordinate = Input;
		}
		/// <param name="Input"></param>
		public void SetInstrumentHeight(Distance Input)
		{
			m_InstrumentHeight = Input;
		}
		/// <param name="Input"></param>
		public void SetBackSightName(string Input)
		{
			m_BackSightName = Input;
		}
		/// <param name="Input"></param>
		public void SetBackSightAngle(Angle Input)
		{
			m_BackSightAngle = Input;
		}
		/// <param name="Input"></param>
		public void SetDeltaF1F2(Angle Input)
		{
			m_DeltaF1F2 = Input;
		}

		/// <param name="Input"></param>
		public void SetSetupDone(bool Input)
		{
			// SetupDone feeds IsPureNotSetupDone and decides whether GetTargetCoordinate uses the
			// instrument Z when it corrects a raw horizontal distance.
			m_SetupDone = Input;
		}
		/// <param name="Input"></param>
		public void SetEquipmentType(EquipmentType Input)
		{
			m_equipmentType = Input;
		}

		/// <summary>
		/// IsUseControlAndBMPointの設定
		/// </summary>
		/// <param name="input"></param>
		public void SetIsUseControlAndBMPoint(Boolean input)
		{
			// This is the public way to set IsUseControlAndBMPoint, whose own setter is private.
			IsUseControlAndBMPoint = input;
		}

		/// <param name="tsr"></param>
		/// <returns></returns>
		private double GetZenithVA(TSRawData tsr)
		{
			return Calculation.RawData.CalcZenithVA(tsr.VerticalAngle);
		}
	}
}
