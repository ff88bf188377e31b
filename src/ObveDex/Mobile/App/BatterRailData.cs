/*
 * Holds the state the batter rail pages share: open form instances, the current phase, the chosen
 * cross section, measured distances, a cross-section control created on first use, and as-built
 * start and end data that BatterRail fills. The cross-section method is stored in the registry
 * rather than in the object, so it carries over between runs. InitialObservationData clears the
 * measured distances back to DataEmpty, and the constructor calls it so a new instance starts
 * empty.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    class BatterRailData : BaseStakeoutData
    {
        /// <summary>
        /// Registry key under which the cross-section method choice is stored.
        /// </summary>
        public const string BatterRailRegKey = "App\\BatterRail";

        internal CoordMeasureForm CoordMeasureForm_Instance { get; set; }
        internal StakeoutMeasureForm StakeoutMeasureForm_Instance { get; set; }
        internal BatterRailPhase BatterRailPhase { get; set; }

        public XSection XSection { get; set; }

        public enum BatterRailDefMethod
        {
            ControlXSection,
            UserXSection
        }

        public BatterRailDefMethod BatterRailType
        {
            get
            {
                // If no value is stored, the default "Fixed" applies, giving ControlXSection. Any
                // other stored string, not just "User", gives UserXSection.
                string result = (string)RegistryMgr.GetValue(BatterRailRegKey, "MethodSelXSection", "Fixed");
                if (result == "Fixed")
                {
                    return BatterRailDefMethod.ControlXSection;
                }
                else
                {
                    return BatterRailDefMethod.UserXSection;
                }
            }
            set
            {
                // The value 0 is ControlXSection, the first enum member, and it is saved as
                // "Fixed". UserXSection is saved as "User".
                string result = (value == 0) ? "Fixed" : "User";
                RegistryMgr.SetValue(BatterRailRegKey, "MethodSelXSection", result);
            }
        }

        private bool m_UserXsectionMeasured = false;
        public bool UserXsectionMeasured
        {
            get
            {
                return m_UserXsectionMeasured;
            }
            set
            {
                m_UserXsectionMeasured = value;
            }
        }
        public Coordinate UserXSectionMeasureCoordinate { get; set; }

        public Distance FromXSection { get; set; }
        public Distance HeightDifference { get; set; }
        public Distance HorizontalDifference { get; set; }
        public Distance PerpendicularDiffernece { get; set; }
        public Distance FromCenterLine { get; set; }
        public Distance FromCenterPoint { get; set; }
        public Distance SeaLevel { get; set; }
        public Distance MeasurePointSlopeLength { get; set; }
        public Distance HorizontalStartPoint { get; set; }
        public Distance HeightStartPoint { get; set; }
        public LineBase LineBase { get; set; }

        private XSectionControlApp m_XSectionControl;
        public XSectionControlApp XSectionControl
        {
            get
            {
                // Created on first read from the DataCenter current at that moment, so DataCenter
                // must be set before then. Changing DataCenter later does not rebuild the control.
                if (m_XSectionControl == null)
                {
                    m_XSectionControl = new XSectionControlApp(this.DataCenter);
                }
                return m_XSectionControl;
            }
            set
            {
                m_XSectionControl = value;
            }
        }

        /// <summary>
        /// Created with this object and exposed read-only. Callers fill its fields in place instead
        /// of replacing it.
        /// </summary>
        private BaseCalcAsBuiltData m_BaseCalcAsBuiltData = new BaseCalcAsBuiltData();
        public BaseCalcAsBuiltData BaseCalcAsBuiltData
        {
            get
            {
                return m_BaseCalcAsBuiltData;
            }
        }

        public BatterRailData()
        {
            InitialObservationData();
        }

        /// <summary>
        /// Sets nine distances to DataEmpty and LineBase back to In.
        /// </summary>
        public void InitialObservationData()
        {
            FromXSection = Distance.DataEmpty;
            HeightDifference = Distance.DataEmpty;
            HorizontalDifference = Distance.DataEmpty;
            FromCenterPoint = Distance.DataEmpty;
            FromCenterLine = Distance.DataEmpty;
            SeaLevel = Distance.DataEmpty;
            MeasurePointSlopeLength = Distance.DataEmpty;
            HeightStartPoint = Distance.DataEmpty;
            HorizontalStartPoint = Distance.DataEmpty;
            LineBase = LineBase.In;
        }

        //---Check TSRawData
        public bool CheckTSRawData()
        {
            // A slope distance still equal to DataEmpty counts as no raw total-station reading.
            if (TSRawData.SlopeDistance != Distance.DataEmpty)
            {
                return true;
            }
            return false;
        }
    }
}
