using System;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using Xunit;

namespace ObveDex.Mobile.Tests.DBManager
{
    /// <summary>
    /// The reduction of an observation (slope distance, vertical angle) to horizontal distance and
    /// height difference that Station uses for every measured point, with the job's corrections.
    /// </summary>
    /// <remarks>The corrections are static and every job a window test opens sets them: never side by side with those.</remarks>
    [Collection("UI")]
    public class RawDataTests : IDisposable
    {
        private static readonly double Deg = Math.PI / 180.0;

        public RawDataTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            RawData.CorrectionCurvatureRefraction = false;
            RawData.CorrectionProjection = false;
            RawData.CorrectionScale = false;
            RawData.CurvatureRefractionParameter = 0.133;
            RawData.ScaleFactor = 1.0;
        }

        [Fact]
        public void FaceTwoReading_GivesTheSameDistances()
        {
            Angle face1 = 80 * Deg;
            Angle face2 = 280 * Deg;
            Assert.Equal(100 * Math.Sin(80 * Deg), RawData.CalcHorizontalDistance(100, face1, 1.5, 10).Data, 9);
            Assert.Equal(RawData.CalcHorizontalDistance(100, face1, 1.5, 10).Data, RawData.CalcHorizontalDistance(100, face2, 1.5, 10).Data, 9);
            Assert.Equal(100 * Math.Cos(80 * Deg), RawData.CalcVerticalDistance(100, face2).Data, 9);
            Assert.False(RawData.CalcVerticalDistance(Distance.DataEmpty, face1).HasValue);
        }

        [Fact]
        public void CurvatureAndRefraction_RaiseALevelSightByAbout68mmPerKilometre()
        {
            RawData.CorrectionCurvatureRefraction = true;
            RawData.CurvatureRefractionParameter = 0.14;
            // The surveyor's rule of thumb: 0.0675 m over 1 km with k = 0.14.
            Assert.Equal(0.0675, RawData.CalcVerticalDistance(1000, 90 * Deg).Data, 4);
            Assert.Equal(1000.0, RawData.CalcHorizontalDistance(1000, 90 * Deg, 0, Distance.DataEmpty).Data, 9);
            // Looking up, the line's mean horizontal is tilted towards the target: hd gets shorter.
            Assert.True(RawData.CalcHorizontalDistance(1000, 60 * Deg, 0, Distance.DataEmpty) < 1000 * Math.Sin(60 * Deg));
            Assert.Equal(100 * Math.Sin(60 * Deg), RawData.CalcHorizontalDistanceWithoutCorr(100, 60 * Deg).Data, 9);
        }

        [Fact]
        public void ProjectionAndScale_ShortenTheHorizontalDistance()
        {
            RawData.CorrectionProjection = true;
            // 637 m above the datum is 1/10000 of the earth radius: 1000 m becomes 999.900 m.
            Assert.Equal(999.900, RawData.CalcHorizontalDistance(1000, 90 * Deg, 0, 637).Data, 3);
            // Without the station's height the distance is not reduced.
            Assert.Equal(1000.0, RawData.CalcHorizontalDistance(1000, 90 * Deg, 0, Distance.DataEmpty).Data, 9);

            RawData.CorrectionProjection = false;
            RawData.CorrectionScale = true;
            RawData.ScaleFactor = 0.9999;
            Assert.Equal(999.9, RawData.CalcHorizontalDistance(1000, 90 * Deg, 0, 0).Data, 9);
            Assert.Equal(79.992, RawData.SetCorrHorizontalDistance(80, 100, 53 * Deg, 0).Data, 9);
        }

        [Fact]
        public void VerticalDistanceFromTheInstrumentsHorizontalDistance_TakesItsSignFromTheAngle()
        {
            Assert.Equal(60.0, RawData.CalcVerticalDistanceEx(100, 50 * Deg, 80).Data, 9);
            Assert.Equal(-60.0, RawData.CalcVerticalDistanceEx(100, 130 * Deg, 80).Data, 9);
            Assert.Equal(-60.0, RawData.CalcVerticalDistanceEx(100, 230 * Deg, 80).Data, 9);
        }
    }
}
