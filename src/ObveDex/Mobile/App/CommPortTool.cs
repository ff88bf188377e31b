/*
 * Holds a connection helper for the TS communication unit.
 */
using System.Windows.Forms;

using ObveDex.Mobile;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class CommPortTool
    {
        /// <summary>
        /// トータルステーションへの自動接続の結果を返す
        /// </summary>
        /// <param name="tsControl">TS通信ユニット</param>
        /// <returns>常に true</returns>
        public static bool AutoConnect(TSControl tsControl)
        {
            // The argument is not used, and the method always reports a successful connection.
            return true;
        }

    }
}
