/*
 * Holds numeric lower and upper limits for heights, elevations, coordinates, distances, pressure
 * and temperature, plus one stack size.
 */
namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Being const, these values are copied into each referencing assembly at compile time, so a
    /// changed limit takes effect only after callers are recompiled. Most pairs are symmetric, such
    /// as NE at ±9999999.999 with three decimals, but instrument and target heights run from -9.99
    /// to 99.99, pressure from 533 to 1332, and temperature from -40 to 60.
    /// </summary>
    public static class ConstNum
    {

        /// <summary>器械高下限値</summary>
        public const double INST_HEIGHT_MIN = -9.99;
        /// <summary>器械高上限値</summary>
        public const double INST_HEIGHT_MAX = 99.99;
        /// <summary>目標点高下限値</summary>
        public const double TARGET_HEIGHT_MIN = -9.99;
        /// <summary>目標点高上限値</summary>
        public const double TARGET_HEIGHT_MAX = 99.99;
        /// <summary>観測時標高下限値</summary>
        public const double SEA_LEVEL_MIN = -9999.999;
        /// <summary>観測時標高上限値</summary>
        public const double SEA_LEVEL_MAX = 9999.999;
        /// <summary>座標管理NE値下限値</summary>
        public const double COORD_NE_MIN = -9999999.999;
        /// <summary>座標管理NE値上限値</summary>
        public const double COORD_NE_MAX = 9999999.999;
        /// <summary>座標管理Z値下限値</summary>
        public const double COORD_Z_MIN = -9999.999;
        /// <summary>座標管理Z値上限値</summary>
        public const double COORD_Z_MAX = 9999.999;
        /// <summary>距離下限値</summary>
        public const double DISTANCE_MIN = -9999.999;
        /// <summary>距離上限値</summary>
        public const double DISTANCE_MAX = 9999.999;
        /// <summary>気圧下限値</summary>
        public const double PRESSURE_MIN = 533;
        /// <summary>気圧上限値</summary>
        public const double PRESSURE_MAX = 1332;
        /// <summary>気温下限値</summary>
        public const double TEMPERATURE_MIN = -40;
        /// <summary>気温上限値</summary>
        public const double TEMPERATURE_MAX = 60;
        /// <summary>スタック上限</summary>
        public const int STACK_SIZE = 20;
    }
}
