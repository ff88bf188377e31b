// Stand-in for the instrument's native queries used by the remote control
// (TSControl.RemoteCommWrap), on the simulated instrument of SimulatedInstrument.cs.

using System.Collections.Generic;

namespace TSControl
{
    /// <summary>リモートコントロール用の器械問い合わせ</summary>
    public static class RemoteCommWrap
    {
        /// <summary>角度センサの現在値を取得します (rad)。</summary>
        public static bool GetAngleData(out TMeasureAngleData angleData)
        {
            lock (SimulatedInstrument.Sync)
            {
                Dictionary<string, string> settings = SimulatedInstrument.ReadSettings();
                angleData.HA = SimulatedInstrument.HAngle(settings);
                angleData.VA = SimulatedInstrument.VAngle(settings);
                return true;
            }
        }

        /// <summary>傾斜センサの現在値を取得します (rad)。</summary>
        public static bool GetTiltData(out TMeasureTiltData tiltData)
        {
            lock (SimulatedInstrument.Sync)
            {
                Dictionary<string, string> settings = SimulatedInstrument.ReadSettings();
                tiltData.X = SimulatedInstrument.TiltX(settings);
                tiltData.Y = SimulatedInstrument.TiltY(settings);
                return true;
            }
        }

        /// <summary>測距ステータスを取得します。</summary>
        public static bool GetDistSts(out TMeasureDistStatus distStatus)
        {
            return NMsrAPI.GetDistSts(out distStatus);
        }

        /// <summary>器械情報を取得します。</summary>
        public static bool GetInstInformation(out TInstInformation info)
        {
            lock (SimulatedInstrument.Sync)
            {
                Dictionary<string, string> settings = SimulatedInstrument.ReadSettings();
                info.Name = SimulatedInstrument.Name(settings);
                info.Serial = SimulatedInstrument.Serial(settings);
                // The capabilities are fixed in this stub: the same accuracy and the full set of
                // sensors and options are reported whatever the simulated settings say, while the
                // real query reports those of the connected instrument.
                info.AngleAccuracy = 1;
                info.TiltSensor = TiltSensorType.Dual;
                info.EDM = EDMSensorType.EDM_AVAILABLE;
                info.AutoFocus = true;
                info.ReticleLight = true;
                info.LumiGuide = true;
                info.LaserPointer = true;
                info.LaserPlummet = true;
                info.Bluetooth = true;
                info.WiFi = true;
                return true;
            }
        }

        /// <summary>バッテリー情報を取得します。</summary>
        public static bool GetBatteryInformation(out TBatteryInfo battery)
        {
            lock (SimulatedInstrument.Sync)
            {
                int left = SimulatedInstrument.Battery(SimulatedInstrument.ReadSettings());
                battery.Type = CurrentUsed.BATTERY_LEFT;
                battery.BatteryLeft = left;
                // This stub gives both battery slots the same simulated level and the external
                // battery zero, where a real instrument reports each battery on its own.
                battery.BatteryRight = left;
                battery.BatteryEx = 0;
                return true;
            }
        }

        /// <summary>レーザーポインタのスイッチをセットします。</summary>
        public static bool SetLaserPointerSwitch(HardwareSwitch laserPointer)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.LaserPointer = laserPointer;
                return true;
            }
        }

        /// <summary>レーザーポインタのスイッチを取得します。</summary>
        public static bool GetLaserPointerSwitch(out HardwareSwitch laserPointer)
        {
            lock (SimulatedInstrument.Sync)
            {
                laserPointer = SimulatedInstrument.LaserPointer;
                return true;
            }
        }
    }
}
