// Stand-in for the instrument's native configuration API (TSControl.NCnfAPI), on the simulated
// instrument of SimulatedInstrument.cs: the calibration parameters are kept in memory.

using System;

namespace TSControl
{
    /// <summary>設定API</summary>
    public static class NCnfAPI
    {
        /// <summary>
        /// パラメータを data に読み込みます。A parameter never written reads as zeros.
        /// </summary>
        public static bool GetParameter(ParameterNo no, byte[] data)
        {
            lock (SimulatedInstrument.Sync)
            {
                byte[] value;
                Array.Clear(data, 0, data.Length);
                if (SimulatedInstrument.Parameters.TryGetValue(no, out value))
                {
                    Array.Copy(value, data, Math.Min(value.Length, data.Length));
                }
                return true;
            }
        }

        /// <summary>パラメータを書き込みます。</summary>
        public static bool SetParameter(ParameterNo no, byte[] data)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.Parameters[no] = (byte[])data.Clone();
                return true;
            }
        }
    }
}
