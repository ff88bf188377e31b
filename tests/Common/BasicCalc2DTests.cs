using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using Xunit;

namespace ObveDex.Mobile.Tests.Common
{
    /// <summary>The 2D calculations the offset, stake-out and COGO screens rest on.</summary>
    public class BasicCalc2DTests
    {
        [Fact]
        public void LineOffset_StationAndOffsetRightOfTravel()
        {
            // Line due north from (0,0,0) to (10,0,10); the point lies 2 east of station 5.
            LineOffsetResult result;
            var status = BasicCalc2D.CalcLineOffset(new Coordinate(0, 0, 0), new Coordinate(10, 0, 10),
                new Coordinate(5, 2, 7), out result);
            Assert.Equal(BasicCalc2D.Status.General, status);
            Assert.Equal(5.0, result.Sta.Data, 9);
            Assert.Equal(2.0, result.Ofs.Data, 9);
            Assert.Equal(5.0, result.Po.N.Data, 9);
            Assert.Equal(5.0, result.Po.Z.Data, 9);
            Assert.Equal(2.0, result.Height.Data, 9);

            Assert.Equal(BasicCalc2D.Status.ErrorSameCoord, BasicCalc2D.CalcLineOffset(new Coordinate(1, 1),
                new Coordinate(1, 1), new Coordinate(5, 2), out result));
        }

        [Fact]
        public void CurveOffset_QuarterCircleToTheRight()
        {
            // Start at the origin heading north, turning right on radius 10 to heading east: the
            // centre is at (0,10). The point is 8 from the centre on the arc's midpoint radial.
            double s = 8 * Math.Sqrt(0.5);
            CurveOffsetResult result;
            var status = BasicCalc2D.CalcCurveOffset(new Coordinate(0, 0), (Angle)0.0, (Angle)(Math.PI / 2), 10.0,
                new Coordinate(s, 10 - s), out result);
            Assert.Equal(BasicCalc2D.Status.General, status);
            Assert.Equal(0.0, result.Center.N.Data, 9);
            Assert.Equal(10.0, result.Center.E.Data, 9);
            Assert.Equal(10.0, result.Pt2.N.Data, 9);
            Assert.Equal(10.0, result.Pt2.E.Data, 9);
            Assert.Equal(10 * Math.PI / 4, result.Sta.Data, 6);
            // Inside a right-hand curve is right of travel: plus.
            Assert.Equal(2.0, result.Ofs.Data, 6);
        }

        [Fact]
        public void CurveOffset_ChordDueNorthByTwoPointsAndRadius()
        {
            // Chord 10 north on radius 10: central angle 60°, so the curve leaves 30° off the
            // chord and arrives 30° off it on the other side.
            Coordinate none = new Coordinate(Distance.DataEmpty, Distance.DataEmpty);
            CurveOffsetResult right, left;
            Assert.Equal(BasicCalc2D.Status.General, BasicCalc2D.CalcCurveOffset(new Coordinate(0, 0), new Coordinate(10, 0), 10.0, none, out right));
            Assert.Equal(330.0, right.HA1.ToDegree(), 6);
            Assert.Equal(30.0, right.HA2.ToDegree(), 6);
            Assert.Equal(5.0, right.Center.N.Data, 6);
            Assert.Equal(5 * Math.Sqrt(3), right.Center.E.Data, 6);
            Assert.Equal(BasicCalc2D.Status.General, BasicCalc2D.CalcCurveOffset(new Coordinate(0, 0), new Coordinate(10, 0), -10.0, none, out left));
            Assert.Equal(30.0, left.HA1.ToDegree(), 6);
            Assert.Equal(330.0, left.HA2.ToDegree(), 6);
            Assert.Equal(-5 * Math.Sqrt(3), left.Center.E.Data, 6);
        }

        [Fact]
        public void Intersection_OfTwoLinesAndOfParallels()
        {
            Coordinate intersect = new Coordinate();
            Assert.Equal(BasicCalc2D.Status.General, BasicCalc2D.GetIntersect4p(new Coordinate(0, 0), new Coordinate(10, 10),
                new Coordinate(0, 10), new Coordinate(10, 0), ref intersect));
            Assert.Equal(5.0, intersect.N.Data, 9);
            Assert.Equal(5.0, intersect.E.Data, 9);

            Assert.Equal(BasicCalc2D.Status.NotCrossPt, BasicCalc2D.GetIntersect4p(new Coordinate(0, 0), new Coordinate(10, 0),
                new Coordinate(0, 5), new Coordinate(10, 5), ref intersect));
        }
    }
}
