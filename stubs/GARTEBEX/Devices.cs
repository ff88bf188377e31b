// Stand-in for the outside GARTEBEX sync library: the two ends of a cloud synchronisation, a
// folder on this machine and a folder on the cloud file service
// (GARTEBEX.DataExchange.Devices.LocalDevice / TCCDevice).
namespace GARTEBEX.DataExchange.Devices
{
    /// <summary>ローカル側のフォルダ</summary>
    public class LocalDevice
    {
        public LocalDevice(string path)
        {
            this.Path = path;
        }

        /// <summary>フォルダのパス</summary>
        internal string Path { get; private set; }
    }

    /// <summary>クラウドのファイルサービス上のフォルダ</summary>
    public class TCCDevice
    {
        public TCCDevice(string path)
        {
            this.Path = path;
        }

        /// <summary>サービス上のパス</summary>
        internal string Path { get; private set; }
    }
}
