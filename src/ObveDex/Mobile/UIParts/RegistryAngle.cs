/*
 * Stores Angle values as text in the registry through RegistryMgr. The public overloads take the
 * rounding digits and unit from ConstantData and pass them to the detailed GetValue and SetValue.
 * Those methods write an angle either as DMS text through RoundEx.ToStringDMS or with a format
 * string made of a unit letter and a digit part, and read it back with Angle.Parse in the same
 * unit. GetAddKey adds a unit suffix to the value name, so Gon and Mil each keep their own entry,
 * while DMS and Degree share the bare name.
 */
using ObveDex.Mobile.Common;


namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 角度レジストリアクセスクラス
    /// </summary>
    public static class RegistryAngle
    {

        #region 角度Input値取得

        /// <summary>
        /// 角度入力値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="defaultData">デフォルト値</param>
        /// <returns>角度Input値取得</returns>
        public static Angle GetValue(string keyName, string valueName, Angle defaultData)
        {
            // Uses the application-wide rounding digits and unit, so values read and written
            // through the public overloads share one format and one value name.
            return GetValue(keyName, valueName, defaultData, ConstantData.AngleRoundDMS, ConstantData.AngleUnit);
        }

        /// <summary>
        /// 角度入力値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <returns>角度Input値取得</returns>
        public static Angle GetValue(string keyName, string valueName)
        {
            // With no default, the text passed to the registry read is empty. If RegistryMgr
            // returns that default, the empty-string check turns it into Angle.DataEmpty.
            return GetValue(keyName, valueName, Angle.DataEmpty);
        }

        /// <summary>
        /// 角度Input値登録
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">登録値判定</param>
        public static void SetValue(string keyName, string valueName, Angle input)
        {
            // Always passes valueAdd true, so the written name carries the same unit suffix that
            // GetValue appends when reading.
            SetValue(keyName, valueName, input, ConstantData.AngleRoundDMS, ConstantData.AngleUnit, true);
        }

        #endregion

        #region 角度値取得

        /// <summary>
        /// 角度値取得
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="defaultData">デフォルト値</param>
        /// <param name="keta">丸め桁判定</param>
        /// <param name="unit">単位判定</param>
        /// <returns>角度値取得</returns>
        static Angle GetValue(string keyName, string valueName, Angle defaultData, double keta, AngleUnit unit)
        {
            // Turns the default into the same text a write would produce, so it can go through
            // Angle.Parse like a stored value. A DataEmpty default becomes an empty string
            // instead.
            string defaultString = string.Empty;
            if (defaultData != Angle.DataEmpty)
            {
                //DMS角度値処理
                if (unit == AngleUnit.DMS || (unit != AngleUnit.Gon && unit != AngleUnit.Mil))
                {
                    // This branch is taken for every unit except Gon and Mil, so Degree and any
                    // unlisted unit are handled as DMS text here.
                    defaultString = RoundEx.ToStringDMS(defaultData, keta);
                }
                else
                {
                    // The format is the unit letter from GetUnitFormat followed by the part
                    // RoundEx.GetRountPrmKeta builds from keta. For Gon, that is "G" plus that
                    // part.
                    string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
                    defaultString = defaultData.ToString(format);
                }
            }
            else
            {
                defaultString = string.Empty;
            }

            //レジストリキー名の作成
            string readValueName = valueName + GetAddKey(unit);
            // For example, valueName "Dir" reads "Dir-M" for Mil, "Dir-G" for Gon, and plain "Dir"
            // for DMS or Degree.
            string tmpString = (string)RegistryMgr.GetValue(keyName, readValueName, defaultString);
            // The cast needs the registry value to be a string or null; any other type throws
            // InvalidCastException. Null and empty both return DataEmpty, so Angle.Parse never
            // sees empty text.
            if (tmpString == null || tmpString.Length == 0 || tmpString == "")
            {
                //レジストリに設定値が無い場合は空データを返す
                return Angle.DataEmpty;
            }

            //角度値取得
            return Angle.Parse(tmpString, unit);
        }

        /// <summary>
        /// 角度値登録
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値名</param>
        /// <param name="input">設定判定</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">単位指定</param>
        /// <param name="valueAdd">単位付加判定</param>
        internal static void SetValue(string keyName, string valueName, Angle input, double keta, AngleUnit unit, bool valueAdd)
        {
            // Uses the same formatting branches as GetValue, so text written with the same keta
            // and unit parses back with Angle.Parse.
            string resultString = string.Empty;
            //DMS角度値処理
            if (unit == AngleUnit.DMS || (unit != AngleUnit.Gon && unit != AngleUnit.Mil))
            {
                resultString = RoundEx.ToStringDMS(input, keta);
            }
            else
            {
                string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
                resultString = input.ToString(format);
            }

            //レジストリへの書き込み値の作成
            string writeValueName = valueName;
            // With valueAdd false the suffix is left off. GetValue always appends it, so a Gon or
            // Mil value written this way is not the entry GetValue reads for that unit.
            if (valueAdd)
            {
                writeValueName += GetAddKey(unit);
            }
            RegistryMgr.SetValue(keyName, writeValueName, resultString);
        }

        #endregion

        #region getter

        /// <summary>
        /// 角度単位形態取得
        /// </summary>
        /// <param name="unit">角度単位指定</param>
        /// <returns>単位文字列</returns>
        internal static string GetUnitFormat(AngleUnit unit)
        {
            // DMS and Degree share "D", and any unit not listed also falls back to "D".
            switch (unit)
            {
                case AngleUnit.DMS:
                case AngleUnit.Degree:
                    return "D";
                case AngleUnit.Gon:
                    return "G";
                case AngleUnit.Mil:
                    return "M";
            }
            return "D";
        }

        /// <summary>
        /// 角度単位別追加キー文字列取得
        /// </summary>
        /// <param name="unit">角度単位指定</param>
        /// <returns>追加キー文字列</returns>
        internal static string GetAddKey(AngleUnit unit)
        {
            // DMS, Degree and unlisted units all map to the bare value name, so they read and
            // write one shared entry.
            switch (unit)
            {
                case AngleUnit.DMS:
                    return string.Empty;
                case AngleUnit.Degree:
                    return string.Empty;
                case AngleUnit.Gon:
                    return "-G";
                case AngleUnit.Mil:
                    return "-M";
            }
            return string.Empty;
        }

        #endregion

    }
}
