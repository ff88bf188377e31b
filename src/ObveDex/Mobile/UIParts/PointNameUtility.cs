/*
 * Splits point names into text, sign and trailing number, and makes the next name by adding one to
 * a trailing integer. The increment works on the decimal digit characters, so leading zeros and
 * any number of digits are kept, with no numeric overflow. DivideDoubleString fills the instance
 * properties; the static helpers need no instance.
 */
using System;
using System.Text.RegularExpressions;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 点名の分解・インクリメントを行うクラス
    /// </summary>
    public class PointNameUtility
    {
        #region 分解結果

        /// <summary>数値より前の文字列</summary>
        public string String { get; set; } = string.Empty;

        /// <summary>末尾の数値の文字列</summary>
        public string Num { get; set; } = string.Empty;

        /// <summary>文字列と数値の間の符号(+,-)</summary>
        public string Sepalater { get; set; } = string.Empty;

        /// <summary>末尾に数値があるか</summary>
        public bool NumFlag { get; set; }

        /// <summary>符号(-1:マイナス 0:なし 1:プラス)</summary>
        public int Sign { get; set; }

        /// <summary>文字列＋符号＋数値 に分ける正規表現</summary>
        private static Regex m_DividePattern = new Regex(@"^(?<str>.*?)(?<sgn>[-+]?)(?<num>\d+(?:\.\d*)?)$");

        /// <summary>末尾の整数を取り出す正規表現</summary>
        private static Regex m_IntegerPattern = new Regex(@"^(?<str>.*?)(?<num>\d+)$");

        #endregion

        #region メソッド

        /// <summary>
        /// 点名を 文字列・符号・末尾の数値(小数を含む) に分ける
        /// </summary>
        /// <param name="input">点名</param>
        public void DivideDoubleString(string input)
        {
            // The lazy text group leaves as much as possible to the sign and number: "A-12.5"
            // gives String "A", Sepalater "-", Num "12.5" and Sign -1; "X1-2" gives "X1", "-",
            // "2"; "B12." gives Num "12.".
            Match m = m_DividePattern.Match((input == null) ? string.Empty : input);
            if (m.Success)
            {
                String = m.Groups["str"].Value;
                Sepalater = m.Groups["sgn"].Value;
                Num = m.Groups["num"].Value;
                NumFlag = true;
                Sign = (Sepalater == "-") ? -1 : ((Sepalater == "+") ? 1 : 0);
            }
            else
            {
                // With no trailing digit, for example "KA", the whole name goes to String and
                // NumFlag is false.
                String = (input == null) ? string.Empty : input;
                Sepalater = string.Empty;
                Num = string.Empty;
                NumFlag = false;
                Sign = 0;
            }
        }

        /// <summary>
        /// 点名の末尾の数値に1を足す(桁数は保つ)　例: P009→P010, A99→A100。数値がなければ1を付ける　例: KA→KA1
        /// </summary>
        /// <param name="name">点名</param>
        /// <returns>次の点名</returns>
        public static string IncrementPointName(string name)
        {
            if (name == null)
            {
                return string.Empty;
            }
            // Only a trailing run of digits counts, so "P1.5" becomes "P1.6", not "P2.5".
            Match m = m_IntegerPattern.Match(name);
            if (!m.Success)
            {
                return name + "1";
            }
            string num = m.Groups["num"].Value;
            char[] digits = num.ToCharArray();
            int i = digits.Length - 1;
            // This adds one with a carry from the last digit: "P009" turns the 9 into 0, then the
            // 0 into 1, giving "P010".
            for (; i >= 0; i--)
            {
                if (digits[i] == '9')
                {
                    digits[i] = '0';
                }
                else
                {
                    digits[i]++;
                    break;
                }
            }
            string next = new string(digits);
            if (i < 0)
            {
                // If the carry ran past the first digit, every digit was 9: "A99" gives "00", then
                // "100".
                next = "1" + next;
            }
            return m.Groups["str"].Value + next;
        }

        /// <summary>
        /// 空白以外の文字があるか
        /// </summary>
        public static bool IsExistString(string input)
        {
            // True only when the text has at least one character that is not white space.
            return !string.IsNullOrEmpty(input) && input.Trim().Length > 0;
        }

        /// <summary>
        /// 文字列を逆順にする
        /// </summary>
        public static string StrRev(string input)
        {
            if (input == null)
            {
                return string.Empty;
            }
            // Characters are reversed one UTF-16 unit at a time; null gives an empty string.
            char[] chars = input.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        #endregion
    }
}
