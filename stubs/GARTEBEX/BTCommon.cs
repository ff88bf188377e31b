// Stand-in for the outside GARTEBEX sync library: the file transfer with a partner device over a
// Bluetooth serial link (GARTEBEX.DataExchange.BTCommon). There is no Bluetooth link here: no
// port is opened, no partner answers, so listings come back as failed (null) and transfers fail.
using System.Collections.Generic;
using System.IO.Ports;
using GARTEBEX.DataExchange.Models;

namespace GARTEBEX.DataExchange
{
    /// <summary>Bluetooth でのファイル転送</summary>
    public static class BTCommon
    {
        /// <summary>相手機器とつながったシリアルポート(つながる相手がないので null)</summary>
        public static SerialPort GetInstance()
        {
            return null;
        }

        /// <summary>相手のフォルダ一覧を取る(相手が応えないので null)</summary>
        public static List<SyncFileInfo> GetDirectory(SerialPort port, string remotePath, int timeout)
        {
            return null;
        }

        /// <summary>相手のファイル一覧を取る(相手が応えないので null)</summary>
        public static List<SyncFileInfo> GetFiles(SerialPort port, string remotePath, int timeout)
        {
            return null;
        }

        /// <summary>相手からファイルを受け取る(相手が応えないので失敗)</summary>
        public static bool ReceiveFile(SerialPort port, string remotePath, int timeout)
        {
            return false;
        }

        /// <summary>相手へファイルを送る(相手が応えないので失敗)</summary>
        public static bool SendFile(SerialPort port, SyncFileInfo file, int timeout, bool overwrite)
        {
            return false;
        }
    }
}
