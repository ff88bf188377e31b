/*
 * Wraps one DbXMeasurePnt record for a cross-section measurement point and keeps no state of its
 * own. Its properties read and write the record's fields directly. Code in the same assembly can
 * swap the backing record through the internal DbXMeasurePnt property, after which every property
 * reflects the new record.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Calculation;

namespace ObveDex.Mobile.App
{
    #region クラス　XMeasurePnt
    /// <summary>
    /// 断面測定点
    /// </summary>
    public class XMeasurePnt
    {
        #region 内部変数
        private DbXMeasurePnt m_measurePnt;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XMeasurePnt()
        {
            // Starting with a new record means the forwarding properties work on a fresh instance
            // instead of failing on a null one.
            m_measurePnt = new DbXMeasurePnt();
        }

        #region プロパティ

        /// <summary>
        /// DbXMeasurePnt
        /// </summary>
        internal DbXMeasurePnt DbXMeasurePnt
        {
            get { return m_measurePnt; }
            // Replaces the record that all other properties forward to. After null is assigned,
            // reading or writing any of them throws.
            set { m_measurePnt = value; }
        }

        /// <summary>
        /// ID
        /// </summary>
        public int XMeasurePntID
        {
            // Read-only here, so the ID can be set only on the record itself.
            get { return m_measurePnt.XMeasurePntID; }
        }

        /// <summary>
        /// XMeasurePntsID
        /// </summary>
        public int XMeasurePntsID
        {
            get { return m_measurePnt.XMeasurePntsID; }
            set { m_measurePnt.XMeasurePntsID = value; }
        }

        /// <summary>
        /// ParentID
        /// </summary>
        public int? ParentID
        {
            // ParentID and the two raw-data IDs below are nullable, and they pass null through to
            // and from the record.
            get { return m_measurePnt.ParentID; }
            set { m_measurePnt.ParentID = value; }
        }

        /// <summary>
        /// TSRawID
        /// </summary>
        public int? TSRawID
        {
            get { return m_measurePnt.TSRawID; }
            set { m_measurePnt.TSRawID = value; }
        }

        /// <summary>
        /// GPSRawID
        /// </summary>
        public int? GPSRawID
        {
            get { return m_measurePnt.GPSRawID; }
            set { m_measurePnt.GPSRawID = value; }
        }

        /// <summary>
        /// 測点
        /// </summary>
        public double StakeLen
        {
            // StakeLen is stored as a double exactly as given, with no rounding or unit conversion
            // in this wrapper.
            get { return m_measurePnt.StakeLen; }
            set { m_measurePnt.StakeLen = value; }
        }

        /// <summary>
        /// 測定進捗
        /// </summary>
        public int MsrState
        {
            get { return m_measurePnt.MsrState; }
            set { m_measurePnt.MsrState = value; }
        }

        /// <summary>
        /// 後視フラグ
        /// </summary>
        public bool BackSight
        {
            get { return m_measurePnt.BackSight; }
            set { m_measurePnt.BackSight = value; }
        }

        /// <summary>
        /// PointType
        /// </summary>
        public int PointType
        {
            // PointType is a plain int here, with no enum conversion in this wrapper.
            get { return m_measurePnt.PointType; }
            set { m_measurePnt.PointType = value; }
        }

        /// <summary>
        /// TPNumber
        /// </summary>
        public int TPNumber
        {
            get { return m_measurePnt.TPNumber; }
            set { m_measurePnt.TPNumber = value; }
        }

        /// <summary>
        /// NoSortFlag
        /// </summary>
        public bool NoSortFlag
        {
            get { return m_measurePnt.NoSortFlag; }
            set { m_measurePnt.NoSortFlag = value; }
        }

        /// <summary>
        /// LeftSide
        /// </summary>
        public int LeftSide
        {
            get { return m_measurePnt.LeftSide; }
            set { m_measurePnt.LeftSide = value; }
        }

        #endregion
    }
    #endregion
}
