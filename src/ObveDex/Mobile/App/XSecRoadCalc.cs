/*
 * Static helpers for cross-section geometry: placing a surveyed coordinate against a cross-section
 * given by a centre point and a tangent-line angle, offsetting a pole position sideways from a
 * surveyed point, and deriving a planned height along the centre-line distance. The public
 * CalcFormUserHeight first fills an XSection through XSectionControlEx.CalcXSection. It then calls
 * the private overload, which finds a bracketing pair of composed points with SearchCLLength,
 * falls back to extrapolation pairs when none bracket, fetches them with GetComposedPoint and
 * interpolates linearly. Failures are reported as Distance.DataEmpty or false instead of
 * exceptions.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
using System;
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断図の道路に対する計算クラス
    /// </summary>
    public class XSecRoadCalc
    {
        #region 横断計算（出来形座標に対するCL計算）

        /// <summary>
        /// 基準線上の座標計算
        /// </summary>
        /// <param name="coord">計算対象の座標</param>
        /// <param name="centerCoord">中心座標</param>
        /// <param name="tanLineAngle">法線角度</param>
        /// <param name="calcResult">演算結果</param>
        public static void Calc(Coordinate coord, Coordinate centerCoord, Angle tanLineAngle, out FromXSectionResult calcResult)
        {
            // Only the tangent angle and centre coordinate are set on the fresh XSection before it
            // and the coordinate are passed to FromXSection.Calculate.
            XSection xSection = new XSection();
            xSection.TangentLineAngle = tanLineAngle;
            xSection.CenterCoordinate = centerCoord;
            calcResult = FromXSection.Calculate(xSection, coord);
        }

        #endregion

        #region ポール位置計算

        /// <summary>
        /// ポール位置計算
        /// </summary>
        /// <param name="coordSurvey">出来形座標</param>
        /// <param name="tanLineAngle">法線角度</param>
        /// <param name="poleWidth">ポール幅</param>
        /// <param name="poleHeight">ポール高</param>
        /// <returns>ポール座標</returns>
        /// 2013/05/21 追加 連続点対応
        public static Coordinate CalcPoleCoord(Coordinate coordSurvey, Angle tanLineAngle, Distance poleWidth, Distance poleHeight)
        {
            AngleDist angleDist = new AngleDist();
            Coordinate coordPole = new Coordinate();
            // The direction is the tangent angle plus a quarter turn (π/2 radians), passed through
            // TurnHAngle; a tangent of 0 gives π/2 before that call.
            angleDist.HaVal = BasicCalc2D.TurnHAngle(tanLineAngle + Math.PI / 2);  //角度
            angleDist.HdVal = poleWidth;  //距離
            // A zero vertical distance keeps the offset purely horizontal; the pole height is
            // added to Z only after a successful calculation.
            angleDist.VdVal = (Distance)0; //高さ
            //計算
            if (BasicCalc2D.GetCoordFromAngDist(coordSurvey, angleDist, out coordPole) == BasicCalc2D.Status.General)
            {
                //ポール位置
                return new Coordinate(coordPole.N, coordPole.E, coordPole.Z + poleHeight);
            }

            // Any status other than General yields a coordinate whose three components are all
            // DataEmpty, which callers can test for.
            return new Coordinate(Distance.DataEmpty, Distance.DataEmpty, Distance.DataEmpty);
        }
        #endregion

        #region 予定(設計スラグ)高さ計算

        /// <summary>
        /// CL距離から予定（設計/ユーザー入力）高さを求める
        /// </summary>
        /// <param name="dc">データセンター</param>
        /// <param name="coord">計算対象の横断の座標</param>
        /// <param name="cumulativeBP">累積距離（BP）</param>
        /// <param name="cumulativeEP">累積距離（EP）</param>
        /// <param name="clLength">CL上の距離</param>
        /// <param name="heightPlan">予定の高さ</param>
        /// <returns>結果</returns>
        /// 予定高さの算出する処理を下記の処理に修正する。
        /// 20131024 追加
        public static Distance CalcFormUserHeight(DataCenter dc, Coordinate coord, Distance cumulativeBP, Distance cumulativeEP, Distance clLength, out Distance heightPlan)
        {
            heightPlan = Distance.DataEmpty;

            XSection xSection = new XSection();
            CalcResultStatus ret = XSectionControlEx.CalcXSection(dc, coord, cumulativeBP, cumulativeEP, xSection);
            // Every status except Fail goes on to the height calculation.
            if (ret != CalcResultStatus.Fail)
            {
                if (CalcFormUserHeight(xSection, clLength, out heightPlan))
                {
                    // The result is the surveyed height minus the planned height: coord.Z 12.50
                    // with a planned 12.30 gives 0.20.
                    return RoundCalc.Subtract(coord.Z, heightPlan);  // 横断配置点の高さ - 補間計算した予定（設計スラグ）高さ
                }
            }

            return Distance.DataEmpty;
        }

        /// <summary>
        /// 予定（設計スラグ）高さ計算
        /// </summary>
        /// <param name="xSection">横断図データ</param>
        /// <param name="clLength">CL上の距離</param>
        /// <param name="heightPlan">予定スラグデータ</param>
        /// <returns>計算の成否</returns>
        /// 予定高さの算出する処理を下記の処理に修正する。
        /// 20131024 追加
        private static bool CalcFormUserHeight(XSection xSection, Distance clLength, out Distance heightPlan)
        {
            // index1 is the start of the bracketing pair or -1, and index2 is the point after it.
            int index1 = SearchCLLength(xSection.ComposedPoints, clLength);
            int index2 = index1 + 1;

            // 結合点のCL距離が負の場合は、補間に使う２点を入れ替える
            if (index1 != -1)
            {
                // With a negative CL length at the start, the pair is swapped so index1 3 becomes
                // index1 4 and index2 3.
                if ((double)xSection.ComposedPoints[index1].CLLength < 0d)
                {
                    index2 = index1;
                    index1 = index2 + 1;
                }
            }

            // 結合点が見つからない場合は、最も近い２点を求めて補完する。
            if (index1 == -1)
            {
                if (xSection.ComposedPoints.Count == 0)
                {
                    heightPlan = Distance.DataEmpty;
                    return false; // 一つも結合点を持たない場合は、エラー
                }
                else if (clLength < xSection.ComposedPoints[0].CLLength)
                {
                    // Below the first point, points 1 and 0 are used to extrapolate; with a single
                    // point, index 1 is out of range and the calculation fails.
                    index1 = 1;
                    index2 = 0;
                }
                else
                {
                    // The scan picks the point with the largest CL length above zero, not the last
                    // one in the list. If no point is positive, index2 stays 0, index1 becomes -1,
                    // GetComposedPoint returns null and the result is false.
                    Distance minDist = 0;
                    for (int i = 0; i < xSection.ComposedPoints.Count; i++)
                    {
                        if (minDist < xSection.ComposedPoints[i].CLLength)
                        {
                            minDist = xSection.ComposedPoints[i].CLLength;
                            index2 = i;
                        }
                    }
                    index1 = index2 - 1;
                }
            }

            ComposedPoint pnt1 = GetComposedPoint(xSection, index1);
            ComposedPoint pnt2 = GetComposedPoint(xSection, index2);

            if (pnt1 != null && pnt2 != null)
            {
                Distance deltaH = pnt2.Height - pnt1.Height;
                Distance targetH = pnt2.CLLength - pnt1.CLLength;
                Distance length = clLength - pnt1.CLLength;

                // Equal CL lengths would make the division below divide by zero, so this case is
                // reported as a failure.
                if (targetH == 0)
                {
                    heightPlan = Distance.DataEmpty;
                    return false;
                }

                // With pnt1 at CL 2, height 10, pnt2 at CL 6, height 12, and clLength 3: 2 × 1 / 4
                // + 10 = 10.5.
                heightPlan = (deltaH * length) / targetH + pnt1.Height;
                return true;
            }

            heightPlan = Distance.DataEmpty;
            return false;
        }

        /// <summary>
        /// CL上の距離を含むリストのインデックスを求める
        /// </summary>
        /// <param name="pntList">ポイントリスト</param>
        /// <param name="clLength">CL上の距離</param>
        /// <returns>インデックス</returns>
        /// 予定高さの算出する処理を下記の処理に修正する。
        /// 20131024 追加
        private static int SearchCLLength(List<ComposedPoint> pntList, Distance clLength)
        {
            // The loop stops one short of the end because each point is compared with the next.
            // The interval is half-open, so a clLength equal to the last point's CL length is
            // never matched. An empty or single-point list returns -1.
            for (int i = 0; i < pntList.Count - 1; i++)
            {
                if (pntList[i].CLLength <= clLength && clLength < pntList[i + 1].CLLength)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// リストから指定のインデックスの座標ペアを取得する。
        /// </summary>
        /// <param name="xSection">横断図データ</param>
        /// <param name="index">インデックス</param>
        /// <returns>座標ペア</returns>
        /// 予定高さの算出する処理を下記の処理に修正する。
        /// 20131024 追加
        private static ComposedPoint GetComposedPoint(XSection xSection, int index)
        {
            // Null checks come before the range check, so a missing section or point list gives
            // null instead of an exception.
            if (xSection == null || xSection.ComposedPoints == null)
            {
                return null;
            }

            if (0 <= index && index < xSection.ComposedPoints.Count)
            {
                return xSection.ComposedPoints[index];
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
