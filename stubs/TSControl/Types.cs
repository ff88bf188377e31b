// Stand-in for the data types of the instrument's native API (namespace TSControl): the
// notification bits, enums and structs that the program passes to and gets from NSysAPI,
// NMsrAPI, NFocusAPI, NCnfAPI and RemoteCommWrap. Only the names the callers use, plus the
// few states the simulated instrument must be able to report (marked "simulator state").
// Angles are radians (the program's Angle), distances metres.

using System;

namespace TSControl
{
    /// <summary>
    /// wParam bits of the notification message given to NSysAPI.Startup (1123).
    /// The values are this stand-in's own; the program only tests the names.
    /// </summary>
    [Flags]
    public enum NTEventBit : int
    {
        EdmMsrStarted = 0x0001,
        EdmDataReceived = 0x0002,
        EdmMsrStopped = 0x0004,
        EdmMsrReset = 0x0008,
        EdmSignalChanged = 0x0010,
        /// <summary>All EDM bits.</summary>
        EdmAny = EdmMsrStarted | EdmDataReceived | EdmMsrStopped | EdmMsrReset | EdmSignalChanged,
        CORR_Changed = 0x0100
    }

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
        TGT_PRISM,
        /// <summary>Same value as TGT_PRISM.</summary>
        TARGET_PR = TGT_PRISM,
        /// <summary>ノンプリズム</summary>
        TARGET_DR,
        /// <summary>追尾（動く目標）</summary>
        TARGET_TRACKING
    }

    /// <summary>軸補正・気象補正の設定</summary>
    public enum CorrectionValue
    {
        Off,
        ON
    }

    /// <summary>傾斜補正の設定</summary>
    public enum CorrectionTiltValue
    {
        Off,
        /// <summary>Same value as Off.</summary>
        OFF = Off,
        TCR_SINGLE,
        TCR_DUAL
    }

    /// <summary>気象補正の要素</summary>
    public enum CorrectionFactorItem
    {
        FACT_TEMP,
        FACT_PRESS
    }

    /// <summary>測距状態</summary>
    public enum MeasuringType
    {
        /// <summary>Not measuring (simulator state).</summary>
        OFF,
        ON
    }

    /// <summary>傾斜センサの種類</summary>
    public enum TiltSensorType
    {
        Axis1,
        /// <summary>Two-axis sensor, the simulated instrument's (simulator state).</summary>
        Dual
    }

    /// <summary>EDMの種類</summary>
    public enum EDMSensorType
    {
        EDM_AVAILABLE
    }

    /// <summary>使用中のバッテリー</summary>
    public enum CurrentUsed
    {
        BATTERY_LEFT,
        BATTERY_RIGHT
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
        ON_NORMAL
    }

    /// <summary>EDMの節電設定</summary>
    public enum EDMPowerSaveType
    {
        APC_NONE,
        APC_ATONCE,
        APC_6SEC,
        APC_30SEC,
        APC_3MIN,
        APC_10MIN
    }

    /// <summary>オートフォーカスの動作</summary>
    public enum AutoFocusMode
    {
        Once
    }

    /// <summary>
    /// 校正パラメータ番号. The TS_* names are read back through the offsets the calibration forms
    /// read (read, add, write), so they share their values.
    /// </summary>
    public enum ParameterNo
    {
        VAOffset,
        HAOffset,
        TiltXOffset,
        TiltYOffset,
        TangentialOffset,
        TS_VA_HZP_X = VAOffset,
        TS_TILT_X_HZP = TiltXOffset,
        TS_TILT_Y_HZP = TiltYOffset
    }

    /// <summary>測距データ</summary>
    public struct TMeasureDistData
    {
        /// <summary>斜距離 (m)</summary>
        public double SD;
        /// <summary>水平角 (rad)</summary>
        public double HA;
        /// <summary>鉛直角、天頂0 (rad)</summary>
        public double VA;
    }

    /// <summary>測距ステータス</summary>
    public struct TMeasureDistStatus
    {
        public MeasuringType Measuring;
    }

    /// <summary>角度データ</summary>
    public struct TMeasureAngleData
    {
        /// <summary>水平角 (rad)</summary>
        public double HA;
        /// <summary>鉛直角、天頂0 (rad)</summary>
        public double VA;
    }

    /// <summary>傾斜データ (rad)</summary>
    public struct TMeasureTiltData
    {
        public double X;
        public double Y;
    }

    /// <summary>器械情報</summary>
    public struct TInstInformation
    {
        /// <summary>機種名</summary>
        public string Name;
        public string Serial;
        /// <summary>角度の最小表示 (秒)</summary>
        public int AngleAccuracy;
        public TiltSensorType TiltSensor;
        public EDMSensorType EDM;
        public bool AutoFocus;
        public bool ReticleLight;
        public bool LumiGuide;
        public bool LaserPointer;
        public bool LaserPlummet;
        public bool Bluetooth;
        public bool WiFi;
    }

    /// <summary>バッテリー情報 (%)</summary>
    public struct TBatteryInfo
    {
        public CurrentUsed Type;
        public int BatteryLeft;
        public int BatteryRight;
        public int BatteryEx;
    }
}
