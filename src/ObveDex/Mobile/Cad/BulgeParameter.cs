/*
 * Computes the axis-aligned bounding box of a circular arc given in bulge form between two
 * coordinates, and holds arc values (box, center, radius, internal angle, bearing) as settable
 * properties. CalculateExtents turns the bulge into a signed sweep angle and finds the center from
 * the chord. It then starts from the box of the two endpoints and widens each side the arc passes.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    internal class BulgeParameter
    {
        private IntCoordinate m_Min;
        private IntCoordinate m_Max;
        private IntCoordinate m_Center;
        private double m_Radius;
        private double m_InternalAngle;
        private double m_Bearing;

        public IntCoordinate Center
        {
            get { return this.m_Center; }
            set { this.m_Center = value; }
        }


        public IntCoordinate Min
        {
            get { return this.m_Min; }
            set { this.m_Min = value; }
        }


        public IntCoordinate Max
        {
            get { return this.m_Max; }
            set { this.m_Max = value; }
        }


        public double Radius
        {
            get { return this.m_Radius; }
            set { this.m_Radius = value; }
        }

        public double InternalAngle
        {
            get { return this.m_InternalAngle; }
            set { this.m_InternalAngle = value; }
        }

        public double Bearing
        {
            get { return this.m_Bearing; }
            set { this.m_Bearing = value; }
        }

        public static Extents CalculateExtents(Coordinate start, Coordinate end, double bulge)
        {
            // The bulge is the tangent of a quarter of the sweep, so theta is the signed sweep;
            // bulge 1 gives pi, a half circle.
            double theta = 4 * System.Math.Atan(bulge);

            double x = (double)(end.E - start.E);
            double y = (double)(end.N - start.N);
            double chord = System.Math.Sqrt(x * x + y * y);

            // Half the chord over the sine of half the sweep; since theta lies in (-2pi, 2pi), the
            // radius has the sign of theta.
            double radius = chord / 2 / System.Math.Sin(theta / 2);

            // Directions are bearings clockwise from north (east is x); the chord bearing turned
            // by (pi - theta) / 2 points from start to center.
            double startDirection = (chord == 0 ? 0 : System.Math.Atan2(x, y)) + (System.Math.PI - theta) / 2;
            double endDirection = startDirection + System.Math.PI;

            // A negative radius flips the center to the other side, and endDirection still points
            // from the center back to start.
            if (radius < 0)
            {
                radius = -radius;
                startDirection += System.Math.PI;
                endDirection -= System.Math.PI;
            }
            CadCoordinate center = new CadCoordinate((double)(start.E + (Distance)(radius * System.Math.Sin(startDirection))), (double)(start.N + (Distance)(radius * System.Math.Cos(startDirection))));

            CadCoordinate min = new CadCoordinate(System.Math.Min((double)start.E, (double)end.E), System.Math.Min((double)start.N, (double)end.N));
            CadCoordinate max = new CadCoordinate(System.Math.Max((double)start.E, (double)end.E), System.Math.Max((double)start.N, (double)end.N));

            double dMinX = center.X - radius;
            double dMinY = center.Y - radius;
            double dMaxX = center.X + radius;
            double dMaxY = center.Y + radius;

            bool bIsPostive = theta > 0;
            double startAngle = endDirection;
            double endAngle = startAngle + theta;

            // Shifting by a quarter turn per pass and checking for wrap past zero tests the west,
            // south, east and north bearings in turn; start (0,0), end (10,0), bulge 1 gives
            // center (5,0), radius 5, box (0,0)-(10,5).
            for (int i = 0; i < 4; i++)
            {
                startAngle = ((startAngle + System.Math.PI / 2) % (2 * System.Math.PI) + 2 * System.Math.PI) % (2 * System.Math.PI);
                endAngle = ((endAngle + System.Math.PI / 2) % (2 * System.Math.PI) + 2 * System.Math.PI) % (2 * System.Math.PI);
                if ((bIsPostive && endAngle < startAngle) || (!bIsPostive && endAngle > startAngle))
                {
                    switch (i)
                    {
                    case 0:
                        min.X = dMinX;
                        break;
                    case 1:
                        min.Y = dMinY;
                        break;
                    case 2:
                        max.X = dMaxX;
                        break;
                    case 3:
                        max.Y = dMaxY;
                        break;
                    }
                }
            }

            return new Extents() { Min = min, Max = max };
        }

    }
}
