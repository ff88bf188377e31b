using System;
using System.IO;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ファイル属性操作(デバイスのファイル時刻を書き戻す)
    /// </summary>
    internal static class CeFile
    {
        /// <summary>
        /// ファイルの最終書き込み時刻を設定する
        /// </summary>
        /// <param name="path">ファイルのフルパス</param>
        /// <param name="lastWriteTime">最終書き込み時刻</param>
        internal static void SetLastWriteTime(string path, DateTime lastWriteTime)
        {
            File.SetLastWriteTime(path, lastWriteTime);
        }
    }
}
