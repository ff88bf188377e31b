/*
 * Holds the working state for managing a surveyed cross-section: the data center, a measurement
 * controller bound to it, the current measurement-point set, a manage mode and a flag. The static
 * properties supply fixed key strings, some placed under a shared root folder name and some bare.
 * The DataCenter setter creates the XMeasureControl, so it must be assigned before
 * ReadTempPressPrm runs. ReadTempPressPrm then uses that controller and the current XMeasurePnts
 * to find stored temperature and pressure, falling back to BaseMeasure defaults.
 */
namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;
    using System.Collections.Generic;
    using System.IO;

    public class XSecManageData
    {
        private DataCenter m_DataCenter;
        private XSectionManageType m_XSectionManageType = XSectionManageType.New;
        /// <summary>
        /// Null until DataCenter is first assigned; it is bound to that first data center.
        /// </summary>
        private XMeasureControl m_XMeasureControl;
        /// <summary>
        /// Starts as a new instance, so XMeasurePnts.XMeasurePntsID can be read before any set has
        /// been assigned.
        /// </summary>
        private XMeasurePnts m_XMeasurePnts = new XMeasurePnts();
        private bool m_flag;
        /// <summary>
        /// Shared root segment for every Stack key and for RegRoot.
        /// </summary>
        private static string m_Root = "SurveyXSection";

        /// <summary>
        /// Uses Path.Combine, so the separator is the platform's directory separator: "Temperature"
        /// becomes "SurveyXSection/Temperature" where that separator is '/'.
        /// </summary>
        private static string GetRegKey(string keyName)
        {
            return Path.Combine(m_Root, keyName);
        }

        public static string StackXSectionName
        {
            get
            {
                return GetRegKey("XSectionName");
            }
        }

        public static string StackCumulative
        {
            get
            {
                return GetRegKey("StackCumulative");
            }
        }

        public static string StackTemp
        {
            get
            {
                return GetRegKey("Temperature");
            }
        }

        public static string StackPress
        {
            get
            {
                return GetRegKey("Pressure");
            }
        }

        public static string StackMachineType
        {
            get
            {
                return GetRegKey("MachineType");
            }
        }

        public static string StackSerialNo
        {
            get
            {
                return GetRegKey("SerialNo");
            }
        }

        public static string StackWorker
        {
            get
            {
                return GetRegKey("Worker");
            }
        }

        public static string StackStakeHeight
        {
            get
            {
                return GetRegKey("StakeHeight");
            }
        }

        public static string StackLengthWidth
        {
            get
            {
                return GetRegKey("LengthWidth");
            }
        }

        public static string StackLengthEccentric
        {
            get
            {
                return GetRegKey("LengthEccentric");
            }
        }

        public static string StackCoordHeightRefPoint
        {
            get
            {
                return GetRegKey("CoordHeightRefPoint");
            }
        }

        public static string StackPoleHeight
        {
            get
            {
                return GetRegKey("PoleHeight");
            }
        }

        public static string StackPoleWidth
        {
            get
            {
                return GetRegKey("PoleWidth");
            }
        }

        /// <summary>
        /// Places the root under "App", giving "App/SurveyXSection" with a '/' separator; the Reg
        /// names below are returned bare and are not combined with the root.
        /// </summary>
        public static string RegRoot
        {
            get
            {
                return Path.Combine("App", m_Root);
            }
        }

        public static string RegWay
        {
            get
            {
                return "Way";
            }
        }

        public static string RegWeather
        {
            get
            {
                return "Weather";
            }
        }

        public static string RegWind
        {
            get
            {
                return "Wind";
            }
        }

        public static string RegXMeasurePntsID
        {
            get
            {
                return "XMeasurePntsID";
            }
        }

        public static string RegInstrumentPosition
        {
            get
            {
                return "InstrumentPosition";
            }
        }

        public static string LayerName
        {
            get
            {
                return "SurveyXSectionLayer";
            }
        }

        /// <summary>
        /// Looks up entries of the current XMeasurePnts that have no parent. If there are none, the
        /// values come from BaseMeasure. Otherwise they are read from the raw record that the first
        /// such entry points to.
        /// </summary>
        public void ReadTempPressPrm(out Temperature temp, out Pressure press)
        {
            // Needs DataCenter to have been set, because the controller only exists after that
            // assignment.
            XMeasureControl xMeasureControl = XMeasureControl;
            int xMeasurePntsId = XMeasurePnts.XMeasurePntsID;
            // A null parent ID restricts the search to top-level entries of this point set.
            int? parentId = null;
            List<XMeasurePnt> upXMList = xMeasureControl.SearchDbByParentID(xMeasurePntsId, parentId);
            if (upXMList.Count == 0)
            {
                // BaseMeasure also returns a distance parameter that this method ignores.
                Distance distance;
                BaseMeasure.ReadTempPressPrm(out temp, out press, out distance);
            }
            else
            {
                DataCenter dataCenter = DataCenter;
                // Only the first matching entry is used, even when several top-level entries
                // exist.
                parentId = upXMList[0].TSRawID;
                // Loads the raw record by that ID from the same data center the controller was
                // built with, unless DataCenter has since been reassigned.
                TSRawData rawData = RawDataControl.SearchDB(dataCenter, parentId.Value);
                temp = rawData.Temperature;
                press = rawData.Pressure;
            }
        }

        public DataCenter DataCenter
        {
            get
            {
                return m_DataCenter;
            }
            // Reassigning DataCenter replaces m_DataCenter but keeps the existing controller, so
            // the controller stays bound to the first value assigned.
            set
            {
                m_DataCenter = value;
                if (m_XMeasureControl == null)
                {
                    m_XMeasureControl = new XMeasureControl(value);
                }
            }
        }

        public XMeasureControl XMeasureControl
        {
            get
            {
                return m_XMeasureControl;
            }
        }

        public XSectionManageType XSectionManageType
        {
            get
            {
                return m_XSectionManageType;
            }
            set
            {
                m_XSectionManageType = value;
            }
        }

        public XMeasurePnts XMeasurePnts
        {
            get
            {
                return m_XMeasurePnts;
            }
            set
            {
                m_XMeasurePnts = value;
            }
        }

        /// <summary>
        /// Plain stored value; nothing in this class reads it.
        /// </summary>
        public bool Flag
        {
            get
            {
                return m_flag;
            }
            set
            {
                m_flag = value;
            }
        }
    }
}
