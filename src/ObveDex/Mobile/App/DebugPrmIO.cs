/*
 * Loads and saves debug overrides under one registry key. Most DebugWay switches are masked by the
 * master UseDebugPrm switch: their getters report Release unless the master equals Debug, while
 * their setters always store the raw value. The two distance limits and their length switch are
 * combined in GetMaxMeasureLength and GetThicknessMaxMeasureLength. Those methods return the
 * stored limit only when the master switch and the matching switch both equal Debug. Otherwise
 * they return a per-model default. Read should run before the getters reflect stored values. Write
 * reads back through the same masked getters.
 */
using System.Xml.Serialization;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// デバッグパラメータの読み込みクラス
    /// </summary>
    public class DebugPrmIO
    {
        private const string keyName = @"Debug\DebugPrm";
        private const string CommWaySec = "CommWay";
        private const string MaxMeasureLengtSec = "MaxMeasureLengt";
        private const string StationSetupWaySec = "StationSetupWay";
        private const string StationCoordManualInputSec = "StationCoordManualInput";
        private const string UseDebugPrmSec = "UseDebugPrm";
        /// <summary>
        /// The registry value name stored here is "UseDebugMaxLength".
        /// </summary>
        private const string OverRangeStationMsrLengthSec = "UseDebugMaxLength";
        /// <summary>
        /// The registry value name stored here is "OverRangeStation". It backs the StationCoordType
        /// property.
        /// </summary>
        private const string StationCoordTypeSec = "OverRangeStation";
        private const string OverRangeXSectionSec = "OverRangeXSection";
        private const string OverRangeThicknessSec = "OverRangeThickness";

        private const string OverRangeThicknessMsrMaxLengthSec = "OverRangeThicknessMsrMaxLength";
        private const string ThicknessMaxMeasureLengtSec = "ThicknessMaxMeasureLengt";

        private DebugWay m_CommWay;
        private DebugWay m_StationSetupWay;
        private DebugWay m_OverRangeStation;
        private DebugWay m_StationCoordManualInput;
        private DebugWay m_OverRangeStationMsrMaxLength;
        private DebugWay m_OverRangeXSection;
        private DebugWay m_OverRangeThickness;
        private DebugWay m_OverRangeThicknessMsrMaxLength;

        /// <summary>
        /// These are the initial limits, used until Read runs. Read passes the same figures as its
        /// fallbacks.
        /// </summary>
        private Distance m_StationMsrMaxLength = (Distance)150.0;
        public Distance m_ThicknessMsrMaxLength = (Distance)100.0;

        private DebugWay m_UseDebugPrm;

        public DebugPrmIO()
        {
        }

        /// <summary>
        /// True only when the master switch read from the registry equals Debug.
        /// </summary>
        public bool IsDebug
        {
            get
            {
                if (UseDebugPrm != DebugWay.Debug)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Uses the same test as IsDebug. Only CommWay uses it.
        /// </summary>
        private bool IsDebugEx
        {
            get
            {
                if (UseDebugPrm != DebugWay.Debug)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// The setter stores the raw value unconditionally. The getter returns Release whenever the
        /// master switch is not Debug.
        /// </summary>
        public DebugWay CommWay
        {
            get
            {
                if (IsDebugEx == false)
                    return DebugWay.Release;

                return m_CommWay;
            }
            set
            {
                m_CommWay = value;
            }
        }

        public DebugWay StationSetupWay
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_StationSetupWay;
            }
            set
            {
                m_StationSetupWay = value;
            }
        }

        public DebugWay StationCoordType
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_OverRangeStation;
            }
            set
            {
                m_OverRangeStation = value;
            }
        }

        public DebugWay StationCoordManualInput
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_StationCoordManualInput;
            }
            set
            {
                m_StationCoordManualInput = value;
            }
        }

        /// <summary>
        /// Not masked by the master switch. GetMaxMeasureLength applies that check before using
        /// this value.
        /// </summary>
        public Distance StationMsrMaxLength
        {
            get
            {
                return m_StationMsrMaxLength;
            }
            set
            {
                m_StationMsrMaxLength = value;
            }
        }

        /// <summary>
        /// Unlike the other switches, this getter is not masked. The master-switch check for it
        /// happens inside GetMaxMeasureLength.
        /// </summary>
        public DebugWay OverRangeStationMsrMaxLength
        {
            get
            {
                return m_OverRangeStationMsrMaxLength;
            }
            set
            {
                m_OverRangeStationMsrMaxLength = value;
            }
        }

        public DebugWay OverRangeXSection
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_OverRangeXSection;
            }
            set
            {
                m_OverRangeXSection = value;
            }
        }

        public DebugWay OverRangeThickness
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_OverRangeThickness;
            }
            set
            {
                m_OverRangeThickness = value;
            }
        }

        /// <summary>
        /// Masked by the master switch, even though GetThicknessMaxMeasureLength also checks
        /// IsDebug before using it.
        /// </summary>
        public DebugWay OverRangeThicknessMsrMaxLength
        {
            get
            {
                if (IsDebug == false)
                    return DebugWay.Release;

                return m_OverRangeThicknessMsrMaxLength;
            }
            set
            {
                m_OverRangeThicknessMsrMaxLength = value;
            }
        }

        /// <summary>
        /// Not masked. GetThicknessMaxMeasureLength returns it only under the double debug
        /// condition.
        /// </summary>
        public Distance ThicknessMsrMaxLength
        {
            get
            {
                return m_ThicknessMsrMaxLength;
            }
            set
            {
                m_ThicknessMsrMaxLength = value;
            }
        }

        /// <summary>
        /// Private, so it can only be set by Read. All masking properties depend on it.
        /// </summary>
        private DebugWay UseDebugPrm
        {
            get
            {
                return this.m_UseDebugPrm;
            }
            set
            {
                this.m_UseDebugPrm = value;
            }
        }

        public void Read()
        {
            // An absent value falls back to 0 cast to DebugWay. The setters do not consult the
            // master switch, so the order of these reads does not change what is stored in the
            // fields.
            UseDebugPrm = (DebugWay)RegistryMgr.GetValue(keyName, UseDebugPrmSec, 0);
            CommWay = (DebugWay)RegistryMgr.GetValue(keyName, CommWaySec, 0);
            StationSetupWay = (DebugWay)RegistryMgr.GetValue(keyName, StationSetupWaySec, 0);
            StationCoordManualInput = (DebugWay)RegistryMgr.GetValue(keyName, StationCoordManualInputSec, 0);
            StationCoordType = (DebugWay)RegistryMgr.GetValue(keyName, StationCoordTypeSec, 0);
            OverRangeStationMsrMaxLength = (DebugWay)RegistryMgr.GetValue(keyName, OverRangeStationMsrLengthSec, 0);
            // The distance limits go through RegistryDistance rather than RegistryMgr's integer
            // values. The fallback matches the field's initial value.
            StationMsrMaxLength = RegistryDistance.GetValue(keyName, MaxMeasureLengtSec, (Distance)150.0);
            OverRangeXSection = (DebugWay)RegistryMgr.GetValue(keyName, OverRangeXSectionSec, 0);
            OverRangeThickness = (DebugWay)RegistryMgr.GetValue(keyName, OverRangeThicknessSec, 0);

            OverRangeThicknessMsrMaxLength = (DebugWay)RegistryMgr.GetValue(keyName, OverRangeThicknessMsrMaxLengthSec, 0);
            ThicknessMsrMaxLength = RegistryDistance.GetValue(keyName, ThicknessMaxMeasureLengtSec, (Distance)100.0);
        }
        /// <summary>
        /// The master switch itself is not written here. The switch values go through the masked
        /// getters, so with the master switch off each masked switch is saved as Release, whatever
        /// Read loaded. OverRangeStationMsrMaxLength and the two distances are saved as stored.
        /// </summary>
        public void Write()
        {
            RegistryMgr.SetValue(keyName, CommWaySec, (int)this.CommWay);
            RegistryMgr.SetValue(keyName, StationSetupWaySec, (int)this.StationSetupWay);
            RegistryMgr.SetValue(keyName, StationCoordManualInputSec, (int)this.StationCoordManualInput);
            RegistryMgr.SetValue(keyName, StationCoordTypeSec, (int)this.StationCoordType);
            RegistryMgr.SetValue(keyName, OverRangeStationMsrLengthSec, (int)this.OverRangeStationMsrMaxLength);
            RegistryDistance.SetValue(keyName, MaxMeasureLengtSec, StationMsrMaxLength);
            RegistryMgr.SetValue(keyName, OverRangeXSectionSec, (int)this.OverRangeXSection);
            RegistryMgr.SetValue(keyName, OverRangeThicknessSec, (int)this.OverRangeThickness);

            RegistryMgr.SetValue(keyName, OverRangeThicknessMsrMaxLengthSec, (int)OverRangeThicknessMsrMaxLength);
            RegistryDistance.SetValue(keyName, ThicknessMaxMeasureLengtSec, ThicknessMsrMaxLength);
        }

        /// <summary>
        /// 機種別の最大計測距離を取得する。
        /// </summary>
        /// <seealso cref="ObveDex.Mobile.Communications.TSControl.JPGradeType"/>
        public Distance GetMaxMeasureLength(TSControl.JPGradeType jpGradeType)
        {
            // The per-model default: Standard and Advance give 150, XF and ERUF give 100, and any
            // other grade gives 150.
            Distance distance = (Distance)150.0;

            switch (jpGradeType)
            {
                case TSControl.JPGradeType.Standard:
                    distance = (Distance)150.0;
                    break;
                case TSControl.JPGradeType.Advance:
                    distance = (Distance)150.0;
                    break;
                case TSControl.JPGradeType.XF:
                    distance = (Distance)100.0;
                    break;
                case TSControl.JPGradeType.ERUF:
                    distance = (Distance)100.0;
                    break;
                default:
                    distance = (Distance)150.0;
                    break;
            }

            // The stored StationMsrMaxLength replaces the model default only when both the master
            // switch and OverRangeStationMsrMaxLength equal Debug. For example, a Standard grade
            // with either switch off yields 150.
            if (true == IsDebug)
            {
                if (DebugWay.Debug == OverRangeStationMsrMaxLength)
                    return StationMsrMaxLength;

                return distance;
            }

            return distance;
        }

        /// <summary>
        /// 機種別の最大計測距離を取得する。(厚み)
        /// </summary>
        /// <seealso cref="ObveDex.Mobile.Communications.TSControl.JPGradeType"/>
        public Distance GetThicknessMaxMeasureLength(TSControl.JPGradeType jpGradeType)
        {
            // Every grade, including the default branch, yields 100 here. The switch only fixes a
            // value per grade.
            Distance distance = (Distance)100.0;

            switch (jpGradeType)
            {
                case TSControl.JPGradeType.Standard:
                    distance = (Distance)100.0;
                    break;
                case TSControl.JPGradeType.Advance:
                    distance = (Distance)100.0;
                    break;
                case TSControl.JPGradeType.XF:
                    distance = (Distance)100.0;
                    break;
                case TSControl.JPGradeType.ERUF:
                    distance = (Distance)100.0;
                    break;
                default:
                    distance = (Distance)100.0;
                    break;
            }

            // The stored ThicknessMsrMaxLength is returned only when the master switch and
            // OverRangeThicknessMsrMaxLength both equal Debug. Otherwise the result is 100.
            if (true == IsDebug)
            {
                if (DebugWay.Debug == OverRangeThicknessMsrMaxLength)
                    return ThicknessMsrMaxLength;

                return distance;
            }

            return distance;
        }
    }
}
