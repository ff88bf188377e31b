/*
 * Represents a temperature held as a double in degrees Celsius, with 1e-37 reserved as an empty
 * marker in the same way as Pressure. HasValue tests for the marker, the operators and the
 * Celsius/Fahrenheit helpers pass it through, and IConvertible exposes the raw double. Round and
 * Parse accept a TemperatureUnit and convert Fahrenheit input back to Celsius, while ToString
 * chooses the display unit from the format's first letter.
 */
using System;

namespace ObveDex.Mobile.Common
{
    public struct Temperature : IConvertible, IFormattable
    {
        /// <summary>
        /// default(Temperature) holds 0.0, which is a real reading of 0 °C and not the empty
        /// marker.
        /// </summary>
        public Temperature(double temperature)
        {
            this.TemperatureValue = temperature;
        }

        /// <summary>
        /// Because the field is declared readonly, the marker cannot be reassigned; any stored or
        /// computed value that is exactly 1e-37 counts as empty.
        /// </summary>
        public static readonly Temperature DataEmpty = (Temperature)(1e-37);
        private double TemperatureValue;

        /// <summary>
        /// Compares the Celsius values exactly; a boxed double or any other type is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is Temperature)
            {
                Temperature rtemp = (Temperature)obj;
                return TemperatureValue == rtemp.TemperatureValue;
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            return (TemperatureValue.GetHashCode());
        }

        #region IConvertible メンバ

        public TypeCode GetTypeCode()
        {
            return TypeCode.Double;
        }

        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            // The empty marker is non-zero and therefore converts to true.
            return TemperatureValue == 0 ? false : true;
        }

        byte IConvertible.ToByte(IFormatProvider provider)
        {
            return Convert.ToByte(TemperatureValue);
        }

        char IConvertible.ToChar(IFormatProvider provider)
        {
            return Convert.ToChar(TemperatureValue);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return Convert.ToDateTime(TemperatureValue);
        }

        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return Convert.ToDecimal(TemperatureValue);
        }

        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return TemperatureValue;
        }

        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return Convert.ToInt16(TemperatureValue);
        }

        /// <summary>
        /// Convert rounds to the nearest integer with halves going to even, so 21.5 °C becomes 22
        /// and 20.5 °C becomes 20; out-of-range values throw OverflowException.
        /// </summary>
        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return Convert.ToInt32(TemperatureValue);
        }

        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return Convert.ToInt64(TemperatureValue);
        }

        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return Convert.ToSByte(TemperatureValue);
        }

        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return Convert.ToSingle(TemperatureValue);
        }

        /// <summary>
        /// Ignores the provider and formats the raw Celsius value in the current culture.
        /// </summary>
        string IConvertible.ToString(IFormatProvider provider)
        {
            return TemperatureValue.ToString();
        }

        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            return Convert.ChangeType(TemperatureValue, conversionType, provider);
        }

        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return Convert.ToUInt16(TemperatureValue);
        }

        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return Convert.ToUInt32(TemperatureValue);
        }

        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return Convert.ToUInt64(TemperatureValue);
        }

        #endregion

        #region Operator

        public static bool operator ==(Temperature lhs, Temperature rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Temperature lhs, Temperature rhs)
        {
            return !lhs.Equals(rhs);
        }

        public static Temperature operator +(Temperature lhs)
        {
            return lhs;
        }

        public static Temperature operator -(Temperature lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Temperature)(-lhs.TemperatureValue);
        }

        /// <summary>
        /// Adds exactly one degree Celsius; an empty value stays empty.
        /// </summary>
        public static Temperature operator ++(Temperature lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue + 1);
        }

        public static Temperature operator --(Temperature lhs)
        {
            if (!lhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue - 1);
        }

        /// <summary>
        /// Arithmetic works on the raw Celsius values, and an empty value on either side makes the
        /// result empty.
        /// </summary>
        public static Temperature operator +(Temperature lhs, Temperature rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue + rhs.TemperatureValue);
        }

        public static Temperature operator -(Temperature lhs, Temperature rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue - rhs.TemperatureValue);
        }

        public static Temperature operator *(Temperature lhs, Temperature rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue * rhs.TemperatureValue);
        }

        public static Temperature operator /(Temperature lhs, Temperature rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue / rhs.TemperatureValue);
        }

        public static Temperature operator %(Temperature lhs, Temperature rhs)
        {
            if (!lhs.HasValue || !rhs.HasValue)
                return DataEmpty;

            return (Temperature)(lhs.TemperatureValue % rhs.TemperatureValue);
        }

        public static implicit operator double(Temperature temperature)
        {
            return temperature.TemperatureValue;
        }

        public static implicit operator Temperature(double value)
        {
            return new Temperature(value);
        }

        #endregion

        /// <summary>
        /// True for every value except exactly 1e-37; the check runs through the != operator and
        /// Equals.
        /// </summary>
        public bool HasValue
        {
            get { return (this != DataEmpty); }
        }

        /// <summary>
        ///   摂氏から華氏へ
        /// </summary>
        /// <returns>華氏</returns>
        public double ToFahrenheit()
        {
            return CelsiusToFahrenheit(this.TemperatureValue);
        }

        public static double CelsiusToFahrenheit(double celsius)
        {
            // The sentinel is returned unconverted, so an empty reading stays empty instead of
            // becoming 32 plus a tiny amount. For example, 20 °C gives 20 * 1.8 + 32 = 68 °F.
            if (celsius != Temperature.DataEmpty)
                return celsius * 1.8 + 32.0;

            return Temperature.DataEmpty;
        }
        public static double FahrenheitToCelsius(double fahrenheit)
        {
            // This is the inverse of the formula above: 212 °F gives (212 - 32) / 1.8 = 100 °C.
            if (fahrenheit != Temperature.DataEmpty)
                return (fahrenheit - 32.0) / 1.8;

            return Temperature.DataEmpty;
        }

        public Temperature Round(TemperatureUnit unit, double precision)
        {
            return Temperature.Round(this, unit, precision);
        }

        /// <summary>
        /// Rounds in the requested display unit and returns Celsius; precision is the step size in
        /// that unit and must be non-zero. A unit matching neither case leaves d at 0 and yields 0
        /// °C.
        /// </summary>
        public static Temperature Round(Temperature value, TemperatureUnit unit, double precision)
        {
            if (!value.HasValue)
                return Temperature.DataEmpty;

            double d = 0;
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    d = value.TemperatureValue;
                    break;

                case TemperatureUnit.Fahrenheit:
                    d = value.ToFahrenheit();
                    break;
            }

            d /= precision;
            // The nudge of 0.001 of a step makes halves round away from zero, where Math.Round
            // alone would send them to even. For example, 21.25 °C at precision 0.5 in Celsius
            // gives 42.5, then 42.501, then 43, which is 21.5 °C.
            Temperature ad = (d >= 0) ? 0.001 : -0.001;
            d = Math.Round((Temperature)d + ad, 0);
            d *= precision;

            // Converting back keeps the stored value in Celsius: 21.25 °C rounded to 1 °F is 70.25
            // rounded to 70 °F, which is stored as about 21.111 °C.
            if (unit == TemperatureUnit.Fahrenheit)
                d = FahrenheitToCelsius(d);

            return new Temperature(d);
        }

        public override string ToString()
        {
            return this.ToString(null, null);
        }

        public string ToString(string format)
        {
            return this.ToString(format, null);
        }

        /// <summary>
        /// C selects Celsius and F selects Fahrenheit, and each letter is replaced by the
        /// fixed-point specifier f, so "F1" prints 20 °C as 68.0. Because of this, the standard F
        /// and C double specifiers cannot reach the raw value, while other formats such as "N2"
        /// apply to Celsius unchanged. An empty value prints as an empty string.
        /// </summary>
        public string ToString(string format, IFormatProvider provider)
        {
            if (!this.HasValue)
                return "";

            // A null format uses the default double format on the Celsius value.
            if (format == null)
                return this.TemperatureValue.ToString(format, provider);

            double d;
            if (format.StartsWith("C"))
            {
                d = this.TemperatureValue;
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else if (format.StartsWith("F"))
            {
                d = this.ToFahrenheit();
                format = format.Remove(0, 1).Insert(0, "f");
            }
            else
                d = this.TemperatureValue;

            return d.ToString(format, provider);
        }

        #region 文字列から変換

        /// <summary>
        ///   文字列を指定した単位の温度へ変換します
        /// </summary>
        /// <param name="temperatureString">文字列</param>
        /// <param name="unit">文字列の単位</param>
        public static Temperature Parse(string temperatureString, TemperatureUnit unit)
        {
            // There is no exception handling here, so a malformed string makes double.Parse throw
            // to the caller, whereas Pressure.Parse returns the empty marker.
            temperatureString = NumberDecimalSeparator.Replace(temperatureString);
            double d = double.Parse(temperatureString);
            // Any unit other than Fahrenheit is treated as Celsius and stored as parsed, with
            // parsing done in the current culture.
            if (unit == TemperatureUnit.Fahrenheit)
                d = FahrenheitToCelsius(d);

            return new Temperature(d);
        }

        #endregion
    }
}
