/*
 * Wraps one supplementary tape-offset record (DbXMeasureTapeOffset) and passes every public
 * property straight to it; the only state held here is the record reference.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断幅員はかり補助データレコードクラス
    /// </summary>
    public class XMeasureTapeOffset
    {
        #region フィールド属性

        /// <summary>
        /// 横断幅員はかり補助データデータベースレコードオブジェクトです。
        /// </summary>
        private DBManager.DbXMeasureTapeOffset m_xmeasureTapeOffset;

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタです。
        /// 初期化は、DbXMeasureTapeOffsetのコンストラクタに任せます。
        /// </summary>
        public XMeasureTapeOffset()
        {
            // Defaults come from the DbXMeasureTapeOffset constructor, so a new object always
            // starts with its own record.
            m_xmeasureTapeOffset = new DbXMeasureTapeOffset();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 横断幅員はかり補助データデータベースレコードオブジェクトです。
        /// </summary>
        internal DbXMeasureTapeOffset DbXMeasureTapeOffset
        {
            // Internal access to the record; after an assignment, every public property works on
            // the new record.
            get { return m_xmeasureTapeOffset; }
            set { m_xmeasureTapeOffset = value; }
        }
        /// <summary>
        /// 横断幅員はかり補助データID
        /// </summary>
        public int XSTapeOffsetID
        {
            // Read-only here; only the record sets this ID.
            get { return m_xmeasureTapeOffset.XSTapeOffsetID; }
        }
        /// <summary>
        /// 横断幅員はかり用計測データID
        /// </summary>
        public int XMeasurePntID
        {
            // Settable, unlike XSTapeOffsetID.
            get { return m_xmeasureTapeOffset.XMeasurePntID; }
            set { m_xmeasureTapeOffset.XMeasurePntID = value; }
        }
        /// <summary>
        /// 接続順
        /// </summary>
        public int ConnectionOrder
        {
            // A plain int with no range or duplicate check in this class.
            get { return m_xmeasureTapeOffset.ConnectionOrder; }
            set { m_xmeasureTapeOffset.ConnectionOrder = value; }
        }
        /// <summary>
        /// 横断幅員
        /// </summary>
        public double OffsetW
        {
            // OffsetW and OffsetH are plain doubles, not Distance values like the width fields of
            // XMeasurePnts.
            get { return m_xmeasureTapeOffset.OffsetW; }
            set { m_xmeasureTapeOffset.OffsetW = value; }
        }
        /// <summary>
        /// 高低差
        /// </summary>
        public double OffsetH
        {
            get { return m_xmeasureTapeOffset.OffsetH; }
            set { m_xmeasureTapeOffset.OffsetH = value; }
        }
        #endregion
    }
}
