// Stand-in for the instrument's native measurement API (TSControl.NMsrAPI), on the simulated
// instrument of SimulatedInstrument.cs. Angles are radians, distances metres.

using System.Collections.Generic;

namespace TSControl
{
    /// <summary>計測API</summary>
    public static class NMsrAPI
    {
        #region 測距

        /// <summary>
        /// 測距を開始します。EdmMsrStarted is posted at once, then EdmDataReceived for each reading
        /// until StopDist.
        /// </summary>
        /// <returns>成功可否 (false before NSysAPI.Startup)</returns>
        public static bool StartDist(MsrMode mode, MsrTarget target)
        {
            lock (SimulatedInstrument.Sync)
            {
                return SimulatedInstrument.StartDist();
            }
        }

        /// <summary>測距を停止します。EdmMsrStopped is posted if a measurement was running.</summary>
        public static bool StopDist()
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.StopDist();
                return true;
            }
        }

        /// <summary>測距を中断します。EdmMsrReset is posted.</summary>
        public static bool ResetDist()
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.ResetDist();
                return true;
            }
        }

        /// <summary>測距データを取得します。</summary>
        public static bool GetDistData(out TMeasureDistData distData)
        {
            lock (SimulatedInstrument.Sync)
            {
                Dictionary<string, string> settings = SimulatedInstrument.ReadSettings();
                distData.SD = SimulatedInstrument.SlopeDistance(settings) + SimulatedInstrument.PrismConstant();
                distData.HA = SimulatedInstrument.HAngle(settings);
                distData.VA = SimulatedInstrument.VAngle(settings);
                return true;
            }
        }

        /// <summary>測距ステータスを取得します。</summary>
        public static bool GetDistSts(out TMeasureDistStatus distStatus)
        {
            lock (SimulatedInstrument.Sync)
            {
                distStatus.Measuring = SimulatedInstrument.Measuring ? MeasuringType.ON : MeasuringType.OFF;
                return true;
            }
        }

        #endregion

        #region 補正

        /// <summary>軸補正を取得します。</summary>
        public static bool GetCorrectionAxis(out CorrectionValue axis)
        {
            lock (SimulatedInstrument.Sync)
            {
                axis = SimulatedInstrument.CorrectionAxis;
                return true;
            }
        }

        /// <summary>軸補正をセットします。</summary>
        public static bool SetCollectionAxis(CorrectionValue axis)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.CorrectionAxis = axis;
                return true;
            }
        }

        /// <summary>気象補正を取得します。</summary>
        public static bool GetCorrectionMeteorological(out CorrectionValue meteorological)
        {
            lock (SimulatedInstrument.Sync)
            {
                meteorological = SimulatedInstrument.CorrectionMeteorological;
                return true;
            }
        }

        /// <summary>気象補正をセットします。</summary>
        public static bool SetCorrectionMeteorological(CorrectionValue meteorological)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.CorrectionMeteorological = meteorological;
                return true;
            }
        }

        /// <summary>傾斜補正を取得します。</summary>
        public static bool GetCorrectionTilt(out CorrectionTiltValue tilt)
        {
            lock (SimulatedInstrument.Sync)
            {
                tilt = SimulatedInstrument.CorrectionTilt;
                return true;
            }
        }

        /// <summary>傾斜補正をセットします。</summary>
        public static bool SetCollectionTilt(CorrectionTiltValue tilt)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.CorrectionTilt = tilt;
                return true;
            }
        }

        /// <summary>気象補正の気温 (℃) または気圧 (hPa) を取得します。</summary>
        public static bool GetCorrectionFactor(CorrectionFactorItem item, out double value)
        {
            lock (SimulatedInstrument.Sync)
            {
                value = (item == CorrectionFactorItem.FACT_TEMP) ? SimulatedInstrument.Temperature : SimulatedInstrument.Pressure;
                return true;
            }
        }

        /// <summary>気象補正の気温 (℃) または気圧 (hPa) をセットします。</summary>
        public static bool SetCorrectionFactor(CorrectionFactorItem item, double value)
        {
            lock (SimulatedInstrument.Sync)
            {
                if (item == CorrectionFactorItem.FACT_TEMP)
                {
                    SimulatedInstrument.Temperature = value;
                }
                else
                {
                    SimulatedInstrument.Pressure = value;
                }
                return true;
            }
        }

        #endregion

        #region 水平角

        /// <summary>今の視準方向の水平角を ha にします（オフセットを合わせる）。</summary>
        public static bool SetHAngle(double ha)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.HAngleOffset = ha - SimulatedInstrument.RawHAngle(SimulatedInstrument.ReadSettings());
                return true;
            }
        }

        /// <summary>水平角に rotateAngle を足し込みます。</summary>
        public static bool RotateHAngle(double rotateAngle)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.HAngleOffset += rotateAngle;
                return true;
            }
        }

        /// <summary>水平角のオフセットをセットします。</summary>
        public static bool SetHAngleOffset(double haOffset)
        {
            lock (SimulatedInstrument.Sync)
            {
                SimulatedInstrument.HAngleOffset = haOffset;
                return true;
            }
        }

        /// <summary>水平角のオフセットを取得します。</summary>
        public static bool GetHAngleOffset(out double haOffset)
        {
            lock (SimulatedInstrument.Sync)
            {
                haOffset = SimulatedInstrument.HAngleOffset;
                return true;
            }
        }

        #endregion
    }
}
