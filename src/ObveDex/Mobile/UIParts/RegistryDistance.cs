/*
 * Reads and writes Distance values as formatted strings through RegistryMgr, keeping a separate
 * registry value per distance unit. The value name gets a unit suffix from GetAddKey. The string
 * format is the unit letter from GetUnitFormat followed by the rounding part from
 * RoundEx.GetRountPrmKeta. Overloads without keta or unit use ConstantData.DistanceCoordinateRound
 * and ConstantData.DistanceUnit.
 */
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// レジストリ( ユーザー保存領域 ）からの読み込み、及び保存を行うクラス
    /// </summary>
    public static class RegistryDistance
    {
        #region GetValue
        /// <summary>
        /// レジストリの指定したキーの値を距離として返す
        /// </summary>
        /// <param name="keyName">キー名</param>
        /// <param name="valueName">値の名前</param>
        /// <param name="input">既定値</param>
        /// <param name="keta">丸め桁</param>
        /// <param name="unit">距離単位</param>
        /// <returns>正常時は値、空の時は空データを返す</returns>
        public static Distance GetValue(string keyName, string valueName, Distance input, double keta, DistanceUnit unit)
        {
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
            string sInput = input.ToString(format);
            // Example: valueName "Height" with IFeet reads "Height-I", while Meter reads "Height"
            // unchanged.
            string readValueName = valueName + GetAddKey(unit);
            object valueObject = RegistryMgr.GetValue(keyName, readValueName, sInput);
            // The default passed to RegistryMgr.GetValue is input in the same string format. The
            // direct cast throws if a non-string object comes back, and a null or empty string
            // yields Distance.DataEmpty rather than a parsed value.
            string value = (string)valueObject;
            if (value == null || value.Length == 0)
            {
                return Distance.DataEmpty;
            }
            return Distance.Parse(value, unit);
        }
        public static Distance GetValue(string keyName, string valueName, Distance input)
        {
            return GetValue(keyName, valueName, input, ConstantData.DistanceCoordinateRound, ConstantData.DistanceUnit);
        }
        public static Distance GetValue(string keyName, string valueName, Distance input, DistanceUnit unit)
        {
            return GetValue(keyName, valueName, input, ConstantData.DistanceCoordinateRound, unit);
        }
        #endregion
        #region SetValue
        public static void SetValue(string keyName, string valueName, Distance input, double keta, DistanceUnit unit)
        {
            SetValue(keyName, valueName, input, keta, unit, true);
        }
        public static void SetValue(string keyName, string valueName, Distance input)
        {
            SetValue(keyName, valueName, input, ConstantData.DistanceCoordinateRound, ConstantData.DistanceUnit, true);
        }
        public static void SetValue(string keyName, string valueName, Distance input, DistanceUnit unit)
        {
            SetValue(keyName, valueName, input, ConstantData.DistanceCoordinateRound, unit, true);
        }

        /// <summary>
        /// With valueAdd false the value is written under valueName with no unit suffix. The public
        /// overloads always pass true, which matches the names GetValue reads.
        /// </summary>
        internal static void SetValue(string keyName, string valueName, Distance input, double keta, DistanceUnit unit, bool valueAdd)
        {
            string format = GetUnitFormat(unit) + RoundEx.GetRountPrmKeta(keta);
            string value = input.ToString(format);
            string writeValueName = valueName;
            if (valueAdd)
            {
                writeValueName += GetAddKey(unit);
            }
            RegistryMgr.SetValue(keyName, writeValueName, value);
        }
        #endregion
        #region GetUnitFormat
        internal static string GetUnitFormat(DistanceUnit unit)
        {
            switch (unit)
            {
                case DistanceUnit.Meter:
                    return "M";
                case DistanceUnit.IFeet:
                    return "I";
                case DistanceUnit.UFeet:
                    return "U";
            }
            // Any unit not listed falls back to the meter letter.
            return "M";
        }
        #endregion

        #region GetAddKey
        internal static string GetAddKey(DistanceUnit unit)
        {
            switch (unit)
            {
                case DistanceUnit.Meter:
                    return string.Empty;
                case DistanceUnit.IFeet:
                    return "-I";
                case DistanceUnit.UFeet:
                    return "-U";
            }
            // Meter and unlisted units add no suffix, so they share the bare value name.
            return string.Empty;
        }
        #endregion
    }
}
