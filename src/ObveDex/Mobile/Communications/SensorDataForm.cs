/*
 * Connects to a tracker sensor through the native TSControl API and uses this borderless form as
 * the window that receives the sensor's event notifications as messages. It also caches
 * measurement data, status and correction settings. ThisForm_SensorDataChanged splits each
 * message's event bits: distance bits go to UpdateDist, correction bits go to UpdateCorr, and any
 * bits left over go to WndProcDataReceived subscribers. Measurement settings are kept in two
 * slots, settings number 1 and 2, and each slot has its own target, averaging count and prism
 * constant. MeasureStartDist starts a run with slot 1 and MeasureStartDist2 with slot 2.
 * UpdateDist turns notifications into MsrDistChanged events, subtracts the slot's prism constant,
 * averages the requested number of readings and stops the sensor. A start request made while
 * UpdateDist is dispatching is queued and replayed in its finally block, and msrLockObject guards
 * the state these paths share.
 */
extern alias TSNative;

#region Using Directives

using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using TSNative::TSControl;
using CorrectionValue = ObveDex.Mobile.Common.CorrectionValue;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// Sealed and with a private constructor, so GetInstance is the only way to reach the form.
    /// </summary>
    public sealed class SensorDataForm : Form
    {
        #region Constructor
        /// <summary>
        /// The static field initializer builds the single instance, so the sensor connection is
        /// made the first time the type is used. If the private constructor throws, the failure
        /// surfaces as a TypeInitializationException and the type stays unusable for the rest of
        /// the process.
        /// </summary>
        private static readonly SensorDataForm instanceField = new SensorDataForm();
        /// <summary>
        /// インスタンスの取得
        /// </summary>
        public static SensorDataForm GetInstance()
        {
            return instanceField;
        }

        /// <summary>
        /// Guards the measurement fields shared by MeasureStart, MeasureStopDist, MeasureResetDist
        /// and UpdateDist: current and next mode, counts, the pending-request flag and the
        /// measuring flag. A C# lock is reentrant on the same thread, so MeasureStart can call
        /// MeasureStopDist while it holds this lock.
        /// </summary>
        private readonly object msrLockObject = new object();

        // Window Messageによるトラッカーセンサデータの取得による通知
        private WndProc.WndProcEventHandler m_WndProcDataReceived;

        // WndProc Class
        private WndProc m_WndProc = new WndProc();

        // NTSystemの初期化済みフラグ
        private bool m_NTSystemStartup = false;

        // インスタンスを返す（Singleton化の理由は、内部にてアクションマージするため）

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private SensorDataForm()
        {
            //デザイナサポートの初期化
            InitializeComponent();

            //初期化
            m_NTSystemStartup = false;    //失敗または未実行

            //デザイン時は、処理を行わない
            if (!DesignSupport.IsDesignMode)
            {
                //Window Messageによって、トラッカーセンサからのデータを受信できるように設定
                if (m_WndProc.SetOnWndProc(Handle, 1123u))
                {
                    // データ受信メソッドをデリゲートに登録
                    m_WndProc.WndProcDataReceived += new WndProc.WndProcEventHandler(ThisForm_SensorDataChanged);

                    //NTシステム確立・データ受信用のバッファなどが確保される
                    if (NSysAPI.Startup(Handle, 1123u, uint.MaxValue))
                    {
                        //成功
                        m_NTSystemStartup = true;
                    }
                }

                // This branch runs when either the message hook or NSysAPI.Startup failed. The
                // handler is detached and the hook released before throwing, so no callback stays
                // attached to this window handle.
                if (m_NTSystemStartup == false)
                {
                    m_WndProc.WndProcDataReceived -= new WndProc.WndProcEventHandler(ThisForm_SensorDataChanged);
                    m_WndProc.FreeOnWndProc();

                    throw new System.TimeoutException();
                }

                // 計測データの取得
                NMsrAPI.GetDistData(out currentMsrDataField);
                // The status is read together with the distance data just above. That way
                // CurrentMsrData and CurrentMsrStatus describe the device before any notification
                // arrives.
                NMsrAPI.GetDistSts(out currentMsrStatusField);

                //補正条件の初期化
                TSNative::TSControl.CorrectionValue nativeAxis;
                // The device reports correction states with the native CorrectionValue enum, and
                // FromNative maps them to the Common enum.
                NMsrAPI.GetCorrectionAxis(out nativeAxis);
                // The fields are assigned directly rather than through the properties. This avoids
                // writing each value back to the device and raising CorrConditionChanged during
                // construction.
                correctionAxisField = FromNative(nativeAxis);
                TSNative::TSControl.CorrectionValue nativeMeteorological;
                NMsrAPI.GetCorrectionMeteorological(out nativeMeteorological);
                correctionMeteorologicalField = FromNative(nativeMeteorological);
                // Tilt uses the same type on both sides, so it needs no conversion.
                NMsrAPI.GetCorrectionTilt(out correctionTiltField);

                double tempTemperature = 20d;
                double tempPressure = 1013d;

                // The out arguments replace the 20 and 1013 initial values with the temperature
                // and pressure factors held by the device.
                NMsrAPI.GetCorrectionFactor(CorrectionFactorItem.FACT_TEMP, out tempTemperature);
                NMsrAPI.GetCorrectionFactor(CorrectionFactorItem.FACT_PRESS, out tempPressure);

                // The doubles are stored through implicit conversions to Temperature and Pressure,
                // again bypassing the setters that would call SetCorrectionFactor.
                temperatureField = tempTemperature;
                pressureField = tempPressure;

            }
        }
        #endregion

        #region Designer

        /// <summary>
        /// デザイン時のForm初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorDataForm));
            this.SuspendLayout();
            //
            // SensorDataForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SensorDataForm";
            this.ResumeLayout(false);

        }
        #endregion

        #region Event SensorDataForm.WndProcDataReceived

        /// <summary>
        /// センサデータ取得のWndProcDataReceivedイベントハンドラーの追加・削除を行います。
        /// </summary>
        /// <remarks>トラッカーセンサ計測データの情報変更発生を登録する</remarks>
        public event WndProc.WndProcEventHandler WndProcDataReceived
        {
            // Subscribers are kept in a private delegate instead of on m_WndProc. They therefore
            // see only the event bits that ThisForm_SensorDataChanged has not already handled
            // itself.
            add
            {
                m_WndProcDataReceived += value;
            }

            remove
            {
                m_WndProcDataReceived -= value;
            }
        }

        /// <summary>
        /// ウィンドプロージャ用デリゲートメソッド
        /// </summary>
        /// <param name="e"></param>
        private void ThisForm_SensorDataChanged(object sender, WndProcEventArgs e)
        {
            // 計測データ
            NTEventBit eventBit = (NTEventBit)e.wParam;
            // Any distance-related bit sends the whole bit set to UpdateDist, which tests the
            // individual Edm flags. The handled bits are then cleared so they are not forwarded.
            if ((eventBit & NTEventBit.EdmAny) != 0)
            {
                this.UpdateDist(eventBit);
                eventBit &= ~(NTEventBit.EdmAny);
            }

            // 補正条件
            if ((eventBit & NTEventBit.CORR_Changed) != 0)
            {
                // UpdateCorr rereads every correction setting, not only the one that changed.
                this.UpdateCorr();
                eventBit &= ~(NTEventBit.CORR_Changed);
            }

            // Example: a message carrying EdmDataReceived, CORR_Changed and one further flag runs
            // UpdateDist and UpdateCorr, then passes on only that further flag with the original
            // lParam. If no bits remain, subscribers are not called.
            if (m_WndProcDataReceived != null && eventBit != 0)
            {
                m_WndProcDataReceived(this, new WndProcEventArgs((uint)eventBit, e.lParam));
            }
        }
        #endregion

        #region Public method of SensorDataForm.

        /// <summary>
        /// Event Dispose of form
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Detaching first means messages delivered later through m_WndProc no longer reach
            // ThisForm_SensorDataChanged.
            m_WndProc.WndProcDataReceived -= new WndProc.WndProcEventHandler(ThisForm_SensorDataChanged);
            if (m_NTSystemStartup)
            {
                // NTシステム解放
                NSysAPI.Shutdown();

                // Clearing the flag keeps a repeated Dispose call from calling NSysAPI.Shutdown a
                // second time.
                m_NTSystemStartup = false;
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Background Condition of SensorDataForm.
        /// <summary>
        /// 計測条件の変更イベントを再定義し、レンジセンサからのイベント受取を開始する
        /// </summary>
        /// <remarks> トラッカーセンサ計測条件の変更情報を登録する</remarks>
        /// 
        public event MsrConditionEventHandler MsrConditionChanged;  // Event which occur when measuring condition change in tracker sensor.

        /// <summary>
        /// OnMsrConditionChanged用イベント起動デリゲート
        /// </summary>
        /// <param name="eventBit">イベントデータ</param>
        private void OnMsrConditionChanged(MsrConditionEventType eventBit)
        {
            // Handlers run synchronously inside the property setter that changed the value.
            // Nothing is raised when there are no subscribers.
            if (MsrConditionChanged != null)
            {
                MsrConditionEventArgs e = new MsrConditionEventArgs(eventBit);
                MsrConditionChanged(this, e);
            }
        }

        /// <summary>
        /// 観測回数を取得。又はセットします。
        /// </summary>
        /// <value>観測回数</value>
        private int aveCountField = 1;
        /// <summary>
        /// This is the averaging count for settings slot 1. The MeasureStartDist overloads without
        /// an explicit count pass it to MeasureStart, and a count of zero makes UpdateDist report a
        /// tracking start instead of averaging. Setting the current value again raises no event.
        /// </summary>
        public int AverageCount
        {
            get
            {
                return aveCountField;
            }
            set
            {
                if (this.aveCountField != value)
                {
                    this.aveCountField = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.AverageCountChanged);
                }
            }
        }

        /// <summary>
        /// 観測回数を取得。又はセットします。
        /// </summary>
        /// <value>観測回数</value>
        private int aveCount2Field = 1;
        /// <summary>
        /// Slot 2 counterpart, used by MeasureStartDist2. It raises the same AverageCountChanged
        /// type as slot 1, so a handler must read both properties to know which one changed.
        /// </summary>
        public int AverageCount2
        {
            get
            {
                return aveCount2Field;
            }
            set
            {
                if (this.aveCount2Field != value)
                {
                    this.aveCount2Field = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.AverageCountChanged);
                }
            }
        }


        /// <summary>
        /// 視準設定の取得、設定を行います。（異常値設定を含む）
        /// </summary>
        /// <value>視準設定</value>
        private MsrTarget targetTypeField = MsrTarget.TGT_PRISM;
        /// <summary>
        /// Target type for slot 1, used by the MeasureStartDist overloads that take no target. It
        /// is only stored here and reaches the device when a measurement starts.
        /// </summary>
        public MsrTarget TargetType
        {
            get
            {
                return targetTypeField;
            }
            set
            {
                if (this.targetTypeField != value)
                {
                    this.targetTypeField = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.TargetTypeChanged);
                }
            }
        }

        /// <summary>
        /// 視準設定の取得、設定を行います。（異常値設定を含む）
        /// </summary>
        /// <value>視準設定</value>
        private MsrTarget targetType2Field = MsrTarget.TGT_PRISM;
        /// <summary>
        /// Slot 2 counterpart for MeasureStartDist2. It raises the same TargetTypeChanged type as
        /// slot 1.
        /// </summary>
        public MsrTarget TargetType2
        {
            get
            {
                return targetType2Field;
            }
            set
            {
                if (this.targetType2Field != value)
                {
                    this.targetType2Field = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.TargetTypeChanged);
                }
            }
        }

        /// <summary>
        /// プリズム定数を取得。又はセットします。
        /// </summary>
        /// <value>プリズム定数</value>
        private Distance prismConstField = (Distance)0d;
        /// <summary>
        /// Prism constant for slot 1. UpdateDist subtracts it from the SD value of each received
        /// reading whenever the running measurement's settings number is not 2. Changing it does
        /// not alter readings already stored.
        /// </summary>
        public Distance PrismConst
        {
            get
            {
                return prismConstField;
            }
            set
            {
                if (this.prismConstField != value)
                {
                    this.prismConstField = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.PrismConstChanged);
                }
            }
        }

        /// <summary>
        /// プリズム定数を取得。又はセットします。
        /// </summary>
        /// <value>プリズム定数</value>
        private Distance prismConst2Field = (Distance)0d;
        /// <summary>
        /// Slot 2 prism constant, subtracted only when the current settings number is exactly 2.
        /// </summary>
        public Distance PrismConst2
        {
            get
            {
                return prismConst2Field;
            }
            set
            {
                if (this.prismConst2Field != value)
                {
                    this.prismConst2Field = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.PrismConstChanged);
                }
            }
        }


        /// <summary>
        /// 視準方向鉛直角取得、設定
        /// </summary>
        /// <value>傾斜方向鉛直角観測方向</value>
        private AngleV0Direction va0DirectionField;
        /// <summary>
        /// The setter stores the value and raises VAngle0DirectionChanged without calling NMsrAPI.
        /// </summary>
        public AngleV0Direction VA0Direction
        {
            get
            {
                return va0DirectionField;
            }
            set
            {
                if (this.va0DirectionField != value)
                {
                    this.va0DirectionField = value;

                    this.OnMsrConditionChanged(MsrConditionEventType.VAngle0DirectionChanged);
                }
            }
        }

        /// <summary>
        /// 指定した水平角に設定します。
        /// </summary>
        /// <param name="ha">設定する水平角</param>
        public void SetHAngle(Angle ha)
        {
            // SetHAngle, RotateHAngle and SetHAngleOffset pass the angle to the device as a double
            // and keep no local copy. So nothing here raises an event or updates cached data.
            NMsrAPI.SetHAngle((double)ha);
        }

        /// <summary>
        /// 指定した角度分、現在の値を足し込みます。
        /// </summary>
        /// <param name="rotateAngle">足し込む角度（角度が小さくなる方向はマイナス値）</param>
        public void RotateHAngle(Angle rotateAngle)
        {
            // A negative angle moves the reading the other way; the device computes the sum, not
            // this code.
            NMsrAPI.RotateHAngle((double)rotateAngle);
        }

        /// <summary>
        /// 指定した角度を水平角のオフセットに設定します。
        /// </summary>
        /// <param name="haOffset">設定するオフセット量</param>
        public void SetHAngleOffset(Angle haOffset)
        {
            NMsrAPI.SetHAngleOffset((double)haOffset);
        }

        /// <summary>
        /// 水平角のオフセットを取得します
        /// </summary>
        /// <returns>水平角のオフセット</returns>
        public Angle GetHAngleOffset()
        {
            double hAngleOffset;

            // The offset is read from the device on every call and returned through an implicit
            // conversion from double to Angle.
            NMsrAPI.GetHAngleOffset(out hAngleOffset);

            return hAngleOffset;
        }
        #endregion

        #region Background Correction Condition of SensorDataForm

        /// <summary>
        /// CorrConditionChanged用イベントデリゲートのインスタンス作成
        /// </summary>
        public event CorrConditionEventHandler CorrConditionChanged;  // Event which occur when measuring condition change in tracker sensor.

        /// <summary>
        /// CorrConditionChanged用イベント起動デリゲート
        /// </summary>
        /// <param name="eventBit">イベントデータ</param>
        private void OnCorrConditionChanged(CorrConditionEventType eventBit)
        {
            // Raised by the correction setters, including when UpdateCorr pulls changed values
            // from the device.
            if (CorrConditionChanged != null)
            {
                CorrConditionEventArgs e = new CorrConditionEventArgs(eventBit);

                // イベント通知
                CorrConditionChanged(this, e);
            }
        }

        /// <summary>
        /// 軸補正を取得。又はセットします。
        /// </summary>
        /// <value>軸補正</value>
        private CorrectionValue correctionAxisField;
        /// <summary>
        /// On a change, the setter maps the value with ToNative, sends it through
        /// SetCollectionAxis, then raises CorrectionAxisChanged. Equal values do nothing, which
        /// keeps UpdateCorr from echoing unchanged settings back to the device.
        /// </summary>
        public CorrectionValue CorrectionAxis
        {
            get
            {
                return correctionAxisField;
            }
            set
            {
                if (this.correctionAxisField != value)
                {
                    this.correctionAxisField = value; // 初期化時にセットして良い

                    // 軸補正セット
                    NMsrAPI.SetCollectionAxis(ToNative(value));

                    this.OnCorrConditionChanged(CorrConditionEventType.CorrectionAxisChanged);
                }
            }
        }

        /// <summary>
        /// 温度補正用パラメータの気温を取得。又はセットします。
        /// </summary>
        /// <value>温度補正用パラメータの気温</value>
        private Temperature temperatureField = (Temperature)20d;
        /// <summary>
        /// On a change, the new temperature is sent to the device as the FACT_TEMP correction
        /// factor before TemperatureChanged is raised.
        /// </summary>
        public Temperature Temperature
        {
            get
            {
                return temperatureField;
            }
            set
            {
                if (this.temperatureField != value)
                {
                    this.temperatureField = value;  // 初期化時にセットして良い

                    // 温度補正用パラメータ：気温をセット
                    NMsrAPI.SetCorrectionFactor(CorrectionFactorItem.FACT_TEMP, (double)temperatureField);

                    this.OnCorrConditionChanged(CorrConditionEventType.TemperatureChanged);
                }
            }
        }

        /// <summary>
        /// 温度補正用パラメータの気圧を取得。又はセットします。
        /// </summary>
        /// <value>温度補正用パラメータの気圧</value>
        private Pressure pressureField = (Pressure)1013d; // 1013(hPa) ≒ １気圧
        /// <summary>
        /// On a change, the new pressure is sent as the FACT_PRESS correction factor before
        /// PressureChanged is raised.
        /// </summary>
        public Pressure Pressure
        {
            get
            {
                return pressureField;
            }
            set
            {
                if (this.pressureField != value)
                {
                    this.pressureField = value;  // 初期化時にセットして良い

                    // 温度補正用パラメータ：気圧値をセット
                    NMsrAPI.SetCorrectionFactor(CorrectionFactorItem.FACT_PRESS, (double)pressureField);

                    this.OnCorrConditionChanged(CorrConditionEventType.PressureChanged);
                }
            }
        }

        /// <summary>
        /// 気象補正量を取得。又はセットします。
        /// </summary>
        /// <value>気象補正量</value>
        private CorrectionValue correctionMeteorologicalField = CorrectionValue.Off;
        /// <summary>
        /// Same pattern as CorrectionAxis, but using SetCorrectionMeteorological and
        /// CorrectionMeteorologicalChanged.
        /// </summary>
        public CorrectionValue CorrectionMeteorological
        {
            get
            {
                return correctionMeteorologicalField;
            }
            set
            {
                if (this.correctionMeteorologicalField != value)
                {
                    this.correctionMeteorologicalField = value;  // 初期化時にセットして良い

                    // 気象補正セット
                    NMsrAPI.SetCorrectionMeteorological(ToNative(value));

                    this.OnCorrConditionChanged(CorrConditionEventType.CorrectionMeteorologicalChanged);
                }
            }
        }

        /// <summary>
        /// 傾斜補正量を取得。又はセットします。
        /// </summary>
        /// <value>傾斜補正量</value>
        private CorrectionTiltValue correctionTiltField = CorrectionTiltValue.Off;
        /// <summary>
        /// The tilt value goes to SetCollectionTilt unmapped because the device uses the same
        /// CorrectionTiltValue type.
        /// </summary>
        public CorrectionTiltValue CorrectionTilt
        {
            get
            {
                return correctionTiltField;
            }
            set
            {
                if (this.correctionTiltField != value)
                {
                    this.correctionTiltField = value;  // 初期化時にセットして良い

                    // 傾斜補正量セット
                    NMsrAPI.SetCollectionTilt(value);

                    this.OnCorrConditionChanged(CorrConditionEventType.CorrectionTiltChanged);
                }
            }
        }

        /// <summary>
        /// Checking of current CorrectionAxis, CorrectionMeteorological, CorrectionTilt, Tempereture and Pressure from Tracker sensor
        /// </summary>
        /// <remarks>現在の補正条件をトラッカーセンサから確認する</remarks>
        private void UpdateCorr()
        {
            // UpdateCorr assigns through the properties, so each value that differs from the cache
            // is written back to the device and raises its own CorrConditionChanged event. A
            // message in which all five values are unchanged raises nothing.
            TSNative::TSControl.CorrectionValue axis;
            NMsrAPI.GetCorrectionAxis(out axis);
            this.CorrectionAxis = FromNative(axis);

            TSNative::TSControl.CorrectionValue meteorological;
            NMsrAPI.GetCorrectionMeteorological(out meteorological);
            this.CorrectionMeteorological = FromNative(meteorological);

            CorrectionTiltValue tilt;
            NMsrAPI.GetCorrectionTilt(out tilt);
            this.CorrectionTilt = tilt;

            double temperature = 20d;
            NMsrAPI.GetCorrectionFactor(CorrectionFactorItem.FACT_TEMP, out temperature);
            // Like the constructor, this relies on the implicit double-to-Temperature conversion.
            // The setter then compares the converted value with the cached one.
            this.Temperature = temperature;

            double pressure = 1013d;
            NMsrAPI.GetCorrectionFactor(CorrectionFactorItem.FACT_PRESS, out pressure);
            this.Pressure = pressure;
        }

        /// <summary>
        /// 補正の設定を器械の値にします。
        /// </summary>
        private static TSNative::TSControl.CorrectionValue ToNative(CorrectionValue value)
        {
            // Only Correction maps to ON; every other value maps to Off.
            return (value == CorrectionValue.Correction) ? TSNative::TSControl.CorrectionValue.ON : TSNative::TSControl.CorrectionValue.Off;
        }

        /// <summary>
        /// 器械の補正の設定を CorrectionValue にします。
        /// </summary>
        private static CorrectionValue FromNative(TSNative::TSControl.CorrectionValue value)
        {
            // Only ON maps to Correction; any other native value is read as Off.
            return (value == TSNative::TSControl.CorrectionValue.ON) ? CorrectionValue.Correction : CorrectionValue.Off;
        }
        #endregion

        #region Background Measure Tools of SensorDataForm

        /// <summary>
        /// 現在の計測データを取得します。
        /// </summary>
        /// <value>計測データ</value>
        private TMeasureDistData currentMsrDataField = new TMeasureDistData();
        /// <summary>
        /// Returns the cached reading. Readings stored on EdmDataReceived have the slot's prism
        /// constant subtracted, but the snapshot taken on EdmMsrStarted does not. After an
        /// averaging run completes, SD holds the average rather than the last single reading.
        /// </summary>
        public TMeasureDistData CurrentMsrData
        {
            get
            {
                return this.currentMsrDataField;
            }
        }

        /// <summary>
        /// 現在の計測ステータス状態を取得します
        /// </summary>
        /// <value>計測ステータス</value>
        private TMeasureDistStatus currentMsrStatusField = new TMeasureDistStatus();
        /// <summary>
        /// Refreshed at construction, on a start notification, with each accepted reading, and on
        /// every signal-change notification.
        /// </summary>
        public TMeasureDistStatus CurrentMsrStatus
        {
            get
            {
                return this.currentMsrStatusField;
            }
        }

        /// <summary>
        /// 現在の計測モードを取得します。
        /// </summary>
        /// <value>計測モード</value>
        private MsrMode currentMsrModeField = MsrMode.MSR_NORMAL;

        /// <summary> 現在の計測回数を取得。</summary>
        /// <value>現在の計測回数.</value>
        private int currentMsrAveField;

        /// <summary>
        /// 現在の残り計測回数を取得します。
        /// </summary>
        /// <value>現在の残り計測回数</value>
        private int currentMsrRestField;

        /// <summary>
        /// 現在の計測回数を取得します。
        /// </summary>
        /// <value>現在の計測回数</value>
        private int currentMsrCountField;

        /// <summary>
        /// 現在の計測積分値を取得します。
        /// </summary>
        /// <value>現在の計測積分値</value>
        private Distance currentMsrSumField = (Distance)0d;

        /// <summary>
        /// 現在の計測用設定番号を取得します
        /// </summary>
        /// <value>計測用設定番号</value>
        private int currentSettingsNumberField = 1;
        
        /// <summary>
        /// Holds the slot, 1 or 2, of the most recently started measurement, and chooses which
        /// prism constant UpdateDist subtracts. MeasureStart or the queued-request replay sets it,
        /// not a confirmation from the device.
        /// </summary>
        public int CurrentSettingsNumber
        {
            get
            {
                return currentSettingsNumberField;
            }
        }

        /// <summary>
        /// 次の計測モードを取得します。
        /// </summary>
        /// <value>計測モード</value>
        private MsrMode nextMsrModeField = MsrMode.MSR_NORMAL;

        /// <summary>
        /// 次の計測視準設定
        /// </summary>
        /// <value>次の計測視準設定</value>
        private MsrTarget nextMsrTargetField = MsrTarget.TGT_PRISM;   // 変更中の視準設定

        /// <summary>
        /// 次の計測回数を取得。又はセットします。
        /// </summary>
        /// <value>計測回数</value>
        private int nextMsrRestField = 1;

        /// <summary>
        /// 次の計測用設定番号を取得します
        /// </summary>
        /// <value>計測用設定番号</value>
        private int nextSettingsNumberField = 1;

        /// <summary> 計測中フラグ.</summary>
        private bool measuringField = false;

        /// <summary> 計測要求中フラグ </summary>
        private bool newMsrStartingRequestField = false;

        /// <summary> 自クラス更新中フラグ </summary>
        private bool distUpdatingField = false;

        /// <summary>
        /// MsrDistChanged用イベントデリゲートのインスタンス作成
        /// </summary>
        public event MsrDistEventHandler MsrDistChanged;  // Event which occur when measuring condition change in tracker sensor.

        /// <summary>
        /// 計測要求の要求情報を通知します
        /// </summary>
        /// <param name="eventBit"></param>
        private void OnMsrDistChanged(MsrDistEventType eventBit)
        {
            // Raised from UpdateDist while distUpdatingField is set. A MeasureStartDist call made
            // inside a handler is therefore queued rather than sent to the device at once, except
            // in a StopMsr handler.
            if (MsrDistChanged != null)
            {
                MsrDistEventArgs e = new MsrDistEventArgs(eventBit);
                MsrDistChanged(this, e);
            }
        }

        /// <summary>
        /// 通常計測による測距開始を行います。
        /// </summary>
        /// <returns>測距開始成功の可否</returns>
        public bool MeasureStartDist(MsrMode msrMode)
        {
            // The overloads fill unspecified arguments from the slot's TargetType and
            // AverageCount. The Dist2 variants read slot 2 and pass settings number 2.
            return MeasureStart(msrMode, targetTypeField, aveCountField, 1);
        }

        public bool MeasureStartDist2(MsrMode msrMode)
        {
            return MeasureStart(msrMode, targetType2Field, aveCount2Field, 2);
        }

        /// <summary>
        /// 通常計測による測距開始を行います。
        /// </summary>
        /// <returns>測距開始成功の可否</returns>
        public bool MeasureStartDist(MsrMode msrMode, MsrTarget target)
        {
            return MeasureStart(msrMode, target, aveCountField, 1);
        }

        public bool MeasureStartDist2(MsrMode msrMode, MsrTarget target)
        {
            return MeasureStart(msrMode, target, aveCount2Field, 2);
        }


        /// <summary>
        /// 通常計測による測距開始を行います。
        /// </summary>
        /// <returns>測距開始成功の可否</returns>
        public bool MeasureStartDist(MsrMode msrMode, int ave)
        {
            return MeasureStart(msrMode, targetTypeField, ave, 1);
        }

        public bool MeasureStartDist2(MsrMode msrMode, int ave)
        {
            return MeasureStart(msrMode, targetType2Field, ave, 2);
        }


        /// <summary>
        /// 通常計測による測距開始を行います。
        /// </summary>
        /// <returns>測距開始成功の可否</returns>
        public bool MeasureStartDist(MsrMode msrMode, MsrTarget target, int ave)
        {
            // All eight overloads end in MeasureStart; the two families differ only in which
            // slot's fields and settings number they pass.
            return MeasureStart(msrMode, target, ave, 1);
        }

        public bool MeasureStartDist2(MsrMode msrMode, MsrTarget target, int ave)
        {
            return MeasureStart(msrMode, target, ave, 2);
        }


        /// <summary>
        /// 計測処理を開始を行います。
        /// </summary>
        /// <param name="msrMode"></param>
        /// <param name="target"></param>
        /// <param name="ave"></param>
        /// <returns></returns>
        private bool MeasureStart(MsrMode msrMode, MsrTarget target, int ave, int settingsNumber)
        {
            lock (msrLockObject)
            {
                // While UpdateDist is dispatching, the request is only recorded, overwriting any
                // earlier pending one. The true result says nothing about the device; UpdateDist's
                // finally block later stops the current run and starts this one.
                if (distUpdatingField == true)
                {
                    // 計測要求を保留
                    this.nextMsrModeField = msrMode;
                    this.nextMsrTargetField = target;
                    this.nextMsrRestField = ave;
                    this.nextSettingsNumberField = settingsNumber;

                    this.newMsrStartingRequestField = true;

                    return true; // 流れとしてセットしているだけ
                }

                // Stopping first resets currentMsrAveField to zero, so the new count must be
                // assigned after this call, not before.
                this.MeasureStopDist();

                this.currentMsrModeField = msrMode;
                this.currentMsrAveField = ave;
                this.currentSettingsNumberField = settingsNumber;
                this.newMsrStartingRequestField = false;

                // The target goes to the device but is not stored. The requested count waits in
                // currentMsrAveField until EdmMsrStarted moves it into the remaining-count field.
                return TSNative::TSControl.NMsrAPI.StartDist(msrMode, target);
            }
        }

        /// <summary>
        /// 計測処理を中断します
        /// </summary>
        /// <returns>計測処理中断の成功可否</returns>
        public bool MeasureResetDist()
        {
            lock (msrLockObject)
            {
                // Zeroing the requested count means a start notification that still arrives
                // afterwards is handled as count zero, which raises StartTrackingMsr.
                this.currentMsrAveField = 0;
                if (TSNative::TSControl.NMsrAPI.ResetDist() == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 測距中断を行います。
        /// </summary>
        /// <returns>成功可否</returns>
        public bool MeasureStopDist()
        {
            lock (msrLockObject)
            {
                // The field is cleared before the device call, so it stays zero even when StopDist
                // fails. MeasureStart depends on this reset happening before it stores the new
                // count.
                this.currentMsrAveField = 0;

                if (!TSNative::TSControl.NMsrAPI.StopDist())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Handles one message's distance bits in a fixed order: start, data, stop, reset, then
        /// signal. A message carrying both a start bit and a data bit therefore counts that reading
        /// against freshly reset counters. distUpdatingField stays set for the whole call, so
        /// MeasureStart queues requests instead of calling the device while handlers run.
        /// </summary>
        private void UpdateDist(NTEventBit eventBit)
        {
            //  1. センサから受け取ったメッセージ前処理
            this.distUpdatingField = true;
            // The finally block clears the flag and replays any queued request, even if an event
            // handler throws.
            try
            {
                // 2. 計測に関する処理
                if ((eventBit & NTEventBit.EdmMsrStarted) != 0)
                {
                    // 測距開始情報取得
                    NMsrAPI.GetDistData(out currentMsrDataField);
                    NMsrAPI.GetDistSts(out currentMsrStatusField);

                    lock (msrLockObject)
                    {
                        // The count requested in MeasureStart becomes the number of readings still
                        // to collect. Zeroing currentMsrAveField means a later start notification
                        // without a new request begins with count zero.
                        this.currentMsrRestField = this.currentMsrAveField;
                        this.currentMsrAveField = 0;

                        this.currentMsrCountField = 0;
                        this.currentMsrSumField = (Distance)0d;

                        this.measuringField = true;
                    }

                    //計測回数が０のときは、ロングレンジトラッキングの開始
                    if (this.currentMsrRestField == 0)
                    {
                        this.OnMsrDistChanged(MsrDistEventType.StartTrackingMsr);
                    }
                    else
                    {
                        MsrDistEventType eventType;
                        // MSR_ACCURATE and MSR_FAST have their own start events; every other mode,
                        // including MSR_NORMAL, reports StartNormalMsr.
                        switch (this.currentMsrModeField)
                        {
                            case MsrMode.MSR_ACCURATE:
                                eventType = MsrDistEventType.StartAccMsr;
                                break;

                            case MsrMode.MSR_FAST:
                                eventType = MsrDistEventType.StartFastMsr;
                                break;

                            default:
                                eventType = MsrDistEventType.StartNormalMsr;
                                break;
                        }

                        this.OnMsrDistChanged(eventType);
                    }
                }

                //計測中の場合
                if (this.measuringField == true)
                {
                    // Data bits are ignored unless a run is active: after a start notification and
                    // before the final average or the stop notification.
                    if ((eventBit & NTEventBit.EdmDataReceived) != 0)
                    {
                        //計測完了処理 ：計測完了、新規測定要求がない場合に処理する
                        //距離データ取得
                        bool isMeasureComplete = false;

                        // If a handler earlier in this same call left a request pending, this
                        // reading belongs to the run being replaced, so it is neither stored nor
                        // counted.
                        lock (msrLockObject)
                        {
                            //新規　測定要求がない場合はプリズム定数を差し引く
                            if (this.newMsrStartingRequestField == false)
                            {
                                TMeasureDistData tempMsrData;
                                NMsrAPI.GetDistData(out tempMsrData);
                                // Example: with settings number 2, PrismConst2 of 0.03 and a
                                // device SD of 125.43, the stored SD is 125.40. Any settings
                                // number other than 2 uses PrismConst.
                                Distance tempPrismConst = this.currentSettingsNumberField == 2 ? prismConst2Field : prismConstField;
                                tempMsrData.SD = tempMsrData.SD - tempPrismConst ;
                                
                                //計測が完了させているるためフィールドに格納する
                                this.currentMsrDataField = tempMsrData;
                                NMsrAPI.GetDistSts(out currentMsrStatusField);

                                isMeasureComplete = true;
                            }
                        }

                        //計測完了時に処理する
                        if (isMeasureComplete == true)
                        {
                            // GetDistData is raised for every accepted reading, including tracking
                            // runs whose remaining count is zero and where no averaging happens.
                            this.OnMsrDistChanged(MsrDistEventType.GetDistData);

                            //計測回数に関する処理
                            if (this.currentMsrRestField > 0)
                            {
                                //計測回数　0より大きい
                                bool StopMeasure = false;

                                lock (msrLockObject)
                                {
                                    if (this.newMsrStartingRequestField == false)
                                    {
                                        //処理回数をデクリメント
                                        this.currentMsrRestField--;
                                        //距離を加算
                                        this.currentMsrSumField += currentMsrDataField.SD;

                                        this.currentMsrCountField++;

                                        // Example: a requested count of 3 with corrected readings
                                        // 10.002, 10.004 and 10.000 takes the remaining count from
                                        // 3 to 2, 1 and 0. On the third reading StopMeasure
                                        // becomes true, with a sum of 30.006 and a count of 3.
                                        StopMeasure = (this.currentMsrRestField == 0);
                                    }
                                }

                                //計測停止処理
                                if (StopMeasure == true)
                                {
                                    //平均値再セット
                                    currentMsrDataField.SD = this.currentMsrSumField / this.currentMsrCountField;

                                    // 平均値取得
                                    this.OnMsrDistChanged(MsrDistEventType.GetAveDist);

                                    // The average, 10.002 in that example, is already in
                                    // CurrentMsrData when GetAveDist is raised. If a GetAveDist
                                    // handler queued a new request, the run is left active here
                                    // for the finally block to stop and restart.
                                    lock (msrLockObject)
                                    {
                                        if (this.newMsrStartingRequestField == false)
                                        {
                                            //距離データカウンタ変数、計測フラグのクリア
                                            this.currentMsrCountField = 0;
                                            // Once measuring is cleared, data bits in later
                                            // messages are ignored until the next start
                                            // notification.
                                            this.measuringField = false;
                                            // 計測停止要求
                                            NMsrAPI.StopDist();
                                        }
                                    }
                                    //計測終了通知 → NTEventBit.EdmMsrStoppedが通知される
                                }
                            }
                        }
                    }
                }

                // 計測終了
                if ((eventBit & NTEventBit.EdmMsrStopped) != 0)
                {
                    bool isMsrStopped = false;

                    lock (msrLockObject)
                    {
                        if (this.newMsrStartingRequestField == false)
                        {
                            this.currentMsrRestField = 0;
                            this.measuringField = false;

                            isMsrStopped = true;

                            // フィールドの情報を使って確認メッセージを表示させる都合の関係で、
                            // NTEventBit.EdmMsrStoppedの処理の中で測定中フラグFalseにしていたが、
                            // データ参照する前にFlaseになった。
                            // なお、計測要求中フラグはTrueのときは動作を止めているため代替とした。
                            distUpdatingField = false;
                        }
                    }

                    // StopMsr is raised outside the lock. Because distUpdatingField was cleared
                    // just above, a MeasureStartDist call from its handler goes straight to the
                    // device instead of being queued.
                    if (isMsrStopped == true)
                    {
                        this.OnMsrDistChanged(MsrDistEventType.StopMsr);
                    }
                }

                // 計測がリセットされた場合の通知
                if ((eventBit & NTEventBit.EdmMsrReset) != 0)
                {
                    // A reset is only reported; counters and the measuring flag are left as they
                    // are.
                    this.OnMsrDistChanged(MsrDistEventType.ResetMsr);
                }

                // シグナル変化通知
                if ((eventBit & NTEventBit.EdmSignalChanged) != 0)
                {
                    // Only the status is refreshed; the cached distance data is left untouched.
                    NMsrAPI.GetDistSts(out currentMsrStatusField);  // 高速GetPower()相当

                    this.OnMsrDistChanged(MsrDistEventType.GetSignalData);
                }

            }
            finally
            {
                // 計測停止要求前の状態に戻す
                lock (msrLockObject)
                {
                    // Clearing the flag under the lock means a MeasureStart call that arrives
                    // after this point goes directly to the device.
                    this.distUpdatingField = false;

                    // 「TrackerToolstripMenu.RangeCompSensorForm.MsrDistChanged」処理中に、計測停止要求と
                    // 計測要求が連続したとき、計測要求を処理する。
                    if (this.newMsrStartingRequestField == true)
                    {
                        // The replay mirrors MeasureStart: stop, copy the queued mode, count and
                        // settings number into the current fields, then start with the queued mode
                        // and target. The queued count waits in currentMsrAveField for the next
                        // start notification.
                        NMsrAPI.StopDist();

                        this.currentMsrModeField = this.nextMsrModeField;
                        this.currentMsrAveField = this.nextMsrRestField;
                        this.currentSettingsNumberField = this.nextSettingsNumberField;
                        NMsrAPI.StartDist(this.nextMsrModeField, this.nextMsrTargetField);
                        this.newMsrStartingRequestField = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// オートフォーカス調整完了時に発生します。
        /// </summary>
        public event EventHandler FocusAutoAdjustmentCompleted;
    }
}
