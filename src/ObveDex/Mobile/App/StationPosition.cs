/*
 * Computes the instrument station position and the horizontal-angle correction from observations
 * to known points. Each observation becomes a local plane vector, N = HD·cos HA and E = HD·sin HA.
 * Resection fits a rotation plus translation mapping these vectors onto the known coordinates by
 * least squares about their centroids. The known-line method takes the rotation from two points
 * and the translation from the first. Station elevation comes from PointStationZ per point,
 * averaged where available, and bad or too few inputs throw BaseException with the station-setup
 * warning.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 既知点の観測値から器械点の座標と水平角の補正量を求める。
    /// 方位角 = 観測水平角 + deltaHA（北から時計回り、N = HD・cos、E = HD・sin）。
    /// </summary>
    static class StationPosition
    {
        /// <summary>
        /// 後方交会（2点以上の既知点を測距で観測）。器械点と回転角を最小二乗で求め、各既知点の残差を
        /// pts[i].resectionRegidual に設定する。
        /// </summary>
        /// <param name="pts">既知点と観測値</param>
        /// <param name="heightInstrument">器械高</param>
        public static ResectionResult CalcResection(PointInfo[] pts, Distance heightInstrument)
        {
            // A null array counts as empty; the loop is skipped and the n < 2 check throws.
            int n = (pts == null) ? 0 : pts.Length;
            double[] ln = new double[n];
            double[] le = new double[n];
            double ln0 = 0.0, le0 = 0.0, kn0 = 0.0, ke0 = 0.0;
            for (int i = 0; i < n; i++)
            {
                // Throws for a null point or one missing N, E, HA or HD, before anything is
                // accumulated.
                CheckPoint(pts[i]);
                double ha = pts[i].HorizontalAngle;
                double hd = pts[i].HorizontalDistance;
                // Example: HA = 90° and HD = 10 give ln ≈ 0, le = 10.
                ln[i] = hd * Math.Cos(ha);
                le[i] = hd * Math.Sin(ha);
                ln0 += ln[i];
                le0 += le[i];
                kn0 += pts[i].coordinate.N;
                ke0 += pts[i].coordinate.E;
            }
            // Fewer than two points cannot fix a rotation; this also keeps n = 0 from reaching the
            // divisions below.
            if (n < 2)
            {
                throw new BaseException(Properties.Resources.WarMes_StationSetup);
            }
            ln0 /= n; le0 /= n; kn0 /= n; ke0 /= n;

            // 回転角（観測系の重心まわりのベクトルを既知座標系へ合わせる）
            double sumCross = 0.0, sumDot = 0.0;
            for (int i = 0; i < n; i++)
            {
                double dln = ln[i] - ln0, dle = le[i] - le0;
                double dkn = pts[i].coordinate.N - kn0, dke = pts[i].coordinate.E - ke0;
                // Cross and dot products of the centred local and known vectors; atan2 of their
                // sums is the least-squares rotation. Example: centred local (N, E) = (1, 0) and
                // known (0, 1) give cross 1, dot 0, so phi = 90°.
                sumCross += dln * dke - dle * dkn;
                sumDot += dln * dkn + dle * dke;
            }
            double phi = Angle.Normalization((Angle)Math.Atan2(sumCross, sumDot));
            double cos = Math.Cos(phi), sin = Math.Sin(phi);

            // 器械点
            double tn = kn0 - (ln0 * cos - le0 * sin);
            double te = ke0 - (ln0 * sin + le0 * cos);
            // Elevation is independent of the plane fit and may be DataEmpty.
            Distance tz = CalcStationZ(pts, heightInstrument);

            // 残差と標準偏差
            double sumSq = 0.0, sumZ = 0.0;
            int countZ = 0;
            for (int i = 0; i < n; i++)
            {
                // Position of point i predicted from the fitted station and rotation; its distance
                // from the known coordinate is the plane misfit.
                double pn = tn + ln[i] * cos - le[i] * sin;
                double pe = te + ln[i] * sin + le[i] * cos;
                double dn = pts[i].coordinate.N - pn, de = pts[i].coordinate.E - pe;
                sumSq += dn * dn + de * de;

                ResectionResidual residual = new ResectionResidual();
                // Vector from the fitted station to the known point, used for the angle and
                // distance residuals.
                double kn = pts[i].coordinate.N - tn, ke = pts[i].coordinate.E - te;
                Angle az = Angle.Normalization((Angle)Math.Atan2(ke, kn));
                Angle gap = Angle.Normalization(az - (pts[i].HorizontalAngle + phi));
                // Gaps above π are shifted by −2π, so 359° reads as −1°.
                if ((double)gap > Math.PI)
                {
                    gap = gap - (Angle)(Math.PI * 2.0);
                }
                residual.haGap = gap;
                // Positive when the fitted station-to-point distance exceeds the observed
                // horizontal distance.
                residual.hdGap = Math.Sqrt(kn * kn + ke * ke) - pts[i].HorizontalDistance;
                Distance zi = PointStationZ(pts[i], heightInstrument);
                // Points lacking elevation data get DataEmpty and are left out of the Z
                // statistics.
                if (zi.HasValue && tz.HasValue)
                {
                    residual.vdgap = (Distance)((double)zi - (double)tz);
                    sumZ += residual.vdgap * residual.vdgap;
                    countZ++;
                }
                else
                {
                    residual.vdgap = Distance.DataEmpty;
                }
                pts[i].resectionRegidual = residual;
            }

            ResectionResult result = new ResectionResult();
            result.tsPos = new Coordinate((Distance)tn, (Distance)te, tz);
            result.deltaHA = (Angle)phi;
            // deltaHA and dphi both carry phi; azimuth = observed HA + deltaHA.
            result.dphi = phi;
            // 2点では冗長がないため 0
            result.sigma = (2 * n > 3) ? Math.Sqrt(sumSq / (2 * n - 3)) : 0.0;
            // sigma uses 2n − 3 degrees of freedom (two coordinates per point, three unknowns); n
            // = 3 gives sqrt(sumSq / 3). The plane deviation sigma / sqrt(n) is used for both N
            // and E.
            double stdPos = result.sigma / Math.Sqrt(n);
            // Sample deviation of the vdgap values about their mean; one elevation gives Zero,
            // none gives DataEmpty.
            result.stdDeviation = new Coordinate((Distance)stdPos, (Distance)stdPos,
                (countZ > 1) ? (Distance)Math.Sqrt(sumZ / (countZ - 1)) : (countZ == 1 ? Distance.Zero : Distance.DataEmpty));
            return result;
        }

        /// <summary>
        /// 既知線（第1既知点と第2既知点の方向）による器械設置。
        /// </summary>
        /// <param name="pts">第1・第2既知点と観測値（第2点の座標は deltaHA が無いときのみ使う）</param>
        /// <param name="deltaHA">第1既知点から第2既知点への方位角（角度入力時）。座標入力時は DataEmpty。</param>
        /// <param name="heightInstrument">器械高</param>
        public static KnownLineResult CalcKnownLine(PointInfo[] pts, Angle deltaHA, Distance heightInstrument)
        {
            if (pts == null || pts.Length < 2)
            {
                throw new BaseException(Properties.Resources.WarMes_StationSetup);
            }
            // pts[0] needs full plane data; for pts[1] only the observation is required here, its
            // coordinates being checked only when no azimuth is given.
            CheckPoint(pts[0]);
            double ha1 = pts[0].HorizontalAngle, hd1 = pts[0].HorizontalDistance;
            double ha2 = pts[1].HorizontalAngle, hd2 = pts[1].HorizontalDistance;
            if (!pts[1].rawDataInfo.Ha.HasValue || !pts[1].HorizontalDistance.HasValue)
            {
                throw new BaseException(Properties.Resources.WarMes_StationSetup);
            }
            double l1n = hd1 * Math.Cos(ha1), l1e = hd1 * Math.Sin(ha1);
            double l2n = hd2 * Math.Cos(ha2), l2e = hd2 * Math.Sin(ha2);
            // Two observations at the same local position (within 1e-9) give no direction to match
            // the line against.
            if (Math.Abs(l2n - l1n) < 1e-9 && Math.Abs(l2e - l1e) < 1e-9)
            {
                throw new BaseException(Properties.Resources.WarMes_StationSetup);
            }

            // 既知線の方位角
            double azLine;
            if (deltaHA.HasValue)
            {
                azLine = deltaHA;
            }
            else
            {
                if (!pts[1].coordinate.N.HasValue || !pts[1].coordinate.E.HasValue)
                {
                    throw new BaseException(Properties.Resources.WarMes_StationSetup);
                }
                // atan2(ΔE, ΔN) gives azimuth clockwise from north; ΔN = 0, ΔE = 5 gives 90°.
                azLine = Math.Atan2(pts[1].coordinate.E - pts[0].coordinate.E, pts[1].coordinate.N - pts[0].coordinate.N);
            }
            double azLocal = Math.Atan2(l2e - l1e, l2n - l1n);
            // phi turns the local first-to-second direction onto the known line azimuth.
            double phi = Angle.Normalization((Angle)(azLine - azLocal));
            double cos = Math.Cos(phi), sin = Math.Sin(phi);

            // Anchored on the first point alone: station = P1 − R·l1; the second point's distance
            // affects only the direction.
            double tn = pts[0].coordinate.N - (l1n * cos - l1e * sin);
            double te = pts[0].coordinate.E - (l1n * sin + l1e * cos);

            KnownLineResult result = new KnownLineResult();
            // Elevation here comes from the first point only, not an average.
            result.tsPos = new Coordinate((Distance)tn, (Distance)te, PointStationZ(pts[0], heightInstrument));
            result.deltaHA = (Angle)phi;
            return result;
        }

        // 観測値と既知座標（平面）がそろっていること
        private static void CheckPoint(PointInfo pt)
        {
            // The null test comes first, so short-circuiting keeps pt.coordinate from being read
            // on null.
            if (pt == null || !pt.coordinate.N.HasValue || !pt.coordinate.E.HasValue
                || !pt.rawDataInfo.Ha.HasValue || !pt.HorizontalDistance.HasValue)
            {
                throw new BaseException(Properties.Resources.WarMes_StationSetup);
            }
        }

        // 1点の既知標高から求めた器械点標高（既知Z - 高低差 + 目標高 - 器械高）
        private static Distance PointStationZ(PointInfo pt, Distance heightInstrument)
        {
            Distance vd = pt.VerticalDistance;
            Distance th = pt.rawDataInfo.Ht;
            if (!pt.coordinate.Z.HasValue || !vd.HasValue || !th.HasValue || !heightInstrument.HasValue)
            {
                return Distance.DataEmpty;
            }
            // Example: Z 100.000, vd 2.000, target 1.500, instrument 1.600 give 100 − 2 + 1.5 −
            // 1.6 = 97.900.
            return (Distance)((double)pt.coordinate.Z - (double)vd + (double)th - (double)heightInstrument);
        }

        // 標高のある既知点の平均による器械点標高
        private static Distance CalcStationZ(PointInfo[] pts, Distance heightInstrument)
        {
            double sum = 0.0;
            int count = 0;
            foreach (PointInfo pt in pts)
            {
                Distance z = PointStationZ(pt, heightInstrument);
                if (z.HasValue)
                {
                    sum += z;
                    count++;
                }
            }
            // Mean over points with an elevation; none gives DataEmpty.
            return (count > 0) ? (Distance)(sum / count) : Distance.DataEmpty;
        }
    }
}
