// Stand-in for the total station's native instrument API (namespace TSControl: NSysAPI, NMsrAPI,
// NFocusAPI, NCnfAPI, RemoteCommWrap). There is no instrument here: this is a simulated one. It
// holds the angles, slope distance, tilt, battery, temperature/pressure, the correction settings
// and the calibration parameters, and posts the notification message given to NSysAPI.Startup to
// the window given there, as the instrument does.
//
// What the simulated instrument measures is set per run:
//   OBVEDEX_SIM_HA       horizontal angle, degrees (default 0)
//   OBVEDEX_SIM_VA       vertical angle from the zenith, degrees (default 90)
//   OBVEDEX_SIM_SD       slope distance, metres (default 10)
//   OBVEDEX_SIM_TILTX    tilt X, degrees (default 0)
//   OBVEDEX_SIM_TILTY    tilt Y, degrees (default 0)
//   OBVEDEX_SIM_BATTERY  battery left, percent, both packs (default 100)
//   OBVEDEX_SIM_SERIAL   serial number (default 0000000)
//   OBVEDEX_SIM_NAME     model name (default SIMULATOR)
//   OBVEDEX_SIM_FILE     a plain file of key=value lines with the same keys without the prefix
//                        (HA=90, SD=25.5, ...). Its values win over the variables. It is read at
//                        every query, so a test can turn the instrument to another target during
//                        a run by rewriting it.
// Numbers are written with a decimal point (invariant culture). The values are returned as set,
// without noise; HA has the horizontal angle offset (SetHAngle, RotateHAngle, SetHAngleOffset)
// added, and a measured distance the prism constant the program set, as the instrument adds it. A distance measurement (NMsrAPI.StartDist) posts EdmMsrStarted, then EdmDataReceived
// every DataInterval ms until NMsrAPI.StopDist, which posts EdmMsrStopped.
// The message is posted with Mono's System.Windows.Forms.XplatUI.PostMessage (runs under Mono).

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using Control = System.Windows.Forms.Control;

namespace TSControl
{
    /// <summary>
    /// The state of the simulated instrument and the posting of its notifications.
    /// </summary>
    internal static class SimulatedInstrument
    {
        #region Fields

        /// <summary>Lock for all the state below.</summary>
        internal static readonly object Sync = new object();

        /// <summary>Interval of EdmDataReceived while measuring (ms).</summary>
        private const int DataInterval = 100;

        private const double DegToRad = Math.PI / 180d;

        private static readonly string[] Keys = { "HA", "VA", "SD", "TILTX", "TILTY", "BATTERY", "SERIAL", "NAME" };

        private static readonly Type msgType = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
        private static readonly MethodInfo postMessage = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI")?.GetMethod(
            "PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
            new Type[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);

        // Notification target (NSysAPI.Startup)
        private static IntPtr window;
        private static uint message;
        private static uint eventMask;

        // Distance measurement
        private static bool measuring;
        private static int run;
        private static Timer timer;

        // Settings held by the instrument
        internal static double HAngleOffset;
        internal static CorrectionValue CorrectionAxis = CorrectionValue.Off;
        internal static CorrectionValue CorrectionMeteorological = CorrectionValue.Off;
        internal static CorrectionTiltValue CorrectionTilt = CorrectionTiltValue.Off;
        internal static double Temperature = 20d;
        internal static double Pressure = 1013d;
        internal static EDMPowerSaveType EDMPowerSave = EDMPowerSaveType.APC_NONE;
        internal static LumiguideSwitch Lumiguide = LumiguideSwitch.OFF;
        internal static HardwareSwitch LaserPointer = HardwareSwitch.OFF;
        internal static double FocusPosition;
        internal static readonly Dictionary<ParameterNo, byte[]> Parameters = new Dictionary<ParameterNo, byte[]>();

        #endregion

        #region Notification

        internal static bool Startup(IntPtr hWnd, uint msg, uint mask)
        {
            window = hWnd;
            message = msg;
            eventMask = mask;
            return postMessage != null;
        }

        internal static void Shutdown()
        {
            EndRun();
            window = IntPtr.Zero;
        }

        private static void Post(NTEventBit bits)
        {
            if (window != IntPtr.Zero && ((uint)bits & eventMask) != 0)
            {
                postMessage.Invoke(null, new object[] { window, Enum.ToObject(msgType, message), new IntPtr((int)bits), IntPtr.Zero });
            }
        }

        #endregion

        #region Distance measurement

        internal static bool StartDist()
        {
            if (window == IntPtr.Zero)
            {
                return false;
            }
            EndRun();
            measuring = true;
            run++;
            Post(NTEventBit.EdmMsrStarted);
            timer = new Timer(Tick, run, DataInterval, DataInterval);
            return true;
        }

        internal static void StopDist()
        {
            if (measuring)
            {
                EndRun();
                Post(NTEventBit.EdmMsrStopped);
            }
        }

        internal static void ResetDist()
        {
            EndRun();
            Post(NTEventBit.EdmMsrReset);
        }

        internal static bool Measuring
        {
            get { return measuring; }
        }

        private static void EndRun()
        {
            measuring = false;
            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }
        }

        private static void Tick(object state)
        {
            lock (Sync)
            {
                // A tick of an ended run may still come after Dispose.
                if (measuring && (int)state == run)
                {
                    Post(NTEventBit.EdmDataReceived);
                }
            }
        }

        #endregion

        #region Simulated target

        /// <summary>Reads the settings of the run: the variables, then the file over them.</summary>
        internal static Dictionary<string, string> ReadSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string key in Keys)
            {
                string value = Environment.GetEnvironmentVariable("OBVEDEX_SIM_" + key);
                if (value != null)
                {
                    settings[key] = value;
                }
            }

            string file = Environment.GetEnvironmentVariable("OBVEDEX_SIM_FILE");
            if (!string.IsNullOrEmpty(file) && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            return settings;
        }

        internal static double Value(Dictionary<string, string> settings, string key, double defaultValue)
        {
            string value;
            return settings.TryGetValue(key, out value) ? double.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>Horizontal angle of the pointing, without the offset (rad).</summary>
        internal static double RawHAngle(Dictionary<string, string> settings)
        {
            return Value(settings, "HA", 0d) * DegToRad;
        }

        /// <summary>Horizontal angle as read: the pointing plus the offset, 0 to 2π (rad).</summary>
        internal static double HAngle(Dictionary<string, string> settings)
        {
            double ha = (RawHAngle(settings) + HAngleOffset) % (2d * Math.PI);
            return (ha < 0d) ? ha + 2d * Math.PI : ha;
        }

        /// <summary>Vertical angle from the zenith (rad).</summary>
        internal static double VAngle(Dictionary<string, string> settings)
        {
            return Value(settings, "VA", 90d) * DegToRad;
        }

        /// <summary>
        /// The prism constant the program set (m): the PrismConst, or while it measures with its
        /// second settings the PrismConst2, of the window given to Startup (its SensorDataForm).
        /// </summary>
        internal static double PrismConstant()
        {
            Control form = Control.FromHandle(window);
            if (form == null)
            {
                return 0d;
            }
            Type type = form.GetType();
            bool second = Equals(type.GetProperty("CurrentSettingsNumber")?.GetValue(form), 2);
            object value = type.GetProperty(second ? "PrismConst2" : "PrismConst")?.GetValue(form);
            return (value == null) ? 0d : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        /// <summary>Slope distance (m).</summary>
        internal static double SlopeDistance(Dictionary<string, string> settings)
        {
            return Value(settings, "SD", 10d);
        }

        internal static double TiltX(Dictionary<string, string> settings)
        {
            return Value(settings, "TILTX", 0d) * DegToRad;
        }

        internal static double TiltY(Dictionary<string, string> settings)
        {
            return Value(settings, "TILTY", 0d) * DegToRad;
        }

        internal static int Battery(Dictionary<string, string> settings)
        {
            return (int)Value(settings, "BATTERY", 100d);
        }

        internal static string Serial(Dictionary<string, string> settings)
        {
            string value;
            return settings.TryGetValue("SERIAL", out value) ? value : "0000000";
        }

        internal static string Name(Dictionary<string, string> settings)
        {
            string value;
            return settings.TryGetValue("NAME", out value) ? value : "SIMULATOR";
        }

        #endregion
    }
}
