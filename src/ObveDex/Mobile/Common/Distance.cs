/*
 * Wraps a metre value in a struct whose HasValue is false only for the exact number held by
 * DataEmpty. The arithmetic operators, feet conversions, Round and ToString test for that number
 * and return empty instead of computing. Rounding and formatting take a unit, convert metres to
 * international or US survey feet, and work in that unit. Round then converts the result back to
 * metres. Parse goes the other way after passing the text through NumberDecimalSeparator. The
 * implicit double conversion skips the check and exposes the raw 1e-37.
 */
using System;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// Holds a distance in metres, whatever unit it is formatted or parsed in. The value 1e-37
    /// marks "no data" and is carried through arithmetic, conversion, rounding and formatting.
    /// </summary>
    public struct Distance : IConvertible, IFormattable
    {
        /// <summary>国際フィート(m)</summary>
        private const double IFeetMeter = 0.3048;
        /// <summary>アメリカ測量フィート(m)</summary>
        private const double UFeetMeter = 1200.0 / 3937.0;

        public Distance(double distance)
        {
            this.DistanceValue = distance;
        }

        /// <summary>
        /// HasValue compares against this exact double, so any computed value equal to 1e-37 also
        /// reads as empty; 0.0 is a real value.
        /// </summary>
        public static readonly Distance DataEmpty = (Distance)(1e-37);
        public static readonly Distance Zero = (Distance)0.0;
        /// <summary>
        /// Same value as Zero: a measured zero, not missing data.
        /// </summary>
        public static readonly Distance DataZero = Zero;
        /// <summary>
        /// Metres; a default-constructed Distance holds 0.0, which counts as a value, not as
        /// DataEmpty.
        /// </summary>
        private double DistanceValue;

        public override bool Equals(object obj)
        {
            if (obj is Distance)
                return DistanceValue == ((Distance)obj).DistanceValue;
            return false;
        }

        public override int GetHashCode()
        {
            return DistanceValue.GetHashCode();
        }

        public bool HasValue
        {
            // Goes through operator !=, which calls Equals.
            get { return this != Distance.DataEmpty; }
        }

        /// <summary>メートル値</summary>
        public double Data
        {
            get { return DistanceValue; }
        }

        /// <summary>メートル値</summary>
        public double Value
        {
            get { return DistanceValue; }
        }

        #region IConvertible メンバ

        public TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            // Works on raw metres, so an empty distance (1e-37) converts to true.
            return DistanceValue == 0 ? false : true;
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(DistanceValue);
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(DistanceValue);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(DistanceValue);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(DistanceValue);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return DistanceValue;
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(DistanceValue);
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            // These Convert calls take raw metres with the empty marker included; integer targets
            // round to the nearest integer, ties to even, and throw OverflowException when out of
            // range.
            return Convert.ToInt32(DistanceValue);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(DistanceValue);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(DistanceValue);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(DistanceValue);
        }

        string IConvertible.ToString(IFormatProvider provider)
        {
            return DistanceValue.ToString(provider);
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // ChangeType receives the raw double, so the result depends only on the metre value.
            return Convert.ChangeType(DistanceValue, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(DistanceValue);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(DistanceValue);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(DistanceValue);
        }

        #endregion

        #region 演算子

        public static bool operator ==(Distance lhs, Distance rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Distance lhs, Distance rhs)
        {
            return !lhs.Equals(rhs);
        }

        public static Distance operator +(Distance lhs)
        {
            return lhs;
        }

        public static Distance operator -(Distance lhs)
        {
            // The unary operators keep an empty distance empty instead of negating or shifting the
            // marker.
            return lhs.HasValue ? new Distance(-lhs.DistanceValue) : Distance.DataEmpty;
        }

        public static Distance operator ++(Distance lhs)
        {
            return lhs.HasValue ? new Distance(lhs.DistanceValue + 1.0) : Distance.DataEmpty;
        }

        public static Distance operator --(Distance lhs)
        {
            return lhs.HasValue ? new Distance(lhs.DistanceValue - 1.0) : Distance.DataEmpty;
        }

        public static Distance operator +(Distance lhs, Distance rhs)
        {
            // Either operand empty makes the result empty; otherwise plain double arithmetic, so
            // dividing by zero gives infinity or NaN, not empty.
            return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue + rhs.DistanceValue) : Distance.DataEmpty;
        }

        public static Distance operator -(Distance lhs, Distance rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue - rhs.DistanceValue) : Distance.DataEmpty;
        }

        public static Distance operator *(Distance lhs, Distance rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue * rhs.DistanceValue) : Distance.DataEmpty;
        }

        public static Distance operator /(Distance lhs, Distance rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue / rhs.DistanceValue) : Distance.DataEmpty;
        }

        public static Distance operator %(Distance lhs, Distance rhs)
        {
            return (lhs.HasValue && rhs.HasValue) ? new Distance(lhs.DistanceValue % rhs.DistanceValue) : Distance.DataEmpty;
        }

        public static implicit operator double(Distance distance)
        {
            // No empty check: an empty distance yields 1e-37, which Math functions treat as an
            // ordinary tiny number.
            return distance.DistanceValue;
        }

        public static implicit operator Distance(double value)
        {
            // Lets doubles mix with Distance operands, which then go through the empty-checking
            // Distance operators.
            return new Distance(value);
        }

        public static explicit operator Angle(Distance distance)
        {
            // Passes the raw number, empty marker included, to the Angle constructor.
            return new Angle(distance.DistanceValue);
        }

        #endregion

        #region 単位変換

        /// <summary>メートルから国際フィートへ変換</summary>
        public double ToIFeet()
        {
            return Distance.MeterToIFeet(DistanceValue);
        }

        /// <summary>メートルからアメリカ測量フィートへ変換</summary>
        public double ToUFeet()
        {
            return Distance.MeterToUFeet(DistanceValue);
        }

        public static double MeterToIFeet(double meter)
        {
            // Only the exact empty value passes through unchanged; 0.3048 m gives 1 international
            // foot.
            return (meter != Distance.DataEmpty) ? meter / IFeetMeter : Distance.DataEmpty;
        }

        public static double MeterToUFeet(double meter)
        {
            // 1 m gives 3937/1200 ≈ 3.2808 US survey feet.
            return (meter != Distance.DataEmpty) ? meter / UFeetMeter : Distance.DataEmpty;
        }

        public static double IFeetToMeter(double feet)
        {
            return (feet != Distance.DataEmpty) ? feet * IFeetMeter : Distance.DataEmpty;
        }

        public static double UFeetToMeter(double feet)
        {
            return (feet != Distance.DataEmpty) ? feet * UFeetMeter : Distance.DataEmpty;
        }

        #endregion

        /// <summary>
        /// Rounds in the display unit but stores the result back in metres.
        /// </summary>
        public Distance Round(DistanceUnit unit, double precision)
        {
            return Distance.Round(this, unit, precision);
        }

        public static Distance Round(Distance value, DistanceUnit unit, double precision)
        {
            // Empty input returns before any unit conversion.
            if (!value.HasValue)
                return Distance.DataEmpty;

            double d = value.DistanceValue;
            // Metres need no conversion, so only the two feet units change d.
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    d = value.ToIFeet();
                    break;

                case DistanceUnit.UFeet:
                    d = value.ToUFeet();
                    break;
            }

            // Rounds to a multiple of precision, halves away from zero as Angle and Pressure do.
            d /= precision;
            // The 0.001 nudge pushes exact halves away from zero before Math.Round, which by
            // default rounds halves to even: 2.5 becomes 3 and -2.5 becomes -3. It also absorbs
            // floating error: 1.235 m at precision 0.01 can divide to just under 123.5, yet the
            // nudge makes it 124, giving 1.24 m. Values within 0.001 below a half step also round
            // outward.
            d = Math.Round(d + ((d >= 0) ? 0.001 : -0.001), 0);
            // With a precision of zero the steps above produce infinity or NaN.
            d *= precision;

            switch (unit)
            {
                case DistanceUnit.IFeet:
                    // Converts the rounded feet back, so 1 ft at precision 0.1 stores 0.3048 m,
                    // not a round metre value.
                    d = IFeetToMeter(d);
                    break;

                case DistanceUnit.UFeet:
                    d = UFeetToMeter(d);
                    break;
            }
            return new Distance(d);
        }

        #region 文字列変換

        /// <summary>
        /// 単位と丸め桁("0.001"など)から書式文字列("M3"など)を作成します
        /// </summary>
        public static string MakeFormatString(DistanceUnit unit, string precision)
        {
            string format;
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    format = "I";
                    break;

                case DistanceUnit.UFeet:
                    format = "U";
                    break;

                default:
                    format = "M";
                    break;
            }
            // Either separator is accepted, and the digits after it give the decimal count:
            // "0.001" gives "M3" and "1" gives "M0".
            int pos = precision.IndexOfAny(new char[] { '.', ',' });
            return format + ((pos < 0) ? 0 : precision.Length - pos - 1).ToString();
        }

        public override string ToString()
        {
            // A null format falls through to the general double format in metres.
            return this.ToString(null, null);
        }

        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        /// <summary>
        /// A leading M, I or U picks metres, international feet or US survey feet and becomes
        /// "f", so "M3" means metres with 3 decimals. Any other format applies to metres. An
        /// empty distance gives "".
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            if (!this.HasValue)
                return "";

            if (format == null)
                return this.DistanceValue.ToString(format, provider);

            double d;
            if (format.StartsWith("M"))
            {
                d = this.DistanceValue;
                // Only the first character is replaced, so "M3", "I3" and "U3" all become
                // fixed-point "f3" on the converted number; 1 m with "I2" gives "3.28".
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("I"))
            {
                d = this.ToIFeet();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("U"))
            {
                d = this.ToUFeet();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else
                d = this.DistanceValue;

            // A format with no unit prefix, such as "N2", applies to metres unchanged.
            return d.ToString(format, provider);
        }

        /// <summary>
        ///   メートルの文字列を距離へ変換します
        /// </summary>
        public static Distance Parse(string distanceString)
        {
            return Distance.Parse(distanceString, DistanceUnit.Meter);
        }

        /// <summary>
        ///   文字列を指定した単位の距離へ変換します。不正な文字列は例外になります
        /// </summary>
        public static Distance Parse(string distanceString, DistanceUnit unit)
        {
            // A comma and a period both become the current culture's separator, so "1,5" and "1.5"
            // parse alike and group separators are not accepted; a null string throws here.
            distanceString = NumberDecimalSeparator.Replace(distanceString);
            // Uses the current culture and throws FormatException on text it cannot read.
            double d = double.Parse(distanceString);
            switch (unit)
            {
                case DistanceUnit.IFeet:
                    // Feet input is stored in metres: 10 ft gives 3.048 m.
                    d = IFeetToMeter(d);
                    break;

                case DistanceUnit.UFeet:
                    d = UFeetToMeter(d);
                    break;
            }
            return new Distance(d);
        }

        #endregion
    }
}
