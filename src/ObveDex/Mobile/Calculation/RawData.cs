using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// Turns an observation (slope distance, vertical angle) into a horizontal distance and a
    /// height difference. The corrections are one setting for the whole program (static), set
    /// from the job (Station.ReadCorrection).
    ///   球差・屈折補正: hd - (1 - k)·hd·vd / 2R,  vd + (1 - k)·hd² / 2R
    ///   投影補正:       hd·R / (R + H)   H = 視準線の平均の高さ (高さが不明なら補正しない)
    ///   縮尺補正:       hd·ScaleFactor
    /// </summary>
    public static class RawData
    {
        /// <summary>
        /// 地球の平均曲率半径 (m)
        /// </summary>
        private const double EarthRadius = 6370000.0;

        /// <summary>球差・屈折補正の有無</summary>
        public static bool CorrectionCurvatureRefraction { get; set; }

        /// <summary>投影(標高)補正の有無</summary>
        public static bool CorrectionProjection { get; set; }

        /// <summary>縮尺補正の有無</summary>
        public static bool CorrectionScale { get; set; }

        /// <summary>屈折係数 k (CorrectionPrmIO の既定値と同じ 0.133)</summary>
        public static Distance CurvatureRefractionParameter { get; set; } = (Distance)0.133;

        /// <summary>縮尺係数</summary>
        public static double ScaleFactor { get; set; } = 1.0;

        /// <summary>
        /// 天頂角 (0～π)。望遠鏡反転 (π を超える鉛直角) は 2π - va。
        /// </summary>
        public static double CalcZenithVA(Angle va)
        {
            return (va > Math.PI) ? (2.0 * Math.PI - va) : (double)va;
        }

        /// <summary>
        /// 補正なしの水平距離 sd·sin(天頂角)
        /// </summary>
        public static Distance CalcHorizontalRawDistance(Distance sd, Angle va)
        {
            if (!sd.HasValue || !va.HasValue)
            {
                return Distance.DataEmpty;
            }
            return sd * (Distance)Math.Sin(CalcZenithVA(va));
        }

        /// <summary>
        /// 補正なしの水平距離 (CalcHorizontalRawDistance と同じ)
        /// </summary>
        public static Distance CalcHorizontalDistanceWithoutCorr(Distance sd, Angle va)
        {
            return CalcHorizontalRawDistance(sd, va);
        }

        /// <summary>
        /// 補正した水平距離。投影補正の高さは器械点の標高と、視準高を引いた視準点の高さの平均
        /// (器械高は含まない)。
        /// </summary>
        public static Distance CalcHorizontalDistance(Distance sd, Angle va, Distance targetHeight, Distance instrumentZ)
        {
            Distance hd = CalcHorizontalRawDistance(sd, va);
            if (!hd.HasValue)
            {
                return Distance.DataEmpty;
            }
            Distance vd = sd * (Distance)Math.Cos(CalcZenithVA(va));
            return Correct(hd, vd, instrumentZ + (vd - targetHeight) / (Distance)2.0);
        }

        /// <summary>
        /// 器械が出した水平距離 (補正なし) に補正をかける。投影補正の高さは器械点の標高と
        /// 視準線の高低差の半分。
        /// </summary>
        public static Distance SetCorrHorizontalDistance(Distance hdRaw, Distance sd, Angle va, Distance instrumentZ)
        {
            if (!hdRaw.HasValue || !sd.HasValue || !va.HasValue)
            {
                return Distance.DataEmpty;
            }
            Distance vd = sd * (Distance)Math.Cos(CalcZenithVA(va));
            return Correct(hdRaw, vd, instrumentZ + vd / (Distance)2.0);
        }

        /// <summary>
        /// 高低差 sd·cos(天頂角) (球差・屈折補正あり/なし)
        /// </summary>
        public static Distance CalcVerticalDistance(Distance sd, Angle va)
        {
            if (!sd.HasValue || !va.HasValue)
            {
                return Distance.DataEmpty;
            }
            double z = CalcZenithVA(va);
            return CorrectVertical(sd * Math.Cos(z), sd * Math.Sin(z));
        }

        /// <summary>
        /// 器械が出した水平距離を使う高低差: 斜距離と水平距離から求め、符号は鉛直角で決める。
        /// </summary>
        public static Distance CalcVerticalDistanceEx(Distance sd, Angle va, Distance hd)
        {
            if (!sd.HasValue || !va.HasValue || !hd.HasValue)
            {
                return Distance.DataEmpty;
            }
            double vd = Math.Sqrt(Math.Max(sd * sd - hd * hd, 0.0));
            return CorrectVertical((Math.Cos(CalcZenithVA(va)) < 0.0) ? -vd : vd, hd);
        }

        /// <summary>
        /// 水平距離の補正 (球差・屈折、投影、縮尺の順)。height が空なら投影補正をしない。
        /// </summary>
        private static double Correct(double hd, double vd, Distance height)
        {
            if (CorrectionCurvatureRefraction)
            {
                hd -= (1.0 - CurvatureRefractionParameter) * hd * vd / (2.0 * EarthRadius);
            }
            if (CorrectionProjection && height.HasValue)
            {
                hd *= EarthRadius / (EarthRadius + height);
            }
            if (CorrectionScale)
            {
                hd *= ScaleFactor;
            }
            return hd;
        }

        /// <summary>
        /// 高低差の球差・屈折補正
        /// </summary>
        private static double CorrectVertical(double vd, double hd)
        {
            if (CorrectionCurvatureRefraction)
            {
                vd += (1.0 - CurvatureRefractionParameter) * hd * hd / (2.0 * EarthRadius);
            }
            return vd;
        }
    }
}
