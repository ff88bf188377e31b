using System;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Mobile.Tests.Common
{
    /// <summary>The value types every screen shows and stores: Distance, Angle, Coordinate.</summary>
    public class ValueTypeTests
    {
        [Fact]
        public void Distance_ParsesRoundsAndFormatsInEachUnit()
        {
            Distance d = Distance.Parse("12.3456");
            Assert.Equal("12.346", d.Round(DistanceUnit.Meter, 0.001).ToString(Distance.MakeFormatString(DistanceUnit.Meter, "0.001")));
            // 10 international feet are 3.048 m; 3937 US survey feet are 1200 m.
            Assert.Equal(3.048, Distance.Parse("10", DistanceUnit.IFeet).Data, 9);
            Assert.Equal(1200.0, Distance.Parse("3937", DistanceUnit.UFeet).Data, 9);
            Assert.Equal("10.00", ((Distance)3.048).ToString("I2"));
            Assert.Equal("I2", Distance.MakeFormatString(DistanceUnit.IFeet, "0.01"));
            Assert.Equal("U0", Distance.MakeFormatString(DistanceUnit.UFeet, "1"));
            // Rounding happens in the unit: 1 m is 3.28 ft, stored back as 3.28 ft in metres.
            Assert.Equal(3.28 * 0.3048, Distance.Round(1.0, DistanceUnit.IFeet, 0.01).Data, 9);
            // Halves round away from zero.
            Assert.Equal(-0.13, Distance.Round(-0.125, DistanceUnit.Meter, 0.01).Data, 9);
            Assert.Throws<FormatException>(() => Distance.Parse("abc"));
        }

        [Fact]
        public void Distance_EmptyValueIsCarriedThrough()
        {
            Distance empty = Distance.DataEmpty;
            Assert.False(empty.HasValue);
            Assert.False((empty + 1.0).HasValue);
            Assert.False((-empty).HasValue);
            Assert.False(Distance.Round(empty, DistanceUnit.Meter, 0.001).HasValue);
            Assert.Equal("", empty.ToString("M3"));
            Assert.True(((Distance)0.0).HasValue);
        }

        [Fact]
        public void Angle_ParsesAndFormatsDms()
        {
            Angle a = Angle.Parse("12 34 56 7", AngleUnit.DMS);
            Assert.Equal(45296.7, a.ToDms(), 6);
            Assert.Equal("12°34'56.7", a.ToString("%d°%m'%s.%u"));
            Assert.Equal("90.000", ((Angle)(Math.PI / 2)).ToString("D3"));
            // A value that rounds to zero shows no minus sign.
            Assert.Equal("0°00'00.0", ((Angle)(-1e-9)).ToString("%d°%m'%s.%u"));
            Assert.Throws<FormatException>(() => a.ToString("%x"));
            Assert.Equal("", Angle.DataEmpty.ToString("D3"));
        }

        [Fact]
        public void Angle_XmlDmsKeepsSecondsAndFractionTogether()
        {
            // The road XML export writes direction angles as d-m-s.u, u in 1e-5 seconds.
            Assert.Equal("12-34-56.04000", Angle.Parse("12-34-56.04", AngleUnit.DMS).Round(AngleUnit.DMS, 0.00001).ToXmlString("%d-%m-%s.%u", null));
            // A fraction of .96 s stays in second 56, not 57.
            Assert.StartsWith("12-34-56.9", Angle.Parse("12-34-56.96", AngleUnit.DMS).Round(AngleUnit.DMS, 0.00001).ToXmlString("%d-%m-%s.%u", null));
        }

        [Fact]
        public void Coordinate_DistancesAndDirection()
        {
            Coordinate origin = new Coordinate(0, 0, 0);
            Coordinate p = new Coordinate(3, 4, 12);
            Assert.Equal(5.0, p.CalcHorizontalDistance(origin).Data, 9);
            Assert.Equal(13.0, origin.CalcSlopeDistance(p).Data, 9);
            Assert.Equal(12.0, origin.CalcVerticalDistance(p).Data, 9);
            // Without a height the slope distance is the horizontal one.
            Assert.Equal(5.0, new Coordinate(0, 0).CalcSlopeDistance(p).Data, 9);
            // Directions are azimuths, clockwise from north, in 0..2π.
            Assert.Equal(90.0, origin.CalcDirectionAngle(new Coordinate(0, 1)).ToDegree(), 9);
            Assert.Equal(225.0, origin.CalcDirectionAngle(new Coordinate(-1, -1)).ToDegree(), 9);
            Assert.False(origin.CalcHorizontalDistance(new Coordinate(Distance.DataEmpty, 1)).HasValue);
            // A quarter turn clockwise about the origin takes north to east.
            Coordinate r = new Coordinate(1, 0).Rotate(new Coordinate(0, 0), Math.PI / 2);
            Assert.Equal(0.0, r.N.Data, 9);
            Assert.Equal(1.0, r.E.Data, 9);
        }
    }
}
