/*
 * Holds four coordinate-display settings (label style, point priority order, coordinate azimuth
 * and coordinate-list sort) and persists them through RegistryMgr under one key. Read loads all
 * four, using 0 for any missing value; Write stores all four. The nested constant classes give the
 * known values for DspLabel and Order.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class CoordinatePrmIO
    {
        /// <summary>
        /// All four settings are stored as named values under this single key.
        /// </summary>
        private const string m_Key = @"Settings\Coordinate";
        private const string m_RegDsp = "Label";
        private const string m_RegOrder = "Order";
        private const string m_RegAz = "Azimuth";
        private const string m_RegCoordListOrder = "CoordListOrder";

        private int m_DspLabel;
        private int m_Order;
        private ObveDex.Mobile.Common.CoordinateAzimuth m_Azimuth;
        private int m_CoordListOrder;

        /// <summary>
        /// ラベル（DspLabel の値）
        /// </summary>
        public static class Label
        {
            /// <summary>
            /// Values for DspLabel. A missing registry value reads as 0, which is XYH.
            /// </summary>
            public const int XYH = 0;
            public const int NEZ = 2;
        }

        /// <summary>
        /// PT→PL点の優先順位（Order の値）
        /// </summary>
        public static class CoordinateOrder
        {
            /// <summary>
            /// Values for Order. A missing registry value reads as 0, which is NEZ.
            /// </summary>
            public const int NEZ = 0;
            public const int YXH = 1;
        }

        public CoordinatePrmIO()
        {

        }
        // ラベル
        public int DspLabel
        {
            get { return m_DspLabel; }
            set { m_DspLabel = value; }
        }

        // PT→PL点の優先順位
        public int Order
        {
            get { return m_Order; }
            set { m_Order = value; }
        }

        // 座標の向き
        public ObveDex.Mobile.Common.CoordinateAzimuth Azimuth
        {
            get { return m_Azimuth; }
            set { m_Azimuth = value; }
        }

        /// <summary>
        /// 座標一覧で表示される値でのソート
        /// </summary>
        public int CoordListOrder
        {
            get { return m_CoordListOrder; }
            set { m_CoordListOrder = value; }
        }

        public void Read()
        {
            // Each stored value is unboxed to int, so it must be stored as an int or the cast
            // throws. Missing values default to 0.
            m_DspLabel = (int)RegistryMgr.GetValue(m_Key, m_RegDsp, 0);
            m_Order = (int)RegistryMgr.GetValue(m_Key, m_RegOrder, 0);
            m_Azimuth = (ObveDex.Mobile.Common.CoordinateAzimuth)RegistryMgr.GetValue(m_Key, m_RegAz, 0);
            m_CoordListOrder = (int)RegistryMgr.GetValue(m_Key, m_RegCoordListOrder, 0);
        }

        public void Write()
        {
            RegistryMgr.SetValue(m_Key, m_RegDsp, m_DspLabel);
            RegistryMgr.SetValue(m_Key, m_RegOrder, m_Order);
            // The enum is stored as its int so that Read can cast it straight back to
            // CoordinateAzimuth.
            RegistryMgr.SetValue(m_Key, m_RegAz, (int)m_Azimuth);
            RegistryMgr.SetValue(m_Key, m_RegCoordListOrder, m_CoordListOrder);
        }
    }
}
