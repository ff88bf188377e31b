#region アプリケーション共通の列挙型を定義

namespace ObveDex.Mobile.Common
{
    /// <summary>
    /// 座標表示定義モード
    /// </summary>
    /// <remarks></remarks>
    public enum CoordinateDefinition
    {
        Survey = 0,
        Mathematics = 1
    }

    /// <summary>
    /// 座標軸順序モード
    /// </summary>
    /// <remarks></remarks>
    public enum CoordinateOrder
    {
        NE = 0,  // N:Y軸 E:X軸
        EN = 1,  // E:Y軸 N:X軸
    }

    /// <summary>
    /// 座標表示方位軸モード
    /// </summary>
    /// <remarks></remarks>
    public enum CoordinateAzimuth
    {
        North = 0,
        South = 1
    }

    /// <summary>
    /// 座標表示ラベルモード
    /// </summary>
    /// <remarks></remarks>
    public enum CoordinateDspLabel
    {
        NEZ = 0,
        XYZ = 1
    }

    /// <summary>
    /// 角度表示の単位
    /// </summary>
    /// <remarks></remarks>
    public enum AngleUnit
    {
        DMS = 0,
        Degree = 1,
        Gon = 2,
        Mil = 3,
        /// <summary>
        /// Radian is used only as a unit for angle objects and is never shown as a display unit.
        /// </summary>
        Radian = 4,     // 角度クラスで指定する単位のみで使用し、角度表示としては使用しない
        NotSet = -1     // 未設定(レジストリ未読込み)

    }

    /// <summary>
    /// 角度形式
    /// </summary>
    /// <remarks></remarks>
    public enum AngleDMSForm   //角度形式(DMS)
    {
        DMS = 0,      // 度分秒表示
        Hyphen = 1     // ハイフン表示
    }

    /// <summary>
    /// 角度Horz 
    /// </summary>
    /// <remarks></remarks>
    public enum AngleH0Direction
    {
        North = 0,
        BackSight = 1
    }

    /// <summary>
    /// 角度Vert 
    /// </summary>
    /// <remarks></remarks>
    public enum AngleV0Direction      //角度Vert 
    {
        Zenith = 0,
        Horizontal = 1,
        Compass = 2
    }

    /// <summary>
    /// 距離の単位
    /// </summary>
    /// <remarks></remarks>
    public enum DistanceUnit
    {
        Meter = 0,    // メートル   
        IFeet = 1,    // 国際フィート
        UFeet = 2,     // アメリカフィート   
        NotSet = -1    // 未設定(レジストリ未読込み)
    }

    /// <summary>
    /// 距離Feetのフォーマット
    /// </summary>
    /// <remarks></remarks>
    public enum DistanceFeetFormat
    {
        /// <summary>
        /// The member is named Degree, but it is the feet format used when the display is not
        /// feet-and-inches.
        /// </summary>
        Degree = 0,    // 度（◎japan）
        FeetInch = 1,    // フィート （英字：f）+ インチ（英字：i）の組み合わせ文字（◎EU）
    }

    /// <summary>
    /// 気圧の単位
    /// </summary>
    /// <remarks></remarks>
    public enum PressureUnit
    {
        HechtPascal = 0,    // ヘクトパスカル   
        MillimeterHg = 1,    // ミリメートル水銀柱
        InchHg = 2,     // インチ水銀柱    
        NotSet = -1    // 未設定(レジストリ未読込み)
    }

    /// <summary>
    /// 温度の単位
    /// </summary>
    /// <remarks></remarks>
    public enum TemperatureUnit
    {
        Celsius = 0,    // セルシウス度
        Fahrenheit = 1,    // 華氏   
        NotSet = -1    // 未設定(レジストリ未読込み)
    }

    /// <summary>
    /// 測定対象追加計算値
    /// </summary>
    /// <remarks></remarks>
    public enum StationType
    {
        NO = 0,
        SP = 1,
        STA = 2,
        Cumulative = 3
    }

    /// <summary>
    /// 器機種類
    /// </summary>
    /// <remarks></remarks>
    public enum EquipmentType
    {
        None = 0,
        Class1 = 1,
        Class2 = 2,
        Class3 = 3,
        Class4 = 4,
        RTK_GNSS = 5 // RTK-GNSS対応
    }

    /// <summary>
    /// 測定制限値
    /// </summary>
    /// <remarks></remarks>
    public static class Limitations // Limitations
    {
        /// <summary>
        /// The coordinate limits allow seven integer digits and three decimals, for N, E and Z
        /// alike.
        /// </summary>
        public const double MinCoordinateNE = -9999999.999;
        public const double MaxCoordinateNE = 9999999.999;
        public const double MinCoordinateZ = -9999999.999;
        public const double MaxCoordinateZ = 9999999.999;
        /// <summary>
        /// The name, code and general string lengths share the same 32-character limit.
        /// </summary>
        public const int PointNameLength = 32;
        public const int CodeLength = 32;
        public const int StringLength = 32;
    }

    /// <summary>
    /// セットアップ方法
    /// </summary>
    /// <remarks></remarks>
    public enum SetupWay
    {
        /// <summary>
        /// Undefined is 0, so a default-initialised value means no setup method has been chosen.
        /// </summary>
        Undefined = 0
      , Local = 1
      , Known = 2
      , Resection = 3
      , BaseLine = 4
      , Quick = 5
      , BaseXYZ = 6
      , Localized = 7
      , Unlocalized = 8
      , SetupWayLastView = 9  // 最終器械点の復帰
    }

    /// <summary>
    /// 道路情報
    /// </summary>
    /// <remarks></remarks>
    public static class DefaultValueRoad
    {
        /// <summary>
        /// Station labels are prefixed with this text; Pitch is the default station interval.
        /// </summary>
        public const string PrefixNo = "NO.";
        public const double Pitch = 20.0;
    }

    /// <summary>
    /// 測定対象
    /// </summary>
    /// <remarks></remarks>
    public enum MeasureTarget
    {
        Prism = 0,
        DirectReflection = 1,
        RefSheet = 2,
        Unknown = 3,
        Tracking = 4      // 追尾（動く目標）
    }

    /// <summary>
    /// 測定精度
    /// </summary>
    /// <remarks></remarks>
    public enum MeasureAccuracy
    {
        Accurate = 0,
        Normal = 1,
        /// <summary>
        /// This member is lowercase unlike the others, so the same spelling must be kept wherever
        /// it is referred to by name.
        /// </summary>
        coarse = 2,
        Unknown = 3
    }
    #endregion
}
