// Stand-in for the outside GARTEBEX sync library: the login to the cloud file service and its
// web calls (GARTEBEX.DataExchange.WebClient.*). No service is reachable from here: the login
// fails with NoNetworkConnection and the web calls end without success.
using System.Collections.Generic;
using System.Net;

namespace GARTEBEX.DataExchange.WebClient
{
    /// <summary>サービスへのログイン状態</summary>
    public class LoginContext
    {
        /// <summary>ログインの失敗理由</summary>
        public enum ErrorCode
        {
            /// <summary>エラーなし</summary>
            None,
            /// <summary>ネットワークにつながらない</summary>
            NoNetworkConnection,
            /// <summary>ログイン情報が違う</summary>
            InvalidLogin,
        }

        private static readonly LoginContext m_Instance = new LoginContext();

        /// <summary>ログイン状態(ひとつだけ)</summary>
        public static LoginContext Instance
        {
            get { return m_Instance; }
        }

        /// <summary>最後のログインの失敗理由</summary>
        public ErrorCode Error { get; private set; }

        /// <summary>使うファイルスペースのID</summary>
        internal string FileSpaceID { get; private set; }

        /// <summary>ログインする(サービスに届かないので失敗)</summary>
        public bool DoTCCLogin(string deviceID, string password, string organization, IWebProxy proxy)
        {
            this.Error = ErrorCode.NoNetworkConnection;
            return false;
        }

        /// <summary>使うファイルスペースを決める</summary>
        public void SetTCCFileSpaceID(string fileSpaceId)
        {
            this.FileSpaceID = fileSpaceId;
        }
    }

    /// <summary>ファイルスペース一覧の絞り込み</summary>
    public enum OrgFilterTCC
    {
        /// <summary>自分の組織のものだけ</summary>
        OnlyOrgArea,
    }

    /// <summary>ファイルスペース</summary>
    public class FileSpace
    {
        public string FileName { get; set; }

        public string fileSpaceId { get; set; }
    }

    /// <summary>ファイルスペース一覧</summary>
    public class FileSpaces
    {
        public List<FileSpace> filespaces { get; set; }
    }

    /// <summary>web 呼び出しの結果</summary>
    public class WebClientResult<T>
    {
        /// <summary>成功したか</summary>
        public bool EndedInSuccess { get; internal set; }

        /// <summary>結果</summary>
        public T Result { get; internal set; }
    }

    /// <summary>サービスの web 呼び出し</summary>
    public class TCCWebService
    {
        /// <summary>ファイルスペース一覧を取る(サービスに届かないので失敗)</summary>
        public WebClientResult<FileSpaces> GetFileSpaces(OrgFilterTCC filter)
        {
            return new WebClientResult<FileSpaces>();
        }
    }
}
