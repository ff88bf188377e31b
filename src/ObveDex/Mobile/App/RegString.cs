/*
 * Reads and writes user strings as named values under one class-ID key in the registry's classes
 * root. Both public methods open that key through GetRegistryKey and turn the index into a value
 * name through GetValueName. Each call closes the key after touching one value.
 */
using Microsoft.Win32;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// BluetoothƒL[ƒ{[ƒhƒƒbƒNƒŒƒWƒXƒgƒŠƒNƒ‰ƒX
    /// </summary>
    public class RegString
    {
        private const string ClsID_NTKEYPAD = "{2A54F933-CF3A-4C8D-8DF4-051438F5748E}";
        
        /// <summary>
        /// worżŽŸŽè’i“o˜^•¶Žš—ñŽæ“¾
        /// </summary>
        /// <param name="id">0UsrRegstr1,1UsrRegstr2,2UsrRegstr3 ... 11UsrRegstr12</param>
        public static string GetRegString(int id)
        {
            RegistryKey regkey = null;
            string key = string.Empty;
            GetRegistryKey(ref regkey, ref key);

            string regString = string.Empty;
            // OpenSubKey returns null when the key does not exist, so a missing key yields
            // string.Empty. A missing value name yields null from GetValue, and a stored
            // non-string value makes the cast throw.
            if (regkey != null)
            {
                string valueName = GetValueName(id);
                regString = (string)regkey.GetValue(valueName);
                regkey.Close();
            }

            return regString;
        }

        private static void GetRegistryKey(ref RegistryKey regkey, ref string key)
        {
            key = @"CLSID\" + ClsID_NTKEYPAD;
            // The key is opened writable because SetRegString writes through this same handle.
            regkey = Registry.ClassesRoot.OpenSubKey(key, true);
        }

        private static string GetValueName(int id)
        {
            // Index 0 maps to UsrRegstr1 and 11 to UsrRegstr12. The index is not range-checked, so
            // -1 gives UsrRegstr0 and 12 gives UsrRegstr13.
            int iNo = id + 1;
            string valueName = "UsrRegstr" + iNo.ToString();
            return valueName;
        }

        /// <summary>
        /// worżŽŸŽè’i“o˜^•¶Žš—ñÝ’è
        /// </summary>
        /// <param name="id">0UsrRegstr1,1UsrRegstr2,2UsrRegstr3 ... 11UsrRegstr12</param>
        /// <param name="regStr">“o˜^•¶Žš—ñ</param>
        public static void SetRegString(int id, string regStr)
        {
            RegistryKey regkey = null;
            string key = string.Empty;
            GetRegistryKey(ref regkey, ref key);

            if (regkey == null)
            {
                // This runs only when opening failed; CreateSubKey creates the key path and
                // returns a handle that SetValue can write through.
                regkey = CreateSubKey(key);
            }

            string valueName = GetValueName(id);
            regkey.SetValue(valueName, regStr);
            regkey.Close();
        }

        private static RegistryKey CreateSubKey(string key)
        {
            return Registry.ClassesRoot.CreateSubKey(key);
        }
    }
}
