// Stand-in for the instrument's native system API (TSControl.NSysAPI), on the simulated
// instrument of SimulatedInstrument.cs.

using System;

namespace TSControl
{
    /// <summary>システムAPI</summary>
    public static class NSysAPI
    {
        /// <summary>
        /// Starts the instrument link. Notifications are posted to hWnd as message msg, with the
        /// NTEventBit bits in wParam (only those in eventMask).
        /// </summary>
        /// <returns>成功可否</returns>
        public static bool Startup(IntPtr hWnd, uint msg, uint eventMask)
        {
            lock (SimulatedInstrument.Sync)
            {
                return SimulatedInstrument.Startup(hWnd, msg, eventMask);
            }
        }

        /// <summary>Ends the link: a measurement stops, nothing more is posted.</summary>
        public static bool Shutdown()
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.Shutdown();
                return true;
            }
        }

        /// <summary>EDMの節電設定を取得します。</summary>
        public static bool GetEDMPowerSave(out EDMPowerSaveType edmPowerSave)
        {
            lock (SimulatedInstrument.Sync)
            {
                edmPowerSave = SimulatedInstrument.EDMPowerSave;
                return true;
            }
        }

        /// <summary>EDMの節電設定をセットします。</summary>
        public static bool SetEDMPowerSave(EDMPowerSaveType edmPowerSave)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.EDMPowerSave = edmPowerSave;
                return true;
            }
        }

        /// <summary>ルミガイドのスイッチをセットします。</summary>
        public static bool SetLumiguideSwitch(LumiguideSwitch lumiguide)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.Lumiguide = lumiguide;
                return true;
            }
        }
    }
}
