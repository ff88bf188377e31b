/*
 * Represents an air pressure held as one double in hectopascals, with the fixed value 1e-37
 * reserved as an empty marker. HasValue tests for that marker, and the operators and unit helpers
 * pass it through instead of computing with it. Values convert implicitly to and from double, and
 * through IConvertible as a plain double. Parse and Round take a PressureUnit and convert mmHg or
 * inHg input to hectopascals, while ToString does the reverse, choosing the display unit from the
 * format's first letter.
 */
using System;

namespace ObveDex.Mobile.Common
{
    public struct Pressure : IConvertible, IFormattable
    {
        public Pressure(double pressure)
        {
            this.PressureValue = pressure;
        }

        /// <summary>
        /// The empty marker is an ordinary double value, so any stored or computed pressure that is
        /// exactly 1e-37 also counts as empty. HasValue, most operators and the unit helpers
        /// compare against it.
        /// </summary>
        public static Pressure DataEmpty = (Pressure)(1e-37);
        private double PressureValue;

        /// <summary>
        /// Compares the hPa values exactly. Anything that is not a boxed Pressure, including a
        /// plain double, is unequal, and a NaN value is never equal to itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Pressure)
            {
                Pressure rpress = (Pressure)obj;
                return PressureValue == rpress.PressureValue;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return (PressureValue.GetHashCode());
        }

        #region IConvertible メンバ

        public TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        /// <summary>
        /// Any non-zero value is true, so the empty marker 1e-37 converts to true.
        /// </summary>
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return PressureValue == 0 ? false : true;
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(PressureValue);
        }

        /// <summary>
        /// Convert.ToChar(double) is an unsupported conversion that throws InvalidCastException,
        /// and ToDateTime below behaves the same way.
        /// </summary>
        char IConvertible.ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(PressureValue);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(PressureValue);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(PressureValue);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return PressureValue;
        }

        /// <summary>
        /// Integer conversions round to the nearest integer, with halves going to even. They throw
        /// OverflowException when the value is out of range, and the empty marker becomes 0.
        /// </summary>
        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(PressureValue);
        }

        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(PressureValue);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(PressureValue);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(PressureValue);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(PressureValue);
        }

        /// <summary>
        /// The provider is ignored, so this formats the raw hPa value in the current culture and
        /// does not apply the unit letters of the IFormattable overload.
        /// </summary>
        string IConvertible.ToString(IFormatProvider provider)
        {
            return PressureValue.ToString();
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            return Convert.ChangeType(PressureValue, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(PressureValue);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(PressureValue);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(PressureValue);
        }

        #endregion

        #region Operator

        public static bool operator ==(Pressure lhs, Pressure rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Pressure lhs, Pressure rhs)
        {
            return !lhs.Equals(rhs);
        }

        public static Pressure operator +(Pressure lhs)
        {
            return lhs;
        }

        /// <summary>
        /// Negation, increment and decrement keep an empty value empty instead of shifting the
        /// marker.
        /// </summary>
        public static Pressure operator -(Pressure lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Pressure)(-lhs.PressureValue);
        }

        public static Pressure operator ++(Pressure lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue + 1);
        }

        public static Pressure operator --(Pressure lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue - 1);
        }

        /// <summary>
        /// Binary operators return empty when either side is empty, so a missing reading propagates
        /// through a calculation; for example, 1000 + empty gives empty.
        /// </summary>
        public static Pressure operator +(Pressure lhs, Pressure rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue + rhs.PressureValue);
        }

        public static Pressure operator -(Pressure lhs, Pressure rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue - rhs.PressureValue);
        }

        public static Pressure operator *(Pressure lhs, Pressure rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue * rhs.PressureValue);
        }

        public static Pressure operator /(Pressure lhs, Pressure rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            // Division follows double rules, so dividing by a zero Pressure gives infinity or NaN
            // rather than throwing.
            return (Pressure)(lhs.PressureValue / rhs.PressureValue);
        }

        public static Pressure operator %(Pressure lhs, Pressure rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Pressure)(lhs.PressureValue % rhs.PressureValue);
        }

        /// <summary>
        /// Returns the raw value with the marker included, so code that continues in double must
        /// check against DataEmpty itself, as the unit helpers below do.
        /// </summary>
        public static implicit operator double(Pressure pressure)
        {
            return pressure.PressureValue;
        }

        public static implicit operator Pressure(double value)
        {
            return new Pressure(value);
        }

        #endregion

        /// <summary>
        /// The value is empty only when it equals 1e-37 exactly; the check runs through the !=
        /// operator and Equals.
        /// </summary>
        public bool HasValue
        {
            get { return (this != DataEmpty); }
        }

        /// <summary>
        ///   ヘクトパスカルからミリメートル水銀(mmHg)へ変換
        /// </summary>
        /// <returns>ミリメートル水銀(mmHg)</returns>
        public double ToMillimeterHg()
        {
            return HechtPascalToMillimeterHg(this.PressureValue);
        }

        /// <summary>
        ///   ヘクトパスカルからインチ水銀(inHg)へ変換
        /// </summary>
        /// <returns>インチ水銀(inHg)</returns>
        public double ToInchHg()
        {
            return HechtPascalToInchHg(this.PressureValue);
        }

        /// <summary>
        ///   ヘクトパスカルからミリメートル水銀(mmHg)へ変換
        /// </summary>
        /// <returns>ミリメートル水銀(mmHg)</returns>
        public static double HechtPascalToMillimeterHg(double hPa)
        {
            // DataEmpty converts implicitly to double here, so a sentinel argument is handed back
            // unchanged instead of being scaled.
            if (hPa != Pressure.DataEmpty)
                return hPa / 1.33322387415;

            return Pressure.DataEmpty;
        }

        /// <summary>
        ///   ヘクトパスカルからインチ水銀(inHg)へ変換
        /// </summary>
        /// <returns>インチ水銀(inHg)</returns>
        public static double HechtPascalToInchHg(double hPa)
        {
            if (hPa != Pressure.DataEmpty)
                return hPa / 33.86388640341;

            return Pressure.DataEmpty;
        }

        /// <summary>
        ///   ミリメートル水銀(mmHg)からヘクトパスカルへ変換
        /// </summary>
        /// <returns>ヘクトパスカル</returns>
        public static double MillimeterHgToHechtPascal(double mmHg)
        {
            if (mmHg != Pressure.DataEmpty)
                return mmHg * 1.33322387415;

            return Pressure.DataEmpty;
        }

        /// <summary>
        ///   インチ水銀(inHg)からヘクトパスカルへ変換
        /// </summary>
        /// <returns>ヘクトパスカル</returns>
        public static double InchHgToHechtPascal(double inHg)
        {
            if (inHg != Pressure.DataEmpty)
                return inHg * 33.86388640341;

            return Pressure.DataEmpty;
        }

        public Pressure Round(PressureUnit unit, double precision)
        {
            return Pressure.Round(this, unit, precision);
        }

        /// <summary>
        /// Rounds to steps of size precision, measured in the given unit, and returns the result in
        /// hPa. precision must be non-zero: a value of 0 makes d infinite or NaN, and the result
        /// NaN.
        /// </summary>
        public static Pressure Round(Pressure value, PressureUnit unit, double precision)
        {
            if (!value.HasValue)
                return Pressure.DataEmpty;

            double d = 0;
            // A unit that matches no case leaves d at 0, so the result is a zero pressure.
            switch (unit)
            {
                case PressureUnit.HechtPascal:
                    d = value.PressureValue;
                    break;

                case PressureUnit.MillimeterHg:
                    d = value.ToMillimeterHg();
                    break;

                case PressureUnit.InchHg:
                    d = value.ToInchHg();
                    break;
            }

            d /= precision;
            // By default Math.Round sends halves to even; nudging by 0.001 of a step away from
            // zero makes halves round away from zero instead. For example, 1013.25 hPa at
            // precision 0.5 in hPa gives d = 2026.5, which becomes 2026.501, rounds to 2027 and
            // yields 1013.5 rather than 1013.0.
            Pressure ad = (d >= 0) ? 0.001 : -0.001;
            d = Math.Round((Pressure)d + ad, 0);
            d *= precision;

            // Converting back keeps the stored value in hPa. For example, 1013.25 hPa rounded to 1
            // mmHg is 760 mmHg, which is stored as about 1013.2501 hPa.
            switch (unit)
            {
                case PressureUnit.MillimeterHg:
                    d = MillimeterHgToHechtPascal(d);
                    break;

                case PressureUnit.InchHg:
                    d = InchHgToHechtPascal(d);
                    break;
            }
            return new Pressure(d);
        }

        public override string ToString()
        {
            return this.ToString(null, null);
        }

        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        public string ToString(string format, IFormatProvider provider)
        {
            if (!this.HasValue)
                return "";

            // With no format, the raw hPa value uses the default double format.
            if (format == null)
                return this.PressureValue.ToString(format, provider);

            double d;
            if (format.StartsWith("H"))
            {
                d = this.PressureValue;
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("M"))
            {
                d = this.ToMillimeterHg();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("I"))
            {
                d = this.ToInchHg();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else
                d = this.PressureValue;

            return d.ToString(format, provider);
        }

        #region 文字列から変換

        /// <summary>
        ///   文字列を指定した単位の圧力へ変換します
        /// </summary>
        /// <param name="pressureString">文字列</param>
        /// <param name="unit">文字列の単位</param>
        /// <returns>指定された単位の圧力。パースに失敗した場合はEmpty圧力。</returns>
        public static Pressure Parse(string pressureString, PressureUnit unit)
        {
            // Any exception in this block, such as one from a malformed string, is caught and
            // yields the empty marker instead of reaching the caller.
            try
            {
                pressureString = NumberDecimalSeparator.Replace(pressureString);
                double d = double.Parse(pressureString);
                // Input already in hPa, or in any unit not listed, skips both cases and is stored
                // as parsed, using the current culture.
                switch (unit)
                {
                    case PressureUnit.MillimeterHg:
                        d = Pressure.MillimeterHgToHechtPascal(d);
                        break;

                    case PressureUnit.InchHg:
                        d = Pressure.InchHgToHechtPascal(d);
                        break;
                }
                return new Pressure(d);
            }
            catch
            {
                return Pressure.DataEmpty;
            }
        }
        #endregion
    }
}
