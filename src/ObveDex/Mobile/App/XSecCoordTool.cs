/*
 * Asks whether to end the cross-section coordinate editing module and returns true only for a Yes
 * answer; any other dialog result returns false.
 */
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    class XSecCoordTool {
        /// <summary>
        /// モジュールを終わっていいか確認ウィンドウ
        /// </summary>
        /// <returns>終了していいか true:終了する false:終了しない</returns>
        internal static bool AskEndModule() {
            if (DialogResult.Yes == MesBox.Show(Properties.Resources.QueMes_EndXSecCoordEdit, MessageBoxIcon.Question)) {
                return true;
            }
            return false;
        }
    }
}
