/*
 * Holds one observed point of a cross-section measurement: its name, signed offset from the center
 * line, elevation, stake height, type bits, TP number and point ID. Each value sits behind a plain
 * get/set property backed by a private field. Derived classes use the protected Copy to take over
 * all seven values from another result.
 */
namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 横断観測の測点ごとの結果（中心からの距離と標高）
    /// </summary>
    public class XMsrResult
    {
        #region プロパティ

        /// <summary>
        /// 点名
        /// </summary>
        public string PointName
        {
            get
            {
                return m_PointName;
            }
            set
            {
                m_PointName = value;
            }
        }

        /// <summary>
        /// 中心からの距離（左がマイナス）
        /// </summary>
        public Distance Length
        {
            get
            {
                return m_Length;
            }
            set
            {
                m_Length = value;
            }
        }

        /// <summary>
        /// 標高
        /// </summary>
        public Distance Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }

        /// <summary>
        /// 杭高（杭の長さ）
        /// </summary>
        public Distance HeightStake
        {
            get
            {
                return m_HeightStake;
            }
            set
            {
                m_HeightStake = value;
            }
        }

        /// <summary>
        /// 測点種別（XMsrPointTypeT のビットの組み合わせ）
        /// </summary>
        public int PointType
        {
            get
            {
                return m_PointType;
            }
            set
            {
                m_PointType = value;
            }
        }

        /// <summary>
        /// ＴＰ番号（-1:ＴＰ以外）
        /// </summary>
        public int TPNumber
        {
            get
            {
                return m_TPNumber;
            }
            set
            {
                m_TPNumber = value;
            }
        }

        /// <summary>
        /// 横断観測点ＩＤ
        /// </summary>
        public int XMeasurePntID
        {
            get
            {
                return m_XMeasurePntID;
            }
            set
            {
                m_XMeasurePntID = value;
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 全フィールドのコピーを行います。
        /// </summary>
        /// <param name="input">コピー元</param>
        protected void Copy(XMsrResult input)
        {
            // Goes through the property setters one by one. Input must be non-null, or this first
            // line throws NullReferenceException.
            PointName = input.PointName;
            Length = input.Length;
            Height = input.Height;
            HeightStake = input.HeightStake;
            PointType = input.PointType;
            TPNumber = input.TPNumber;
            XMeasurePntID = input.XMeasurePntID;
        }

        #endregion

        #region フィールド

        private string m_PointName = string.Empty;
        /// <summary>
        /// A new result sits on the center line (0) at elevation 0 until Length and Height are set.
        /// </summary>
        private Distance m_Length = 0;
        private Distance m_Height = 0;
        /// <summary>
        /// Unlike Length and Height, the stake height starts as Distance.DataEmpty instead of 0, so
        /// an unset stake height does not read as 0.
        /// </summary>
        private Distance m_HeightStake = Distance.DataEmpty;
        /// <summary>
        /// PointType starts with no bits set and the point ID starts at 0. Only TPNumber has a
        /// non-zero default.
        /// </summary>
        private int m_PointType;
        private int m_TPNumber = -1;
        private int m_XMeasurePntID;

        #endregion
    }
}
