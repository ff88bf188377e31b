/*
 * Opens a modal log viewer: ShowDialog stores the given path in a new LogViewData, which also
 * carries default log settings, then shows a LogPageManager built from it and disposes it once the
 * dialog closes.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    internal class LogViewData
    {
        public string LogFile { get; set; }
        /// <summary>
        /// Created with each instance and exposed without a setter, so callers can change its
        /// contents but cannot replace it.
        /// </summary>
        private LogSettings settingsField = new LogSettings();
        public LogSettings LogSetting
        {
            get
            {
                return this.settingsField;
            }
        }
    }
    /// <summary>
    /// ログ表示画面のビュー
    /// </summary>
    public class LogView
    {
        public static void ShowDialog(string logPath)
        {
            LogViewData data = new LogViewData();

            SetLogAppPath(logPath, data);

            using (LogPageManager con = new LogPageManager(data))
            {
                con.ShowDialog();
            }
        }
        /// <summary>
        /// ログファイル入力
        /// </summary>
        private static void SetLogAppPath(
            string logPath, LogViewData data)
        {
            data.LogFile = logPath;
        }
    }
}
