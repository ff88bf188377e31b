// Stand-in for the outside GARTEBEX sync library: the file transfer between this machine and the
// cloud file service (GARTEBEX.DataExchange.FileManager). No service is reachable from here: a
// session is never opened (see LoginContext), so every call that needs the service fails, and the
// service shows no folders.
using System.Collections.Generic;
using GARTEBEX.DataExchange.Devices;
using GARTEBEX.DataExchange.Models;

namespace GARTEBEX.DataExchange
{
    /// <summary>クラウドとのファイル転送</summary>
    public class FileManager
    {
        /// <summary>競合時の処理方法</summary>
        public enum ConflictResolution
        {
            /// <summary>中止する</summary>
            Cancel,
            /// <summary>新しいファイルを採る</summary>
            NewerFile,
            /// <summary>古いファイルを採る</summary>
            OlderFile,
            /// <summary>日付で決める</summary>
            Datestamp,
        }

        /// <summary>同期の進捗</summary>
        public class SyncEventArgs
        {
            public SyncEventArgs(string fileName, int progress)
            {
                this.FileName = fileName;
                this.Progress = progress;
            }

            /// <summary>処理中のファイル名</summary>
            public string FileName { get; private set; }

            /// <summary>進捗</summary>
            public int Progress { get; private set; }
        }

        public delegate void SyncEventHandler(SyncEventArgs e);

        /// <summary>同期の進捗を知らせる</summary>
        public event SyncEventHandler SyncHandler;

        /// <summary>サービス上のフォルダ一覧(サービスに届かないので空)</summary>
        public List<SyncFileInfo> GetDirectories(TCCDevice remote)
        {
            return new List<SyncFileInfo>();
        }

        /// <summary>同期するファイルの一覧(リモート側が読めないので null)</summary>
        public List<SyncFileInfo> GetSyncList(LocalDevice local, TCCDevice remote, string[] filter)
        {
            return null;
        }

        /// <summary>ファイルを同期する(サービスに届かないので失敗)</summary>
        public bool Syncfiles(LocalDevice local, TCCDevice remote, List<SyncFileInfo> files, ConflictResolution conflict, out List<SyncFileInfo> conflictFiles)
        {
            conflictFiles = new List<SyncFileInfo>();
            return false;
        }

        /// <summary>ファイルをダウンロードする(サービスに届かないので失敗)</summary>
        public bool DownloadFile(LocalDevice local, TCCDevice remote, SyncFileInfo file)
        {
            return false;
        }

        /// <summary>ファイルをアップロードする(サービスに届かないので失敗)</summary>
        public bool UploadFile(LocalDevice local, TCCDevice remote, SyncFileInfo file)
        {
            return false;
        }
    }
}
