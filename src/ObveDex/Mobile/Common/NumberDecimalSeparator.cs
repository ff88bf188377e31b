/*
 * Converts decimal separators between the current culture and a period. Input written either way
 * then parses locally, and output written to files uses a period.
 */
using System.Globalization;

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 数値文字列の小数点を、現在のカルチャの小数点とピリオドの間で変換します。
    /// </summary>
    public static class NumberDecimalSeparator
    {
        /// <summary>
        /// 入力の小数点(ピリオドまたはカンマ)を現在のカルチャの小数点に変換します(解析用)。
        /// </summary>
        public static string Replace(string input)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Under a comma culture "1.5" becomes "1,5"; under a period culture "1,5" becomes
            // "1.5".
            return input.Replace(".", separator).Replace(",", separator);
        }

        /// <summary>
        /// 現在のカルチャの小数点をピリオドに変換します(ファイル出力用)。
        /// </summary>
        public static string ReplaceToPeriod(string input)
        {
            return input.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
        }

        /// <summary>
        /// ReplaceToPeriod と同じ。小数点がピリオドのカルチャでは入力をそのまま返します。
        /// </summary>
        public static string ReplaceToPreiodFast(string input)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Skips the Replace call when the culture already uses a period.
            return (separator == ".") ? input : input.Replace(separator, ".");
        }
    }
}
