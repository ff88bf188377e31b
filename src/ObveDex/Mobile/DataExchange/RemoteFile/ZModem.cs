/*
 * Runs ZModem file transfers over a serial port through a native library, wrapping each session's
 * native handle and turning failure codes into exceptions. A caller sets the port settings, home
 * folder, packet size and callbacks, then calls Export or Import. Each call opens a fresh handle,
 * configures it, runs the transfer and closes the handle before returning. The handle is non-zero
 * only while a transfer runs, so GetLastFileName, GetWriteData and CancelTransfer act on a live
 * session only when called during one, from a callback or another thread.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace ObveDex.Mobile.DataExchange.RemoteFile
{
    public class ZModem : IDisposable
    {
        // リターンコード
        public const int SUCCESS = 0;
        /// <summary>
        /// Every failure code is negative and SUCCESS is zero. Export and Import treat any result
        /// other than SUCCESS as failure, while GetLastFileName treats only negative results as
        /// failure.
        /// </summary>
        public const int ERR_PARAMETER = (-101);
        public const int ERR_INVALIDHANDLE = (-102);
        public const int ERR_BUSY = (-103);
        public const int ERR_NOTREADY = (-104);
        public const int ERR_CANCEL = (-105);
        public const int ERR_FAIL = (-199);
        public const int ERR_FILE_CREATE = (-201);
        public const int ERR_FILE_OPEN = (-202);
        public const int ERR_FILE_NOTFOUND = (-203);
        public const int ERR_FILE_READ = (-204);
        public const int ERR_FILE_WRITE = (-205);
        public const int ERR_FILE_SEEK = (-206);
        public const int ERR_COMM_OPEN = (-301);
        public const int ERR_COMM_CANCELED = (-302);		// ユーザーキャンセルによる
        public const int ERR_COMM_TRANS = (-303);

        // 通信条件
        public const int NOPARITY		= 0;
        public const int ODDPARITY		= 1;
        public const int EVENPARITY		= 2;

        public const int ONESTOPBIT		= 0;
        public const int ONE5STOPBITS	= 1;
        public const int TWOSTOPBITS	= 2;

        public const int FC_NONE		= 0;
        public const int FC_SOFTWARE	= 1;
        public const int FC_HARDWARE	= 2;

        /// <summary>
        /// These settings are read only when Export or Import opens and configures a session, so
        /// changing them mid-transfer has no effect until the next call.
        /// </summary>
        public string PortName { get; set; }
        public uint BaudRate { get; set; }
        public uint StopBits { get; set; }
        public uint Parity { get; set; }
        public uint FlowCtrl { get; set; } 

        public string HomeDir { get; set; } 
        public uint MaxPacketSize { get; set; }
        
        /// <summary>
        /// The constructor leaves this list null, so it must be assigned before Export, which
        /// iterates it.
        /// </summary>
        public List<string> ExportFileList { get; set; }

        /// <summary>
        /// Set at the start of a transfer and cleared in its finally block, so a second Export or
        /// Import call during a transfer throws ERR_BUSY instead of opening the port again.
        /// </summary>
        public bool IsBusy { get; private set; }

        private ZProgressReportCallback	m_cbProgress = null;
        public ZProgressReportCallback Progress
        {
            get
            {
                return m_cbProgress;
            }
            set
            {
                m_cbProgress = value;
            }
        }
        private ZWriteFileCallback	m_cbWriteFile = null;
        public ZWriteFileCallback WriteFile
        {
            get
            {
                return m_cbWriteFile;
            }
            set
            {
                m_cbWriteFile = value;
            }
        }
        
        /// <summary>
        /// Native session handle: zero means no session is open. Every close path resets it to zero
        /// so the finally block and Dispose never close the same handle twice.
        /// </summary>
        private IntPtr m_hZM = IntPtr.Zero;

        public ZModem()
        {
            this.PortName = "COM1";
            this.BaudRate = 38400;
            this.StopBits = ONESTOPBIT;
            this.Parity = NOPARITY;
            this.FlowCtrl = FC_NONE;
            this.HomeDir = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            this.MaxPacketSize = 1024;
        }

        #region IDisposable メンバ
        /// <summary>
        /// リソースを開放します。
        /// </summary>
        /// <param name="disposing">マネージドリソースも開放する場合は <c>true</c>、アンマネージド リソースだけを開放する場合は <c>false</c>。</param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposed flag makes any repeated Dispose call do nothing.
            if (!this.disposed)
            {
                if (m_hZM != IntPtr.Zero)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                }
                disposed = true;
            }
        }

        /// <summary>
        /// リソースを開放します。
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion

        private bool disposed = false;

        /// <summary>
        /// Runs Open, SetupComm, SetupExport, AddExportFile for each listed name, then Export, and
        /// closes the handle before returning. Each setup failure closes the handle and throws its
        /// code, so no partial session stays open.
        /// </summary>
        public void Export()
        {
            if (IsBusy == true)
                throw new ZModemException(ZModem.ERR_BUSY);

            try
            {
                int res;
                // Setting the flag inside the try means the finally clears it even when Open
                // fails.
                IsBusy = true;

                // 通信オープン
                m_hZM = ZModemAPI.Open(this.PortName);

                if (m_hZM == IntPtr.Zero)
                    throw new ZModemException(ZModem.ERR_COMM_OPEN);

                // 通信パラメータ設定
                res = ZModemAPI.SetupComm(m_hZM
                                         , this.BaudRate
                                         , this.StopBits
                                         , this.Parity
                                         , this.FlowCtrl);

                if (res != ZModem.SUCCESS)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                    throw new ZModemException(res);
                }

                // エクスポートパラメータ設定
                res = ZModemAPI.SetupExport(m_hZM
                    , this.HomeDir
                    , this.MaxPacketSize
                    , this.Progress);

                if (res != ZModem.SUCCESS)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                    throw new ZModemException(res);
                }

                // A single rejected file name aborts the whole export before any transfer starts.
                foreach (string fileName in ExportFileList)
                {
                    res = ZModemAPI.AddExportFile(m_hZM, fileName);
                    if (res != ZModem.SUCCESS)
                    {
                        ZModemAPI.Close(m_hZM);
                        m_hZM = IntPtr.Zero;
                        throw new ZModemException(res);
                    }
                }

                // エクスポート実行
                res = ZModemAPI.Export(m_hZM);

                // 通信クローズ
                ZModemAPI.Close(m_hZM);
                // The result is kept before closing, so the port is released whether the transfer
                // succeeded or failed, and the failure is thrown afterwards.
                m_hZM = IntPtr.Zero;

                if (res != ZModem.SUCCESS)
                    throw new ZModemException(res);
            }
            finally
            {
                if (m_hZM != IntPtr.Zero)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                }
                IsBusy = false;
            }
        }

        /// <summary>
        /// Follows the same sequence as Export, but uses SetupImport, which also takes the
        /// WriteFile callback, and has no file list. Its finally only clears IsBusy, because each
        /// path shown closes the handle itself.
        /// </summary>
        public void Import()
        {
            if (IsBusy == true)
                throw new ZModemException(ZModem.ERR_BUSY);

            try
            {
                int res;
                IsBusy = true;

                // 通信オープン
                m_hZM = ZModemAPI.Open(this.PortName);

                if (m_hZM == IntPtr.Zero)
                    throw new ZModemException(ZModem.ERR_COMM_OPEN);

                // 通信パラメータ設定
                res = ZModemAPI.SetupComm(m_hZM
                                         , this.BaudRate
                                         , this.StopBits
                                         , this.Parity
                                         , this.FlowCtrl);
                if (res != ZModem.SUCCESS)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                    throw new ZModemException(res);
                }

                // インポートパラメータ設定
                res = ZModemAPI.SetupImport(m_hZM
                    , this.HomeDir
                    , this.MaxPacketSize
                    , this.Progress
                    , this.WriteFile);
                if (res != ZModem.SUCCESS)
                {
                    ZModemAPI.Close(m_hZM);
                    m_hZM = IntPtr.Zero;
                    throw new ZModemException(res);
                }

                // インポート実行
                res = ZModemAPI.Import(m_hZM);

                // 通信クローズ
                ZModemAPI.Close(m_hZM);
                m_hZM = IntPtr.Zero;

                if (res != ZModem.SUCCESS)
                    throw new ZModemException(res);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// After Export or Import returns, the handle is zero, so this passes a zero handle unless
        /// it is called while a transfer is running.
        /// </summary>
        public string GetLastFileName()
        {
            // The builder's capacity is passed as the buffer size. A negative (error) result
            // gives an empty string.
            StringBuilder sb = new StringBuilder(260);

            // The builder's capacity of 260 is sent as the buffer size.
            int res = ZModemAPI.GetLastFile(m_hZM, sb, (uint)sb.Capacity);

            if (res < ZModem.SUCCESS)
                return "";
            else
                return sb.ToString();
        }

        /// <summary>
        /// 受信コールバック内で改行コード実行の為(ホストで１文字づつ受信したいときがある)、
        /// 受信データを得る。受信コールバック以外で呼ぶと不定の動作あり
        /// </summary>
        /// <param name="data">受信データ格納バッファ</param>
        /// <param name="dataSize">受信データ格納バッファサイズ</param>
        /// <returns>実際の受信データ数</returns>
        public uint GetWriteData(ref byte[] data, uint dataSize)
        {
            // Clamps the requested size to the array length so the size passed never exceeds the
            // array. For example, a 512-byte array with dataSize 1024 requests 512.
            if ((uint)data.Length < dataSize)
                dataSize = (uint)data.Length;

            // The return value is the count reported by the native call, passed through unchanged.
            UInt32 nRet = ZModemAPI.GetWriteData(m_hZM, data, dataSize);

            return nRet;
        }

        /// <summary>
        /// 転送を中断するので、送信上は別スレッドから発行しないとＮＧ。
        /// </summary>
        public void CancelTransfer()
        {
            // Does nothing when no session is open. Export and Import block their caller, so this
            // must be called from another thread while a transfer runs.
            if (m_hZM != IntPtr.Zero)
                ZModemAPI.CancelTransfer(m_hZM);
        }
    }
}
