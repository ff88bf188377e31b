/*
 * Rounds distances, angles, temperatures and pressures to a fixed step before comparing or
 * subtracting them, so values that differ only below the shown precision count as equal. Distances
 * always use metres with a 0.001 m step. Angles, temperatures and pressures take their unit and
 * step from ConstantData. The comparison methods are built on Round, Equals and Equals2D reduce to
 * Compare on each coordinate component, and Subtract rounds each operand before taking the
 * difference.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 丸めてから比較・差分をとる計算クラス
    /// (距離は NumberPoint.RoundCalc と同じく 0.001m、角度は表示単位の丸め値で丸める)
    /// </summary>
    public static class RoundCalc
    {
        /// <summary>距離の丸め値(m)</summary>
        private const double DistanceRound = 0.001;

        #region 丸め

        /// <summary>距離を 0.001m で丸める</summary>
        public static Distance Round(Distance input)
        {
            // The unit is fixed to metres whatever the display unit is, so every distance
            // comparison here is made on metre values.
            return Distance.Round(input, DistanceUnit.Meter, DistanceRound);
        }

        /// <summary>距離を指定した丸め値(m)で丸める</summary>
        public static Distance Round(Distance input, double round)
        {
            return Distance.Round(input, DistanceUnit.Meter, round);
        }

        /// <summary>道路計算用の丸め(0.001m)</summary>
        public static Distance RoundRoad(Distance input)
        {
            // Gives the same result as Round(Distance), so road calculations share the 0.001 m
            // rule.
            return Round(input);
        }

        /// <summary>角度を表示単位の丸め値で丸める</summary>
        public static Angle Round(Angle input)
        {
            // The step comes from ConstantData.AngleRound and is read in ConstantData.AngleUnit by
            // the overload below, so angle rounding follows the display settings held there.
            return Round(input, ConstantData.AngleRound);
        }

        /// <summary>角度を表示単位と指定した丸め値で丸める(DMS の丸め値は秒)</summary>
        public static Angle Round(Angle input, double round)
        {
            return Angle.Round(input, ConstantData.AngleUnit, round);
        }

        #endregion

        #region 比較

        /// <summary>丸めた距離を比較する(a&lt;b:-1, a=b:0, a&gt;b:1)</summary>
        public static int Compare(Distance a, Distance b)
        {
            // The Data of the two rounded values is compared, not the raw values, so two inputs
            // that round to the same multiple of 0.001 m give 0.
            return Round(a).Data.CompareTo(Round(b).Data);
        }

        /// <summary>丸めた角度を比較する(a&lt;b:-1, a=b:0, a&gt;b:1)</summary>
        public static int Compare(Angle a, Angle b)
        {
            // Both rounded angles are cast to double and compared as plain numbers.
            return ((double)Round(a)).CompareTo((double)Round(b));
        }

        /// <summary>丸めた温度を比較する(a&lt;b:-1, a=b:0, a&gt;b:1)</summary>
        public static int Compare(Temperature a, Temperature b)
        {
            // Both temperatures are rounded in the ConstantData unit and step, and the results are
            // compared as doubles.
            double ra = Temperature.Round(a, ConstantData.TemperatureUnit, ConstantData.TemperatureRound);
            double rb = Temperature.Round(b, ConstantData.TemperatureUnit, ConstantData.TemperatureRound);
            return ra.CompareTo(rb);
        }

        /// <summary>丸めた気圧を比較する(a&lt;b:-1, a=b:0, a&gt;b:1)</summary>
        public static int Compare(Pressure a, Pressure b)
        {
            // Same pattern as temperature, using the ConstantData pressure unit and step.
            double ra = Pressure.Round(a, ConstantData.PressureUnit, ConstantData.PressureRound);
            double rb = Pressure.Round(b, ConstantData.PressureUnit, ConstantData.PressureRound);
            return ra.CompareTo(rb);
        }

        /// <summary>丸めた距離が等しいか</summary>
        public static bool Equals(Distance a, Distance b)
        {
            return Compare(a, b) == 0;
        }

        /// <summary>丸めた座標(N,E,Z)が等しいか</summary>
        public static bool Equals(Coordinate a, Coordinate b)
        {
            // Z is compared only after N and E are equal, because && stops at the first false
            // result.
            return Equals2D(a, b) && Compare(a.Z, b.Z) == 0;
        }

        /// <summary>丸めた座標(N,E)が等しいか</summary>
        public static bool Equals2D(Coordinate a, Coordinate b)
        {
            // Each component goes through Compare(Distance), so N and E are each checked in metres
            // at the 0.001 m step.
            return Compare(a.N, b.N) == 0 && Compare(a.E, b.E) == 0;
        }

        #endregion

        #region 差分

        /// <summary>丸めた距離の差(a - b)、どちらかが空なら空</summary>
        public static Distance Subtract(Distance a, Distance b)
        {
            // The result is the difference of the two rounded values, which need not equal the raw
            // difference rounded afterwards.
            return Round(a) - Round(b);
        }

        /// <summary>丸めた座標の差(a - b)、成分ごとに丸めて引く</summary>
        public static Coordinate Subtract(Coordinate a, Coordinate b)
        {
            // Unlike Equals2D, Z is included, and each component is rounded and subtracted on its
            // own.
            return new Coordinate(Subtract(a.N, b.N), Subtract(a.E, b.E), Subtract(a.Z, b.Z));
        }

        /// <summary>丸めた角度の差(a - b)</summary>
        public static Angle Subtract(Angle a, Angle b)
        {
            return Round(a) - Round(b);
        }

        /// <summary>指定した丸め値で丸めた角度の差(a - b)</summary>
        public static Angle Subtract(Angle a, Angle b, double round)
        {
            // The same step is used for both operands and is read in ConstantData.AngleUnit.
            return Round(a, round) - Round(b, round);
        }

        #endregion
    }
}
