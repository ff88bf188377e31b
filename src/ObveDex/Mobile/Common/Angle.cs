/*
 * Wraps a double that holds an angle in radians, with a sentinel value for "no value". Arithmetic,
 * unit conversion, rounding and normalization pass the sentinel through instead of computing on
 * it. Static converters map radians to and from degrees, gons, mils and total arc-seconds (the DMS
 * unit), and the instance To* methods and Round build on them. ToString and ToXmlString pick a
 * unit from the first letter of the format, or expand a %-token template into degrees, minutes and
 * seconds. Parse reads either plain numbers in a given unit or degree-minute-second text. Implicit
 * conversions to and from double let the struct mix with doubles in expressions and comparisons.
 */
using System;

namespace ObveDex.Mobile.Common
{
	public struct Angle : IConvertible, IFormattable
	{
		/// <summary>
		/// Sentinel for a missing angle: HasValue compares against it exactly, and the arithmetic
		/// operators and converters return it when an input equals it. Because it is nonzero,
		/// IConvertible.ToBoolean gives true for an empty angle.
		/// </summary>
		public static readonly Angle DataEmpty = 1E-37;

		/// <summary>
		/// Matches an optional sign and degree digits, then optionally a non-digit separator, up to
		/// two minute digits, up to two second digits and up to six fraction digits, each run split
		/// by non-digits. For "12°34'56.78" it yields deg 12, min 34, sec 56, sub 78. It is
		/// anchored only at the start, so text after the matched part is ignored.
		/// </summary>
		private static System.Text.RegularExpressions.Regex DmsParsePattern = new System.Text.RegularExpressions.Regex("^\\s*(?<sgn>[-+]{0,1})(?<deg>\\d+)(?:(?:[^\\d]+)(?<min>\\d{0,2})(?:[^\\d]*)(?<sec>\\d{0,2})(?:[^\\d]*)(?<sub>\\d{0,6})){0,1}");

		/// <summary>
		/// Stored in radians: every To* method and RadianTo* converter treats it that way.
		/// </summary>
		private double AngleValue;

		/// <summary>
		/// Exact double comparison through Equals, so only a stored value exactly equal to 1E-37
		/// counts as empty.
		/// </summary>
		public bool HasValue => (Angle)AngleValue != Angle.DataEmpty;

		public Angle(double angle)
		{
			AngleValue = angle;
		}

		/// <summary>
		/// Compares the raw stored doubles; == and != route here, and any object that is not an
		/// Angle is unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Angle)
			{
				return AngleValue == ((Angle)obj).AngleValue;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return AngleValue.GetHashCode();
		}

		/// <summary>
		/// Reports Double because each IConvertible member below works on the raw radian value, not
		/// a unit-converted one, so Convert's rounding and overflow checks apply as for a double.
		/// </summary>
		public TypeCode GetTypeCode()
		{
			return TypeCode.Double;
		}

		bool IConvertible.ToBoolean(IFormatProvider provider)
		{
			return (AngleValue != 0.0) ? true : false;
		}

		byte IConvertible.ToByte(IFormatProvider provider)
		{
			return Convert.ToByte(AngleValue);
		}

		char IConvertible.ToChar(IFormatProvider provider)
		{
			return Convert.ToChar(AngleValue);
		}

		DateTime IConvertible.ToDateTime(IFormatProvider provider)
		{
			return Convert.ToDateTime(AngleValue);
		}

		decimal IConvertible.ToDecimal(IFormatProvider provider)
		{
			return Convert.ToDecimal(AngleValue);
		}

		double IConvertible.ToDouble(IFormatProvider provider)
		{
			return AngleValue;
		}

		short IConvertible.ToInt16(IFormatProvider provider)
		{
			return Convert.ToInt16(AngleValue);
		}

		int IConvertible.ToInt32(IFormatProvider provider)
		{
			return Convert.ToInt32(AngleValue);
		}

		long IConvertible.ToInt64(IFormatProvider provider)
		{
			return Convert.ToInt64(AngleValue);
		}

		sbyte IConvertible.ToSByte(IFormatProvider provider)
		{
			return Convert.ToSByte(AngleValue);
		}

		float IConvertible.ToSingle(IFormatProvider provider)
		{
			return Convert.ToSingle(AngleValue);
		}

		string IConvertible.ToString(IFormatProvider provider)
		{
			return AngleValue.ToString();
		}

		object IConvertible.ToType(Type conversionType, IFormatProvider provider)
		{
			return Convert.ChangeType(AngleValue, conversionType, provider);
		}

		ushort IConvertible.ToUInt16(IFormatProvider provider)
		{
			return Convert.ToUInt16(AngleValue);
		}

		uint IConvertible.ToUInt32(IFormatProvider provider)
		{
			return Convert.ToUInt32(AngleValue);
		}

		ulong IConvertible.ToUInt64(IFormatProvider provider)
		{
			return Convert.ToUInt64(AngleValue);
		}

		public static bool operator ==(Angle lhs, Angle rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Angle lhs, Angle rhs)
		{
			return !lhs.Equals(rhs);
		}

		public static Angle operator +(Angle lhs)
		{
			return lhs;
		}

		/// <summary>
		/// Keeps an empty angle empty rather than producing -1E-37, which HasValue would treat as a
		/// real value.
		/// </summary>
		public static Angle operator -(Angle lhs)
		{
			return new Angle(lhs.HasValue ? -lhs.AngleValue : (double)Angle.DataEmpty);
		}

		public static Angle operator ++(Angle lhs)
		{
			return lhs.HasValue ? (Angle)(lhs.AngleValue + 1.0) : Angle.DataEmpty;
		}

		public static Angle operator --(Angle lhs)
		{
			return lhs.HasValue ? (Angle)(lhs.AngleValue - 1.0) : Angle.DataEmpty;
		}

		/// <summary>
		/// These binary operators return empty if either side is empty; otherwise they combine the
		/// raw radian values, so dividing by a zero angle follows IEEE rules and gives infinity or
		/// NaN.
		/// </summary>
		public static Angle operator +(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? (Angle)(lhs.AngleValue + rhs.AngleValue) : Angle.DataEmpty;
		}

		public static Angle operator -(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? (Angle)(lhs.AngleValue - rhs.AngleValue) : Angle.DataEmpty;
		}

		public static Angle operator *(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? (Angle)(lhs.AngleValue * rhs.AngleValue) : Angle.DataEmpty;
		}

		public static Angle operator /(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? (Angle)(lhs.AngleValue / rhs.AngleValue) : Angle.DataEmpty;
		}

		public static Angle operator %(Angle lhs, Angle rhs)
		{
			return (lhs.HasValue && rhs.HasValue) ? (Angle)(lhs.AngleValue % rhs.AngleValue) : Angle.DataEmpty;
		}

		/// <summary>
		/// Lets an Angle stand wherever a double is expected; comparisons such as &gt;= in
		/// Normalization go through this because the struct defines no ordering operators.
		/// </summary>
		public static implicit operator double(Angle angle)
		{
			return angle.AngleValue;
		}

		public static implicit operator Angle(double value)
		{
			return new Angle(value);
		}

		public double ToDms()
		{
			return RadianToDms(AngleValue);
		}

		public double ToDegree()
		{
			return RadianToDegree(AngleValue);
		}

		public double ToGon()
		{
			return RadianToGon(AngleValue);
		}

		public double ToMil()
		{
			return RadianToMil(AngleValue);
		}

		/// <summary>
		/// Returns total arc-seconds, not a packed degrees-minutes-seconds number: π/2 rad gives
		/// 324000.
		/// </summary>
		public static double RadianToDms(double rad)
		{
			return ((Angle)rad != Angle.DataEmpty) ? rad * 180.0 * 60.0 * 60.0 / Math.PI : (double)Angle.DataEmpty;
		}

		public static double RadianToDegree(double rad)
		{
			return ((Angle)rad != Angle.DataEmpty) ? rad * 180.0 / Math.PI : (double)Angle.DataEmpty;
		}

		public static double RadianToGon(double rad)
		{
			return ((Angle)rad != Angle.DataEmpty) ? rad * 200.0 / Math.PI : (double)Angle.DataEmpty;
		}

		public static double RadianToMil(double rad)
		{
			return ((Angle)rad != Angle.DataEmpty) ? rad * 3200.0 / Math.PI : (double)Angle.DataEmpty;
		}

		/// <summary>
		/// 648000 is 180 × 3600, the arc-seconds in π radians, so this inverts RadianToDms.
		/// </summary>
		public static double DmsToRadian(double dms)
		{
			return ((Angle)dms != Angle.DataEmpty) ? dms * Math.PI / 648000.0 : (double)Angle.DataEmpty;
		}

		public static double DegreeToRadian(double degree)
		{
			return ((Angle)degree != Angle.DataEmpty) ? degree * Math.PI / 180.0 : (double)Angle.DataEmpty;
		}

		public static double GonToRadian(double gon)
		{
			return ((Angle)gon != Angle.DataEmpty) ? gon * Math.PI / 200.0 : (double)Angle.DataEmpty;
		}

		public static double MilToRadian(double mil)
		{
			return ((Angle)mil != Angle.DataEmpty) ? mil * Math.PI / 3200.0 : (double)Angle.DataEmpty;
		}

		public Angle Round(AngleUnit unit, double precision)
		{
			return Round(this, unit, precision);
		}

		/// <summary>
		/// Rounds in the chosen unit to a multiple of precision, then converts back to radians;
		/// Radian needs no conversion either way.
		/// </summary>
		public static Angle Round(Angle value, AngleUnit unit, double precision)
		{
			if (!value.HasValue)
			{
				return Angle.DataEmpty;
			}
			double num = 0.0;
			switch (unit)
			{
			case AngleUnit.DMS:
				num = value.ToDms();
				break;
			case AngleUnit.Degree:
				num = value.ToDegree();
				break;
			case AngleUnit.Gon:
				num = value.ToGon();
				break;
			case AngleUnit.Mil:
				num = value.ToMil();
				break;
			case AngleUnit.Radian:
				num = value;
				break;
			}
			num /= precision;
			// The ±0.001 nudge, in units of precision, pushes exact halves away from zero, because
			// Math.Round by default rounds halves to even: 12.5° with precision 1 becomes 12.501
			// and rounds to 13, where plain Math.Round gives 12.
			Angle angle = (num >= 0.0) ? 0.001 : (-0.001);
			num = Math.Round((Angle)num + angle, 0);
			num *= precision;
			switch (unit)
			{
			case AngleUnit.DMS:
				num = DmsToRadian(num);
				break;
			case AngleUnit.Degree:
				num = DegreeToRadian(num);
				break;
			case AngleUnit.Gon:
				num = GonToRadian(num);
				break;
			case AngleUnit.Mil:
				num = MilToRadian(num);
				break;
			}
			return new Angle(num);
		}

		public Angle Normalization()
		{
			return Normalization(this);
		}

		/// <summary>
		/// Maps an angle into [0, 2π). In-range values return unchanged; otherwise % keeps the
		/// dividend's sign, so negatives are shifted up by 2π: -π/2 stays -π/2 after % and becomes
		/// 3π/2, and 5π gives π.
		/// </summary>
		public static Angle Normalization(Angle value)
		{
			if (!value.HasValue)
			{
				return Angle.DataEmpty;
			}
			if (value >= (Angle)0.0 && value < (Angle)(Math.PI * 2.0))
			{
				return value;
			}
			Angle angle = value % (Angle)(Math.PI * 2.0);
			if (angle < (Angle)0.0)
			{
				angle += (Angle)(Math.PI * 2.0);
			}
			return angle;
		}

		public override string ToString()
		{
			return ToString(null, null);
		}

		public string ToString(string format)
		{
			return ToString(format, null);
		}

		/// <summary>
		/// Empty angles format as an empty string, and a null format prints raw radians. A leading
		/// D, G, M, S or R selects degrees, gons, mils, arc-seconds or radians and is replaced by
		/// fixed-point "f", so "D3" prints degrees with three decimals. Any other format except %
		/// is applied to the raw radian value.
		/// </summary>
		public string ToString(string format, IFormatProvider provider)
		{
			if (!HasValue)
			{
				return "";
			}
			if (format == null)
			{
				return AngleValue.ToString(format, provider);
			}
			double num;
			if (format.StartsWith("D"))
			{
				num = ToDegree();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("G"))
			{
				num = ToGon();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("M"))
			{
				num = ToMil();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("S"))
			{
				num = ToDms();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("R"))
			{
				num = AngleValue;
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else
			{
				// A format starting with % is a template: each % is followed by d (degrees), m
				// (two-digit minutes), s (two-digit seconds), u (tenths of a second) or % (a
				// literal %), and text between tokens is copied.
				if (format.StartsWith("%"))
				{
					// The angle is first rounded to whole tenths of an arc-second: 1.5° is 54000
					// tenths, giving d=1, m=30, s=0, u=0, so "%d°%m'%s" prints 1°30'00.
					int value = (int)Math.Round(ToDms() * 10.0);
					int tenths = Math.Abs(value);
					int degrees = tenths / 36000;
					int minutes = tenths % 36000 / 600;
					int seconds = tenths % 600 / 10;
					int fraction = tenths % 10;
					int tokenIndex = 0;
					int length = format.Length;
					bool allZero = true;
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(256);
					// tokenIndex always sits on a %. Each pass reads the character after it,
					// copies the literal text up to the next %, and stops once no % remains. A
					// trailing lone % or an unknown letter throws FormatException.
					while (tokenIndex >= 0)
					{
						tokenIndex++;
						if (tokenIndex >= length)
						{
							throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
						}
						if (format[tokenIndex] == 'd')
						{
							if (degrees != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(degrees);
						}
						else if (format[tokenIndex] == 'm')
						{
							if (minutes != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(minutes.ToString("00"));
						}
						else if (format[tokenIndex] == 's')
						{
							if (seconds != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(seconds.ToString("00"));
						}
						else if (format[tokenIndex] == 'u')
						{
							if (fraction != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(fraction);
						}
						else
						{
							if (format[tokenIndex] != '%')
							{
								throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
							}
							stringBuilder.Append('%');
						}
						int textStart = tokenIndex + 1;
						tokenIndex = format.IndexOf('%', textStart);
						if (tokenIndex > textStart)
						{
							stringBuilder.Append(format, textStart, tokenIndex - textStart);
						}
						else if (tokenIndex < 0 && textStart < length)
						{
							stringBuilder.Append(format, textStart, length - textStart);
						}
					}
					// The minus sign is written only if a printed component is nonzero: -0.5° with
					// "%d" prints 0, not -0.
					if (value < 0 && !allZero)
					{
						stringBuilder.Insert(0, "-");
					}
					return stringBuilder.ToString();
				}
				num = AngleValue;
			}
			return num.ToString(format, provider);
		}

		public string ToXmlString(string format, IFormatProvider provider)
		{
			if (!HasValue)
			{
				return "";
			}
			if (format == null)
			{
				return AngleValue.ToString(format, provider);
			}
			double num;
			if (format.StartsWith("D"))
			{
				num = ToDegree();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("G"))
			{
				num = ToGon();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("M"))
			{
				num = ToMil();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("S"))
			{
				num = ToDms();
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else if (format.StartsWith("R"))
			{
				num = AngleValue;
				format = format.Remove(0, 1).Insert(0, "f");
			}
			else
			{
				if (format.StartsWith("%"))
				{
					// Used only to decide the leading minus sign.
					int value = (int)Math.Round(ToDms() * 10.0);
					// Example: 3661.123456″ is 366112345 hundred-thousandths and 36611 tenths, so
					// d=1, m=01, s=01 and u prints 12345.
					int tenths = (int)((long)Math.Abs(ToDms() * 100000.0) / 10000L);
					int degrees = tenths / 36000;
					int minutes = tenths % 36000 / 600;
					int seconds = tenths % 600 / 10;
					// Unlike ToString, u here is the arc-second fraction in units of 1e-5,
					// truncated. d, m and s come from the same truncated value.
					long fraction = (long)Math.Abs(ToDms() * 100000.0) % 100000L;
					int tokenIndex = 0;
					int length = format.Length;
					bool allZero = true;
					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(256);
					while (tokenIndex >= 0)
					{
						tokenIndex++;
						if (tokenIndex >= length)
						{
							throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
						}
						if (format[tokenIndex] == 'd')
						{
							if (degrees != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(degrees);
						}
						else if (format[tokenIndex] == 'm')
						{
							if (minutes != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(minutes.ToString("00"));
						}
						else if (format[tokenIndex] == 's')
						{
							if (seconds != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(seconds.ToString("00"));
						}
						else if (format[tokenIndex] == 'u')
						{
							if (fraction != 0)
							{
								allZero = false;
							}
							stringBuilder.Append(fraction.ToString("00000"));
						}
						else
						{
							if (format[tokenIndex] != '%')
							{
								throw new FormatException(string.Format("Invalid format string: '{0}'.", format));
							}
							stringBuilder.Append('%');
						}
						int textStart = tokenIndex + 1;
						tokenIndex = format.IndexOf('%', textStart);
						if (tokenIndex > textStart)
						{
							stringBuilder.Append(format, textStart, tokenIndex - textStart);
						}
						else if (tokenIndex < 0 && textStart < length)
						{
							stringBuilder.Append(format, textStart, length - textStart);
						}
					}
					if (value < 0 && !allZero)
					{
						stringBuilder.Insert(0, "-");
					}
					return stringBuilder.ToString();
				}
				num = AngleValue;
			}
			return num.ToString(format, provider);
		}

		/// <summary>
		/// The zero AngleUnit member takes the degree-minute-second text path. Other units run the
		/// text through NumberDecimalSeparator.Replace and double.Parse, then convert to radians,
		/// while any other nonzero unit, such as Radian, is kept as parsed. Text the pattern
		/// rejects returns an empty angle.
		/// </summary>
		public static Angle Parse(string angleString, AngleUnit unit)
		{
			double num = Angle.DataEmpty;
			if (unit != 0)
			{
				angleString = NumberDecimalSeparator.Replace(angleString);
				num = double.Parse(angleString);
				switch (unit)
				{
				case AngleUnit.Degree:
					num = DegreeToRadian(num);
					break;
				case AngleUnit.Gon:
					num = GonToRadian(num);
					break;
				case AngleUnit.Mil:
					num = MilToRadian(num);
					break;
				}
			}
			else
			{
				System.Text.RegularExpressions.Match match = Angle.DmsParsePattern.Match(angleString);
				if (match.Success)
				{
					// Only an explicit "-" negates, and the sign multiplies the whole sum, so
					// minutes and seconds add to the magnitude.
					int sign = (!string.IsNullOrEmpty(match.Groups["sgn"].Value) && match.Groups["sgn"].Value == "-") ? (-1) : 1;
					int degrees = int.Parse(match.Groups["deg"].Value);
					int minutes = string.IsNullOrEmpty(match.Groups["min"].Value) ? 0 : int.Parse(match.Groups["min"].Value);
					int seconds = string.IsNullOrEmpty(match.Groups["sec"].Value) ? 0 : int.Parse(match.Groups["sec"].Value);
					string numberDecimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
					// sub holds the digits after a decimal point, so it is rebuilt as 0, the
					// current culture's separator and the digits, which double.Parse reads in that
					// culture: "78" becomes 0.78.
					double fraction = string.IsNullOrEmpty(match.Groups["sub"].Value) ? 0.0 : double.Parse("0" + numberDecimalSeparator + match.Groups["sub"].Value);
					// 12°34'56.78 gives 12·3600 + 34·60 + 56 + 0.78 = 45296.78 arc-seconds before
					// conversion.
					num = DmsToRadian((degrees * 3600.0 + minutes * 60.0 + seconds + fraction) * sign);
				}
			}
			return new Angle(num);
		}
	}
}
