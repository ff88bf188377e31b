/*
 * Reduces a grid of horizontal readings, with one column per target and column 0 as the reference,
 * to per-pair sums and differences and to their spreads across pairs. CalcTsuikaiH_Radian converts
 * each Angle to whole tenths of a second through GetSecondAngleWithResolution, which may also snap
 * it to a 5- or 10-second step, and passes the grid to CalcTsuikaiH. That method measures each
 * reading from its row's reference, shifts targets whose readings straddle zero by a full circle,
 * and re-expresses each reading from the target's minimum degree and minute. It then pairs rows 0
 * and 1, 2 and 3, and so on. Null readings drop out of every value built from them, and both
 * returns report TsuikaiStatus.General.
 */
using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// 対回観測計算クラス
    /// </summary>
    /// <remarks></remarks>
    public class CalcTsuikai
    {
        #region 秒表現での1秒
        /// <summary>
        /// 秒表現での1秒
        /// </summary>
        /// <remarks></remarks>
        private const double OneSecond = (1.0 / 3600) * (Math.PI / 180);
        #endregion

        #region 加算水平角を計算計算（ラジアン）
        /// <summary>
        /// 加算水平角を計算計算（ラジアン）
        /// </summary>
        /// <param name="angleArray">水平角Array配列</param>
        /// <param name="DMSResolution">分解能</param>
        /// <param name="result">計算結果</param>
        /// <returns>対回計算結果ステータス</returns>
        /// <remarks></remarks>
        public static TsuikaiStatus CalcTsuikaiH_Radian(Angle[,] angleArray, int DMSResolution, out TsuikaiHResult result)
        {
            result = new TsuikaiHResult();
            // Same shape as the input. Cells whose Angle has no value stay null, so CalcTsuikaiH
            // treats them as missing readings.
            int?[,] angleArrayConvert = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            for (int iPtNum = 0; iPtNum < angleArray.GetLength(0); iPtNum++)
            {
                for (int iTargetNum = 0; iTargetNum < angleArray.GetLength(1); iTargetNum++)
                {
                    angleArrayConvert[iPtNum, iTargetNum] = null;
                    if (angleArray[iPtNum, iTargetNum].HasValue == true)
                    {
                        // Each value becomes an integer count of tenths of a second, so all later
                        // arithmetic is exact integer math.
                        angleArrayConvert[iPtNum, iTargetNum] = GetSecondAngleWithResolution(angleArray[iPtNum, iTargetNum], DMSResolution);
                    }
                }
            }
            // The result built above is replaced through this out parameter, and the status comes
            // straight from CalcTsuikaiH.
            return CalcTsuikaiH(angleArrayConvert, out result);
        }
        #endregion

        #region ラジアン系を機器の分解能に合わせた秒換算の水平角を計算
        /// <summary>
        /// ラジアン系を機器の分解能に合わせた秒換算の水平角を計算
        /// </summary>
        /// <param name="radianAngle">ラジアン系の水平角</param>
        /// <param name="DMSResolution">分解能</param>
        /// <returns>秒に変換された水平角</returns>
        /// <remarks></remarks>
        public static int GetSecondAngleWithResolution(Angle radianAngle, int DMSResolution)
        {
            int baseSecondAngle;
            int answerSecondAngle = 0;
            int digitAngleSec = 0;

            // Dividing by OneSecond, one arc second, gives the angle in seconds, and multiplying
            // by 10 gives tenths. Math.Round on a decimal with zero digits rounds halves to the
            // even neighbour, so 12.5 becomes 12 and 13.5 becomes 14.
            baseSecondAngle = (int)Math.Round((decimal)((double)(radianAngle.Round(AngleUnit.DMS, 0.5) / (Angle)CalcTsuikai.OneSecond) * 10), 0);
            // Resolution 0 or 1 keeps the full tenth-of-a-second value. Any other value snaps to
            // whole seconds on a grid of 5 (resolution 2) or 10 (every other resolution).
            if (DMSResolution == 0 || DMSResolution == 1)
            {
                answerSecondAngle = baseSecondAngle;
            }
            else
            {
                int iBorderValue;
                if (DMSResolution == 2)
                {
                    iBorderValue = 5;
                }
                else
                {
                    iBorderValue = 10;
                }
                // Integer division drops the tenths digit rather than rounding it, so 123459
                // tenths becomes 12345 seconds.
                baseSecondAngle = baseSecondAngle / 10;
                digitAngleSec = baseSecondAngle % iBorderValue;
                // The threshold is 3 for a step of 5 and 5 for a step of 10, which gives
                // round-half-up to the nearest multiple. With step 5, 12348 s leaves remainder 3
                // and rises to 12350, while 12347 leaves 2 and drops to 12345.
                if (digitAngleSec >= (iBorderValue + 1) / 2)
                {
                    answerSecondAngle = baseSecondAngle + (iBorderValue - digitAngleSec);
                }
                else
                {
                    answerSecondAngle = baseSecondAngle - digitAngleSec;
                }
                // Scaling back by 10 keeps the return in tenths of a second, the same unit as the
                // resolution 0 and 1 path.
                answerSecondAngle = answerSecondAngle * 10;
            }
            return answerSecondAngle;
        }
        #endregion

        #region 加算水平角を計算
        /// <summary>
        /// 加算水平角を計算
        /// </summary>
        /// <param name="angleArray">水平角Array配列</param>
        /// <param name="result">計算結果</param>
        /// <returns>対回計算結果ステータス</returns>
        /// <remarks></remarks>
        public static TsuikaiStatus CalcTsuikaiH(int?[,] angleArray, out TsuikaiHResult result)
        {
            // The result arrays are allocated up front so the single-row early return still hands
            // back arrays, all null. The pair arrays get rows/2 rows and one column per
            // non-reference target, so the input needs at least one column.
            result = new TsuikaiHResult();
            result.SrcAngle = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            result.Baikaku = new int?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            result.Kakusa = new int?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            result.BaikatuSa = new int?[angleArray.GetLength(1) - 1];
            result.KansokuSa = new int?[angleArray.GetLength(1) - 1];

            // Zone holds each reading as an angle from the same row's reference reading. ZTd, ZTh
            // and ZTs split it into degrees, minutes and tenths of a second within the minute.
            int?[,] Zone = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            int?[,] ZTd = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            int?[,] ZTh = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            int?[,] ZTs = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];

            for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
                {
                    result.Baikaku[ptNum, targetNum] = null;
                    result.Kakusa[ptNum, targetNum] = null;
                    if (ptNum == 0)
                    {
                        result.BaikatuSa[targetNum] = null;
                        result.KansokuSa[targetNum] = null;
                    }
                }
            }

            for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1); targetNum++)
                {
                    Zone[ptNum, targetNum] = null;
                    ZTd[ptNum, targetNum] = null;
                    ZTh[ptNum, targetNum] = null;
                    ZTs[ptNum, targetNum] = null;
                }
            }
            for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1); targetNum++)
                {
                    if (targetNum == 0)
                    {
                        if (angleArray[ptNum, targetNum].HasValue == true)
                        {
                            // The reference column measured against itself is 0 whenever its
                            // reading is present.
                            Zone[ptNum, targetNum] = 0;
                        }
                    }
                    else
                    {
                        // A target angle needs both the target reading and the same row's
                        // reference reading; otherwise it stays null.
                        if ((angleArray[ptNum, targetNum].HasValue == true) && (angleArray[ptNum, 0].HasValue == true))
                        {
                            int angleSec1;
                            Zone[ptNum, targetNum] = angleArray[ptNum, targetNum] - angleArray[ptNum, 0].Value;
                            angleSec1 = Zone[ptNum, targetNum].Value;
                            // A negative difference gets one full circle (360*60*60*10 tenths)
                            // added. For example, a target at 10° and a reference at 350° give
                            // -340°, which is stored as 20°.
                            if (angleSec1 < 0)
                            {
                                Zone[ptNum, targetNum] = Zone[ptNum, targetNum] + 360 * 60 * 60 * 10;
                            }
                        }
                    }

                    if (Zone[ptNum, targetNum].HasValue == true)
                    {
                        // Example: a Zone of 1234567 tenths (34°17'36.7") gives ZTd 34, ZTh 17 and
                        // ZTs 367, since ZTs is the remainder modulo 600 tenths, one minute.
                        ZTd[ptNum, targetNum] = Zone[ptNum, targetNum] / 60 / 60 / 10;
                        ZTh[ptNum, targetNum] = (Zone[ptNum, targetNum] - ZTd[ptNum, targetNum] * 60 * 60 * 10) / 60 / 10;
                        ZTs[ptNum, targetNum] = Zone[ptNum, targetNum] % (60 * 10);
                    }
                }
            }

            // These hold each reading relative to its target's minimum, with MSd and MSh carrying
            // that minimum's degrees and minutes.
            int?[,] Baikaku = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            int?[,] MSd = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            int?[,] MSh = new int?[angleArray.GetLength(0), angleArray.GetLength(1)];
            for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1); targetNum++)
                {
                    Baikaku[ptNum, targetNum] = null;
                    MSd[ptNum, targetNum] = null;
                    MSh[ptNum, targetNum] = null;
                }
            }

            int?[] ZxMin = new int?[angleArray.GetLength(1) - 1];
            int?[] ZxMax = new int?[angleArray.GetLength(1) - 1];
            for (int i = 0; i < angleArray.GetLength(1) - 1; i++)
            {
                ZxMin[i] = null;
                ZxMax[i] = null;
            }

            // ZxMin ends up holding the smallest reading per target and ZxMax the largest. Both
            // are seeded from the first row that has a value.
            for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
            {
                for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
                {
                    if (Zone[ptNum, targetNum + 1].HasValue == true)
                    {
                        ZxMin[(targetNum)] = Zone[ptNum, targetNum + 1];
                        ZxMax[(targetNum)] = Zone[ptNum, targetNum + 1];
                        break;
                    }
                }
                // Starting at row 1 is enough because the seed already came from the first row
                // holding a value, and a null Zone never replaces the current extreme.
                for (int ptNum = 1; ptNum < angleArray.GetLength(0); ptNum++)
                {
                    if (Zone[ptNum, targetNum + 1].HasValue == true)
                    {
                        if ((Zone[ptNum, targetNum + 1] < ZxMin[(targetNum)]) && (Zone[ptNum, targetNum + 1].HasValue && ZxMin[(targetNum)].HasValue))
                            ZxMin[(targetNum)] = Zone[ptNum, targetNum + 1];
                    }
                    if (Zone[ptNum, targetNum + 1].HasValue == true)
                    {
                        if ((Zone[ptNum, targetNum + 1] > ZxMax[(targetNum)]) && (Zone[ptNum, targetNum + 1].HasValue && ZxMax[(targetNum)].HasValue))
                            ZxMax[(targetNum)] = Zone[ptNum, targetNum + 1];
                    }
                }
            }

            for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
            {
                // A spread over 180° (6480000 tenths) means the target's readings straddle the
                // 0/360 boundary, as 359°59'50" and 0°00'10" do.
                if ((ZxMax[targetNum].HasValue == true && ZxMin[targetNum].HasValue == true) && (System.Math.Abs(ZxMax[targetNum].Value - ZxMin[targetNum].Value) > 360 / 2 * 60 * 60 * 10))
                {
                    ZxMin[targetNum] = null;
                    // Readings below 180° get a full circle added, both in Zone and in the ZTd
                    // degree part, and the minimum is rebuilt over the shifted values. Null
                    // entries compare false and are left alone. In the example, 0°00'10" becomes
                    // 360°00'10" and the minimum becomes 359°59'50".
                    for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
                    {
                        if (Zone[ptNum, targetNum + 1] < 180 * 60 * 60 * 10)
                        {
                            Zone[ptNum, targetNum + 1] = Zone[ptNum, targetNum + 1] + 360 * 60 * 60 * 10;
                            ZTd[ptNum, targetNum + 1] = ZTd[ptNum, targetNum + 1] + 360;
                        }
                        if (Zone[ptNum, targetNum + 1].HasValue == true && (ZxMin[targetNum].HasValue == false || Zone[ptNum, targetNum + 1] < ZxMin[targetNum]))
                        {
                            ZxMin[targetNum] = Zone[ptNum, targetNum + 1];
                        }
                    }
                }
            }

            for (int ptNum = 0; ptNum < angleArray.GetLength(0); ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1); targetNum++)
                {
                    if (targetNum == 0)
                    {
                        if (Zone[ptNum, targetNum].HasValue == true)
                        {
                            Baikaku[ptNum, targetNum] = 0;
                            MSd[ptNum, targetNum] = 0;
                            MSh[ptNum, targetNum] = 0;
                        }
                    }
                    else
                    {
                        // A target reading without a minimum for its column stays null here.
                        if ((Zone[ptNum, targetNum].HasValue == true && ZxMin[targetNum - 1].HasValue == true))
                        {
                            MSd[ptNum, targetNum] = ZxMin[targetNum - 1] / 60 / 60 / 10;
                            MSh[ptNum, targetNum] = (ZxMin[targetNum - 1] - MSd[ptNum, targetNum] * 60 * 60 * 10) / 60 / 10;
                            // Wrapped Zone values carry the added full circle in ZTd, so the
                            // degree part here matches the wrapped minimum.
                            int degreeSec = (ZTd[ptNum, targetNum] - MSd[ptNum, targetNum]).Value * 3600 * 10;
                            // The value is the reading's offset from the minimum's whole degree
                            // and minute, keeping the reading's own seconds, in tenths. A minimum
                            // of 45°12'30.0" and a reading of 45°13'02.0" give 0*36000 + 1*600 +
                            // 20 = 620, that is 62.0 seconds.
                            Baikaku[ptNum, targetNum] = degreeSec + (ZTh[ptNum, targetNum] - MSh[ptNum, targetNum]) * 60 * 10 + ZTs[ptNum, targetNum];
                        }
                    }
                }
            }

            // A single row forms no pair. The returned arrays are then the null-filled ones
            // allocated at the start, and SrcAngle is not Zone.
            if (angleArray.GetLength(0) == 1)
            {
                return TsuikaiStatus.General;
            }

            // offsetTemp holds each pair's sum and offsetTmp0 its difference, with one row per
            // pair of input rows.
            int?[,] offsetTemp = new int?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            int?[,] offsetTmp0 = new int?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            int?[,] offsetTmp1 = new int?[angleArray.GetLength(0) / 2, angleArray.GetLength(1) - 1];
            int?[] MAXOut = new int?[angleArray.GetLength(1) - 1];
            int?[] MINOut = new int?[angleArray.GetLength(1) - 1];
            for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
                {
                    offsetTemp[ptNum, targetNum] = null;
                    offsetTmp0[ptNum, targetNum] = null;
                    offsetTmp1[ptNum, targetNum] = null;
                    MAXOut[targetNum] = null;
                    MINOut[targetNum] = null;
                }
            }

            // Rows 2p and 2p+1 form pair p, so with an odd row count the last row belongs to no
            // pair. Column targetNum+1 skips the reference column.
            for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
            {
                for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
                {
                    // Both readings of the pair must be present, or the pair's sum and difference
                    // stay null. For example, 620 and 600 give a sum of 1220 and a difference of
                    // 20.
                    if ((Baikaku[(ptNum * 2), targetNum + 1].HasValue == true && Baikaku[(ptNum * 2) + 1, targetNum + 1].HasValue) == true)
                    {
                        offsetTemp[(ptNum), targetNum] = Baikaku[(ptNum * 2), targetNum + 1] + Baikaku[(ptNum * 2) + 1, targetNum + 1];
                        offsetTmp0[(ptNum), targetNum] = Baikaku[(ptNum * 2), targetNum + 1] - Baikaku[(ptNum * 2) + 1, targetNum + 1];
                    }
                }
            }

            int?[] CL = new int?[angleArray.GetLength(1) - 1];
            int?[] CL_0 = new int?[angleArray.GetLength(1) - 1];
            int?[] CL_1 = new int?[angleArray.GetLength(1) - 1];
            int?[] CL_2 = new int?[angleArray.GetLength(1) - 1];
            for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
            {
                CL[targetNum] = null;
                CL_0[targetNum] = null;
                CL_1[targetNum] = null;
                CL_2[targetNum] = null;
            }

            // temp counts, per target, how many pairs produced a sum; int elements start at 0.
            int[] temp = new int[angleArray.GetLength(1) - 1];

            for (int targetNum = 0; targetNum < angleArray.GetLength(1) - 1; targetNum++)
            {
                for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
                {
                    if (offsetTemp[ptNum, targetNum].HasValue == true)
                    {
                        temp[(targetNum)] = temp[(targetNum)] + 1;
                    }
                }

                // A spread needs at least two pairs, so zero or one valid pair leaves both spreads
                // null for that target.
                if (temp[(targetNum)] == 0 || temp[(targetNum)] == 1)
                {
                    MAXOut[(targetNum)] = null;
                    MINOut[(targetNum)] = null;
                    continue;
                }
                else
                {
                    // The first valid pair seeds all four extremes: CL and CL_0 track the largest
                    // and smallest sum, CL_1 and CL_2 the largest and smallest difference.
                    for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
                    {
                        if (offsetTemp[ptNum, targetNum].HasValue == true)
                        {
                            CL[(targetNum)] = offsetTemp[ptNum, targetNum];
                            CL_0[(targetNum)] = offsetTemp[ptNum, targetNum];
                            CL_1[(targetNum)] = offsetTmp0[ptNum, targetNum];
                            CL_2[(targetNum)] = offsetTmp0[ptNum, targetNum];
                            break;
                        }
                    }
                    for (int ptNum = 0; ptNum < angleArray.GetLength(0) / 2; ptNum++)
                    {
                        if (offsetTemp[ptNum, targetNum].HasValue == true)
                        {
                            if (offsetTemp[ptNum, targetNum] > CL[(targetNum)] && (offsetTemp[ptNum, targetNum] != null && CL[(targetNum)] != null))
                            {
                                CL[(targetNum)] = offsetTemp[ptNum, targetNum];
                            }
                            if (offsetTemp[ptNum, targetNum] < CL_0[(targetNum)] && (offsetTemp[ptNum, targetNum] != null && CL_0[(targetNum)] != null))
                            {
                                CL_0[(targetNum)] = offsetTemp[ptNum, targetNum];
                            }

                            if (offsetTmp0[ptNum, targetNum] > CL_1[(targetNum)] && (offsetTmp0[ptNum, targetNum] != null && CL_1[(targetNum)] != null))
                            {
                                CL_1[(targetNum)] = offsetTmp0[ptNum, targetNum];
                            }
                            if (offsetTmp0[ptNum, targetNum] < CL_2[(targetNum)] && (offsetTmp0[ptNum, targetNum] != null && CL_2[(targetNum)] != null))
                            {
                                CL_2[(targetNum)] = offsetTmp0[ptNum, targetNum];
                            }
                        }
                    }
                    // Each spread is max minus min across pairs. Sums of 1220, 1232 and 1226 give
                    // 12, and differences of 20, 14 and 17 give 6.
                    MAXOut[(targetNum)] = CL[(targetNum)] - CL_0[(targetNum)];
                    MINOut[(targetNum)] = CL_1[(targetNum)] - CL_2[(targetNum)];
                }
            }

            // SrcAngle returns Zone after any full-circle shift, so entries for a straddling
            // target can exceed 360°.
            result.SrcAngle = Zone;
            result.Baikaku = offsetTemp;
            result.Kakusa = offsetTmp0;
            result.BaikatuSa = MAXOut;
            result.KansokuSa = MINOut;

            return TsuikaiStatus.General;
        }
        #endregion

        public static void TestProgram()
        {
        }
    }
}
