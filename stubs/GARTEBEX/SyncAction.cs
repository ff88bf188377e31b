// Stand-in for the outside GARTEBEX sync library: what a synchronisation does with one file
// (GARTEBEX.DataExchange.Models.SyncAction).
namespace GARTEBEX.DataExchange.Models
{
    /// <summary>同期処理の種類</summary>
    public enum SyncAction
    {
        /// <summary>何もしない</summary>
        NoAction,
        /// <summary>変更なし</summary>
        NoChange,
        /// <summary>アップロードする</summary>
        Upload,
        /// <summary>ダウンロードする</summary>
        Download,
        /// <summary>アップロード対象</summary>
        Uploading,
        /// <summary>ダウンロード対象</summary>
        Downloading,
        /// <summary>競合</summary>
        Conflict,
    }
}
