/*
 * Computes a triangle's slope area from the first three coordinates of an array, as half the
 * length of the cross product of the two edges leaving the first point; if any point lacks a
 * height, all heights count as zero and the plan area results.
 */
using System;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// 基本計算関連の3次元処理を実装しています。
    /// </summary>
    public class BasicCalc3D
    {
        /// <summary>
        /// 三角形の面積（斜面積）を求める。
        /// 標高のない点がある場合は水平面積になる。
        /// </summary>
        /// <param name="pointArray">三角形の3頂点の座標配列。</param>
        /// <returns>算出された面積値。[m2]</returns>
        public static double GetTriangleArea3D(Coordinate[] pointArray)
        {
            // Too few points, or any of the three lacking N or E, gives 0; points past the third
            // are ignored.
            if (pointArray.Length < 3)
            {
                return 0;
            }

            Coordinate p0 = pointArray[0];
            Coordinate p1 = pointArray[1];
            Coordinate p2 = pointArray[2];
            if (!p0.IsExist2D() || !p1.IsExist2D() || !p2.IsExist2D())
            {
                return 0;
            }

            double n1 = p1.N - p0.N;
            double e1 = p1.E - p0.E;
            double n2 = p2.N - p0.N;
            double e2 = p2.E - p0.E;
            double z1 = 0;
            double z2 = 0;
            // Example (N,E,Z): (0,0,0),(1,0,0),(0,1,1) gives cross (0,-1,1) and area √2/2 ≈ 0.707.
            if (p0.Z.HasValue && p1.Z.HasValue && p2.Z.HasValue)
            {
                z1 = p1.Z - p0.Z;
                z2 = p2.Z - p0.Z;
            }

            // 2辺のベクトルの外積の大きさの半分
            double cn = e1 * z2 - z1 * e2;
            double ce = z1 * n2 - n1 * z2;
            double cz = n1 * e2 - e1 * n2;
            return Math.Sqrt(cn * cn + ce * ce + cz * cz) / 2;
        }
    }
}
