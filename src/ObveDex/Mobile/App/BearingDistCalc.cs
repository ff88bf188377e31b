/*
 * Computes where one horizontal-alignment element ends, given its start point and its record. A
 * straight, circular arc or clothoid is reduced to a chord length and a chord bearing measured
 * from north (N uses cosine, E uses sine), and the result carries the end point, end tangent and
 * end chainage. CalcCenterLine walks the element records in order and passes each computed end
 * point and end tangent on as the next element's start. CalcCoordinate also writes the length it
 * used back into the record it is given, and the chainage sum in CalcCenterLine depends on that.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Calculation;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    public class BearingDistCalc
    {
        /// <summary>
        /// Delegates to CalcCoordinate; the catch only rethrows, so exceptions reach the caller
        /// unchanged.
        /// </summary>
        public static RoadPositionInfo CalcNextElement(DbElementPnt elemPnt, DbGmElement gmElem)
        {
            try
            {
                return BearingDistCalc.CalcCoordinate(elemPnt, gmElem);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Despite their names, deltaN ends up holding the chord bearing and deltaE the chord
        /// length; gmElem.Length is overwritten with the length actually used, except when no
        /// clothoid branch matches.
        /// </summary>
        public static RoadPositionInfo CalcCoordinate(DbElementPnt elementPnt, DbGmElement gmElem)
        {
            RoadPositionInfo roadPositionInfo = new RoadPositionInfo();
            // Stays 0 throughout, so OffsetCoord below comes out equal to CenterCoord.
            Distance offsetDist = 0.0;

            roadPositionInfo.CumulativeDist = gmElem.CumulativeDist;
            roadPositionInfo.OffsetDist = 0.0;

            double N = 0.0;
            double E = 0.0;
            double deltaN = 0.0;
            double deltaE = 0.0;
            double tangentLineAngle = 0.0;

            DbElementPnt elemPnt = elementPnt;

            LineElement lineElement = null;

            lineElement = CreateLineElement(gmElem);

            N = elemPnt.CoordValue.N;
            E = elemPnt.CoordValue.E;

            switch (lineElement.LineType)
            {
                case LineElementType.StraightLine:
                    // A straight's chord runs along its own tangent for its full length, and its
                    // end tangent equals its start tangent.
                    deltaN = gmElem.TangentAngle;
                    deltaE = lineElement.Length;
                    tangentLineAngle = roadPositionInfo.TangentLineAngle = deltaN;
                    roadPositionInfo.CumulativeDist = gmElem.CumulativeDist + (Distance)deltaE;
                    gmElem.Length = deltaE;
                    break;

                case LineElementType.CurveLine:
                    CurveLine arc = (CurveLine)lineElement;
                    // Half the central angle, L/(2R); with R = 100 and L = 50, alpha = 0.25 rad.
                    double alpha = lineElement.Length / ((Distance)2.0 * arc.Radius);
                    // 始終側で見て右回り時は正、左回り時は負のずれを追加（方向角は時計回りに増える）
                    double dir = (arc.Direction == DirectionType.CW ? 1.0 : -1.0);

                    // Start tangent turned by half the central angle, clockwise for CW and
                    // anticlockwise otherwise.
                    double trueTangentLinerAngle = gmElem.TangentAngle + (Angle)(alpha * dir);

                    Distance l = lineElement.Length;
                    double lp = l / ((Distance)2.0 * arc.Radius);
                    // lp equals alpha, so the correction term is zero and the chord bearing stays
                    // start tangent + alpha·dir, TA + 0.25 rad for a CW arc in the example.
                    deltaN = trueTangentLinerAngle - (alpha - lp) * dir;
                    // Chord length 2R·sin(lp), 200·sin(0.25) ≈ 49.48 in the example.
                    deltaE = (Distance)2.0 * arc.Radius * (Distance)Math.Sin(lp);
                    // 始終側で見て右回り時は正、左回り時は負のずれを追加
                    tangentLineAngle = roadPositionInfo.TangentLineAngle = trueTangentLinerAngle - (alpha - 2 * lp) * dir;

                    // The end tangent set just above works out to start tangent + 2·alpha·dir,
                    // turning by L/R (0.5 rad in the example); chainage advances by the arc
                    // length, not by the chord.
                    roadPositionInfo.CumulativeDist = gmElem.CumulativeDist + l;
                    gmElem.Length = l;
                    break;

                case LineElementType.ClothoidCurveLine:
                    ClothoidCurveLine clot = (ClothoidCurveLine)lineElement;

                    // Exactly one of the two radii must be nonzero and A must be nonzero; both
                    // zero, both nonzero or A = 0 raises an input error.
                    if (clot.StartRadius == 0.0 && clot.EndRadius == 0.0 ||
                        clot.StartRadius != 0.0 && clot.EndRadius != 0.0 || clot.A == 0)
                    {
                        throw new DCException(DCException.IDType.ErrorInput);
                    }

                    double dirClot = (clot.Direction == DirectionType.CW ? 1.0 : -1.0);

                    ClothoidParameter clothoidParam = new ClothoidParameter();

                    /// 終点の半径が設定してあった場合
                    if (clot.EndRadius != 0.0 && clot.EndRadius != Distance.DataEmpty)
                    {
                        // Signs the radius by direction, but CalcClothoidParam uses only its
                        // magnitude, so the parameters are unaffected.
                        clot.EndRadius = clot.EndRadius * (Distance)dirClot;

                        CalcClothoidParam(clot.EndRadius, clot.A, clothoidParam);

                        // With the end radius given, the chord leaves at Sigma from the start
                        // tangent and the end tangent turns by Tau, both in the curve's direction;
                        // chainage advances by L = A²/R.
                        deltaN = gmElem.TangentAngle + (Angle)(clothoidParam.Sigma * dirClot);
                        roadPositionInfo.CumulativeDist = gmElem.CumulativeDist + (Distance)clothoidParam.L;
                        deltaE = clothoidParam.So;
                        gmElem.Length = clothoidParam.L;
                        tangentLineAngle = gmElem.TangentAngle + (Angle)(clothoidParam.Tau * dirClot);
                    }
                    /// 開始の半径が設定してあった場合
                    else if (clot.StartRadius != 0.0 && clot.StartRadius != Distance.DataEmpty)
                    {
                        clot.StartRadius = clot.StartRadius * (Distance)dirClot;

                        CalcClothoidParam(clot.StartRadius, clot.A, clothoidParam);

                        // With the start radius given, the chord bearing is (Tau − Sigma) from the
                        // start tangent, so the same spiral is walked from its other end; the end
                        // tangent still turns by Tau.
                        deltaN = gmElem.TangentAngle + (Angle)((clothoidParam.Tau - clothoidParam.Sigma) * dirClot);
                        roadPositionInfo.CumulativeDist = gmElem.CumulativeDist + (Distance)clothoidParam.L;
                        deltaE = clothoidParam.So;
                        gmElem.Length = clothoidParam.L;
                        tangentLineAngle = gmElem.TangentAngle + (Angle)(clothoidParam.Tau * dirClot);
                    }
                    // If neither branch matched, the bearing, chord and end tangent all stay 0, so
                    // the result sits on the start point with the chainage unchanged and
                    // gmElem.Length untouched.
                    break;
            }

            // 中心線上の座標
            double coordN = N + deltaE * Math.Cos(deltaN);
            double coordE = E + deltaE * Math.Sin(deltaN);


            roadPositionInfo.CenterCoord = new Coordinate(coordN, coordE);

            // オフセット後の座標を算出
            double offsetCoordN = (Distance)coordN + offsetDist * (Distance)Math.Cos(tangentLineAngle + Math.PI / 2);
            // Offset direction is tangent + 90°, which, with bearings growing clockwise, points to
            // the right of travel.
            double offsetCoordE = (Distance)coordE + offsetDist * (Distance)Math.Sin(tangentLineAngle + Math.PI / 2);
            roadPositionInfo.OffsetCoord = new Coordinate(offsetCoordN, offsetCoordE);

            roadPositionInfo.TangentLineAngle = tangentLineAngle;

            return roadPositionInfo;
        }

        /// <summary>
        /// Recomputes a whole centre line in element order. ElementList must have an entry for
        /// every index of GmElemList, and entry i is the start point of element i. Chainage starts
        /// at Horizontal.CumulativeDist; a start of 100 with lengths 50 and 30 places element 1 at
        /// 150 and gives Horizontal.Length 80.
        /// </summary>
        internal static void CalcCenterLine(CenterLineData data)
        {
            data.CalcState = 0;

            Distance alength = data.Horizontal.CumulativeDist;

            for (int i = 0; i < data.GmElemList.Count; i++)
            {
                data.GmElemList[i].CumulativeDist = alength;
                RoadPositionInfo elemInfo = CalcCoordinate(data.ElementList[i], data.GmElemList[i]);
                // The next element point is rewritten and saved only when its stored coordinate
                // differs from the computed end under RoundCalc.Equals.
                if (data.ElementList.Count > i + 1 && !(RoundCalc.Equals(data.ElementList[i + 1].CoordValue, elemInfo.CenterCoord)))
                {
                    data.ElementList[i + 1].CoordValue = elemInfo.CenterCoord;
                    data.ElementList[i + 1].UpdateToDB(data.DataCenter.DBConnection);
                }
                if (data.GmElemList.Count > i + 1)
                {
                    int tN = i + 1;
                    DbGmElement brakeIP = data.GmElemList[tN];
                    // A tangent angle that was entered by hand is kept; otherwise the next element
                    // starts on this element's computed end tangent.
                    if (!brakeIP.TangentAngleInputed)
                    {
                        brakeIP.TangentAngle = elemInfo.TangentLineAngle;
                    }

                    ElementCalc.SetGmElementName(brakeIP, elemInfo.CumulativeDist, tN);
                    brakeIP.UpdateToDB(data.DataCenter.DBConnection);
                }


                // Reads Length after CalcCoordinate has overwritten it, so the sum follows the
                // computed lengths.
                alength = alength + data.GmElemList[i].Length;
            }
            data.Horizontal.Length = alength - data.Horizontal.CumulativeDist;
            // 終点局点番号を取得
            CenterLineData.SetHorizontalStationNo(data.Horizontal);

            data.Horizontal.InputStat = InputStat.Done;

            // CalcState is reset to 0 at the top; any nonzero value set during the pass leaves the
            // horizontal marked Undone.
            if (data.CalcState != 0)
            {
                data.Horizontal.InputStat = InputStat.Undone;
            }
            data.Horizontal.UpdateToDB(data.DataCenter.DBConnection);
        }
        /// <summary>
        /// クロソイドパラメータ計算
        /// </summary>
        /// <param name="R">クロソイド終点の半径</param>
        /// <param name="A">クロソイドのスケール（A≠０、R≠０）</param>
        /// <param name="clothoidParam">クロソイドパラメータ</param>
        public static void CalcClothoidParam(double R, double A, ClothoidParameter clothoidParam)
        {
            // Only the magnitude of R is used, so callers may pass a direction-signed radius.
            if (R < 0.0)
            {
                R = R * -1.0;
            }

            // With A or R zero nothing is written, and clothoidParam keeps whatever values it
            // held.
            if (A != 0.0 && R != 0.0)
            {
                // Length at radius R from A² = R·L; A = 100 and R = 200 give L = 50 and Tau =
                // L/(2R) = 0.125 rad.
                clothoidParam.L = A * A / R;

                double dbTau = clothoidParam.L / R;
                Coordinate gmDeltaPos = ClothoidCurveLine.CalcPolarCoordinate(R, A);

                //クロソイドのＸ座標、Ｙ座標、タオ、Δr、Ｘｍを計算
                clothoidParam.Tau = 0.5 * dbTau;
                // X takes the N component and Y the E component of the polar coordinate.
                clothoidParam.X = gmDeltaPos.N;
                clothoidParam.Y = gmDeltaPos.E;
                clothoidParam.Dr = clothoidParam.Y + R * Math.Cos(clothoidParam.Tau) - R;
                clothoidParam.Xm = clothoidParam.X - R * Math.Sin(clothoidParam.Tau);

                //クロソイドのシグマ、長さＳｏを計算
                clothoidParam.Sigma = Math.Atan2(clothoidParam.Y, clothoidParam.X);
                // Y / sin(atan2(Y, X)) equals the distance from (0, 0) to (X, Y); when Y is 0 the
                // sine is 0 and So is not written.
                double dbTemp1 = Math.Sin(clothoidParam.Sigma);

                if (dbTemp1 != 0.0)
                {
                    clothoidParam.So = clothoidParam.Y / dbTemp1;
                }
            }
        }

        /// <summary>
        ///	線形エレメントインスタンス作成
        /// </summary>
        /// <returns>Line Element</returns>
        private static LineElement CreateLineElement(DbGmElement gmElement)
        {
            LineElement lineElement = null;

            // Only the straight, arc and clothoid types are mapped; any other type returns null.
            switch (gmElement.LineType)
            {
                case DBManager.LineElementType.StraightLine:
                    StraightLine straight = new StraightLine();
                    straight.Length = gmElement.Length;
                    straight.CumulativeDist = gmElement.CumulativeDist;
                    straight.TangentLineAngle = gmElement.TangentAngle;
                    lineElement = straight;
                    break;

                case DBManager.LineElementType.CurveLine:
                    CurveLine gmArc = new CurveLine();
                    gmArc.Length = gmElement.Length;
                    gmArc.CumulativeDist = gmElement.CumulativeDist;
                    gmArc.TangentLineAngle = gmElement.TangentAngle;
                    gmArc.Direction = (DirectionType)gmElement.Direction;
                    // R1 is the arc radius here, while a clothoid reads R1 as its start radius and
                    // R2 as its end radius.
                    gmArc.Radius = gmElement.R1;
                    lineElement = gmArc;
                    break;

                case DBManager.LineElementType.ClothoidCurveLine:
                    ClothoidCurveLine gmClot = new ClothoidCurveLine();
                    gmClot.Length = gmElement.Length;
                    gmClot.CumulativeDist = gmElement.CumulativeDist;
                    gmClot.TangentLineAngle = gmElement.TangentAngle;
                    gmClot.Direction = (DirectionType)gmElement.Direction;
                    gmClot.StartRadius = gmElement.R1;
                    gmClot.A = (double)gmElement.A;
                    gmClot.EndRadius = gmElement.R2;
                    lineElement = gmClot;
                    break;
            }

            return lineElement;
        }
    }
}
