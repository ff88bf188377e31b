/*
 * Stores one total-station observation: angles, slope and horizontal distances, target height,
 * atmospheric values, prism constant, identifiers and an OffsetData, plus two optional nested
 * records TSRawData1 and TSRawData2. Values are written through the SetData overloads and
 * single-field setters, and most are read through read-only properties. Copy runs CopyMain for the
 * record's own fields and then SetDataF1F2, which copies only the main fields of each nested
 * source into nested instances this record holds. Empty resets every field except Offset to an
 * empty or zero value and empties the nested records. CalcTSRawData builds a new record from
 * station and target coordinates.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using System;


namespace ObveDex.Mobile.App
{
	public partial class TSRawData
	{
		/// <summary>
		/// Stays default(DateTime) until set; Empty resets it to that same value.
		/// </summary>
		private DateTime m_TimeStamp;

		/// <summary>
		/// Null means no PPM value; Empty sets it back to null.
		/// </summary>
		private double? m_PPM;

		private MeasureAccuracy m_Accuracy;

		private MeasureTarget m_TargetType;

		/// <summary>
		/// Exposed through PointType; no range check is done on it.
		/// </summary>
		private int m_PointTypeRaw;

		private int m_TSRawID;

		private int m_PointID;

		private int m_StationID;

		private int m_CoordID;

		/// <summary>
		/// Measured values start as DataEmpty so unset readings stay distinguishable from zero.
		/// </summary>
		private Angle m_HorizontalAngle = Angle.DataEmpty;

		private Angle m_VerticalAngle = Angle.DataEmpty;

		private Distance m_SlopeDistance = Distance.DataEmpty;

		/// <summary>
		/// Raw and corrected horizontal distances are only ever written together, through
		/// SetHorizontalDistance.
		/// </summary>
		private Distance m_HorizontalDistanceRaw = Distance.DataEmpty;

		private Distance m_HorizontalDistance = Distance.DataEmpty;

		private Distance m_TargetHeight = Distance.DataEmpty;

		private Temperature m_Temperature = Temperature.DataEmpty;

		private Pressure m_Pressure = Pressure.DataEmpty;

		private Distance m_PrismConst = Distance.DataEmpty;

		/// <summary>
		/// A fresh instance per record, but CopyMain replaces it with the source's reference, so
		/// copies share one OffsetData.
		/// </summary>
		private OffsetData m_Offset = new OffsetData();

		private Angle m_DeltaF1F2 = Angle.DataEmpty;

		private string m_PointName = string.Empty;

		private string m_PointCode = string.Empty;

		/// <summary>
		/// Read-only; written only through SetData, SetAngle and CopyMain.
		/// </summary>
		public Angle HorizontalAngle => m_HorizontalAngle;

		public Angle VerticalAngle => m_VerticalAngle;

		public Distance SlopeDistance => m_SlopeDistance;

		public Distance HorizontalDistanceRaw => m_HorizontalDistanceRaw;

		public Distance HorizontalDistance => m_HorizontalDistance;

		public Distance TargetHeight
		{
			get
			{
				return m_TargetHeight;
			}
			set
			{
				m_TargetHeight = value;
			}
		}

		public DateTime TimeStamp => m_TimeStamp;

		public Temperature Temperature => m_Temperature;

		public Pressure Pressure => m_Pressure;

		public double? PPM
		{
			get
			{
				return m_PPM;
			}
			set
			{
				m_PPM = value;
			}
		}

		public Distance PrismConst => m_PrismConst;

		public MeasureAccuracy Accuracy
		{
			get
			{
				return m_Accuracy;
			}
			internal set
			{
				m_Accuracy = value;
			}
		}

		public MeasureTarget TargetType
		{
			get
			{
				return m_TargetType;
			}
			internal set
			{
				m_TargetType = value;
			}
		}

		public int PointType
		{
			get
			{
				return m_PointTypeRaw;
			}
			internal set
			{
				m_PointTypeRaw = value;
			}
		}

		public OffsetData Offset
		{
			get
			{
				return m_Offset;
			}
			internal set
			{
				m_Offset = value;
			}
		}

		/// <summary>
		/// When filled by SetDataF1F2 these hold copies owned by this record; the public setters
		/// can also assign a shared instance directly.
		/// </summary>
		public TSRawData TSRawData1 { get; set; }

		public TSRawData TSRawData2 { get; set; }

		/// <summary>
		/// The private setter means only SetDeltaF1F2, CopyMain and Empty change this value.
		/// </summary>
		public Angle DeltaF1F2
		{
			get
			{
				return m_DeltaF1F2;
			}
			private set
			{
				m_DeltaF1F2 = value;
			}
		}

		public int TSRawID
		{
			get
			{
				return m_TSRawID;
			}
			set
			{
				m_TSRawID = value;
			}
		}

		public string PointName
		{
			get
			{
				return m_PointName;
			}
			set
			{
				m_PointName = value;
			}
		}

		public string PointCode
		{
			get
			{
				return m_PointCode;
			}
			set
			{
				m_PointCode = value;
			}
		}

		public int PointID
		{
			get
			{
				return m_PointID;
			}
			set
			{
				m_PointID = value;
			}
		}

		public int StationID
		{
			get
			{
				return m_StationID;
			}
			set
			{
				m_StationID = value;
			}
		}

		public int CoordID
		{
			get
			{
				return m_CoordID;
			}
			set
			{
				m_CoordID = value;
			}
		}

        public TSRawData()
		{
		}

		/// <summary>
		/// Reads every member of input through Copy, so input must not be null.
		/// </summary>
		public TSRawData(TSRawData input)
		{
			Copy(input);
		}

		/// <summary>
		/// Overwrites only these four fields; timestamp, atmosphere, PPM and prism keep their
		/// previous values.
		/// </summary>
		public void SetData(Angle ha, Angle va, Distance sd, Distance ht)
		{
			m_HorizontalAngle = ha;
			m_VerticalAngle = va;
			m_SlopeDistance = sd;
			m_TargetHeight = ht;
		}

		public void SetData(Angle ha, Angle va, Distance sd, Distance ht, DateTime time)
		{
			m_HorizontalAngle = ha;
			m_VerticalAngle = va;
			m_SlopeDistance = sd;
			m_TargetHeight = ht;
			m_TimeStamp = time;
		}

		/// <summary>
		/// Leaves PPM untouched; only the nine-argument overload sets it.
		/// </summary>
		public void SetData(Angle ha, Angle va, Distance sd, Distance ht, DateTime time, Temperature temp, Pressure press, Distance prism)
		{
			m_HorizontalAngle = ha;
			m_VerticalAngle = va;
			m_SlopeDistance = sd;
			m_TargetHeight = ht;
			m_TimeStamp = time;
			m_Temperature = temp;
			m_Pressure = press;
			m_PrismConst = prism;
		}

		/// <summary>
		/// The full overload; CopyMain and Empty both rely on it to write every reading at once.
		/// </summary>
		public void SetData(Angle ha, Angle va, Distance sd, Distance ht, DateTime time, Temperature temp, Pressure press, double? ppm, Distance prism)
		{
			m_HorizontalAngle = ha;
			m_VerticalAngle = va;
			m_SlopeDistance = sd;
			m_TargetHeight = ht;
			m_TimeStamp = time;
			m_Temperature = temp;
			m_Pressure = press;
			m_PPM = ppm;
			m_PrismConst = prism;
		}

		public void SetAngle(Angle ha, Angle va)
		{
			m_HorizontalAngle = ha;
			m_VerticalAngle = va;
		}

		public void SetSlopeDistance(Distance sd)
		{
			m_SlopeDistance = sd;
		}

		/// <summary>
		/// The pair is written together, e.g. CopyMain passes input.HorizontalDistanceRaw and
		/// input.HorizontalDistance.
		/// </summary>
		public void SetHorizontalDistance(Distance hdRaw, Distance hd)
		{
			m_HorizontalDistanceRaw = hdRaw;
			m_HorizontalDistance = hd;
		}

		public void SetTargetHeight(Distance ht)
		{
			m_TargetHeight = ht;
		}

		public void SetTimeStamp(DateTime input)
		{
			m_TimeStamp = input;
		}

		public void SetTemperature(Temperature input)
		{
			m_Temperature = input;
		}

		public void SetPressure(Pressure input)
		{
			m_Pressure = input;
		}

		public void SetPPM(double? input)
		{
			m_PPM = input;
		}

		public void SetDeltaF1F2(Angle input)
		{
			DeltaF1F2 = input;
		}

		/// <summary>
		/// For each slot, a non-null source is copied into the existing nested record, or a new one
		/// when the slot is empty; a null source clears the slot. Only main fields are copied, so a
		/// source's own nested records are not followed.
		/// </summary>
		public void SetDataF1F2(TSRawData tsRawData1, TSRawData tsRawData2)
		{
			if (tsRawData1 != null)
			{
				if (TSRawData1 == null)
				{
					TSRawData1 = new TSRawData();
				}
				// CopyMain copies Offset by reference, so this nested copy shares the source's
				// OffsetData.
				TSRawData1.CopyMain(tsRawData1);
			}
			else
			{
				TSRawData1 = null;
			}
			if (tsRawData2 != null)
			{
				if (TSRawData2 == null)
				{
					TSRawData2 = new TSRawData();
				}
				TSRawData2.CopyMain(tsRawData2);
			}
			else
			{
				TSRawData2 = null;
			}
		}

		public void SetPrismConst(Distance input)
		{
			m_PrismConst = input;
		}

		public void SetAccuracy(MeasureAccuracy input)
		{
			m_Accuracy = input;
		}

		public void SetTargetType(MeasureTarget input)
		{
			m_TargetType = input;
		}

		public void SetPointType(int input)
		{
			m_PointTypeRaw = input;
		}

		/// <summary>
		/// Main fields first, then the nested records; input must not be null.
		/// </summary>
		public void Copy(TSRawData input)
		{
			CopyMain(input);
			SetDataF1F2(input.TSRawData1, input.TSRawData2);
		}

		/// <summary>
		/// Copies readings, identifiers, DeltaF1F2 and the Offset reference, but not TSRawData1 or
		/// TSRawData2.
		/// </summary>
		private void CopyMain(TSRawData input)
		{
			SetData(input.HorizontalAngle, input.VerticalAngle, input.SlopeDistance, input.TargetHeight, input.TimeStamp, input.Temperature, input.Pressure, input.PPM, input.PrismConst);
			SetAccuracy(input.Accuracy);
			SetTargetType(input.TargetType);
			SetPointType(input.PointType);
			CoordID = input.CoordID;
			PointID = input.PointID;
			PointName = input.PointName;
			PointCode = input.PointCode;
			StationID = input.StationID;
			TSRawID = input.TSRawID;
			Offset = input.Offset;
			DeltaF1F2 = input.DeltaF1F2;
			SetHorizontalDistance(input.HorizontalDistanceRaw, input.HorizontalDistance);
		}

		/// <summary>
		/// Accuracy becomes Normal and TargetType Prism, not their enum defaults; Offset is left as
		/// is, and nested records are emptied, not set to null.
		/// </summary>
		public void Empty()
		{
			DateTime timeStamp = default(DateTime);
			SetData(Angle.DataEmpty, Angle.DataEmpty, Distance.DataEmpty, Distance.DataEmpty, timeStamp, Temperature.DataEmpty, Pressure.DataEmpty, null, Distance.DataEmpty);
			Accuracy = MeasureAccuracy.Normal;
			TargetType = MeasureTarget.Prism;
			SetPointType(0);
			CoordID = 0;
			PointID = 0;
			PointName = string.Empty;
			PointCode = string.Empty;
			StationID = 0;
			TSRawID = 0;
			DeltaF1F2 = Angle.DataEmpty;
			SetHorizontalDistance(Distance.DataEmpty, Distance.DataEmpty);
			if (TSRawData1 != null)
			{
				TSRawData1.Empty();
			}
			if (TSRawData2 != null)
			{
				TSRawData2.Empty();
			}
		}

		/// <summary>
		/// Always returns a new record. If the station lacks N or E, the calculation is skipped and
		/// angles and distance are DataEmpty; station Z and the target are not checked here. The
		/// target height ht is stored only on success, so a failed result also keeps TargetHeight
		/// as DataEmpty.
		/// </summary>
		public static TSRawData CalcTSRawData(Coordinate station, Distance hi, Coordinate target, Distance ht, bool bs)
		{
			TSRawData tSRawData = new TSRawData();
			if (!IsExist2D(station))
			{
				tSRawData.SetAngle(Angle.DataEmpty, Angle.DataEmpty);
				tSRawData.SetSlopeDistance(Distance.DataEmpty);
				return tSRawData;
			}
			RawDataInfoHaVaSdHt dataInfo = new RawDataInfoHaVaSdHt();
			// The data is kept only when the calculation completes; every other status
			// falls through to empty angles and distance.
			if (MeasureOffset.CalcRawDataFromCoord(target, station, ht, hi, ref dataInfo) == MeasureOffsetStatus.Complete)
			{
				if (bs)
				{
					// Only Ha is zeroed when bs is set, e.g. a computed Ha of 45° becomes 0 while
					// Va and Sd stay as calculated.
					dataInfo.Ha = 0.0;
				}
				tSRawData.SetData(dataInfo.Ha, dataInfo.Va, dataInfo.Sd, ht, DateTime.UtcNow);
				return tSRawData;
			}
			tSRawData.SetAngle(Angle.DataEmpty, Angle.DataEmpty);
			tSRawData.SetSlopeDistance(Distance.DataEmpty);
			return tSRawData;
		}

		/// <summary>
		/// True only when none of N, E and Z is DataEmpty.
		/// </summary>
		private static bool IsExist(Coordinate input)
		{
			if (input.N != Distance.DataEmpty && input.E != Distance.DataEmpty && input.Z != Distance.DataEmpty)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Ignores Z, so a station with an unknown height still passes.
		/// </summary>
		private static bool IsExist2D(Coordinate input)
		{
			if (input.N != Distance.DataEmpty && input.E != Distance.DataEmpty)
			{
				return true;
			}
			return false;
		}
	}
}
