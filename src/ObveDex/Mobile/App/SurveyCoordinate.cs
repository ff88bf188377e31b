using ObveDex.Mobile.Common;
using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A surveyed point holding its coordinate with name, code, type flags, origin and the function
    /// it was recorded by.
    /// </summary>
    public class SurveyCoordinate
    {
		public string Class
		{
			get { return m_Class; }
			set { m_Class = value; }
		}
		public Coordinate Coordinate
		{
			get { return m_Coordinate; }
			set { m_Coordinate = value; }
		}
		public string Note
		{
			get { return m_Note; }
			set { m_Note = value; }
		}
		public string PointCode
		{
			get { return m_PointCode; }
			set { m_PointCode = value; }
		}
		public string PointName
		{
			get { return m_PointName; }
			set { m_PointName = value; }
		}
		public Int32 Type
		{
			get { return m_PointType; }
			set { m_PointType = value; }
		}
		public DateTime TimeStamp
		{
			get { return m_DataTime; }
			set { m_DataTime = value; }
		}
		public Int32 CoordID
		{
			get { return m_coordID; }
			set { m_coordID = value; }
		}
		public DataSourceT DataSource
		{
			get{ return m_DataSource; }
			set{ m_DataSource = value; }
		}
		public RecordedFunctionT RecordedFunction
		{
			get { return m_RecordedFunction; }
			set	{ m_RecordedFunction = value; }
		}
		/// <summary>
		/// Each type is its own bit, so one Type value can carry several flags joined with bitwise
		/// OR; for example 0x0001 | 0x0040 gives 0x0041.
		/// </summary>
		public static class PointType
		{
			/// <summary>
			/// 未定義のポイントタイプ
			/// </summary>
			public const int Undefined = 0x0000;
			/// <summary>
			/// 指定位置測量の場合に適用される
			/// ポイントタイプ
			/// </summary>
			public const int ControlPoint = 0x0001;
			/// <summary>
			/// 水準点
			/// になります
			/// </summary>
			public const int BenchMarkPoint = 0x0002;
			/// <summary>
			/// 要素点
			/// になります
			/// </summary>
			public const int ElementPoint = 0x0004;
			/// <summary>
			/// 交点
			/// になります
			/// </summary>
			public const int IntersectionPoint = 0x0008;
			/// <summary>
			/// 中間点
			///	になります
			/// </summary>
			public const int IntermediatePoint = 0x0010;
			/// <summary>
			/// 観測点
			/// になります
			/// </summary>
			public const int MeasurePoint = 0x0020;
			/// <summary>
			/// 杭打ち点
			/// になります
			/// </summary>
			public const int StakeoutPoint = 0x0040;
			/// <summary>
			/// 回転をしないターゲット（ターゲットポイント）の場合に適用される
			/// ポイントタイプ
			/// </summary>
			public const int InvisiblePoint = 0x0080;
			/// <summary>
			/// 使用コントローラで座標を求められた場合に適用される
			/// ポイントタイプ
			/// </summary>
			public const int CalculatedPoint = 0x0100;
			/// <summary>
			/// 横断管理点
			/// </summary>
			public const int XSecCoordMsrPoint = 0x0200;
			/// <summary>
			/// 放射管理点
			/// </summary>
			public const int XRadialMsrPoint = 0x0400;
			/// <summary>
			/// xsecの基準点
			/// </summary>
			public const int XSectionRefPoint = 0x0800;
			/// <summary>
			/// xsecの距離角度計測点
			/// </summary>
			public const int XSecRawMsrRefPoint = 0x1000;
			/// <summary>
			/// 地形コンタ図出力点
			/// </summary>
			public const int GridMsrPoint = 0x2000;
			/// <summary>
			/// 一時点（ログでは計算点と同じ表示）
			/// </summary>
			public const int TemporaryPoint = 0x4000;
		}
		/// <summary>
		/// 記録したときの計測機能種別です。
		/// </summary>
		public enum RecordedFunctionT
		{
			/// <summary>
			/// 未使用の状態です（マイクロTS用）。
			/// </summary>
			Undefined = 0,
			/// <summary>
			/// 基本計測
			/// </summary>
			BasicMeasure = 1,
			/// <summary>
			/// 出来型管理
			/// </summary>
			FormControl = 2,
			/// <summary>
			/// 横断計測
			/// </summary>
			XSecCoordMeasure = 3,
			/// <summary>
			/// ExistingMeasure
			/// </summary>
			ExistingMeasure = 4,
			/// <summary>
			/// 基本杭打ち
			/// </summary>
			Stakeout = 5,
			/// <summary>
			/// 勾配杭打ち
			/// </summary>
			StakeoutRoad = 6,
			/// <summary>
			/// Setup
			/// </summary>
			StationSetup = 7,
			/// <summary>
			/// XRadialMeasure
			/// </summary>
			XRadialMeasure = 8,
			/// <summary>
			/// EnhancedGridMeasure
			/// </summary>
			GridMeasure = 9,
			/// <summary>
			/// Other
			/// </summary>
			Other = 10,
			/// <summary>
			/// 杭打ちの設計座標取込
			/// </summary>
			StakeoutImportDesignCoordinate = 11,
		}
		/// <summary>
		/// 取得データ発生元
		/// </summary>
		public enum DataSourceT
		{
			/// <summary>
			/// undefined
			/// </summary>
			Undefined = 0,
			/// <summary>
			/// ManuallyInput
			/// </summary>
			ManuallyInput = 1,
			/// <summary>
			/// Upload
			/// </summary>
			Upload = 2,
			/// <summary>
			/// Design
			/// </summary>
			Design = 3,
			/// <summary>
			/// AutomaticallyInput
			/// </summary>
			AutomaticallyInput = 4,
			/// <summary>
			/// Measure
			/// </summary>
			Measure = 5,
			/// <summary>
			/// Resection
			/// </summary>
			Resection = 6,
		}
		public SurveyCoordinate()
		{
			Empty();
		}
		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="n"></param>
		/// <param name="e"></param>
		/// <param name="z"></param>
		public SurveyCoordinate(double n, double e, double z)
		{
			// Empty runs first so that fields the constructor does not set start from known
			// defaults, not from null.
			Empty();
			m_Coordinate.N = (Distance)n;
			m_Coordinate.E = (Distance)e;
			m_Coordinate.Z = (Distance)z;
		}
		/// <param name="coodinate"></param>
		public SurveyCoordinate(Coordinate coodinate)
		{
			Empty();
			m_Coordinate.N = coodinate.N;
			m_Coordinate.E = coodinate.E;
			m_Coordinate.Z = coodinate.Z;
		}
		/// <param name="n"></param>
		/// <param name="e"></param>
		/// <param name="z"></param>
		/// <param name="name"></param>
        public SurveyCoordinate(double n, double e, double z, string name)
        {
            Empty();
            m_Coordinate.N = (Distance)n;
            m_Coordinate.E = (Distance)e;
            m_Coordinate.Z = (Distance)z;
            m_PointName = name;
        }
		/// <param name="n"></param>
		/// <param name="e"></param>
		/// <param name="z"></param>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="code"></param>
        public SurveyCoordinate(double n, double e, double z, int type, string name, string code)
        {
            Empty();
            m_Coordinate.N = (Distance)n;
            m_Coordinate.E = (Distance)e;
            m_Coordinate.Z = (Distance)z;
            m_PointName = name;
            m_PointCode = code;
            m_PointType = type;
        }
		/// <param name="input"></param>
		public SurveyCoordinate(SurveyCoordinate input)
		{
			Empty();
			Copy(input);
		}
		/// <summary>
		/// RecordedFunction is not reset here, so on an existing object it keeps its earlier value
		/// after Empty.
		/// </summary>
		public void Empty()
		{
			m_Coordinate.N =
			m_Coordinate.E =
			m_Coordinate.Z = Distance.DataEmpty;
			m_Class = string.Empty;
			m_coordID = 0;
			m_DataSource = DataSourceT.Undefined;
			m_Note = string.Empty;
			m_PointCode = string.Empty;
			m_PointName = string.Empty;
			m_DataTime = DateTime.MinValue;
			m_PointType = 0;
		}
		/// <param name="input"></param>
		public void Copy(SurveyCoordinate input)
		{
			Class = input.Class;
			CoordID = input.CoordID;
			Coordinate = input.Coordinate;
			DataSource = input.DataSource;
			Note = input.Note;
			PointCode = input.PointCode;
			PointName = input.PointName;
			TimeStamp = input.TimeStamp;
			Type = input.Type;
			RecordedFunction = input.RecordedFunction;
		}
		/// <returns></returns>
		public bool IsEmpty()
		{
			// Empty only when all three axes are DataEmpty; a point with only Z missing is neither
			// empty nor 3D.
			if ((m_Coordinate.N == Distance.DataEmpty) &&
				(m_Coordinate.E == Distance.DataEmpty) &&
				(m_Coordinate.Z == Distance.DataEmpty))
			{
				return true;
			}
			return false;
		}
		/// <returns></returns>
        public bool IsExist2D()
        {
            // Only N and E are checked, so a point with a plan position but no height counts as
            // 2D.
            if ((m_Coordinate.N != Distance.DataEmpty) &&
                (m_Coordinate.E != Distance.DataEmpty))
            {
                return true;
            }
            return false;
        }
		/// <returns></returns>
		public bool IsExist3D()
		{
			if ((m_Coordinate.N != Distance.DataEmpty) &&
				(m_Coordinate.E != Distance.DataEmpty) &&
				(m_Coordinate.Z != Distance.DataEmpty))
			{
				return true;
			}
			return false;
		}
		/// <param name="input"></param>
		/// <returns></returns>
		public bool Equals(SurveyCoordinate input)
		{
			// Only the coordinates are compared; names, codes and types play no part, and a null
			// input throws.
			return Coordinate.Equals(input.Coordinate);
		}
		/// <param name="input"></param>
		/// <returns></returns>
		public bool Equals2D(SurveyCoordinate input)
		{
			return Coordinate.Equals2D(input.Coordinate);
		}
		/// <param name="input"></param>
		/// <returns></returns>
		public bool EqualsZ(SurveyCoordinate input)
		{
			return Coordinate.EqualsZ(input.Coordinate);
		}

		private string m_Class;
		private Coordinate m_Coordinate;
		private string m_Note;
		private string m_PointCode;
		private string m_PointName;
		private Int32 m_PointType;
		private DateTime m_DataTime;
		private Int32 m_coordID;
		private DataSourceT m_DataSource;
		private RecordedFunctionT m_RecordedFunction;
	}
}
