/*
 * Classifies a coordinate against the segment between two stored coordinates using horizontal
 * distances only, with a 0.00001 tolerance: near an end, between the ends, or off the segment.
 */
namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// 線分(始点～終点)クラス
    /// </summary>
    public class PartLine
    {
        /// <summary>
        /// 計算の不感幅
        /// </summary>
        private const double CalcAccuracy = 0.00001;

        private Coordinate m_Start;

        private Coordinate m_End;

        public PartLine(Coordinate start, Coordinate end)
        {
            m_Start = start;
            m_End = end;
        }

        /// <summary>
        /// 座標が線分上にあるかを判定する
        /// </summary>
        /// <param name="coord">判定する座標</param>
        /// <returns>線分の端点上ならON_LINESIDEPOINT、端点の間ならINSIDE_LINE、線分外ならOUTSIDE_LINE</returns>
        public StatusLineCoord ExistOnPartLine(Coordinate coord)
        {
            // Missing N or E on any point, or a zero-length segment, returns INVALID_DATA before
            // any distance is taken.
            if (!m_Start.IsExist2D() || !m_End.IsExist2D() || !coord.IsExist2D() || m_Start.Equals2D(m_End))
            {
                return StatusLineCoord.INVALID_DATA;
            }
            double length = m_Start.CalcHorizontalDistance(m_End);
            double fromStart = m_Start.CalcHorizontalDistance(coord);
            double toEnd = coord.CalcHorizontalDistance(m_End);
            // End proximity is tested first, so a point within tolerance of an end never reports
            // INSIDE_LINE.
            if (fromStart < CalcAccuracy || toEnd < CalcAccuracy)
            {
                return StatusLineCoord.ON_LINESIDEPOINT;
            }
            // 始点→座標→終点の距離の和が線分の長さと等しければ線分上
            if (fromStart + toEnd - length < CalcAccuracy)
            {
                return StatusLineCoord.INSIDE_LINE;
            }
            // Example: segment (0,0)-(10,0) and point (5,1) give 5.099+5.099-10 = 0.198, above
            // tolerance, so OUTSIDE_LINE.
            return StatusLineCoord.OUTSIDE_LINE;
        }
    }
}
