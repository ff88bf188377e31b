// Stand-in for the outside GARTEBEX sync library: its helpers for the calling program
// (GARTEBEX.DataExchange.Utilities.BTHelper, MainThreadInvoker).
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using GARTEBEX.DataExchange.Models;

namespace GARTEBEX.DataExchange.Utilities
{
    /// <summary>Bluetooth 同期の補助</summary>
    public static class BTHelper
    {
        /// <summary>
        /// ローカルのフォルダにあるファイル(下位フォルダも含む)の一覧を作ります。
        /// </summary>
        public static List<SyncFileInfo> GetLocalFiles(string localPath)
        {
            List<SyncFileInfo> files = new List<SyncFileInfo>();
            DirectoryInfo root = new DirectoryInfo(localPath);
            foreach (FileInfo file in root.GetFiles("*", SearchOption.AllDirectories))
            {
                files.Add(new SyncFileInfo
                {
                    FileName = file.Name,
                    RelativePath = file.FullName.Substring(root.FullName.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    IsDirectory = false,
                    IsRemoteFile = false,
                    ModifiedOnLocal = file.LastWriteTime,
                    Size = file.Length,
                    PhysicallyExists = true,
                });
            }
            return files;
        }
    }

    /// <summary>
    /// 同期処理の間、画面のスレッドで処理を行うための窓口(フォーム)を保持します。
    /// </summary>
    public static class MainThreadInvoker
    {
        /// <summary>画面のスレッドの窓口</summary>
        internal static Control Invoker { get; private set; }

        public static void CreateInstance(Control invoker)
        {
            Invoker = invoker;
        }

        public static void DeleteInstance()
        {
            Invoker = null;
        }
    }
}
