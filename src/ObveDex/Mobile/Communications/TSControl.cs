/*
 * Presents the total station to screen code as a designer component. Every instance wraps the one
 * SensorDataForm and the native API reached through the TSNative alias, so settings read or
 * written through any instance are the instrument's single state. A 100 ms thread-pool timer per
 * instance polls angle, tilt and battery, keeps the last values, and raises change events only on
 * differences; tilt also drives a moving/stable state and an over-range check. All events go
 * through RaiseEvent, which marshals onto SynchronizationObject. RaiseAll broadcasts changes over
 * the static instance list, and the helpers at the end translate native enums and structs.
 */
extern alias TSNative;

#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using ObveDex.Mobile.Common;
using Native = TSNative::TSControl;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// 器械（トータルステーション）を画面から使うためのコンポーネント。
    /// フォームのデザイナが new TSControl(components) で作ります。
    /// 測距と補正条件は SensorDataForm（器械のネイティブAPIを持つ隠しフォーム）を、
    /// リモートコマンドの通信は RemoteComm を通します。どのインスタンスも同じ器械を指すので、
    /// 設定値はインスタンスの間で共有されます。
    /// イベントは SynchronizationObject のスレッドで発生します（未設定ならその場のスレッド）。
    /// </summary>
    public partial class TSControl : Component
    {
        #region Nested types

        /// <summary>測距モード</summary>
        public enum MsrMode
        {
            MSR_NORMAL,
            MSR_ACCURATE,
            MSR_FAST
        }

        /// <summary>視準対象</summary>
        public enum MsrTarget
        {
            Prism,
            NonPrism,
            /// <summary>追尾（動く目標）</summary>
            Tracking
        }

        /// <summary>傾斜補正の設定</summary>
        public enum CorrectionTiltValue
        {
            OFF,
            /// <summary>1軸補正</summary>
            TCR_SINGLE,
            /// <summary>2軸補正</summary>
            TCR_DUAL
        }

        /// <summary>測距の状態</summary>
        public enum MeasuringType
        {
            Stop,
            Measuring,
            /// <summary>計測エラー（模擬器械は報告しません）</summary>
            Error
        }

        /// <summary>信号強度</summary>
        public enum SigLevel
        {
            Lv0,
            Lv1,
            Lv2,
            Lv3,
            Lv4,
            Warning
        }

        /// <summary>傾斜センサの種類</summary>
        public enum TiltSensorType
        {
            /// <summary>1軸</summary>
            Axis1,
            /// <summary>2軸</summary>
            Dual
        }

        /// <summary>測距部の種類</summary>
        public enum EDMType
        {
            /// <summary>内蔵測距</summary>
            INTERNAL
        }

        /// <summary>器械の等級</summary>
        public enum JPGradeType
        {
            Standard,
            Advance,
            XF,
            ERUF
        }

        /// <summary>選択できる視準対象（ビットの組合せ）</summary>
        [Flags]
        public enum SelectableEDMTargetBit
        {
            None = 0,
            Prism = 0x01,
            NonePrism = 0x02,
            ReflectorSheet = 0x04
        }

        /// <summary>使用中の電源</summary>
        public enum CurrentUsed
        {
            BATTERY_LEFT,
            BATTERY_RIGHT,
            /// <summary>外部電源</summary>
            EXT
        }

        /// <summary>ハードウェアのスイッチ</summary>
        public enum HardwareSwitch
        {
            OFF,
            ON
        }

        /// <summary>ルミガイドのスイッチ</summary>
        public enum LumiguideSwitch
        {
            OFF,
            ON_NORMAL,
            High,
            Mid,
            Low,
            Flash,
            /// <summary>杭打ち：目標上</summary>
            Confirm,
            /// <summary>杭打ち：手前へ</summary>
            Back,
            /// <summary>杭打ち：奥へ</summary>
            Foward
        }

        /// <summary>レチクル照明</summary>
        public enum ReticleSwitch
        {
            OFF,
            DEEP,
            WEAK,
            STRONG
        }

        /// <summary>レーザー求心</summary>
        public enum LaserPlummetSwitch
        {
            LaserOff,
            LaserOn,
            PlummetOff,
            PlummetOnLaserOff,
            PlummetOnLaserOn,
            NoBlink
        }

        /// <summary>画面の節電</summary>
        public enum LCDPowerSaveType
        {
            On,
            Off,
            Off1min,
            Off3min,
            Off10min,
            Off30min
        }

        /// <summary>オートフォーカスの節電</summary>
        public enum AFPowerSaveMode
        {
            /// <summary>オートフォーカスなし</summary>
            Off,
            AFOn
        }

        /// <summary>望遠鏡の正反</summary>
        public enum AngleFace
        {
            Face1,
            Face2
        }

        /// <summary>傾斜の状態</summary>
        public enum AngleStatus
        {
            Stable,
            Moving
        }

        /// <summary>傾斜補正の状態</summary>
        public enum TiltCorrStatus
        {
            Normal,
            OverRange
        }

        /// <summary>通信データフォーマット</summary>
        public enum DataRecorderType
        {
            BellerioDR,
            PenPC
        }

        /// <summary>角度データ</summary>
        public struct TMeasureAngleData
        {
            /// <summary>水平角</summary>
            public Angle HA;
            /// <summary>鉛直角（天頂0）</summary>
            public Angle VA;
        }

        /// <summary>角度データ（水平角のオフセットを含まない値）</summary>
        public struct TMeasureAngleRawData
        {
            public Angle HA;
            public Angle VA;
        }

        /// <summary>傾斜データ</summary>
        public struct TMeasureTiltData
        {
            public Angle X;
            public Angle Y;
        }

        /// <summary>測距データ</summary>
        public struct TMeasureDistData
        {
            /// <summary>水平角</summary>
            public Angle HA;
            /// <summary>鉛直角（天頂0）</summary>
            public Angle VA;
            /// <summary>斜距離（プリズム定数を引いた値）</summary>
            public Distance SD;
        }

        /// <summary>測距の状態</summary>
        public struct TMeasureDistStatus
        {
            public MeasuringType Measuring;
            public SigLevel SignalLevel;
        }

        /// <summary>気象補正の気圧</summary>
        public struct TMeasurementTempPress
        {
            public Pressure press;
        }

        /// <summary>器械情報</summary>
        public struct TInstInformation
        {
            /// <summary>機種名</summary>
            public string Name;
            /// <summary>シリアル番号</summary>
            public string Serial;
            public JPGradeType JPGrade;
            /// <summary>角度の最小表示 (秒)</summary>
            public int AngleAccuracy;
            public EDMType EDM;
            public TiltSensorType TiltSensor;
            public SelectableEDMTargetBit SelectableEDMTarget;
            public bool LumiGuide;
            public bool ReticleLight;
            public bool LaserPointer;
            public bool LaserPlummet;
            public bool AutoFocus;
            public bool Bluetooth;
        }

        /// <summary>バッテリー情報 (%)</summary>
        public struct TBatteryInfo
        {
            public CurrentUsed Type;
            public int BatteryLeft;
            public int BatteryRight;
            public int BatteryEx;
        }

        #endregion

        #region Fields

        /// <summary>角度・傾斜・バッテリーを読む間隔 (ms)</summary>
        private const int SensorInterval = 100;

        /// <summary>これより大きな傾斜の変化 (rad) を「動いている」とみなします（約2秒）。</summary>
        private const double TiltMovingLimit = 1e-5;

        /// <summary>傾斜補正の範囲 (rad、6分)</summary>
        private const double TiltRange = 6d / 60d * Math.PI / 180d;

        /// <summary>この回数だけ傾斜が変化しなければ安定とみなします。</summary>
        private const int TiltStableCount = 5;

        /// <summary>生きているインスタンス</summary>
        private static readonly List<TSControl> instances = new List<TSControl>();

        // 器械に読み出しのない設定（最後に設定した値）
        private static LumiguideSwitch lumiguideField = LumiguideSwitch.OFF;
        private static ReticleSwitch reticleField = ReticleSwitch.OFF;
        private static LaserPlummetSwitch laserPlummetField = LaserPlummetSwitch.LaserOff;
        private static LCDPowerSaveType lcdPowerSaveField = LCDPowerSaveType.On;

        /// <summary>
        /// The shared SensorDataForm. The constructor subscribes to its events and Dispose
        /// unsubscribes, so each live instance receives each change once.
        /// </summary>
        private readonly SensorDataForm sensorData;

        /// <summary>
        /// One timer per instance, so with several screens alive the instrument is polled once per
        /// instance every 100 ms, each against its own last values.
        /// </summary>
        private readonly System.Threading.Timer sensorTimer;

        /// <summary>
        /// 0 when idle and 1 while a tick runs. It is swapped with Interlocked because timer
        /// callbacks can overlap on different thread-pool threads.
        /// </summary>
        private int sensorBusy;

        private bool angleUpdateEnabledField = true;

        /// <summary>
        /// Each have* flag says whether a last value exists. While it is false, the next successful
        /// read counts as a change whatever its value.
        /// </summary>
        private bool haveAngle;
        private Native.TMeasureAngleData lastAngle;
        private bool haveTilt;
        private Native.TMeasureTiltData lastTilt;
        /// <summary>
        /// Counts consecutive non-moving ticks while the state is Moving; any moving tick resets it
        /// to 0.
        /// </summary>
        private int tiltUnchanged;
        private AngleStatus tiltStatus = AngleStatus.Stable;
        /// <summary>
        /// Remembers that TiltOverRange has been raised, so it fires once per excursion instead of
        /// on every tick.
        /// </summary>
        private bool tiltOver;
        private bool haveBattery;
        private Native.TBatteryInfo lastBattery;

        #endregion

        #region Constructor

        /// <summary>
        /// TSControlの新しいインスタンスを初期化し、container に加えます。
        /// </summary>
        public TSControl(IContainer container)
        {
            // A null container is allowed. The component is then not disposed along with a form's
            // components, and nothing else here stops the timer or removes the subscriptions.
            if (container != null)
            {
                container.Add(this);
            }

            // GetInstance returns the shared form, so each new instance adds one more handler to
            // the same source.
            sensorData = SensorDataForm.GetInstance();
            sensorData.MsrDistChanged += new MsrDistEventHandler(sensorData_MsrDistChanged);
            sensorData.MsrConditionChanged += new MsrConditionEventHandler(sensorData_MsrConditionChanged);
            sensorData.CorrConditionChanged += new CorrConditionEventHandler(sensorData_CorrConditionChanged);
            OnRemoteAttach();

            lock (instances)
            {
                instances.Add(this);
            }
            // Started last, after subscription and registration, so the first tick (after 100 ms,
            // then every 100 ms) finds the instance complete. Ticks run on thread-pool threads.
            sensorTimer = new System.Threading.Timer(sensorTimer_Tick, null, SensorInterval, SensorInterval);
        }

        /// <summary>RemoteComm のイベントを受け取り始めます（TSControl.Remote.cs）。</summary>
        partial void OnRemoteAttach();

        /// <summary>RemoteComm のイベントを受け取るのをやめます（TSControl.Remote.cs）。</summary>
        partial void OnRemoteDetach();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Stopped first so no new tick starts. Timer.Dispose does not wait for callbacks,
                // so a tick already running may still raise events during the rest of Dispose.
                sensorTimer.Dispose();
                lock (instances)
                {
                    // After removal, RaiseAll no longer reaches this instance.
                    instances.Remove(this);
                }
                sensorData.MsrDistChanged -= new MsrDistEventHandler(sensorData_MsrDistChanged);
                sensorData.MsrConditionChanged -= new MsrConditionEventHandler(sensorData_MsrConditionChanged);
                sensorData.CorrConditionChanged -= new CorrConditionEventHandler(sensorData_CorrConditionChanged);
                OnRemoteDetach();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Events

        /// <summary>角度が変わったときに発生します（AngleUpdateEnabled のとき）。</summary>
        public event EventHandler AngleChanged;

        /// <summary>傾斜が変わったときに発生します。</summary>
        public event EventHandler TiltChanged;

        /// <summary>傾斜が動き始めたときに発生します。</summary>
        public event EventHandler TiltMoving;

        /// <summary>傾斜が落ち着いたときに発生します。</summary>
        public event EventHandler TiltStabled;

        /// <summary>傾斜補正が入っていて、傾斜が補正範囲を超えたときに発生します。</summary>
        public event EventHandler TiltOverRange;

        /// <summary>バッテリー情報が変わったときに発生します。</summary>
        public event EventHandler BatteryChanged;

        /// <summary>ルミガイドのスイッチが変わったときに発生します。</summary>
        public event EventHandler LumiguideChanged;

        /// <summary>レーザーポインタのスイッチが変わったときに発生します。</summary>
        public event EventHandler LaserPointerChanged;

        /// <summary>レチクル照明が変わったときに発生します。</summary>
        public event EventHandler ReticleChanged;

        /// <summary>器械が操作を受け付けなかったときに発生します。</summary>
        public event EventHandler InvalidOperation;

        /// <summary>測距の開始・データ受信・平均・停止で発生します。</summary>
        public event MsrDistEventHandler MsrDistChanged;

        /// <summary>計測条件が変わったときに発生します。</summary>
        public event MsrConditionEventHandler MsrConditionChanged;

        /// <summary>補正条件が変わったときに発生します。</summary>
        public event CorrConditionEventHandler CorrConditionChanged;

        /// <summary>
        /// イベントを SynchronizationObject のスレッドで発生させます。
        /// </summary>
        private void RaiseEvent(Delegate handler, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }
            // Read once so that a concurrent change of SynchronizationObject cannot switch targets
            // between the check and the call.
            ISynchronizeInvoke sync = SynchronizationObject;
            if (sync != null && sync.InvokeRequired)
            {
                // Invoke is synchronous: the timer or watcher thread waits until the handler has
                // run on the target thread. A target without a window makes Invoke throw
                // InvalidOperationException, which the timer tick catches.
                sync.Invoke(handler, new object[] { this, e });
            }
            else
            {
                // Runs on the current thread, either because no object is set or because this
                // already is its thread. DynamicInvoke wraps handler exceptions in
                // TargetInvocationException.
                handler.DynamicInvoke(this, e);
            }
        }

        /// <summary>
        /// 生きているすべてのインスタンスでイベントを発生させます。
        /// </summary>
        private static void RaiseAll(Func<TSControl, Delegate> handler, EventArgs e)
        {
            TSControl[] all;
            lock (instances)
            {
                // Copied under the lock and raised outside it, so handlers may create or dispose
                // instances without deadlock and without changing the list during the loop. Each
                // instance raises on its own SynchronizationObject.
                all = instances.ToArray();
            }
            foreach (TSControl ts in all)
            {
                ts.RaiseEvent(handler(ts), e);
            }
        }

        /// <summary>
        /// These three handlers serve both SensorDataForm and RemoteComm, and the sender passed on
        /// is this instance.
        /// </summary>
        private void sensorData_MsrDistChanged(object sender, MsrDistEventArgs e)
        {
            RaiseEvent(MsrDistChanged, e);
        }

        private void sensorData_MsrConditionChanged(object sender, MsrConditionEventArgs e)
        {
            RaiseEvent(MsrConditionChanged, e);
        }

        private void sensorData_CorrConditionChanged(object sender, CorrConditionEventArgs e)
        {
            RaiseEvent(CorrConditionChanged, e);
        }

        /// <summary>
        /// 角度・傾斜・バッテリーを器械から読み、変わったものをイベントで知らせます。
        /// </summary>
        private void sensorTimer_Tick(object state)
        {
            // A tick that comes while the previous one is still in its handlers is skipped.
            if (Interlocked.Exchange(ref sensorBusy, 1) != 0)
            {
                return;
            }
            try
            {
                // While AngleUpdateEnabled is false the angle is not read at all, so lastAngle
                // keeps its old value.
                if (angleUpdateEnabledField)
                {
                    Native.TMeasureAngleData angle;
                    // A failed read leaves the last values as they were. The comparison is exact,
                    // so any difference in HA or VA raises AngleChanged.
                    if (Native.RemoteCommWrap.GetAngleData(out angle)
                        && (!haveAngle || angle.HA != lastAngle.HA || angle.VA != lastAngle.VA))
                    {
                        haveAngle = true;
                        lastAngle = angle;
                        RaiseEvent(AngleChanged, EventArgs.Empty);
                    }
                }

                Native.TMeasureTiltData tilt;
                // Tilt is read on every tick regardless of AngleUpdateEnabled, so the tilt events
                // keep working while angle updates are off.
                if (Native.RemoteCommWrap.GetTiltData(out tilt))
                {
                    UpdateTilt(tilt);
                }

                Native.TBatteryInfo battery;
                // The native battery struct is compared by value, so a change in the power source
                // or any level raises BatteryChanged.
                if (Native.RemoteCommWrap.GetBatteryInformation(out battery)
                    && (!haveBattery || !battery.Equals(lastBattery)))
                {
                    haveBattery = true;
                    lastBattery = battery;
                    RaiseEvent(BatteryChanged, EventArgs.Empty);
                }
            }
            catch (InvalidOperationException)
            {
                // The synchronization object has no window (yet, or any more), or was disposed.
            }
            finally
            {
                // Released in finally, so a caught InvalidOperationException does not leave later
                // ticks skipped.
                Interlocked.Exchange(ref sensorBusy, 0);
            }
        }

        private void UpdateTilt(Native.TMeasureTiltData tilt)
        {
            // changed tests exact inequality, while moving needs a step above TiltMovingLimit on
            // either axis. The first reading can count as changed but never as moving, since there
            // is nothing to compare with.
            bool changed = !haveTilt || tilt.X != lastTilt.X || tilt.Y != lastTilt.Y;
            bool moving = haveTilt && (Math.Abs(tilt.X - lastTilt.X) > TiltMovingLimit || Math.Abs(tilt.Y - lastTilt.Y) > TiltMovingLimit);
            haveTilt = true;
            lastTilt = tilt;

            if (changed)
            {
                RaiseEvent(TiltChanged, EventArgs.Empty);
            }

            // Example: X steps by 3e-5 rad, above the 1e-5 limit, so TiltMoving fires once. Five
            // ticks in a row with steps of at most 1e-5 (about 0.5 s at 100 ms) then raise
            // TiltStabled. A small step still raises TiltChanged but counts toward stable.
            if (moving)
            {
                tiltUnchanged = 0;
                if (tiltStatus != AngleStatus.Moving)
                {
                    tiltStatus = AngleStatus.Moving;
                    RaiseEvent(TiltMoving, EventArgs.Empty);
                }
            }
            else if (tiltStatus == AngleStatus.Moving && ++tiltUnchanged >= TiltStableCount)
            {
                tiltStatus = AngleStatus.Stable;
                RaiseEvent(TiltStabled, EventArgs.Empty);
            }

            // Uses the current CorrectionTilt setting. With correction OFF the tilt is never over
            // range, and that also clears tiltOver.
            bool over = (GetTiltCorrStatus(tilt) == TiltCorrStatus.OverRange);
            // Raised on the tick that enters over range, and not again until a tick back in range
            // clears tiltOver.
            if (over && !tiltOver)
            {
                tiltOver = true;
                RaiseEvent(TiltOverRange, EventArgs.Empty);
            }
            else if (!over)
            {
                tiltOver = false;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// イベントを発生させるスレッドのオブジェクト（通常はフォーム）を取得または設定します。
        /// </summary>
        public ISynchronizeInvoke SynchronizationObject { get; set; }

        /// <summary>
        /// AngleChanged を発生させるかを取得または設定します。
        /// </summary>
        public bool AngleUpdateEnabled
        {
            get { return angleUpdateEnabledField; }
            set
            {
                angleUpdateEnabledField = value;
                // The next tick after enabling reports the current angle once.
                haveAngle = false;
            }
        }

        /// <summary>
        /// MeasureAngleRawData を使うかを設定します（生の角度はいつでも読めます）。
        /// </summary>
        public bool ReceiveAngleRawData { get; set; }

        /// <summary>器械情報を取得します。</summary>
        public TInstInformation InstInformation
        {
            get
            {
                Native.TInstInformation native;
                Native.RemoteCommWrap.GetInstInformation(out native);

                TInstInformation info = new TInstInformation();
                info.Name = native.Name;
                info.Serial = native.Serial;
                // The instrument does not report a grade; it is used as a standard instrument.
                info.JPGrade = JPGradeType.Standard;
                info.AngleAccuracy = native.AngleAccuracy;
                info.EDM = EDMType.INTERNAL;
                // Anything other than the native single-axis sensor is reported as Dual.
                info.TiltSensor = (native.TiltSensor == Native.TiltSensorType.Axis1) ? TiltSensorType.Axis1 : TiltSensorType.Dual;
                // An instrument whose native EDM is available offers all three targets; otherwise
                // only Prism is selectable.
                info.SelectableEDMTarget = (native.EDM == Native.EDMSensorType.EDM_AVAILABLE)
                    ? SelectableEDMTargetBit.Prism | SelectableEDMTargetBit.NonePrism | SelectableEDMTargetBit.ReflectorSheet
                    : SelectableEDMTargetBit.Prism;
                info.LumiGuide = native.LumiGuide;
                info.ReticleLight = native.ReticleLight;
                info.LaserPointer = native.LaserPointer;
                info.LaserPlummet = native.LaserPlummet;
                info.AutoFocus = native.AutoFocus;
                info.Bluetooth = native.Bluetooth;
                return info;
            }
        }

        /// <summary>今の角度を取得します。</summary>
        public TMeasureAngleData MeasureAngleData
        {
            get
            {
                Native.TMeasureAngleData native;
                Native.RemoteCommWrap.GetAngleData(out native);
                return ToMeasureAngleData(native);
            }
        }

        /// <summary>今の角度を、水平角のオフセットを含まない値で取得します。</summary>
        public TMeasureAngleRawData MeasureAngleRawData
        {
            get
            {
                TMeasureAngleData angle = MeasureAngleData;
                TMeasureAngleRawData data = new TMeasureAngleRawData();
                // Removes the horizontal-angle offset and wraps the result into [0, 2π). C# %
                // keeps the sign, hence the correction below. Example: HA 0.5 rad with offset 1.0
                // rad gives -0.5, which becomes 2π - 0.5 ≈ 5.783 rad.
                double ha = ((double)angle.HA - (double)GetHAngleOffset()) % (2d * Math.PI);
                data.HA = (ha < 0d) ? ha + 2d * Math.PI : ha;
                // The raw vertical angle counts from the horizon (face 1 level 0, face 2 level π), as the calibration pages read it.
                data.VA = Angle.Normalization(Math.PI * 0.5d - angle.VA);
                return data;
            }
        }

        /// <summary>今の傾斜を取得します。</summary>
        public TMeasureTiltData MeasureTiltData
        {
            get
            {
                Native.TMeasureTiltData native;
                Native.RemoteCommWrap.GetTiltData(out native);
                TMeasureTiltData data = new TMeasureTiltData();
                data.X = native.X;
                data.Y = native.Y;
                return data;
            }
        }

        /// <summary>
        /// 最後の測距の結果を取得します（プリズム定数を引いた値、平均回数のときは平均）。
        /// </summary>
        public TMeasureDistData MeasureDistData
        {
            get
            {
                // Converts the last data SensorDataForm holds; nothing is read from the instrument
                // here.
                return ToMeasureDistData(sensorData.CurrentMsrData);
            }
        }

        /// <summary>今の測距の状態を取得します。</summary>
        public TMeasureDistStatus MeasureDistStatus
        {
            get
            {
                TMeasureDistStatus status = new TMeasureDistStatus();
                bool measuring = MeasureDistStartStatus;
                status.Measuring = measuring ? MeasuringType.Measuring : MeasuringType.Stop;
                // The instrument reports no signal strength: a running measurement has a full
                // signal.
                status.SignalLevel = measuring ? SigLevel.Lv4 : SigLevel.Lv0;
                return status;
            }
        }

        /// <summary>測距中（開始してまだ止まっていない）かを取得します。</summary>
        public bool MeasureDistStartStatus
        {
            get
            {
                Native.TMeasureDistStatus native;
                // Returns false both when the status read fails and when the instrument is not
                // measuring.
                return Native.NMsrAPI.GetDistSts(out native) && native.Measuring == Native.MeasuringType.ON;
            }
        }

        /// <summary>バッテリー情報を取得します。</summary>
        public TBatteryInfo BatteryInfo
        {
            get
            {
                Native.TBatteryInfo native;
                Native.RemoteCommWrap.GetBatteryInformation(out native);
                TBatteryInfo info = new TBatteryInfo();
                // Only BATTERY_RIGHT is carried over as itself; every other native value is
                // reported as BATTERY_LEFT.
                info.Type = (native.Type == Native.CurrentUsed.BATTERY_RIGHT) ? CurrentUsed.BATTERY_RIGHT : CurrentUsed.BATTERY_LEFT;
                info.BatteryLeft = native.BatteryLeft;
                info.BatteryRight = native.BatteryRight;
                info.BatteryEx = native.BatteryEx;
                return info;
            }
        }

        /// <summary>平均回数（0 は連続測距）を取得または設定します。</summary>
        public int AverageCount
        {
            // The measurement and correction settings below pass straight through to the shared
            // SensorDataForm, so a value set through any instance is what every instance reads.
            get { return sensorData.AverageCount; }
            set { sensorData.AverageCount = value; }
        }

        /// <summary>視準対象を取得または設定します。</summary>
        public MsrTarget TargetType
        {
            get { return ToMsrTarget(sensorData.TargetType); }
            // Converted with ToNative and ToMsrTarget. A native value without a match comes back
            // as Prism.
            set { sensorData.TargetType = ToNative(value); }
        }

        /// <summary>プリズム定数を取得または設定します。測距値から引かれます。</summary>
        public Distance PrismConst
        {
            get { return sensorData.PrismConst; }
            set { sensorData.PrismConst = value; }
        }

        /// <summary>
        /// 鉛直角0の方向を取得または設定します。フォームの InitializeComponent が書く値はデザイナの
        /// 状態で、器械には送りません（器械は設定の鉛直角0のままです）。
        /// </summary>
        public AngleV0Direction VA0Direction
        {
            get { return sensorData.VA0Direction; }
            // NoInlining keeps this setter as its own stack frame, so StackFrame(1) is the method
            // that assigned the property. If the setter were inlined, frame 1 would be one level
            // further up.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The check is by method name only, so an assignment from any method named
                // InitializeComponent is ignored, and the getter still returns the shared value.
                if (new StackFrame(1).GetMethod().Name != "InitializeComponent")
                {
                    sensorData.VA0Direction = value;
                }
            }
        }

        /// <summary>軸補正を取得または設定します。</summary>
        public CorrectionValue CorrectionAxis
        {
            get { return sensorData.CorrectionAxis; }
            set { sensorData.CorrectionAxis = value; }
        }

        /// <summary>気象補正を取得または設定します。</summary>
        public CorrectionValue CorrectionMeteorological
        {
            get { return sensorData.CorrectionMeteorological; }
            set { sensorData.CorrectionMeteorological = value; }
        }

        /// <summary>傾斜補正を取得または設定します。</summary>
        public CorrectionTiltValue CorrectionTilt
        {
            get { return ToCorrectionTiltValue(sensorData.CorrectionTilt); }
            set { sensorData.CorrectionTilt = ToNative(value); }
        }

        /// <summary>気象補正の気温を取得または設定します。</summary>
        public Temperature Temperature
        {
            get { return sensorData.Temperature; }
            set { sensorData.Temperature = value; }
        }

        /// <summary>気象補正の気圧を取得または設定します。</summary>
        public Pressure Pressure
        {
            get { return sensorData.Pressure; }
            set { sensorData.Pressure = value; }
        }

        /// <summary>気象補正に使っている気圧を取得します。</summary>
        public TMeasurementTempPress MeasurementTempPress
        {
            get
            {
                TMeasurementTempPress data = new TMeasurementTempPress();
                // Fills in only the pressure, the same shared value as the Pressure property.
                data.press = sensorData.Pressure;
                return data;
            }
        }

        /// <summary>ルミガイドのスイッチを取得または設定します。</summary>
        public LumiguideSwitch Lumiguide
        {
            get { return lumiguideField; }
            set
            {
                // The static field is updated before the instrument call and stays set even if the
                // call fails. A failure raises InvalidOperation on this instance only, while
                // LumiguideChanged goes to every instance.
                if (lumiguideField != value)
                {
                    lumiguideField = value;
                    // The native switch gets only two states: OFF sends OFF, and every other
                    // value, such as High, Flash or Confirm, sends ON_NORMAL.
                    if (!Native.NSysAPI.SetLumiguideSwitch((value == LumiguideSwitch.OFF) ? Native.LumiguideSwitch.OFF : Native.LumiguideSwitch.ON_NORMAL))
                    {
                        RaiseEvent(InvalidOperation, EventArgs.Empty);
                    }
                    RaiseAll(ts => ts.LumiguideChanged, EventArgs.Empty);
                }
            }
        }

        /// <summary>レーザーポインタのスイッチを取得または設定します。</summary>
        public HardwareSwitch LaserPointer
        {
            get
            {
                Native.HardwareSwitch native;
                Native.RemoteCommWrap.GetLaserPointerSwitch(out native);
                return (native == Native.HardwareSwitch.ON) ? HardwareSwitch.ON : HardwareSwitch.OFF;
            }
            set
            {
                // Compares against a fresh read from the instrument rather than a stored value. As
                // with Lumiguide, LaserPointerChanged reaches every instance even when the set
                // failed.
                if (LaserPointer != value)
                {
                    if (!Native.RemoteCommWrap.SetLaserPointerSwitch((value == HardwareSwitch.ON) ? Native.HardwareSwitch.ON : Native.HardwareSwitch.OFF))
                    {
                        RaiseEvent(InvalidOperation, EventArgs.Empty);
                    }
                    RaiseAll(ts => ts.LaserPointerChanged, EventArgs.Empty);
                }
            }
        }

        /// <summary>レチクル照明を取得または設定します。</summary>
        public ReticleSwitch Reticle
        {
            get { return reticleField; }
            set
            {
                // Stored and broadcast only; no instrument call is made for the reticle.
                if (reticleField != value)
                {
                    reticleField = value;
                    RaiseAll(ts => ts.ReticleChanged, EventArgs.Empty);
                }
            }
        }

        /// <summary>レーザー求心を取得または設定します。</summary>
        public LaserPlummetSwitch LaserPlummet
        {
            get { return laserPlummetField; }
            // LaserPlummet and LCDPowerSave are kept in static fields only, with no instrument
            // call and no change event.
            set { laserPlummetField = value; }
        }

        /// <summary>画面の節電を取得または設定します。</summary>
        public LCDPowerSaveType LCDPowerSave
        {
            get { return lcdPowerSaveField; }
            set { lcdPowerSaveField = value; }
        }

        /// <summary>オートフォーカスの状態を取得します。</summary>
        public AFPowerSaveMode AFPowerSave
        {
            // Derived from the AutoFocus capability, so each read performs a full InstInformation
            // query.
            get { return InstInformation.AutoFocus ? AFPowerSaveMode.AFOn : AFPowerSaveMode.Off; }
        }

        #endregion

        #region Methods

        /// <summary>測距を開始します（視準対象と平均回数は今の設定）。</summary>
        /// <param name="msrMode">測距モード</param>
        /// <param name="remote">リモートコマンドからの要求のとき true（開始のしかたは同じです）</param>
        /// <returns>開始できたか</returns>
        public static bool MeasureStartDist(MsrMode msrMode, bool remote)
        {
            // The remote flag does not change the call. Every start overload goes to
            // SensorDataForm and then through Started.
            return Started(SensorDataForm.GetInstance().MeasureStartDist(ToNative(msrMode)));
        }

        /// <summary>視準対象を指定して測距を開始します。</summary>
        public static bool MeasureStartDist(MsrMode msrMode, MsrTarget target, bool remote)
        {
            return Started(SensorDataForm.GetInstance().MeasureStartDist(ToNative(msrMode), ToNative(target)));
        }

        /// <summary>平均回数（0 は連続測距）を指定して測距を開始します。</summary>
        public static bool MeasureStartDist(MsrMode msrMode, int ave, bool remote)
        {
            return Started(SensorDataForm.GetInstance().MeasureStartDist(ToNative(msrMode), ave));
        }

        /// <summary>第2の設定（視準対象、平均回数、プリズム定数）で測距を開始します。</summary>
        public static bool MeasureStartDist2(MsrMode msrMode, bool remote)
        {
            return Started(SensorDataForm.GetInstance().MeasureStartDist2(ToNative(msrMode)));
        }

        /// <summary>第2の設定で、平均回数を指定して測距を開始します。</summary>
        public static bool MeasureStartDist2(MsrMode msrMode, int ave, bool remote)
        {
            return Started(SensorDataForm.GetInstance().MeasureStartDist2(ToNative(msrMode), ave));
        }

        private static bool Started(bool result)
        {
            if (!result)
            {
                // A start failure is broadcast to every instance, unlike the per-instance
                // InvalidOperation of FocusToPosition or Lumiguide.
                RaiseAll(ts => ts.InvalidOperation, EventArgs.Empty);
            }
            return result;
        }

        /// <summary>測距を止めます。</summary>
        public static bool MeasureStopDist()
        {
            return SensorDataForm.GetInstance().MeasureStopDist();
        }

        /// <summary>今の気温・気圧での気象補正量 (ppm) を返します。</summary>
        public static double GetDistPPM()
        {
            SensorDataForm sensor = SensorDataForm.GetInstance();
            // Reads the shared temperature and pressure and evaluates the formula below with them.
            return GetDistPPM((double)sensor.Temperature, (double)sensor.Pressure);
        }

        /// <summary>
        /// 気象補正量 (ppm) を返します。ΔS = 282.59 − 0.2942 × P / (1 + 0.003661 × t)
        /// </summary>
        /// <param name="temperature">気温 (℃)</param>
        /// <param name="pressure">気圧 (hPa)</param>
        public static double GetDistPPM(double temperature, double pressure)
        {
            // Example: 15 °C and 1013.25 hPa give 0.2942 × 1013.25 / 1.054915 ≈ 282.58, so ΔS ≈
            // 0.01 ppm; at 20 °C and 1013 hPa, ΔS ≈ 4.9 ppm. Higher temperature or lower pressure
            // raises the correction.
            return 282.59d - 0.2942d * pressure / (1d + 0.003661d * temperature);
        }

        /// <summary>望遠鏡が正（鉛直角 180°未満）か反かを返します。</summary>
        public static AngleFace GetAngleFace()
        {
            Native.TMeasureAngleData angle;
            Native.RemoteCommWrap.GetAngleData(out angle);
            // The vertical angle counts from the zenith: π/2 (level, face 1) gives Face1 and 3π/2
            // gives Face2. Exactly π counts as Face2.
            return (angle.VA < Math.PI) ? AngleFace.Face1 : AngleFace.Face2;
        }

        /// <summary>今の視準方向の水平角を ha にします。</summary>
        public void SetHAngle(Angle ha)
        {
            sensorData.SetHAngle(ha);
            // Every live instance receives MsrConditionChanged with HAngleOffset, as do
            // RotateHAngle and SetHAngleOffset below.
            RaiseAll(ts => ts.MsrConditionChanged, new MsrConditionEventArgs(MsrConditionEventType.HAngleOffset));
        }

        /// <summary>水平角に rotateAngle を足し込みます。</summary>
        public void RotateHAngle(Angle rotateAngle)
        {
            sensorData.RotateHAngle(rotateAngle);
            RaiseAll(ts => ts.MsrConditionChanged, new MsrConditionEventArgs(MsrConditionEventType.HAngleOffset));
        }

        /// <summary>水平角のオフセットを設定します。</summary>
        public void SetHAngleOffset(Angle haOffset)
        {
            sensorData.SetHAngleOffset(haOffset);
            RaiseAll(ts => ts.MsrConditionChanged, new MsrConditionEventArgs(MsrConditionEventType.HAngleOffset));
        }

        /// <summary>水平角のオフセットを取得します。</summary>
        public Angle GetHAngleOffset()
        {
            return sensorData.GetHAngleOffset();
        }

        /// <summary>距離 distance にフォーカスを合わせます。</summary>
        public void FocusToPosition(Distance distance)
        {
            // The Distance is passed to the focus call as a double. A refused position raises
            // InvalidOperation on this instance only.
            if (!Native.NFocusAPI.SetPosition((double)distance))
            {
                RaiseEvent(InvalidOperation, EventArgs.Empty);
            }
        }

        /// <summary>器械点 instrument から目標 target までの斜距離にフォーカスを合わせます。</summary>
        public void FocusToPosition(Coordinate instrument, Coordinate target)
        {
            // Focuses on the slope distance between the two coordinates, as computed by
            // Coordinate.CalcSlopeDistance.
            FocusToPosition(instrument.CalcSlopeDistance(target));
        }

        /// <summary>今の傾斜が傾斜補正の範囲を超えているかを返します。</summary>
        public TiltCorrStatus GetTiltCorrStatus()
        {
            Native.TMeasureTiltData tilt;
            Native.RemoteCommWrap.GetTiltData(out tilt);
            return GetTiltCorrStatus(tilt);
        }

        private TiltCorrStatus GetTiltCorrStatus(Native.TMeasureTiltData tilt)
        {
            // Example with TiltRange 6' ≈ 0.001745 rad: single-axis correction with X 0.002 rad is
            // OverRange whatever Y is. Dual-axis is OverRange when either axis exceeds the range.
            // OFF, or any other setting, is Normal.
            switch (CorrectionTilt)
            {
                case CorrectionTiltValue.TCR_SINGLE:
                    return (Math.Abs(tilt.X) > TiltRange) ? TiltCorrStatus.OverRange : TiltCorrStatus.Normal;
                case CorrectionTiltValue.TCR_DUAL:
                    return (Math.Abs(tilt.X) > TiltRange || Math.Abs(tilt.Y) > TiltRange) ? TiltCorrStatus.OverRange : TiltCorrStatus.Normal;
                default:
                    return TiltCorrStatus.Normal;
            }
        }

        #endregion

        #region Native values

        /// <summary>
        /// Copies the angle fields unchanged; no unit or range conversion happens here or in
        /// ToMeasureDistData.
        /// </summary>
        internal static TMeasureAngleData ToMeasureAngleData(Native.TMeasureAngleData native)
        {
            TMeasureAngleData data = new TMeasureAngleData();
            data.HA = native.HA;
            data.VA = native.VA;
            return data;
        }

        internal static TMeasureDistData ToMeasureDistData(Native.TMeasureDistData native)
        {
            TMeasureDistData data = new TMeasureDistData();
            data.HA = native.HA;
            data.VA = native.VA;
            data.SD = native.SD;
            return data;
        }

        /// <summary>
        /// Values outside the three known modes fall back to MSR_NORMAL.
        /// </summary>
        internal static Native.MsrMode ToNative(MsrMode mode)
        {
            switch (mode)
            {
                case MsrMode.MSR_ACCURATE:
                    return Native.MsrMode.MSR_ACCURATE;
                case MsrMode.MSR_FAST:
                    return Native.MsrMode.MSR_FAST;
                default:
                    return Native.MsrMode.MSR_NORMAL;
            }
        }

        /// <summary>
        /// NonPrism maps to TARGET_DR and Tracking to TARGET_TRACKING. Prism and any other value go
        /// to TARGET_PR, and ToMsrTarget reverses this mapping.
        /// </summary>
        internal static Native.MsrTarget ToNative(MsrTarget target)
        {
            switch (target)
            {
                case MsrTarget.NonPrism:
                    return Native.MsrTarget.TARGET_DR;
                case MsrTarget.Tracking:
                    return Native.MsrTarget.TARGET_TRACKING;
                default:
                    return Native.MsrTarget.TARGET_PR;
            }
        }

        internal static MsrTarget ToMsrTarget(Native.MsrTarget target)
        {
            switch (target)
            {
                case Native.MsrTarget.TARGET_DR:
                    return MsrTarget.NonPrism;
                case Native.MsrTarget.TARGET_TRACKING:
                    return MsrTarget.Tracking;
                default:
                    return MsrTarget.Prism;
            }
        }

        /// <summary>
        /// The two tilt mappings mirror each other, and anything unmatched becomes OFF in either
        /// direction.
        /// </summary>
        internal static Native.CorrectionTiltValue ToNative(CorrectionTiltValue tilt)
        {
            switch (tilt)
            {
                case CorrectionTiltValue.TCR_SINGLE:
                    return Native.CorrectionTiltValue.TCR_SINGLE;
                case CorrectionTiltValue.TCR_DUAL:
                    return Native.CorrectionTiltValue.TCR_DUAL;
                default:
                    return Native.CorrectionTiltValue.OFF;
            }
        }

        internal static CorrectionTiltValue ToCorrectionTiltValue(Native.CorrectionTiltValue tilt)
        {
            switch (tilt)
            {
                case Native.CorrectionTiltValue.TCR_SINGLE:
                    return CorrectionTiltValue.TCR_SINGLE;
                case Native.CorrectionTiltValue.TCR_DUAL:
                    return CorrectionTiltValue.TCR_DUAL;
                default:
                    return CorrectionTiltValue.OFF;
            }
        }

        #endregion
    }
}
