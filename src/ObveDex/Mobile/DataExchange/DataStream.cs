/*
 * Gives one line-oriented read and write interface over three transports chosen at construction: a
 * local file, a serial port, or a ZMODEM remote-file transfer. File reads take bytes straight from
 * a FileStream. Serial reads refill m_readBuffer from the port after DataReceived signals
 * m_readStringEvent, optionally pacing the device with XON/XOFF. For ZMODEM, ZModemAPI.Import runs
 * on a background thread whose write callback pushes bytes into a locked shared queue, which the
 * reader drains into its own queue. Every reader ends a line at LF (0x0A), caps its length near
 * MAX_LENGTH and decodes it as Shift_JIS. Setting Cancel wakes blocked readers and writers; Close
 * releases the transport-specific resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using ObveDex.Mobile.DataExchange.RemoteFile;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// Stream(File,Serial,Zmodem)クラス
    /// </summary>
    public class DataStream
    {
        /// <summary>
        /// Software flow-control characters, each sent as a single char to let the device resume or
        /// pause sending.
        /// </summary>
        const char XON_CODE = '\x11';
        const char XOFF_CODE = '\x13';

        /// <summary>
        /// Per-line byte limit; the readers throw ERR_FORMAT on longer lines. In serial mode it
        /// also caps how many bytes one refill pulls from the port.
        /// </summary>
        const int MAX_LENGTH = 512;
        /// <summary>
        /// Queue capacity. ZModemEnqueueWriteData holds the transfer thread while the shared queue
        /// contains at least this many items.
        /// </summary>
        const int MAX_ZMODEM_BUFSIZE = 2048;
        /// <summary>
        /// Packet size passed to ZModemAPI.SetupImport.
        /// </summary>
        const int ZMODEM_PACKET_SIZE = 1024;

        private Stream m_stream;

        /// <summary>
        /// All text read and written is converted with Shift_JIS; a serial port is switched to it
        /// in the constructor.
        /// </summary>
        private Encoding m_encode_sjis = Encoding.GetEncoding("shift_jis");

        /// <summary>
        /// Non-zero only between a successful ZModemAPI.Open and Close.
        /// </summary>
        private IntPtr m_hZM = IntPtr.Zero;                    // ZMODEMハンドル
        /// <summary>
        /// Set by the reader on cancel or failure, and by Close. Once set, ZModemEnqueueWriteData
        /// stops waiting for the queue to drain.
        /// </summary>
        private bool m_zmodemEndRequest;
        /// <summary>
        /// Holds the larger of the processed and total sizes last reported by the progress
        /// callback.
        /// </summary>
        private int m_zmodemFileSize;

        /// <summary>
        /// Set when the transfer thread finishes, or when setup fails, so that Close can wait until
        /// Import has returned.
        /// </summary>
        private ManualResetEvent m_evZModemIdle = new ManualResetEvent(false);            // アイドルタイマ動
        private readonly object m_lockZModemRcvQue = new object();                // ロック
        /// <summary>
        /// The transfer thread writes to it and the reader drains it; both do so only while holding
        /// m_lockZModemRcvQue.
        /// </summary>
        private volatile Queue<int> m_zmodemRcvQue;                            // ZMODEM側には -1 でEOFが入る
        /// <summary>
        /// Used only by the reader thread. Items are moved here in bulk so the lock is held only
        /// briefly.
        /// </summary>
        private Queue<int> m_remoteFileQue;
        /// <summary>
        /// Once the -1 marker has been taken, every later RemoteFileReadByte call returns -1 at
        /// once.
        /// </summary>
        private volatile bool m_remoteFileEOF;
        /// <summary>
        /// Stays 0 until Import returns. A non-zero value makes the reader throw.
        /// </summary>
        private int m_zmodemResult;

        private volatile Thread m_zmodemRcvThread;

        #region Zmodem
        /// <summary>
        /// Keeping these delegates in fields keeps them reachable while the native handle can still
        /// call them; Close drops them after the handle is closed.
        /// </summary>
        private ZProgressReportCallback m_zmodemProgress;
        private ZWriteFileCallback m_zmodemWriteFile;
        #endregion Zmodem

        #region ファイル
        /// <summary>
        /// Used only by GetFileSize; stays null for serial and ZMODEM streams.
        /// </summary>
        private FileInfo m_fileInfo;
        #endregion ファイル

        #region シリアル
        /// <summary>
        /// Bytes taken from the port but not yet returned; a partial line stays here between calls.
        /// </summary>
        private List<int> m_readBuffer = new List<int>();
        /// <summary>
        /// Signalled by DataReceived, by the ZMODEM thread and write callback, and by Cancel.
        /// Readers wait on it for more data.
        /// </summary>
        private AutoResetEvent m_readStringEvent;
        /// <summary>
        /// Wakes a writer held by flow control in WriteLine; Cancel sets it.
        /// </summary>
        private AutoResetEvent m_sendStringEvent;
        private bool m_sendXonXoff = true;
        #endregion シリアル

        /// <summary>
        /// 入出力ストリームタイプ
        /// </summary>
        protected StreamType m_type;
        /// <summary>
        /// 入出力ストリームタイプ
        /// </summary>
        public StreamType Type
        {
            get { return m_type; }
        }

        private BaseSerialPort m_commObject;

        /// <summary>
        /// シリアル通信ポート
        /// </summary>
        public BaseSerialPort CommObject
        {
            get { return m_commObject; }
            set { m_commObject = value; }
        }

        #region シリアル
        private bool m_cancel;

        /// <summary>
        /// Setting true also aborts an active ZMODEM transfer. With either value, both wait events
        /// are signalled, so a blocked reader or writer wakes up and sees the flag.
        /// </summary>
        public bool Cancel
        {
            set
            {
                m_cancel = value;
                if (m_cancel)
                {
                    if (Type == StreamType.RemoteFile)
                    {
                        if (m_hZM != IntPtr.Zero)
                        {
                            ZModemAPI.CancelTransfer(m_hZM);
                        }
                    }
                }
                if (m_readStringEvent != null)
                {
                    m_readStringEvent.Set();
                }
                if (m_sendStringEvent != null)
                {
                    m_sendStringEvent.Set();
                }
            }
        }

        private bool m_endCode;

        /// <summary>
        /// Within this class it is only ever set to true, by the serial readers, when an EOF byte
        /// (0x1A) appears in the scanned part of the buffer.
        /// </summary>
        public bool EndCode
        {
            get { return m_endCode; }
            set { m_endCode = value; }
        }

        private bool m_xonxoff;
        /// <summary>
        /// When true, the serial readers send XON before each refill and DataReceived sends XOFF
        /// when data arrives.
        /// </summary>
        public bool XonXoff
        {
            get { return m_xonxoff; }
            set { m_xonxoff = value; }
        }

        private bool m_writeDelayEnabled;
        /// <summary>
        /// Enables the pause in WriteLine based on CommObject.WriteDelay after a serial write.
        /// </summary>
        public bool WriteDelayEnabled
        {
            get { return m_writeDelayEnabled; }
            set { m_writeDelayEnabled = value; }
        }
        #endregion

        /// <summary>
        /// The port's encoding before the switch to Shift_JIS; Close restores it.
        /// </summary>
        private Encoding m_oldEndcoding;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="path">パス名;シリアルのときは何も入れない</param>
        /// <param name="mode">入出力モード</param>
        /// <param name="access">アクセス方法</param>
        /// <param name="type">入出力ストリーム</param>
        /// <param name="commObject">通信オブジェクト
        /// シリアルのときは選択されたデバイスを入れる。Zmodemのときはnull</param>
        /// <param name="zmodemPortName">Zmodemのみ使用　通信ポート名</param>
        public DataStream(string path, FileMode mode, FileAccess access, StreamType type,
            BaseSerialPort commObject,
            string zmodemPortName)
        {
            // CommObject stays null for File and RemoteFile streams, and for Serial when no device
            // is given.
            CommObject = null;

            switch (type)
            {
                case StreamType.File:
                    m_stream = new FileStream(path, mode, access);

                    // Captured only so that GetFileSize can report the file's length.
                    m_fileInfo = new FileInfo(path);
                    break;

                case StreamType.Serial:
                case StreamType.RemoteFile:
                    #region 通信オブジェクト初期化
                    // Created for both Serial and RemoteFile, because the readers, Cancel and
                    // Close rely on them.
                    m_readStringEvent = new AutoResetEvent(false);
                    m_sendStringEvent = new AutoResetEvent(false);
                    m_readBuffer.Clear();

                    if (type == StreamType.RemoteFile)
                    {
                        m_zmodemProgress = new ZProgressReportCallback(ZModemProgressReport);
                        m_zmodemWriteFile = new ZWriteFileCallback(ZModemWriteFile);
                        // A zero handle means the open failed; nothing else has been allocated
                        // yet, so the constructor simply throws.
                        m_hZM = ZModemAPI.Open(zmodemPortName);	    // Zmodム初期化
                        if (m_hZM == IntPtr.Zero)
                        {
                            throw new Exception();
                        }
                        // If setup or the thread start fails, the handle is closed and the idle
                        // event set, so nothing later waits on a thread that never ran.
                        try
                        {
                            if (ZModemAPI.SetupImport(m_hZM, "", ZMODEM_PACKET_SIZE, m_zmodemProgress, m_zmodemWriteFile) != 0)
                            {
                                throw new Exception();
                            }
                            // Reset so that Close blocks until this new thread signals that it has
                            // finished.
                            m_evZModemIdle.Reset();
                            m_zmodemRcvQue = new Queue<int>(MAX_ZMODEM_BUFSIZE);
                            m_remoteFileQue = new Queue<int>(MAX_ZMODEM_BUFSIZE);
                            m_remoteFileEOF = false;
                            m_zmodemRcvThread = new Thread(ZModemThreadProc);
                            // A background thread does not keep the process alive if the transfer
                            // is still blocked in native code.
                            m_zmodemRcvThread.IsBackground = true;
                            m_zmodemRcvThread.Start();
                        }
                        catch
                        {
                            ZModemAPI.Close(m_hZM); ;
                            m_hZM = IntPtr.Zero;
                            m_evZModemIdle.Set();
                            throw;
                        }
                        // RemoteFile does not use CommObject; the port is addressed by name
                        // through ZModemAPI.
                        break;
                    }

                    if (commObject != null)
                    {
                        CommObject = commObject;
                        // Close undoes both the subscription and the encoding change.
                        CommObject.DataReceived += new SerialDataReceivedEventHandler(DataStream_DataReceived);
                        m_oldEndcoding = CommObject.Encoding;
                        CommObject.Encoding = m_encode_sjis;
                    }
                    #endregion
                    break;
                default:
                    // Any other type is rejected; m_type is assigned only after a successful
                    // setup.
                    throw new Exception();
            }
            
            m_type = type;
        }

        /// <summary>
        /// 行データ取得
        /// </summary>
        /// <returns>行データ</returns>
        public string ReadLine()
        {
            // A timeout of -1 means wait without limit; only the serial reader uses the timeout.
            return ReadLine(-1);
        }

        /// <summary>
        /// 行データ取得
        /// </summary>
        /// <param name="timeout">タイムアウト[msec]:シリアルのときのみ(-1でタイムアウト無し)</param>
        /// <returns>行データ</returns>
        public string ReadLine(int timeout)
        {
            // Any type other than Serial or RemoteFile is read as a local file.
            string ret = string.Empty;

            if (Type == StreamType.Serial)
            {
                ret = ReadLineForSerial(timeout);
            }
            else if (Type == StreamType.RemoteFile)
            {
                ret = ReadLineForRemoteFile(timeout);
            }
            else
            {
                ret = ReadLineForFile(timeout);
            }

            return ret;
        }

        /// <summary>
        /// 行データ取得(ファイル)
        /// </summary>
        /// <returns>行データ</returns>
        private string ReadLineForFile(int timeout)
        {
            // Reads one byte at a time until LF or end of file, keeping the CR/LF in the result;
            // at end of file with nothing read it returns an empty string. The 512th byte throws
            // before the LF test, so the longest accepted line is 511 bytes: 509 characters plus
            // CR LF works, 510 plus CR LF throws ERR_FORMAT.
            byte[] endcode = new byte[MAX_LENGTH];
            int readResult;
            int count = 0;
            string str = string.Empty;
            while ((readResult = m_stream.ReadByte()) != -1)
            {
                endcode[count++] = (byte)readResult;
                if (count > MAX_LENGTH - 1)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                }
                if ((byte)readResult == 0x0A)
                {
                    break;
                }
            }
            return m_encode_sjis.GetString(endcode, 0, count);
        }


        /// <summary>
        /// 行データ取得(通信)
        /// </summary>
        /// <returns>行データ</returns>
        private string ReadLineForSerial(int timeout)
        {
            byte[] endcode = new byte[2];
            string str = string.Empty;
            bool readLoop = true;
            bool retry = false;
            try
            {
                do
                {
                    // Refills when nothing is buffered, or when the previous scan found no LF and
                    // more bytes are needed.
                    if ((m_readBuffer.Count == 0) | retry)      // バファーに残りがない(or 改行コードが見つからなかったので再取得)
                    {
                        retry = false;

                        if (m_xonxoff)
                        {
                            SendXon(CommObject);                // 受信開始
                        }
                        // Waits only when the port holds nothing. A failed wait becomes a
                        // TimeoutException, which the catches below let through unchanged.
                        if (CommObject.BytesToRead == 0)         // 既に読み込み
                        {
                            if (m_readStringEvent.WaitOne(timeout, false) == false)
                            {
                                throw new TimeoutException();
                            }
                        }

                        // Pulls at most MAX_LENGTH bytes per refill; anything beyond that stays in
                        // the port for the next round.
                        int nBuffer = CommObject.BytesToRead;
                        nBuffer = Math.Min(MAX_LENGTH, nBuffer);
                        while (nBuffer > 0)                     // 読み込みバッファにないぶんだけ受信
                        {
                            nBuffer--;
                            int value = CommObject.ReadByte();
                            m_readBuffer.Add(value);
                        }
                    }

                    // Checked after the refill, so a Cancel that woke the wait ends here as
                    // ERR_USERABORT.
                    if (m_cancel)           // 中断
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
                    }
                    int bufCount = 0;                   // バッファー内のデータ数
                    bool findEndCode = false;
                    // The scan stops at the first LF, and bufCount includes that LF. A 0x1A byte
                    // sets the end flag but does not end the line. The length test comes after the
                    // LF test, so an LF at position 513 is still accepted, while any other byte
                    // there throws ERR_FORMAT.
                    foreach (int c in m_readBuffer)     // バッファの終端検出
                    {
                        bufCount++;
                        if ((byte)c == 0x1A)            // 終端コード(EOF)
                        {
                            m_endCode = true;
                        }
                        if ((byte)c == 0x0A)            // 改行コード(0x0D 0x0A)
                        {
                            findEndCode = true;
                            break;
                        }
                        if (bufCount > MAX_LENGTH)      // エラー文字列（CR or LFが無い）
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                        }
                    }

                    // Takes the line, CR/LF included, from the front of the buffer; bytes after it
                    // stay buffered for the next call.
                    if (findEndCode)                    // 終端検出 読み込んだ行を返す
                    {
                        byte[] buf = new byte[bufCount];
                        for (int i = 0; i < bufCount; i++)
                        {
                            buf[i] = (byte)m_readBuffer[i];
                        }
                        str = m_encode_sjis.GetString(buf, 0, bufCount);
                        m_readBuffer.RemoveRange(0, bufCount);
                        readLoop = false;
                    }
                    else
                    {
                        // Forces another refill even though the buffer is not empty, because its
                        // contents hold no complete line.
                        retry = true;
                    }
                }
                while (readLoop);
            }
            catch (InvalidOperationException)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
            catch (IOException)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
            return str;
        }

        /// <summary>
        /// 行データ取得(リモートファイル)
        /// </summary>
        /// <returns>行データ</returns>
        private string ReadLineForRemoteFile(int timeout)
        {
            // Same framing and 511-byte limit as the file reader, but the bytes come from
            // RemoteFileReadByte, which blocks until transfer data arrives.
            byte[] endcode = new byte[MAX_LENGTH];
            int readResult;
            int count = 0;
            string str = string.Empty;
            while ((readResult = RemoteFileReadByte()) != -1)
            {
                endcode[count++] = (byte)readResult;
                if (count > MAX_LENGTH - 1)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                }
                if ((byte)readResult == 0x0A)
                {
                    break;
                }
            }
            return m_encode_sjis.GetString(endcode, 0, count);
        }

        /// <summary>
        /// Returns the next transferred byte, -1 after the end marker, or throws on cancel or
        /// failure.
        /// </summary>
        private int RemoteFileReadByte()
        {
            if (m_remoteFileEOF)
            {
                return -1;
            }

            // First drains whatever is already shared, then sleeps until data arrives, Cancel is
            // set, or Import ends with a non-zero result. After a successful Import the -1 marker
            // is queued, so this loop always has something to take.
            if (m_remoteFileQue.Count == 0)
            {
                lock (m_lockZModemRcvQue)
                {
                    while (m_zmodemRcvQue.Count > 0)
                    {
                        m_remoteFileQue.Enqueue(m_zmodemRcvQue.Dequeue());
                    }
                }
                while (m_remoteFileQue.Count == 0 && !m_cancel && m_zmodemResult == 0)
                {
                    // Waits without a timeout; it is woken by the write callback, by the end of
                    // the thread, or by Cancel.
                    m_readStringEvent.WaitOne();
                    lock (m_lockZModemRcvQue)
                    {
                        while (m_zmodemRcvQue.Count > 0)
                        {
                            m_remoteFileQue.Enqueue(m_zmodemRcvQue.Dequeue());
                        }
                    }
                }
            }
            // Cancel wins over any queued data. m_zmodemEndRequest frees the transfer thread if it
            // is waiting for queue space.
            if (m_cancel)
            {
                m_zmodemEndRequest = true;
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
            }
            // A non-zero Import result throws even if bytes remain queued. Results -105 and -302
            // are reported as ERR_USERABORT; any other failure becomes
            // ERR_SERIAL_IMPORTCOMMECTION.
            if (m_zmodemResult != 0 || m_remoteFileQue.Count == 0)
            {
                m_zmodemEndRequest = true;
                if (m_zmodemResult == -105 || m_zmodemResult == -302)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
                }
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
            int ret = m_remoteFileQue.Dequeue();
            // -1 is the marker queued by ZModemThreadProc after a successful Import.
            if (ret == -1)
            {
                m_remoteFileEOF = true;
            }

            return ret;
        }

        /// <summary>
        /// エンドレスなバイトリーダー
        /// </summary>
        public byte[] ReadByte()
        {
            // Returns the next line as raw bytes instead of a decoded string.
            return ReadByte(-1);
        }

        /// <summary>
        /// エンドレスなバイトリーダー
        /// </summary>
        public byte[] ReadByte(int timeout)
        {
            // Any type other than Serial or File falls through to the remote-file reader.
            switch (Type)
            {
                case StreamType.Serial:
                    return ReadByteForSerial(timeout);

                case StreamType.File:
                    return ReadByteForFile(timeout);

                case StreamType.RemoteFile:
                default:
                    return ReadByteForRemoteFile(timeout);
            }
        }

        /// <summary>
        /// エンドレスなバイトリーダー(シリアル)
        /// </summary>
        private byte[] ReadByteForSerial(int timeout)
        {
            // Same buffering, XON handling and LF scan as ReadLineForSerial, but returns the
            // undecoded line. The array length equals the line length, LF included.
            try
            {
                bool retry = false;
                while (true)
                {
                    if ((m_readBuffer.Count == 0) | retry)
                    {
                        retry = false;
                        if (m_xonxoff)
                        {
                            SendXon(CommObject);
                        }
                        if (m_commObject.BytesToRead == 0)
                        {
                            if (m_readStringEvent.WaitOne(timeout, false) == false)
                            {
                                throw new TimeoutException();
                            }
                        }
                        int nBuffer = CommObject.BytesToRead;
                        nBuffer = Math.Min(MAX_LENGTH, nBuffer);
                        while (nBuffer > 0)
                        {
                            nBuffer--;
                            int value = CommObject.ReadByte();
                            m_readBuffer.Add(value);
                        }

                    }

                    if (m_cancel)
                    {
                        throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_USERABORT);
                    }

                    int nBufCount = 0;
                    bool bBufEnd = false;
                    foreach (int c in m_readBuffer)
                    {
                        nBufCount++;
                        if ((byte)c == 0x1A)
                        {
                            m_endCode = true;
                        }
                        if ((byte)c == 0x0A)            // 改行コード
                        {
                            bBufEnd = true;
                            break;
                        }
                        if (nBufCount > MAX_LENGTH)
                        {
                            throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                        }
                    }
                    if (bBufEnd)
                    {
                        byte[] cbuf = new byte[nBufCount];
                        for (int i = 0; i < nBufCount; i++)
                        {
                            cbuf[i] = (byte)m_readBuffer[i];
                        }
                        m_readBuffer.RemoveRange(0, nBufCount);
                        return cbuf;
                    }
                    else
                    {
                        retry = true;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
            catch (IOException)
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
        }

        /// <summary>
        /// エンドレスなバイトリーダー(ファイル)
        /// </summary>
        private byte[] ReadByteForFile(int timeout)
        {
            // Unlike the serial reader, the returned array is always MAX_LENGTH long and bytes
            // after the LF stay 0; the line end has to be found from the LF.
            byte[] endcode = new byte[MAX_LENGTH];
            int readResult;
            int count = 0;
            while ((readResult = m_stream.ReadByte()) != -1)
            {
                endcode[count++] = (byte)readResult;
                if (count > MAX_LENGTH - 1)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                }
                if ((byte)readResult == 0x0A)
                {
                    break;
                }
            }
            return endcode;
        }

        /// <summary>
        /// エンドレスなバイトリーダー(リモートファイル)
        /// </summary>
        private byte[] ReadByteForRemoteFile(int timeout)
        {
            // Returns a MAX_LENGTH array filled up to and including the LF; the remaining bytes
            // stay 0.
            byte[] endcode = new byte[MAX_LENGTH];
            int readResult;
            int count = 0;
            while ((readResult = RemoteFileReadByte()) != -1)
            {
                endcode[count++] = (byte)readResult;
                if (count > MAX_LENGTH - 1)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_FORMAT);
                }
                if ((byte)readResult == 0x0A)
                {
                    break;
                }
            }
            return endcode;
        }

        /// <summary>
        /// データ書込み
        /// </summary>
        /// <param name="value">書き込むデータ</param>
        public void WriteLine(string value)
        {
            // Writes the value exactly as given; no line terminator is appended, so the caller
            // must include CR/LF. Non-serial types write Shift_JIS bytes to m_stream.
            if (Type != StreamType.Serial)
            {
                byte[] bvalue = m_encode_sjis.GetBytes(value);
                int count = m_encode_sjis.GetByteCount(value);
                m_stream.Write(bvalue, 0, count);
            }
            else
            {
                // Blocks until the send event is set when XON/XOFF is on and sending is paused;
                // setting Cancel releases it.
                if (m_xonxoff && (!m_sendXonXoff))
                {
                    m_sendStringEvent.WaitOne(-1, false);
                }
                try
                {
                    // The port converts the text with its own Encoding, which the constructor set
                    // to Shift_JIS.
                    CommObject.Write(value);
                }
                catch (IOException)
                {
                    throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_EXPORTCOMMECTION);
                }
                // A pacing pause after the serial write, driven by the port's WriteDelay value.
                if (WriteDelayEnabled && CommObject != null)
                {
                    System.Threading.Thread.Sleep(CommObject.WriteDelay);
                }
                if (WriteDelayEnabled && CommObject != null)
                {
                    System.Threading.Thread.Sleep(CommObject.WriteDelay);
                }
            }
        }

        /// <summary>
        /// 開いているStreamを閉じる
        /// </summary>	
        public void Close()
        {
            // File streams close the FileStream and return at once; no wait events were created
            // for them.
            if (Type == StreamType.File)
            {
                m_stream.Close();
                return;
            }
            else if (Type == StreamType.RemoteFile)
            {
                #region Zmodem
                // The order matters. The end request lets the write callback stop waiting for
                // queue space, then the transfer is cancelled, and the handle is closed only after
                // m_evZModemIdle confirms that Import has returned.
                m_zmodemEndRequest = true;
                if (m_hZM != IntPtr.Zero)
                {
                    ZModemAPI.CancelTransfer(m_hZM);
                    m_evZModemIdle.WaitOne();
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                    m_zmodemRcvQue.Clear();
                    m_zmodemRcvQue = null;
                    m_remoteFileQue.Clear();
                    m_remoteFileQue = null;
                }
                #endregion

                #region Thread
                if (m_zmodemRcvThread != null)
                {
                    // Waits until the thread has fully exited after its final signal.
                    m_zmodemRcvThread.Join();
                    m_zmodemRcvThread = null;
                }
                #endregion

                #region delegate
                m_zmodemProgress = null;
                m_zmodemWriteFile = null;
                #endregion
            }
            else        // 通信時
            {
                // Restores the original encoding and detaches the handler, so the port no longer
                // feeds this stream.
                if (CommObject != null)
                {
                    CommObject.Encoding = m_oldEndcoding;
                    CommObject.DataReceived -= new SerialDataReceivedEventHandler(DataStream_DataReceived);
                    CommObject = null;
                }
            }
            // The events are nulled after closing; ZModemEnqueueWriteData and DataReceived check
            // for null before signalling.
            m_readStringEvent.Close();
            m_readStringEvent = null;
            m_sendStringEvent.Close();
            m_sendStringEvent = null;
            m_readBuffer.Clear();
        }

        /// <summary>
        /// 取得済バイト数を返す
        /// </summary>
        public long GetFileSize()
        {
            // RemoteFile reports the size from the progress callback, File reports
            // FileInfo.Length, and Serial returns 0.
            if (Type == StreamType.RemoteFile)
            {
                return m_zmodemFileSize;
            }
            else
            {
                if (m_fileInfo != null)
                {
                    return m_fileInfo.Length;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Runs on the port's event thread. With XON/XOFF it first sends XOFF to pause the device,
        /// then wakes the reader if bytes are waiting; the reader's next refill sends XON again.
        /// </summary>
        private void DataStream_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            BaseSerialPort port = (BaseSerialPort)sender;

            if (m_xonxoff)  // 受信停止(これ以上受信したくないので先に)
            {
                SendXoff(port);
            }
            if (port.BytesToRead > 0)           // 読み込み
            {
                if (m_readStringEvent != null)
                {
                    m_readStringEvent.Set();
                }
            }
        }

        /// <summary>
        /// 受信バッファリングを開始する
        /// </summary>
        /// <param name="port">対象のCommObject</param>
        private static void SendXon(BaseSerialPort port)
        {
            // Timeouts while sending are ignored; any other write failure becomes
            // ERR_SERIAL_IMPORTCOMMECTION.
            char[] cWriteBuf = new char[1];
            cWriteBuf[0] = XON_CODE;
            try
            {
                port.Write(cWriteBuf, 0, 1);
            }
            catch (TimeoutException)
            {
                //タイムアウトは無視します
            }
            catch
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
        }

        /// <summary>
        /// 受信バッファリングを停止する
        /// </summary>
        /// <param name="port">対象のCommObject</param>
        private static void SendXoff(BaseSerialPort port)
        {
            // Same error handling as SendXon, but sends the pause character.
            char[] cWriteBuf = new char[1];
            cWriteBuf[0] = XOFF_CODE;
            try
            {
                port.Write(cWriteBuf, 0, 1);
            }
            catch (TimeoutException)
            {
                //タイムアウトは無視します
            }
            catch
            {
                throw new DataExchangeException(DataExchangeException.DeExceptionID.ERR_SERIAL_IMPORTCOMMECTION);
            }
        }

        #region Zmodemスレッド
        /// <summary>
        /// Runs the whole blocking Import on this thread. It publishes the result, queues the -1
        /// end marker on success, wakes the reader, and finally sets the idle event that Close
        /// waits on.
        /// </summary>
        private void ZModemThreadProc()
        {
            int ret = ZModemAPI.Import(m_hZM);
            Interlocked.Exchange(ref m_zmodemResult, ret);
            if (ret == 0)
            {
                lock (m_lockZModemRcvQue)
                {
                    m_zmodemRcvQue.Enqueue(-1); // EOF
                }
            }
            // The event may already have been released by Close.
            if (m_readStringEvent != null)
            {
                m_readStringEvent.Set();
            }
            m_evZModemIdle.Set();
        }

        /// <summary>
        /// Keeps the larger value: processed 300 of 1000 stores 1000, and a reported total of 0
        /// with 300 processed stores 300.
        /// </summary>
        private void ZModemProgressReport(uint processedSize, uint fileSize)
        {
            int val = (int)Math.Max(processedSize, fileSize);
            if (m_zmodemFileSize != val)
            {
                Interlocked.Exchange(ref m_zmodemFileSize, val);
            }
        }

        /// <summary>
        /// Native write callback. It copies dataSize bytes out of the handle into a fresh array and
        /// queues them; it returns 1 in every case.
        /// </summary>
        private int ZModemWriteFile(uint dataSize)
        {
            if (dataSize > 0)
            {
                byte[] buffer = new byte[dataSize];
                ZModemAPI.GetWriteData(m_hZM, buffer, dataSize);
                ZModemEnqueueWriteData(buffer);
            }
            return 1;
        }

        /// <summary>
        /// Returns early if Close has already released the event. Bytes are queued under the lock
        /// and the reader is signalled. The thread then polls every 10 ms while the queue holds
        /// 2048 or more items, unless an end is requested. Example: if the queue reaches 2100
        /// items, this waits until the reader drains it below 2048.
        /// </summary>
        private void ZModemEnqueueWriteData(byte[] writeData)
        {
            if (m_readStringEvent == null)
            {
                return;
            }
            int dataCount;
            lock (m_lockZModemRcvQue)
            {
                foreach (byte b in writeData)
                {
                    m_zmodemRcvQue.Enqueue(b);
                }
                dataCount = m_zmodemRcvQue.Count;
            }
            // Checked again because Close may have nulled the event while the lock was held.
            if (m_readStringEvent == null)
            {
                return;
            }
            m_readStringEvent.Set();
            while (dataCount >= MAX_ZMODEM_BUFSIZE && !m_zmodemEndRequest)
            {
                Thread.Sleep(10);
                lock (m_lockZModemRcvQue)
                {
                    dataCount = m_zmodemRcvQue.Count;
                }
            }
        }
        #endregion

    }//クラス
}
