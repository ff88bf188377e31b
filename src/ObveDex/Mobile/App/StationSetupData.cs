/*
 * Holds the working state of one instrument station setup: instrument, backsight, benchmark and
 * resection coordinates, instrument and target heights, the raw observation, and the resection and
 * known-line results. Most members are plain fields behind get/set properties that other code
 * reads and writes in turn. Assigning DataCenter binds Station to that data center's current
 * station. Clear empties the observation, height and coordinate inputs for a fresh setup but keeps
 * the method choices, angles, results and the control/benchmark flag. That flag is a tri-state
 * latch which, once set to False, ignores further writes until ResetIsUseControlAndBMPoint is
 * called.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    class StationSetupData
    {
        /// <summary>
        /// Tri-state for whether control and benchmark points are used. Reset means not decided
        /// yet, and the property setter treats False as sticky.
        /// </summary>
        public enum ControlAndBMPointType
        {
            Reset,
            False,
            True
        }
        private DataCenter m_DataCenter;
        private Station m_Station = new Station();
        private TSRawData m_TSRawData = new TSRawData();
        private StationSetupType m_StationSetupType;
        /// <summary>
        /// Defaults to 3D. Clear leaves this setting unchanged.
        /// </summary>
        private Dimention m_Dimention = Dimention.Dimention_3D;
        private bool m_CalcHeightInstrument = false;
        private StationSetupWay m_StationSetupWay = StationSetupWay.Angle;

        // 器械高情報
        private Distance m_HeightInstrument = 0.0;

        // 目標高情報
        private Distance m_HeightTarget = 0.0;

        // 基準局座標情報
        private SurveyCoordinate m_CoordInst = new SurveyCoordinate();

        // 後視点座標情報
        private SurveyCoordinate m_CoordBackSight = new SurveyCoordinate();

        // 後視方向角
        private Angle m_AngleBS = Angle.DataEmpty;

        // 入力既知点(後視) - 観測点（後視）
        // 器械点の３次元座標を後視点の輻輳情報より求めた際の差
        private Distance m_DiffVD = Distance.DataEmpty;
        private Distance m_DiffHD = Distance.DataEmpty;

        // 基準局輻輳計算座標情報
        private SurveyCoordinate m_CoordResection = new SurveyCoordinate();

        // 器械高点輻輳計算情報
        private List<ResectionArray> m_ResectionArray = new List<ResectionArray>();

        private SurveyCoordinate m_CoordBenchmark = new SurveyCoordinate();

        // 計算方法
        private BenchMarkWay m_BenchmarkWay;

        // 後視横方向角
        private Angle m_AngleHA = Angle.DataEmpty;
        // 輻輳法の既知点情報
        private SurveyCoordinate m_CoordP1 = new SurveyCoordinate();
        private SurveyCoordinate m_CoordP2 = new SurveyCoordinate();

        // 輻輳・距離線配置の計算情報
        private ResectionResult m_ResectionResult = new ResectionResult();

        // 距離線配置の計算結果情報
        private KnownLineResult m_KnownLineResult = new KnownLineResult();

        /// <summary>
        /// Calls Empty on the existing coordinate objects and clears the existing list in place, so
        /// any other holder of those same references sees the cleared data. StationSetupType,
        /// Dimention, StationSetupWay, AngleBS, AngleHA, BenchmarkWay, both result objects and the
        /// control/benchmark flag are left as they were.
        /// </summary>
        public void Clear()
        {
            TSRawData.Empty();
            HeightInstrument = Distance.DataEmpty;
            HeightTarget = Distance.DataEmpty;
            CoordInst.Empty();
            CoordBenchmark.Empty();
            CoordBS.Empty();
            CoordP1.Empty();
            CoordP2.Empty();
            CoordResection.Empty();
            DiffHD = Distance.DataEmpty;
            DiffVD = Distance.DataEmpty;
            ResectionArray.Clear();
            CalcHeightInstrument = false;
        }

        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
            // Reads CurrentStation at assignment time, so the value must be non-null. If the data
            // center later switches stations, Station does not follow until DataCenter is assigned
            // again.
            set { m_DataCenter = value; m_Station = m_DataCenter.CurrentStation; }
        }

        /// <summary>
        /// Read-only. It is a fresh Station until DataCenter is assigned.
        /// </summary>
        public Station Station
        {
            get { return m_Station; }
        }

        public TSRawData TSRawData
        {
            get { return m_TSRawData; }
            set { m_TSRawData = value; }
        }

        public StationSetupType StationSetupType
        {
            get { return m_StationSetupType; }
            set { m_StationSetupType = value; }
        }

        public Dimention Dimention
        {
            get { return m_Dimention; }
            set { m_Dimention = value; }
        }

        public bool CalcHeightInstrument
        {
            get { return m_CalcHeightInstrument; }
            set { m_CalcHeightInstrument = value; }
        }
        public StationSetupWay StationSetupWay
        {
            get { return m_StationSetupWay; }
            set { m_StationSetupWay = value; }
        }
        /// <summary>
        /// 器械高
        /// </summary>
        public Distance HeightInstrument
        {
            get { return m_HeightInstrument; }
            set { m_HeightInstrument = value; }
        }

        /// <summary>
        /// 目標高
        /// </summary>
        public Distance HeightTarget
        {
            get { return m_HeightTarget; }
            set { m_HeightTarget = value; }
        }
        /// <summary>
        /// Auto-property that starts as false. Clear does not touch it.
        /// </summary>
        public bool IsMaskControlAndBMPoint
        { get; set; }
        /// <summary>
        /// True when bit 0 or bit 1 of type is set. For example, 1, 2 and 3 give true, while 4 and
        /// 0 give false.
        /// </summary>
        internal static bool IsControlOrBMPoint(int type)
        {
            if ((type & 1) > 0 ||
                (type & 2) > 0)
            {
                return true;
            }
            return false;
        }
        public ControlAndBMPointType IsUseControlAndBMPoint
        {
            get { return m_IsUseControlAndBMPoint; }
            // From Reset or True, any value is accepted. From False, the write is dropped.
            // Example: Reset, set True, set False, then set True leaves the flag at False.
            set 
            {
                switch(m_IsUseControlAndBMPoint)
                {
                    case ControlAndBMPointType.Reset:
                        m_IsUseControlAndBMPoint = value;
                        break;
                    case ControlAndBMPointType.True:
                        m_IsUseControlAndBMPoint = value;
                        break;
                    case ControlAndBMPointType.False:
                        break;
                    default:
                        break ;
                }
            }
        }
        /// <summary>
        /// Starts at Reset, so the first write through the property is always taken.
        /// </summary>
        private ControlAndBMPointType m_IsUseControlAndBMPoint = ControlAndBMPointType.Reset;
        /// <summary>
        /// The only way shown to leave the False state, because the property setter refuses to
        /// change it.
        /// </summary>
        public void ResetIsUseControlAndBMPoint()
        {
            m_IsUseControlAndBMPoint = ControlAndBMPointType.Reset;
        }

        public SurveyCoordinate CoordInst
        {
            get { return m_CoordInst; }
            set { m_CoordInst = value; }
        }

        public SurveyCoordinate CoordBS
        {
            get { return m_CoordBackSight; }
            set { m_CoordBackSight = value; }
        }

        public Angle AngleBS
        {
            get { return m_AngleBS; }
            set { m_AngleBS = value; }
        }

        public Distance DiffVD
        {
            get { return m_DiffVD; }
            set { m_DiffVD = value; }
        }

        public Distance DiffHD
        {
            get { return m_DiffHD; }
            set { m_DiffHD = value; }
        }

        public SurveyCoordinate CoordResection
        {
            get { return m_CoordResection; }
            set { m_CoordResection = value; }
        }

        /// <summary>
        /// The setter swaps the list reference, whereas Clear empties whichever list is currently
        /// held.
        /// </summary>
        public List<ResectionArray> ResectionArray
        {
            get { return m_ResectionArray; }
            set { m_ResectionArray = value; }
        }

        public SurveyCoordinate CoordBenchmark
        {
            get { return m_CoordBenchmark; }
            set { m_CoordBenchmark = value; }
        }

        public BenchMarkWay BenchmarkWay
        {
            get { return m_BenchmarkWay; }
            set { m_BenchmarkWay = value; }
        }

        public Angle AngleHA
        {
            get { return m_AngleHA; }
            set { m_AngleHA = value; }
        }

        public SurveyCoordinate CoordP1
        {
            get { return m_CoordP1; }
            set { m_CoordP1 = value; }
        }
        public SurveyCoordinate CoordP2
        {
            get { return m_CoordP2; }
            set { m_CoordP2 = value; }
        }

        /// <summary>
        /// Starts as a new instance, and Clear does not reset it, so results from a previous setup
        /// remain until replaced.
        /// </summary>
        public ResectionResult ResectionResult
        {
            get { return m_ResectionResult; }
            set { m_ResectionResult = value; }
        }

        public KnownLineResult KnownLineResult
        {
            get { return m_KnownLineResult; }
            set { m_KnownLineResult = value; }
        }
    }
}
