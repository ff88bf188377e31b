/*
 * Stores Temperature values as text in the registry through RegistryMgr. The public overloads take
 * the rounding digits and unit from ConstantData. The detailed methods build a format string from
 * the GetUnitFormat letter plus RoundEx.GetRountPrmKeta, write with Temperature.ToString, and read
 * back with Temperature.Parse in the same unit. GetAddKey gives Fahrenheit a "-F" value-name
 * suffix, while Celsius uses the bare name, so the two units keep separate entries.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 温度レジストリアクセスクラス
    /// </summary>
    public static class RegistryTemperature
    {

        #region 温度値取得

        /// <summary>
        /// 温度値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">デフォルト値</param>
        /// <returns>温度値</returns>
        public static Temperature GetValue(string keyName, string valueName, Temperature input)
        {
            // Reads with the application-wide rounding digits and unit, matching what the public
            // SetValue writes.
            return GetValue(keyName, valueName, input, ConstantData.TemperatureRound, ConstantData.TemperatureUnit);
        }

        /// <summary>
        /// 温度値登録
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">登録値</param>
        public static void SetValue(string keyName, string valueName, Temperature input)
        {
            // Always appends the unit suffix, so the name matches the one GetValue reads.
            SetValue(keyName, valueName, input, ConstantData.TemperatureRound, ConstantData.TemperatureUnit, true);
        }

        /// <summary>
        /// 温度値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">デフォルト値</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">単位指定</param>
        /// <returns>温度値</returns>
        internal static Temperature GetValue(string keyName, string valueName, Temperature input, double keta, TemperatureUnit unit)
        {
            // For Fahrenheit the format is "F" followed by the part RoundEx builds from keta. The
            // default is formatted with no empty check, so its text is whatever
            // Temperature.ToString yields.
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
            string defaultString = input.ToString(format);
            //レジストリキー名の作成
            string readValueName = valueName + GetAddKey(unit);
            // For example, valueName "T" reads "T-F" for Fahrenheit and "T" for Celsius. The cast
            // needs a string or null, and any other type throws InvalidCastException.
            string tmpString = (string)RegistryMgr.GetValue(keyName, readValueName, defaultString);
            // Null or empty text becomes Temperature.DataEmpty, so Temperature.Parse only sees
            // non-empty text.
            if (tmpString == null || tmpString.Length == 0 || tmpString == "")
            {
                //レジストリに設定値が無い場合は空データを返す

                return Temperature.DataEmpty;
            }

            return Temperature.Parse(tmpString, unit);
        }

        /// <summary>
        /// 温度値登録
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">設定判定</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">単位指定</param>
        /// <param name="valueAdd">単位付加判定</param>
        internal static void SetValue(string keyName, string valueName, Temperature input, double keta, TemperatureUnit unit, bool valueAdd)
        {

            //レジストリへの書き込み値の作成
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);


            // Uses the same format string GetValue builds, so text written with equal keta and
            // unit parses back with Temperature.Parse.
            string resultString = input.ToString(format);

            //レジストリへの書き込み値の作成
            string writeValueName = valueName;
            // With valueAdd false, a Fahrenheit value lands under the bare name, which GetValue
            // reads only for Celsius.
            if (valueAdd)
            {
                writeValueName += GetAddKey(unit);
            }
            RegistryMgr.SetValue(keyName, writeValueName, resultString);
        }

        #endregion


        #region getter

        /// <summary>
        /// 温度単位形態取得
        /// </summary>
        /// <param name="unit">温度単位指定</param>
        /// <returns>単位文字列</returns>
        internal static string GetUnitFormat(TemperatureUnit unit)
        {
            // Unlisted units fall back to "C", the same letter as Celsius.
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return "C";
                case TemperatureUnit.Fahrenheit:
                    return "F";
            }
            return "C";
        }

        /// <summary>
        /// 温度単位別追加キー文字列取得
        /// </summary>
        /// <param name="unit">温度単位指定</param>
        /// <returns>追加キー文字列</returns>
        internal static string GetAddKey(TemperatureUnit unit)
        {
            // Only Fahrenheit adds a suffix. Celsius and unlisted units share the bare value name.
            switch (unit)
            {
                case TemperatureUnit.Celsius:
                    return string.Empty;
                case TemperatureUnit.Fahrenheit:
                    return "-F";
            }
            return string.Empty;
        }

        #endregion

    }
}
