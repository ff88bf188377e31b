/*
 * Reads and writes a few registry values. The software name and version live under the security
 * key, each with a default, and the current target index lives under the measure key.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.DBManager;
using System.IO;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 前回情報からAppで扱うクラス群への受け渡しを行うクラス 
    /// </summary>
    /// <remarks>
    /// ジョブファイルにかかわる情報という括りのためパッケージに格納する。
    /// </remarks>
    public class JobOpenDataFromReg
    {
        #region Definition
        private const string m_RegRoot = "Settings\\Measure";
        private const string m_RegKey = "Target";
        private const string regPrismConst = "PrismConstant";
        private const string regCurrent = "CurrentTarget";

        private const string m_RegRoot_Securit = "Settings\\Security";
        private const string regVersion = "Version";
        private const string regSoftwarName = "SoftwarName";
        #endregion

        public static string SoftwarName
        {
            get
            {
                // Returns the stored name, or the default when the value is absent; the result is
                // cast to string.
                return (string)RegistryMgr.GetValue(m_RegRoot_Securit, regSoftwarName, "LANDRiV");
            }
            set
            {
                RegistryMgr.SetValue(m_RegRoot_Securit, regSoftwarName, value);
            }
        }
        public static string Version
        {
            get
            {
                return (string)RegistryMgr.GetValue(m_RegRoot_Securit, regVersion, "1.0.0.0");
            }
            set
            {
                RegistryMgr.SetValue(m_RegRoot_Securit, regVersion, value);
            }
        }
        public static int GetCuurentIndex()
        {
            // Defaults to 0; the stored value is unboxed to int.
            return (int)RegistryMgr.GetValue(m_RegRoot,regCurrent,0);
        }
        private static string GetValueName(int index)
        {
            // Builds a value name from the measure root and key plus a two-digit index; index 3
            // gives Settings\Measure\Target03.
            return Path.Combine(m_RegRoot, m_RegKey) + index.ToString("00");
        }
    }
}
