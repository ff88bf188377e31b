/*
 * Exposes a native ZModem file-transfer library over a serial port to managed code through
 * P/Invoke, and defines an exception that carries an integer error code from it. A session is a
 * handle obtained from Open, passed to every other call and released with Close; the doc comments
 * require it to be used only on the thread that opened it. After SetupComm configures the line,
 * export goes through SetupExport, ClearExportFileList, AddExportFile for each file, then Export.
 * Import goes through SetupImport, then Import. Progress and file-write notifications come back
 * through the ZProgressReportCallback and ZWriteFileCallback delegates.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObveDex.Mobile.DataExchange.RemoteFile
{
    /// <summary>
    /// ZModem例外。
    /// </summary>
    public class ZModemException : Exception
    {
        ///////////////////////////////////////////////////////////////////////////
         /// <summary>
         /// ZModemAPIの例外クラスのコンストラクタ。
         /// </summary>
         ///////////////////////////////////////////////////////////////////////////
        public ZModemException()
        {

            // With no code supplied, ErrorCode is set to -199. The value is negative, so it
            // matches the native convention that -1 and below mean failure, and code that checks
            // only the sign still treats it as an error.
            this.ErrorCode = -199;
        
        }
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ZModemAPIの例外クラスのコンストラクタ。
        /// </summary>
        /// <param name="result">エラーコード</param>
        ///////////////////////////////////////////////////////////////////////////
        public ZModemException(int result)
        {
            // The result is stored unchanged, with no check that it is negative. Whatever the
            // caller passes, including a value returned straight from a ZModemAPI call, becomes
            // ErrorCode.
            this.ErrorCode = result;
        }
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// エラーコード。<br />
        /// ・ＭｉｎＲｘｌ@Exchange.exe仕様書参照。
        /// </summary>
        ///////////////////////////////////////////////////////////////////////////
        public int ErrorCode { get; set; }
    }

    /// <summary>
    /// Most entry points return 0 for success and -1 or below for an error code, so callers test
    /// the sign of the result. GetWriteData instead returns the cumulative byte count written for
    /// the current file. GetLastFile returns a length that includes the terminator: call it first
    /// with a null buffer to learn the size, then again with a StringBuilder of that capacity. Open
    /// returns an IntPtr that, per its doc comment, may hold an error code rather than a handle, so
    /// check its value before use. Delegates passed to the setup calls become native function
    /// pointers. They must stay referenced while native code may invoke them, or the garbage
    /// collector can reclaim them.
    /// </summary>
    internal class ZModemAPI
    {
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ZModemプロトコルクラスを使用するためのオブジェクトの生成。<br /> 
        /// ・他の関数を使用する前に、最初に呼んで使用するためのオブジェクトを生成すること。<br /> 
        /// ・ZModemプロトコルクラスの使用はこの関数を呼んだスレッドで行うこと。
        /// </summary>
        /// <param name="portName">ポート名</param>
        /// <returns> -1～：オブジェクトハンドル -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemOpen", CharSet = CharSet.Unicode)]
        public static extern IntPtr Open  (string portName);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// ZModemプロトコルクラスを使用するためのオブジェクトの解放。<br /> 
        /// ・ZModemプロトコルクラスの使用をやめるとき呼んで使用するためのオブジェクトを解放すること。<br />
        /// ・ZModemプロトコルクラスの使用が終了したときには必ずこの関数を呼ぶこと。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <returns> 0：正常終了 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemClose")]
        public static extern Int32 Close  (IntPtr hZM);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// シリアル通信の開始処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="baudRate">通信速度(bps)。</param>
        /// <param name="stopBits">
        /// ストップビット。 
        /// ・1：１ビット(デフォルト)
        /// </param>
        /// <param name="parity">
        /// パリティ。 
        /// ・0：なし(デフォルト)
        /// </param>
        /// <param name="flowCtrl">
        /// フロー制御。 
        /// ・1：RTS/CTSハードウェアフロー制御(デフォルト) 
        /// </param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemSetupComm")]
        public static extern Int32 SetupComm(IntPtr hZM, UInt32 baudRate, UInt32 stopBits, UInt32 parity, UInt32 flowCtrl);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 出力時の設定処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="homeDir">転送を行うフォルダパス。(例"\\XXX\XXXX")</param>
        /// <param name="maxPacketSize">
        /// 送信時の最大のパケットサイズ(バイト単位で指定)。 
        /// ・0を指定した場合1024となる。(SDカード最適化の場合0を指定)
        /// </param> 
        /// <param name="progress">送信時の進捗を通知するコールバック関数。</param>
        /// <returns> 0:Export成功 -1以下：エラーコード。</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemSetupExport", CharSet = CharSet.Unicode)]
        public static extern Int32 SetupExport  (IntPtr hZM, string homeDir, UInt32 maxPacketSize, ZProgressReportCallback progress);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 転送ファイルリストのクリア。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <returns> 0:Export成功 -1以下：エラーコード。</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemClearExportFileList")]
        public static extern Int32 ClearExportFileList  (IntPtr hZM);   
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 転送ファイルの追加。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="fileName">転送ファイル名。(例"XXX.txt")</param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemAddExportFile", CharSet = CharSet.Unicode)]
        public static extern Int32 AddExportFile    (IntPtr hZM, string fileName);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Export処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemExport")]
        public static extern Int32 Export           (IntPtr hZM);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 入力時の設定処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="homeDir">転送を行うフォルダパス。(例"\\XXX\XXXX")</param>
        /// <param name="maxPacketSize">
        /// 送信時の最大のパケットサイズ(バイト単位で指定)。 
        /// ・0を指定した場合1024となる。(SDカード最適化の場合0を指定)
        /// </param> 
        /// <param name="progress">送信時の進捗を通知するコールバック関数。</param>
        /// <param name="writeFile">書き込み時の通知するコールバック関数。</param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemSetupImport", CharSet = CharSet.Unicode)]
        public static extern Int32 SetupImport  (IntPtr hZM, string homeDir, UInt32 maxPacketSize, ZProgressReportCallback progress, ZWriteFileCallback writeFile);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Import処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemImport")]
        public static extern Int32 Import           (IntPtr hZM);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Import時に書き込んだデータを取得する。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="buf">書き込んだデータを保存する。</param>
        /// <param name="bufSize">バッファサイズ</param>
        /// <returns>1つのファイルの書き込んだ累積のデータ数</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemGetWriteData")]
        public static extern UInt32 GetWriteData    (IntPtr hZM, [Out] byte[] buf, UInt32 bufSize);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 送受信動作中にデータ送受信をキャンセルする処理。<br />
        /// ・メインスレッドから呼ぶための関数、送受信処理ができない。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <returns> 0:Export成功 -1以下：エラーコード</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemCancelTransfer")]
        public static extern Int32 CancelTransfer(IntPtr hZM);
        ///////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 最後に転送したファイルの実際のファイル名を取得する処理。
        /// </summary>
        /// <param name="hZM">ZModemプロトコルクラスを使用するためのオブジェクトのハンドル</param>
        /// <param name="buf">バッファ(NULLを指定した場合は、必要なバッファサイズが返る)</param>
        /// <param name="bufSize">バッファサイズ(文字数)(「'\0'」を含む)</param>
        /// <returns> -1以下：エラーコード 0～：バッファサイズ(文字数)(「'\0'」を含む)</returns>
        ///////////////////////////////////////////////////////////////////////////
        [DllImport("NTProtocol.dll", EntryPoint = "NTZModemGetLastFile")]
        public static extern Int32 GetLastFile (IntPtr hZM, StringBuilder buf, UInt32 bufSize);
    }
}
