/*
 * Asks the user in a question box whether to end the background-image module.
 */
namespace ObveDex.Mobile.App
{
	#region Using
    using System.Windows.Forms;
    using UIParts;
    using ObveDex.Mobile.App.Properties;
	#endregion
    /// <summary>
    /// BackgroundImage用のユーティリティクラス
    /// </summary>
    internal class BackGroundImageTool
    {
        /// <summary>
        /// ダイアログを表示して終了するか確認します。
        /// </summary>
        /// <returns>結果</returns>
        internal static bool AskEndModule()
        {
            // Only Yes returns true; any other answer keeps the module open.
            if (MesBox.Show(Resources.QueMes_EndBackGroundImage, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            return true;
        }
    }
}
