/*
 * Holds the stakeout tolerances and navigation options and copies them to and from the registry
 * key Settings\Stakeout. Read sets every value from its stored entry or a fallback, and Write
 * stores every value back under the same names. The five flags are saved as integers.
 */
using System;

using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    public class StakeoutPrmIO {
        /// <summary>
        /// These values hold until Read runs. Read's fallbacks are 0.05 for XY, 0.05 for Z and 0.1
        /// for the guide, so after a Read with nothing stored, ToleranceXY is 0.05 rather than
        /// 0.03.
        /// </summary>
        private Distance m_ToleranceXY = 0.03;
        private Distance m_ToleranceZ = 0.05;
        private Distance m_ToleranceGuide = 0.1;

        public Distance ToleranceXY {
            set { m_ToleranceXY = value; }
            get { return m_ToleranceXY; }
        }

        public Distance ToleranceZ {
            set { m_ToleranceZ = value; }
            get { return m_ToleranceZ; }
        }

        public Distance ToleranceGuide {
            set { m_ToleranceGuide = value; }
            get { return m_ToleranceGuide; }
        }

        #region レジストリ

        private const string m_Key = "Settings\\Stakeout";
        private const string m_RegXY = "ToleranceXY";
        private const string m_RegZ = "ToleranceZ";
        private const string m_RegGuide = "ToleranceGuide";
        private const string m_RegNaviDir = "NaviDirection";
        private const string m_RegSaveCoord = "SaveCoordinate";
        private const string m_RegTurnTo = "TurnTo";
        private const string m_RegTurnTo_Available = "TurnTo_Available";
        private const string m_RegUseNearSound = "UseNearSound";
        private const string m_RegNearRange = "NearRange";
        #endregion

        private Boolean m_NaviDirection = false;
        private Boolean m_SaveCoordinate = false;

        public bool NaviDirection {
            set { m_NaviDirection = value; }
            get { return m_NaviDirection; }
        }

        public bool SaveCoordinate {
            set { m_SaveCoordinate = value; }
            get { return m_SaveCoordinate; }
        }

        /// <summary>
        /// These four have no initializers, so they keep their type defaults until Read sets them;
        /// the three flags start false.
        /// </summary>
        public bool TurnTo { set; get; }
        public bool TurnTo_Available { set; get; }
        public bool UseNearSound { set; get; }
        public Distance NearRange { set; get; }

        /// <summary>
        /// The three tolerances and the first two flags are written to their fields directly, and
        /// the rest through the properties; both routes reach the same storage. UseNearSound falls
        /// back to 1 while the other flags fall back to 0, and NearRange falls back to 2.
        /// </summary>
        public void Read() {
            m_ToleranceXY = RegistryDistance.GetValue(
                m_Key, m_RegXY, (Distance)0.05);

            m_ToleranceZ = RegistryDistance.GetValue(
                m_Key, m_RegZ, (Distance)0.05);

            m_ToleranceGuide = RegistryDistance.GetValue(
                m_Key, m_RegGuide, (Distance)0.1);

            Int32 i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegNaviDir, 0);
            m_NaviDirection = Tool.IntToBool(i);

            i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegSaveCoord, 0);
            m_SaveCoordinate = Tool.IntToBool(i);

            i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegTurnTo, 0);
            TurnTo = Tool.IntToBool(i);

            i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegTurnTo_Available, 0);
            TurnTo_Available = Tool.IntToBool(i);

            i = (Int32)RegistryMgr.GetValue(
                m_Key, m_RegUseNearSound, 1);
            UseNearSound = Tool.IntToBool(i);

            NearRange = RegistryDistance.GetValue(
                m_Key, m_RegNearRange, (Distance)2d);
        }

        /// <summary>
        /// Stores every value Read loads, under the same names. Distances go through
        /// RegistryDistance, and flags are written as integers from Tool.BoolToInt, with i reused
        /// for each flag.
        /// </summary>
        public void Write() {
            RegistryDistance.SetValue(m_Key, m_RegXY, m_ToleranceXY);
            RegistryDistance.SetValue(m_Key, m_RegZ, m_ToleranceZ);
            RegistryDistance.SetValue(m_Key, m_RegGuide, m_ToleranceGuide);

            Int32 i = Tool.BoolToInt(m_NaviDirection);
            RegistryMgr.SetValue(m_Key, m_RegNaviDir, i);
            i = Tool.BoolToInt(m_SaveCoordinate);
            RegistryMgr.SetValue(m_Key, m_RegSaveCoord, i);
            i = Tool.BoolToInt(TurnTo);
            RegistryMgr.SetValue(m_Key, m_RegTurnTo, i);
            i = Tool.BoolToInt(TurnTo_Available);
            RegistryMgr.SetValue(m_Key, m_RegTurnTo_Available, i);
            i = Tool.BoolToInt(UseNearSound);
            RegistryMgr.SetValue(m_Key, m_RegUseNearSound, i);

            RegistryDistance.SetValue(m_Key, m_RegNearRange, NearRange);
        }
    }
}
