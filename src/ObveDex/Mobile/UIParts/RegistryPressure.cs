/*
 * Stores Pressure values as text in the registry through RegistryMgr. The public overloads take
 * the rounding digits and unit from ConstantData. The detailed methods build a format string from
 * the GetUnitFormat letter plus RoundEx.GetRountPrmKeta, write with Pressure.ToString, and read
 * back with Pressure.Parse in the same unit. GetAddKey gives InchHg and MillimeterHg their own
 * value-name suffix, while HechtPascal uses the bare name.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 気圧レジストリアクセスクラス
    /// </summary>
    public static class RegistryPressure
    {

        #region 気圧値取得

        /// <summary>
        /// 気圧値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">デフォルト値</param>
        /// <returns>気圧値</returns>
        public static Pressure GetValue(string keyName, string valueName, Pressure input)
        {
            // Reads with the application-wide rounding digits and unit, matching what the public
            // SetValue writes.
            return GetValue(keyName, valueName, input, ConstantData.PressureRound, ConstantData.PressureUnit);
        }

        /// <summary>
        /// 気圧値登録
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">登録値</param>
        public static void SetValue(string keyName, string valueName, Pressure input)
        {
            // Always appends the unit suffix, so the name matches the one GetValue reads.
            SetValue(keyName, valueName, input, ConstantData.PressureRound, ConstantData.PressureUnit, true);
        }

        /// <summary>
        /// 気圧値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">デフォルト値</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">単位指定</param>
        /// <returns>気圧値</returns>
        internal static Pressure GetValue(string keyName, string valueName, Pressure input, double keta, PressureUnit unit)
        {
            // Unlike the angle reader, there is no empty check on the default. Whatever
            // Pressure.ToString yields for the given default is what RegistryMgr receives.
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
            string defaultString = input.ToString(format);

            //レジストリキー名の作成
            string readValueName = valueName + GetAddKey(unit);
            // For example, valueName "P" reads "P-I" for InchHg, "P-M" for MillimeterHg and "P"
            // for HechtPascal. The cast needs a string or null, and any other type throws
            // InvalidCastException.
            string tmpString = (string)RegistryMgr.GetValue(keyName, readValueName, defaultString);
            // Null or empty text becomes Pressure.DataEmpty, so Pressure.Parse only sees non-empty
            // text.
            if (tmpString == null || tmpString.Length == 0 || tmpString == "")
            {
                //レジストリに設定値が無い場合は空データを返す
                return Pressure.DataEmpty;
            }

            return Pressure.Parse(tmpString, unit);
        }

        /// <summary>
        /// 気圧値書込み
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">設定判定</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">単位指定</param>
        /// <param name="valueAdd">単位付加判定</param>
        internal static void SetValue(string keyName, string valueName, Pressure input, double keta, PressureUnit unit, bool valueAdd)
        {
            //レジストリへの書き込み値の作成
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);

            // Uses the same format string GetValue builds, so text written with equal keta and
            // unit parses back with Pressure.Parse.
            string resultString = input.ToString(format);

            //レジストリへの書き込み値の作成
            string writeValueName = valueName;
            // With valueAdd false, an InchHg or MillimeterHg value lands under the bare name,
            // which GetValue reads only for HechtPascal.
            if (valueAdd)
            {
                writeValueName += GetAddKey(unit);
            }
            RegistryMgr.SetValue(keyName, writeValueName, resultString);
        }

        #endregion

        #region getter

        /// <summary>
        /// 気圧単位形態取得
        /// </summary>
        /// <param name="unit">気圧単位指定</param>
        /// <returns>単位文字列</returns>
        internal static string GetUnitFormat(PressureUnit unit)
        {
            // Unlisted units fall back to "H", the same letter as HechtPascal.
            switch (unit)
            {
                case PressureUnit.HechtPascal:
                    return "H";
                case PressureUnit.InchHg:
                    return "I";
                case PressureUnit.MillimeterHg:
                    return "M";
            }
            return "H";
        }

        /// <summary>
        /// 気圧単位別追加キー文字列取得
        /// </summary>
        /// <param name="unit">気圧単位指定</param>
        /// <returns>追加キー文字列</returns>
        internal static string GetAddKey(PressureUnit unit)
        {
            // InchHg and MillimeterHg get suffixes whose letters match their format letters.
            // HechtPascal and unlisted units get no suffix.
            switch (unit)
            {
                case PressureUnit.HechtPascal:
                    return string.Empty;
                case PressureUnit.InchHg:
                    return "-I";
                case PressureUnit.MillimeterHg:
                    return "-M";
            }
            return string.Empty;
        }

        #endregion

    }
}
