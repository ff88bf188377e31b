/*
 * Compares a measured road position and survey coordinate with the design position at a given
 * centerline cumulative distance. Calc stores its inputs in the protected properties, gets the
 * design position from CalcOffset (which uses RoadCalc.CalcCoordinate), and then CalcDiff
 * subtracts design from measurement to fill the public difference properties. When the cumulative
 * distance is empty or no design position comes back, Clear resets the differences instead.
 * Results are therefore only meaningful after a Calc call.
 */
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataExchange;

namespace ObveDex.Mobile.App
{
    class CalcAsBuildView
    {
        #region メンバ変数

        
        /// <summary>
        /// Set only by the constructor and passed to RoadCalc.CalcCoordinate on every offset
        /// calculation.
        /// </summary>
        private DataCenter m_DataCenter;
        
        private RoadPosition m_RoadPt = null;
        private RoadPosition m_RoadPlan = null;
        /// <summary>
        /// CalcDiff replaces this object on each successful run, but Clear empties the current
        /// object in place, so a reference a caller kept from an earlier result is emptied too.
        /// </summary>
        private SurveyCoordinate m_CoordDiff = new SurveyCoordinate();
        /// <summary>
        /// Distance.DataEmpty marks "no result"; the three differences stay empty until CalcDiff
        /// runs.
        /// </summary>
        private Distance m_CumulativeDistDiff = Distance.DataEmpty;
        private Distance m_CLLengthDiff = Distance.DataEmpty;
        private Distance m_HeightDiff = Distance.DataEmpty;

        private Dimention m_Dimention = Dimention.Dimention_2D;
        private SurveyCoordinate m_CoordPt = new SurveyCoordinate();
        private SurveyCoordinate m_CoordCenter = new SurveyCoordinate();
        private ComposedPoint m_CenterComposedPoint = new ComposedPoint();
        private Distance m_Width = Distance.DataEmpty;
        /// <summary>
        /// Slant starts at zero, while Width and Height start as DataEmpty.
        /// </summary>
        private Distance m_Slant = (Distance)0;
        private Distance m_Height = Distance.DataEmpty;

        #endregion


        #region コンストラクタ

        /// <summary>
        /// CalcAsBuildViewクラスのコンストラクタ
        /// </summary>
        public CalcAsBuildView(DataCenter dc)
        {
            m_DataCenter = dc;
        }

        #endregion


        #region メソッド
        
        /// <summary>
        /// 計算実行
        /// </summary>
        public void Calc(RoadPosition roadMeasure, SurveyCoordinate coordMeasure, SurveyCoordinate coordCenter, Distance cumulativeDistCenter, Dimention dimention, Distance width, Distance height, Distance slant, Distance start, Distance end)
        {
            RoadMeasure = roadMeasure;
            CoordMeasure = coordMeasure;
            CoordCenter = coordCenter;
            Dimention = dimention;
            Width = width;
            Slant = slant;
            Height = height;

            // An empty centerline distance skips the design calculation. Clear leaves RoadPlan
            // unchanged, so it keeps whatever an earlier call set.
            if(cumulativeDistCenter == Distance.DataEmpty)
            {
                Clear();
                return;
            }
            else
            {
                // Uses the just-stored Width, Slant and Height, so the property assignments above
                // must come first.
                RoadPlan = CalcOffset(cumulativeDistCenter, Width, Slant, Height);
                if (RoadPlan == null)
                {
                    Clear();
                    return;
                }
            }

            // Reached only with a non-null RoadPlan; CalcDiff also dereferences RoadMeasure and
            // CoordMeasure, so both must be set by the caller.
            CoordDiff = CalcDiff();
        }

        /// <summary>
        /// 計算実行
        /// </summary>
        /// <returns>座標差</returns>
        private SurveyCoordinate CalcDiff()
        {
            //            X (N)
            //   Y (E)    |    点計測座標
            //      \     |   /
            //       設計座標（基準）
            Distance cumDistDiff = RoadMeasure.CumulativeDist - RoadPlan.CumulativeDist;
            // Difference of distances from the centerline, measured minus design: for example 3.20
            // - 3.00 gives 0.20.
            Distance clLengthDiff = RoadMeasure.OffsetDist - RoadPlan.OffsetDist;
            // Height difference comes from RoadMeasure's offset Z, while z below comes from the
            // survey coordinate CoordMeasure, so the two can differ.
            Distance heightDiff = RoadMeasure.OffsetCoord.Z - RoadPlan.OffsetCoord.Z;

            // Positive n means the measured point lies north of the design point: for example N
            // 100.05 - 100.00 gives 0.05.
            Distance n = CoordMeasure.Coordinate.N - RoadPlan.OffsetCoord.N;
            Distance e = CoordMeasure.Coordinate.E - RoadPlan.OffsetCoord.E;
            Distance z = CoordMeasure.Coordinate.Z - RoadPlan.OffsetCoord.Z;

            CumulativeDistDiff = cumDistDiff;
            CLLengthDiff = clLengthDiff;
            HeightDiff = heightDiff;

            return new SurveyCoordinate((double)n, (double)e, (double)z);
        }

        /// <summary>
        /// 任意の地点のオフセット計算
        /// </summary>
        /// <param name="cumulativeDist">累加距離</param>
        /// <param name="width">幅員</param>
        /// <param name="slant">勾配</param>
        /// <param name="height">高さ</param>
        /// <returns>オフセット計算結果</returns>
        public RoadPosition CalcOffset(Distance cumulativeDist, Distance width, Distance slant, Distance height)
        {
            if (width == Distance.DataEmpty)
            {
                // An empty width is treated as zero, giving a position on the centerline itself;
                // this zero is also what CalcZ receives below.
                width = (Distance)0;
            }
            // 座標計算
            RoadPosition offset = RoadCalc.CalcCoordinate(m_DataCenter, cumulativeDist, width);
            
            // CalcCoordinate may return null; the null is passed straight back, and Calc then
            // clears the results instead of calling CalcDiff.
            if (offset != null)
            {
                // オフセット座標計算
                if (offset.CenterCoord.Z != Distance.DataEmpty)
                {
                    // When the centerline elevation is known, the offset Z is derived from it with
                    // the slant. Otherwise the Z is built from height, width and slant.
                    offset.SetOffsetCoordinateZ((double)slant);
                }
                else
                {
                    // オフセット座標のZを取得する（高さと勾配から計算する）
                    Distance z = RoadPosition.CalcZ(height, width, (double)slant);

                    // XYはそのままで、計算したZの新しい座標を設定する
                    Coordinate c = new Coordinate((double)offset.OffsetCoord.N, (double)offset.OffsetCoord.E, (double)z);

                    // オフセット座標セット
                    offset.SetOffsetCoordinate(c);
                }
            }

            return offset;
        }

        /// <summary>
        /// 計算結果を初期化する。
        /// </summary>
        public void Clear()
        {
            // Only the difference results are reset; RoadMeasure, RoadPlan and the stored inputs
            // keep their values.
            CumulativeDistDiff = Distance.DataEmpty;
            CLLengthDiff = Distance.DataEmpty;
            HeightDiff = Distance.DataEmpty;
            CoordDiff.Empty();
        }

        #endregion


        #region プロパティ

        public RoadPosition RoadMeasure
        {
            get { return m_RoadPt; }
            // Setters are internal so that outside the assembly these values change only through
            // Calc.
            internal set
            {
                m_RoadPt = value;
            }
        }

        public RoadPosition RoadPlan
        {
            get { return m_RoadPlan; }
            internal set
            {
                m_RoadPlan = value;
            }
        }

        public SurveyCoordinate CoordDiff
        {
            get { return m_CoordDiff; }
            internal set
            {
                m_CoordDiff = value;
            }
        }

        public Distance CumulativeDistDiff
        {
            get { return m_CumulativeDistDiff; }
            internal set
            {
                m_CumulativeDistDiff = value;
            }
        }

        public Distance CLLengthDiff
        {
            get { return m_CLLengthDiff; }
            internal set
            {
                m_CLLengthDiff = value;
            }
        }

        public Distance HeightDiff
        {
            get { return m_HeightDiff; }
            internal set
            {
                m_HeightDiff = value;
            }
        }








        /// <summary>
        /// These protected properties hold the inputs of the latest Calc call and are read by
        /// CalcDiff and CalcOffset.
        /// </summary>
        protected Dimention Dimention
        {
            get { return m_Dimention; }
            set { m_Dimention = value; }
        }

        protected SurveyCoordinate CoordMeasure
        {
            get { return m_CoordPt; }
            set { m_CoordPt = value; }
        }

        protected SurveyCoordinate CoordCenter
        {
            get { return m_CoordCenter; }
            set { m_CoordCenter = value; }
        }

        /// <summary>
        /// Publicly settable; nothing in this class's calculation reads or writes it.
        /// </summary>
        public ComposedPoint CenterComposedPoint
        {
            get { return m_CenterComposedPoint; }
            set { m_CenterComposedPoint = value; }
        }

        protected Distance Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        protected Distance Slant
        {
            get { return m_Slant; }
            set { m_Slant = value; }
        }

        protected Distance Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        #endregion
    }
}
