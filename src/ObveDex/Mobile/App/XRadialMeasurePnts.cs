/*
 * Wraps one DbXRadialMeasurePnts record, the measure-point row that groups clearing-time side
 * points, and maps each property directly onto it. HeightCenter is a plain double, while
 * CumulativeDist uses the shared Distance type, and neither is converted. The internal
 * DbXRadialMeasurePnts property lets other app-layer code reach or replace the record.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class XRadialMeasurePnts
    {
        /// <summary>
        /// 伐開時横断実測測点欄インスタンス
        /// </summary>
        private DbXRadialMeasurePnts m_xmeasurePnts;


        /// <summary>
        /// 伐開時横断実測測点欄インスタンスを取得、設定
        /// </summary>
        internal DbXRadialMeasurePnts DbXRadialMeasurePnts
        {
            // Assigning a new record changes what every property below reads and writes.
            get { return m_xmeasurePnts; }
            set { m_xmeasurePnts = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XRadialMeasurePnts()
        {
            // Starts from a fresh, empty record.
            m_xmeasurePnts = new DbXRadialMeasurePnts();
        }

        /// <summary>
        /// 伐開時横断実測側点欄IDを取得
        /// </summary>
        public int XRadialMeasurePntsID
        {
            // Read-only; the ID comes from the current record.
            get { return m_xmeasurePnts.XRadialMeasurePntsID; }
        }

        /// <summary>
        /// ＨＡIDを取得、設定
        /// </summary>
        public int AlignmentID
        {
            get { return m_xmeasurePnts.AlignmentID; }
            // Settable, so the row can be tied to an alignment before it is stored elsewhere.
            set { m_xmeasurePnts.AlignmentID = value; }
        }

        /// <summary>
        /// 集合名を取得、設定
        /// </summary>
        public string Name
        {
            get { return m_xmeasurePnts.Name; }
            set { m_xmeasurePnts.Name = value; }
        }

        /// <summary>
        /// 中心高を取得、設定
        /// </summary>
        public double HeightCenter
        {
            get { return m_xmeasurePnts.HeightCenter; }
            set { m_xmeasurePnts.HeightCenter = value; }
        }
        /// <summary>
        /// 距離標を取得、設定
        /// </summary>
        public Distance CumulativeDist
        {
            get { return m_xmeasurePnts.CumulativeDist; }
            // Passed through as the shared Distance type without conversion.
            set { m_xmeasurePnts.CumulativeDist = value; }
        }

        /// <summary>
        /// 属性を取得、設定
        /// </summary>
        public int Attributes
        {
            get { return m_xmeasurePnts.Attributes; }
            // A raw int that this class does not interpret.
            set { m_xmeasurePnts.Attributes = value; }
        }

        /// <summary>
        /// 備考取得、設定
        /// </summary>
        public string Note
        {
            get { return m_xmeasurePnts.Note; }
            set { m_xmeasurePnts.Note = value; }
        }
    }
}
