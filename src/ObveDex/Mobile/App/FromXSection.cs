/*
 * Places a measured point relative to a standard cross section. It gives the point's signed
 * distance from a line through the section centre and its signed distance along that line from the
 * centre. It also gives that second distance less the centre composed point's CLLength, and the
 * foot of the perpendicular from the point onto the line.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public static class FromXSection
    {
        /// <summary>
        /// 横断標準断面からの計算
        /// </summary>
        /// <param name="baseXSeciton">横断標準断面</param>
        /// <param name="measurePoint">座標</param>
        /// <returns>計算結果</returns>
        public static FromXSectionResult Calculate(XSection baseXSeciton, Coordinate measurePoint)
        {
            FromXSectionResult ans = new FromXSectionResult();
            Distance N1 = baseXSeciton.CenterCoordinate.N;
            Distance E1 = baseXSeciton.CenterCoordinate.E;
            Distance N0 = measurePoint.N;
            Distance E0 = measurePoint.E;
            {
                // The azimuth is turned back a quarter turn, and the second point is placed one
                // unit from the centre. Because that base has length one, the triangle-area
                // expression equals the point's signed perpendicular distance from the line. For
                // example, centre (N 0, E 0), azimuth π/2 and point (N 3, E 5) give angle 0, a
                // second point at (0, -1) and FromXSection 3.
                Angle angle = baseXSeciton.DirectionAzimuth - (Angle)(Math.PI / 2.0);
                Distance N2 = N1 + Math.Sin(angle);
                Distance E2 = E1 - Math.Cos(angle);
                ans.FromXSection = -(E0 * (N1 - N2) + E1 * (N2 - N0) + E2 * (N0 - N1));
            }
            {
                Angle angle = baseXSeciton.DirectionAzimuth - (Angle)(Math.PI / 2.0);
                // The unit offset here is a quarter turn from the one in the first block, giving
                // the perpendicular line. The same example yields a second point at (1, 0) and
                // FromCenterLine 5.
                Distance N2 = N1 + Math.Cos(angle);
                Distance E2 = E1 + Math.Sin(angle);
                ans.FromCenterLine = -(E0 * (N1 - N2) + E1 * (N2 - N0) + E2 * (N0 - N1));
            }
            // With a CLLength of 2, the example gives FromCenterPoint 3.
            ans.FromCenterPoint = ans.FromCenterLine - baseXSeciton.CenterComposedPoint.CLLength;
            {
                Angle angle = baseXSeciton.DirectionAzimuth - (Angle)(Math.PI / 2.0);
				Coordinate reflectPoint = new Coordinate();
                // Moving the point back by FromXSection along (cos angle, sin angle) places it on
                // the first line. The example gives (N 0, E 5), and Z is kept.
                reflectPoint.N = measurePoint.N - Math.Cos(angle) * ans.FromXSection;
                reflectPoint.E = measurePoint.E - Math.Sin(angle) * ans.FromXSection;
                reflectPoint.Z = measurePoint.Z;
				ans.ReflectPoint = reflectPoint;
            }
            return ans;
        }
    }

    public struct FromXSectionResult
    {
        private Distance m_FromXSection;
        private Distance m_FromCenterLine;
        private Distance m_FromCenterPoint;
        private Coordinate m_ReflectPoint;

        /// <summary>
        /// 横断標準断面からの計算結果「前の横断からの計算」
        /// </summary>
        public Distance FromXSection
        {
            get { return this.m_FromXSection; }
            set { this.m_FromXSection = value; }
        }

        /// <summary>
        /// 横断標準断面からの計算結果「センターラインからの計算」
        /// </summary>
        public Distance FromCenterLine
        {
            get { return this.m_FromCenterLine; }
            set { this.m_FromCenterLine = value; }
        }

        /// <summary>
        /// 横断標準断面からの計算結果「中心点からの計算」
        /// </summary>
        public Distance FromCenterPoint
        {
            get { return this.m_FromCenterPoint; }
            set { this.m_FromCenterPoint = value; }
        }

        /// <summary>
        /// 横断標準断面への垂線座標
        /// </summary>
        public Coordinate ReflectPoint
        {
            get { return this.m_ReflectPoint; }
            set { this.m_ReflectPoint = value; }
        }
    }
}
