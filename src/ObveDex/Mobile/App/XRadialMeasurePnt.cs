/*
 * Wraps one DbXRadialMeasurePnt record, a side point of a clearing-time cross-section survey, as
 * pass-through properties. CLLength reads and writes the record's CLOffset field under a different
 * name. Other app-layer code can reach or replace the record through the internal
 * DbXRadialMeasurePnt property.
 */
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.App
{
    public class XRadialMeasurePnt
    {
        /// <summary>
        /// 伐開時横断実測ポールフィルナンバーレンジインスタンス
        /// </summary>
        private DbXRadialMeasurePnt m_measurePnt;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XRadialMeasurePnt()
        {
            // Starts from a fresh, empty record.
            m_measurePnt = new DbXRadialMeasurePnt();
        }

        /// <summary>
        /// 伐開時横断実測ナンバーレンジ情報を取得、設定
        /// </summary>
        internal DbXRadialMeasurePnt DbXRadialMeasurePnt
        {
            // Replacing the record redirects every property to the new one.
            get { return m_measurePnt; }
            set { m_measurePnt = value; }
        }

        /// <summary>
        /// 伐開時横断実測側点欄IDを取得
        /// </summary>
        public int XRadialMeasurePntID
        {
            get
            {
                // Read-only; it can change only by replacing the record.
                return m_measurePnt.XRadialMeasurePntID;
            }
        }

        /// <summary>
        /// 所属する伐開時横断実測測点欄IDを取得、設定
        /// </summary>
        public int XRadialMeasurePntsID
        {
            get { return m_measurePnt.XRadialMeasurePntsID; }
            set { m_measurePnt.XRadialMeasurePntsID = value; }
        }

        /// <summary>
        /// 測量生データ番号(ＴＳ)取得、設定
        /// </summary>
        public int? TSRawID
        {
            get { return m_measurePnt.TSRawID; }
            // Nullable, so the point may have no TS raw-data number; the value passes through
            // unchanged.
            set { m_measurePnt.TSRawID = value; }
        }
        /// <summary>
        /// 測量生データ番号(GPS)取得、設定
        /// </summary>
        public int? GPSRawID
        {
            get { return m_measurePnt.GPSRawID; }
            set { m_measurePnt.GPSRawID = value; }
        }

        /// <summary>
        ///CL距離を取得、設定
        /// </summary>
        public double CLLength
        {
            // Maps to the record's CLOffset field as a plain double with no Distance wrapper.
            get { return m_measurePnt.CLOffset; }
            set { m_measurePnt.CLOffset = value; }
        }

        /// <summary>
        /// 高さを取得、設定
        /// </summary>
        public double Height
        {
            get { return m_measurePnt.Height; }
            set { m_measurePnt.Height = value; }
        }

        /// <summary>
        /// 杭有無を取得、設定
        /// </summary>
        public bool PoleExist
        {
            get { return m_measurePnt.PoleExist; }
            set { m_measurePnt.PoleExist = value; }
        }

        /// <summary>
        /// 並べ替え不要フラグを取得、設定
        /// </summary>
        public bool NoSortFlag
        {
            get { return m_measurePnt.NoSortFlag; }
            // Stored as given; this class does not sort and does not read the flag.
            set { m_measurePnt.NoSortFlag = value; }
        }

        /// <summary>
        /// 属性を取得、設定
        /// </summary>
        public int Attributes
        {
            get { return m_measurePnt.Attributes; }
            // Passed through as a raw int; this class does not interpret it.
            set { m_measurePnt.Attributes = value; }
        }

        /// <summary>
        /// 備考取得、設定
        /// </summary>
        public string Note
        {
            get { return m_measurePnt.Note; }
            set { m_measurePnt.Note = value; }
        }
    }
}
