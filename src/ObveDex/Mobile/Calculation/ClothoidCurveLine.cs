/*
 * Models a clothoid element, a curve whose radius changes with arc length so that A² equals radius
 * times the arc length from the curve's origin, with a radius of 0 marking a straight end. Values
 * come from an XML node or the setters, and CalcLineParameters derives the element length from
 * them. SearchPoint needs the stored tangent angle, cumulative distance and length. It orients the
 * curve so that it starts at the end nearest the clothoid origin, tests both end points, then
 * finds the origin with CalcOrigin and bisects along arc length in SearchPTClothoid, which calls
 * CalcPolarCoordinate and IsSearchPT. The static CalcOrigin and CalcTangentLineAngle order the two
 * ends by the same radius rule on their own, so they can be called with the ends in either order.
 */
using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;
using System;
using System.Globalization;
using System.Xml;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// A radius of 0 stands for an infinite radius, a straight end where arc length from the origin
    /// is 0, and DataEmpty stands for unset; aField is the clothoid parameter A.
    /// </summary>
    public class ClothoidCurveLine : LineElement
    {
        private DirectionType directionField;
        private Distance startRadiusField;
        private Distance endRadiusField;
        private double aField;

        /// <summary>
        /// Leaves both radii DataEmpty and A at 0, so the properties need setting before
        /// CalcLineParameters gives a meaningful length.
        /// </summary>
        public ClothoidCurveLine()
        {
            directionField = DirectionType.CW;
            startRadiusField = Distance.DataEmpty;
            endRadiusField = Distance.DataEmpty;
            aField = 0.0;
        }

        public ClothoidCurveLine(XmlNode lineNode) : base(lineNode)
        {
            // Any value other than "cw" or "ccw" leaves directionField at default(DirectionType),
            // because this constructor does not chain to the parameterless one.
            switch (lineNode.Attributes["Direction"].Value)
            {
                case "cw":
                    directionField = DirectionType.CW;
                    break;
                case "ccw":
                    directionField = DirectionType.CCW;
                    break;
                default:
                    break;
            }
            // Parsing with the invariant culture makes "." the decimal separator whatever the
            // device locale is; a missing attribute makes the Attributes indexer return null and
            // throws on .Value, and bad text throws FormatException.
            startRadiusField = (Distance)double.Parse(lineNode.Attributes["StartRadius"].Value, CultureInfo.InvariantCulture);
            endRadiusField = (Distance)double.Parse(lineNode.Attributes["EndRadius"].Value, CultureInfo.InvariantCulture);
            aField = double.Parse(lineNode.Attributes["A"].Value, CultureInfo.InvariantCulture);
        }

        public override LineElementType LineType
        {
            get { return LineElementType.ClothoidCurveLine; }
        }

        public DirectionType Direction
        {
            get { return directionField; }
            set { directionField = value; }
        }

        public Distance StartRadius
        {
            get { return startRadiusField; }
            set { startRadiusField = value; }
        }

        public Distance EndRadius
        {
            get { return endRadiusField; }
            set { endRadiusField = value; }
        }

        public double A
        {
            get { return aField; }
            set { aField = value; }
        }

        public override void CalcLineParameters(Coordinate startElementPoint, Coordinate endElementPoint, bool forceRecalcDist)
        {
            // Skips the work when a length is already known, unless the caller forces it; both
            // coordinates are ignored because the length follows from A and the radii alone.
            if (forceRecalcDist || !lengthField.HasValue)
            {
                double aA = aField * aField;
                // A²/R is the arc length from the clothoid origin to the point whose radius is R,
                // and a zero radius is the origin itself, so its length is 0.
                double lStart = startRadiusField == (Distance)0.0 ? 0.0 : aA / (double)startRadiusField;
                double lEnd = endRadiusField == (Distance)0.0 ? 0.0 : aA / (double)endRadiusField;

                // The absolute difference gives the element length whichever end is sharper; for
                // example, A=100, Rs=500 and Re=200 give lStart=20 and lEnd=50, so the length is
                // 30, while Rs=0 gives 50.
                lengthField = lStart < lEnd ? (Distance)(lEnd - lStart) : (Distance)(lStart - lEnd);
            }
        }

        public override Angle CalcTangentLineAngle(Coordinate startElementPoint, Coordinate endElementPoint, Distance li)
        {
            // li is the arc length measured from startElementPoint, and the static overload
            // reorders the ends itself when needed.
            return CalcTangentLineAngle(
                startElementPoint, startRadiusField,
                endElementPoint, endRadiusField,
                aField, directionField, li);
        }

        public override RoadPositionInfo SearchPoint(Coordinate startElementPoint, Coordinate endElementPoint, Coordinate targetPoint)
        {
            // All three values must already be set on this element, or the method throws
            // InvalidOperationException; it returns null when the target cannot be placed on the
            // curve.
            if (!tangentLineAngleField.HasValue || !cumulativeDistField.HasValue || !lengthField.HasValue)
            {
                throw new InvalidOperationException();
            }

            Coordinate cs = startElementPoint;
            Distance rs = startRadiusField;
            Coordinate ce = endElementPoint;
            Distance re = endRadiusField;
            // f is +1 for clockwise and -1 for counter-clockwise, and it multiplies every angle
            // offset from the origin tangent.
            double f = (directionField == DirectionType.CW ? 1.0 : -1.0);
            bool reversed = false;

            // 曲線の開始半径と終了半径の大きい方を開始にする
            if (!(startRadiusField == (Distance)0.0))
            {
                // Swaps when the start radius is nonzero and the end is straight or no sharper, so
                // that rs is 0 or the larger radius and cs is always the end nearest the clothoid
                // origin.
                if (!(endRadiusField != (Distance)0.0) || !((double)startRadiusField > (double)endRadiusField))
                {
                    // 開始点と終了点を入れ替える
                    ReplaceStartEnd(ref cs, ref ce, ref rs, ref re, ref f, ref reversed);
                }
            }

            double aA = aField * aField;

            Distance lStart = (Distance)0.0;
            Distance distLine = lengthField;
            // lStart becomes the arc length from the origin to cs, and distLine becomes the arc
            // length from the origin to ce.
            if (rs != (Distance)0.0)
            {
                lStart = (Distance)aA / rs;
                distLine += lStart;
            }

            Angle alphaS = (Angle)0.0;
            Angle alphaE = (Angle)0.0;

            // A tangent turns L/(2R) radians from the origin tangent at arc length L; with A=100,
            // rs=500 and re=200, alphaS=20/1000=0.02 and alphaE=50/400=0.125.
            if (rs != (Distance)0.0)
            {
                alphaS = (Angle)(double)(lStart / ((Distance)2.0 * rs));
            }
            alphaE = (Angle)(double)(distLine / ((Distance)2.0 * re));

            Angle alphaDelta, alphaO, alphaT;
            if (!reversed)
            {
                // The stored tangent angle belongs to the original start, so alphaO steps back to
                // the origin tangent and alphaT steps forward to the end tangent.
                alphaDelta = tangentLineAngleField;
                alphaO = alphaDelta - alphaS * (Angle)f;
                alphaT = alphaO + alphaE * (Angle)f;
            }
            else
            {
                // The stored tangent now sits at ce and points against the swapped travel
                // direction, so it is turned by π before the origin and start tangents are derived
                // from it.
                alphaT = Angle.Normalization(tangentLineAngleField + (Angle)Math.PI);
                alphaO = alphaT - alphaE * (Angle)f;
                alphaDelta = alphaO + alphaS * (Angle)f;
            }

            // 探索点
            Coordinate coordI;
            // 探索点の曲線長
            Distance lenI;
            // 探索点の接線方向
            Angle alphaI;

            // 開始点での左右差を示す座標間の距離
            Distance differenceS = (Distance)0.0;
            // 終了点での左右差を示す座標間の距離
            Distance differenceE = (Distance)0.0;
            // 開始点での左右差を示す座標位置
            Angle deltaS = (Angle)0.0;
            // 終了点での左右差を示す座標位置
            Angle deltaE = (Angle)0.0;

            // area is filled in by CalcArea and then steers which way the bisection in
            // SearchPTClothoid moves.
            bool area = false;

            // The end points are tested first because the series search only covers points
            // strictly between them; deltaS and deltaE are set here for CalcArea even when these
            // tests fail.
            if (IsSearchPT(targetPoint, cs, alphaDelta, ref differenceS, ref deltaS))
            {
                // 開始点の方が近い場合
                // 探索する点の座標
                coordI = cs;
                // 探索する点の曲線長
                lenI = (Distance)0.0;
                // 探索する点の方向角
                alphaI = alphaDelta;
            }
            else if (IsSearchPT(targetPoint, ce, alphaT, ref differenceE, ref deltaE))
            {
                // 終了点の方が近い場合
                // 探索する点の座標
                coordI = ce;
                // 探索する点の曲線長
                lenI = lengthField;
                // 探索する点の方向角
                alphaI = alphaT;
            }
            else
            {
                // Both ends missed the tolerance, so the target's position relative to the two end
                // tangents decides whether a search is possible; the origin is found from the
                // unswapped inputs because CalcOrigin orders the ends itself.
                if (!CalcArea(deltaS, deltaE, ref area))
                {
                    return null;
                }
                // 座標原点
                Coordinate originCoord = CalcOrigin(startElementPoint, startRadiusField, endElementPoint, endRadiusField, aField, directionField);

                // 中間点を探索する
                if (!SearchPTClothoid(targetPoint, originCoord, lStart, distLine, differenceS, alphaO, aField, f, area, out coordI, out lenI, out alphaI))
                {
                    return null;
                }
            }

            // 左右の判定座標間の距離と左右判定
            Distance difference = (Distance)Math.Sign(Math.Cos((double)alphaI) * (double)(targetPoint.E - coordI.E) - Math.Sin((double)alphaI) * (double)(targetPoint.N - coordI.N)) * targetPoint.CalcHorizontalDistance(coordI);

            // The signed offset just computed is the distance to coordI, positive when the target
            // lies in direction alphaI+π/2, which is to the right when angles run from north
            // toward east; a reversed curve maps its length, offset side and tangent back to the
            // original direction.
            if (reversed)
            {
                lenI = lengthField - lenI;
                difference *= (Distance)(-1.0);
                alphaI += (Angle)Math.PI;
            }

            // The result's distance is cumulative along the route, found by adding this element's
            // starting distance to the arc length from the original start.
            return new RoadPositionInfo(cumulativeDistField + lenI, difference, coordI, targetPoint, alphaI);
        }

        /// <summary>条件式で使われるclothoidの媒介変数fの値が正しいかを判断する</summary>
        ///
        /// <returns>fの値が正しい場合trueを返す</returns>
        private static bool Check_f(double f)
        {
            if (f == 1.0 || f == -1.0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// These helpers only test HasValue, so they reject DataEmpty parts but accept zero.
        /// </summary>
        private static bool CheckCoordinate2D(Coordinate coordinate)
        {
            if (coordinate.E.HasValue && coordinate.N.HasValue)
            {
                return true;
            }
            return false;
        }

        private static bool CheckCoordinate2D(Coordinate coordinate1, Coordinate coordinate2)
        {
            if (CheckCoordinate2D(coordinate1) && CheckCoordinate2D(coordinate2))
            {
                return true;
            }
            return false;
        }

        private static bool CheckCoordinate2D(Coordinate coordinate1, Coordinate coordinate2, Coordinate coordinate3)
        {
            if (CheckCoordinate2D(coordinate1, coordinate2) && CheckCoordinate2D(coordinate3))
            {
                return true;
            }
            return false;
        }

        private static bool CheckAngle(Angle angle)
        {
            if (angle.HasValue)
            {
                return true;
            }
            return false;
        }

        private static bool CheckAngle(Angle angle, Angle angle2)
        {
            if (angle.HasValue && angle2.HasValue)
            {
                return true;
            }
            return false;
        }

        private static bool CheckDistance(Distance distance)
        {
            if (distance.HasValue)
            {
                return true;
            }
            return false;
        }

        private static bool CheckDistance(Distance distance, Distance distance2)
        {
            if (CheckDistance(distance) && CheckDistance(distance2))
            {
                return true;
            }
            return false;
        }

        private static bool CheckDistance(Distance distance, Distance distance2, Distance distance3)
        {
            if (CheckDistance(distance, distance2) && CheckDistance(distance3))
            {
                return true;
            }
            return false;
        }

        private static void ReplaceStartEnd(ref Coordinate cs, ref Coordinate ce, ref Distance rs, ref Distance re, ref double f, ref bool reversed)
        {
            // Exchanges both the points and their radii, flips the turn sign because travel runs
            // the other way, and toggles reversed so that SearchPoint can undo the swap in its
            // result.
            Coordinate tempCoord = cs;
            Distance tempDist = rs;

            cs = ce;
            rs = re;

            ce = tempCoord;
            re = tempDist;

            f = f * -1.0;
            reversed = !reversed;
        }

        private static bool SearchPTClothoid(Coordinate targetPoint, Coordinate originCoord,
            Distance lStart, Distance lEnd, Distance lSH, Angle alphaO, 
            double aField, 
            double f, bool area, 
            out Coordinate coordI, out Distance lenI, out Angle alphaI)
        {
            // Every output starts empty, so a false return leaves no partial result behind; lStart
            // and lEnd are arc lengths from originCoord, and lSH (the start offset) seeds the
            // first step.
            coordI = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty);
            lenI = Distance.DataEmpty;
            alphaI = Angle.DataEmpty;

            if (!CheckCoordinate2D(targetPoint, originCoord))
            {
                return false;
            }
            if (!CheckAngle(alphaO))
            {
                return false;
            }
            if (!CheckDistance(lStart, lEnd, lSH))
            {
                return false;
            }

            if ((double)lStart >= (double)lEnd)
            {
                return false;
            }

            if (!Check_f(f))
            {
                return false;
            }

            // ひとつ前の探索で近似線との距離が大きいか小さいかで探索における移動量を変更する処理を行うための判断基準
            Distance deltaLen = ((double)lSH < (double)lEnd) ? lSH : (lEnd / (Distance)2.0);
            // The first step is the start offset when it is shorter than lEnd, otherwise half of
            // lEnd; lenS holds the far bound of the bracket being searched.
            Distance lenS = lEnd;

            // Candidates are measured from the origin, so the search begins at the start point's
            // arc length.
            lenI = lStart;

            int count = 0;
            while (true)
            {
                // 探索位置の候補
                lenI += deltaLen;

                // 座標
                Distance r = (Distance)(aField * aField) / lenI;
                // The radius at the candidate is A²/lenI, and alphaD is its tangent turn lenI/(2r)
                // from the origin tangent.
                Angle alphaD = (Angle)(double)(lenI / ((Distance)2.0 * r));

                // 中心線の方向角と探索する点の方向角
                Coordinate polar = CalcPolarCoordinate(r, aField);
                // alphaP is the polar angle of the candidate seen from the origin, measured from
                // the origin tangent, and distP is its straight-line distance from the origin,
                // recovered from the E component.
                Angle alphaP = (Angle)Math.Atan2((double)polar.E, (double)polar.N);
                // 半径と探索する点との距離
                Distance distP = polar.E * (Distance)(1.0 / Math.Sin((double)alphaP));

                // The polar angle is turned by f into world direction, and the candidate is placed
                // distP from the origin along it, with cos giving N and sin giving E.
                Angle alphaT = alphaO + alphaP * (Angle)f;
                coordI = new Coordinate((double)(originCoord.N + distP * (Distance)Math.Cos((double)alphaT)), (double)(originCoord.E + distP * (Distance)Math.Sin((double)alphaT)));
                alphaI = alphaO + alphaD * (Angle)f;

                Angle delta = (Angle)0.0;
                Distance difference = (Distance)0.0;
                if (IsSearchPT(targetPoint, coordI, alphaI, ref difference, ref delta))
                {
                    // The arc length is turned back into a distance from the start point, which is
                    // what SearchPoint expects.
                    lenI -= lStart;
                    return true;
                }

                // 無限ループ回避
                if (++count > 100)
                {
                    // Reached on the 101st candidate that misses the tolerance; SearchPoint then
                    // returns null.
                    return false;
                }

                // curve内にあるかを判定している / クロソイド曲線上に座標値
                bool test = (-Math.PI / 2.0 < (double)delta) && ((double)delta < Math.PI / 2.0);
                // test says whether the target projects ahead of the candidate along its tangent;
                // when this matches what area asks for, the step becomes half of the remaining
                // distance to lenS.
                if ((area && test) || ((!area) && (!test)))
                {
                    // 始点側 / [探索範囲-終点側距離] / 2の距離進める
                    deltaLen = (lenS - lenI) / (Distance)2.0;
                }
                else
                {
                    // 探索位置の候補を終点に格納
                    lenS = lenI;
                    // 探索位置を戻して移動量を半分にする
                    lenI -= deltaLen;
                    // Otherwise the candidate overshot, so it becomes the new far bound and the
                    // step is undone and halved, which shrinks the bracket on each such pass.
                    deltaLen /= (Distance)2.0;
                }
            }
        }

        /// <summary>IsSearchPTは、targetPointは探索点から左右いずれかの方向に進んだものであるかを判断する</summary>
        ///
        /// <remarks>探索点は、座標値、追加要素の開始点の方向角、許容誤差から成り立っている</remarks>
        /// <remarks>IsSearchPTは、difference値が許容範囲内かを返す</remarks>
        ///
        /// <param name="targetPoint">探索点</param>
        /// <param name="centerCoord">中心線での座標</param>
        /// <param name="alpha">探索点の角度</param>
        /// <param name="difference">左右偏位の判定座標間の距離（出力）</param>
        /// <param name="delta">左右偏位の判定位置（出力）</param>
        private static bool IsSearchPT(Coordinate targetPoint, Coordinate centerCoord, Angle alpha,
            ref Distance difference, ref Angle delta)
        {
            // Returns false when coordinates or the angle are empty, leaving difference and delta
            // unchanged for the caller.
            if (!CheckCoordinate2D(targetPoint, centerCoord))
            {
                return false;
            }
            if (!CheckAngle(alpha))
            {
                return false;
            }

            Coordinate coordM = new Coordinate((double)Distance.DataEmpty, (double)Distance.DataEmpty);

            // coordM is the point that GetIntersectPT finds for the target on the line through
            // centerCoord in direction alpha.
            BasicCalc2D.GetIntersectPT(new Line2D(centerCoord, (double)alpha), targetPoint, ref coordM);

            // 左右差を示す座標間の距離を設定する（絶対値）
            difference = centerCoord.CalcHorizontalDistance(coordM);
            // 左右差を示す座標位置を登録する
            delta = Delta(centerCoord.CalcDirectionAngle(coordM), alpha);

            // 左右差を示す座標間の距離を判定
            if ((double)difference < EquivalenceRangeOfSearch)
            {
                // difference is the distance from centerCoord to coordM, so a true result means
                // the target lies within EquivalenceRangeOfSearch of the point along the tangent,
                // whatever its sideways offset.
                return true;
            }
            return false;
        }

        /// <summary>2つの角度を判別し、出力によりtrueまたはfalseを返す</summary>
        /// <param name="deltaS">1つ目の角度（クロソイド曲線の座標）</param>
        /// <param name="deltaE">2つ目の角度（最短距離の座標アドレス）</param>
        /// <param name="area">出力</param>
        /// <returns>角度の判別を正しく行った場合true、逆にfalse</returns>
        private static bool CalcArea(Angle deltaS, Angle deltaE, ref bool area)
        {
            // A delta inside (-π/2, π/2) means the target lies ahead along that tangent, and
            // values exactly at ±π/2 count as behind.
            if (!CheckAngle(deltaS, deltaE))
            {
                return false;
            }

            if (-1.0 * Math.PI / 2.0 < (double)deltaS && (double)deltaS < Math.PI / 2.0)
            {
                // クロソイド曲線の座標（始点から近いスタート側）
                if ((double)deltaE < -1.0 * Math.PI / 2.0 || Math.PI / 2.0 < (double)deltaE)
                {
                    // 終点側
                    area = true;
                    return true;
                }
                else
                {
                    // 始点側
                    area = false;
                    return true;
                }
            }
            else
            {
                // クロソイド曲線の座標（終点から近いゴール側）
                if ((double)deltaE < -1.0 * Math.PI / 2.0 || Math.PI / 2.0 < (double)deltaE)
                {
                    // The target is behind the start tangent and ahead of the end tangent in
                    // travel terms, a case this search does not handle, so the caller returns
                    // null.
                    return false;
                }
                else
                {
                    // 始点側
                    area = false;
                    return true;
                }
            }
        }

        /// <summary>2つの角を計算して角度を3.14[rad]の範囲に正規化する</summary>
        ///
        /// <param name="a1">1つ目の角度</param>
        /// <param name="a2">2つ目の角度</param>
        /// <returns>2つの角の差の値（-π～πの範囲）</returns>
        private static Angle Delta(Angle a1, Angle a2)
        {
            // A single wrap of 2π brings the difference into [-π, π]; for example, 0.1 minus 6.2
            // gives -6.1, which becomes about 0.183.
            Angle delta = a1 - a2;
            if ((double)delta < -Math.PI)
            {
                delta += (Angle)(2.0 * Math.PI);
            }
            else if ((double)delta > Math.PI)
            {
                delta -= (Angle)(2.0 * Math.PI);
            }
            return delta;
        }

        /// <summary>クロソイドの原点を算出する</summary>
        ///
        /// <param name="coord1">1つ目の端点</param>
        /// <param name="radius1">1つ目の端点の半径</param>
        /// <param name="coord2">2つ目の端点</param>
        /// <param name="radius2">2つ目の端点の半径</param>
        /// <param name="direction">左右線の方向（CW or CCW）</param>
        /// <returns>原点の座標</returns>
        public static Coordinate CalcOrigin(
            Coordinate coord1, Distance radius1,
            Coordinate coord2, Distance radius2,
            double paramA, DirectionType direction)
        {
            // 平面曲線における代替端点を求める
            if (radius1 == (Distance)0.0)
            {
                // A straight end has zero arc length from the origin, so that end point is itself
                // the origin.
                return coord1;
            }
            if (radius2 == (Distance)0.0)
            {
                return coord2;
            }

            Coordinate P1, P2;
            double r1, r2, f;
            // The end with the larger radius is P1, the one nearer the origin, and when the inputs
            // come the other way round the turn sign flips because the direction refers to
            // coord1-to-coord2 travel.
            if (radius1 == (Distance)0.0 || (radius2 != (Distance)0.0 && (double)radius1 > (double)radius2))
            {
                // coord1 / radius1 がclothoid始点側
                P1 = coord1;
                r1 = (double)radius1;
                // coord2 / radius2 がclothoid終点側
                P2 = coord2;
                r2 = (double)radius2;

                f = (direction == DirectionType.CW ? +1.0 : -1.0);
            }
            else
            {
                // coord2 / radius2 がclothoid始点側
                P1 = coord2;
                r1 = (double)radius2;
                // coord1 / radius1 がclothoid終点側
                P2 = coord1;
                r2 = (double)radius1;

                f = (direction == DirectionType.CW ? -1.0 : +1.0);
            }

            // 極座標クロソイド曲線
            Coordinate OP1 = CalcPolarCoordinate((Distance)r1, paramA);
            // 原点方向に修正
            OP1.N *= (Distance)f;

            // 端点2の極座標を求める
            Coordinate OP2 = CalcPolarCoordinate((Distance)r2, paramA);
            // 原点方向に修正
            OP2.N *= (Distance)f;

            // 端点2と端点1を結んだ座標差
            double dN = (double)(OP2.N - OP1.N);
            // dN and dE form the chord between the two ends in the clothoid's own frame, while dP
            // and df form the same chord in world coordinates.
            double dE = (double)(OP2.E - OP1.E);

            // 位置関係を示す座標間の距離
            double dP = (double)(P2.N - P1.N);
            double df = (double)(P2.E - P1.E);

            // det11 and det12 are the world chord's components along and across the local chord,
            // divided by the local chord's squared length; they act as the rotation and scale that
            // carry local offsets into the world, and they are used to step back from P1 by OP1 to
            // reach the origin.
            double det = 1.0 / (dN * dN + dE * dE);

            double det11 = det * (dN * dP + dE * df);
            double det12 = det * (dE * dP - dN * df);

            // 代替端点の座標
            return new Coordinate((double)(P1.N - (Distance)det11 * OP1.N - (Distance)det12 * OP1.E), (double)(P1.E + (Distance)det12 * OP1.N - (Distance)det11 * OP1.E));
        }

        /// <summary>指定した曲線長における接線の方向角を算出する</summary>
        ///
        /// <param name="coord1">1つ目の座標（始点側）</param>
        /// <param name="radius1">1つ目の座標の半径</param>
        /// <param name="coord2">もう1つの座標（終点側）</param>
        /// <param name="radius2">もう1つの座標の半径</param>
        /// <param name="direction">左右線の方向（CW or CCW）</param>
        /// <param name="ls">始点からの曲線長</param>
        /// <returns>接線の角度</returns>
        public static Angle CalcTangentLineAngle(
            Coordinate coord1, Distance radius1,
            Coordinate coord2, Distance radius2,
            double paramA, DirectionType direction, Distance ls)
        {
            // 曲線の接線の方向角を求める
            Coordinate PG1,PG2;
            double r1, r2;
            bool reversed;
            double lP;
            DirectionType direct;

            // A2 turns radius into arc length from the origin through L=A²/R.
            double A2 = paramA * paramA;

            // 座標1の半径が0、もしくは座標2の半径が0ではなく、座標1の半径が座標2の半径より大きい場合
            if (radius1 == (Distance)0.0 || (radius2 != (Distance)0.0 && (double)radius1 > (double)radius2))
            {
                // clothoid始点側
                PG1 = coord1;
                r1 = (double)radius1;

                // clothoid終点側
                PG2 = coord2;
                r2 = (double)radius2;

                direct = direction;

                // 始点からの曲線長
                lP = (double)ls;
                // coord1 is the end nearest the origin, so ls is already measured from the start
                // of the clothoid.
                reversed = false;
            }
            else
            {
                // clothoid始点側
                PG1 = coord2;
                r1 = (double)radius2;

                // clothoid終点側
                PG2 = coord1;
                r2 = (double)radius1;

                direct = direction == DirectionType.CW ? DirectionType.CCW : DirectionType.CW;

                // After the swap, ls is measured from the far end, so it is subtracted from the
                // element length A²/r2 minus A²/r1; for example, a length of 30 and ls=10 give
                // lP=20.
                lP = (double)((Distance)(A2 / r2 - (r1 == 0.0 ? 0.0 : (A2 / r1))) - ls);

                reversed = true;
            }

            // f uses the possibly flipped direction, so the angle offsets below follow the
            // reordered travel.
            double f = direct == DirectionType.CW ? +1.0 : -1.0;
            // 曲線の動径値が0でないとき
            if (r1 != 0.0)
            {
                // 代替端点（端点の反対側、座標原点）
                PG1 = CalcOrigin(PG1, (Distance)r1, PG2, (Distance)r2, paramA, direct);

                // PG1 moves to the origin and lP becomes arc length from the origin, which the
                // L/(2R) angle rule needs.
                lP += (A2 / r1);
            }

            // The direction from the origin to the far end, minus that end's polar angle times f,
            // gives the origin tangent.
            Angle PGAlpha = PG1.CalcDirectionAngle(PG2);

            Coordinate polar = CalcPolarCoordinate((Distance)r2, paramA);

            Angle deltaS = (Angle)Math.Atan2((double)polar.E, (double)polar.N);
            Angle pgAlpha;
            if (lP != 0.0)
            {
                // The tangent turn at lP is lP/(2·A²/lP); for example, A=100 and lP=50 give r3=200
                // and b=0.125 rad.
                double r3 = A2 / lP;
                double b = lP / (r3 * 2.0);
                pgAlpha = PGAlpha - (deltaS - (Angle)b) * (Angle)f;
            }
            else
            {
                pgAlpha = PGAlpha - deltaS * (Angle)f;
            }

            // A reversed ordering adds π so that the angle points in coord1-to-coord2 travel, and
            // the sum is then normalized.
            return Angle.Normalization(pgAlpha + (Angle)(reversed ? Math.PI : 0.0));
        }

        /// <summary>極座標で示したクロソイドの実座標を算出する</summary>
        ///
        /// <param name="radius">半径</param>
        /// <returns>極座標値</returns>
        public static Coordinate CalcPolarCoordinate(Distance radius, double paramA)
        {
            // 極座標で示したクロソイドの実座標を算出する。
            if (radius == (Distance)0.0)
            {
                // Zero radius is the origin point itself.
                return new Coordinate(0.0, 0.0);
            }

            // t is the arc length A²/R from the origin, and each even power of t feeds one term of
            // the series.
            double t = (double)((Distance)(paramA * paramA) / radius);
            double t2 = t * t;
            double t4 = t2 * t2;
            double t6 = t2 * t4;
            double t8 = t2 * t6;
            double t10 = t2 * t8;
            double t12 = t2 * t10;
            double t14 = t2 * t12;

            // r holds R squared, not R, so each power up to rff654 is an even power of the radius
            // matching the t powers above.
            double r= (double)(radius * radius);
            double rr= r * r;
            double rrr= r * rr;
            double rf= r * rrr;
            double rff= r * rf;
            double rff321= r * rff;
            double rff654= r * rff321;

            // The u and cu values are the denominators of the alternating terms of the x and y
            // power series, each term scaling by (L/R)²; they are fixed constants.
            double u1 = 40;
            double u1d = 3456;
            double u2 = 599040;
            double u3 = 175472640;
            double u4 = 78033715200;
            double u5 = 4.904976384e13;
            double u6 = 4.14215445676032e16;

            double cu1 = 56;
            double cu1d = 7040;
            double cu2 = 1612800;
            double cu3 = 588349440;
            double cu4 = 313373491200;
            double cu5 = 2.295528947712e14;
            double cu6 = 2.21391014068224e17;

            // x runs along the origin tangent and y across it; for example, A=100 and R=200 give
            // L=50, x≈49.92 and y≈2.081, and the first constructor argument x becomes the N
            // component.
            double x = t * (1 - (t2 / (u1 * r)) + (t4 / (u1d * rr)) - (t6 / (u2 * rrr)) + (t8 / (u3 * rf)) - (t10 / (u4 * rff)) + (t12 / (u5 * rff321)) - (t14 / (u6 * rff654)));
            double y = (double)((Distance)t2 / ((Distance)6.0 * radius) * (Distance)(1 - (t2 / (cu1 * r)) + (t4 / (cu1d * rr)) - (t6 / (cu2 * rrr)) + (t8 / (cu3 * rf)) - (t10 / (cu4 * rff)) + (t12 / (cu5 * rff321)) - (t14 / (cu6 * rff654))));

            return new Coordinate(x, y);
        }
    }
}
