/*
 * Issues and checks authorization codes tied to the device serial number. GetDefaultAuthCode
 * builds a code from the serial tail, the default package type 1 and version 10, saves it through
 * AuthCodePrmIO and applies that package. CheckPassCode decodes an entered code and applies its
 * package only when its serial and version match. Both paths end in UpdateRegistry, which writes
 * the package and resets the main menu's page and category only when the package changes.
 */
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 認証コードチェック
    /// </summary>
    static class AuthCheck
    {
        #region "DEFINE METHODS"

        /// <summary>箱の順番</summary>
        private static readonly string[] ShufflePattern = { "<SHUFFLE_PATTERN_1>", "<SHUFFLE_PATTERN_2>", "<SHUFFLE_PATTERN_3>", "<SHUFFLE_PATTERN_4>", "<SHUFFLE_PATTERN_5>", "<SHUFFLE_PATTERN_6>", "<SHUFFLE_PATTERN_7>", "<SHUFFLE_PATTERN_8>" };
        /// <summary>認証バージョン</summary>
        private const int AuthorizationVersion = 10;

        #endregion

        #region "PROPERTIES POINT"

        /// <summary>
        /// 標準パッケージ
        /// </summary>
        private static int DefaultType
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// 登録番号（シリアル番号）を取得します。
        /// </summary>
        private static string SerialNumber
        {
            get
            {
                string strSno = DeviceInfo.GetSerialNumber();

                string strReturnSno = strSno;
                // Only the last six characters are used; for example a serial "ABC1234567" yields
                // "234567", and a serial shorter than six characters is used whole.
                if (strSno.Length >= 6)
                {
                    strReturnSno = strSno.Substring(strSno.Length - 6);
                }
                return strReturnSno;
            }
        }
        #endregion

        #region "PUBLIC METHODS"

        /// <summary>
        /// 認証チェック
        /// </summary>
        /// <returns></returns>
        public static bool CheckPassword()
        {
            //デフォルト設定
            GetDefaultAuthCode();
            // The generated code is not used here; the call matters for its side effects of saving
            // the code and applying the default package.
            return true;
        }

        /// <summary>
        /// 認証コードのチェックを行います。
        /// </summary>
        /// <param name="inputPasscode"></param>
        /// <returns></returns>
        public static bool CheckPassCode(string inputPasscode)
        {
            Encript key = new Encript(ShufflePattern);
            string strSno = string.Empty;
            int newAuthType = 0;
            int version = 0;
            // Encript is built with the same ShufflePattern that GetDefaultAuthCode uses, and
            // ReverseFromPassCode fills the serial, package type and version through the ref
            // arguments.
            key.ReverseFromPassCode(inputPasscode, ref strSno, ref newAuthType, ref version);

            // Both the six-character serial tail and AuthorizationVersion (10) must match; on a
            // mismatch nothing is written and false is returned.
            if ( (strSno == SerialNumber) && (version == AuthorizationVersion) )
            {
                UpdateRegistry(newAuthType);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public static string GetDefaultAuthCode()
        {
            Encript key = new Encript(ShufflePattern);
            string strAuthorizedCode = key.GeneratePassCode(SerialNumber, DefaultType, AuthorizationVersion);

            AuthCodePrmIO.Write(strAuthorizedCode);

            UpdateRegistry(DefaultType);

            return strAuthorizedCode;
        }

        #endregion
        
        #region "COMMON METHODS"

        public static void UpdateRegistry(int newPackage)
        {
            int nowPack = (int) AppPackageTool.Package;
            // The registry writes and menu reset happen only on an actual change, so re-applying
            // the current package, as GetDefaultAuthCode does with DefaultType 1 on each call,
            // leaves ActivePage and Category untouched.
            if (nowPack != newPackage)
            {
                RegistryMgr.SetValue(AppMainData.RegKey_Security, "Package", newPackage);
                AppPackageTool.Reset();
                RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "ActivePage", 0);	//新しい認証番号の際は、次回起動時必ずカテゴリを表示しておく
                RegistryMgr.SetValue(AppMainData.RegKey_MainMenu, "Category", 0);	//新しい認証番号の際は、次回起動時必ずカテゴリを表示しておく
            }
        }

        #endregion
    }
}
