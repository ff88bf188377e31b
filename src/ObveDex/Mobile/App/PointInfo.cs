/*
 * Holds one known point for the station-setup calculation: its coordinate, its observation and the
 * residual filled in later. The three properties are recomputed from rawDataInfo on every read, so
 * edits to the observation show immediately.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 器械設置計算に渡す既知点1点分の情報（既知座標・観測値・計算後の残差）
    /// </summary>
    class PointInfo
    {
        // 既知点座標
        public Coordinate coordinate;

        // 既知点の観測値（水平角・鉛直角・斜距離・目標高）
        public RawDataInfoHaVaSdHt rawDataInfo = new RawDataInfoHaVaSdHt();

        // 計算後の残差（StationPosition が設定する）
        public ResectionResidual resectionRegidual;

        /// <summary>
        /// 観測値の水平距離（斜距離と鉛直角から、補正なし）
        /// </summary>
        public Distance HorizontalDistance
        {
            // Uses the uncorrected reduction of the slope distance.
            get { return Calculation.RawData.CalcHorizontalDistanceWithoutCorr(rawDataInfo.Sd, rawDataInfo.Va); }
        }

        /// <summary>
        /// 観測値の高低差（斜距離と鉛直角から）
        /// </summary>
        public Distance VerticalDistance
        {
            get { return Calculation.RawData.CalcVerticalDistance(rawDataInfo.Sd, rawDataInfo.Va); }
        }

        /// <summary>
        /// 観測値の水平角（望遠鏡反転時は180度回した正位の値）
        /// </summary>
        public Angle HorizontalAngle
        {
            get
            {
                Angle ha = rawDataInfo.Ha;
                // A Va above π marks the reversed face: Ha 200° with Va 270° gives 380°, passed
                // through Angle.Normalization. An empty Va leaves Ha as it is.
                if (rawDataInfo.Va.HasValue && (double)rawDataInfo.Va > Math.PI)
                {
                    ha = Angle.Normalization(ha + (Angle)Math.PI);
                }
                return ha;
            }
        }
    }
}
