/*
 * Reads, writes and deletes values under HKEY_CURRENT_USER, building each key path by prefixing
 * the caller's relative path with RegistryRoot. RegistryRoot and ApplicationName are process-wide
 * settings that keep their first non-null assignment, so RegistryRoot should be set before other
 * calls; until then, the relative path is used as it is. Each method opens a key, uses it and
 * closes it within the same call.
 */
using Microsoft.Win32;

namespace ObveDex.Mobile.Common
{
    public static class RegistryMgr
    {
        #region プロパティ
        /// <summary>
        /// レジストリのルート名
        /// </summary>
        public static string RegistryRoot
        {
            get { return m_RegistryRoot; }
            // Once a non-null value is stored, later assignments are ignored; assigning null
            // leaves the property open for a later value.
            set
            {
                if (m_RegistryRoot == null)
                    m_RegistryRoot = value;
            }
        }
        private static string m_RegistryRoot;

        /// <summary>
        /// アプリケーション名
        /// </summary>
        public static string ApplicationName
        {
            get { return m_ApplicationName; }
            set
            {
                if (m_ApplicationName == null)
                    m_ApplicationName = value;
            }
        }
        private static string m_ApplicationName;
        #endregion

        /// <summary>
        /// レジストリから、値を取得する
        /// </summary>
        /// <param name="localKey">レジストリパス</param>
        /// <param name="value">レジストリキー</param>
        /// <returns>レジストリキーに保存されている値</returns>
        public static object GetValue(string localKey, string value)
        {
            return GetValue(localKey, value, null);
        }

        /// <summary>
        /// レジストリから、値を取得する
        /// </summary>
        /// <param name="localKey">レジストリパス</param>
        /// <param name="value">レジストリキー</param>
        /// <param name="defaultData">既定値</param>
        /// <returns>レジストリキーに保存されている値。保存されていない場合は、既定値を返す</returns>
        public static object GetValue(string localKey, string value, object defaultData)
        {
            // Plain concatenation inserts no separator, so the backslash between the root and the
            // local path must already be part of one of the strings.
            string keyPath = m_RegistryRoot + localKey;

            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
            object retObj = null;

            if (regKey != null)
            {
                // GetValue returns null for an absent value, which then falls back to defaultData
                // below; if defaultData is null, the result stays null.
                retObj = regKey.GetValue(value);
                regKey.Close();
            }

            // データが存在しない場合は、デフォルトの値を返す
            if (retObj == null && defaultData != null)
                retObj = defaultData;

            return retObj;
        }

        /// <summary>
        /// Returns the names of the values stored directly in the key, obtained through
        /// GetValueNames, or an empty array when the key does not exist.
        /// </summary>
        public static string[] GetSubKeyNames(string localKey)
        {
            string keyPath = m_RegistryRoot + localKey;
            RegistryKey subKey = Registry.CurrentUser.OpenSubKey(keyPath, true);
            if (subKey != null)
            {
                string[] keyNames = subKey.GetValueNames();
                subKey.Close();
                return keyNames;
            }
            return new string[0];
        }

        /// <summary>
        /// 値をレジストリに保存する
        /// </summary>
        /// <param name="localKey">レジストリパス</param>
        /// <param name="value">レジストリキー</param>
        /// <param name="data">変更する値。nullの場合、レジストリキーを削除する</param>
        public static void SetValue(string localKey, string value, object data)
        {
            string keyPath = m_RegistryRoot + localKey;

            RegistryKey regKey = Registry.CurrentUser.OpenSubKey(keyPath, true);

            // A missing key is created first, so even a delete request with null data leaves the
            // key path in place.
            if (regKey == null)
                regKey = Registry.CurrentUser.CreateSubKey(keyPath);

            if (data == null)
            {
                // RegistryKey.DeleteValue throws when the value is absent, so this check makes
                // deleting a missing value a no-op.
                if (regKey.GetValue(value) != null)
                    regKey.DeleteValue(value);
            }
            else
                regKey.SetValue(value, data);

            regKey.Close();
        }

        /// <summary>
        /// 指定キー以下のキーを削除する
        /// </summary>
        /// <param name="subkey">削除するキー</param>
        public static void DeleteSubKeyTree(string subkey)
        {
            // Every exception, for example one for a key that does not exist, is swallowed, so the
            // caller gets no sign of failure.
            try
            {
                string keyPath = m_RegistryRoot + subkey;
                Registry.CurrentUser.DeleteSubKeyTree(keyPath);
            }
            catch
            {
            }
        }
    }
}
