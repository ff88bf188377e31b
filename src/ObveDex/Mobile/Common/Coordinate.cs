/*
 * Represents a survey point with north, east and elevation components held as Distance values, and
 * computes equality, vector arithmetic, distances, direction, rotation and offsets between points.
 * A missing component stays Distance.DataEmpty and spreads through the Distance operators, so a
 * sum, difference or scaled result with a missing input is missing in that component. Planar
 * results need N and E on both points, and elevation takes part only when both Z values exist.
 */
using System;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 座標(N:北方向, E:東方向, Z:標高)。値のない成分は Distance.DataEmpty です。
    /// </summary>
    public struct Coordinate
    {
        public Distance N;
        public Distance E;
        public Distance Z;

        /// <summary>
        /// Leaves Z empty, so slope distance falls back to horizontal and vertical distance is
        /// empty.
        /// </summary>
        public Coordinate(Distance n, Distance e)
        {
            this.N = n;
            this.E = e;
            this.Z = Distance.DataEmpty;
        }

        public Coordinate(Distance n, Distance e, Distance z)
        {
            this.N = n;
            this.E = e;
            this.Z = z;
        }

        public override bool Equals(object obj)
        {
            if (obj is Coordinate)
            {
                Coordinate coord = (Coordinate)obj;
                // Exact double comparison per component; two empty components count as equal, so
                // points without Z match when N and E match.
                return N == coord.N && E == coord.E && Z == coord.Z;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Equal points get equal hashes, but swapping N and E also gives the same hash.
            return N.GetHashCode() ^ E.GetHashCode() ^ Z.GetHashCode();
        }

        public static bool operator ==(Coordinate lhs, Coordinate rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Coordinate lhs, Coordinate rhs)
        {
            return !lhs.Equals(rhs);
        }

        public static Coordinate operator +(Coordinate lhs, Coordinate rhs)
        {
            return new Coordinate(lhs.N + rhs.N, lhs.E + rhs.E, lhs.Z + rhs.Z);
        }

        public static Coordinate operator -(Coordinate lhs, Coordinate rhs)
        {
            return new Coordinate(lhs.N - rhs.N, lhs.E - rhs.E, lhs.Z - rhs.Z);
        }

        public static Coordinate operator *(Distance lhs, Coordinate rhs)
        {
            return new Coordinate(lhs * rhs.N, lhs * rhs.E, lhs * rhs.Z);
        }

        /// <summary>N,Eともに値があるか</summary>
        public bool IsExist2D()
        {
            return N.HasValue && E.HasValue;
        }

        /// <summary>平面位置(N,E)が等しいか</summary>
        public bool Equals2D(Coordinate coord)
        {
            return Coordinate.Equals2D(this, coord);
        }

        public static bool Equals2D(Coordinate coord1, Coordinate coord2)
        {
            return coord1.N == coord2.N && coord1.E == coord2.E;
        }

        /// <summary>標高が等しいか</summary>
        public bool EqualsZ(Coordinate coord)
        {
            return Z == coord.Z;
        }

        /// <summary>水平距離</summary>
        public Distance CalcHorizontalDistance(Coordinate coord)
        {
            if (!IsExist2D() || !coord.IsExist2D())
                return Distance.DataEmpty;
            // Both points have N and E here, so the differences are plain metre values; from (0,0)
            // to (3,4) this gives 5.
            return (Distance)Math.Sqrt(Math.Pow(coord.N - N, 2) + Math.Pow(coord.E - E, 2));
        }

        /// <summary>斜距離(標高のない時は水平距離)</summary>
        public Distance CalcSlopeDistance(Coordinate coord)
        {
            Distance hd = CalcHorizontalDistance(coord);
            // Any missing elevation returns the horizontal result, which may itself be empty.
            if (!hd.HasValue || !Z.HasValue || !coord.Z.HasValue)
                return hd;
            // Example: a horizontal distance of 3 and a height change of 4 give 5.
            return (Distance)Math.Sqrt(Math.Pow(hd, 2) + Math.Pow(coord.Z - Z, 2));
        }

        /// <summary>高低差(相手の標高 - 自分の標高)</summary>
        public Distance CalcVerticalDistance(Coordinate coord)
        {
            return coord.Z - Z;
        }

        /// <summary>相手への方向角(北=0、右回り、0～2π)</summary>
        public Angle CalcDirectionAngle(Coordinate coord)
        {
            // Coincident points have no direction, so they get DataEmpty instead of a computed
            // angle.
            if (!IsExist2D() || !coord.IsExist2D() || Equals2D(coord))
                return Angle.DataEmpty;
            return Angle.Normalization(BasicCalc2D.CalcDirAngByCoord(this, coord));
        }

        /// <summary>center を中心に右回りに angle 回転した座標</summary>
        public Coordinate Rotate(Coordinate center, Angle angle)
        {
            Distance dN = N - center.N;
            Distance dE = E - center.E;
            // Clockwise turn about center with N as the first axis: rotating N=1, E=0 by a right
            // angle about the origin gives N=0, E=1. Z is kept.
            return new Coordinate(center.N + dN * Math.Cos(angle) - dE * Math.Sin(angle),
                center.E + dN * Math.Sin(angle) + dE * Math.Cos(angle), Z);
        }

        /// <summary>方位角 azimuth に offsetAngle を加えた方向へ offsetDist 離れた座標</summary>
        public Coordinate OffsetToLine(Angle azimuth, Angle offsetAngle, Distance offsetDist)
        {
            Angle direction = azimuth + offsetAngle;
            // Direction runs clockwise from north, so cos feeds N and sin feeds E; a direction of
            // a right angle moves offsetDist east.
            return new Coordinate(N + offsetDist * Math.Cos(direction), E + offsetDist * Math.Sin(direction), Z);
        }
    }
}
