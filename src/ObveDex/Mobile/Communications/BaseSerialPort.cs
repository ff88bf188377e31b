/*
 * Wraps SerialPort so that a program-level COMn name maps to a device path, received data is
 * announced from a background thread of its own, and a terminal that SerialPort cannot open is
 * driven as a plain FileStream instead. Open chooses the mode. If base.Open succeeds, Watch polls
 * BytesToRead and raises DataReceived. Otherwise m_Terminal is opened and ReadTerminal copies
 * bytes into the m_Received queue. The hiding members branch on whether m_Terminal is null, so
 * both modes share one interface. Because they use new rather than override, calls made through a
 * SerialPort-typed reference reach the base members instead.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// シリアルポート。SerialPort に次のことを加えます。
    /// <list type="bullet">
    /// <item>DataReceived を自分のスレッドで発生させます（Mono の SerialPort は DataReceived を発生させないため）。</item>
    /// <item>COMn の名前をこの機械のデバイスに割り当てます。環境変数 OBVEDEX_COMn（例 OBVEDEX_COM1=/dev/pts/3）があればそのデバイス、
    /// なければ /dev/ttyS(n-1) です。"/" で始まる名前はそのまま使います。</item>
    /// <item>モデム信号のない端末（pty など、Mono の SerialPort が開けないもの）は、ファイルとして開いて同じように使います。</item>
    /// </list>
    /// </summary>
    public class BaseSerialPort : SerialPort
    {
        #region Fields

        /// <summary>受信の監視間隔 (ms)</summary>
        private const int WatchInterval = 10;

        /// <summary>
        /// Looked up once by reflection, non-public constructors included, because the watcher
        /// threads build their own SerialDataReceivedEventArgs instead of receiving one from
        /// SerialPort. Each raise invokes it with SerialData.Chars.
        /// </summary>
        private static readonly ConstructorInfo dataReceivedArgsConstructor = typeof(SerialDataReceivedEventArgs).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(SerialData) }, null);

        /// <summary>
        /// The name the caller passed, for example COM1. It is kept here because base.PortName
        /// holds the mapped device path, such as /dev/ttyS0, and it also names the watcher thread.
        /// </summary>
        private readonly string m_PortName;

        /// <summary>
        /// Backing delegate for the hiding DataReceived event. Only the watcher threads invoke it,
        /// so handlers run on that background thread, not on the thread that opened the port.
        /// </summary>
        private SerialDataReceivedEventHandler m_DataReceived;

        private Thread m_WatchThread;

        /// <summary>
        /// Volatile because the watcher thread tests it on every loop while Close, StopWatch or
        /// Dispose clear it from another thread.
        /// </summary>
        private volatile bool m_Watching;

        /// <summary>モデム信号のない端末をファイルとして開いたもの（SerialPort で開けたときは null）</summary>
        private FileStream m_Terminal;

        /// <summary>m_Terminal から読んだ受信データ</summary>
        private readonly Queue<byte> m_Received = new Queue<byte>();

        #endregion

        #region Constructor

        /// <summary>
        /// BaseSerialPortの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="portName">ポート名 (COM1 など)</param>
        /// <param name="baudRate">ボーレート</param>
        /// <param name="parity">パリティ</param>
        /// <param name="dataBits">データビット</param>
        /// <param name="stopBits">ストップビット</param>
        public BaseSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits)
            : base(GetDeviceName(portName), baudRate, parity, dataBits, stopBits)
        {
            m_PortName = portName;
            WriteDelay = 10;
        }

        #endregion

        #region Properties

        /// <summary>
        /// プログラムでのポート名 (COM1 など) を取得します。
        /// </summary>
        public new string PortName
        {
            get { return m_PortName; }
        }

        /// <summary>
        /// 書込み遅延を有効にしたときの、1回の書込みごとの待ち時間 (ms) を取得または設定します。
        /// </summary>
        public int WriteDelay { get; set; }

        #endregion

        #region Events

        /// <summary>
        /// 受信データがあるときに、監視スレッドで発生します。
        /// </summary>
        public new event SerialDataReceivedEventHandler DataReceived
        {
            add { m_DataReceived += value; }
            remove { m_DataReceived -= value; }
        }

        /// <summary>
        /// 指定したハンドラが DataReceived に登録されているかを返します。
        /// </summary>
        public bool FindDataReceivedHandler(SerialDataReceivedEventHandler handler)
        {
            // Read once into a local so that a handler added or removed on another thread cannot
            // change the delegate between the null test and the walk. Delegate equality compares
            // target and method, so a newly created delegate for an already registered method is
            // found.
            SerialDataReceivedEventHandler received = m_DataReceived;
            if (received == null)
            {
                return false;
            }
            foreach (Delegate d in received.GetInvocationList())
            {
                if (d.Equals(handler))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// ポートを開き、受信の監視を始めます。
        /// </summary>
        public new void Open()
        {
            try
            {
                // If this succeeds, m_Terminal stays null and every hiding member falls through to
                // the SerialPort implementation.
                base.Open();
            }
            catch (IOException)
            {
                // A terminal without modem signals (a pty) refuses the DTR/RTS ioctl of Mono's
                // SerialPort; it is opened as a file. A missing device throws here as well.
                m_Terminal = new FileStream(base.PortName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            }

            // Set before the thread starts so its first loop test already sees true. The thread
            // body depends on the mode chosen above: ReadTerminal for a file-opened terminal,
            // Watch for a real serial port.
            m_Watching = true;
            m_WatchThread = new Thread((m_Terminal != null) ? new ThreadStart(ReadTerminal) : new ThreadStart(Watch));
            m_WatchThread.IsBackground = true;
            m_WatchThread.Name = "BaseSerialPort " + m_PortName;
            m_WatchThread.Start();
        }

        /// <summary>
        /// 受信の監視を止め、ポートを閉じます。
        /// </summary>
        public new void Close()
        {
            // In file mode the base SerialPort was never opened, so base.Close is skipped. Only
            // the stream, the thread reference and the queued bytes are dropped.
            if (m_Terminal != null)
            {
                // The reader thread may be blocked in Read; it ends when the stream is closed or
                // the other side goes away, so it is not waited for.
                m_Watching = false;
                m_WatchThread = null;
                m_Terminal.Close();
                m_Terminal = null;
                // Unread bytes are discarded, so a later Open starts with BytesToRead at 0.
                lock (m_Received)
                {
                    m_Received.Clear();
                }
                return;
            }
            StopWatch();
            base.Close();
        }

        /// <summary>ポートが開いているかを取得します。</summary>
        public new bool IsOpen
        {
            get { return (m_Terminal != null) || base.IsOpen; }
        }

        /// <summary>受信バッファのバイト数を取得します。</summary>
        public new int BytesToRead
        {
            get
            {
                if (m_Terminal == null)
                {
                    return base.BytesToRead;
                }
                lock (m_Received)
                {
                    return m_Received.Count;
                }
            }
        }

        /// <summary>受信バッファから1バイト読みます。ReadTimeout まで待ち、来なければ TimeoutException です。</summary>
        public new int ReadByte()
        {
            if (m_Terminal == null)
            {
                return base.ReadByte();
            }
            lock (m_Received)
            {
                // Loops instead of testing once, because PulseAll wakes every waiting reader and
                // another one may take the byte first. ReadTimeout is the SerialPort property; its
                // default InfiniteTimeout (-1) makes Monitor.Wait wait without limit.
                while (m_Received.Count == 0)
                {
                    if (!Monitor.Wait(m_Received, ReadTimeout))
                    {
                        throw new TimeoutException();
                    }
                }
                return m_Received.Dequeue();
            }
        }

        /// <summary>受信バッファを捨てます。</summary>
        public new void DiscardInBuffer()
        {
            if (m_Terminal == null)
            {
                base.DiscardInBuffer();
                return;
            }
            lock (m_Received)
            {
                m_Received.Clear();
            }
        }

        /// <summary>文字列を Encoding で送信します。</summary>
        public new void Write(string text)
        {
            if (m_Terminal == null)
            {
                base.Write(text);
                return;
            }
            // Converted with the SerialPort Encoding property, then sent through the byte[]
            // overload.
            byte[] bytes = Encoding.GetBytes(text);
            Write(bytes, 0, bytes.Length);
        }

        /// <summary>文字を Encoding で送信します。</summary>
        public new void Write(char[] buffer, int offset, int count)
        {
            if (m_Terminal == null)
            {
                base.Write(buffer, offset, count);
                return;
            }
            byte[] bytes = Encoding.GetBytes(buffer, offset, count);
            Write(bytes, 0, bytes.Length);
        }

        /// <summary>バイト列を送信します。</summary>
        public new void Write(byte[] buffer, int offset, int count)
        {
            if (m_Terminal == null)
            {
                base.Write(buffer, offset, count);
                return;
            }
            // Flushed after every write so the data leaves the stream before the call returns.
            m_Terminal.Write(buffer, offset, count);
            m_Terminal.Flush();
        }

        /// <summary>
        /// ポートを他が直接使った後（ZModem転送など）に、開き直して使える状態に戻します。
        /// </summary>
        public void Repair()
        {
            // Closes first only when open, because opening an already open SerialPort throws. The
            // reopen makes the same base-or-file choice as the first Open.
            if (IsOpen)
            {
                Close();
            }
            Open();
        }

        /// <summary>
        /// In file mode, Close ends the stream without joining the reader, and it already nulls
        /// m_WatchThread, so StopWatch only clears the flag. For a real port, StopWatch waits for
        /// Watch to end before base.Dispose closes the port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (m_Terminal != null)
            {
                Close();
            }
            StopWatch();
            base.Dispose(disposing);
        }

        /// <summary>
        /// ファイルとして開いた端末の受信。読めたデータを受信バッファに入れて DataReceived を発生させます。
        /// </summary>
        private void ReadTerminal()
        {
            // Works on a local copy because Close sets m_Terminal to null while this thread may
            // still be looping. Reading the closed copy throws, and that ends the loop.
            FileStream terminal = m_Terminal;
            // Each Read returns up to 256 bytes of whatever has arrived. A larger burst takes
            // several iterations, each raising its own DataReceived.
            byte[] buffer = new byte[256];
            while (m_Watching)
            {
                int count;
                try
                {
                    count = terminal.Read(buffer, 0, buffer.Length);
                }
                catch (Exception)
                {
                    break;
                }
                if (count <= 0)
                {
                    break;
                }
                lock (m_Received)
                {
                    for (int i = 0; i < count; i++)
                    {
                        m_Received.Enqueue(buffer[i]);
                    }
                    // Wakes any ReadByte blocked in Monitor.Wait on the queue. Monitor requires
                    // this to happen inside the lock.
                    Monitor.PulseAll(m_Received);
                }
                // Rechecks m_Watching so that nothing is raised once Close has begun. A handler
                // can take the bytes just queued through ReadByte.
                if (m_Watching && m_DataReceived != null)
                {
                    m_DataReceived(this, (SerialDataReceivedEventArgs)dataReceivedArgsConstructor.Invoke(new object[] { SerialData.Chars }));
                }
            }
        }

        private void StopWatch()
        {
            m_Watching = false;
            Thread watchThread = m_WatchThread;
            m_WatchThread = null;
            // Not joined when called on the watcher itself, for example from a DataReceived
            // handler that closes the port, because a thread joining itself would block forever.
            if (watchThread != null && watchThread != Thread.CurrentThread)
            {
                watchThread.Join();
            }
        }

        /// <summary>
        /// 受信の監視。受信バッファのバイト数が増えたら DataReceived を発生させます。
        /// ハンドラが読み残した分では、新しいバイトが来るまで発生させません。
        /// </summary>
        private void Watch()
        {
            // notified is the BytesToRead count left after the last raise; an event is due only
            // when the count rises above it. Example: 5 bytes arrive and the handler reads 3, so
            // notified becomes 2. With 2 still waiting nothing is raised, and a sixth byte makes 3
            // > 2 and raises again.
            int notified = 0;
            while (m_Watching)
            {
                int count;
                try
                {
                    count = IsOpen ? BytesToRead : 0;
                }
                catch (Exception)
                {
                    // The device went away (closed from another thread, unplugged).
                    break;
                }

                if (count > notified && m_DataReceived != null)
                {
                    SerialDataReceivedEventArgs e = (SerialDataReceivedEventArgs)dataReceivedArgsConstructor.Invoke(new object[] { SerialData.Chars });
                    m_DataReceived(this, e);
                    try
                    {
                        // Measured after the handlers return, so bytes a handler leaves unread do
                        // not trigger another event by themselves.
                        notified = IsOpen ? BytesToRead : 0;
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                else
                {
                    // The count fell because something read outside a handler. Lowering notified
                    // makes the next arrival count as new.
                    if (count < notified)
                    {
                        notified = count;
                    }
                    Thread.Sleep(WatchInterval);
                }
            }
        }

        /// <summary>
        /// この機械にデバイスがある COMn(COM1～COM32)を返します。
        /// </summary>
        internal static List<string> GetPortNames()
        {
            List<string> names = new List<string>();
            // Scans the fixed range COM1 to COM32 and lists a name when its mapped device
            // (environment override or /dev/ttyS(n-1)) exists as a file. Gaps are skipped rather
            // than ending the scan.
            for (int n = 1; n <= 32; n++)
            {
                if (File.Exists(GetDeviceName("COM" + n)))
                {
                    names.Add("COM" + n);
                }
            }
            return names;
        }

        /// <summary>
        /// COMn をこの機械のデバイス名にします。
        /// </summary>
        private static string GetDeviceName(string portName)
        {
            // Absolute paths and null or empty names pass through untouched, so a caller can give
            // a device path directly.
            if (string.IsNullOrEmpty(portName) || portName.StartsWith("/"))
            {
                return portName;
            }
            // The variable name is built from the upper-cased port name, so com3 and COM3 both
            // read OBVEDEX_COM3.
            string device = Environment.GetEnvironmentVariable("OBVEDEX_" + portName.ToUpperInvariant());
            if (!string.IsNullOrEmpty(device))
            {
                return device;
            }
            int number;
            // COMn with n of 1 or more maps to /dev/ttyS(n-1); for example, COM3 becomes
            // /dev/ttyS2. COM0, a non-numeric suffix or any other name is returned unchanged.
            if (portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && int.TryParse(portName.Substring(3), out number) && number > 0)
            {
                return "/dev/ttyS" + (number - 1);
            }
            return portName;
        }

        #endregion
    }
}
