/*
 * Wraps one DbExistingMeasurePnts record, exposing its ID, group name, pitch and cumulative
 * distance as pass-through properties. Other app-layer code can reach or replace the record
 * through the internal DbExistingMeasurePnts property.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class ExistingMeasurePnts
    {
        /// <summary>
        /// 添付ファイル既存横断測点情報クラスのインスタンス
        /// </summary>
        private DbExistingMeasurePnts m_xmeasurePnts;

        /// <summary>
        /// 添付ファイル既存横断測点情報クラスのインスタンス
        /// </summary>
        internal DbExistingMeasurePnts DbExistingMeasurePnts
        {
            // Assigning a different record here changes what every property reads and writes.
            get { return m_xmeasurePnts; }
            set { m_xmeasurePnts = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ExistingMeasurePnts()
        {
            // Starts from a fresh, empty record.
            m_xmeasurePnts = new DbExistingMeasurePnts();
        }

        /// <summary>
        /// 添付ファイル既存横断側点IDを取得
        /// </summary>
        public int ExistingMeasurePntsID
        {
            // Read-only; it comes from whichever record is currently wrapped.
            get { return m_xmeasurePnts.ExistingMeasurePntsID; }
        }

        /// <summary>
        /// 集合名を取得、設定
        /// </summary>
        public string GroupName
        {
            get { return m_xmeasurePnts.GroupName; }
            set { m_xmeasurePnts.GroupName = value; }
        }

        /// <summary>
        /// ピッチを取得、設定
        /// </summary>
        public Distance Pitch
        {
            get { return m_xmeasurePnts.Pitch; }
            // Stored as the shared Distance type, which is passed through without conversion.
            set { m_xmeasurePnts.Pitch = value; }
        }

        /// <summary>
        /// 距離標を取得、設定
        /// </summary>
        public Distance CumulativeDist
        {
            get { return m_xmeasurePnts.CumulativeDist; }
            set { m_xmeasurePnts.CumulativeDist = value; }
        }
    }
}
