// Stand-in for the outside GARTEBEX sync library: the description of one file or folder taking
// part in a synchronisation (GARTEBEX.DataExchange.Models.SyncFileInfo).
using System;

namespace GARTEBEX.DataExchange.Models
{
    /// <summary>同期対象のファイル情報</summary>
    public class SyncFileInfo
    {
        /// <summary>ファイル名(フォルダ名)</summary>
        public string FileName { get; set; }

        /// <summary>同期のルートからの相対パス</summary>
        public string RelativePath { get; internal set; }

        /// <summary>フォルダか</summary>
        public bool IsDirectory { get; set; }

        /// <summary>リモート側のファイルか</summary>
        public bool IsRemoteFile { get; set; }

        /// <summary>ローカル側の更新日時(ローカル側にない時は null)</summary>
        public DateTime? ModifiedOnLocal { get; set; }

        /// <summary>リモート側の更新日時(リモート側にない時は null)</summary>
        public DateTime? ModifiedOnRemote { get; set; }

        /// <summary>ファイルサイズ(バイト)</summary>
        public long Size { get; internal set; }

        /// <summary>ローカル側に実体があるか</summary>
        public bool PhysicallyExists { get; internal set; }

        /// <summary>同期で行う処理</summary>
        public SyncAction Action { get; set; }
    }
}
