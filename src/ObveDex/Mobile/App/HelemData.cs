/*
 * Holds one element of a horizontal alignment table: its line type, point type, name, IP
 * north/east coordinates, cumulative distance, turning angle at the IP, start radius, curve
 * length, end radius and the ID of its IP element. Every value sits in a private field behind a
 * plain get/set property, with no validation or derived values. As a result, keeping the curve
 * fields consistent with the line type is up to the caller. The constructor only seeds defaults,
 * so no call order is required.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    #region 路线HelemData类

    /// <summary>
    /// 路线元素基础信息,此处元素特指直曲表
    /// </summary>
    public class HelemData
    {
        //线型
        private LineType m_lineType;
        //类型
        private PTType m_ptType;
        /// <summary>
        /// 名称
        /// </summary>
        private string m_name;
        /// <summary>
        /// IP坐标
        /// </summary>
        private double m_n;
        /// <summary>
        /// East coordinate of the IP, paired with m_n and exposed through E.
        /// </summary>
        private double m_e;

        /// <summary>
        /// 累计距离
        /// </summary>
        /// <remarks>从起点往终点方向上的累计；</remarks>
        private double m_cumulative;
        /// <summary>
        /// 转角
        /// </summary>
        /// <remarks>在IP点的转角。</remarks>
        private double m_tangentAngle;

        /// <summary>
        /// 起始半径
        /// </summary>
        private double m_sr;
        /// <summary>
        /// 曲线长
        /// </summary>
        private double m_a;
        /// <summary>
        /// 终点半径
        /// </summary>
        private double m_er;

        //该元素对应的IP元素的ID
        private int m_ipID;

        /// <summary>
        /// Coordinates and cumulative distance start at Distance.DataEmpty and the angle at
        /// Angle.DataEmpty, while radii and curve length start at 0.0. To tell whether N, E,
        /// CumulativeDist or TangentAngle were set, compare against those markers, not zero.
        /// </summary>
        public HelemData()
        {
            //路线元素信息初始化
            m_lineType = LineType.Straight;
            m_ptType = PTType.IP;
            m_name = string.Empty;
            m_n = Distance.DataEmpty;
            m_e = Distance.DataEmpty;

            //曲线专有
            m_sr = 0.0;
            m_a = 0.0;
            // The turning angle uses the Angle marker rather than the Distance one, so checks on
            // it must compare with Angle.DataEmpty.
            m_tangentAngle = Angle.DataEmpty;

            //缓和曲线专有
            m_er = 0.0;

            //计算用的变量
            m_cumulative = Distance.DataEmpty;

            //IP专用
            m_ipID = 0; //新设计0是无效ID

        }

        #region 属性

        /// <summary>
        /// 线型
        /// </summary>
        public LineType LineType
        {
            get { return m_lineType; }
            set { m_lineType = value; }
        }
        /// <summary>
        /// 类型
        /// </summary>
        public PTType PTType
        {
            get
            {
                return m_ptType;
            }
            set
            {
                m_ptType = value;
            }
        }
        /// <summary>
        /// 点名
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        /// <summary>
        /// IP点北坐标
        /// </summary>
        public double N
        {
            get { return m_n; }
            set
            {
                // Stored as given, so a caller can reset the coordinate to Distance.DataEmpty.
                m_n = value;
            }
        }
        /// <summary>
        /// IP点东坐标
        /// </summary>
        public double E
        {
            get
            {
                return m_e;
            }
            set
            {
                m_e = value;
            }
        }
        public double CumulativeDist
        {
            get
            {
                // Measured from the start toward the end, and it stays Distance.DataEmpty until a
                // caller assigns it.
                return m_cumulative;
            }
            set
            {
                m_cumulative = value;
            }
        }

        public double TangentAngle
        {
            // Returns Angle.DataEmpty until set.
            get { return m_tangentAngle; }
            set { m_tangentAngle = value; }
        }
        #region 需要根据不同的线型显示不同的数据，曲线专有

        /// <summary>
        /// 曲线起始半径
        /// </summary>
        public double SR
        {
            get
            {
                // Defaults to 0.0, even for a straight element.
                return m_sr;
            }
            set
            {
                m_sr = value;
            }
        }
        /// <summary>
        /// 曲线长Lc
        /// </summary>
        public double A
        {
            // The curve length, which defaults to 0.0.
            get { return m_a; }
            set { m_a = value; }
        }
        /// <summary>
        /// 曲线终点半径
        /// </summary>
        public double ER
        {
            // Only used by transition curves, and defaults to 0.0.
            get { return m_er; }
            set { m_er = value; }
        }
        #endregion


        /// <summary>
        /// 该元素对应的IP元素的ID
        /// </summary>
        public int PI_ID
        {
            // A value of 0 means no valid IP element is linked.
            get { return m_ipID; }
            set { m_ipID = value; }
        }
        #endregion
    }

    #endregion
}
