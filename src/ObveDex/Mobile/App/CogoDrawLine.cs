/*
 * Draws the segment between two points plus a connecting line out to an intersection point,
 * choosing which end to extend from by where the intersection lies along that segment. The
 * segment's direction is judged on the N coordinate, or on E when both ends share the same N, and
 * all drawing goes through the supplied CadDraw.
 */
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
    /// <summary>
    ///	座標管理の2線交点計算時のグラフィック表示用クラス
    /// </summary>
	public static class CogoDrawLine
	{
        /// <summary>
        /// 2線交点計算時のグラフィック表示
        /// </summary>
        /// <param name="p1">辺1の始点</param>
        /// <param name="p2">辺1の終点</param>
        /// <param name="pInt">交点</param>
        /// <param name="draw">描画クラス</param>
        public static void DrawIntersectLine(SurveyCoordinate p1, SurveyCoordinate p2,
                SurveyCoordinate pInt, CadDraw draw)
        {
            // side 1 means the intersection lies beyond p1 and side 2 means it lies beyond p2. It
            // stays 0 when the intersection falls between the ends, or when p1 and p2 share both N
            // and E.
            int side = 0;
            // For example, with p1.N=10, p2.N=5 and pInt.N=12, pInt is north of p1, so side
            // becomes 1. With pInt.N=3 it is south of p2, so side becomes 2.
            if (( p1.Coordinate.N > p2.Coordinate.N ))
            {
                if (( p1.Coordinate.N < pInt.Coordinate.N ))
                    side = 1;
                else if (( p2.Coordinate.N > pInt.Coordinate.N ))
                    side = 2;
            }
            else
            {
                if (( p1.Coordinate.N < p2.Coordinate.N ))
                {
                    if (( p1.Coordinate.N > pInt.Coordinate.N ))
                        side = 1;
                    else if (( p2.Coordinate.N < pInt.Coordinate.N ))
                        side = 2;
                }
                else
                {
                    // When both ends share the same N, the same test runs on E instead, so
                    // segments running due east or west still get a side.
                    if (( p1.Coordinate.E > p2.Coordinate.E ))
                    {
                        if (( p1.Coordinate.E < pInt.Coordinate.E ))
                            side = 1;
                        else if (( p2.Coordinate.E > pInt.Coordinate.E ))
                            side = 2;
                    }
                    else
                    {
                        if (( p1.Coordinate.E < p2.Coordinate.E ))
                        {
                            if (( p1.Coordinate.E > pInt.Coordinate.E ))
                                side = 1;
                            else if (( p2.Coordinate.E < pInt.Coordinate.E ))
                                side = 2;
                        }
                    }
                }
            }

            // The base segment is always drawn. Every side other than 1, including 0, draws the
            // extension from p2 to pInt.
            draw.DrawLine(p1, p2);
            if ( side == 1 )
                draw.DrawLine(p1, pInt);
            else
                draw.DrawLine(p2, pInt);
        }
    }
}
