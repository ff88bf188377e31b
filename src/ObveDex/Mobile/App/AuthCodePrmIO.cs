/*
 * Holds the authorization code and moves it to and from the AuthorizationCode value under the
 * security registry key; the static Write does a read, replace and write in one call.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    class AuthCodePrmIO
    {
        #region "DEFINE METHODS"

        /// <summary>認証コードのレジストリ名</summary>
        private const string RegAuthorizationCode = "AuthorizationCode";
        #endregion

        #region "PROPERTIES METHODS"

        /// <summary>
        /// 認証番号
        /// </summary>
        public string AuthorizationCode
        {
            get { return m_AuthorizationCode; }
            set { m_AuthorizationCode = value; }
        }
        #endregion

        #region "PUBLIC METHODS"

        public void Read()
        {
            // A missing registry value gives an empty string, the same as the field's initial
            // value.
            m_AuthorizationCode = (string)RegistryMgr.GetValue(AppMainData.RegKey_Security, RegAuthorizationCode, string.Empty);
        }

        /// <summary>レジストリへの書込み</summary>
        public void Write()
        {
            RegistryMgr.SetValue(AppMainData.RegKey_Security, RegAuthorizationCode, m_AuthorizationCode);
        }

        public static void Write(string inputPasscode)
        {
            // Only the code is replaced before writing back; the instance is discarded after
            // Write.
            AuthCodePrmIO io = new AuthCodePrmIO();
            io.Read();

            io.AuthorizationCode = inputPasscode;

            io.Write();
        }
        #endregion

        #region "PRIVATE MEMBERS"

        /// <summary>認証番号</summary>
        private string m_AuthorizationCode = string.Empty;

        #endregion
    }
}
