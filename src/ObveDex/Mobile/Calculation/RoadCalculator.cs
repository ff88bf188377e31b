/*
 * Converts between road stations (cumulative distance along a horizontal alignment of straight,
 * circular and clothoid elements) and plan coordinates, and computes profile elevations from PVI
 * points. CalcCoordinate finds the element that holds a station, builds the centre-line point and
 * tangent, takes the elevation from CalcElevation, and then offsets the point at right angles to
 * the tangent. SearchPoint works the other way: it projects a target coordinate onto each element
 * in a station range, and onto straight extensions beyond either end, and keeps the candidate with
 * the smallest absolute offset. Both smooth the tangent at element joints and across very short
 * straights through CalcMiddleAngle and CalcMiddleAngleShortLine. Element lists are read in order,
 * with the first entry as the alignment start and the last as its end; FindElementPnt resolves
 * each element's start and end point IDs.
 */
using System;
using System.Collections.Generic;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using System.Linq;

namespace ObveDex.Mobile.Calculation
{
    public static class RoadCalculator
    {
        /// <summary>
        /// Check the lower limitation of LineElement.Length
        /// </summary>
        private const double MinuteDistLimitation = 0.005; // 0.005 m

        /// <summary>
        /// 累加距離から座標(中心線)を計算
        /// </summary>
        /// <param name="cumulativeDist">累加距離</param>
        /// <param name="offset">オフセット距離</param>
        /// <param name="elementPntList">構成点リスト</param>
        /// <param name="gmElementList">構成要素リスト</param>
        /// <param name="pviList">ＶＰＩリスト</param>
        /// <param name="alignment">外回り(最急)=True内回り(最良)=Flase未選択=Null</param>
        /// <returns></returns>
        public static RoadPositionInfo CalcCoordinate(Distance cumulativeDist, Distance offset
                                                    , List<DbElementPnt> elementPntList
                                                    , List<DbGmElement> gmElementList
                                                    , List<DbPVIPnt> pviList, Boolean? alignment
                                                    , Boolean xSectChg )
        {
            // An unset station or a missing element list yields null; a null pviList only leaves
            // the elevation empty.
            if (cumulativeDist == Distance.DataEmpty || elementPntList == null || gmElementList == null)
            {
                return null;
            }

            RoadPositionInfo result = new RoadPositionInfo();
            result.CumulativeDist = cumulativeDist;
            result.OffsetDist = offset;
            // The centre point is built as base (n, e) plus dX along bearing direction, while
            // tangentLineAngle separately drives the side offset at the end; revScale marks a
            // clothoid evaluated from its far end.
            double n = 0, e = 0, direction = 0;
            double dX = 0, tangentLineAngle = 0;
            Boolean revScale = false;

            // 始点または終点が累加距離外の場合
            DbGmElement startElem = gmElementList[0];
            Distance startCumulativeDist = startElem.CumulativeDist;
            DbGmElement endElem = gmElementList[gmElementList.Count - 1];
            Distance endCumulativeDist = endElem.CumulativeDist
                                            + endElem.Length;
            // Before the first element the point is extrapolated along that element's start
            // tangent with a negative dX; for example, station 95 with the start at 100 gives dX =
            // -5, so the point lies 5 m behind the start point.
            if ((double)cumulativeDist < (double)startCumulativeDist)
            {
                DbElementPnt startPnt = FindElementPnt(elementPntList, startElem.StartPntID);

                n = startPnt.CoordValue.N;
                e = startPnt.CoordValue.E;
                dX = cumulativeDist - startCumulativeDist;
                result.TangentLineAngle = result.TangentPureAngle
                    = tangentLineAngle = direction
                    = startElem.TangentAngle;
            }
            else if ((double)cumulativeDist > (double)endCumulativeDist)
            {
                // Past the end, the line continues straight from the last end point along that
                // element's tangent at its full length, so a closing curve is extended by its exit
                // tangent.
                DbElementPnt startPnt = FindElementPnt(elementPntList, endElem.StartPntID);
                DbElementPnt endPnt = FindElementPnt(elementPntList, endElem.EndPntID);

                n = endPnt.CoordValue.N;
                e = endPnt.CoordValue.E;
                dX = cumulativeDist - endCumulativeDist;
                LineElement lineElement = endElem.CreateLineElement();
                result.TangentLineAngle = result.TangentPureAngle
                    = tangentLineAngle = direction
                    = lineElement.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, lineElement.Length);
            }
            else
            {
                DbElementPnt startPnt = null;
                DbElementPnt endPnt = null;
                LineElement specElem = null;
                int specIndex = 0;
                // Takes the first element whose rounded end station plus 0.5 mm reaches the
                // station, and specIndex ends on it; for example, an element ending at 120 accepts
                // stations up to 120.0005 before the next element is used.
                foreach (DbGmElement gmElem in gmElementList)
                {
                    Distance toleranceDist
                        = Distance.Round(gmElem.CumulativeDist + gmElem.Length, DistanceUnit.Meter, 0.0001)
                            + 0.0005;
                    if ((double)cumulativeDist <= (double)toleranceDist)
                    {
                        startPnt = FindElementPnt(elementPntList, gmElem.StartPntID);
                        endPnt = FindElementPnt(elementPntList, gmElem.EndPntID);
                        specElem = gmElem.CreateLineElement();
                        break;
                    }

                    ++specIndex;
                }

                switch (specElem.LineType)
                {
                    // Straight: the base is the start point, the bearing is the start-to-end
                    // chord, dX is the distance from the element start, and the tangent equals
                    // that bearing.
                    case LineElementType.StraightLine:
                        n = startPnt.CoordValue.N;
                        e = startPnt.CoordValue.E;
                        direction = startPnt.CoordValue.CalcDirectionAngle(endPnt.CoordValue);
                        dX = cumulativeDist - specElem.CumulativeDist;
                        result.TangentLineAngle = result.TangentPureAngle
                            = tangentLineAngle = direction;
                        break;

                    case LineElementType.CurveLine:
                        CurveLine circle = (CurveLine)specElem;
                        // 偏角(β)＝弧長(ℓ)／(2×r)
                        double deflectionAngle = circle.Length / (2d * circle.Radius);
                        // 弦の方位角(φ)＝atan( XM / YM )
                        double circleAzimuth = startPnt.CoordValue.CalcDirectionAngle(endPnt.CoordValue);
                        // 弧の偏角(θ)＝ｄX／(2×r)
                        double arcDeflectionAngle = (cumulativeDist - circle.CumulativeDist) / (2d * circle.Radius);
                        // Right-hand curves use +1 and left-hand curves use -1 (azimuths grow
                        // clockwise), so one formula serves both turning directions.
                        double circleReverseSign = (circle.Direction == DirectionType.CW) ? 1 : -1;
                        // The point is reached along the chord from the start point: a chord to
                        // arc length dX has length 2r·sin θ and bearing φ − (β − θ)·sign; for
                        // example, r = 100, arc 20 and dX = 10 give β = 0.1, θ = 0.05 and a chord
                        // of about 9.996.
                        n = startPnt.CoordValue.N;
                        e = startPnt.CoordValue.E;
                        // φ－(β－θ) [SL]or[SR]
                        direction = circleAzimuth - (deflectionAngle - arcDeflectionAngle) * circleReverseSign;
                        // 2・r・(|sin・θ|)
                        dX = 2d * circle.Radius * Math.Sin(arcDeflectionAngle);
                        // The tangent turns by twice the chord deflection, so it runs from φ − β
                        // at the element start (dX = 0) to φ + β at the end, scaled by sign.
                        result.TangentLineAngle = result.TangentPureAngle
                            = tangentLineAngle = circleAzimuth - (deflectionAngle - 2 * arcDeflectionAngle) * circleReverseSign;
                        break;

                    case LineElementType.ClothoidCurveLine:
                        ClothoidCurveLine Clothoid = (ClothoidCurveLine)specElem;
                        double deltaX = cumulativeDist - Clothoid.CumulativeDist;
                        Coordinate oldOrigin;       // 回旋線の始点座標が旧円の中心
                        Coordinate newOrigin;       // 回旋線の終点座標が新円の中心
                        double oldRadius;           // 回旋線の始点半径
                        double newRadius;           // 回旋線の終点半径
                        DirectionType oldDirection; // 回旋線の始点進行方向
                        // Puts the "old" side at the flatter end, with a radius of 0 read as a
                        // straight: the forward case applies when the start radius is 0 or larger
                        // than a non-zero end radius, and otherwise the spiral is evaluated from
                        // its end.
                        if (Clothoid.StartRadius == 0
                         || (Clothoid.EndRadius != 0
                            && Clothoid.StartRadius > Clothoid.EndRadius))
                        {
                            oldOrigin = startPnt.CoordValue;
                            oldRadius = Clothoid.StartRadius;
                            newOrigin = endPnt.CoordValue;
                            newRadius = Clothoid.EndRadius;
                            oldDirection = Clothoid.Direction;
                            revScale = false;
                        }
                        else
                        {
                            oldOrigin = endPnt.CoordValue;
                            oldRadius = Clothoid.EndRadius;
                            newOrigin = startPnt.CoordValue;
                            newRadius = Clothoid.StartRadius;
                            oldDirection = (Clothoid.Direction == DirectionType.CCW) ? DirectionType.CW : DirectionType.CCW;
                            // The local tangentLineAngle used for the offset stays in the reversed
                            // direction (π is added only to the result fields), so the offset is
                            // negated to keep it on the correct side.
                            offset *= -1;   // 偏心距離反転

                            // For example, a 60 m spiral with the station 15 m into it gives
                            // deltaX = 45, measured back from the end.
                            deltaX = Clothoid.Length - deltaX;

                            revScale = true;
                        }
                        double circleReverseSign1 = (oldDirection == DirectionType.CW) ? 1 : -1;
                        // For a clothoid A² = R·L, so A²/R is the arc length from zero curvature
                        // to radius R.
                        double A2 = Clothoid.A * Clothoid.A;
                        // 旧円があるベクトル
                        if (oldRadius != 0)
                        {
                            // When the old end lies on a circle, oldOrigin is replaced by what
                            // CalcOrigin returns and deltaX is lengthened by the spiral length up
                            // to oldRadius; for example, A = 100 and oldRadius = 200 add 50 m.
                            oldOrigin = ClothoidCurveLine.CalcOrigin(
                                            oldOrigin, oldRadius, newOrigin, newRadius, Clothoid.A, oldDirection);

                            // DX (回旋線始点座標から求めたい点までの弧の長さ)が、A2/RS の値よりも大きい場合、
                            // RS を半径とした、円の移動量を加えることで、DX が、R ～ A2/R の範囲にする。
                            deltaX += A2 / oldRadius;
                        }

                        // 二点間を結ぶ線分の方位(旧円中心点を基準に考える)
                        double targetPointsDirection = oldOrigin.CalcDirectionAngle(newOrigin);

                        // The polar angle of the new end in the spiral's local frame, compared
                        // with the real bearing targetPointsDirection, gives the rotation that
                        // maps local polar angles onto plan bearings.
                        Coordinate newRadiusDirection = ClothoidCurveLine.CalcPolarCoordinate(newRadius, Clothoid.A);
                        double newPolarAngle = Math.Atan2(newRadiusDirection.E, newRadiusDirection.N);

                        n = oldOrigin.N;
                        e = oldOrigin.E;

                        if (deltaX != 0)
                        {
                            // The radius at arc length deltaX is A²/deltaX.
                            double oldRadius2 = A2 / deltaX;
                            // 旧円半径ベクトルに対する極座標
                            Coordinate oldPolarPoint = ClothoidCurveLine.CalcPolarCoordinate(oldRadius2, Clothoid.A);
                            // deltaX/(2R) is the spiral's tangent deflection τ = L/(2R) at the
                            // point.
                            double maxRadius = deltaX / (oldRadius2 * 2);
                            double oldPolarAngle = Math.Atan2(oldPolarPoint.E, oldPolarPoint.N);
                            // Because the polar angle is atan2(E, N), dividing E by its sine gives
                            // √(N² + E²), the chord length from the origin to the point.
                            dX = oldPolarPoint.E * (1 / Math.Sin(oldPolarAngle));                           //[PT]
                            // The point's chord bearing is the origin-to-new-end bearing rotated
                            // back by the polar-angle difference, with the direction sign applied.
                            direction = targetPointsDirection - (newPolarAngle - oldPolarAngle) * circleReverseSign1;    //[SL]

                            // The tangent on the spiral uses the same rotation with τ in place of
                            // the point's polar angle.
                            tangentLineAngle
                                = targetPointsDirection - (newPolarAngle - maxRadius) * circleReverseSign1;  //[SL],[SR] 回旋線上での接戦方位
                        }
                        else
                        {
                            // A zero deltaX puts the point on the spiral origin itself, where τ is
                            // 0, so the chord bearing and the tangent coincide.
                            dX = 0;
                            direction = targetPointsDirection - newPolarAngle * circleReverseSign1;     //[SL]
                            tangentLineAngle
                                = targetPointsDirection - newPolarAngle * circleReverseSign1;           //[SR]
                        }

                        // A spiral evaluated from its end yields a tangent against the direction
                        // of travel, and adding π turns it forward.
                        result.TangentLineAngle = result.TangentPureAngle = tangentLineAngle + ((revScale) ? Math.PI : 0);
                        break;
                }

                // A straight shorter than MinuteDistLimitation gives an unreliable bearing, so its
                // tangent is taken from the neighbouring elements instead.
                if (specElem.LineType == LineElementType.StraightLine
                 && specElem.Length < MinuteDistLimitation)
                {

                    result.TangentPureAngle = result.TangentLineAngle =
                        tangentLineAngle = CalcMiddleAngleShortLine(specIndex, result, gmElementList, elementPntList);

                    if (revScale)
                    {
                        offset *= -1;   // 偏心距離反転
                    }
                }
                else if (specIndex + 1 < gmElementList.Count)
                {
                    // When the station lies within ±0.5 mm of the element end and the next
                    // element's tangent differs once rounded, the reported tangent becomes the
                    // bisector of the incoming and outgoing tangents, so an offset at a kink
                    // follows the bisector.
                    Distance specEndCumulativeDist = Distance.Round(specElem.CumulativeDist + specElem.Length, DistanceUnit.Meter, 0.0001);
                    if ((double)(specEndCumulativeDist - 0.0005) <= (double)cumulativeDist
                     && (double)cumulativeDist <= (double)(specEndCumulativeDist + 0.0005))
                    {
                        if (Angle.Round(gmElementList[specIndex + 1].TangentAngle.Normalization()
                                          - result.TangentLineAngle.Normalization(), AngleUnit.Radian, 1d)
                            != (Angle)0)
                        {
                            Angle preveisTangentAngle = result.TangentLineAngle;
                            Angle nextTangentAngle = gmElementList[specIndex + 1].TangentAngle;
                            // If the next element is itself a short straight, its smoothed angle
                            // is used when it has a successor; otherwise the current tangent is
                            // kept.
                            if (gmElementList[specIndex + 1].LineType == LineElementType.StraightLine
                             && gmElementList[specIndex + 1].Length < MinuteDistLimitation)
                            {
                                if (specIndex + 2 < gmElementList.Count)
                                {
                                    nextTangentAngle = CalcMiddleAngleShortLine(specIndex + 1, result, gmElementList, elementPntList);
                                }
                                else
                                {
                                    nextTangentAngle = result.TangentLineAngle;
                                }
                            }
                            // Only TangentLineAngle changes here; TangentPureAngle keeps the
                            // element's own tangent, and the local copy feeds the offset.
                            result.TangentLineAngle = tangentLineAngle
                                = CalcMiddleAngle(preveisTangentAngle, nextTangentAngle);

                            if (revScale)
                            {
                                // The bisector is built from the forward-facing result angle, so
                                // the offset negated for a reversed spiral is restored.
                                offset *= -1;   // 偏心距離反転
                            }
                        }
                    }
                }
            }

            // With no PVI list, DataEmpty is stored as the Z of the centre point.
            double elevation = pviList == null ? Distance.DataEmpty : CalcElevation(cumulativeDist, pviList, xSectChg);

            // North goes with cosine and east with sine, so bearings run clockwise from north; for
            // example, direction 0 and dX 10 give a point 10 m north of the base.
            double ctN = n + dX * Math.Cos(direction);
            double ctE = e + dX * Math.Sin(direction);
            result.CenterCoord = new Coordinate(ctN, ctE, elevation);

            // The offset is applied along tangent + 90°, so a positive offset lies to the right of
            // travel; for example, tangent 0 and offset 3 place the point 3 m east. OffsetCoord
            // carries no elevation.
            double offsetN = ctN + offset * Math.Cos(tangentLineAngle + (Math.PI / 2d));
            double offsetE = ctE + offset * Math.Sin(tangentLineAngle + (Math.PI / 2d));
            result.OffsetCoord = new Coordinate(offsetN, offsetE);

            return result;
        }
        /// <summary>
        /// 角度Aと角度Bの間（交点を含む内角）の角度を計算（単位：ラジアン）
        /// </summary>
        /// <param name="a">角度A</param>
        /// <param name="b">角度B</param>
        /// <returns>角度Aと角度Bの中間の角度</returns>
        public static Angle CalcMiddleAngle(Angle a, Angle b)
        {
            // The plain average of two bearings more than π apart points the opposite way, so π is
            // added; for example, 350° and 10° average to 180°, and 180° + 180° = 360° gives the
            // same direction as 0°.
            a = a.Normalization();
            b = b.Normalization();
            Angle result = (a + b) / 2d;
            if (Math.Abs(a - b) > Math.PI)
            {
                result += Math.PI;
            }
            result = Angle.Normalization(result);

            return result;
        }

        /// <summary>
        /// 線分距離配列中点位置座標の配置角度を計算
        /// </summary>
        /// <param name="i">０スタート線分距離配列インデックス</param>
        /// <param name="nearestPoint">線分距離配列(min[i], min[i+1])の中ほどの座標</param>
        /// <param name="gmElementList">構成要素リスト</param>
        /// <param name="elementPntList">構成点リスト</param>
        /// <returns>線分座標の配置角度</returns>
        public static Angle CalcMiddleAngleShortLine(int i, RoadPositionInfo nearestPoint,
                                        List<DbGmElement> gmElementList, List<DbElementPnt> elementPntList)
        {
            // Keeps the given tangent when i is 0 and no next element exists; at i = 0 takes the
            // next element's tangent; otherwise bisects the previous element's exit tangent and
            // the next element's entry tangent.
            Angle angle = nearestPoint.TangentLineAngle;
            // 配列ｉがリストの先頭の場合
            if (i == 0
             && i + 1 < gmElementList.Count)
            {
                angle = gmElementList[i + 1].TangentAngle.Normalization();
            }
            // 配列ｉがリストの先頭以降の場合
            else if (i > 0)
            {
                // 距離配列ｉ－１の入射方位座標を計算
                LineElement lineElement = gmElementList[i - 1].CreateLineElement();
                DbElementPnt startPnt = FindElementPnt(elementPntList, gmElementList[i - 1].StartPntID);
                DbElementPnt endPnt = FindElementPnt(elementPntList, gmElementList[i - 1].EndPntID);
                Angle prevTangentAngle = lineElement.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, lineElement.Length);
                // Without a next element both angles stay equal, so the bisector returns the
                // previous element's exit tangent.
                Angle nextTangentAngle = prevTangentAngle;

                // 距離配列の終点でない場合
                if (i + 1 < gmElementList.Count)
                {
                    // 距離配列ｉ＋１の出射方位を計算
                    lineElement = gmElementList[i + 1].CreateLineElement();
                    startPnt = FindElementPnt(elementPntList, gmElementList[i + 1].StartPntID);
                    endPnt = FindElementPnt(elementPntList, gmElementList[i + 1].EndPntID);
                    nextTangentAngle = lineElement.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, (Distance)0);
                }

                // 入射方位座標と出射方位の中点角度を計算
                angle = CalcMiddleAngle(prevTangentAngle, nextTangentAngle);
            }

            return angle;
        }

        #region プリミティブ処理

        /// <summary>
        /// 度数表現(?°??'??.???")を表示用文字列に変換数
        /// </summary>
        /// <returns></returns>
        internal static string ToStringDMSView(Angle input, double keta)
        {
            // An unset angle is shown as an empty string.
            if (input == Angle.DataEmpty)
            {
                return string.Empty;
            }

            string result = string.Empty;

            if (input >= 0)
            {
                // A full 360° is displayed as 0°.
                if (input.ToDegree() == 360)
                {
                    input = 0;
                }
                // Degrees are padded to three characters through Angle's own format codes; with
                // keta of 1 or more, minutes and seconds are appended and the seconds mark is
                // added separately, and any other keta uses the longer format string.
                result = string.Format("{0, 3:%d}°", input);
                if (keta >= 1)
                {
                    result += input.ToString("%m'%s");
                    result += "\"";
                }
                else
                {
                    result += input.ToString("%m'%s\"%u");
                }
            }
            else
            {
                // Negative angles are formatted by magnitude with a leading minus sign.
                input = -1 * input;
                if (input.ToDegree() == 360)
                {
                    input = 0;
                }
                result = string.Format("-{0, 3:%d}°", input);
                if (keta >= 1)
                {
                    result += input.ToString("%m'%s");
                    result += "\"";
                }
                else
                {
                    result += input.ToString("%m'%s\"%u");
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// 標高の計算
        /// </summary>
        /// <returns></returns>
        public static Distance CalcElevation(Distance cumulativeDist, List<DbPVIPnt> pviList, Boolean xSectChg)
        {
            // At least two PVIs are needed to form a grade; otherwise the result is DataEmpty.
            if (pviList == null || pviList.Count < 2)
            {
                return Distance.DataEmpty;
            }

            Distance VCL = 0;
            Double DistTolerance = 0.0001; // [M]
            // The station and each PVI station are rounded the same way, so the equality tests
            // below can match.
            cumulativeDist = Distance.Round(cumulativeDist, DistanceUnit.Meter, DistTolerance);

            // PVI上の場合（VCL==0）
            for (int i = 1; i < pviList.Count - 1; i++)
            {
                // A missing or NaN VCL counts as 0; only interior PVIs are checked.
                Distance vcl = pviList[i].VCL;
                if (!vcl.HasValue)
                {
                    vcl = 0;
                }
                else if(double.IsNaN(vcl))
                {
                    vcl = 0;
                }
                if (cumulativeDist == Distance.Round(pviList[i].CumulativeDist, DistanceUnit.Meter, DistTolerance)
                    && vcl == 0)
                {
                    // A PVI with a non-zero VCR is skipped; a missing or zero VCR goes on.
                    if ( ! pviList[i].VCR.HasValue
                      || ! (pviList[i].VCR == 0))
                    {
                        if (pviList[i].VCR.HasValue)
                        {
                            continue;
                        }
                    }
                    // With xSectChg, a match returns the next PVI's height only when that PVI sits
                    // at the same station (a step in the profile); otherwise the loop continues
                    // and interpolation below decides.
                    if (xSectChg)
                    {
                        if (pviList.Count > i + 1
                         && cumulativeDist == Distance.Round(pviList[i + 1].CumulativeDist, DistanceUnit.Meter, DistTolerance))
                        {
                            return pviList[i + 1].PH; 
                        }
                    }
                    else
                    {
                        return pviList[i].PH;
                    }
                }
            }

            // Finds the first interior PVI whose vertical curve ends after the station; if none
            // does, specIndex ends on the last PVI with VCL 0, so the final grade is extended.
            int specIndex = 1;
            for (; specIndex < pviList.Count - 1; specIndex++)
            {
                Distance pivLen = pviList[specIndex].VCL;
                if (!pivLen.HasValue)
                {
                    pivLen = 0;
                }
                else if (double.IsNaN(pivLen))
                {
                    pivLen = 0;
                }
                if (cumulativeDist < pviList[specIndex].CumulativeDist + pivLen / 2)
                {
                    VCL = pivLen;
                    break;
                }
            }

            // The grade between the bracketing PVIs; two PVIs at the same station give a grade of
            // 0.
            Double pivSlope = 0;
            if ((pviList[specIndex].CumulativeDist - pviList[specIndex - 1].CumulativeDist) != 0d)
            {
                //  勾配＝（次の標高−元の標高）／（次の点距−元の点距）
                pivSlope = ((pviList[specIndex].PH - pviList[specIndex - 1].PH)
                            / (pviList[specIndex].CumulativeDist - pviList[specIndex - 1].CumulativeDist));
            }
            // For example, PVIs at 0 (height 10) and 100 (height 12) with station 40 give a grade
            // of 0.02 and an elevation of 10.8.
            Distance result = pviList[specIndex - 1].PH
                                + (cumulativeDist - pviList[specIndex - 1].CumulativeDist) * pivSlope;
            // The vertical curve begins half its length before the PVI.
            Distance vclTmpLen = (pviList[specIndex].CumulativeDist - VCL / 2d);

            // Inside the curve a parabolic term (g2 − g1)·x²/(2L) is added; for example, g1 =
            // 0.02, g2 = −0.01, L = 100 and x = 50 give −0.375. specIndex + 1 exists here because
            // VCL is non-zero only after a break before the last PVI.
            if (VCL > 0 && cumulativeDist > vclTmpLen )
            {
                Double pivSlopeNext = 0;
                if ((pviList[specIndex + 1].CumulativeDist - pviList[specIndex].CumulativeDist) != 0d)
                {
                    pivSlopeNext = ((pviList[specIndex + 1].PH - pviList[specIndex].PH)
                                / (pviList[specIndex + 1].CumulativeDist - pviList[specIndex].CumulativeDist));
                }

                Distance TmpSlope = cumulativeDist - vclTmpLen;
                Distance addElevation = (Distance)(pivSlopeNext - pivSlope) * TmpSlope * TmpSlope / (2d * VCL);
                result += addElevation;
            }
            return result;
        }

        /// <summary>
        /// 指定した座標から、中心線と法線が交わる座標を探索する
        /// </summary>
        /// <param name="targetPoint">座標</param>
        /// <param name="startCumulativeDist">開始位置の累加距離</param>
        /// <param name="endCumulativeDist">終了位置の累加距離</param>
        /// <param name="elementPntList">構成点リスト</param>
        /// <param name="gmElementList">構成要素リスト</param>
        /// <returns>見つかった座標。見つからなかったら null。</returns>
        public static RoadPositionInfo SearchPoint(Coordinate targetPoint, Distance startCumulativeDist, Distance endCumulativeDist, List<DbElementPnt> elementPntList, List<DbGmElement> gmElementList, Boolean? alignment)
        {

            RoadPositionInfo result = null;
            Double DistTolerance = 0.0001; // [M]
            startCumulativeDist = Distance.Round(startCumulativeDist, DistanceUnit.Meter, DistTolerance);
            endCumulativeDist = Distance.Round(endCumulativeDist, DistanceUnit.Meter, DistTolerance);
            // A zero-width range or an empty list yields null; a reversed range is swapped next.
            if (endCumulativeDist - startCumulativeDist == 0
             || elementPntList.Count == 0
             || gmElementList.Count == 0)
            {
                return null;
            }
            if (startCumulativeDist > endCumulativeDist)
            {
                Distance tmp = startCumulativeDist;
                startCumulativeDist = endCumulativeDist;
                endCumulativeDist = tmp;
            }

            //// 始点の累加距離より前に検索しているか
            DbGmElement startElem = gmElementList[0];
            Distance startCumDist = Distance.Round(startElem.CumulativeDist, DistanceUnit.Meter, DistTolerance);
            //// 終点の累加距離より後に検索しているか
            DbGmElement endElem = gmElementList[gmElementList.Count - 1];
            Distance endCumDist = Distance.Round(endElem.CumulativeDist + endElem.Length, DistanceUnit.Meter, DistTolerance);
            int index;
            // 始点側
            if (startCumulativeDist < startCumDist)
            {
                // For the part of the range before the alignment start, the search uses a straight
                // extension behind the first element that is at least 1 m long; for example, a
                // start at 100 with a range from 98 gives a 2 m extension starting at 98.
                Angle direction = startElem.TangentAngle;
                Distance delta = (Distance)Math.Max(startCumDist - startCumulativeDist, 1);
                Coordinate targetPnt = FindElementPnt(elementPntList, startElem.StartPntID).CoordValue;

                RoadPositionInfo result0 = StraightLine.SearchPoint(
                                        new Coordinate(
                                                targetPnt.N - delta * Math.Cos(direction),
                                                targetPnt.E - delta * Math.Sin(direction),
                                                targetPnt.Z
                                            ),
                                        targetPnt, startCumDist - delta, delta, targetPoint);
                // A candidate is kept only if its rounded station falls within the range.
                if (result0 != null)
                {
                    result0.CumulativeDist = Distance.Round(result0.CumulativeDist, DistanceUnit.Meter, DistTolerance);
                    if (result0.CumulativeDist >= startCumulativeDist
                     && result0.CumulativeDist <= endCumulativeDist)
                    {
                        result = result0;
                    }
                }
            }

            // 終点側
            if (endCumulativeDist > endCumDist)
            {

                // Past the alignment end, the search uses the same 1 m minimum extension along the
                // last element's exit tangent, starting at endCumDist.
                DbElementPnt startPnt = FindElementPnt(elementPntList, endElem.StartPntID);
                DbElementPnt endPnt = FindElementPnt(elementPntList, endElem.EndPntID);
                LineElement lineElement = endElem.CreateLineElement();
                Angle direction = lineElement.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, lineElement.Length);

                Distance delta = (Distance)Math.Max(endCumulativeDist - endCumDist, 1);
                Coordinate targetPnt0 = endPnt.CoordValue;
                Coordinate targetPnt = new Coordinate(
                                                targetPnt0.N + delta * Math.Cos(direction),
                                                targetPnt0.E + delta * Math.Sin(direction),
                                                targetPnt0.Z
                                            );
                RoadPositionInfo result0 = StraightLine.SearchPoint(targetPnt0, targetPnt, endCumDist, delta, targetPoint);

                if (result0 != null)
                {
                    result0.CumulativeDist = Distance.Round(result0.CumulativeDist, DistanceUnit.Meter, DistTolerance);
                    if (result0.CumulativeDist >= startCumulativeDist
                     && result0.CumulativeDist <= endCumulativeDist)
                    {
                        result0.OffsetDist = Distance.Round(result0.OffsetDist, DistanceUnit.Meter, DistTolerance);
                        // The candidate with the smaller absolute rounded offset wins; on a tie
                        // the earlier one stays.
                        if (result == null
                         || Math.Abs(result0.OffsetDist) < Math.Abs(Distance.Round(result.OffsetDist, DistanceUnit.Meter, DistTolerance)))
                        {
                            result = result0;
                        }
                    }
                }
            }

            //// 始点から探す
            for (index = 0; index < gmElementList.Count; index++)
            {
                // If no element reaches the range start, index equals Count and the element loop
                // does nothing.
                if (startCumulativeDist <= Distance.Round(gmElementList[index].CumulativeDist + gmElementList[index].Length, DistanceUnit.Meter, DistTolerance))
                {
                    break;
                }
            }

            for (int i = index; i < gmElementList.Count; i++)
            {
                DbGmElement ele = gmElementList[i];

                // The loop stops at the first element starting beyond the range; elements whose
                // rounded length is 0 are skipped.
                if (Distance.Round(ele.CumulativeDist, DistanceUnit.Meter, DistTolerance) > endCumulativeDist)
                {
                    break;
                }
                if (Distance.Round(ele.Length, DistanceUnit.Meter, DistTolerance) == 0)
                {
                    continue;
                }

                DbElementPnt startPnt = FindElementPnt(elementPntList, ele.StartPntID);
                DbElementPnt endPnt = FindElementPnt(elementPntList, ele.EndPntID);
                LineElement lineElement = ele.CreateLineElement();
                RoadPositionInfo result0 = lineElement.SearchPoint(startPnt.CoordValue, endPnt.CoordValue, targetPoint);

                // When the element's own search fails, a target lying in 2D exactly on its end
                // point, or failing that its start point, is still reported with zero offset.
                if (result0 == null)
                {
                    // ※ 単線間の検索したので、始点終点本当に相当する

                    if (Coordinate.Equals2D(endPnt.CoordValue, targetPoint))
                    {
                        result0 = new RoadPositionInfo();
                        result0.CenterCoord = new Coordinate(endPnt.CoordValue.N, endPnt.CoordValue.E);
                        result0.CumulativeDist = ele.CumulativeDist + ele.Length;
                        result0.OffsetDist = 0;
                        lineElement.CalcLineParameters(startPnt.CoordValue, endPnt.CoordValue, false);
                        if (ele.Length == (Distance)0)
                        {
                            result0.TangentLineAngle = ele.TangentAngle;
                        }
                        else
                        {
                            result0.TangentLineAngle =
                                lineElement.CalcTangentLineAngle(startPnt.CoordValue, endPnt.CoordValue, ele.Length);
                        }
                    }
                    else if (Coordinate.Equals2D(startPnt.CoordValue, targetPoint))
                    {
                        result0 = new RoadPositionInfo();
                        result0.CenterCoord = new Coordinate(startPnt.CoordValue.N, startPnt.CoordValue.E);
                        result0.CumulativeDist = ele.CumulativeDist;
                        result0.OffsetDist = 0;
                        result0.TangentLineAngle = ele.TangentAngle;
                    }
                }
                if (result0 != null)
                {
                    result0.CumulativeDist = Distance.Round(result0.CumulativeDist, DistanceUnit.Meter, DistTolerance);
                    if (result0.CumulativeDist >= startCumulativeDist
                     && result0.CumulativeDist <= endCumulativeDist)
                    {
                        result0.OffsetDist = Distance.Round(result0.OffsetDist, DistanceUnit.Meter, DistTolerance);
                        if (result == null
                         || Math.Abs(result0.OffsetDist) < Math.Abs(Distance.Round(result.OffsetDist, DistanceUnit.Meter, DistTolerance)))
                        {
                            result = result0;
                        }
                    }
                    // Tangent smoothing applies only when this element's candidate is the current
                    // best, and only when alignment is null or true.
                    if (result == result0)
                    {
                        if (alignment == null || alignment == true)
                        {
                            // Short straights get the same neighbour-based tangent as in
                            // CalcCoordinate.
                            if (ele.LineType == LineElementType.StraightLine
                             && ele.Length < MinuteDistLimitation)
                            {
                                result.TangentLineAngle = CalcMiddleAngleShortLine(i, result, gmElementList, elementPntList);
                            }
                            else
                            {
                                Distance specEndCumulativeDist = Distance.Round(ele.CumulativeDist + ele.Length, DistanceUnit.Meter, DistTolerance);
                                // 累加距離が特定線分の終点近接かを確認する
                                if (i + 1 < gmElementList.Count
                                 && (double)(specEndCumulativeDist - 0.0005) <= (double)result.CumulativeDist
                                 && (double)result.CumulativeDist <= (double)(specEndCumulativeDist + 0.0005)
                                 && i + 1 < gmElementList.Count)
                                {
                                    // 距離配列ｉ＋１の出射方位を計算
                                    // 接線角度を確認する
                                    if (Angle.Round(gmElementList[i + 1].TangentAngle.Normalization()
                                                      - result.TangentLineAngle.Normalization(), AngleUnit.Radian, 1d)
                                        != (Angle)0)
                                    {
                                        if (gmElementList[i + 1].LineType == LineElementType.StraightLine
                                          && gmElementList[i + 1].Length < MinuteDistLimitation)
                                        {
                                            // When the next element is a short straight with a
                                            // successor, the counter advances so the average uses
                                            // the element after it, and the outer loop then does
                                            // not search that short straight.
                                            if (i + 2 < gmElementList.Count)
                                            {
                                                i++;
                                            }
                                        }

                                        // Same bisector rule as CalcMiddleAngle, applied to the
                                        // current and next tangents.
                                        Angle cur = Angle.Normalization(result.TangentLineAngle);
                                        Angle nxt = Angle.Normalization(gmElementList[i + 1].TangentAngle);
                                        Angle average = (cur + nxt) / 2F;
                                        if (Math.Abs(cur - nxt) > Math.PI)
                                        {
                                            average += Math.PI;
                                        }
                                        result.TangentLineAngle = Angle.Normalization(average);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (result != null)
            {
                // The returned centre point carries only N and E.
                result.CenterCoord = new Coordinate(result.CenterCoord.N, result.CenterCoord.E);
            }

            return result;
        }
        /// <summary>
        /// Idで指定した座標を取得。
        /// </summary>
        /// <param name="id">構成点ＩＤ</param>
        /// <returns>構成点</returns>
        public static DbElementPnt FindElementPnt(List<DbElementPnt> elementPntList, int id)
        {
            // Returns the first point with a matching ID, or null when there is none.
            return elementPntList.Find(delegate(DbElementPnt pnt) { return pnt.ElementPntID == id; });
        }
    }
}
