// Stand-in for the instrument's native focus API (TSControl.NFocusAPI), on the simulated
// instrument of SimulatedInstrument.cs. Focus positions are distances in metres.

namespace TSControl
{
    /// <summary>フォーカスAPI</summary>
    public static class NFocusAPI
    {
        /// <summary>フォーカス位置を取得します。</summary>
        public static bool GetPosition(out double position)
        {
            lock (SimulatedInstrument.Sync)
            {
                position = SimulatedInstrument.FocusPosition;
                return true;
            }
        }

        /// <summary>フォーカス位置をセットします。</summary>
        public static bool SetPosition(double position)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.FocusPosition = position;
                return true;
            }
        }

        /// <summary>視準方向の距離にフォーカスを合わせます。</summary>
        public static bool SetPositionByMsr(AutoFocusMode mode)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.FocusPosition = SimulatedInstrument.SlopeDistance(SimulatedInstrument.ReadSettings());
                return true;
            }
        }
    }
}
