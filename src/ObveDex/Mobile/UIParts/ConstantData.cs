/*
 * Holds registry paths and value names (RegStr) and a static cache of unit and rounding settings
 * (ConstantData) that are read from and written to the registry. Unit getters load lazily using a
 * NotSet sentinel, and rounding getters use -1; setters write the registry only when the new value
 * differs from the cached field. Several value names in RegStr depend on the current units, so a
 * rounding cache reflects the units in effect when it was loaded, and ReadRound reloads the
 * caches. Stack heights are stored separately under the App.Stack path.
 */
using System;

using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// The properties below choose a value name from ConstantData's current units, and reading them
    /// can trigger a registry read of that unit.
    /// </summary>
    public static class RegStr
    {
        #region レジストリキー

        /// <summary>単位</summary>
        public const string Unit = @"Settings\Unit";
        /// <summary>距離</summary>
        public const string DistanceUnit = @"Distance";
        /// <summary>角度</summary>
        public const string AngleUnit = @"Angle";
        /// <summary>温度</summary>
        public const string TemperatureUnit = @"Temperture";
        /// <summary>圧力</summary>
        public const string PressureUnit = @"Pressure";

        /// <summary>丸め</summary>
        public const string Round = @"Settings\DspForm";
		/// <summary>測定定数</summary>
		public const string System = @"Project";
        /// <summary>カレントジョブのキー</summary>
        public const string CurrentJobKey = @"CurrentJobKey";

        /// <summary>
        /// Root path for the stack heights; ConstantData.Read and Write combine it with one of the
        /// height names below.
        /// </summary>
        public const string AppStack = @"App.Stack";


        /// <summary>温度</summary>
        public const string TemperatureData = @"Temperature";
        public const string PressureData = @"Pressure";
        public const string TargetHeight = @"TargetHeight";
        public const string InstrumentHeight = @"InstrumentHeight";
        public const string SealevelHeight = @"SealevelHeight";
        public const string Stack = @"Stack";
        public const string WithoutRestriction = @"WithoutRestriction";
        #endregion

        #region 角度単位別レジストリキー
        /// <summary>角度単位レジストキー</summary>
        public static string AngleRound
        {
            // Value name under Settings\DspForm for the angle rounding step; any unit other than
            // Gon or Mil, including NotSet, uses the DMS name.
            get
            {
                switch(ConstantData.AngleUnit)
                {
                    case Mobile.Common.AngleUnit.Gon:
                        return "AngleRoundGON";
                    case Mobile.Common.AngleUnit.Mil:
                        return "AngleRoundMIL";
                    default:
                        return "AngleRoundDms";
                }
            }
        }

        /// <summary>角度単位レジストキー（初期値取り出し用）</summary>
        public static string _AngleRoundDefault
        {
            // Default digit string for each angle unit: "3" for Gon and Mil, and "1" otherwise.
            get
            {
                switch(ConstantData.AngleUnit)
                {
                    case Mobile.Common.AngleUnit.Gon:
                        return "3";
                    case Mobile.Common.AngleUnit.Mil:
                        return "3";
                    default:
                        return "1";
                }
            }
        }

        /// <summary>距離単位別座標丸めレジストキー</summary>
        public static string DistanceCoordinate
        {
            get
            {
                // An unknown or NotSet distance unit falls back to the meter name, as the Meter
                // case does.
                switch(ConstantData.DistanceUnit)
                {
                    case Mobile.Common.DistanceUnit.Meter:
                        return "CoordinateRoundMeter";
                    case Mobile.Common.DistanceUnit.IFeet:
                        return "CoordinateRoundIFeet";
                    case Mobile.Common.DistanceUnit.UFeet:
                        return "CoordinateRoundUFeet";
                    default:
                        return "CoordinateRoundMeter";
                }
            }
        }
        /// <summary>距離単位別杭打ち丸めレジストキー</summary>
        public static string DistanceMeasure
        {
            get
            {
                switch(ConstantData.DistanceUnit)
                {
                    case Mobile.Common.DistanceUnit.Meter:
                        return "MeasureDistanceRoundMeter";
                    case Mobile.Common.DistanceUnit.IFeet:
                        return "MeasureDistanceRoundIFeet";
                    case Mobile.Common.DistanceUnit.UFeet:
                        return "MeasureDistanceRoundUFeet";
                    default:
                        return "MeasureDistanceRoundMeter";
                }
            }
        }
        /// <summary>距離単位別累距丸めレジストキー</summary>
        public static string DistanceCumulative
        {
            get
            {
                // Always the meter name, whatever the current distance unit.
                return "CumulativeDistRoundMeter"; //測定結果の表示とあわせる
            }
        }
        #endregion
        #region 気象単位別レジストリキー
        /// <summary>気温単位レジストキー</summary>
        public static string TemperatureRound { get { return TemperatureData; } }
        /// <summary>気圧単位レジストキー</summary>
        public static string PressureRound { get { return "Pressure"; } }
        #endregion
    }


    /// <summary> 定数データ管理クラス </summary>
    public static class ConstantData
    {
        /// <summary>距離単位 0.1mm</summary>
        public const double MeterUnit00001 = 0.0001;

        #region 器械車装置関連
	    #region ターゲット高、器械高、海水面改変査値
        /// <summary>
	    /// ターゲット高 器械し中心までの高さ
	    /// </summary>
	    public static Distance TargetHeight { get { return Read(RegStr.TargetHeight); } set { Write(RegStr.TargetHeight, value); } }
        /// <summary>
	    /// 器械高	
	    /// </summary>
	    public static Distance InstrumentHeight { get { return Read(RegStr.InstrumentHeight); } set { Write(RegStr.InstrumentHeight, value); } }
        /// <summary>
	    /// 海水面改変査値	
	    /// </summary>
	    public static Distance SealevelHeight
	    {
		    get {return Read(RegStr.SealevelHeight); } 
		    set { Write(RegStr.SealevelHeight, value); } 
	    }

        /// <summary>
        /// Builds the path App.Stack\&lt;keyName&gt; with Path.Combine and the value name Stack00
        /// (index 0 formatted as two digits), then reads a Distance there with Distance.DataEmpty
        /// as the fallback; for example, TargetHeight reads value Stack00 under
        /// App.Stack\TargetHeight.
        /// </summary>
        private static Distance Read(string keyName)
        {
            int i = 0;
            string path = System.IO.Path.Combine(RegStr.AppStack, keyName);
            string stackPrefix = @"Stack";
            string key = stackPrefix + i.ToString("00");

            return RegistryDistance.GetValue(path, key, Distance.DataEmpty);
        }
        /// <summary>
        /// Writes to the same path and Stack00 value that Read uses, so a height written here is
        /// what Read returns.
        /// </summary>
        private static void Write(string keyName, Distance value)
        {
            int i = 0;
            string path = System.IO.Path.Combine(RegStr.AppStack, keyName);
            string stackPrefix = @"Stack";
            string key = stackPrefix + i.ToString("00");

            RegistryDistance.SetValue(path, key, value);
        }
        #endregion
        #endregion

        #region 単位関連
        /// <summary>距離単位</summary>
        public static DistanceUnit DistanceUnit
        {
            get
            {
                // NotSet marks the cache as not yet loaded; the stored integer, with 0 as the
                // default, is cast straight to DistanceUnit.
                if(m_DistanceUnit == DistanceUnit.NotSet)
                {
                    //レジストリ読込み
                    m_DistanceUnit = (DistanceUnit)(int)RegistryMgr.GetValue(RegStr.Unit, RegStr.DistanceUnit, 0);
                }
                return m_DistanceUnit;
            }
            set
            {
                // Compares with the cached field rather than the getter, so setting a unit before
                // any read always writes. The registry is written before the cache changes.
                if(m_DistanceUnit != value)
                {
                    //レジストリ書込み
                    RegistryMgr.SetValue(RegStr.Unit, RegStr.DistanceUnit, (int)value);
                    m_DistanceUnit = value;
                }
            }
        }

        /// <summary>角度単位</summary>
        public static AngleUnit AngleUnit
        {
            get
            {
                if(m_AngleUnit == AngleUnit.NotSet)
                {
                    int curVal = (int)RegistryMgr.GetValue(RegStr.Unit, RegStr.AngleUnit, 0);
                    // Maps stored 0, 1 and 2 to DMS, Gon and Mil; any other stored number leaves
                    // the cache at NotSet, so the getter returns NotSet and reads the registry
                    // again on each call.
                    switch(curVal)
                    {
                        case 0:
                            m_AngleUnit = AngleUnit.DMS;
                            break;
                        case 1:
                            m_AngleUnit = AngleUnit.Gon;
                            break;
                        case 2:
                            m_AngleUnit = AngleUnit.Mil;
                            break;
                    }
                }
                return m_AngleUnit;
            }
            set
            {
                if(m_AngleUnit != value)
                {
                    // write starts at 0, so any value other than Gon or Mil, including NotSet, is
                    // stored as 0 and reads back as DMS, while the cache keeps the value as set.
                    int write = 0;
                    switch(value)
                    {
                        case AngleUnit.DMS:
                            write = 0;
                            break;
                        case AngleUnit.Gon:
                            write = 1;
                            break;
                        case AngleUnit.Mil:
                            write = 2;
                            break;
                    }
                    RegistryMgr.SetValue(RegStr.Unit, RegStr.AngleUnit, write);
                    //コンスタントクラスのセットを実施
                    m_AngleUnit = value;
                }
            }
        }

        /// <summary>温度単位</summary>
        public static TemperatureUnit TemperatureUnit
        {
            get
            {
                // Same lazy pattern as DistanceUnit: the stored integer is cast directly to
                // TemperatureUnit, with no mapping table as for angles.
                if(m_TemperatureUnit == TemperatureUnit.NotSet)
                {
                    m_TemperatureUnit = (TemperatureUnit)(int)RegistryMgr.GetValue(RegStr.Unit, RegStr.TemperatureUnit, 0);
                }
                return m_TemperatureUnit;
            }
            set
            {
                if(m_TemperatureUnit != value)
                {
                    RegistryMgr.SetValue(RegStr.Unit, RegStr.TemperatureUnit, (int)value);
                    m_TemperatureUnit = value;
                }
            }
        }

        /// <summary>気圧単位</summary>
        public static PressureUnit PressureUnit
        {
            get
            {
                if(m_PressureUnit == PressureUnit.NotSet)
                {
                    // Cast directly in the same way as TemperatureUnit.
                    m_PressureUnit = (PressureUnit)(int)RegistryMgr.GetValue(RegStr.Unit, RegStr.PressureUnit, 0);
                }
                return m_PressureUnit;
            }
            set
            {
                if(m_PressureUnit != value)
                {
                    RegistryMgr.SetValue(RegStr.Unit, RegStr.PressureUnit, (int)value);
                    m_PressureUnit = value;
                }
            }
        }
        #endregion

        #region 丸め関連
        /// <summary>距離丸め（杭打）</summary>
        public static double DistanceMeasureRound
        {
            get
            {
                // -1 means not loaded. The value name comes from RegStr.DistanceMeasure for the
                // distance unit at load time, and a later change of unit does not reload the step
                // unless ReadRound is called.
                if(m_DistanceMeasureRound == -1)
                {
                    m_DistanceMeasureRound = DistanceRound_ReLoad(RegStr.DistanceMeasure);
                }
                return m_DistanceMeasureRound;
            }
            set
            {
                // Stored as text with four decimals; for example, 0.001 becomes "0.0010".
                if(m_DistanceMeasureRound != value)
                {
                    m_DistanceMeasureRound = value;
                    DistanceRound_Write(RegStr.DistanceMeasure, m_DistanceMeasureRound);
                }
            }
        }

        /// <summary>距離丸め 共通ルーチン 入力されているkeyから丸め値がレジストリより返る（杭打ち：座標）</summary>
        private static double DistanceRound_ReLoad(string key)
        {
            // Reads the rounding string from Settings\DspForm, with "0.001" as the default, and
            // parses it.
            return DoubleParse((string)RegistryMgr.GetValue(RegStr.Round, key, @"0.001"));
        }

        /// <summary>浮動小数点型文字列のdouble型への変換</summary>
        private static double DoubleParse(string input)
        {
            // The separator step runs before double.Parse, which throws FormatException if the
            // text still cannot be read.
            input = NumberDecimalSeparator.Replace(input);
            return double.Parse(input);
        }

        /// <summary>丸め値の登録</summary>
        private static void DistanceRound_Write(string key, double distanceRound)
        {
            // Shared by the distance, temperature and pressure setters; "f4" writes four decimals,
            // so 0.5 is stored as "0.5000".
            RegistryMgr.SetValue(RegStr.Round, key, distanceRound.ToString(@"f4"));
        }

        /// <summary>距離丸め（座標）</summary>
        public static double DistanceCoordinateRound
        {
            get
            {
                // Same pattern as DistanceMeasureRound, using the coordinate value name for the
                // distance unit at load time.
                if(m_DistanceCoordinateRound == -1)
                {
                    m_DistanceCoordinateRound = DistanceRound_ReLoad(RegStr.DistanceCoordinate);
                }
                return m_DistanceCoordinateRound;
            }
            set
            {
                if(m_DistanceCoordinateRound != value)
                {
                    m_DistanceCoordinateRound = value;
                    DistanceRound_Write(RegStr.DistanceCoordinate, m_DistanceCoordinateRound);
                }
            }
        }

        /// <summary>距離丸め（累距）</summary>
        public static double DistanceCumulativeRound
        {
            get
            {
                // Always loads the meter value name, since RegStr.DistanceCumulative ignores the
                // unit.
                if(m_DistanceCumulativeRound == -1)
                {
                    m_DistanceCumulativeRound = DistanceRound_ReLoad(RegStr.DistanceCumulative);
                }
                return m_DistanceCumulativeRound;
            }
            set
            {
                if(m_DistanceCumulativeRound != value)
                {
                    m_DistanceCumulativeRound = value;
                    DistanceRound_Write(RegStr.DistanceCumulative, m_DistanceCumulativeRound);
                }
            }
        }

        /// <summary>測定時の角度丸め物理量</summary>
        public static double AngleRound
        {
            get
            {
                // Unlike the other rounding getters, this one returns through AngleRound_ReLoad,
                // which fills m_AngleRound itself.
                if(m_AngleRound == -1)
                {
                    return AngleRound_ReLoad();
                }
                return m_AngleRound;
            }
            set
            {
                // RegStr.AngleRound chooses the value name from the current angle unit. Both
                // switch branches write the value's ToString() in the same way, not the "f4" text
                // the distance setters use.
                if(m_AngleRound != value)
                {
                    m_AngleRound = value;
                    switch(AngleUnit)
                    {
                        case AngleUnit.DMS:
                        default:
                            RegistryMgr.SetValue(RegStr.Round, RegStr.AngleRound, (m_AngleRound).ToString());
                            break;
                        case AngleUnit.Gon:
                        case AngleUnit.Mil:
                            RegistryMgr.SetValue(RegStr.Round, RegStr.AngleRound, (m_AngleRound).ToString());
                            break;
                    }
                 }
            }
        }

        /// <summary>角度丸め 再読み込み</summary>
        private static double AngleRound_ReLoad()
        {
            // DMS and any unlisted unit load from the DMS value name; the result is cached in
            // m_AngleRound and returned.
            switch(AngleUnit)
            {
                case AngleUnit.DMS:
                default:
                    m_AngleRound = AngleRound_DMSReLoad();
                    break;
                case AngleUnit.Gon:
                    m_AngleRound = AngleRound_GonReLoad();
                    break;
                case AngleUnit.Mil:
                    m_AngleRound = AngleRound_MilReLoad();
                    break;
            }
            return m_AngleRound;
        }

        /// <summary>角度丸め 再読み込み</summary>
        private static double AngleRound_DMSReLoad()
        {

            // The 5-second flag only changes the default used when no value is stored: "1"
            // normally, and "0.5" with the flag.
            string defaultParam = "1";
            if(m_AngleRound05SecFlag)
            {
                defaultParam = "0.5";
            }
            string str = (string)RegistryMgr.GetValue(RegStr.Round, "AngleRoundDms", defaultParam);

            return DoubleParse(str);
        }

        /// <summary>角度丸め 再読み込み</summary>
        private static double AngleRound_GonReLoad()
        {
            // Reads through RegistryDistance rather than as text, with a default of 0.0002, or
            // 0.0001 with the 5-second flag, then casts the Distance to double.
            double defaultDis = 0.0002;
            if(m_AngleRound05SecFlag)
            {
                defaultDis = 0.0001;
            }
            return (double)RegistryDistance.GetValue(RegStr.Round, RegStr.AngleRound, (Distance)defaultDis, 0.0001, DistanceUnit.Meter);
        }

        /// <summary>角度丸め 再読み込み</summary>
        private static double AngleRound_MilReLoad()
        {
            // Mil defaults to 0.005, or 0.002 with the flag; it is the same RegistryDistance read
            // as for Gon but without the extra 0.0001 argument.
            double defaultDis = 0.005;
            if(m_AngleRound05SecFlag)
            {
                defaultDis = 0.002;
            }
            return (double)RegistryDistance.GetValue(RegStr.Round, RegStr.AngleRound, (Distance)defaultDis, DistanceUnit.Meter);
        }

        /// <summary>角度丸め 角度5秒読みの設定</summary>
        public static double SetAngleRound05Sec()
        {
            // The flag is set before the reload so that the new defaults apply; SetAngleRound1Sec
            // does not clear it.
            m_AngleRound05SecFlag = true;
            return AngleRound_ReLoad();
        }

        /// <summary>角度丸め 角度1秒読みの設定</summary>
        public static void SetAngleRound1Sec()
        {
            // 秒読み解像度の値を1秒にする

            switch(AngleUnit)
            {
                case AngleUnit.DMS:
                default:
                    // Raises the step to at least the minimum for each unit through the AngleRound
                    // setter, which also writes the registry; for example, a DMS step of 0.5
                    // becomes 1, while a step of 5 stays 5.
                    if(AngleRound < 1)
                    {
                        AngleRound = 1;
                    }
                    break;

                case AngleUnit.Gon:
                    if(AngleRound < 0.0002)
                    {
                        AngleRound = 0.0002;
                    }
                    break;
                case AngleUnit.Mil:
                    if(AngleRound < 0.005)
                    {
                        AngleRound = 0.005;
                    }
                    break;
            }
        }

        /// <summary>DMS表示時の角度丸め物理量</summary>
        internal static double AngleRoundDMS
        {
            get
            {
                // A separate cache that always uses the DMS value name, whatever the angle unit;
                // ReadRound does not refresh it, so it keeps its first loaded value.
                if(m_AngleRoundDMS == -1)
                {
                    m_AngleRoundDMS = AngleRound_DMSReLoad();
                }
                return m_AngleRoundDMS;
            }
        }

        /// <summary>温度丸め</summary>
        public static double TemperatureRound
        {
            get
            {
                if(m_TemperatureRound == -1)
                {
                    // Defaults to "1.0" when nothing is stored; the value name is Temperature
                    // under Settings\DspForm.
                    m_TemperatureRound = Round_ReLoad(RegStr.TemperatureRound, "1.0");
                }
                return m_TemperatureRound;
            }
            set
            {
                if(m_TemperatureRound != value)
                {
                    m_TemperatureRound = value;
                    // Written through DistanceRound_Write, so it uses the same four-decimal text
                    // as the distance steps.
                    DistanceRound_Write(RegStr.TemperatureRound, m_TemperatureRound);
                }
            }
        }

        /// <summary>丸め（指定レジストリからの読み込み）</summary>
        private static double Round_ReLoad(string key, string keta)
        {
            // keta is the default string passed to the registry read, not a digit count.
            return DoubleParse((string)RegistryMgr.GetValue(RegStr.Round, key, keta));
        }

        /// <summary>気圧丸め</summary>
        public static double PressureRound
        {
            get
            {
                if(m_PressureRound == -1)
                {
                    // Pressure under Settings\DspForm, with "1.0" as the default.
                    m_PressureRound = Round_ReLoad(RegStr.PressureRound, "1.0");
                }
                return m_PressureRound;
            }
            set
            {
                if(m_PressureRound != value)
                {
                    m_PressureRound = value;
                    DistanceRound_Write(RegStr.PressureRound, m_PressureRound);
                }
            }
        }
        #endregion

        /// <summary>丸め値のレジスト取り込み</summary>
        public static void ReadRound()
        {
            //距離（ヴァリアブル値へ反映）
            m_DistanceMeasureRound = DistanceRound_ReLoad(RegStr.DistanceMeasure);
            // ReadRound reloads each rounding cache from the registry, using the value names for
            // the current units, so it picks up per-unit values after a unit change;
            // m_AngleRoundDMS is left as it is.
            m_DistanceCoordinateRound = DistanceRound_ReLoad(RegStr.DistanceCoordinate);
            m_DistanceCumulativeRound = DistanceRound_ReLoad(RegStr.DistanceCumulative);
            //角度
            AngleRound_ReLoad();
            //温度
            m_TemperatureRound = Round_ReLoad(RegStr.TemperatureRound, "1.0");
            //気圧
            m_PressureRound = Round_ReLoad(RegStr.PressureRound, "1.0");
        }

        /// <summary>距離単位省略変数</summary>
        private static DistanceUnit m_DistanceUnit = DistanceUnit.NotSet;
        /// <summary>
        /// NotSet sentinels; each unit getter reads the registry while its field still holds
        /// NotSet.
        /// </summary>
        private static AngleUnit m_AngleUnit = AngleUnit.NotSet;
        private static TemperatureUnit m_TemperatureUnit = TemperatureUnit.NotSet;
        private static PressureUnit m_PressureUnit = PressureUnit.NotSet;

        /// <summary>
        /// -1 means not yet loaded, so a stored step of -1 would be read again on every access.
        /// </summary>
        private static double m_DistanceMeasureRound = -1;
        private static double m_DistanceCoordinateRound = -1;
        private static double m_DistanceCumulativeRound = -1;
        private static double m_AngleRound = -1;
        /// <summary>
        /// Set only by SetAngleRound05Sec; it changes the registry defaults that the angle reloads
        /// use.
        /// </summary>
        private static bool m_AngleRound05SecFlag = false;
        private static double m_AngleRoundDMS = -1;
        /// <summary>温度単位省略変数</summary>
        private static double m_TemperatureRound = -1;
        /// <summary>気圧単位省略変数</summary>
        private static double m_PressureRound = -1;

    }
}
