using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 同期ツールスタティッククラス
    /// </summary>
    public static class SyncTool
    {
        /// <summary>
        /// TCCパスを取得するメソッド
        /// </summary>
        /// <param name="prm"></param>
        /// <returns></returns>
        public static string GetTCCRemotePath(SynchroPrmIO prm)
        {
            var ret = string.Empty;
            if (prm == null) return ret;

            var tccName = prm.TCCDeviceID;
            if (!string.IsNullOrEmpty(prm.TCCWorkGroup))
            {
                // With work group "G" and device "D" this gives "/G/D/Brimeto SCS900 Data".
                ret = '/' + prm.TCCWorkGroup
                            + '/' + tccName + _TCCDirectoryName;
            }
            else
            {
                // Without a work group the path is "/D/Brimeto SCS900 Data" for device "D".
                ret = '/' + tccName + _TCCDirectoryName;
            }

            return ret;
        }

        #region private定数

        private static readonly string _TCCDirectoryName = "/Brimeto SCS900 Data";

        #endregion
    }
}
