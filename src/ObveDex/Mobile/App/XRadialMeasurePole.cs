/*
 * Wraps one DbXRadialMeasurePole record, a pole entry of a clearing-time cross-section survey, as
 * pass-through properties. OffsetW, OffsetH, CLLength and Height are plain doubles, and CLLength
 * maps to the record's CLOffset field. Other app-layer code can reach or replace the record
 * through the internal DbXRadialMeasurePole property.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class XRadialMeasurePole
    {
        /// <summary>
        /// 伐開時横断実測ポール用紙インスタンス
        /// </summary>
        private DbXRadialMeasurePole m_xmeasurePole;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XRadialMeasurePole()
        {
            // Starts from a fresh, empty record.
            m_xmeasurePole = new DbXRadialMeasurePole();
        }

        /// <summary>
        /// 伐開時横断実測ポール用紙を取得、設定
        /// </summary>
        internal DbXRadialMeasurePole DbXRadialMeasurePole
        {
            // Replacing the record redirects every property to the new one.
            get { return m_xmeasurePole; }
            set { m_xmeasurePole = value; }
        }

        /// <summary>
        /// 伐開時横断実測ポール用紙IDを取得
        /// </summary>
        public int XRadialMeasurePoleID
        {
            get
            {
                // Read-only; it changes only when the record is replaced.
                return m_xmeasurePole.XRadialMeasurePoleID;
            }

        }
        /// <summary>
        /// 所属する伐開時横断実測側点IDを取得、設定
        /// </summary>
        public int XRadialMeasurePntID
        {
            get { return m_xmeasurePole.XRadialMeasurePntID; }
            // Settable, so a pole can be attached to a side point by its ID.
            set { m_xmeasurePole.XRadialMeasurePntID = value; }
        }
        /// <summary>
        /// 測量生データ番号(TS)取得、設定
        /// </summary>
        public int? TSRawID
        {
            get { return m_xmeasurePole.TSRawID; }
            // Nullable, so the pole may have no TS raw-data number; the value passes through
            // unchanged.
            set { m_xmeasurePole.TSRawID = value; }
        }
        /// <summary>
        /// 測量生データ番号(GPS)取得、設定
        /// </summary>
        public int? GPSRawID
        {
            get { return m_xmeasurePole.GPSRawID; }
            set { m_xmeasurePole.GPSRawID = value; }
        }

        /// <summary>
        /// CL幅を取得、設定
        /// </summary>
        public double OffsetW
        {
            get { return m_xmeasurePole.OffsetW; }
            set { m_xmeasurePole.OffsetW = value; }
        }

        /// <summary>
        /// OffsetH
        /// </summary>
        public double OffsetH
        {
            get { return m_xmeasurePole.OffsetH; }
            set { m_xmeasurePole.OffsetH = value; }
        }

        /// <summary>
        ///CL距離を取得、設定
        /// </summary>
        public double CLLength
        {
            // Reads and writes the record's CLOffset field under the name CLLength.
            get { return m_xmeasurePole.CLOffset; }
            set { m_xmeasurePole.CLOffset = value; }
        }

        /// <summary>
        /// 高さを取得、設定
        /// </summary>
        public double Height
        {
            get { return m_xmeasurePole.Height; }
            set { m_xmeasurePole.Height = value; }
        }

        /// <summary>
        /// 属性を取得、設定
        /// </summary>
        public int Attributes
        {
            get { return m_xmeasurePole.Attributes; }
            // A raw int that this class does not interpret.
            set { m_xmeasurePole.Attributes = value; }
        }

    }
}
