#region Using Directives

using System;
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
    /// </list>
    /// </summary>
    public class BaseSerialPort : SerialPort
    {
        #region Fields

        /// <summary>受信の監視間隔 (ms)</summary>
        private const int WatchInterval = 10;

        private static readonly ConstructorInfo dataReceivedArgsConstructor = typeof(SerialDataReceivedEventArgs).GetConstructor(
            BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new Type[] { typeof(SerialData) }, null);

        private readonly string m_PortName;

        private SerialDataReceivedEventHandler m_DataReceived;

        private Thread m_WatchThread;

        private volatile bool m_Watching;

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
            base.Open();

            m_Watching = true;
            m_WatchThread = new Thread(Watch);
            m_WatchThread.IsBackground = true;
            m_WatchThread.Name = "BaseSerialPort " + m_PortName;
            m_WatchThread.Start();
        }

        /// <summary>
        /// 受信の監視を止め、ポートを閉じます。
        /// </summary>
        public new void Close()
        {
            StopWatch();
            base.Close();
        }

        /// <summary>
        /// ポートを他が直接使った後（ZModem転送など）に、開き直して使える状態に戻します。
        /// </summary>
        public void Repair()
        {
            if (IsOpen)
            {
                Close();
            }
            Open();
        }

        protected override void Dispose(bool disposing)
        {
            StopWatch();
            base.Dispose(disposing);
        }

        private void StopWatch()
        {
            m_Watching = false;
            Thread watchThread = m_WatchThread;
            m_WatchThread = null;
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
                        notified = IsOpen ? BytesToRead : 0;
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                else
                {
                    if (count < notified)
                    {
                        notified = count;
                    }
                    Thread.Sleep(WatchInterval);
                }
            }
        }

        /// <summary>
        /// COMn をこの機械のデバイス名にします。
        /// </summary>
        private static string GetDeviceName(string portName)
        {
            if (string.IsNullOrEmpty(portName) || portName.StartsWith("/"))
            {
                return portName;
            }
            string device = Environment.GetEnvironmentVariable("OBVEDEX_" + portName.ToUpperInvariant());
            if (!string.IsNullOrEmpty(device))
            {
                return device;
            }
            int number;
            if (portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && int.TryParse(portName.Substring(3), out number) && number > 0)
            {
                return "/dev/ttyS" + (number - 1);
            }
            return portName;
        }

        #endregion
    }
}
