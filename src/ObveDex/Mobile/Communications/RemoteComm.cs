/*
 * Implements the instrument side of a framed serial remote-control protocol. Bytes from a
 * BaseSerialPort are assembled between SOH and EOT, checked for receiver and checksum, answered
 * with ACK or NACK, and dispatched by keyword to static handlers that read or change measuring
 * settings, start measurements or queue replies. Two keyword tables exist, and the current
 * DataRecorder format (BellerioDR or PenPC) picks one at dispatch time. Outgoing packets are
 * framed, queued (at most MaxSendCount) and written in order by one background thread, which paces
 * writes with a stopwatch-based minimum wait. For BellerioDR packets sent with waitACK, that
 * thread holds the queue head until an ACK, a NACK (rewrite after the retry wait) or a timeout.
 * lockObject is shared by the port's receive thread, the send thread and callers;
 * remortComandEnabledCountField above zero gates receiving, and completed distance measurements
 * from SensorDataForm drive automatic output.
 */
extern alias TSNative;

using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics;
using System.Threading;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;
using TSNative::TSControl;

namespace ObveDex.Mobile.Communications
{
    /// <summary>リモートコントロール通信を行うクラス</summary>
    internal class RemoteComm
    {
        /// <summary>受信バッファサイズ</summary>
        private const int ReceiveBufferSize = 1024;

        #region 定数定義
        #region 制御コード
        /// <summary>SOH</summary>
        private const byte SOH = 0x1;
        /// <summary>STX</summary>
        private const byte STX = 0x2;
        /// <summary>ETX</summary>
        private const byte ETX = 0x3;
        /// <summary>EOT</summary>
        private const byte EOT = 0x4;
        /// <summary>CR</summary>
        private const byte CR = 0xD;
        /// <summary>LF</summary>
        private const byte LF = 0xA;
        /// <summary>ACK</summary>
        private const byte ACK = 0x6;
        /// <summary>NACK</summary>
        private const byte NACK = 0x15;
        #endregion
        /// <summary>送信バッファのキュー数</summary>
        private const int MaxSendCount = 32;
        #endregion

        #region メンバ変数
        /// <summary>受信処理で受信した制御コードを保存します。</summary>
        private bool SOHReceivedField;
        /// <summary>受信処理の受信用一時バッファです。</summary>
        private byte[] receivedBufField;
        /// <summary>受信処理で受信したデータのサイズです。</summary>
        private int receivedSizeField;
        /// <summary>受信処理で受信したデータの番号です。</summary>
        private byte lastDestinationCodeField;
        /// <summary>番号の自動更新要求です。</summary>
        private bool autoPointNumberIncrement;

        /// <summary>
        /// Static flag read by the receive handler before it touches the port; while it is true
        /// each DataReceived call blocks on m_RecvDataEvent. It is changed only through the
        /// WaitForDataReceived property, which puts the event into the matching state before
        /// writing the flag.
        /// </summary>
        private static bool m_WaitForDataReceived = false;
        /// <summary>
        /// AutoResetEvent that the receive handler waits on while WaitForDataReceived is true.
        /// Setting the property to false calls Set, which releases one blocked handler.
        /// RecvDataEventClose closes the event and sets this field to null, and the property setter
        /// then creates a new one on its next use.
        /// </summary>
        private static System.Threading.AutoResetEvent m_RecvDataEvent = new System.Threading.AutoResetEvent(false);

        #region フィールド - 計測出力設定
        /// <summary>自動計測出力のときのあて先コードs</summary>
        private byte destinationCodeForAutoMsrField;
        /// <summary>距離データの拡張出力モード</summary>
        private ExtDistOutputMode extDistOutputModeField;
        /// <summary>拡張出力で出力する回数、0の場合は繰り返し出力</summary>
        private int extDistOutputCountField;
        /// <summary>斜距離のペン出力要求</summary>
        private bool penDistOutputRequestField;
        #endregion

        /// <summary>センサデータ格納用のオブジェクト</summary>
        private SensorDataForm sensorDataField;
        #endregion

        #region 通信オブジェクト
        /// <summary>通信オブジェクト</summary>
        private BaseSerialPort commObjectField;
        /// <summary>競合禁止カウンタ</summary>
        private static int remortComandEnabledCountField;
        #endregion

        #region 各ステートと対応するプロパティ
        /// <summary>通信データフォーマット選択</summary>
        private TSControl.DataRecorderType dataRecorderTypeField;
        /// <summary>局所点と方位に関する情報</summary>
        private App.Station stationField;
        /// <summary>座標系の定義（左手系/右手系）</summary>
        private CoordinateDefinition coordSystemField;
        /// <summary>方位角計算法</summary>
        private CoordinateAzimuth coordAzimuthField;
        /// <summary>水平角0度</summary>
        private AngleH0Direction angleH0DirField;
        /// <summary>ストゥックアウト用夾角</summary>
        private Angle stakeoutHAField;
        /// <summary>ストゥックアウト用水平距離</summary>
        private Distance stakeoutHDField;
        /// <summary>ストゥックアウト用垂直距離</summary>
        private Distance stakeoutVDField;
        /// <summary>ストゥックアウト用座標値</summary>
        private Coordinate stakeoutCoordinateField;
        /// <summary>器械情報</summary>
        private TSNative::TSControl.TInstInformation instInfoField;
        #endregion

        /// <summary>RemoteCommのインスタンス</summary>
        private static readonly RemoteComm instanceField = new RemoteComm();

        /// <summary>
        /// Resets the receive side to an idle state: no frame being assembled, an empty 1024-byte
        /// assembly buffer, a default last-sender code and no pending point-number increment. The
        /// constructor calls it once, before any port is attached, so the handler never sees a null
        /// buffer.
        /// </summary>
        private void InitRcv()
        {
            SOHReceivedField = false;
            receivedBufField = new byte[ReceiveBufferSize];
            receivedSizeField = 0;
            // Until a valid frame arrives, SendMsrData addresses its output to this default code,
            // the same 0x52 value InitDist uses for automatic output.
            lastDestinationCodeField = 0x52;
            autoPointNumberIncrement = false;
        }

        /// <summary>データ受信イベントのリスナ</summary>
        /// <param name="sender">ポート</param>
        /// <param name="e">データ受信イベントの引数</param>
        private void commObjectField_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            // 受信イベントでない場合は処理しない
            if (e != null && e.EventType != System.IO.Ports.SerialData.Chars)
                return;

            // The sender is cast to BaseSerialPort, so the handler is meant to be attached only
            // through AddDataReceived, which subscribes it to the commObjectField port.
            BaseSerialPort sp = (BaseSerialPort)sender;

            // バッファにたまった量を取得する
            int restCount = sp.BytesToRead;

            // While WaitForDataReceived is true, this port thread blocks here until the property
            // is set to false or RecvDataEventClose signals the event. restCount was taken before
            // the wait, so bytes that arrive during the wait are not read in this pass.
            if (WaitForDataReceived && m_RecvDataEvent != null)
            {
                m_RecvDataEvent.WaitOne();  // StateがOFFになるまで待機する。
            }

            // 通信不可の場合はデータを読み取って廃棄する
            if (remortComandEnabledCountField <= 0)
            {
                // With the enabled counter at zero, exactly the counted bytes are read and
                // discarded, so they cannot later complete a stale frame once remote commands are
                // enabled again.
                while (restCount > 0)
                {
                    restCount--;
                    sp.ReadByte();
                }
                return;
            }

            // バッファにとりあえずのみ込む
            while (restCount > 0)
            {
                // restCount counts down the bytes that were available at entry. ReadByte returns
                // each byte as an int, which is compared directly against the byte control codes.
                restCount--;
                int rcv = sp.ReadByte();
                // An SOH at any point restarts assembly and drops any partial frame. The SOH
                // itself is not stored, so index 0 of the assembled frame holds the sender code,
                // as RcvConst expects.
                if (rcv == SOH)                     // ヘッダを検出
                {
                    receivedSizeField = 0;
                    SOHReceivedField = true;
                }
                else if (SOHReceivedField)          // パケットを収集中なら
                {
                    // 終了コード以外の場合
                    if (rcv != EOT)
                    {
                        // 終了コードが来る前にバッファが尽きた場合は受信中止
                        if (receivedSizeField >= receivedBufField.Length)
                        {
                            // A frame that fills all 1024 bytes without an EOT is abandoned; every
                            // following byte is then ignored until the next SOH starts a new
                            // frame.
                            SOHReceivedField = false;
                        }
                        // バッファが余っていたらデータを格納
                        else
                        {
                            // Stores every byte between SOH and EOT, including STX, ETX and the
                            // checksum, which AnalizePacket checks by position.
                            receivedBufField[receivedSizeField] = (byte)rcv;
                            ++receivedSizeField;
                        }
                    }
                    // 終了コードを発見したらパケットを切り出してパケット解析へ
                    else
                    {
                        // The EOT is not stored. The frame is copied into an exact-size array, so
                        // packet.Length equals size. The flag is cleared before analysis, so the
                        // CR and LF after EOT fall outside any frame and are skipped.
                        byte[] p = new byte[receivedSizeField];
                        Array.Copy(receivedBufField, p, receivedSizeField);
                        SOHReceivedField = false;
                        // AnalizePacket runs on this port thread, and so does every command
                        // handler it reaches. Replies are only queued here; the send thread writes
                        // them.
                        AnalizePacket(p, receivedSizeField);
                    }
                }
            }
        }
        
        /// <summary>パケット解析を行います。</summary>
        /// <param name="packet">パケット</param>
        /// <param name="size">パケットのサイズ</param>
        private void AnalizePacket(byte[] packet, int size)
        {
            // Frames of two bytes or fewer hold only sender and receiver and are dropped. An ACK
            // frame from a remote unit arrives as sender, 'T', ACK and BCC, which gives size 4.
            if (size <= 2)
                return;
            // The receiver byte must be 'T', the same code this class writes as sender at index 1
            // of PrefixBytes and of the SendAckNack buffer.
            if (packet[RcvConst.IndexOfReceiver] != 'T')      // 自分あて以外は受信しない
                return;
            // Saved before the type and checksum checks, so any frame addressed to 'T' changes the
            // destination used by SendMsrData, even one later answered with NACK.
            lastDestinationCodeField = packet[RcvConst.IndexOfSender];    // 相手局番号を保存
            // 規定文フォーマットにしたがってコマンドを取り出す
            byte ackCode = packet[(size > 3 && packet[RcvConst.IndexOfSTX] == STX) ? 3 : 2];
            //  応答
            if (ackCode == ACK || ackCode == NACK)
            {
                // 送信側での応答待ちを再開（キャンセルされていたら何もしない）
                SendData sd = null;
                // The test of evAckReceivedField and the pop or set that follows it run under
                // lockObject, so they cannot interleave with the send thread's timeout branch,
                // which makes the same test before popping.
                lock (lockObject)
                {
                    // A set event means no packet is waiting for a reply. A late or unsolicited
                    // ACK or NACK then leaves the queue alone, and the AfterAcknowledge delegate
                    // is not run.
                    if (!evAckReceivedField.WaitOne(0, false))
                    {
                        // ACK removes the queue head that the send thread peeked and wrote. NACK
                        // leaves the head in place and arms the retry wait, so the send thread
                        // rewrites the same bytes once that wait has elapsed.
                        if (ackCode == ACK)
                            sd = PopSendData();
                        else
                            StartElapsedTimer(GetWaitTimesForRetryCommand());
                        // Setting the event ends the send thread's 100 ms polling loop for this
                        // packet, whether the head was popped (ACK) or kept for a rewrite (NACK).
                        evAckReceivedField.Set();
                    }
                }
                // The AfterAcknowledge delegate runs outside the lock, on the port thread. Only an
                // ACK that ended an active wait produces a non-null sd here.
                if (sd != null)
                {
                    if (sd.AfterAcknowledge != null) sd.AfterAcknowledge();
                }
                // 番号インクリメント指示があった場合
                if (ackCode == ACK && autoPointNumberIncrement)
                {
                    // This runs on any ACK while the flag is set, even one that ended no wait.
                    // With the AfterSent delegate in SendDrPacketAnserREC, the point number
                    // advances only after a REC reply has been written and an ACK has then
                    // arrived.
                    IncrementPointNumber();
                    autoPointNumberIncrement = false;
                }
            }
            // 通常の受信処理
            else if (size >= 6 && packet[RcvConst.IndexOfSTX] == STX && packet[RcvConst.IndexOfETX(size)] == ETX)
            {
                // 応答送信までの待ち時間を設定する
                lock (lockObject)
                {
                    // The reply ACK is held back by the reply wait, 100 ms by default, before the
                    // send thread may write it. StartElapsedTimer does nothing of this kind
                    // outside the BellerioDR format.
                    StartElapsedTimer(GetWaitTimesForReplyAck());
                }
                // Any new well-formed command cancels an increment still pending from an earlier
                // REC reply, so a command received in place of an ACK does not advance the point
                // number.
                autoPointNumberIncrement = false;
                // この要求に対するレスポンスが来ないまま次のコマンドを受け取った場合は送信側でのレスポンス待機を解除する
                if (!evAckReceivedField.WaitOne(0, false))
                {
                    // The unlocked WaitOne(0) skips the lock when nothing is waiting. The test is
                    // repeated under the lock because the send thread may time out and pop the
                    // same head in between.
                    lock (lockObject)
                    {
                        if (!evAckReceivedField.WaitOne(0, false))
                        {
                            // The unanswered head is discarded without running its
                            // AfterAcknowledge delegate, and the event is set so the send thread
                            // moves on to the reply for this new command.
                            PopSendData();
                            evAckReceivedField.Set();
                        }
                    }
                }
                // チェックサムが一致したらコマンド処理
                if (packet[RcvConst.IndexOfBCC(size)] == CalcBcc(packet, 0, RcvConst.IndexOfBCC(size)))
                {
                    // The ACK is queued before the handler runs, so it is written ahead of any
                    // reply the handler enqueues. The ACK is sent whatever the handler returns.
                    // The checksum covers sender through ETX, which matches how SendCommand
                    // computes it on outgoing packets.
                    SendAckNack(packet[RcvConst.IndexOfSender], ACK);
                    ProcCommand(packet, size);
                }
                // チェックサムが一致しない場合は nack を返信して教示装置側からの再送を待つ
                else
                {
                    // Nothing else happens for a bad checksum: the command is not run, and only
                    // the NACK is queued to the sender code found in the frame.
                    SendAckNack(packet[RcvConst.IndexOfSender], NACK);
                }
            }
        }

        /// <summary>自動受信を一次はず物/再開を改善します。</summary>
        public static bool WaitForDataReceived
        {
            get { return m_WaitForDataReceived; }
            set
            {
                // RecvDataEventClose sets the event to null, so the setter creates a new
                // unsignalled event before using it.
                if (m_RecvDataEvent == null)
                {
                    m_RecvDataEvent = new AutoResetEvent(false);
                }
                // Reset makes the next WaitOne in the receive handler block. Set lets a handler
                // that is already blocked continue. If no handler is waiting, the auto-reset event
                // stays signalled until a later true value resets it.
                if (value)
                {
                    m_RecvDataEvent.Reset();    // 一時ロック
                }
                else
                {
                    m_RecvDataEvent.Set();      // Flagを解除します。
                }
                // The flag is written last, after the event has been put into the matching state.
                m_WaitForDataReceived = value;
            }
        }

        /// <summary>イベントを終了します。</summary>
        internal void RecvDataEventClose()
        {
            // Set releases a receive handler blocked in WaitOne before the handle is closed. The
            // field is then set to null, so a later WaitForDataReceived assignment creates a fresh
            // event.
            if (m_RecvDataEvent != null)
            {
                m_RecvDataEvent.Set();
                m_RecvDataEvent.Close();
                m_RecvDataEvent = null;
            }
        }

        #region 距離データ送信部
        /// <summary>
        /// Resets automatic distance output to off: no extended mode, no remaining count and no pen
        /// request. The default destination is the same code InitRcv uses.
        /// </summary>
        private void InitDist()
        {
            destinationCodeForAutoMsrField = 0x52;      // 送信先→'R' (Remote --- Control Device)
            extDistOutputModeField = ExtDistOutputMode.None;
            extDistOutputCountField = 0;
            penDistOutputRequestField = false;
        }

        /// <summary>距離データの拡張出力モードを設定する</summary>
        /// <param name="extDistOutput">距離データ拡張出力モード</param>
        /// <param name="extDistOutputCount">拡張出力で出力する回数、0 の場合は拡張出力が解除されるまで出力し続ける</param>
        /// <param name="destinationCode">あて先の番号。距離データ拡張出力モードが解除されるまで有効</param>
        private void SetExtDistOutputMode(ExtDistOutputMode extDistOutput, int extDistOutputCount, byte destinationCode)
        {
            // Written under lockObject because sensorDataField_MsrDistChanged reads and decrements
            // these fields under the same lock. A count of 1 (from $DSN or $DSX) produces exactly
            // one automatic output.
            lock (lockObject)
            {
                extDistOutputModeField = extDistOutput;
                extDistOutputCountField = extDistOutputCount;
                destinationCodeForAutoMsrField = destinationCode;
            }
        }

        /// <summary>距離データの拡張出力モードを解除する</summary>
        private void ResetExtDistOutputMode()
        {
            // The destination code is left as it was; it is unused while the mode is None.
            lock (lockObject)
            {
                extDistOutputModeField = ExtDistOutputMode.None;
                extDistOutputCountField = 0;
            }
        }

        /// <summary>斜距離のペン出力を要求する</summary>
        /// <param name="destinationCode">あて先の番号</param>
        private void SetPenDistOutputRequest(byte destinationCode)
        {
            // The request stays set until sensorDataField_MsrDistChanged has a full pool and sends
            // #H, which clears it again.
            lock (lockObject)
            {
                penDistOutputRequestField = true;
                destinationCodeForAutoMsrField = destinationCode;
            }
        }

        /// <summary>斜距離のペン出力要求を解除する</summary>
        private void ResetPenDistOutputRequest()
        {
            // A pool size of 0 also stops SD samples from being collected in
            // sensorDataField_MsrDistChanged. The queued values themselves are not removed here.
            lock (lockObject)
            {
                penDistOutputRequestField = false;
                penDistPoolSizeField = 0;
            }
        }

        /// <summary>現在のEDM計測値(HA=RAW・SD/HD)を取得する</summary>
        /// <returns>距離・角度の現在値</returns>
        private TSControl.TMeasureDistData GetCurrentMsrData()
        {
            // Reads the measurement held by SensorDataForm instead of starting a new one, so its
            // SD, HA and VA come from the last stored measurement.
            return TSControl.ToMeasureDistData(sensorDataField.CurrentMsrData);
        }

        /// <summary>現在の角度センサの値(HA=RAW・VA)を取得する</summary>
        /// <returns>角度の現在値</returns>
        private TSControl.TMeasureAngleData GetCurrentAngleData()
        {
            TSNative::TSControl.TMeasureAngleData angleData;
            // Angles are read from the sensor through RemoteCommWrap, so HA and VA are current
            // values, unlike GetCurrentMsrData, which returns the stored measurement.
            RemoteCommWrap.GetAngleData(out angleData);
            return TSControl.ToMeasureAngleData(angleData);
        }

        /// <summary> SensorDataFormから距離計測開始イベント受信時のハンドラ - 距離データの自動送信</summary>
        /// <param name="sender">イベントを発生させたSensorDataForm</param>
        /// <param name="e">イベントデータ（用途によって値が変わるが、ここでは使用しない）</param>
        private void sensorDataField_MsrDistChanged(object sender, MsrDistEventArgs e)
        {
            // Only the GetDistData event type, raised when a distance result is available,
            // triggers output. Other event types pass through.
            if (e.EventType == MsrDistEventType.GetDistData)    // 計測終了時
            {
                // 出力が有効な場合はEDMデータ出力
                lock (lockObject)
                {
                    // Output needs an active extended mode, an attached port and a positive
                    // enabled count. The destination is the sender of the $DNX, $DON, $DSN or $DSX
                    // command that set the mode.
                    if (extDistOutputModeField != ExtDistOutputMode.None && commObjectField != null
                    && remortComandEnabledCountField > 0)
                    {
                        SendDrMsrData(destinationCodeForAutoMsrField);
                        // 出力回数が指定されていたとき、出力したら数を減らして0になったら拡張出力モードを解除
                        if (extDistOutputCountField > 0)
                        {
                            // With $DSX the count is 1, so the first completed measurement sends
                            // SD, HA and VA and then the mode turns off. With count 0 ($DNX, $DON)
                            // this branch is skipped and output repeats until $DOF or a format
                            // change.
                            if (--extDistOutputCountField == 0)
                            {
                                extDistOutputModeField = ExtDistOutputMode.None;
                            }
                        }
                    }

                }       // lock (lockObject)
                // 出力が有効ならペンデータ出力
                lock (lockObject)
                {
                    // Samples are pooled only after #C (or SendMsrData) has set a size above zero.
                    if (penDistPoolSizeField > 0)
                    {
                        // Trimming keeps the newest penDistPoolSizeField samples. With size 3 and
                        // samples a, b, c, d, the pool holds b, c, d.
                        penDistPoolField.Enqueue(sensorDataField.CurrentMsrData.SD);
                        while (penDistPoolField.Count > penDistPoolSizeField)
                            penDistPoolField.Dequeue();
                        // #H goes out once, when a request is pending and the pool is full.
                        // Clearing the request means later measurements only refresh the pool.
                        if (penDistOutputRequestField && commObjectField != null && remortComandEnabledCountField > 0
                          && penDistPoolField.Count == penDistPoolSizeField)
                        {
                            // SendPenPacketH takes lockObject again on this thread, which C# lock
                            // allows, and empties the pool while building the packet.
                            SendPenPacketH(destinationCodeForAutoMsrField);
                            penDistOutputRequestField = false;
                        }
                    }
                }   // lock (lockObject)
            }
        }
        #endregion
        #region オブジェクトの取得と初期化

        /// <summary>オブジェクトのシングルトンなインスタンスを返す。</summary>
        /// <returns>RemoteComm のインスタンス</returns>
        public static RemoteComm GetInstance()
        {
            // The single instance is created by the static field initializer when the class is
            // first used. Because the constructor is private, every caller shares this object and
            // its send thread.
            return instanceField;
        }

        #region コンストラクタ
        /// <summary>このクラスのコンストラクタ</summary>
        private RemoteComm()
        {
            // The sensor data object is fetched first because the event subscription and all
            // measurement reads depend on it.
            this.sensorDataField = SensorDataForm.GetInstance();
            // In designer mode the native instrument calls are skipped, so instInfoField keeps
            // default values.
            if (!Common.DesignSupport.IsDesignMode)
            {
                RemoteCommWrap.GetInstInformation(out this.instInfoField);
            }

            // 通信オブジェクト
            this.commObjectField = null;
            // The static counter starts at 0, so received bytes are discarded until
            // IncrementEnabledCount is called.
            remortComandEnabledCountField = 0;

            // BellerioDR is the default format. It selects the larger command table and turns on
            // ACK/NACK replies, ACK waits and pacing.
            this.dataRecorderTypeField = TSControl.DataRecorderType.BellerioDR;
            // Default waits in milliseconds: 100 before replying ACK, 100 after writing ACK/NACK,
            // 100 before rewriting after NACK, and 1200 for a reply to a waitACK packet.
            this.waitTimesForReplyAckField = 100;
            this.waitTimesForSendCommandField = 100;
            this.waitTimesForRetryCommandField = 100;
            this.waitTimesForReceiveAckField = 1200;

            this.stationField = new Station();
            this.coordSystemField = CoordinateDefinition.Survey;
            this.coordLabelField = CoordinateDspLabel.XYZ;
            this.coordAzimuthField = CoordinateAzimuth.North;

            // ストゥックアウト用参照データ
            this.stakeoutHAField = Angle.DataEmpty;
            this.stakeoutHDField = Distance.DataEmpty;
            this.stakeoutVDField = Distance.DataEmpty;
            this.stakeoutCoordinateField = new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);

            // InitSnd only sets the send objects to null. The queue and events are created by
            // StartSndThread, which runs only outside designer mode.
            this.InitRcv();
            this.InitSnd();
            this.InitDist();
            this.InitCmd();

            if (!Common.DesignSupport.IsDesignMode)
            {
                // Subscribing to distance events connects completed measurements to the automatic
                // outputs handled in sensorDataField_MsrDistChanged.
                this.sensorDataField.MsrDistChanged += new MsrDistEventHandler(sensorDataField_MsrDistChanged);
                this.StartSndThread();
            }
        }
        #endregion

        #region プロパティ
        /// <summary>通信に使用するオブジェクトを設定します。</summary>
        public BaseSerialPort CommObject
        {
            get { return this.commObjectField; }
            set
            {
                // Any running measurement is stopped before the port changes. The receive handler
                // is not moved to the new port here; AddDataReceived and RemoveDataReceived attach
                // and detach it.
                MeasureStopDist();
                lock (this.lockObject)
                {
                    if (this.commObjectField != value)
                    {
                        // Clearing the frame flag means a partial frame from the old port cannot
                        // be completed with bytes from the new one.
                        this.SOHReceivedField = false;
                        this.commObjectField = value;
                    }
                }
            }
        }

        /// <summary>通信ポートデータ受信ハンドラの追加</summary>
        public void AddDataReceived()
        {
            // FindDataReceivedHandler keeps the handler from being attached twice, so repeated
            // calls leave one subscription and each byte is read by one handler.
            if (this.commObjectField != null
            && !this.commObjectField.FindDataReceivedHandler(this.commObjectField_DataReceived))
                this.commObjectField.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.commObjectField_DataReceived);
        }

        /// <summary>通信ポートデータ受信ハンドラの削除</summary>
        public void RemoveDataReceived()
        {
            // Removes the handler only if it is attached to the current port. A port replaced
            // through CommObject keeps any subscription it had.
            if (this.commObjectField != null
            && this.commObjectField.FindDataReceivedHandler(this.commObjectField_DataReceived))
                this.commObjectField.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(this.commObjectField_DataReceived);
        }

        /// <summary>競合に対するカウンタを増加します。</summary>
        public void IncrementEnabledCount()
        {
            // Increment is lock-free. Decrement takes the lock because it must pair the test and
            // decrement with clearing the frame flag.
            Interlocked.Increment(ref remortComandEnabledCountField);
        }

        /// <summary>競合に対するカウンタを減少します。</summary>
        public void DecrementEnabledCount()
        {
            lock (lockObject)
            {
                // The counter never drops below zero. When it reaches zero, any partially
                // assembled frame is dropped as well.
                if (remortComandEnabledCountField > 0)
                {
                    --remortComandEnabledCountField;
                    if (remortComandEnabledCountField == 0)
                        SOHReceivedField = false;
                }
            }
        }

        /// <summary>通信データフォーマット選択を取得または設定します。</summary>
        public TSControl.DataRecorderType DataRecorder
        {
            get { return this.dataRecorderTypeField; }
            set
            {
                // Measurement stops first, outside the lock, because output state tied to the old
                // format is about to be cleared.
                MeasureStopDist();
                lock (this.lockObject)
                {
                    if (this.dataRecorderTypeField != value)
                    {
                        // Leaving PenPC clears the pen request and pool size. Leaving any other
                        // format clears the extended distance output, so no automatic output
                        // survives a format change.
                        if (this.dataRecorderTypeField == TSControl.DataRecorderType.PenPC)
                        {
                            this.ResetPenDistOutputRequest();
                        }
                        else
                        {
                            this.ResetExtDistOutputMode();
                        }
                        this.dataRecorderTypeField = value;
                    }
                }
            }
        }

        /// <summary>局所点と方位に関する情報を取得または設定します。</summary>
        public Station Station
        {
            get { return this.stationField; }
            set
            {
                lock (this.lockObject)
                {
                    // A null value is replaced with a new Station, so readers of Station never get
                    // null.
                    if (value != null)
                        this.stationField = value;
                    else
                        this.stationField = new Station();
                }
            }
        }

        /// <summary>水平角度の表示方向を取得または設定します。</summary>
        public AngleH0Direction AngleH0Direction
        {
            get { return this.angleH0DirField; }
            set { this.angleH0DirField = value; }
        }

        /// <summary>現在の座標系（左手・右手）を取得します。</summary>
        public CoordinateDefinition CoordSystem
        {
            get { return this.coordSystemField; }
        }

        /// <summary>現在の座標表示法（XY・NE 軸）を取得します。</summary>
        public CoordinateDspLabel CoordLabel
        {
            get { return this.coordLabelField; }
        }

        /// <summary>座標に関する情報を設定します。</summary>
        /// <param name="coordSystem">座標系</param>
        /// <param name="coordLabel">座標ラベル</param>
        public void SetCoordinateSystem(CoordinateDefinition coordSystem, CoordinateDspLabel coordLabel)
        {
            // Mathematics with NEZ is rejected silently: nothing changes and no event is raised.
            // ProcSetCND still returns true in that case.
            if (coordSystem == CoordinateDefinition.Mathematics && coordLabel == CoordinateDspLabel.NEZ)
                return;     // 右手系NE軸はサポートしていないので拒否
            MsrConditionEventType eventBit = 0;
            // Each changed setting adds its bit. The event is raised once with the combined bits,
            // after the lock has been released.
            lock (this.lockObject)
            {
                if (this.coordSystemField != coordSystem)
                {
                    this.coordSystemField = coordSystem;
                    eventBit |= MsrConditionEventType.CoordSystemChanged;
                }
                if (this.coordLabelField != coordLabel)
                {
                    this.coordLabelField = coordLabel;
                    eventBit |= MsrConditionEventType.CoordLabelChanged;
                }
            }       // lock (this.lockObject)
            if (eventBit != 0)
                OnMsrConditionChanged(eventBit);
        }

        /// <summary>方位角計算法を取得あるいは設定します。</summary>
        public CoordinateAzimuth CoordAzimuth
        {
            get { return this.coordAzimuthField; }
            set { this.coordAzimuthField = value; }
        }

        /// <summary>現在のストゥックアウト座標値の参照を取得します。</summary>
        public Coordinate StakeoutCoordinate
        {
            get
            {
                Coordinate c;
                // The reference is read under lockObject, the same lock used by the send-side
                // state.
                lock (this.lockObject)
                {
                    c = this.stakeoutCoordinateField;
                }
                return c;
            }
        }

        #region 各プロパティの上下限境界値設定
        /// <summary>レスポンスプロパティの値を設定する</summary>
        /// <param name="waitTimesForReplyAck">レスポンスプロパティの値</param>
        public void SetWaitTimesForReplyAck(int waitTimesForReplyAck)
        {
            // Values outside 0–10000 ms are ignored and the previous value is kept.
            // Interlocked.Exchange writes the value atomically for the port and send threads that
            // read it.
            if (waitTimesForReplyAck >= 0 && waitTimesForReplyAck <= 10000)
            {
                Interlocked.Exchange(ref this.waitTimesForReplyAckField, waitTimesForReplyAck);
            }
        }

        /// <summary>レスポンスプロパティの値を取得する</summary>
        /// <returns>レスポンスプロパティの値</returns>
        public int GetWaitTimesForReplyAck()
        {
            return this.waitTimesForReplyAckField;
        }

        /// <summary>送信コマンドプロパティの値を設定する</summary>
        /// <param name="waitTimesForSendCommand">送信コマンドプロパティの値</param>
        public void SetWaitTimesForSendCommand(int waitTimesForSendCommand)
        {
            // Same 0–10000 ms bounds as the reply wait. The value is used after each ACK or NACK
            // is written, to delay the next write.
            if (waitTimesForSendCommand >= 0 && waitTimesForSendCommand <= 10000)
            {
                Interlocked.Exchange(ref this.waitTimesForSendCommandField, waitTimesForSendCommand);
            }
        }

        /// <summary>送信コマンドプロパティの値を取得する</summary>
        /// <returns>送信コマンドプロパティの値</returns>
        public int GetWaitTimesForSendCommand()
        {
            return this.waitTimesForSendCommandField;
        }

        /// <summary>再送プロパティの値を設定する</summary>
        /// <param name="waitTimesForRetryCommand">再送プロパティの値</param>
        public void SetWaitTimesForRetryCommand(int waitTimesForRetryCommand)
        {
            // Same bounds. A NACK arms this wait before the queue head is rewritten.
            if (waitTimesForRetryCommand >= 0 && waitTimesForRetryCommand <= 10000)
            {
                Interlocked.Exchange(ref this.waitTimesForRetryCommandField, waitTimesForRetryCommand);
            }
        }

        /// <summary>再送プロパティの値を取得する</summary>
        /// <returns>再送プロパティの値</returns>
        public int GetWaitTimesForRetryCommand()
        {
            return this.waitTimesForRetryCommandField;
        }

        /// <summary>ACK待ちプロパティの値を設定する</summary>
        /// <param name="waitTimesForReceiveAck">ACK待ちプロパティの値</param>
        public void SetWaitTimesForReceiveAck(int waitTimesForReceiveAck)
        {
            // Only negative values are rejected. Zero makes waitCount 0 in SendThreadProc, which
            // then waits for the reply with no timeout.
            if (waitTimesForReceiveAck >= 0)
            {
                Interlocked.Exchange(ref this.waitTimesForReceiveAckField, waitTimesForReceiveAck);
            }
        }

        /// <summary>ACK待ちプロパティの値を取得する</summary>
        /// <returns>ACK待ちプロパティの値</returns>
        public int GetWaitTimesForReceiveAck()
        {
            return this.waitTimesForReceiveAckField;
        }
        #endregion
        #endregion

        /// <summary>距離データの出力を行う。</summary>
        public void SendMsrData()
        {
            // BellerioDR gets a REC-style packet with a 7-digit point number and no ACK wait. PenPC
            // gets an #H packet built from one fresh sample.
            if (this.dataRecorderTypeField == TSControl.DataRecorderType.BellerioDR)
            {
                // The destination is the sender of the last frame addressed to 'T', or the InitRcv
                // default. Because the AfterSent delegate still sets the increment flag, the next
                // ACK advances the point number even though no wait is made.
                this.SendDrPacketAnserREC(this.lastDestinationCodeField, 7, false);
            }
            else
            {
                lock (this.lockObject)
                {
                    // The pool is replaced by exactly one current SD. The #H then carries that
                    // value followed by three zero distances, and any size set by #C is
                    // overwritten.
                    penDistPoolSizeField = 1;
                    penDistPoolField.Clear();
                    penDistPoolField.Enqueue(this.sensorDataField.CurrentMsrData.SD);
                }
                // Called outside the lock because SendPenPacketH takes lockObject itself while
                // draining the pool.
                this.SendPenPacketH(this.lastDestinationCodeField);
            }
        }

        /// <summary>単純加算法によるチャンクサムを求めます。</summary>
        private byte CalcBcc(byte[] buf, int start, int end)
        {
            // The byte sum wraps modulo 256 in C#'s default unchecked context.
            byte sum = 0x00;
            for (int i = start; i < end; ++i)
            {
                sum += buf[i];
            }
            // The result lies in 32–95. Example: 'T' (84) + 'R' (82) + ACK (6) = 172; 172 % 64 =
            // 44; 44 + 32 = 76.
            return (byte)((sum % 64) + 32);
        }
        #endregion

        #region 各イベント固有の処理
        /// <summary>計測条件が変化したときのイベントです。</summary>
        public event MsrConditionEventHandler MsrConditionChanged;
        /// <summary>
        /// Raised on the calling thread, which for remote commands is the serial port's receive
        /// thread. Nothing is allocated when there are no subscribers.
        /// </summary>
        private void OnMsrConditionChanged(MsrConditionEventType eventBit)
        {
            if (MsrConditionChanged != null)
            {
                MsrConditionEventArgs e = new MsrConditionEventArgs(eventBit);
                MsrConditionChanged(this, e);
            }
        }

        /// <summary>補正の状態が変化したときのイベントです。</summary>
        public event CorrConditionEventHandler CorrConditionChanged;
        /// <summary>
        /// Like OnMsrConditionChanged, the event runs on the calling thread; ProcSetCND raises it
        /// for the curvature and refraction setting.
        /// </summary>
        private void OnCorrConditionChanged(CorrConditionEventType eventBit)
        {
            if (CorrConditionChanged != null)
            {
                CorrConditionEventArgs e = new CorrConditionEventArgs(eventBit);
                CorrConditionChanged(this, e);
            }
        }
        #endregion

        #region 教示装置 -- リモコンの通信プロトコル
        #region コマンド関係
        /// <summary>番号</summary>
        private static string pointNumberField;
        #region コマンドテーブルとコマンド処理
        /// <summary>計測出力要求のペンデータ数の過去値プール</summary>
        private static Queue<Distance> penDistPoolField;
        /// <summary>ペンデータ数の過去値プールサイズ</summary>
        private static int penDistPoolSizeField;

        /// <summary>コマンドテーブル -- 教示装置宛て</summary>
        private static readonly Dictionary<string, CmdProc> CmdTblBellerioDR = new Dictionary<string, CmdProc>
		{
			{"!AVE", ProcSetAVE},
			{"!BSE", ProcSetBSE},
			{"!CND", ProcSetCND},
			{"!FOC", ProcSetFOC},
			{"!HAN", ProcSetHAN},
			{"!PNO", ProcSetPNO},
			{"!PSM", ProcSetPSM},
			{"!SOC", ProcSetSOC},
			{"!SOD", ProcSetSOD},
			{"!T-P", ProcSetTP},
			{"!TGT", ProcSetTGT},
			{"$ANG", ProcCtrlANG},
			{"$AVE", ProcCtrlAVE},
			{"$BZR", ProcCtrlBZR},
			{"$COF", ProcCtrlCOF},
			{"$CON", ProcCtrlCON},
			{"$DNX", ProcCtrlDNX},
			{"$DOF", ProcCtrlDOF},
			{"$DON", ProcCtrlDON},
			{"$DSN", ProcCtrlDSN},
			{"$DSX", ProcCtrlDSX},
			{"$FMR", ProcCtrlFMR},
			{"$FOC", ProcCtrlFOC},
			{"$HAN", ProcCtrlHAN},
			{"$HTR", ProcCtrlHTR},
			{"$LPT", ProcCtrlLPT},
			{"$MSR", ProcCtrlMSR},
			{"$REC", ProcCtrlREC},
			{"$RHA", ProcCtrlRHA},
			{"$SHV", ProcCtrlSHV},
			{"$TRK", ProcCtrlTRK},
			{"*!BSE", ProcNewSetBSE},
			{"*!H-T", ProcNewSetHT},
			{"*!HAN", ProcNewSetHAN},
			{"*!PNO", ProcNewSetPNO},
			{"*!SOC", ProcNewSetSOC},
			{"*$REC", ProcNewCtrlREC},
			{"*?BAT", ProcNewReqBAT},
			{"*?BSE", ProcNewReqBSE},
			{"*?CDR", ProcNewReqCDR},
			{"*?H-T", ProcNewReqHT},
			{"*?PNO", ProcNewReqPNO},
			{"*?SOC", ProcNewReqSOC},
			{"?AVE", ProcReqAVE},
			{"?BAT", ProcReqBAT},
			{"?BSE", ProcReqBSE},
			{"?CDR", ProcReqCDR},
			{"?CND", ProcReqCND},
			{"?FOC", ProcReqFOC},
			{"?HAN", ProcReqHAN},
			{"?HDS", ProcReqHDS},
			{"?HRV", ProcReqHRV},
			{"?HWI", ProcReqHWI},
			{"?LPT", ProcReqLPT},
			{"?PNO", ProcReqPNO},
			{"?PSM", ProcReqPSM},
			{"?SDS", ProcReqSDS},
			{"?SER", ProcReqSER},
			{"?SOC", ProcReqSOC},
			{"?SOD", ProcReqSOD},
			{"?T-P", ProcReqTP},
			{"?TGT", ProcReqTGT},
			{"?VAN", ProcReqVAN},
			{"?VDS", ProcReqVDS},
		};

        /// <summary>コマンドテーブル -- ペンPC宛て</summary>
        private static readonly Dictionary<string, CmdProc> CmdTblPenPC = new Dictionary<string, CmdProc>
		{
			{"!AVE", ProcSetAVE},
			{"!BSE", ProcSetBSE},
			{"!CND", ProcSetCND},
			{"!HAN", ProcSetHAN},
			{"!PSM", ProcSetPSM},
			{"!T-P", ProcSetTP},
			{"!TGT", ProcSetTGT},
			{"#A", ProcPenReserved},
			{"#B", ProcPenReserved},
			{"#C", ProcPenC},
			{"#D", ProcPenReserved},
			{"#E", ProcPenE},
			{"#F", ProcPenReserved},
			{"#G", ProcPenG},
			{"#H", ProcPenReserved},
			{"#I", ProcPenI},
			{"#J", ProcPenJ},
			{"#K", ProcPenReserved},
			{"#L", ProcPenReserved},
			{"#M", ProcPenReserved},
			{"#N", ProcPenReserved},
			{"#O", ProcPenReserved},
			{"#P", ProcPenReserved},
			{"#Q", ProcPenReserved},
			{"#R", ProcPenReserved},
			{"#S", ProcPenReserved},
			{"#T", ProcPenReserved},
			{"#U", ProcPenReserved},
			{"#V", ProcPenReserved},
			{"#W", ProcPenReserved},
			{"#X", ProcPenReserved},
			{"#Y", ProcPenReserved},
			{"#Z", ProcPenReserved},
			{"$ANG", ProcCtrlANG},
			{"$BZR", ProcCtrlBZR},
			{"$COF", ProcCtrlCOF},
			{"$CON", ProcCtrlCON},
			{"$HAN", ProcCtrlHAN},
			{"$HTR", ProcCtrlHTR},
			{"$MSR", ProcCtrlMSR},
			{"$RHA", ProcCtrlRHA},
			{"$SHV", ProcCtrlSHV},
			{"$TRK", ProcCtrlTRK},
			{"?AVE", ProcReqAVE},
			{"?BAT", ProcReqBAT},
			{"?BSE", ProcReqBSE},
			{"?CDR", ProcReqCDR},
			{"?CND", ProcReqCND},
			{"?HAN", ProcReqHAN},
			{"?HDS", ProcReqHDS},
			{"?HRV", ProcReqHRV},
			{"?PSM", ProcReqPSM},
			{"?SDS", ProcReqSDS},
			{"?T-P", ProcReqTP},
			{"?TGT", ProcReqTGT},
			{"?VAN", ProcReqVAN},
			{"?VDS", ProcReqVDS},
		};

        /// <summary>未知のリモートコマンドを受け取ったときのイベントです。</summary>
        public event UnknownRemoteCommandEventHandler UnknownRemoteCommandReceived;

        /// <summary>UIの状態が変化したときのイベントです。</summary>
        public event UIRequestEventHandler UIChangeRequest;
        /// <summary>
        /// Raises UIChangeRequest with only an event type. Handlers such as $ANG, $SHV and the
        /// stakeout setters use this form.
        /// </summary>
        private void OnUIChangeRequest(UIRequestEventType eventBit)
        {
            if (UIChangeRequest != null)
            {
                UIRequestEventArgs e = new UIRequestEventArgs(eventBit);
                UIChangeRequest(this, e);
            }
        }
        /// <summary>
        /// Adds an argument to the request; $BZR passes its duration value through this overload.
        /// </summary>
        private void OnUIChangeRequest(UIRequestEventType eventBit, object param)
        {
            if (UIChangeRequest != null)
            {
                UIRequestEventArgs e = new UIRequestEventArgs(eventBit, param);
                UIChangeRequest(this, e);
            }
        }
        /// <summary>
        /// Forwards a ready-made argument object unchanged.
        /// </summary>
        private void OnUIChangeRequest(UIRequestEventArgs e)
        {
            if (UIChangeRequest != null)
            {
                UIChangeRequest(this, e);
            }
        }

        /// <summary>距離計測中であれば計測を停止する</summary>
        private static void MeasureStopDist()
        {
            // The status is read first so stopping is requested only when a measurement is ON. If
            // GetDistSts fails, nothing is stopped.
            TSNative::TSControl.TMeasureDistStatus status = new TSNative::TSControl.TMeasureDistStatus();
            if (RemoteCommWrap.GetDistSts(out status) && status.Measuring == TSNative::TSControl.MeasuringType.ON)
            {
                TSControl.MeasureStopDist();
            }
        }
        #endregion

        #region 初期化の処理
        /// <summary>初期化処理</summary>
        private void InitCmd()
        {
            // Sixteen characters, the widest length GetPointNumber is asked for (*$REC and *?PNO).
            pointNumberField = "0000000000000001";

            // Initial capacity 5. #C limits the pool size to 0–4, and the distance handler trims
            // the queue to that size.
            penDistPoolField = new Queue<Distance>(5);
            penDistPoolSizeField = 0;
        }
        #endregion
        #region 受信処理
        /// <summary>受信したパケットを解析して、該当するコマンドを処理する</summary>
        /// <param name="packet">受信したパケット</param>
        /// <param name="size">サイズ</param>
        private void ProcCommand(byte[] packet, int size)
        {
            // The table is chosen when each command arrives, so a DataRecorder change applies from
            // the next frame.
            Dictionary<string, CmdProc> cmdTbl =
                (this.dataRecorderTypeField == TSControl.DataRecorderType.BellerioDR) ? CmdTblBellerioDR : CmdTblPenPC;
            // The number of data bytes between STX and ETX. Example: 'R','T',STX,"!AVE05",ETX,BCC
            // has size 11, so ETX is at 9 and dataLength is 6.
            int dataLength = RcvConst.IndexOfETX(packet.Length) - 3;
            // '*' keywords such as "*?BAT" take 5 bytes, '#' pen keywords such as "#C" take 2, and
            // all others take 4.
            int keywordLength = (packet[3] == (byte)'*') ? 5 : (packet[3] == (byte)'#') ? 2 : 4;
            // A data area shorter than the keyword, such as "$A", becomes a short key that is not
            // in the table and ends up as an unknown command.
            keywordLength = Math.Min(keywordLength, dataLength);
            // With the example above, the key is "!AVE" and the parameter bytes are "05".
            string key = System.Text.Encoding.ASCII.GetString(packet, 3, keywordLength);
            byte[] param = new byte[dataLength - keywordLength];
            Array.Copy(packet, 3 + keywordLength, param, 0, param.Length);
            try
            {
                // The handler's bool result is discarded; the ACK or NACK was already queued by
                // AnalizePacket.
                cmdTbl[key](this, packet[RcvConst.IndexOfSender], param);
            }
            catch (KeyNotFoundException)
            {
                // Only a missing keyword is caught here. Any other exception from a handler
                // propagates out of the receive handler on the port thread.
                if (UnknownRemoteCommandReceived != null)
                {
                    // The event carries the whole data area, keyword included, copied from index
                    // 3.
                    byte[] commandParts = new byte[dataLength];
                    Array.Copy(packet, 3, commandParts, 0, dataLength);
                    UnknownRemoteCommandReceived(this, new UnknownRemoteCommandEventArgs(commandParts));
                }
            }
        }

        /// <summary>コマンドを処理する</summary>
        /// <param name="cmdTbl">コマンドプロシージャ格納テーブル</param>
        /// <param name="keyword">キーワード</param>
        /// <param name="packet">送信パケット</param>
        /// <param name="param">送信パラメタ</param>
        private void CmdSync(Dictionary<string, CmdProc> cmdTbl, string keyword, byte[] packet, byte[] param)
        {
            try
            {
                // Runs one table entry and discards any exception, including a missing keyword.
                cmdTbl[keyword](this, packet[RcvConst.IndexOfSender], param);
            }
            catch { }
        }
        #endregion
        #region 送信処理

        #region 番号
        /// <summary>現在の番号をlen桁にあわせて文字列化する。</summary>
        /// <param name="len">あわせる桁数</param>
        /// <returns>現在の番号</returns>
        private string GetPointNumber(int len)
        {
            string pno;
            lock (lockObject)
            {
                // Sixteen spaces are put in front before cutting, so any stored number of up to 16
                // characters can be right-aligned.
                pno = "                " + pointNumberField;
            }
            // Example: "0000000000000001" with len 7 gives "0000001"; a stored "A12" with len 7
            // gives "    A12".
            return pno.Substring(pno.Length - len);
        }

        /// <summary>番号を加算する</summary>
        private void IncrementPointNumber()
        {
            lock (lockObject)
            {
                byte[] wk = System.Text.Encoding.ASCII.GetBytes(pointNumberField);
                // Walks from the last character while characters are ASCII digits. A 9 becomes 0
                // and carries left, and the first smaller digit is incremented.
                for (int i = wk.Length - 1; i >= 0 && wk[i] >= 0x30 && wk[i] <= 0x39; i--)
                {
                    if (wk[i] < 0x39)
                    {
                        ++wk[i];
                        // Example: "0099" becomes "0100" and "P-19" becomes "P-20". "9999" wraps
                        // to "0000", because no digit is added, and "AB" stays unchanged.
                        break;
                    }
                    else
                    {
                        wk[i] = 0x30;
                    }
                }
                pointNumberField = System.Text.Encoding.ASCII.GetString(wk, 0, wk.Length);
            }
        }
        #endregion

        #region 応答, リモートコマンド出力に関わる変換関数群
        /// <summary>文字列から数値に変換する</summary>
        /// <param name="s">文字列</param>
        /// <param name="value">int型の値、エラーの場合は0</param>
        /// <returns>変換結果、エラーの場合はfalse</returns>
        private static bool TryParse(string s, out int value)
        {
            try
            {
                // Surrounding whitespace is trimmed, and int.Parse uses the current culture.
                value = int.Parse(s.Trim());
            }
            catch
            {
                // Any failure yields 0 and false, so callers must check the result before trusting
                // 0.
                value = 0;
                return false;
            }
            return true;
        }

        /// <summary>文字列から数値に変換する</summary>
        /// <param name="s">文字列</param>
        /// <param name="value">double型の値、エラーの場合は0</param>
        /// <returns>変換結果、エラーの場合はfalse</returns>
        private static bool TryParse(string s, out double value)
        {
            try
            {
                // double.Parse uses the current culture, so the decimal separator it accepts
                // follows that culture.
                value = double.Parse(s.Trim());
            }
            catch
            {
                value = 0.0;
                return false;
            }
            return true;
        }

        /// <summary>文字列から角度に変換する</summary>
        /// <param name="buf">文字列</param>
        /// <param name="unit">角度の単位</param>
        /// <returns>角度の値<para>異常な場合はAngle.DataEmptyです。</para></returns>
        private static Angle ParseAngle(byte[] buf, AngleUnit unit, int digitOffset)
        {
            Angle a = Angle.DataEmpty;
            // Only 7, 8 or 9 bytes are accepted; any other length returns DataEmpty without
            // parsing.
            if (buf.Length < 7 || buf.Length > 9)
                return a;
            // A decimal point is inserted after pos bytes. Seven bytes give pos 3 and longer ones
            // give 4, plus digitOffset, plus one more for Gon. Example: DMS "0903000" becomes
            // "090.3000" for Angle.Parse.
            int pos = ((buf.Length > 7) ? 4 : 3) + digitOffset;
            if (unit == AngleUnit.Gon)
                ++pos;
            try
            {
                a = Angle.Parse((System.Text.Encoding.ASCII.GetString(buf, 0, pos) + '.'
                    + System.Text.Encoding.ASCII.GetString(buf, pos, buf.Length - pos)).Trim(), unit);
            }
            catch
            {
                // Any parse error yields DataEmpty, which handlers test through HasValue.
                a = Angle.DataEmpty;
            }
            return a;
        }

        /// <summary>文字列から距離値に変換する</summary>
        /// <param name="buf">文字列</param>
        /// <param name="unit">距離の単位</param>
        /// <returns>距離の値<para>異常な場合はDistance.DataEmptyです。</para></returns>
        private static Distance ParseDistance(byte[] buf, DistanceUnit unit)
        {
            Distance d = Distance.DataEmpty;
            // Accepted widths are 6, 7, 9 and 12, the field widths of the setting commands; any
            // other length gives DataEmpty.
            if (buf.Length != 6 && buf.Length != 7 && buf.Length != 9 && buf.Length != 12)
                return d;
            // Meters keep four implied decimals and the feet units keep three. Example: nine meter
            // bytes "000012345" become "00001.2345", and in feet "000012.345".
            int pos = buf.Length - ((unit == DistanceUnit.Meter) ? 4 : 3);
            try
            {
                d = Distance.Parse((System.Text.Encoding.ASCII.GetString(buf, 0, pos) + '.'
                    + System.Text.Encoding.ASCII.GetString(buf, pos, buf.Length - pos)).Trim(), unit);
            }
            catch
            {
                d = Distance.DataEmpty;
            }
            return d;
        }

        /// <summary>文字列から気温値に変換する</summary>
        /// <param name="s">文字列</param>
        /// <param name="unit">温度の単位</param>
        /// <returns>温度の値<para>異常な場合はTemperature.DataEmptyです。</para></returns>
        private static Temperature ParseTemperature(string s, TemperatureUnit unit)
        {
            Temperature t = Temperature.DataEmpty;
            try
            {
                // Trimmed text is passed to Temperature.Parse; a failure yields DataEmpty.
                t = Temperature.Parse(s.Trim(), unit);
            }
            catch
            {
                t = Temperature.DataEmpty;
            }
            return t;
        }

        /// <summary>文字列から気圧値に変換する</summary>
        /// <param name="s">文字列</param>
        /// <param name="unit">気圧の単位</param>
        /// <returns>気圧の値<para>異常な場合はPressure.DataEmptyです。</para></returns>
        private static Pressure ParsePressure(string s, PressureUnit unit)
        {
            Pressure p = Pressure.DataEmpty;
            try
            {
                p = Pressure.Parse(s.Trim(), unit);
                // For InchHg the parsed number is divided by ten, so wire text "2992" becomes
                // 299.2. ToPressureString removes one character from the I1 text when sending.
                if (unit == PressureUnit.InchHg)
                    p /= 10.0d;
            }
            catch
            {
                p = Pressure.DataEmpty;
            }
            return p;
        }

        /// <summary>指定した単位系に変換して文字列化する</summary>
        /// <param name="d">距離値</param>
        /// <param name="unit">距離の単位</param>
        /// <param name="len">文字列の長さ</param>
        /// <returns></returns>
        private string ToDistanceString(Distance d, DistanceUnit unit, int len)
        {
            string s;
            // A value without data is sent as len zeros, for example "000000000" for width 9.
            if (!d.HasValue)
            {
                s = FormatZero("0", len);
            }
            else
            {
                switch (unit)
                {
                    case DistanceUnit.IFeet:
                        s = d.ToString("I3");
                        // The fourth character from the end is removed, so a three-decimal text
                        // such as "12.345" becomes "12345" before zero-padding.
                        s = s.Substring(0, s.Length - 4) + s.Substring(s.Length - 3, 3);
                        break;
                    case DistanceUnit.UFeet:
                        s = d.ToString("U3");
                        s = s.Substring(0, s.Length - 4) + s.Substring(s.Length - 3, 3);
                        break;
                    default:        // case DistanceUnit.Meter:
                        s = d.ToString("M4");
                        // For meters the fifth character from the end is removed, so "12.3456"
                        // becomes "123456" and FormatZero(…, 9) gives "000123456".
                        s = s.Substring(0, s.Length - 5) + s.Substring(s.Length - 4, 4);
                        break;
                }
                // Only the empty branch pads "0"; a value's text is padded here after the
                // separator has been removed.
                s = this.FormatZero(s, len);
            }
            return s;
        }

        /// <summary>角度データの変換方法</summary>
        private enum AngleConvertType
        {
            /// <summary>変換なし</summary>
            None,
            /// <summary>-180～+180に修正</summary>
            SIGNED180,
            /// <summary>0～360に修正</summary>
            UNSIGNED360,
            /// <summary>V0 から見た角度に変換</summary>
            VAORIGIN,
        }
        /// <summary>角度を指定した単位系に変換して文字列化する</summary>
        /// <param name="ang">角度値</param>
        /// <param name="unit">角度の単位</param>
        /// <param name="len">文字列の長さ</param>
        /// <param name="convertType">変換方法</param>
        /// <returns></returns>
        private string ToAngleString(Angle ang, AngleUnit unit, int len, AngleConvertType convertType)
        {
            string s;
            switch (unit)
            {
                case AngleUnit.Radian:
                    // The rounding step depends on the field width: widths below 9 keep one digit
                    // fewer. Radian uses 0.0001 or 0.00001, Gon 0.001 or 0.0001, and DMS 1 or 0.1.
                    ang = ang.Round(unit, (len < 9) ? 0.0001 : 0.00001);
                    break;
                case AngleUnit.Gon:
                    ang = ang.Round(unit, (len < 9) ? 0.001 : 0.0001);
                    break;
                default:        // case AngleUnit.DMS:
                    ang = ang.Round(AngleUnit.DMS, (len < 9) ? 1 : 0.1);
                    break;
            }
            if (convertType != AngleConvertType.None)
            {
                // Every conversion type other than None first passes through Normalization.
                ang = ang.Normalization();
                if (convertType == AngleConvertType.VAORIGIN)
                {
                    // Zenith has no case and is left as the normalized zenith reading.
                    switch (this.sensorDataField.VA0Direction)
                    {
                        case AngleV0Direction.Horizontal:
                            // A zenith reading of 80° becomes 10° under Horizontal.
                            ang = Angle.Normalization(Math.PI * 0.5d - ang);
                            break;
                        case AngleV0Direction.Compass:
                            // Under Compass, readings up to 180° map to 90° minus the reading and
                            // larger ones to the reading minus 270°. For example 80° gives 10° and
                            // 280° gives 10°.
                            ang = ((double)ang <= Math.PI) ? Math.PI * 0.5d - ang : ang - Math.PI * 1.5d;
                            break;
                    }
                }
                else if (convertType == AngleConvertType.SIGNED180)
                {   // -180～+180のレンジに変換
                    if ((double)ang > Math.PI * 2)
                        ang = ang - Math.PI;
                }
            }
            switch (unit)
            {
                case AngleUnit.Radian:
                    if (len < 9)
                    {   // 4SigFig
                        // As with distances, the character in front of the last 4 (G4) or 5 (G5)
                        // digits is removed, so the text holds digits only.
                        s = ang.ToString("G4");
                        s = s.Substring(0, s.Length - 5) + s.Substring(s.Length - 4, 4);
                    }
                    else
                    {   // 5SigFig
                        s = ang.ToString("G5");
                        s = s.Substring(0, s.Length - 6) + s.Substring(s.Length - 5, 5);
                    }
                    break;
                case AngleUnit.Gon:
                    if (len < 9)
                    {
                        s = ang.ToString("M3");
                        s = s.Substring(0, s.Length - 4) + s.Substring(s.Length - 3, 3);
                    }
                    else
                    {
                        s = ang.ToString("M4");
                        s = s.Substring(0, s.Length - 5) + s.Substring(s.Length - 4, 4);
                    }
                    break;
                default:        // case AngleUnit.DMS:
                    // Widths below 9 use the %d%m%s pattern; width 9 also adds %u.
                    s = (len < 9) ? ang.ToString("%d%m%s") : ang.ToString("%d%m%s%u");
                    break;
            }
            // All three units end with zero-padding to len, which keeps a leading minus sign.
            return this.FormatZero(s, len);
        }

        /// <summary>指定した単位系に変換して文字列化する</summary>
        /// <param name="t">温度値</param>
        /// <param name="unit">温度の単位</param>
        /// <param name="len">文字列の長さ</param>
        /// <returns></returns>
        private string ToTemperatureString(Temperature t, TemperatureUnit unit, int len)
        {
            // Zero decimals, in Fahrenheit or Celsius as requested; GetTMPString pads the text to
            // 3 characters.
            string s = t.ToString((unit == TemperatureUnit.Fahrenheit) ? "F0" : "C0");
            return this.FormatZero(s, len);
        }

        /// <summary>指定した単位系に変換して文字列化する</summary>
        /// <param name="p">気圧値</param>
        /// <param name="unit">気圧の単位</param>
        /// <param name="len">文字列の長さ</param>
        /// <returns></returns>
        private string ToPressureString(Pressure p, PressureUnit unit, int len)
        {
            string s;
            switch (unit)
            {
                case PressureUnit.InchHg:
                    s = p.ToString("I1");
                    // One decimal is kept and the character in front of it removed, so a text such
                    // as "29.9" becomes "299".
                    s = s.Substring(0, s.Length - 2) + s.Substring(s.Length - 1, 1);
                    break;
                default:        // case PressureUnit.HechtPascal, PressureUnit.MillimeterHg:
                    // hPa uses the "M0" pattern and mmHg the "H0" pattern, both without decimals.
                    s = p.ToString((unit == PressureUnit.HechtPascal) ? "M0" : "H0");
                    break;
            }
            return this.FormatZero(s, len);
        }

        /// <summary>指定した位置から余っている先頭に0を埋める</summary>
        /// <param name="s">元の文字列</param>
        /// <param name="len">文字列の長さ</param>
        /// <returns>余っている先頭に0が埋められた文字列</returns>
        private string FormatZero(string s, int len)
        {
            // Strings already len long or longer are returned unchanged, so over-wide values are
            // not cut.
            if (s.Length <= len && s.Length < len)
            {
                if (s[0] == '-')
                {
                    s = s.Substring(1);
                    // The minus stays first and zeros go after it: "-1234" with len 7 gives
                    // "-001234". The 15-zero source limits padding to 15 characters.
                    s = '-' + "000000000000000".Substring(0, len - s.Length - 1) + s;
                }
                else
                    s = "000000000000000".Substring(0, len - s.Length) + s;
            }
            return s;
        }
        #endregion

        #region 応答,リモートコマンド出力パケットの生成

        #region 応答, リモートコマンド出力パケットの生成 -- 傾斜補正値を考慮して夾角を生成する
        /// <summary>夾角出力文字列を生成する（傾斜補正値を考慮する）</summary>
        /// <param name="ha">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <param name="corr">傾斜補正値</param>
        /// <returns>変換後の文字列</returns>
        private string GetHAString(Angle ha, AngleUnit unit, TSNative::TSControl.CorrectionTiltValue corr)
        {
            // The angle is first rounded to the display unit and precision so the wire value
            // matches the panel.
            ha = ha.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            // ':' marks an angle covered by tilt correction: single-axis correction on a one-axis
            // sensor, or dual correction. '#' is used otherwise.
            char sep = ((this.instInfoField.TiltSensor == TSNative::TSControl.TiltSensorType.Axis1 && corr == TSNative::TSControl.CorrectionTiltValue.TCR_SINGLE)
                     || corr == TSNative::TSControl.CorrectionTiltValue.TCR_DUAL
                ) ? ':' : '#';
            // Prefix " HA", the separator and 9 characters normalized to 0–360°.
            return " HA" + sep + this.ToAngleString(ha, unit, 9, AngleConvertType.UNSIGNED360);
        }

        /// <summary>夾角出力文字列を生成する（傾斜補正値を考慮する）</summary>
        /// <param name="ha">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <param name="corr">傾斜補正値</param>
        /// <returns>変換後の文字列</returns>
        private string GetHLString(Angle ha, AngleUnit unit, TSNative::TSControl.CorrectionTiltValue corr)
        {
            // The reading is mirrored as 2π minus the angle, normalized, so 30° is sent as 330°.
            Angle a = Angle.Normalization((2d * Math.PI) - ha);
            a = a.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            char sep = ((this.instInfoField.TiltSensor == TSNative::TSControl.TiltSensorType.Axis1 && corr == TSNative::TSControl.CorrectionTiltValue.TCR_SINGLE)
                     || corr == TSNative::TSControl.CorrectionTiltValue.TCR_DUAL
                ) ? ':' : '#';
            // Same separator rule and width as GetHAString, under the prefix " HR".
            return " HR" + sep + this.ToAngleString(a, unit, 9, AngleConvertType.UNSIGNED360);
        }

        /// <summary>高度角出力文字列を生成する（傾斜補正値を考慮する）</summary>
        /// <param name="va">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <param name="corr">傾斜補正値</param>
        /// <returns>変換後の文字列</returns>
        private string GetVAString(Angle va, AngleUnit unit, TSNative::TSControl.CorrectionTiltValue corr)
        {
            // Any active tilt correction gives ':'; '#' only when correction is OFF. The value is
            // converted to the configured vertical origin through VAORIGIN.
            va = va.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            // パネル-->リモコン
            return " VA" + ((corr == TSNative::TSControl.CorrectionTiltValue.OFF) ? '#' : ':')
                + this.ToAngleString(va, unit, 9, AngleConvertType.VAORIGIN);
        }
        #endregion
        #region 応答, リモートコマンド出力パケットの生成 -- 距離値を文字列に変換する
        /// <summary>斜距離出力文字列を生成する</summary>
        /// <param name="sd">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <returns>変換後の文字列</returns>
        private string GetSDString(Distance sd, DistanceUnit unit)
        {
            // Rounded to the measurement precision, then sent as " SD:" with 9 characters; an
            // empty value becomes nine zeros.
            sd = sd.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            return " SD:" + this.ToDistanceString(sd, unit, 9);
        }

        /// <summary>水平距離出力文字列を生成する</summary>
        /// <param name="hd">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <returns>変換後の文字列</returns>
        private string GetHDString(Distance hd, DistanceUnit unit)
        {
            // Same rounding and 9-character width as SD, under the prefix " HD:".
            hd = hd.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            return " HD:" + this.ToDistanceString(hd, unit, 9);
        }

        /// <summary>垂直距離出力文字列を生成する</summary>
        /// <param name="vd">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <returns>変換後の文字列</returns>
        private string GetVDString(Distance vd, DistanceUnit unit)
        {
            // Same rounding and width, under the prefix " VD:".
            vd = vd.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            return " VD:" + this.ToDistanceString(vd, unit, 9);
        }

        /// <summary>高さ出力文字列を生成する</summary>
        /// <param name="ht">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <param name="len">長さ</param>
        /// <returns>変換後の文字列</returns>
        private string GetHTString(Distance ht, DistanceUnit unit, int len)
        {
            // Width is a parameter: 9 for REC and ?BSE, 7 for *?H-T.
            ht = ht.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            return " HT:" + this.ToDistanceString(ht, unit, len);
        }

        /// <summary>器械高出力文字列を生成する</summary>
        /// <param name="hi">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <param name="len">長さ</param>
        /// <returns>変換後の文字列</returns>
        private string GetHIString(Distance hi, DistanceUnit unit, int len)
        {
            // Width is a parameter: 9 for ?BSE and 7 for *?BSE.
            hi = hi.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            return " HI:" + this.ToDistanceString(hi, unit, len);
        }

        /// <summary>器械点座標出力文字列を生成する</summary>
        /// <param name="coord">内部データ</param>
        /// <param name="coordSys">座標系（左手・右手）</param>
        /// <param name="unit">変換単位</param>
        /// <param name="len">長さ</param>
        /// <returns>変換後の文字列</returns>
        private string GetStationCoordString(Coordinate coord, CoordinateDefinition coordSys, DistanceUnit unit, int len)
        {
            string s;
            // Each axis is rounded to coordinate precision before it is formatted.
            coord.N = coord.N.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.E = coord.E.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.Z = coord.Z.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            // Under Survey, X carries N and Y carries E. Otherwise the two are swapped, the same
            // mapping ProcSetBSE uses when it parses.
            if (coordSys == CoordinateDefinition.Survey)
            {   // XY 左手系
                s = string.Format(" XB:{0} YB:{1} ZB:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }
            else
            {   // XY 右手系
                // The argument order stays N, E, Z and only the placeholder indices change, so XB
                // receives E.
                s = string.Format(" XB:{1} YB:{0} ZB:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }

            return s;
        }

        /// <summary>測定点座標出力文字列を生成する</summary>
        /// <param name="coord">内部データ</param>
        /// <param name="coordSys">座標系（左手・右手）</param>
        /// <param name="unit">変換単位</param>
        /// <param name="len">長さ</param>
        /// <returns>変換後の文字列</returns>
        private string GetMeasuredCoordString(Coordinate coord, CoordinateDefinition coordSys, DistanceUnit unit, int len)
        {
            // The rounding and axis mapping match GetStationCoordString; only the labels differ
            // (CX, CY, CZ).
            string s;
            coord.N = coord.N.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.E = coord.E.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.Z = coord.Z.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            if (coordSys == CoordinateDefinition.Survey)
            {   // XY 左手系
                s = string.Format(" CX:{0} CY:{1} CZ:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }
            else
            {   // XY 右手系
                s = string.Format(" CX:{1} CY:{0} CZ:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }
            return s;
        }

        /// <summary>ストゥックアウト座標出力文字列を生成する</summary>
        /// <param name="coord">内部データ</param>
        /// <param name="coordSys">座標系（左手・右手）</param>
        /// <param name="unit">変換単位</param>
        /// <param name="len">長さ</param>
        /// <returns>変換後の文字列</returns>
        private string GetStakeoutCoordString(Coordinate coord, CoordinateDefinition coordSys, DistanceUnit unit, int len)
        {
            // The rounding and axis mapping match the other coordinate builders, with the labels
            // SX, SY, SZ. ProcSetSOC and ProcNewSetSOC parse the same order.
            string s;
            coord.N = coord.N.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.E = coord.E.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            coord.Z = coord.Z.Round(ConstantData.DistanceUnit, ConstantData.DistanceCoordinateRound);
            if (coordSys == CoordinateDefinition.Survey)
            {   // XY 左手系
                s = string.Format(" SX:{0} SY:{1} SZ:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }
            else
            {   // XY 右手系
                s = string.Format(" SX:{1} SY:{0} SZ:{2}",
                    this.ToDistanceString(coord.N, unit, len),
                    this.ToDistanceString(coord.E, unit, len),
                    this.ToDistanceString(coord.Z, unit, len));
            }
            return s;
        }
        #endregion

        #region 応答, リモートコマンド出力パケットの生成 -- 気温値, 気圧値を文字列に変換する
        /// <summary>外部気温出力文字列を生成する</summary>
        /// <param name="tmp">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <returns>変換後の文字列</returns>
        private string GetTMPString(Temperature tmp, TemperatureUnit unit)
        {
            // Rounded to the temperature precision; the result is "TMP:" plus 3 characters.
            tmp = tmp.Round(ConstantData.TemperatureUnit, ConstantData.TemperatureRound);
            return "TMP:" + this.ToTemperatureString(tmp, unit, 3);
        }

        /// <summary>外部気圧出力文字列を生成する</summary>
        /// <param name="prs">内部データ</param>
        /// <param name="unit">変換単位</param>
        /// <returns>変換後の文字列</returns>
        private string GetPRSString(Pressure prs, PressureUnit unit)
        {
            // Rounded to the pressure precision; the result is "PRS:" plus 4 characters.
            prs = prs.Round(ConstantData.PressureUnit, ConstantData.PressureRound);
            return "PRS:" + this.ToPressureString(prs, unit, 4);
        }
        #endregion
        #endregion

        #region リモートコマンド出力
        /// <summary>計測データを送信する（リモートコマンドD用）</summary>
        /// <param name="dest">リモコンの番号</param>
        private void SendDrMsrData(byte dest)
        {
            // Uses the stored measurement, which sensorDataField_MsrDistChanged calls right after
            // a distance result.
            TSControl.TMeasureDistData msrData = this.GetCurrentMsrData();
            DistanceUnit unitDist = ConstantData.DistanceUnit;
            AngleUnit unitAng = ConstantData.AngleUnit;
            TSNative::TSControl.CorrectionTiltValue corr = this.sensorDataField.CorrectionTilt;
            string command;
            // $DON and $DSN produce SD only; $DNX and $DSX add HA and VA.
            if (this.extDistOutputModeField == ExtDistOutputMode.SD)
            {   // 斜距離のみ
                command = this.GetSDString(msrData.SD, unitDist);
            }
            else
            {   // 斜距離・夾角・高度角
                command = this.GetSDString(msrData.SD, unitDist)
                    + this.GetHAString(msrData.HA, unitAng, corr)
                    + this.GetVAString(msrData.VA, unitAng, corr);
            }
            // Sent without waiting for an ACK, so the send thread pops it right after writing.
            this.SendCommand(dest, command, false);
        }
        #endregion
        #endregion

        #region 計測系
        #region リモートコマンド出力（教示装置宛て）　計測応答を送信する
        #region リモートコマンド出力（教示装置宛て）　パケットを生成する
        /// <summary>計測応答パケットを送信する（リモートコマンドR用）</summary>
        /// <param name="dest">リモコンの番号</param>
        /// <param name="pnoLen">番号の長さ</param>
        /// <param name="waitACK">応答待ちの有無</param>
        private void SendDrPacketAnserREC(byte dest, int pnoLen, bool waitACK)
        {
            // 観測値を取得
            TSControl.TMeasureDistData msrData = this.GetCurrentMsrData();
            // Distance comes from the stored measurement, while HA and VA are read fresh from the
            // angle sensor.
            TSControl.TMeasureAngleData angData = this.GetCurrentAngleData();
            DistanceUnit unitDist = ConstantData.DistanceUnit;
            AngleUnit unitAng = ConstantData.AngleUnit;
            TSNative::TSControl.CorrectionTiltValue corr = this.sensorDataField.CorrectionTilt;

            // The target height is taken from the shared setting last changed by !BSE or *!H-T.
            Distance ht = ConstantData.TargetHeight;
            Angle ha = angData.HA;
            // 相対水平角を計算
            if (this.stationField.SetupDone)
            {
                // Only the BackSight direction changes the angle; every other direction sends the
                // raw HA.
                switch (this.AngleH0Direction)
                {
                    case AngleH0Direction.BackSight:
                        // 0 方向から見た水平角に補正する
                        ha -= this.stationField.BackSightAngle;
                        // 360° を超過していたら 360° を引く
                        ha = Angle.Normalization(ha);
                        break;
                }
            }

            // 出力
            string command = " PN:" + this.GetPointNumber(pnoLen) + this.GetSDString(msrData.SD, unitDist)
                + this.GetHAString(ha, unitAng, corr) + this.GetVAString(angData.VA, unitAng, corr)
                + this.GetHTString(ht, unitDist, 9);
            // The AfterSent delegate sets the increment flag once the packet has been written;
            // AnalizePacket then advances the point number on the next ACK.
            this.SendCommand(dest, command, waitACK, delegate { this.autoPointNumberIncrement = true; }, null);
        }
        #endregion
        #region リモートコマンドを受信して計測を進める
        #region コマンドを受信して計測を進める -- 計測における各プロシージャ

        #region コマンドを受信して計測を進める -- 設定コマンドの計測プロシージャ
        /// <summary>設定コマンド!AVEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetAVE(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Any running distance measurement is stopped before settings change, as in most
            // handlers in this class.
            MeasureStopDist();
            if (param.Length != 2 && param.Length != 3)
                return false;  // length error
            int c;
            // Three bytes carry a selector in front of the two-digit count. Example: "205" sets
            // AverageCount2 to 5, while "05" or "105" sets AverageCount to 5.
            int offset = (param.Length == 3) ? 1 : 0;
            if (!TryParse(System.Text.Encoding.ASCII.GetString(param, offset, 2), out c) || c < 0)
                return false;   // invalid parameter
            if (param.Length == 3 && param[0] == (byte)'2')
                rm.sensorDataField.AverageCount2 = c;
            else        // if( param[0] == (byte)'1' ) or param.Length == 2
                rm.sensorDataField.AverageCount = c;
            return true;
        }

        /// <summary>設定コマンド!BSEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetBSE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Layout of 43 bytes: 0–5 target height, 7–12 instrument height, 14–22 and 24–32 the
            // two horizontal coordinates, 34–42 Z. Bytes 6, 13, 23 and 33 must equal MaxSendCount.
            if (param.Length != 43 || param[6] != MaxSendCount || param[13] != MaxSendCount
            || param[23] != MaxSendCount || param[33] != MaxSendCount)
                return false;  // length error

            DistanceUnit unitD = ConstantData.DistanceUnit;
            Distance ht, hi;
            Coordinate coord = new Coordinate();
            byte[] buf = new byte[6];
            Array.Copy(param, 0, buf, 0, 6);
            // Six meter bytes put the point after two digits, so "012345" parses as "01.2345".
            ht = ParseDistance(buf, unitD);
            Array.Copy(param, 7, buf, 0, 6);
            hi = ParseDistance(buf, unitD);
            buf = new byte[9];
            // Under Survey the first field is N; otherwise it is E. This is the reverse of the
            // mapping GetStationCoordString uses when sending.
            if (rm.CoordSystem == CoordinateDefinition.Survey)
            {   // XY 左手系
                Array.Copy(param, 14, buf, 0, 9);
                coord.N = ParseDistance(buf, unitD);
                Array.Copy(param, 24, buf, 0, 9);
                coord.E = ParseDistance(buf, unitD);
            }
            else
            {   // XY 右手系
                Array.Copy(param, 14, buf, 0, 9);
                coord.E = ParseDistance(buf, unitD);
                Array.Copy(param, 24, buf, 0, 9);
                coord.N = ParseDistance(buf, unitD);
            }
            Array.Copy(param, 34, buf, 0, 9);
            coord.Z = ParseDistance(buf, unitD);
            // All five values must parse, or nothing is stored and the handler returns false.
            if (!ht.HasValue || !hi.HasValue || !coord.N.HasValue || !coord.E.HasValue || !coord.Z.HasValue)
                return false;  // invalid parameter

            MsrConditionEventType mce = 0;
            // Only changed values set event bits. Setup is marked done either way, which enables
            // the backsight-relative HA in REC replies.
            if (ConstantData.TargetHeight != ht)
            {
                ConstantData.TargetHeight = ht;
                mce |= MsrConditionEventType.HtChanged;
            }
            if (rm.Station.InstrumentHeight != hi)
            {
                rm.Station.SetInstrumentHeight(hi);
                mce |= MsrConditionEventType.HiChanged;
            }
            if (rm.Station.InstrumentCoordinate != coord)
            {
                rm.Station.SetInstrumentCoordinate(coord);
                mce |= MsrConditionEventType.InstCoordChanged;
            }
            rm.Station.SetSetupDone(true);
            if (mce != 0)
                rm.OnMsrConditionChanged(mce);
            return true;
        }

        /// <summary>設定コマンド!CNDを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetCND(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Layout of 20 bytes: 0 tilt, 4–5 power saving, 9 temperature and pressure unit, 10
            // distance unit, 11 angle unit, 12 vertical origin, 13 coordinate system, 14
            // coordinate label, 15 curvature correction.
            if (param.Length != 20)
                return false;   // length error
            // パラメータの妥当性チェック
            if (param[0] != (byte)'I' && param[0] != (byte)'O')
                return false;   // invalid parameter
            if (param[9] < (byte)'0' || param[9] > (byte)'5')
                return false;   // invalid parameter
            if (param[10] != (byte)'M' && param[10] != (byte)'F' && param[10] != (byte)'N')
                return false;   // invalid parameter
            if (param[11] != (byte)'D' && param[11] != (byte)'G' && param[11] != (byte)'M')
                return false;   // invalid parameter
            if (param[12] != (byte)'V' && param[12] != (byte)'C' && param[12] != (byte)'H')
                return false;   // invalid parameter
            if (param[13] != (byte)'X' && param[13] != (byte)'Y')
                return false;   // invalid parameter
            if (param[14] != (byte)'X' && param[14] != (byte)'N')
                return false;   // invalid parameter
            // -- parameter 1 --  Tilt Correction Status
            switch (param[0])
            {
                case (byte)'I':
                    // 'I' selects single or dual correction according to the instrument's tilt
                    // sensor type.
                    rm.sensorDataField.CorrectionTilt = (rm.instInfoField.TiltSensor == TSNative::TSControl.TiltSensorType.Axis1)
                        ? TSNative::TSControl.CorrectionTiltValue.TCR_SINGLE
                        : TSNative::TSControl.CorrectionTiltValue.TCR_DUAL;
                    break;
                case (byte)'O':
                    rm.sensorDataField.CorrectionTilt = TSNative::TSControl.CorrectionTiltValue.OFF;
                    break;
            }
            // -- parameter 5,6  Electric Power Saving Mode
            TSNative::TSControl.EDMPowerSaveType apc;
            // Power saving is applied only when the two characters map to a setting.
            if (ReverseCharsToApcSettings((char)param[4], (char)param[5], out apc))
            {
                TSNative::TSControl.NSysAPI.SetEDMPowerSave(apc);
            }
            // -- parameter 10  Temperature and Pressure Unit
            TemperatureUnit unitT = ConstantData.TemperatureUnit;
            PressureUnit unitP = ConstantData.PressureUnit;
            DistanceUnit unitD = ConstantData.DistanceUnit;
            MsrConditionEventType uce = 0;
            // Under the LCID in this condition, only '2' (Celsius with mmHg) changes the
            // temperature and pressure units; every other code keeps the current units.
            if (System.Globalization.CultureInfo.CurrentCulture.LCID != 1041    // not "ja"
            || param[9] == '2')
            {
                switch (param[9])
                {
                    case (byte)'0':
                        unitT = TemperatureUnit.Celsius;
                        unitP = PressureUnit.HechtPascal;
                        break;
                    case (byte)'1':
                        unitT = TemperatureUnit.Celsius;
                        unitP = PressureUnit.InchHg;
                        break;
                    case (byte)'2':
                        unitT = TemperatureUnit.Celsius;
                        unitP = PressureUnit.MillimeterHg;
                        break;
                    case (byte)'3':
                        unitT = TemperatureUnit.Fahrenheit;
                        unitP = PressureUnit.HechtPascal;
                        break;
                    case (byte)'4':
                        unitT = TemperatureUnit.Fahrenheit;
                        unitP = PressureUnit.InchHg;
                        break;
                    case (byte)'5':
                        unitT = TemperatureUnit.Fahrenheit;
                        unitP = PressureUnit.MillimeterHg;
                        break;
                }
            }
            // -- parameter 11  Distance Unit
            if (System.Globalization.CultureInfo.CurrentCulture.LCID != 1041    // not "ja"
            || param[10] == 'M')
            {
                // Under the same culture only 'M' is applied to the distance unit; 'F' and 'N'
                // keep the current unit.
                switch (param[10])
                {
                    case (byte)'M':
                        unitD = DistanceUnit.Meter;
                        break;
                    case (byte)'F':
                        unitD = DistanceUnit.UFeet;
                        break;
                    case (byte)'N':
                        unitD = DistanceUnit.IFeet;
                        break;
                }
            }
            // -- parameter 12  Angle Unit
            AngleUnit unitA = ConstantData.AngleUnit;
            if (System.Globalization.CultureInfo.CurrentCulture.LCID != 1041    // not "ja"
            || param[11] == 'D')
            {
                // Under the same culture only 'D' (DMS) is applied to the angle unit; 'G' and 'M'
                // keep the current unit.
                switch (param[11])
                {
                    case (byte)'D':
                        unitA = AngleUnit.DMS;
                        break;
                    case (byte)'G':
                        unitA = AngleUnit.Radian;
                        break;
                    case (byte)'M':
                        unitA = AngleUnit.Gon;
                        break;
                }
            }
            // Each changed unit sets its own bit, so listeners learn exactly which units changed.
            if (ConstantData.TemperatureUnit != unitT)
            {
                ConstantData.TemperatureUnit = unitT;
                uce |= MsrConditionEventType.UnitTempChanged;
            }
            if (ConstantData.PressureUnit != unitP)
            {
                ConstantData.PressureUnit = unitP;
                uce |= MsrConditionEventType.UnitPressChanged;
            }
            if (ConstantData.DistanceUnit != unitD)
            {
                ConstantData.DistanceUnit = unitD;
                uce |= MsrConditionEventType.UnitDistChanged;
            }
            if (ConstantData.AngleUnit != unitA)
            {
                ConstantData.AngleUnit = unitA;
                uce |= MsrConditionEventType.UnitAngleChanged;
            }
            if (uce != 0)
            {
                // Rounding settings are reloaded for the new units before listeners are told.
                ConstantData.ReadRound();
                rm.OnMsrConditionChanged(uce);
                uce = 0;
            }
            // -- parameter 16  Vertical Angle Start Point
            switch (param[12])
            {
                case (byte)'H':
                    rm.sensorDataField.VA0Direction = AngleV0Direction.Horizontal;
                    break;
                case (byte)'C':
                    rm.sensorDataField.VA0Direction = AngleV0Direction.Compass;
                    break;
                case (byte)'V':
                    rm.sensorDataField.VA0Direction = AngleV0Direction.Zenith;
                    break;
            }
            // -- parameter 17  Coordinate System
            CoordinateDefinition coordSys
                = (param[13] == (byte)'X')
                ? CoordinateDefinition.Survey
                : CoordinateDefinition.Mathematics;
            CoordinateDspLabel coordLabel
                = (param[14] == 'X')
                ? CoordinateDspLabel.XYZ
                : CoordinateDspLabel.NEZ;
            // SetCoordinateSystem silently refuses 'Y' together with 'N', yet the handler still
            // returns true.
            rm.SetCoordinateSystem(coordSys, coordLabel);

            // -- parameter 20  Earth Curvature and Optical Refraction Correction
            bool flg = (param[15] == 'I') ? true : false;
            if (rm.Station.CorrectionCurvatureRefraction != flg)
            {
                rm.Station.CorrectionCurvatureRefraction = flg;
                rm.OnCorrConditionChanged(CorrConditionEventType.CorrectionCurveRefChanged);
            }
            return true;
        }

        /// <summary>2 文字を Apc Settings 値に変更する（リモートコマンド用）</summary>
        /// <param name="chr1">パラメータ１の文字</param>
        /// <param name="chr2">パラメータ２の文字</param>
        /// <param name="edmPwrSave">設定値。区分に合致しない場合はAPC_NONEです。</param>
        /// <returns>結果</returns>
        private static bool ReverseCharsToApcSettings(char chr1, char chr2, out TSNative::TSControl.EDMPowerSaveType edmPwrSave)
        {
            // Mapping: "-1" gives APC_ATONCE, ".1" 6 s, ".5" 30 s, "00" none, "03" 3 min and "10"
            // 10 min. Other digit pairs return false. Any other pair returns true with APC_NONE.
            edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_NONE;
            if (chr1 == '-' && chr2 == '1')
            {
                edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_ATONCE;
            }
            else if (chr1 == '.')
            {
                if (chr2 == '1')
                {
                    edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_6SEC;
                }
                else if (chr2 == '5')
                {
                    edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_30SEC;
                }
            }
            else if (Char.IsDigit(chr1) && Char.IsDigit(chr2))
            {
                // Two digits are combined into a number: '1','0' gives 10 and selects APC_10MIN.
                int value = ((chr1 - '0') * 10) + (chr2 - '0');
                switch (value)
                {
                    case 0:
                        edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_NONE;
                        break;
                    case 3:
                        edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_3MIN;
                        break;
                    case 10:
                        edmPwrSave = TSNative::TSControl.EDMPowerSaveType.APC_10MIN;
                        break;
                    default:
                        return false;
                }
            }
            return true;
        }

        /// <summary>Apc Settings 値から 2 文字に変更する（リモートコマンド用）</summary>
        /// <param name="chr1">パラメータ１の文字</param>
        /// <param name="chr2">パラメータ２の文字</param>
        private static void GetApcSettingsChar(ref byte chr1, ref byte chr2)
        {
            // This is the reverse of ReverseCharsToApcSettings. If GetEDMPowerSave fails, the
            // template bytes from ProcReqCND stay as they are.
            TSNative::TSControl.EDMPowerSaveType edmPwrSave;
            if (TSNative::TSControl.NSysAPI.GetEDMPowerSave(out edmPwrSave))
            {
                switch (edmPwrSave)
                {
                    case TSNative::TSControl.EDMPowerSaveType.APC_NONE:
                        chr1 = (byte)'0';
                        chr2 = (byte)'0';
                        break;
                    case TSNative::TSControl.EDMPowerSaveType.APC_ATONCE:
                        chr1 = (byte)'-';
                        chr2 = (byte)'1';
                        break;
                    case TSNative::TSControl.EDMPowerSaveType.APC_6SEC:
                        chr1 = (byte)'.';
                        chr2 = (byte)'1';
                        break;
                    case TSNative::TSControl.EDMPowerSaveType.APC_30SEC:
                        chr1 = (byte)'.';
                        chr2 = (byte)'5';
                        break;
                    case TSNative::TSControl.EDMPowerSaveType.APC_3MIN:
                        chr1 = (byte)'0';
                        chr2 = (byte)'3';
                        break;
                    case TSNative::TSControl.EDMPowerSaveType.APC_10MIN:
                        chr1 = (byte)'1';
                        chr2 = (byte)'0';
                        break;
                }
            }
        }
        #endregion

        #region コマンドを受信して計測を進める -- 設定コマンドの計測プロシージャ（続き）
        /// <summary>設定コマンド!FOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetFOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Nine bytes are parsed in the current distance unit and passed straight to the focus
            // call.
            if (param.Length != 9)
                return false;  // length error
            DistanceUnit unit = ConstantData.DistanceUnit;
            Distance fp = ParseDistance(param, unit);
            TSNative::TSControl.NFocusAPI.SetPosition(fp);
            return true;
        }

        /// <summary>設定コマンド!HANを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetHAN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Seven bytes are parsed with the point after three digits, or four for Gon.
            if (param.Length != 7)
                return false;  // length error
            Angle backSight = ParseAngle(param, ConstantData.AngleUnit, 0);
            if (!backSight.HasValue)
                return false;  // invalid parameter
            backSight = backSight.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            // The rounded angle is written both to the sensor reading and to the station
            // backsight, so REC replies relative to the backsight then start from zero.
            rm.sensorDataField.SetHAngle(backSight);
            rm.Station.SetBackSightAngle(backSight);
            return true;
        }

        /// <summary>設定コマンド!PNOを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetPNO(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Seven bytes, trimmed and stored as they are. A shorter number is right-aligned with
            // spaces by GetPointNumber; for example "  00012" is stored as "00012".
            if (param.Length != 7)
                return false;  // length error
            string pnoStr = System.Text.Encoding.ASCII.GetString(param, 0, param.Length).Trim();
            lock (rm.lockObject)
            {
                pointNumberField = pnoStr;
            }
            return true;
        }

        /// <summary>設定コマンド!PSMを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetPSM(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length != 4 && param.Length != 5)
                return false;   // length error
            // Five bytes carry a selector; the four value bytes are parsed and divided by 1000, so
            // "-030" becomes −0.03.
            int offset = (param.Length == 5) ? 1 : 0;
            double len;
            if (!TryParse(System.Text.Encoding.ASCII.GetString(param, offset, 4), out len))
                return false;   // invalid param
            len /= 1000.0d;
            if (param[0] == (byte)'2')
                rm.sensorDataField.PrismConst2 = len;
            else        // if( param[0] == (byte)'1' ) or param.Length == 4
                rm.sensorDataField.PrismConst = len;
            return true;
        }

        /// <summary>設定コマンド!SOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetSOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Set before the parameters are checked, so the receive handler's next pass blocks
            // whatever this handler returns, until WaitForDataReceived is set to false.
            WaitForDataReceived = true;

            MeasureStopDist();
            // Layout of 29 bytes: 0–8 and 10–18 the horizontal coordinates, 20–28 Z. Bytes 9 and
            // 19 must equal MaxSendCount.
            if (param.Length != 29 || param[9] != MaxSendCount || param[19] != MaxSendCount)
                return false;  // length error
            DistanceUnit unit = ConstantData.DistanceUnit;
            Coordinate cood = new Coordinate();
            byte[] buf = new byte[9];
            if (rm.CoordSystem == CoordinateDefinition.Survey)
            {   // XY 左手系
                Array.Copy(param, 0, buf, 0, 9);
                cood.N = ParseDistance(buf, unit);
                Array.Copy(param, 10, buf, 0, 9);
                cood.E = ParseDistance(buf, unit);
            }
            else
            {
                Array.Copy(param, 0, buf, 0, 9);
                cood.E = ParseDistance(buf, unit);
                Array.Copy(param, 10, buf, 0, 9);
                cood.N = ParseDistance(buf, unit);
            }
            Array.Copy(param, 20, buf, 0, 9);
            cood.Z = ParseDistance(buf, unit);
            if (!cood.N.HasValue || !cood.E.HasValue || !cood.Z.HasValue)
                return false;  // invalid parameter
            // The coordinate is replaced as a whole only after all three axes have parsed, then
            // the UI is asked to show stakeout.
            rm.stakeoutCoordinateField = cood;
            rm.OnUIChangeRequest(UIRequestEventType.DspStakeOut);
            return true;
        }

        /// <summary>設定コマンド!SODを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetSOD(RemoteComm rm, byte senderCode, byte[] param)
        {
            // As in ProcSetSOC, receive blocking is switched on before validation.
            WaitForDataReceived = true;

            MeasureStopDist();
            // Layout of 28 bytes: 0–8 height difference, 10–17 direction angle, 19–27 horizontal
            // distance. Bytes 9 and 18 must equal MaxSendCount.
            if (param.Length != 28 || param[9] != MaxSendCount || param[18] != MaxSendCount)
                return false;   // length error
            AngleUnit unitA = ConstantData.AngleUnit;
            DistanceUnit unitD = ConstantData.DistanceUnit;
            byte[] buf = new byte[8];
            Array.Copy(param, 10, buf, 0, 8);
            // Eight angle bytes make ParseAngle insert the point after four characters (five for
            // Gon).
            Angle dirAng = ParseAngle(buf, unitA, 0);
            buf = new byte[9];
            Array.Copy(param, 0, buf, 0, 9);
            Distance dElev = ParseDistance(buf, unitD);
            Array.Copy(param, 19, buf, 0, 9);
            Distance dist = ParseDistance(buf, unitD);
            if (!dElev.HasValue || !dirAng.HasValue || !dist.HasValue)
                return false;  // invalid parameter
            // The raw inputs are kept so ?SOD can echo them back.
            rm.stakeoutHAField = dirAng;
            rm.stakeoutHDField = dist;
            rm.stakeoutVDField = dElev;

            // Under a non-North azimuth the direction is turned by π before the coordinate is
            // computed.
            if (rm.CoordAzimuth == CoordinateAzimuth.North)
                dirAng = dirAng.Normalization();
            else
                dirAng = Angle.Normalization(dirAng + Math.PI);

            // North += d·cos(a), East += d·sin(a), Z += height difference. Example: 10 m at 90°
            // from (100, 200, 5) with +1 m gives (100, 210, 6).
            Coordinate coord = new Coordinate(
                rm.Station.InstrumentCoordinate.N + (dist * (double)Math.Cos((double)dirAng)),
                rm.Station.InstrumentCoordinate.E + (dist * (double)Math.Sin((double)dirAng)),
                rm.Station.InstrumentCoordinate.Z + dElev);
            rm.stakeoutCoordinateField = coord;
            rm.OnUIChangeRequest(UIRequestEventType.DspStakeOut);
            return true;
        }

        /// <summary>設定コマンド!T-Pを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetTP(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Layout of 8 bytes: 0–2 temperature, 3 equal to MaxSendCount, 4–7 pressure, each in
            // the current unit.
            if (param.Length != 8 || param[3] != MaxSendCount)
                return false;  // length error
            Temperature tmp = ParseTemperature(
                System.Text.Encoding.ASCII.GetString(param, 0, 3), ConstantData.TemperatureUnit);
            Pressure prs = ParsePressure(
                System.Text.Encoding.ASCII.GetString(param, 4, 4), ConstantData.PressureUnit);
            if (!tmp.HasValue || !prs.HasValue)
                return false;  // invalid parameter
            // Both values are stored only when both have parsed.
            rm.sensorDataField.Temperature = tmp;
            rm.sensorDataField.Pressure = prs;
            return true;
        }

        /// <summary>設定コマンド!TGTを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcSetTGT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // One byte, or a selector byte and a value byte.
            if (param.Length != 1 && param.Length != 2)
                return false;   // length error
            int offset = (param.Length == 2) ? 1 : 0;
            // 'R' is accepted without change and reported as success.
            if (param[offset] == (byte)'R')
                return true;  // invalid parameter
            // 'N' selects TARGET_DR; any other byte selects TARGET_PR.
            TSNative::TSControl.MsrTarget msrTarget
                = (param[offset] == (byte)'N') ? TSNative::TSControl.MsrTarget.TARGET_DR : TSNative::TSControl.MsrTarget.TARGET_PR;
            // A leading '2' chooses the second target setting.
            if (param[0] == (byte)'2')
                rm.sensorDataField.TargetType2 = msrTarget;
            else        // if( param[0] == (byte)'1' ) or param.Length == 1
                rm.sensorDataField.TargetType = msrTarget;
            return true;
        }
        #endregion

        #region コマンドを受信して計測を進める -- リモートコマンドの計測プロシージャ
        /// <summary>リモートコマンド$ANGを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlANG(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Stops measuring and asks the UI for its default display.
            rm.OnUIChangeRequest(UIRequestEventType.DispDefault);
            return true;
        }

        /// <summary>リモートコマンド$AVEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlAVE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // パネル-->リモコン
            // ※応答文メッセージ送信完了で平均化回数入力が開始される
            return true;
        }

        /// <summary>リモートコマンド$BZRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlBZR(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length != 1)
                return false;   // length error
            int n;
            if (!TryParse(System.Text.Encoding.ASCII.GetString(param, 0, 1), out n))
                return false;   // invalid parameter
            // The single digit times 50 is passed with the request; for example '4' passes 200.
            rm.OnUIChangeRequest(UIRequestEventType.SoundBuzzer, n * 50);
            return true;
        }

        /// <summary>リモートコマンド$COFを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlCOF(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Guide light off; COF and CON differ only in the switch value.
            TSNative::TSControl.NSysAPI.SetLumiguideSwitch(TSNative::TSControl.LumiguideSwitch.OFF);
            return true;
        }

        /// <summary>リモートコマンド$CONを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlCON(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSNative::TSControl.NSysAPI.SetLumiguideSwitch(TSNative::TSControl.LumiguideSwitch.ON_NORMAL);
            return true;
        }

        /// <summary>リモートコマンド$DNXを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlDNX(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // All values (SD, HA, VA), count 0 so output repeats, sent to the commanding unit.
            rm.SetExtDistOutputMode(ExtDistOutputMode.ALL, 0, senderCode);
            return true;
        }

        /// <summary>リモートコマンド$DOFを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlDOF(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // The mode is cleared; the destination code stays for the next activation.
            rm.ResetExtDistOutputMode();
            return true;
        }

        /// <summary>リモートコマンド$DONを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlDON(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // SD only, repeated until $DOF.
            rm.SetExtDistOutputMode(ExtDistOutputMode.SD, 0, senderCode);
            return true;
        }

        /// <summary>リモートコマンド$DSNを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlDSN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // SD only, once; the count reaches zero after the first output.
            rm.SetExtDistOutputMode(ExtDistOutputMode.SD, 1, senderCode);
            return true;
        }

        /// <summary>リモートコマンド$DSXを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlDSX(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // SD, HA and VA, once.
            rm.SetExtDistOutputMode(ExtDistOutputMode.ALL, 1, senderCode);
            return true;
        }

        /// <summary>リモートコマンド$FMRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlFMR(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Does not stop a running measurement first. A leading '2' uses the second
            // distance-start call; results return through MsrDistChanged.
            TSControl.MsrMode mode = TSControl.MsrMode.MSR_FAST;
            if (param.Length > 0 && param[0] == (byte)'2')
                TSControl.MeasureStartDist2(mode, true);
            else
                TSControl.MeasureStartDist(mode, true);
            return true;
        }

        /// <summary>リモートコマンド$FOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlFOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // One autofocus run based on a measurement.
            TSNative::TSControl.NFocusAPI.SetPositionByMsr(TSNative::TSControl.AutoFocusMode.Once);
            return true;
        }

        /// <summary>リモートコマンド$HANを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlHAN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            rm.OnUIChangeRequest(UIRequestEventType.DispDefault);
            return true;
        }

        /// <summary>リモートコマンド$HTRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlHTR(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Normal mode with count 0; a leading '2' uses the second start call.
            if (param.Length > 0 && param[0] == (byte)'2')
                TSControl.MeasureStartDist2(TSControl.MsrMode.MSR_NORMAL, 0, true);
            else
                TSControl.MeasureStartDist(TSControl.MsrMode.MSR_NORMAL, 0, true);
            return true;
        }

        /// <summary>リモートコマンド$LPTを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlLPT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length != 1)
                return false;  // length error
            // '0' turns the pointer off; any other byte turns it on.
            TSNative::TSControl.HardwareSwitch hs = (param[0] == (byte)'0') ? TSNative::TSControl.HardwareSwitch.OFF : TSNative::TSControl.HardwareSwitch.ON;
            RemoteCommWrap.SetLaserPointerSwitch(hs);
            return true;
        }

        /// <summary>リモートコマンド$MSRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlMSR(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Accurate mode; a leading '2' uses the second start call.
            if (param.Length > 0 && param[0] == (byte)'2')
                TSControl.MeasureStartDist2(TSControl.MsrMode.MSR_ACCURATE, true);
            else
                TSControl.MeasureStartDist(TSControl.MsrMode.MSR_ACCURATE, true);
            return true;
        }

        /// <summary>リモートコマンド$RECを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlREC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Replies with a 7-digit point number and waits for an ACK, which then advances the
            // number.
            rm.SendDrPacketAnserREC(senderCode, 7, true);
            return true;
        }

        /// <summary>リモートコマンド$RHAを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlRHA(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // The sensor HA and the station backsight are both set to zero, so backsight-relative
            // output starts at zero.
            rm.sensorDataField.SetHAngle(0.0);
            rm.Station.SetBackSightAngle(0.0);      // set by backsight angle
            return true;
        }

        /// <summary>リモートコマンド$SHVを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlSHV(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Asks the UI for the next display.
            rm.OnUIChangeRequest(UIRequestEventType.DispNext);
            return true;
        }


        /// <summary>リモートコマンド$TRKを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcCtrlTRK(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Normal-mode start like $HTR, without the zero count argument.
            if (param.Length > 0 && param[0] == (byte)'2')
                TSControl.MeasureStartDist2(TSControl.MsrMode.MSR_NORMAL, true);
            else
                TSControl.MeasureStartDist(TSControl.MsrMode.MSR_NORMAL, true);
            return true;
        }
        #endregion

        #region コマンドを受信して計測を進める -- NEオン用
        /// <summary>NEオン専用コマンド*!BSEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewSetBSE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Layout of 46 bytes: 0–6 height, 8–19 and 21–32 horizontal coordinates, 34–45 Z.
            // Bytes 7, 20 and 33 must equal MaxSendCount.
            if (param.Length != 46 || param[7] != MaxSendCount || param[20] != MaxSendCount || param[33] != MaxSendCount)
                return false;  // length error

            DistanceUnit unitD = ConstantData.DistanceUnit;
            Distance ht;
            Coordinate coord = new Coordinate();
            byte[] buf = new byte[7];
            Array.Copy(param, 0, buf, 0, 7);
            // The 7-byte height here is stored as the instrument height, unlike !BSE, which
            // carries both heights.
            ht = ParseDistance(buf, unitD);
            buf = new byte[12];
            if (rm.CoordSystem == CoordinateDefinition.Survey)
            {   // XY 左手系
                Array.Copy(param, 8, buf, 0, 12);
                coord.N = ParseDistance(buf, unitD);
                Array.Copy(param, 21, buf, 0, 12);
                coord.E = ParseDistance(buf, unitD);
            }
            else
            {   // XY 右手系
                Array.Copy(param, 8, buf, 0, 12);
                coord.E = ParseDistance(buf, unitD);
                Array.Copy(param, 21, buf, 0, 12);
                coord.N = ParseDistance(buf, unitD);
            }
            Array.Copy(param, 34, buf, 0, 12);
            coord.Z = ParseDistance(buf, unitD);
            // Every value must parse before anything is stored.
            if (!ht.HasValue || !coord.N.HasValue || !coord.E.HasValue || !coord.Z.HasValue)
                return false;  // invalid parameter

            MsrConditionEventType mce = 0;
            if (rm.Station.InstrumentHeight != ht)
            {
                rm.Station.SetInstrumentHeight(ht);
                mce |= MsrConditionEventType.HiChanged;
            }
            if (rm.Station.InstrumentCoordinate != coord)
            {
                rm.Station.SetInstrumentCoordinate(coord);
                mce |= MsrConditionEventType.InstCoordChanged;
            }
            // As in ProcSetBSE, setup is marked done even when nothing changed.
            rm.Station.SetSetupDone(true);
            if (mce != 0)
                rm.OnMsrConditionChanged(mce);
            return true;
        }

        /// <summary>NEオン専用コマンド*!H-Tを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewSetHT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Seven bytes in the current distance unit; when the value differs, it is stored and
            // HtChanged is raised.
            if (param.Length != 7)
                return false;   // length error
            double ht;
            byte[] buf = new byte[7];
            Array.Copy(param, 0, buf, 0, 7);
            ht = ParseDistance(buf, ConstantData.DistanceUnit);
            if (ConstantData.TargetHeight != ht)
            {
                ConstantData.TargetHeight = ht;
                rm.OnMsrConditionChanged(MsrConditionEventType.HtChanged);
            }
            return true;
        }

        /// <summary>NEオン専用コマンド*!HANを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewSetHAN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length != 8)
                return false;  // length error
            // Eight bytes with digitOffset −1, so pos is 4 − 1 = 3 (4 for Gon), the same split as
            // the 7-byte !HAN.
            Angle backSight = ParseAngle(param, ConstantData.AngleUnit, -1);
            if (!backSight.HasValue)
                return false;  // invalid parameter
            backSight = backSight.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            rm.sensorDataField.SetHAngle(backSight);
            rm.Station.SetBackSightAngle(backSight);
            return true;
        }

        /// <summary>NEオン専用コマンド*!PNOを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewSetPNO(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Sixteen bytes, trimmed and stored as the point number.
            if (param.Length != 16)
                return false;  // length error
            string pnoStr = System.Text.Encoding.ASCII.GetString(param, 0, param.Length).Trim();
            lock (rm.lockObject)
            {
                pointNumberField = pnoStr;
            }
            return true;
        }

        /// <summary>NEオン専用コマンド*!SOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewSetSOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            WaitForDataReceived = true;

            MeasureStopDist();
            // Layout of 38 bytes: 0–11 and 13–24 horizontal coordinates, 26–37 Z. Bytes 12 and 25
            // must equal MaxSendCount.
            if (param.Length != 38 || param[12] != MaxSendCount || param[25] != MaxSendCount)
                return false;  // length error
            DistanceUnit unit = ConstantData.DistanceUnit;
            Coordinate cood = new Coordinate();
            byte[] buf = new byte[12];
            if (rm.CoordSystem == CoordinateDefinition.Survey)
            {   // XY 左手系
                Array.Copy(param, 0, buf, 0, 12);
                cood.N = ParseDistance(buf, unit);
                Array.Copy(param, 13, buf, 0, 12);
                cood.E = ParseDistance(buf, unit);
            }
            else
            {
                Array.Copy(param, 0, buf, 0, 12);
                cood.E = ParseDistance(buf, unit);
                Array.Copy(param, 13, buf, 0, 12);
                cood.N = ParseDistance(buf, unit);
            }
            Array.Copy(param, 26, buf, 0, 12);
            cood.Z = ParseDistance(buf, unit);
            if (!cood.N.HasValue || !cood.E.HasValue || !cood.Z.HasValue)
                return false;  // invalid parameter
            rm.stakeoutCoordinateField = cood;
            rm.OnUIChangeRequest(UIRequestEventType.DspStakeOut);
            return true;
        }

        /// <summary>NEオン専用コマンド*$RECを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewCtrlREC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Same reply as $REC but with a 16-character point number.
            rm.SendDrPacketAnserREC(senderCode, 16, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?BATを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqBAT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSNative::TSControl.TBatteryInfo battery;
            RemoteCommWrap.GetBatteryInformation(out battery);
            int percent;
            // A left or right battery type reports the mean of both packs; any other type uses the
            // external value.
            switch (battery.Type)
            {
                case TSNative::TSControl.CurrentUsed.BATTERY_LEFT:
                case TSNative::TSControl.CurrentUsed.BATTERY_RIGHT:
                    percent = battery.BatteryLeft;
                    percent += battery.BatteryRight;
                    percent /= 2;
                    break;
                default:
                    percent = battery.BatteryEx;
                    break;
            }
            // The percentage is rounded onto 0–16 and capped. Example: left 80 and right 60 give
            // 70; (70·16 + 50)/100 = 11, sent as "BAT:11".
            int wk = (percent * 16 + 50) / 100;
            int bat = (wk > 16) ? 16 : wk;
            string cmd = String.Format("BAT:{0:D2}", bat);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?BSEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqBSE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            DistanceUnit unit = ConstantData.DistanceUnit;
            // Instrument height with width 7 and coordinates with width 12.
            string cmd = rm.GetHIString(rm.Station.InstrumentHeight, unit, 7)
                + rm.GetStationCoordString(rm.Station.InstrumentCoordinate, rm.CoordSystem, unit, 12);    // XY 左手系/右手系
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?CDRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqCDR(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Zero coordinates are sent when no distance is stored; otherwise the target
            // coordinate is computed by the station from HA, VA, SD and target height.
            Coordinate coord = new Coordinate(0, 0, 0);
            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            if (msrData.SD.HasValue)
            {
                TSRawData rawData = new TSRawData();
                rawData.SetData(msrData.HA, msrData.VA, msrData.SD, ConstantData.TargetHeight);
                coord = rm.Station.GetTargetCoordinate(rawData);
            }
            string cmd = rm.GetMeasuredCoordString(coord, rm.CoordSystem, ConstantData.DistanceUnit, 12);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?H-Tを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqHT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Target height with width 7.
            string cmd = rm.GetHTString(ConstantData.TargetHeight, ConstantData.DistanceUnit, 7);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?PNOを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqPNO(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Point number right-aligned to 16 characters.
            string cmd = "PNO:" + rm.GetPointNumber(16);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>NEオン専用コマンド*?SOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcNewReqSOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Stakeout coordinates read under the lock, with width 12.
            string cmd = rm.GetStakeoutCoordString(rm.StakeoutCoordinate,
                rm.CoordSystem, ConstantData.DistanceUnit, 12);     // XY 左手系/右手系
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }
        #endregion

        #region コマンドを受信して計測を進める -- 問い合わせコマンドの計測プロシージャ
        /// <summary>問い合わせコマンド?AVEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqAVE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // A single '2' selects the second count. The reply pads with '0' plus two digits, so 5
            // is sent as " AV:005".
            int avrg = (param.Length == 1 && param[0] == (byte)'2') ? rm.sensorDataField.AverageCount2 : rm.sensorDataField.AverageCount;
            string cmd = string.Format(" AV:0{0:D2}", avrg);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?BATを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqBAT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSNative::TSControl.TBatteryInfo battery;
            RemoteCommWrap.GetBatteryInformation(out battery);
            int percent;

            // 左右両方のバッテリーを使用している場合は平均値を返す
            switch (battery.Type)
            {
                case TSNative::TSControl.CurrentUsed.BATTERY_LEFT:
                case TSNative::TSControl.CurrentUsed.BATTERY_RIGHT:
                    percent = battery.BatteryLeft;
                    percent += battery.BatteryRight;
                    percent /= 2;
                    break;
                default:
                    percent = battery.BatteryEx;
                    break;
            }

            // Rounded onto 0–5 and capped. Example: 73% gives (365 + 50)/100 = 4, sent as "BAT:4".
            int wk = (percent * 5 + 50) / 100;
            int bat = (wk > 5) ? 5 : wk;
            string cmd = String.Format("BAT:{0}", bat);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?BSEを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqBSE(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            DistanceUnit unit = ConstantData.DistanceUnit;
            // Target height, instrument height and coordinates, each 9 characters wide.
            string cmd = rm.GetHTString(ConstantData.TargetHeight, unit, 9) + rm.GetHIString(rm.Station.InstrumentHeight, unit, 9)
                + rm.GetStationCoordString(rm.Station.InstrumentCoordinate, rm.CoordSystem, unit, 9);    // XY 左手系/右手系
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?CDRを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqCDR(RemoteComm rm, byte senderCode, byte[] param)
        {
            // 観測点座標を求める
            Coordinate coord = new Coordinate(0, 0, 0);

            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            if (msrData.SD.HasValue)
            {
                TSRawData rawData = new TSRawData();
                rawData.SetData(msrData.HA, msrData.VA, msrData.SD, ConstantData.TargetHeight);
                coord = rm.Station.GetTargetCoordinate(rawData);
            }


            // Same computation as *?CDR but with 9-character fields.
            string cmd = rm.GetMeasuredCoordString(coord, rm.CoordSystem, ConstantData.DistanceUnit, 9);     // XY 左手系/右手系
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?CNDを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqCND(RemoteComm rm, byte senderCode, byte[] param)
        {
            // A template is sent with fixed positions overwritten: 4 tilt, 8–9 power saving, 13
            // temperature and pressure, 14 distance, 15 angle, 16 vertical origin, 17 system, 18
            // label, 19 curvature and 21 culture. All other template bytes are sent as written.
            MeasureStopDist();
            //          ANS  "CND: xmmmmxxRxxxxxRxxxxijkoo"
            byte[] cmd = System.Text.Encoding.ASCII.GetBytes("CND: O0000RSH       R SO");

            // -- parameter 1 --  Type of Tilt Correction
            cmd[4] = (rm.sensorDataField.CorrectionTilt == TSNative::TSControl.CorrectionTiltValue.OFF) ? (byte)'O' : (byte)'I';
            // -- parameter 5,6  Electric Power Saving Mode
            GetApcSettingsChar(ref cmd[8], ref cmd[9]);
            // -- parameter 11  Temperature and Pressure Unit
            TemperatureUnit unitT = ConstantData.TemperatureUnit;
            PressureUnit unitP = ConstantData.PressureUnit;
            // Codes 0–2 mean Celsius with hPa, InchHg or mmHg, and 3–5 mean Fahrenheit with the
            // same pressures, mirroring ProcSetCND.
            if (unitT == TemperatureUnit.Celsius)
            {
                switch (unitP)
                {
                    case PressureUnit.InchHg:
                        cmd[13] = (byte)'1';
                        break;
                    case PressureUnit.HechtPascal:
                        cmd[13] = (byte)'0';
                        break;
                    default:    // case PressureUnit.MillimeterHg:
                        cmd[13] = (byte)'2';
                        break;
                }
            }
            else
            {
                switch (unitP)
                {
                    case PressureUnit.InchHg:
                        cmd[13] = (byte)'4';
                        break;
                    case PressureUnit.HechtPascal:
                        cmd[13] = (byte)'3';
                        break;
                    default:    // case PressureUnit.MillimeterHg:
                        cmd[13] = (byte)'5';
                        break;
                }
            }
            // -- parameter 12  Distance Unit
            switch (ConstantData.DistanceUnit)
            {
                case DistanceUnit.UFeet:
                    cmd[14] = (byte)'F';
                    break;
                case DistanceUnit.IFeet:
                    cmd[14] = (byte)'N';
                    break;
                default:    // case DistanceUnit.Meter:
                    cmd[14] = (byte)'M';
                    break;
            }
            // -- parameter 13  Angle Unit
            switch (ConstantData.AngleUnit)
            {
                case AngleUnit.Gon:
                    cmd[15] = (byte)'M';
                    break;
                case AngleUnit.Radian:
                    cmd[15] = (byte)'G';
                    break;
                default:    // AngleUnit.DMS:
                    cmd[15] = (byte)'D';
                    break;
            }
            // -- parameter 15  Vertical Angle Start Point
            switch (rm.sensorDataField.VA0Direction)
            {
                case AngleV0Direction.Horizontal:
                    cmd[16] = (byte)'H';
                    break;
                case AngleV0Direction.Zenith:
                    cmd[16] = (byte)'V';
                    break;
                default:            // case AngleV0Direction.Compass:
                    cmd[16] = (byte)'C';
                    break;
            }
            // -- parameter 16  Coordinate System
            cmd[17] = (rm.CoordSystem == CoordinateDefinition.Survey) ? (byte)'X' : (byte)'Y';
            // -- parameter 17  Coordinate Label
            cmd[18] = (rm.CoordLabel == CoordinateDspLabel.XYZ) ? (byte)'X' : (byte)'N';
            // -- parameter 18  Earth Curvature and Optical Refraction Correction
            cmd[19] = rm.Station.CorrectionCurvatureRefraction ? (byte)'I' : (byte)'O';
            // -- parameter 19  Selection of PCMCIA card use
            bool isJapanese = System.Globalization.CultureInfo.CurrentCulture.LCID == 1041;  // LCID of "ja"
            // The culture byte depends only on the current culture's LCID.
            cmd[21] = isJapanese ? (byte)'K' : (byte)'E';

            // The byte-array overload is used because the template was edited in place.
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?FOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqFOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            string cmd;
            double fp;
            // A known position is sent as 'S' plus 9 characters. Otherwise 'B' or 'F' with zeros
            // reports whether the instrument has autofocus.
            if (TSNative::TSControl.NFocusAPI.GetPosition(out fp))
                cmd = "FOC:S" + rm.ToDistanceString(fp, ConstantData.DistanceUnit, 9);
            else
            {
                TSNative::TSControl.TInstInformation info;
                RemoteCommWrap.GetInstInformation(out info);
                if (info.AutoFocus)
                {
                    cmd = "FOC:B000000000";
                }
                else
                {
                    cmd = "FOC:F000000000";
                }
            }
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?HANを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqHAN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // The fresh sensor HA is used, not a backsight-relative one.
            TSControl.TMeasureAngleData angData = rm.GetCurrentAngleData();
            string cmd = rm.GetHAString(angData.HA, ConstantData.AngleUnit, rm.sensorDataField.CorrectionTilt);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?HDSを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqHDS(RemoteComm rm, byte senderCode, byte[] param)
        {
            // No measurement is stopped here. The value stays 0.0 when no distance is stored;
            // otherwise the station derives it from the stored measurement.
            Distance dist = 0.0;
            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            if (msrData.SD.HasValue)
            {
                TSRawData rawData = new TSRawData();
                rawData.SetData(msrData.HA, msrData.VA, msrData.SD, ConstantData.TargetHeight);
                dist = rm.Station.GetTargetHorizontalDistance(rawData);
            }
            string cmd = rm.GetHDString(dist, ConstantData.DistanceUnit);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?HRVを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqHRV(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSControl.TMeasureAngleData angData = rm.GetCurrentAngleData();
            // The mirrored angle (2π − HA) of the fresh sensor reading.
            string cmd = rm.GetHLString(angData.HA, ConstantData.AngleUnit, rm.sensorDataField.CorrectionTilt);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?HWIを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqHWI(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSNative::TSControl.TInstInformation info;
            RemoteCommWrap.GetInstInformation(out info);
            // Fields follow the serial number, which is right-aligned to 10 characters, in a fixed
            // order of target, sensor and option flags.
            StringBuilder resp = new StringBuilder("HWI:", MaxSendCount);
            resp.Append(String.Format("{0, 10}", info.Serial));     // Serial No.
            resp.Append("QGA");                         // Target Type
            resp.Append((info.EDM == TSNative::TSControl.EDMSensorType.EDM_AVAILABLE) ? 'N' : 'V');        // No prism measurment
            resp.Append(info.ReticleLight ? '1' : '0'); // reticle light switch
            resp.Append(info.LumiGuide ? '1' : '0');    // LumiGuide
            resp.Append(info.LaserPointer ? '1' : '0'); // Laser pointer
            resp.Append(info.LaserPlummet ? '1' : '0'); // Laser plummet
            resp.Append(info.Bluetooth ? '1' : '0');    // blutooth
            resp.Append('1');                           // System Type(1 fixed)
            resp.Append(info.WiFi ? '1' : '0');         // WiFi
            resp.Append('1');                           // System Type(1 fixed)
            resp.Append(info.AutoFocus ? '1' : '0');    // AF
            resp.Append('0');                           // GL off
            resp.Append("N");                           // BL no
            resp.Append("000");

            rm.SendCommand(senderCode, resp.ToString(), true);
            return true;
        }

        /// <summary>問い合わせコマンド?LPTを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqLPT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            TSNative::TSControl.HardwareSwitch laser;
            RemoteCommWrap.GetLaserPointerSwitch(out laser);
            // Any switch state other than OFF is reported as '1'.
            string cmd = "LPT:" + ((laser == TSNative::TSControl.HardwareSwitch.OFF) ? '0' : '1');
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?PNOを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqPNO(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Point number right-aligned to 7 characters.
            string cmd = "PNO:" + rm.GetPointNumber(7);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?PSMを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqPSM(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // The constant in meters is scaled to millimetres and truncated. The pattern gives 30
            // as "0030" and −30 as "-030", matching the 4-byte form ProcSetPSM parses.
            int n = (int)(double)((((param.Length == 1 && param[0] == 0x32) ? rm.sensorDataField.PrismConst2 : rm.sensorDataField.PrismConst) * 1000.0d));
            string cmd = string.Format("PSM:{0:0000;-000}", n);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?SDSを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqSDS(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Sends the stored SD; an empty value becomes nine zeros.
            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            string cmd = rm.GetSDString(msrData.SD, ConstantData.DistanceUnit);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?SERを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqSER(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // The serial comes from instInfoField, read once in the constructor.
            string serial = rm.instInfoField.Serial;
            string cmd = "SER:" + serial;
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?SOCを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqSOC(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Same as *?SOC but with 9-character fields.
            string cmd = rm.GetStakeoutCoordString(rm.StakeoutCoordinate,
                rm.CoordSystem, ConstantData.DistanceUnit, 9);      // XY 左手系/右手系
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?SODを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqSOD(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            Angle ha = rm.stakeoutHAField;
            Distance hd = rm.stakeoutHDField;
            Distance vd = rm.stakeoutVDField;
            AngleUnit unitA = ConstantData.AngleUnit;
            DistanceUnit unitD = ConstantData.DistanceUnit;
            // All three stored values must exist. Otherwise nothing is sent and false is returned,
            // and the ACK has already gone out.
            if (ha != Angle.DataEmpty && hd != Distance.DataEmpty && vd != Distance.DataEmpty)
            {
                hd = hd.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
                vd = vd.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
                ha = ha.Round(ConstantData.AngleUnit, ConstantData.AngleRound);

                // Height difference and distance are 9 wide, and the angle is 8 wide in 0–360°.
                string cmd = " SV:" + rm.ToDistanceString(vd, unitD, 9) + " SA:" + rm.ToAngleString(ha, unitA, 8, AngleConvertType.UNSIGNED360)
                    + " SH:" + rm.ToDistanceString(hd, unitD, 9);  // XY 左手系/右手系
                rm.SendCommand(senderCode, cmd, true);
                return true;
            }
            return false;
        }

        /// <summary>問い合わせコマンド?T-Pを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqTP(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Stored temperature and pressure in the configured units, 3 and 4 characters wide.
            string cmd = rm.GetTMPString(rm.sensorDataField.Temperature, ConstantData.TemperatureUnit)
                + rm.GetPRSString(rm.sensorDataField.Pressure, ConstantData.PressureUnit);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?TGTを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqTGT(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // A single '2' selects the second target; TARGET_DR is reported as 'N' and everything
            // else as 'P'.
            TSNative::TSControl.MsrTarget target = (param.Length == 1 && param[0] == (byte)'2') ? rm.sensorDataField.TargetType2 : rm.sensorDataField.TargetType;
            string cmd = "TGT:" + ((target == TSNative::TSControl.MsrTarget.TARGET_DR) ? 'N' : 'P');
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?VANを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqVAN(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            // Fresh VA, converted to the configured vertical origin by GetVAString.
            TSControl.TMeasureAngleData angData = rm.GetCurrentAngleData();
            string cmd = rm.GetVAString(angData.VA, ConstantData.AngleUnit, rm.sensorDataField.CorrectionTilt);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }

        /// <summary>問い合わせコマンド?VDSを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcReqVDS(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Like ?HDS: 0.0 without a stored distance, otherwise the station's vertical distance.
            Distance dist = 0.0;
            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            if (msrData.SD.HasValue)
            {
                TSRawData rawData = new TSRawData();
                rawData.SetData(msrData.HA, msrData.VA, msrData.SD, ConstantData.TargetHeight);
                dist = rm.Station.GetTargetVerticalDistance(rawData);
            }
            string cmd = rm.GetVDString(dist, ConstantData.DistanceUnit);
            rm.SendCommand(senderCode, cmd, true);
            return true;
        }
        #endregion

        #endregion

        #region リモートコマンド出力（教示装置宛て)　ペンPCにペンデータを送信する
        /// <summary>計測データを送信する（ペンH用）</summary>
        /// <param name="dest">リモコンの番号</param>
        private void SendPenPacketH(byte dest)
        {
            // The angles come from the stored measurement and are sent as 7-character DMS.
            TSControl.TMeasureDistData msrData = this.GetCurrentMsrData();
            msrData.HA = msrData.HA.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            msrData.VA = msrData.VA.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            string command = "#H " + this.ToAngleString(msrData.HA, AngleUnit.DMS, 7, AngleConvertType.UNSIGNED360)
                + this.ToAngleString(msrData.VA, AngleUnit.DMS, 7, AngleConvertType.VAORIGIN);
            lock (this.lockObject)
            {
                // Four 7-character meter fields are always written. Pooled values are taken oldest
                // first, and missing or empty values are sent as zero, so the pool is empty
                // afterwards.
                for (int i = 0; i < 4; ++i)
                {
                    Distance val = (penDistPoolField.Count > 0) ? penDistPoolField.Dequeue() : (Distance)0.0;
                    if (!val.HasValue)
                        val = 0.0;
                    val = val.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
                    command += this.ToDistanceString(val, DistanceUnit.Meter, 7);
                }
            }
            // '&' closes every pen packet, and pen handlers check for it in the input.
            command += '&';
            // Pen packets are not waited on; the send thread pops them right after writing.
            this.SendCommand(dest, command, false);
        }
        #endregion
        #region リモートコマンドに対する応答文の送信
        /// <summary>ペンコマンド#Cを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcPenC(RemoteComm rm, byte senderCode, byte[] param)
        {
            // The parameter is a digit 0–4 followed by '&'.
            MeasureStopDist();
            // Param :"n" Number of Distance Measurement
            if (param.Length < 2 || param[1] != (byte)'&')
                return false;
            if (param[0] < (byte)'0' || param[0] > (byte)'4')
                return false;
            lock (rm.lockObject)
            {
                // The digit becomes the pool size and the old samples are cleared, so #G then
                // collects fresh ones.
                penDistPoolSizeField = param[0] - (byte)'0';
                penDistPoolField.Clear();
            }
            return true;
        }

        /// <summary>ペンコマンド#Eを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcPenE(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Replies with #F holding temperature in Celsius and pressure in hPa, whatever units
            // are configured.
            MeasureStopDist();
            if (param.Length < 1 || param[0] != (byte)'&')
                return false;
            string cmd = "#F" + rm.GetTMPString(rm.sensorDataField.Temperature, TemperatureUnit.Celsius)
                + rm.GetPRSString(rm.sensorDataField.Pressure, PressureUnit.HechtPascal)
                + '&';
            rm.SendCommand(senderCode, cmd, false);
            return true;
        }

        /// <summary>ペンコマンド#Gを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcPenG(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length < 1 || param[0] != (byte)'&')
                return false;
            // When the pool already holds enough samples, #H is sent at once. This includes size
            // 0, where four zero distances are sent.
            if (penDistPoolField.Count >= penDistPoolSizeField)
            {   // already measured data exists
                rm.SendPenPacketH(senderCode);
                return true;
            }
            if (penDistPoolSizeField <= 0)
                return true;    // invalid pool size
            // The request is recorded before the measurement starts. The measurement runs
            // penDistPoolSizeField times, and sensorDataField_MsrDistChanged sends #H when the
            // pool fills.
            rm.SetPenDistOutputRequest(senderCode);
            TSControl.MeasureStartDist(TSControl.MsrMode.MSR_ACCURATE, penDistPoolSizeField, true);
            return true;
        }

        /// <summary>ペンコマンド#Iを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcPenI(RemoteComm rm, byte senderCode, byte[] param)
        {
            // Receive blocking is turned on before validation, as in the stakeout setters.
            WaitForDataReceived = true;

            MeasureStopDist();
            // Layout: 0–6 angle in DMS, 7–13 distance in meters, 14–20 height difference in
            // meters, 21 '&'.
            if (param.Length < 22 || param[21] != (byte)'&')
                return false;
            byte[] buf = new byte[7];
            Array.Copy(param, 0, buf, 0, 7);
            Angle ang = ParseAngle(buf, AngleUnit.DMS, 0);
            Array.Copy(param, 7, buf, 0, 7);
            Distance dist = ParseDistance(buf, DistanceUnit.Meter);
            Array.Copy(param, 14, buf, 0, 7);
            Distance ht = ParseDistance(buf, DistanceUnit.Meter);
            if (!ang.HasValue || !dist.HasValue || !ht.HasValue)
                return false;
            // The coordinate is computed as in ProcSetSOD: the angle is turned by π under a
            // non-North azimuth, then added from the instrument point.
            if (rm.CoordAzimuth == CoordinateAzimuth.North)
                ang = ang.Normalization();
            else
                ang = Angle.Normalization(ang + Math.PI);
            rm.stakeoutCoordinateField = new Coordinate(
                rm.Station.InstrumentCoordinate.N + (dist * (double)Math.Cos((double)ang)),
                rm.Station.InstrumentCoordinate.E + (dist * (double)Math.Sin((double)ang)),
                rm.Station.InstrumentCoordinate.Z + ht);
            rm.OnUIChangeRequest(UIRequestEventType.DspStakeOut);
            return true;
        }

        /// <summary>ペンコマンド#Jを処理する</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたらtrue、異常な場合はfalse</returns>
        private static bool ProcPenJ(RemoteComm rm, byte senderCode, byte[] param)
        {
            MeasureStopDist();
            if (param.Length < 1 || param[0] != (byte)'&')
                return false;

            TSControl.TMeasureDistData msrData = rm.GetCurrentMsrData();
            // Without a stored distance, no reply is sent and true is returned.
            if (!msrData.SD.HasValue)
                return true;
            TSRawData rawData = new TSRawData();
            rawData.SetData(msrData.HA, msrData.VA, msrData.SD, ConstantData.TargetHeight);
            Coordinate target = rm.Station.GetTargetCoordinate(rawData);
            Angle deltaHA;
            Distance deltaRL, deltaUD, deltaIO;
            // Needs instrument, stakeout and target coordinates; all four results must have values
            // before #K is sent.
            CalcStakeout(rm.Station.InstrumentCoordinate, rm.StakeoutCoordinate, target, out deltaHA, out deltaIO, out deltaRL, out deltaUD);
            if (!deltaHA.HasValue || !deltaRL.HasValue || !deltaUD.HasValue || !deltaIO.HasValue)
                return true;        // destination point is same as instrument point
            deltaRL = deltaRL.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            deltaIO = deltaIO.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            deltaUD = deltaUD.Round(ConstantData.DistanceUnit, ConstantData.DistanceMeasureRound);
            deltaHA = deltaHA.Round(ConstantData.AngleUnit, ConstantData.AngleRound);
            // Right/left, in/out and up/down differences as 7-character meter fields, then the
            // bearing as 7-character DMS, closed with '&'.
            string cmd = "#K"
                + rm.ToDistanceString(deltaRL, DistanceUnit.Meter, 7)
                + rm.ToDistanceString(deltaIO, DistanceUnit.Meter, 7)
                + rm.ToDistanceString(deltaUD, DistanceUnit.Meter, 7)
                + rm.ToAngleString(deltaHA, AngleUnit.DMS, 7, AngleConvertType.UNSIGNED360)
                + '&';
            rm.SendCommand(senderCode, cmd, false);
            return true;
        }
        /// <summary>ストゥックアウト要素を計算する</summary>
        /// <param name="inst">観測点</param>
        /// <param name="so">ストゥックアウト点</param>
        /// <param name="target">照準点</param>
        /// <param name="deltaHA">設置位置から見た方向角</param>
        /// <param name="deltaIO">前後方向</param>
        /// <param name="deltaRL">左右方向</param>
        /// <param name="deltaUD">高低方向</param>
        private static void CalcStakeout(Coordinate inst, Coordinate so, Coordinate target,
    out Angle deltaHA, out Distance deltaIO, out Distance deltaRL, out Distance deltaUD)
        {
            // Builds vectors from the target to the stakeout point (dn, de) and from the target to
            // the instrument (an, ae).
            double dn = so.N - target.N;
            double de = so.E - target.E;
            double an = inst.N - target.N;
            double ae = inst.E - target.E;
            // alpha is the horizontal target-to-instrument distance, used to make the instrument
            // direction a unit vector.
            double alpha = Math.Sqrt(an * an + ae * ae);
            if (alpha == 0)
            {
                deltaIO = Distance.DataEmpty;
                deltaRL = Distance.DataEmpty;
            }
            else
            {
                // In/out is the projection onto that direction, and right/left is the cross
                // product. Example: instrument (0,0), target (10,0), stakeout (12,1) give dn 2, de
                // 1, an −10, ae 0, so IO = −2 and RL = 1.
                deltaIO = (de * ae + dn * an) / alpha;
                deltaRL = (dn * ae - de * an) / alpha;
            }
            // Up/down is the target height minus the stakeout height.
            deltaUD = target.Z - so.Z;
            double n = so.N - inst.N;
            double e = so.E - inst.E;
            // The bearing from instrument to stakeout is undefined when the two points coincide.
            // Otherwise it is atan2(e, n), normalized; in the example, atan2(1, 12).
            if (n == 0 && e == 0)
                deltaHA = Angle.DataEmpty;
            else
                deltaHA = Angle.Normalization(Math.Atan2(e, n));
        }
        /// <summary>
        /// Reserved pen keys are in the table, so they get an ACK and raise no
        /// UnknownRemoteCommandReceived event.
        /// </summary>
        private static bool ProcPenReserved(RemoteComm rm, byte senderCode, byte[] param)
        {
            return true;     // reserved command
        }
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion
        #endregion

        #region 通信処理
        /// <summary>制御コード格納配列 -- 先頭部</summary>
        private static readonly byte[] PrefixBytes = { SOH, (byte)'T', (byte)'R', STX };
        /// <summary>制御コード格納配列 -- 後尾部</summary>
        private static readonly byte[] PostfixBytes = { ETX, 0, EOT, CR, LF };
        /// <summary>最後の送信以降の経過時間</summary>
        private Stopwatch elapsedTimeField;
        /// <summary>最低要求待ち時間</summary>
        private long minWaitTimeField;
        /// <summary>送信スレッド</summary>
        private volatile Thread sendThreadField;
        /// <summary>送信スレッドの終了要求フラグ</summary>
        private volatile ManualResetEvent evStopRequestField;
        /// <summary>送信データ格納用プロパティのフラグ</summary>
        private volatile ManualResetEvent evHasSndDataField;
        /// <summary>相手方からのACK受信フラグ</summary>
        private volatile ManualResetEvent evAckReceivedField;
        /// <summary>送信データキュー</summary>
        private volatile Queue<SendData> sendQueueField;

        /// <summary>
        /// Sets every send-side object to null. StartSndThread creates them, so Enqueue and
        /// SendThreadProc need the thread to have been started.
        /// </summary>
        private void InitSnd()
        {
            this.elapsedTimeField = null;
            this.minWaitTimeField = 0L;
            this.sendThreadField = null;
            this.evStopRequestField = null;
            this.evHasSndDataField = null;
            this.evAckReceivedField = null;
            this.sendQueueField = null;
        }

        /// <summary>経過時間の計測を開始する</summary>
        /// <param name="minWaitTime"></param>
        private void StartElapsedTimer(long minWaitTime)
        {
            // Pacing applies only to the BellerioDR format. A zero wait, or another format, clears
            // any pending wait.
            if (minWaitTime == 0 || this.dataRecorderTypeField != TSControl.DataRecorderType.BellerioDR)
            {
                // A zero wait or a non-BellerioDR format clears any pending wait, so PenPC traffic
                // is never paced.
                StopElapsedTimer();
                return;
            }
            // The stopwatch is created on first use and otherwise restarted from zero, so the wait
            // always counts from the latest call.
            this.minWaitTimeField = minWaitTime;
            if (this.elapsedTimeField == null)
            {
                this.elapsedTimeField = Stopwatch.StartNew();
                return;
            }
            this.elapsedTimeField.Reset();
            this.elapsedTimeField.Start();
        }

        /// <summary>経過時間の計測を停止する</summary>
        private void StopElapsedTimer()
        {
            // The stopwatch may not exist yet when no positive wait has been started.
            if (this.elapsedTimeField != null)
                this.elapsedTimeField.Reset();
            // Zero tells the send thread that no wait is pending.
            this.minWaitTimeField = 0L;
        }

        /// <summary>規定文応答データ送信する</summary>
        /// <param name="dest">送信先</param>
        /// <param name="code">応答コード</param>
        private void SendAckNack(byte dest, byte code)
        {
            // Only BellerioDR sends ACK and NACK frames; in PenPC mode received commands get no
            // acknowledgement.
            if (this.dataRecorderTypeField == TSControl.DataRecorderType.BellerioDR)
            {
                // Layout: SOH, sender 'T', destination, code, BCC, EOT, CR, LF. The 'R' and ACK
                // placeholders are overwritten on the next two lines.
                byte[] buffer = { SOH, (byte)'T', (byte)'R', ACK, 0, EOT, CR, LF };
                buffer[SndConst.IndexOfReceiver] = dest;
                buffer[SndConst.IndexOfACKNACK] = code;
                // BCC index is 8 − 4 = 4, and the checksum covers 'T', the destination and the
                // code.
                buffer[SndConst.IndexOfBCC(buffer.Length)] = CalcBcc(buffer, 1, SndConst.IndexOfBCC(buffer.Length));
                // ACK and NACK frames are never waited on. The send thread recognises them by
                // index 3 and arms the send-command wait after writing them.
                SendData sd = new SendData(buffer, buffer.Length, false);
                Enqueue(sd);
            }
        }

        /// <summary>規定文形式のリモートコマンドを送信する</summary>
        /// <param name="dest">リモートコマンドの送信先</param>
        /// <param name="command">リモートコマンド（ASCII文字列）</param>
        /// <param name="waitACK">送信完了まで待つならtrue、プロセス終了時まで待つならfalse</param>
        /// <param name="sentProc">送信が完了した後に呼ばれるデリゲート（不要ならnull）</param>
        /// <param name="ackProc">ACK を受信した後に呼ばれるデリゲート（不要ならnull）</param>
        private void SendCommand(byte dest, string command, bool waitACK,
            AfterSentHandler sentProc, AfterAcknowledgeHandler ackProc)
        {
            // ASCII encoding turns any non-ASCII character into '?', so commands are expected to
            // be plain ASCII.
            this.SendCommand(dest, System.Text.Encoding.ASCII.GetBytes(command), waitACK, sentProc, ackProc);
        }

        /// <summary>規定文形式のリモートコマンドを送信する</summary>
        /// <param name="dest">リモートコマンドの送信先</param>
        /// <param name="command">リモートコマンド（byte配列）</param>
        /// <param name="waitACK">送信完了まで待つならtrue</param>
        private void SendCommand(byte dest, byte[] command, bool waitACK)
        {
            // Convenience form with no delegates, used by ProcReqCND's edited byte template.
            SendCommand(dest, command, waitACK, null, null);
        }

        /// <summary>規定文形式のリモートコマンドを送信する</summary>
        /// <param name="dest">リモートコマンドの送信先</param>
        /// <param name="command">リモートコマンド（ASCII文字列）</param>
        /// <param name="waitACK">送信完了まで待つならtrue</param>
        private void SendCommand(byte dest, string command, bool waitACK)
        {
            // The most common form: a string command with no delegates.
            this.SendCommand(dest, System.Text.Encoding.ASCII.GetBytes(command), waitACK, null, null);
        }

        /// <summary>規定文形式のリモートコマンドを送信する</summary>
        /// <param name="dest">リモートコマンドの送信先</param>
        /// <param name="command">リモートコマンド（byte配列）</param>
        /// <param name="waitACK">送信完了まで待つならtrue、プロセス終了時まで待つならfalse</param>
        /// <param name="sentProc">送信が完了した後に呼ばれるデリゲート（不要ならnull）</param>
        /// <param name="ackProc">ACK を受信した後に呼ばれるデリゲート（不要ならnull）</param>
        private void SendCommand(byte dest, byte[] command, bool waitACK,
            AfterSentHandler sentProc, AfterAcknowledgeHandler ackProc)
        {
            // Layout: SOH, 'T', destination, STX, command, ETX, BCC, EOT, CR, LF. A 7-byte command
            // gives a 16-byte buffer with BCC at index 12.
            List<byte> packet = new List<byte>(PrefixBytes.Length + command.Length + PostfixBytes.Length);
            packet.AddRange(PrefixBytes);
            packet.AddRange(command);
            packet.AddRange(PostfixBytes);
            byte[] buffer = packet.ToArray();
            buffer[SndConst.IndexOfReceiver] = dest;
            // The checksum runs from the sender byte through ETX, the range AnalizePacket checks
            // on received frames.
            buffer[SndConst.IndexOfBCC(buffer.Length)] = CalcBcc(buffer, 1, SndConst.IndexOfBCC(buffer.Length));
            SendData sd = new SendData(buffer, buffer.Length, waitACK, sentProc, ackProc);
            Enqueue(sd);
        }

        /// <summary>送信データキューに格納する</summary>
        /// <param name="sd">送信データ</param>
        private void Enqueue(SendData sd)
        {
            lock (this.lockObject)
            {
                // With MaxSendCount packets already queued, the new one is dropped silently, so
                // queued packets keep their order.
                if (this.sendQueueField.Count < MaxSendCount)       // don't lose existing datas
                {
                    this.sendQueueField.Enqueue(sd);
                    // Signals the send thread that the queue is non-empty; PopSendData resets the
                    // signal when the queue drains.
                    this.evHasSndDataField.Set();
                }
            }
        }

        /// <summary>送信スレッドを起動する</summary>
        private void StartSndThread()
        {
            // Repeated calls are ignored while a thread exists.
            if (this.sendThreadField != null)
                return;
            this.evStopRequestField = new ManualResetEvent(false);
            this.evHasSndDataField = new ManualResetEvent(false);
            // The ACK event starts set, meaning no packet is waiting for a reply.
            this.evAckReceivedField = new ManualResetEvent(true);
            this.sendQueueField = new Queue<SendData>();
            // start sending thread
            this.sendThreadField = new Thread(SendThreadProc);
            // A background thread does not keep the process alive.
            this.sendThreadField.IsBackground = true;
            this.sendThreadField.Start();
        }

        /// <summary>送信スレッドを停止する</summary>
        private void StopSndThread()
        {
            if (this.sendThreadField != null)
            {
                // The thread sees the stop request within about 100 ms while idle or waiting, and
                // Join blocks until it has returned.
                this.evStopRequestField.Set();
                this.sendThreadField.Join();
                this.sendThreadField = null;
            }
        }

        /// <summary>送信スレッドメインルーチン</summary>
        private void SendThreadProc()
        {
            while (true)
            {
                // キューにデータが積まれるまで待機
                if (!this.evHasSndDataField.WaitOne(100, false))
                {
                    // The stop request is checked when idle, during the pacing wait and during ACK
                    // polling, but not between back-to-back writes.
                    if (this.evStopRequestField.WaitOne(0, false))
                        // 終了要求があればスレッド終了
                        return;
                }
                else
                {
                    // 待ち時間の満了まで待機
                    if (this.minWaitTimeField > 0)
                    {
                        // The elapsed time and the required wait are read first. The timer is then
                        // cleared, so each armed wait delays exactly one write.
                        long elapsedTime = this.elapsedTimeField.ElapsedMilliseconds;
                        long minWaitTime = this.minWaitTimeField;
                        lock (this.lockObject)
                        {
                            StopElapsedTimer();
                        }
                        if (elapsedTime < minWaitTime)
                        {
                            // Waits the remaining time on the stop event, so shutdown interrupts
                            // the pause. Example: wait 100 and elapsed 30 give a 70 ms wait.
                            if (this.evStopRequestField.WaitOne((int)(minWaitTime - elapsedTime), false))
                            {
                                return;   // 終了要求があればスレッド終了
                            }
                        }
                    }

                    SendData ps;
                    lock (this.lockObject)
                    {
                        // The head is peeked, not removed, so a NACK can have the same packet
                        // rewritten and only an ACK, a timeout or a completed send removes it.
                        ps = this.sendQueueField.Peek();                  // ここではデータ削除しない
                    }
                    try
                    {
                        // The write happens outside the lock. Any exception, including a null
                        // port, reaches the catch below, which discards the packet.
                        this.commObjectField.Write(ps.Buffer, 0, ps.Buffer.Length);
                        // ACK/NACK送信後は次の送信まで待ち時間を設ける
                        if (ps.Buffer[RcvConst.IndexOfCommand] == ACK ||
                                ps.Buffer[RcvConst.IndexOfCommand] == NACK)
                        {
                            lock (lockObject)
                            {
                                StartElapsedTimer(GetWaitTimesForSendCommand());
                            }
                        }
                        // 送信後、相手から応答を受信するまで送信停止
                        else if (this.dataRecorderTypeField == TSControl.DataRecorderType.BellerioDR && ps.WaitAck)
                        {
                            lock (this.lockObject)
                            {
                                // The event is reset before AfterSent runs and before any reply
                                // can be read, so an ACK arriving right after the write finds a
                                // wait in progress.
                                this.evAckReceivedField.Reset();
                            }
                        }
                        // AfterSent runs on the send thread, after the write and before any ACK
                        // wait.
                        if (ps.AfterSent != null)
                            ps.AfterSent();

                        if (this.dataRecorderTypeField == TSControl.DataRecorderType.BellerioDR && ps.WaitAck)
                        {
                            // The wait is counted in 100 ms polls, rounded up: 1200 ms gives 12
                            // polls and 150 ms gives 2. Zero never times out.
                            int waitCount = (GetWaitTimesForReceiveAck() + 99) / 100;
                            while (!evAckReceivedField.WaitOne(100, false))           // 相手から応答を受信するまで待機
                            {
                                if (this.evStopRequestField.WaitOne(0, false))      // 終了要求があればスレッド終了
                                    return;
                                if (waitCount > 0)
                                {
                                    if (--waitCount == 0)
                                    {   
                                        // 相手から応答を受信できない場合は、キューからはずして次を送信
                                        lock (lockObject)
                                        {
                                            // The test is repeated under the lock because
                                            // AnalizePacket may have handled an ACK between the
                                            // poll and the lock.
                                            if (!evAckReceivedField.WaitOne(0, false))       // まだ応答を受信していなければ送信データを破棄
                                            {
                                                PopSendData();
                                                // Setting the event ends the polling loop, and the
                                                // next queued packet is handled on the following
                                                // pass.
                                                evAckReceivedField.Set();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Packets without an ACK wait, and all packets outside BellerioDR, are
                            // removed right after writing.
                            PopSendData();     // 送信データ削除
                        }
                    }
                    catch
                    {
                        // A packet whose write failed is discarded so it cannot block the queue.
                        PopSendData();     // 送信データ削除
                    }
                }
            }   // while
        }       // SendThreadProc()

        /// <summary>送信データをキューからpopする</summary>
        /// <returns>pop したデータ</returns>
        private SendData PopSendData()
        {
            SendData ps;
            lock (this.lockObject)
            {
                // Every caller either has just peeked the head or has seen a pending ACK wait
                // under the same lock, so a head exists; Queue.Dequeue throws on an empty queue.
                ps = this.sendQueueField.Dequeue();
                // Resetting the signal when the queue empties puts the send thread back into its
                // 100 ms idle polling.
                if (this.sendQueueField.Count == 0)         // do idle wait
                    this.evHasSndDataField.Reset();
            }
            return ps;
        }
        #endregion

        #region 共通プロパティエリア

        /// <summary>コマンド処理中の応答待ち時間（ms）</summary>
        private int waitTimesForReplyAckField = 100;
        /// <summary>コマンド処理中の応答待ち時間（ms） 規定文応答送信時</summary>
        private int waitTimesForSendCommandField = 100;
        /// <summary>コマンド処理中の再送待ち時間（ms）</summary>
        private int waitTimesForRetryCommandField = 100;
        /// <summary>ACK受信待ち時間（ms）</summary>
        private int waitTimesForReceiveAckField = 1200;

        /// <summary>
        /// 送信の順序を保つためのロックオブジェクト。
        /// </summary>
        private readonly object lockObject = new object();

        /// <summary>座標の表示ラベル（XY/NE）</summary>
        private CoordinateDspLabel coordLabelField = CoordinateDspLabel.XYZ;

        /// <summary>制御コードの定義です。</summary>
        private static class RcvConst
        {
            /// <summary>最小のコマンドサイズ ACK/NACKが6なのでとりあえず6</summary>
            public const int MinCommandLen = 6;
            /// <summary>送信元インデックス。固定</summary>
            public const int IndexOfSender = 0;
            /// <summary>あて先インデックス。固定</summary>
            public const int IndexOfReceiver = 1;
            /// <summary>STX 文字位置。固定</summary>
            public const int IndexOfSTX = 2;
            /// <summary>ACK/NACK 文字位置。固定</summary>
            public const int IndexOfACKNACK = 2;
            /// <summary>コマンド位置。固定</summary>
            public const int IndexOfCommand = 3;

            /// <summary>ETX 文字位置を求めます。固定</summary>
            public static int IndexOfETX(int len)
            {
                // Received frames have SOH removed and end at EOT, so ETX is second to last; with
                // size 11, ETX is at 9.
                return len - 2;
            }
            /// <summary>BCC(チェックサム) 文字位置を求めます。固定</summary>
            public static int IndexOfBCC(int len)
            {
                // BCC is the last stored byte; with size 11 it is at 10.
                return len - 1;
            }
        }

        /// <summary>制御コードの定義です。</summary>
        private static class SndConst
        {
            /// <summary>SOH 文字位置。固定</summary>
            public const int IndexOfSOH = 0;
            /// <summary>送信元インデックス。固定</summary>
            public const int IndexOfSender = 1;
            /// <summary>あて先インデックス。固定</summary>
            public const int IndexOfReceiver = 2;
            /// <summary>STX 文字位置。固定</summary>
            public const int IndexOfSTX = 3;
            /// <summary>ACK/NACK 文字位置。固定</summary>
            public const int IndexOfACKNACK = 3;
            /// <summary>コマンド位置。固定</summary>
            public const int IndexOfCommand = 4;

            /// <summary>ETX 文字位置を求めます。固定</summary>
            public static int IndexOfETX(int len)
            {
                // Outgoing buffers end with ETX, BCC, EOT, CR and LF, so ETX is fifth from the
                // end; a 16-byte buffer has ETX at 11.
                return len - 5;
            }
            /// <summary>BCC(チェックサム) 文字位置を求めます。固定</summary>
            public static int IndexOfBCC(int len)
            {
                // BCC is fourth from the end, the slot that SendCommand and SendAckNack fill.
                return len - 4;
            }
            /// <summary>EOT 文字位置を求めます。固定</summary>
            public static int IndexOfEOT(int len)
            {
                // EOT sits third from the end, before CR and LF.
                return len - 3;
            }
            /// <summary>CR 文字位置を求めます。固定</summary>
            public static int IndexOfCR(int len)
            {
                return len - 2;
            }
            /// <summary>LF 文字位置を求めます。固定</summary>
            public static int IndexOfLF(int len)
            {
                return len - 1;
            }
        }

        /// <summary>送信データキュー格納用のデータクラス</summary>
        private class SendData
        {
            // 送信データの後で呼ばれるデリゲート
            public AfterSentHandler AfterSent;
            // 送信データに応答文が帰ってきた後に呼ばれるデリゲート
            public AfterAcknowledgeHandler AfterAcknowledge;
            /// <summary>
            /// A private copy of the outgoing bytes, made in the constructor.
            /// </summary>
            private byte[] bufferField;        // 送信バッファ
            /// <summary>
            /// Read by the send thread. It matters only in BellerioDR mode, where it decides
            /// whether the head stays queued until a reply arrives.
            /// </summary>
            private bool waitAckField;      // 通信相手からのAckを待つならtrue
            public byte[] Buffer
            {
                get { return bufferField; }
            }
            public bool WaitAck
            {
                get { return waitAckField; }
            }

            // コンストラクタ
            public SendData(byte[] buffer, int length, bool waitACK)
            {
                // Copies length bytes, so later changes to the caller's array do not alter the
                // queued packet.
                bufferField = new byte[length];
                Array.Copy(buffer, bufferField, length);
                waitAckField = waitACK;
                AfterSent = null;
                AfterAcknowledge = null;
            }
            // コンストラクタ
            public SendData(byte[] buffer, int length, bool waitACK, AfterSentHandler sentProc, AfterAcknowledgeHandler ackProc)
            {
                // Same copy as the short constructor, plus the two delegates the send thread and
                // AnalizePacket call.
                bufferField = new byte[length];
                Array.Copy(buffer, bufferField, length);
                waitAckField = waitACK;
                AfterSent = sentProc;
                AfterAcknowledge = ackProc;
            }
        }

        /// <summary>送信後・ACK 受信後に呼ばれるデリゲートの定義</summary>
        private delegate void AfterSentHandler();
        /// <summary>
        /// Called by AnalizePacket on the port thread when an ACK ends the wait for the packet that
        /// carries it.
        /// </summary>
        private delegate void AfterAcknowledgeHandler();

        /// <summary>リモートコマンドの内部命令動作を規定するデリゲート</summary>
        /// <param name="rm">リモコンに割り当てたインスタンス</param>
        /// <param name="senderCode">送信元の番号</param>
        /// <param name="param">パラメータ</param>
        /// <returns>正常に受信できたら true、異常な場合は false</returns>
        private delegate bool CmdProc(RemoteComm rm, byte senderCode, byte[] param);
        /// <summary>
        /// Its signature matches CmdSync.
        /// </summary>
        private delegate void CmdInvokeProc(Dictionary<string, CmdProc> cmdTbl, string keyword, byte[] packet, byte[] param);

        /// <summary>距離データの拡張出力モード</summary>
        private enum ExtDistOutputMode
        {
            /// <summary>距離データの拡張出力無し</summary>
            None,
            /// <summary>斜距離のみ</summary>
            SD,
            /// <summary>SD, HA, VA および観測点座標</summary>
            ALL,
        }
        #endregion
    }
}
