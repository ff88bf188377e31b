/*
 * Turns distance, angle, temperature and pressure values, or text typed in a given display unit,
 * into rounded display strings, with an optional unit suffix. Each value overload first checks
 * HasValue and returns an empty string for an empty value. Each string overload maps null, empty
 * or unparsable text to the type's DataEmpty and passes it on to the value overload, so bad text
 * shows as an empty string. The number of decimals in every numeric format comes from
 * GetRountPrmKeta, which derives it from the rounding step.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 丸め値(0.001 など)で丸めて表示用文字列を作るクラス
    /// </summary>
    public static class RoundEx
    {
        #region 丸め

        /// <summary>距離を表示単位の丸め値で丸める</summary>
        public static Distance Round(Distance input, DistanceUnit unit, double keta)
        {
            // Passes the unit and step straight to Distance.Round, with no fixed unit as in
            // RoundCalc.
            return Distance.Round(input, unit, keta);
        }

        /// <summary>角度を表示単位の丸め値で丸める(DMS の丸め値は秒)</summary>
        public static Angle Round(Angle input, AngleUnit unit, double keta)
        {
            return Angle.Round(input, unit, keta);
        }

        /// <summary>
        /// 丸め値から小数桁数を求める　例: 0.001→3, 0.0002→4, 0.5→1, 1→0
        /// </summary>
        public static int GetRountPrmKeta(double keta)
        {
            // Steps of 1 or more need no decimals. Zero and negative steps are stopped here,
            // before Log10 would return negative infinity or NaN.
            if (keta <= 0 || keta >= 1)
            {
                return 0;
            }
            // Example with step 0.025: Log10 gives about -1.602, Floor gives -2, and negating
            // gives 2 decimals. The 1e-9 nudge keeps an exact power of ten such as 0.001 from
            // flooring one place too far when Log10 comes out a hair below -3.
            return -(int)Math.Floor(Math.Log10(keta) + 1e-9);
        }

        #endregion

        #region 距離

        /// <summary>距離を丸めて文字列にする</summary>
        public static string ToString(Distance input, DistanceUnit unit, double keta, bool unitString)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // The format is the unit's prefix from RegistryDistance followed by the decimal count,
            // so a step of 0.01 appends "2".
            string result = Distance.Round(input, unit, keta).ToString(RegistryDistance.GetUnitFormat(unit) + GetRountPrmKeta(keta));
            if (unitString)
            {
                // The unit is added after a single space.
                result += " " + GetUnitString(unit);
            }
            return result;
        }

        /// <summary>距離を丸めて単位なしの文字列にする</summary>
        public static string ToString(Distance input, DistanceUnit unit, double keta)
        {
            return ToString(input, unit, keta, false);
        }

        /// <summary>表示単位で書かれた距離の文字列を丸めた文字列にする</summary>
        public static string ToString(string input, DistanceUnit unit, double keta, bool unitString)
        {
            Distance data;
            try
            {
                // Null or empty text skips Parse and becomes DataEmpty directly.
                data = (input == null || input.Length == 0) ? Distance.DataEmpty : Distance.Parse(input, unit);
            }
            catch (FormatException)
            {
                // Only FormatException is caught, so any other exception from Parse reaches the
                // caller.
                data = Distance.DataEmpty;
            }
            return ToString(data, unit, keta, unitString);
        }

        private static string GetUnitString(DistanceUnit unit)
        {
            // IFeet and UFeet get their own labels, and every other unit, including metres, falls
            // through to "m".
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    return "ft";
                case DistanceUnit.UFeet:
                    return "usft";
            }
            return "m";
        }

        #endregion

        #region 角度

        /// <summary>角度を丸めて文字列にする(DMS は 度.分秒 または 度°分'秒")</summary>
        public static string ToString(Angle input, AngleUnit unit, double keta, bool unitString)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // Degree, Gon and Mil each get a format letter plus the decimal count and their own
            // suffix. Radian gets no suffix even when unitString is true.
            switch (unit)
            {
                case AngleUnit.Degree:
                    return Angle.Round(input, unit, keta).ToString("D" + GetRountPrmKeta(keta)) + (unitString ? "°" : string.Empty);
                case AngleUnit.Gon:
                    return Angle.Round(input, unit, keta).ToString("G" + GetRountPrmKeta(keta)) + (unitString ? " gon" : string.Empty);
                case AngleUnit.Mil:
                    return Angle.Round(input, unit, keta).ToString("M" + GetRountPrmKeta(keta)) + (unitString ? " mil" : string.Empty);
                case AngleUnit.Radian:
                    return Angle.Round(input, unit, keta).ToString("R" + GetRountPrmKeta(keta));
            }
            // Any unit not matched above is rounded and formatted as DMS, because AngleUnit.DMS is
            // passed explicitly whatever unit came in.
            if (unitString)
            {
                // A step below 1 second adds the %u fraction. A step of 1 or more shows whole
                // seconds. The closing double quote is appended after formatting.
                string format = (keta < 1) ? "%d°%m'%s.%u" : "%d°%m'%s";
                return Angle.Round(input, AngleUnit.DMS, keta).ToString(format) + "\"";
            }
            return ToStringDMS(input, keta);
        }

        /// <summary>角度を丸めて単位なしの文字列にする</summary>
        public static string ToString(Angle input, AngleUnit unit, double keta)
        {
            return ToString(input, unit, keta, false);
        }

        /// <summary>表示単位で書かれた角度の文字列を丸めた文字列にする</summary>
        public static string ToString(string input, AngleUnit unit, double keta, bool unitString)
        {
            Angle data;
            try
            {
                // Same empty-text and FormatException handling as the distance overload.
                data = (input == null || input.Length == 0) ? Angle.DataEmpty : Angle.Parse(input, unit);
            }
            catch (FormatException)
            {
                data = Angle.DataEmpty;
            }
            return ToString(data, unit, keta, unitString);
        }

        /// <summary>角度を 度.分秒 の文字列にする(丸め値は秒、1秒未満は小数桁を付ける)</summary>
        public static string ToStringDMS(Angle input, double keta)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // Same rule as the unit form: fractional seconds appear only for steps under 1, here
            // without the degree and minute marks.
            string format = (keta < 1) ? "%d.%m%s%u" : "%d.%m%s";
            return Angle.Round(input, AngleUnit.DMS, keta).ToString(format);
        }

        /// <summary>角度を秒の文字列にする　例: 12.5"</summary>
        public static string ToStringSView(Angle input, double keta)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // The rounded DMS angle is turned into a double by ToDms and printed with fixed
            // decimals from the step. For example, a step of 0.1 gives format "f1".
            double sec = Angle.Round(input, AngleUnit.DMS, keta).ToDms();
            return sec.ToString("f" + GetRountPrmKeta(keta)) + "\"";
        }

        /// <summary>秒の値を 分'秒" の文字列にする　例: 75 → 1'15"</summary>
        public static string ToStringMSView(int second)
        {
            int abs = Math.Abs(second);
            // The sign is written separately, so minutes and seconds come from the absolute value
            // and seconds are zero-padded. Example: -125 gives abs 125, 125/60 = 2 and 125%60 = 5,
            // which makes -2'05".
            return ((second < 0) ? "-" : string.Empty) + (abs / 60).ToString() + "'" + (abs % 60).ToString("00") + "\"";
        }

        #endregion

        #region 温度・気圧

        /// <summary>温度を丸めて文字列にする</summary>
        public static string ToString(Temperature input, TemperatureUnit unit, double keta, bool unitString)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // The format is built like the distance one, with the prefix taken from
            // RegistryTemperature.
            string result = Temperature.Round(input, unit, keta).ToString(RegistryTemperature.GetUnitFormat(unit) + GetRountPrmKeta(keta));
            if (unitString)
            {
                // Only Fahrenheit gets °F, and every other unit is labelled °C.
                result += (unit == TemperatureUnit.Fahrenheit) ? " °F" : " °C";
            }
            return result;
        }

        /// <summary>表示単位で書かれた温度の文字列を丸めた文字列にする</summary>
        public static string ToString(string input, TemperatureUnit unit, double keta, bool unitString)
        {
            Temperature data;
            try
            {
                data = (input == null || input.Length == 0) ? Temperature.DataEmpty : Temperature.Parse(input, unit);
            }
            catch (FormatException)
            {
                data = Temperature.DataEmpty;
            }
            return ToString(data, unit, keta, unitString);
        }

        /// <summary>気圧を丸めて文字列にする</summary>
        public static string ToString(Pressure input, PressureUnit unit, double keta, bool unitString)
        {
            if (!input.HasValue)
            {
                return string.Empty;
            }
            // The format is built like the distance one, with the prefix taken from
            // RegistryPressure.
            string result = Pressure.Round(input, unit, keta).ToString(RegistryPressure.GetUnitFormat(unit) + GetRountPrmKeta(keta));
            if (unitString)
            {
                // MillimeterHg and InchHg have their own labels, and any other unit is labelled
                // hPa.
                switch (unit)
                {
                    case PressureUnit.MillimeterHg:
                        result += " mmHg";
                        break;
                    case PressureUnit.InchHg:
                        result += " inHg";
                        break;
                    default:
                        result += " hPa";
                        break;
                }
            }
            return result;
        }

        /// <summary>表示単位で書かれた気圧の文字列を丸めた文字列にする</summary>
        public static string ToString(string input, PressureUnit unit, double keta, bool unitString)
        {
            Pressure data;
            try
            {
                // Same empty-text and FormatException handling as the other string overloads.
                data = (input == null || input.Length == 0) ? Pressure.DataEmpty : Pressure.Parse(input, unit);
            }
            catch (FormatException)
            {
                data = Pressure.DataEmpty;
            }
            return ToString(data, unit, keta, unitString);
        }

        #endregion
    }
}
