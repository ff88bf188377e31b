/*
 * Validates a text field's contents according to InputMode and returns true or false, showing a
 * warning box for each rejection when warnings are on. Each public entry point (CheckString,
 * CheckData, CheckDataAngle) first stores its input in m_Text, and every private check reads that
 * field, so one instance checks one input at a time. Numeric modes run a half-width test, then
 * CheckNum for the character and sign rules, then CheckNumRange, which converts Min and Max into
 * the configured display unit and compares the parsed value inclusively. String modes use
 * Check_String for the emptiness, length and pattern rules.
 */
using System;
using ObveDex.Mobile.Common;
using System.Text.RegularExpressions;
using ObveDex.Mobile.UIParts.Properties;

namespace ObveDex.Mobile.UIParts
{
    /// <summary> テキスト入力チェッククラス </summary>
    public class CheckInputData
    {
        /// <summary>
        /// When false, ShowWarning suppresses the message box, but every check still returns the
        /// same true or false result.
        /// </summary>
        private bool m_WarningMessage = true;
        public bool WarningMessage
        {
            get { return m_WarningMessage; }
            set { m_WarningMessage = value; }
        }
        /// <summary>
        /// Selects which checks CheckString, CheckData and CheckNumRange run; a mode not named in a
        /// switch passes as valid.
        /// </summary>
        private InputMode m_InputMode;
        public InputMode InputMode
        {
            get { return m_InputMode; }
            set { m_InputMode = value; }
        }
        /// <summary>
        /// Inclusive lower bound in the unit each range check's default branch uses unconverted;
        /// for example, with UnitAngle Gon a Min of 90 is compared as 100.
        /// </summary>
        private double m_Min;
        public double Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }
        /// <summary>
        /// Inclusive upper bound; the default of 360 becomes 400 in CheckAngle for Gon or 6400 for
        /// Mil.
        /// </summary>
        private double m_Max;
        public double Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }
        /// <summary>
        /// Display unit for DISTANCE mode; IFeet and UFeet convert the bounds, and any other value
        /// leaves them as given.
        /// </summary>
        private DistanceUnit m_UnitDistance;
        public DistanceUnit UnitDistance
        {
            get { return m_UnitDistance; }
            set { m_UnitDistance = value; }
        }
        private AngleUnit m_UnitAngle;
        public AngleUnit UnitAngle
        {
            get { return m_UnitAngle; }
            set { m_UnitAngle = value; }
        }
        private PressureUnit m_UnitPressure;
        public PressureUnit UnitPressure
        {
            get { return m_UnitPressure; }
            set { m_UnitPressure = value; }
        }
        private TemperatureUnit m_UnitTemperature;
        public TemperatureUnit UnitTemperature
        {
            get { return m_UnitTemperature; }
            set { m_UnitTemperature = value; }
        }
        /// <summary>
        /// When true, CheckNum and Check_String accept an empty input without a warning, and
        /// CheckNumRange then returns true without parsing.
        /// </summary>
        private bool m_Null;
        public bool Null
        {
            get { return m_Null; }
            set { m_Null = value; }
        }
        /// <summary>
        /// Regex that the input must satisfy in string modes; when it is empty, Check_String stores
        /// a default pattern in it on first use, so later calls keep that default.
        /// </summary>
        private string m_StrPattern;
        public string StrPattern
        {
            get { return m_StrPattern; }
            set { m_StrPattern = value; }
        }
        /// <summary>
        /// Maximum number of characters, not bytes, that Check_String allows; the default is 32.
        /// </summary>
        private int m_MaxLength = 32;
        public int MaxLength
        {
            get { return m_MaxLength; }
            set { m_MaxLength = value; }
        }
        /// <summary>
        /// When true, CheckDistance compares against Min and Max as given instead of converting
        /// them to feet; the other modes ignore it.
        /// </summary>
        private bool m_MinMaxNoConvert;
        public bool MinMaxNoConvert
        {
            get { return m_MinMaxNoConvert; }
            set { m_MinMaxNoConvert = value; }
        }

        /// <summary>
        /// In Shift_JIS, half-width characters take one byte and full-width ones two, so IsHankaku
        /// can compare the byte count with the character count.
        /// </summary>
        private static System.Text.Encoding sjisEnc = System.Text.Encoding.GetEncoding("Shift_JIS");

        //丸め桁数
        private double m_RoundDecimal = 0.001;

        /// <summary>
        /// The default instance shows warnings, starts with bounds of 0 to 360 and rejects empty
        /// input.
        /// </summary>
        public CheckInputData()
        {
            Min = 0;
            Max = 360;
            StrPattern = string.Empty;
            WarningMessage = true;
            Null = false;
        }

        /// <summary>
        /// Same defaults but with warnings off, and the input is stored in m_Text; every Check
        /// method overwrites m_Text with its own argument, so this stored text is not what gets
        /// checked.
        /// </summary>
        public CheckInputData(string input)
        {
            Min = 0;
            Max = 360;
            StrPattern = string.Empty;
            WarningMessage = false;
            Null = false;

            m_Text = input;
        }

        /// <summary>
        /// Handles only the string modes; numeric modes such as DISTANCE or ANGLE return true here
        /// without any check. STRING also requires half-width text, while STRING_2BYTE allows
        /// full-width text.
        /// </summary>
        public bool CheckString(string input)
        {
            m_Text = input;
            switch (InputMode)
            {
                case InputMode.STRING:
                    return (IsHankaku() && Check_String());
                case InputMode.STRING_2BYTE:
                    return Check_String();
                case InputMode.NOCHECK:
                    return true;
            }
            return true;
        }


        /// <summary> 入力チェック。入力文字が数字のみか</summary>
        /// <param name="input">入力文字列</param>
        /// <param name="roundDecimal">丸め値</param>
        /// <returns>true:数字のみ,false:数字以外を入力</returns>
        public bool CheckData(string input, double roundDecimal)
        {
            // roundDecimal is kept for the whole check: CheckNumDbl uses it to decide whether a
            // period is allowed, and CheckDistance uses it for the decimal places in the range
            // message.
            m_Text = input;
            m_RoundDecimal = roundDecimal;
            switch (InputMode)
            {
                case InputMode.DISTANCE:
                case InputMode.TEMP:
                case InputMode.PRESS:
                    // && short-circuits, so a full-width input gets only the half-width warning
                    // and no number check.
                    return (IsHankaku() && CheckNumDbl());
                case InputMode.ANGLE:
                    return (IsHankaku() && CheckNumAng());
                case InputMode.STRING:
                    return (IsHankaku() && Check_String());
                case InputMode.STRING_2BYTE:
                    return Check_String();
                case InputMode.NOCHECK:
                    return true;
            }
            return true;
        }

        /// <summary> 入力チェック。入力文字が数字のみか</summary>
        /// <param name="numMode">小数点を許可するか</param>
        /// <returns>true:数字のみ,false:数字以外を入力</returns>
        private bool CheckNum(bool numMode)
        {
            //入力データが空の場合、入力データなしのメッセージ
            if(m_Text.Length == 0)
            {
                if(Null)return true;// 空入力OKのケース
                ShowWarning(Resources.WarMes_InputData);
                return false;
            }

            //数値のみ入力（＋、－が有る場合先頭のみ）
            string pattern;
            // First pass: reject any character other than digits, the two signs and, when numMode
            // is true, the period; for example "1e5" and "1,5" fail here, and with numMode false
            // "2.5" fails too.
            if(numMode)
                pattern = "[^0-9+.-]";
            else
                pattern = "[^0-9+-]";
            Match m = Regex.Match(m_Text, pattern);
            if(m.Success)
            {
                ShowWarning(Resources.WarMes_ExceptNumData);
                return false;
            }

            //＋が有る場合、先頭のみ
            pattern = "[+]";
            // Only the first '+' is found, so an index above 0 means a sign after other
            // characters. "+" alone and "+." are also rejected, and the split count catches a
            // second '+': splitting "+1+2" gives three parts, which means two signs.
            m = Regex.Match(m_Text, pattern);
            if(m.Success)
            {
                //先頭のみかを判定
                if(m.Index != 0)
                {
                    ShowWarning(Resources.WarMes_PlusEnabelTop);
                    return false;
                }

                //＋記号だけの入力の判定
                if(m_Text.Length == 1)
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }

                if(m_Text == "+.")
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }

                //２回以上入力されていないか判定
                int intPlus = m_Text.Split(new char[] { '+' }).Length - 1;
                if(1 < intPlus)
                {
                    ShowWarning(Resources.WarMes_PlusInputMultiTimes);
                    return false;
                }
            }

            //－が有る場合、先頭のみ
            pattern = "[-]";
            // Same rules for '-'; because any '+' already had to be at index 0, an input such as
            // "+-5" fails here, with the '-' found at index 1.
            m = Regex.Match(m_Text, pattern);
            if(m.Success)
            {
                //先頭のみかを判定
                if(m.Index != 0)
                {
                    ShowWarning(Resources.WarMes_NegaEnabelTop);
                    return false;
                }

                //－記号だけの入力の判定
                if(m_Text.Length == 1)
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }

                if(m_Text == "-.")
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }

                //２回以上入力されていないか判定
                int intMinus = m_Text.Split(new char[] { '-' }).Length - 1;
                if(1 < intMinus)
                {
                    ShowWarning(Resources.WarMes_NegaInputMultiTimes);
                    return false;
                }
            }

            //小数点判定
            if(numMode)
            {
                // Splitting on '.' yields one more part than there are periods, so "1.2.3" gives 3
                // parts and 2 periods and is rejected. A lone "." is also rejected, while "5." and
                // ".5" pass.
                int intPeriod = m_Text.Split(new char[] { '.' }).Length - 1;
                if(1 < intPeriod)
                {
                    ShowWarning(Resources.WarMes_PeriodInputMultiTimes);
                    return false;
                }
                if( (intPeriod == 1) && (m_Text == ".") )
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }
            }
            // Passing here means the text holds only digits, at most one leading sign and at most
            // one period; the range checks then parse it with DoubleParse.
            return true;
        }


        /// <summary> 入力チェック。入力文字が数字のみか</summary>
        /// <returns>true:数字のみ,false:数字以外を入力</returns>
        private bool CheckNumInt()
        {
            // 数値チェック
            if(!CheckNum(false))return false;

            // 範囲チェック
            if(!CheckNumRange())return false;

            // Integer variant: CheckNum(false) forbids the period, then the same range check
            // applies.
            return true;
        }


        /// <summary> 入力チェック。入力文字が数字のみか</summary>
        /// <returns>true:数字のみ,false:数字以外を入力</returns>
        private bool CheckNumDbl()
        {
            // 小数点取り
            bool numMode = false;
            // A rounding step of 1 or more means whole numbers only, so numMode false forbids the
            // period; for example, 0.001 allows "1.234", while 1.0 rejects "1.5".
            if(m_RoundDecimal >= 1.0)
            {
                numMode = false;
            }
            else
            {
                numMode = true;
            }

            // 数値チェック
            if(!CheckNum(numMode))return false;

            // 範囲チェック
            if(!CheckNumRange())return false;

            return true;
        }

        /// <summary> データ入力チェック。入力文字が数字のみか</summary>
        /// <returns>true:数字のみ,false:数字以外を入力</returns>
        private bool CheckNumAng()
        {
            // 数値チェック
            if(!CheckNum(true))return false;

            // 範囲チェック
            if(!CheckNumRange())return false;

            // Angles always allow a period because the DMS form carries minutes and seconds after
            // it, and the rounding step is not consulted.
            return true;
        }

        /// <summary> 入力チェック。入力値が範囲内か</summary>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool CheckNumRange()
        {
            //入力データが空の場合、入力データなしのメッセージ
            if(m_Text.Length == 0)return true;

            // Reached only after CheckNum has passed and the text is non-empty; modes without a
            // range, such as the string modes and NOCHECK, fall through to true.
            switch(InputMode)
            {
                case InputMode.DISTANCE:
                    return CheckDistance();
                case InputMode.ANGLE:
                    return CheckAngle();
                case InputMode.TEMP:
                    return CheckTemperature();
                case InputMode.PRESS:
                    return CheckPressure();
            }
            return true;
        }
        /// <summary> 距離の入力チェック。入力値が範囲内か</summary>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool CheckDistance()
        {
            double tmpMax;
            double tmpMin;
            // Max and Min are reinterpreted as Distance so that the type's feet conversions can be
            // applied to the bounds.
            Mobile.Common.Distance max = (Mobile.Common.Distance)Max;
            Mobile.Common.Distance min = (Mobile.Common.Distance)Min;

            tmpMax = (double)max;
            tmpMin = (double)min;

            if(!MinMaxNoConvert)
            {
                switch(UnitDistance)
                {
                    case Mobile.Common.DistanceUnit.IFeet: //インター
                        tmpMax = max.ToIFeet();
                        tmpMin = min.ToIFeet();
                        break;
                    case Mobile.Common.DistanceUnit.UFeet: //US
                        tmpMax = max.ToUFeet();
                        tmpMin =  min.ToUFeet();
                        break;
                    case Mobile.Common.DistanceUnit.Meter:
                    default:
                        tmpMax = (double)max;
                        tmpMin = (double)min;
                        break;
                }
            }
            // The comparison is inclusive, and the range message uses the current rounding step
            // for its decimal places.
            double chkVal = DoubleParse(m_Text);
            if(tmpMin > chkVal
                || chkVal > tmpMax)
            {
                ShowOverRangeMes(tmpMax, tmpMin, m_RoundDecimal);
                return false;
            }

            return true;
        }

        /// <summary> 角度の入力チェック。入力値が範囲内か</summary>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool CheckAngle()
        {
            double tmpMax;
            double tmpMin;
            Mobile.Common.Angle max = (Mobile.Common.Angle)Max;
            Mobile.Common.Angle min = (Mobile.Common.Angle)Min;

            // Bounds are scaled from 360 degrees per turn, with Gon using 400 and Mil 6400 per
            // turn; for example, Max 90 gives 100 gon or 1600 mil. DMS and any unlisted unit keep
            // the raw bounds and add the minutes and seconds digit check.
            switch(UnitAngle)
            {
                case Mobile.Common.AngleUnit.Gon:
                    tmpMax = (double)((max / ((Mobile.Common.Angle)360.0)) * ((Mobile.Common.Angle)400.0));
                    tmpMin = (double)((min / ((Mobile.Common.Angle)360.0)) * ((Mobile.Common.Angle)400.0));
                    break;
                case Mobile.Common.AngleUnit.Mil:
                    tmpMax = (double)((max / ((Mobile.Common.Angle)360.0)) * ((Mobile.Common.Angle)6400.0));
                    tmpMin = (double)((min / ((Mobile.Common.Angle)360.0)) * ((Mobile.Common.Angle)6400.0));
                    break;
                case Mobile.Common.AngleUnit.DMS:
                default:
                    tmpMax = (double)max;
                    tmpMin = (double)min;
                    if(!CheckInputDMS())// DMS表示のとき分秒は0～59の入力とする
                        return false;
                    break;
            }
            // The DMS text is parsed as a plain decimal, so 12.3045 is compared as 12.3045 against
            // the degree bounds. The message formats the bounds with the digit count derived from
            // 3.0, whatever the rounding step.
            double chkVal = DoubleParse(m_Text);
            if(tmpMin > chkVal
                || chkVal > tmpMax)
            {
                ShowOverRangeMes(tmpMax, tmpMin, 3.0);
                return false;
            }

            return true;
        }

        /// <summary>DMS表示のとき分秒は0～59の入力とする</summary>
        /// <returns></returns>
        private bool CheckInputDMS()
        {
            // DMS表示のとき分秒は0～59の入力とする
            Match m1 = Regex.Match(m_Text, "[.]");
            // Digits after the period are read as minutes then seconds. With the fraction "5930",
            // the first digit 5 (tens of minutes) and the third digit 3 (tens of seconds) are both
            // below 6, so 12.5930 passes; 12.6 fails on the 6, and 12.0575 fails on the 7. Text
            // with no period, or ending in one, is not checked.
            if(m1.Success)
            {
                int all = m_Text.Length;
                int fractionStart = m1.Index + 1;

                if(all > fractionStart)
                {
                    string strReal = m_Text.Substring(fractionStart, all - fractionStart);
                    int keta = strReal.Length;

                    // One or two fraction digits only reach the minutes, so only the first digit
                    // is tested; three or more also test the third.
                    if(keta >= 3)
                    {
                        if(!CheckInputDMS_Main(strReal, true))
                            return false;
                    }
                    else if(keta == 2)
                    {
                        if(!CheckInputDMS_Main(strReal, false))
                            return false;
                    }
                    else if(keta == 1)
                    {
                        if(!CheckInputDMS_Main(strReal, false))
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>DMS表示のとき分秒は0～59の入力とする</summary>
        /// <param name="strReal"></param>
        /// <returns></returns>
        private bool CheckInputDMS_Main(string strReal, bool mode)
        {
            // CheckNum has already left only digits after the period, so each single-character
            // parse receives a digit.
            int b = int.Parse(strReal.Substring(0, 1));

            if(b >= 6)
            {
                ShowWarning(Resources.WarMes_InvalidInput);
                return false;
            }

            // mode is true only when there are at least three fraction digits, so index 2 exists.
            if(mode)
            {
                int c = int.Parse(strReal.Substring(2, 1));

                if(c >= 6)
                {
                    ShowWarning(Resources.WarMes_InvalidInput);
                    return false;
                }
            }
            return true;
        }

        /// <summary> 気圧の入力チェック。入力値が範囲内か</summary>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool CheckPressure()
        {

            double tmpMax;
            double tmpMin;
            // MillimeterHg and InchHg convert the bounds through Pressure, and any other unit
            // compares the raw bounds. The range message shows them with the digit count derived
            // from 0.
            Mobile.Common.Pressure max = (Mobile.Common.Pressure)Max;
            Mobile.Common.Pressure min = (Mobile.Common.Pressure)Min;

            switch(UnitPressure)
            {
                case Mobile.Common.PressureUnit.MillimeterHg:
                    tmpMax = max.ToMillimeterHg();
                    tmpMin = min.ToMillimeterHg();
                    break;
                case Mobile.Common.PressureUnit.InchHg:
                    tmpMax = max.ToInchHg();
                    tmpMin = min.ToInchHg();
                    break;
                default:
                    tmpMax = (double)max;
                    tmpMin = (double)min;
                    break;
            }
            double chkVal = DoubleParse(m_Text);
            if(tmpMin > chkVal
                || chkVal > tmpMax)
            {
                ShowOverRangeMes(tmpMax, tmpMin, 0);
                return false;
            }

            return true;
        }
        /// <summary> 気温の入力チェック。入力値が範囲内か</summary>
        /// <returns>true:範囲内,false:範囲外</returns>
        private bool CheckTemperature()
        {

            double tmpMax;
            double tmpMin;
            Mobile.Common.Temperature max = (Mobile.Common.Temperature)Max;
            Mobile.Common.Temperature min = (Mobile.Common.Temperature)Min;

            // Only Fahrenheit converts the bounds, through ToFahrenheit, before the inclusive
            // comparison; any other unit uses them raw.
            switch(UnitTemperature)
            {
                case Mobile.Common.TemperatureUnit.Fahrenheit:
                    tmpMax = max.ToFahrenheit();
                    tmpMin = min.ToFahrenheit();
                    break;
                default:
                    tmpMax = (double)max;
                    tmpMin = (double)min;
                    break;
            }
            double chkVal = DoubleParse(m_Text);
            if(tmpMin > chkVal
                || chkVal > tmpMax)
            {
                ShowOverRangeMes(tmpMax, tmpMin, 0);
                return false;
            }

            return true;
        }

        /// <summary> 入力チェック</summary>
        /// <returns>正しく入力=true</returns>
        private bool Check_String()
        {
            //入力データが空の場合、入力データなしのメッセージ
            if(m_Text.Length == 0)
            {
                if(Null)return true;
                ShowWarning(Resources.WarMes_InputData);
                return false;
            }

            // Length counts UTF-16 characters, so a full-width character counts as one, even in
            // STRING_2BYTE mode.
            if(m_Text.Length > MaxLength)
            {
                string mes = string.Format(Resources.WarMes_OverLength, MaxLength.ToString());
                ShowWarning(mes);
                return false;
            }

            if(StrPattern.Length == 0)
            {
                // 何も入っていなければ [*,?] は使っていけないを入れる
                StrPattern = @"^[^\*,\?\\]*$";
            }

            // Regex.Match succeeds on a match anywhere in the text, so only an anchored pattern,
            // like the default one, constrains every character.
            Match m = Regex.Match(m_Text, StrPattern);
            if(m.Success == false)
            {
                ShowWarning(Resources.WarMes_InvalidStringInput);
                return false;
            }

            return true;
        }


        /// <summary>半角入力チェック</summary>
        /// <returns>半角入力=true</returns>
        private bool IsHankaku()
        {

            // An empty string has byte count 0 and length 0, so it passes here and is left to the
            // later empty-input check.
            if(IsHankaku(this.m_Text))
                return true;

            ShowWarning(Resources.WarMes_TwoByteInput);
            return false;
        }

        /// <summary>全角入力チェック</summary>
        /// <param name="str">チェック文字列 </param>
        /// <returns>半角入力=true</returns>
        private static bool IsHankaku(string str)
        {
            // For example, "ABC" gives 3 bytes for 3 characters and passes, while a full-width 'Ａ'
            // gives 2 bytes for 1 character and fails.
            return (sjisEnc.GetByteCount(str) == str.Length);
        }

        ///<summary>
        /// 角度値の入力チェック。
        ///</summary>
        ///<param name="input">
        /// チェック文字列
        ///</param>
        ///<return>
        /// true:数字のみ,false:数字以外を入力
        ///</return>
        ///<remarks>
        /// DataBaseで東西南北、DMSの分秒５秒読み対応仕様が変更になったので、柔軟に対応するため
        /// 一時的に定義される。
        ///</remarks>
        public bool CheckDataAngle(string input)
        {
            // Unlike CheckData, this leaves m_RoundDecimal unchanged and returns true for any mode
            // other than ANGLE.
            m_Text = input;
            if(InputMode !=  InputMode.ANGLE)
            {
                return true;
            }
            return (IsHankaku() && CheckNumAng());
        }

        /// <summary> 入力データ格納用変数</summary>
        private string m_Text = string.Empty;

        /// <summary>
        /// Private wrapper over m_Text; the checks read the field directly.
        /// </summary>
        private string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        /// <summary> 範囲外メッセージボックスの表示</summary>
        /// <param name="max">最大値</param>
        /// <param name="min">最小値</param>
        /// <param name="keta">レジストリの丸め値（桁数取得に使用）</param>
        private void ShowOverRangeMes(double max, double min, double keta)
        {
            // GetRountPrmKeta turns the rounding value into a digit count used as a fixed-point
            // format, so with a count of 3 the bounds 0 and 360 appear as 0.000 and 360.000.
            string strFormat = string.Format( "f{0}",RoundEx.GetRountPrmKeta(keta));

            string mes = string.Format(Resources.WarMes_OverRange, min.ToString(strFormat), max.ToString(strFormat));
            ShowWarning(mes);
        }


        /// <summary> 警告メッセージを表示する。</summary>
        /// <param name="message">表示するメッセージ </param>
        private void ShowWarning(string message)
        {
            if(WarningMessage)
            {
                MesBox.Show(message, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs the text through NumberDecimalSeparator.Replace, then double.Parse with the current
        /// culture, which throws FormatException on text it cannot read. The range checks call this
        /// only after CheckNum has passed.
        /// </summary>
        private static double DoubleParse(string input)
        {
            // 小数点がドットかどうかの判定
            return double.Parse(NumberDecimalSeparator.Replace(input));
        }

    }
}
