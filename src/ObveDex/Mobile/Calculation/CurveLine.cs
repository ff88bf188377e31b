/*
 * Models one circular-arc element of a road centre line, with a turning direction and a radius
 * that come from the defaults or from an XML node's Direction and Radius attributes.
 * CalcLineParameters derives the arc length from the chord between the end coordinates.
 * CalcTangentLineAngle and SearchPoint both read that length, and SearchPoint also needs the start
 * tangent angle and cumulative distance fields, so these must be set before either is called.
 * SearchPoint projects an arbitrary point onto the arc by intersecting the line through the
 * circle's centre and the point with the circle, lets SelectPoint keep the intersection lying on
 * the arc, and reports the station and signed offset. CalcLength and CalcCircleLength turn central
 * angles into arc lengths measured in the turning direction.
 */
using System;
using System.Xml;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// 曲線路線座標計算情報
    /// </summary>
    public class CurveLine : LineElement
    {
        /// <summary>
        /// 路線要素のタイプ
        /// </summary>
        public override LineElementType LineType
        {
            get
            {
                return LineElementType.CurveLine;
            }
        }

        /// <summary>
        /// 曲線の方向
        /// </summary>
        public DirectionType Direction
        {
            get
            {
                return directionField;
            }

            set
            {
                directionField = value;
            }
        }

        /// <summary>
        /// 半径
        /// </summary>
        public Distance Radius
        {
            get
            {
                return radiusField;
            }

            set
            {
                radiusField = value;
            }
        }

        /// <summary>
        /// 曲線の方向
        /// </summary>
        private DirectionType directionField;

        /// <summary>
        /// 半径
        /// </summary>
        private Distance radiusField;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CurveLine()
        {
            // A new curve turns clockwise and has no radius until one is assigned.
            directionField = DirectionType.CW;
            radiusField = Distance.DataEmpty;
        }

        /// <summary>
        /// XMLノードから初期化するコンストラクタです。
        /// </summary>
        /// <param name="lineNode">路線要素XMLノード</param>
        public CurveLine(XmlNode lineNode):base(lineNode)
        {
            // Only "cw" and "ccw" are recognised; any other value leaves the direction unassigned
            // by this constructor, and a missing attribute makes the indexer return null, so
            // reading Value throws.
            switch (lineNode.Attributes["Direction"].Value)
            {
                case "cw": directionField = DirectionType.CW; break;
                case "ccw": directionField = DirectionType.CCW; break;
            }
            // Parsing with the invariant culture reads the decimal point the same way whatever the
            // device locale is.
            radiusField = Double.Parse(lineNode.Attributes["Radius"].Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 路線要素のパラメータを算出する。
        /// </summary>
        /// <param name="bc">始端座標</param>
        /// <param name="ec">終端座標</param>
        /// <param name="forceRecalcDist">距離強制再計算フラグ</param>
        public override void CalcLineParameters(Coordinate bc, Coordinate ec, Boolean forceRecalcDist)
        {
            // The length is kept once computed and is recalculated only when forced or still
            // absent.
            if (forceRecalcDist || !lengthField.HasValue)
            {
                // The central angle is twice the arcsine of half the chord over the radius; for
                // example r = 100 and chord 100 give asin(0.5) = π/6, an angle of π/3 and a length
                // of about 104.72. Arcsine alone can only yield the minor arc.
                Angle ha1 = Math.Asin(bc.CalcHorizontalDistance(ec) / 2 / radiusField) * 2;
                ha1 = Angle.Normalization(ha1);
                // On a minor arc the chord leaves the start tangent by half the central angle, so
                // a deviation beyond a right angle means the major arc and the angle is replaced
                // by 2π minus it; with no tangent known the minor arc is assumed.
                if (tangentLineAngleField.HasValue)
                {
                    double diff = bc.CalcDirectionAngle(ec);
                    switch (directionField)
                    {
                        // Clockwise subtracts the tangent from the chord direction and
                        // counter-clockwise reverses the subtraction, so both measure the turn
                        // toward the inside of the curve.
                        case DirectionType.CW: if (Angle.Normalization(diff - tangentLineAngleField) > Math.PI / 2) ha1 = 2 * Math.PI - ha1; break;
                        case DirectionType.CCW: if (Angle.Normalization(tangentLineAngleField - diff) > Math.PI / 2) ha1 = 2 * Math.PI - ha1; break;
                    }
                }
                lengthField = radiusField * ha1;
            }
        }

        /// <summary>
        /// 道路中心線接線の方向角を算出する
        /// </summary>
        /// <param name="bc">始端座標</param>
        /// <param name="ec">終端座標</param>
        /// <param name="li">始点からの距離</param>
        /// <returns>道路中心線接線の方向角</returns>
        public override Angle CalcTangentLineAngle(Coordinate bc, Coordinate ec, Distance li)
        {
            // aA is half the whole central angle and al is half the angle swept up to li, both
            // derived from arc lengths over twice the radius.
            Angle dA = bc.CalcDirectionAngle(ec);
            Angle aA = (Angle)(lengthField / ((Distance)2 * radiusField));
            Angle al = (Angle)(li / ((Distance)2 * radiusField));
            Double dir = directionField == DirectionType.CW ? 1 : -1;
            // At li = 0 this gives the start tangent and at li = length the end tangent; with a
            // 60° arc (aA = 30°) at half its length al = 15°, so the result equals the chord
            // direction, as at the arc's midpoint.
            return dA - (aA - 2 * al) * dir;
        }

        /// <summary>
        /// 当該路線要素上の任意の一点と道路中心線との距離を算出する／当該路線要素上に座標を定義しない場合にnullを返す
        /// </summary>
        /// <param name="startPoint">始端座標</param>
        /// <param name="endPoint">終端座標</param>
        /// <param name="targetPoint">任意点</param>
        /// <returns>道路における当該離れ情報</returns>
        public override RoadPositionInfo SearchPoint(Coordinate startPoint, Coordinate endPoint, Coordinate targetPoint)
        {
            // The tangent angle, cumulative distance and length must all be set first, normally
            // through CalcLineParameters and the caller.
            if (!tangentLineAngleField.HasValue || !cumulativeDistField.HasValue || !lengthField.HasValue)
            {
                throw new InvalidOperationException();
            }

            RoadPositionInfo ret = null;

            // 円中心求める
            Double x0 = startPoint.N;
            Double y0 = startPoint.E;
            // The centre lies one radius from the start, a quarter turn off the start tangent on
            // the side chosen by factor; N serves as x and E as y throughout.
            Double factor = directionField == DirectionType.CW ? 1 : -1;
            Double x = x0 + radiusField * (Distance)Math.Cos(tangentLineAngleField + 1.5707963267948966 * factor);
            Double y = y0 + radiusField * (Distance)Math.Sin(tangentLineAngleField + 1.5707963267948966 * factor);
            Coordinate origin = new Coordinate(x, y);

            Double x1 = targetPoint.N;
            Double y1 = targetPoint.E;

            Coordinate perpendicularFoot = new Coordinate(Distance.DataEmpty, Distance.DataEmpty);
            Coordinate crossPoint1 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty);
            Coordinate crossPoint2 = new Coordinate(Distance.DataEmpty, Distance.DataEmpty);
            // A line through the centre with equal x is handled apart to avoid dividing by zero
            // when taking the slope.
            if (x1 == x)
            {
                // 任意点が円の中心と一致する場合は、始端を垂点とする
                if (y1 == y)
                {
                    // Every direction from the centre is radial, so no foot is unique and the
                    // start point is used.
                    perpendicularFoot = new Coordinate(x0, y0);
                }
                else
                {
                    // The constant-x line through the centre meets the circle one radius above and
                    // below it in y.
                    crossPoint1 = new Coordinate(x, y + radiusField);
                    crossPoint2 = new Coordinate(x, y - radiusField);
                }
            }
            else
            {
                // ①まずは円の中心と任意点を通る直線を求める。(任意点が円周上にあった場合でも円を横切る直線が求まる)
                Double a = (y1 - y) / (x1 - x);
                // b is the intercept of the line through the centre and the target, from the
                // two-point form.
                Double b = (y * x1 - y1 * x) / (x1 - x);

                // ②次に円の方程式と直線の方程式を連立させ、xの2次方程式を解いて、交点のx座標を求める。
                //   (途中式)：(a*a+1)*X^2+2*(a*(b-y)-x)*X+x^2+(b-y)^2-r^2=0
                Double A = 1 + a * a;
                // B is half the linear coefficient, so D = B² − AC below is a quarter of the
                // discriminant and the roots are (−B ± √D)/A.
                Double B = a * (b - y) - x;
                Double C = x * x + (b - y) * (b - y) - radiusField * radiusField;

                // ③判別式を使って、任意点を通る直線が円と交差する座標を求める。
                Double D = B * B - A * C;
                // Because the line passes through the centre, D is positive for any positive
                // radius; values within rounding of zero are snapped to zero.
                if (Math.Abs(D) < 0.000001)
                {
                    D = 0;  // 浮動小数点誤差は殺す
                }
                // A negative D leaves both crossings empty, which leads to the null return below.
                if (D >= 0)
                {
                    D = Math.Sqrt(D);
                    Double x2 = (-B + D) / A;
                    Double y2 = a * x2 + b;
                    Double x3 = (-B - D) / A;
                    Double y3 = a * x3 + b;
                    crossPoint1 = new Coordinate(x2, y2);
                    crossPoint2 = new Coordinate(x3, y3);
                }
            }

            // 垂点が未決定の場合は交点から垂点を選択する
            if (Distance.DataEmpty == perpendicularFoot.N)
            {
                // Without two computed crossings no foot can be chosen.
                if (!crossPoint1.N.HasValue || !crossPoint1.E.HasValue ||
                    !crossPoint2.N.HasValue || !crossPoint2.E.HasValue)
                {
                    return null;
                }

                // Null is returned when neither crossing lies on this arc.
                if (!SelectPoint(startPoint, targetPoint, lengthField, crossPoint1, crossPoint2, origin, radiusField, factor, ref perpendicularFoot))
                {
                    return null;
                }
            }

            // 始端から垂点までの角度
            Angle a11 = (origin.CalcDirectionAngle(perpendicularFoot) - origin.CalcDirectionAngle(startPoint)) * factor;
            // a11 is the angle swept from the start to the foot in the turning direction, and l1
            // the matching arc length.
            Distance l1 = CalcCircleLength(a11, radiusField);

            // 始端から垂点までの角度が始端から終端までの角度以下の場合
            if (l1 <= lengthField)
            {
                // The station is the distance accumulated at the element's start plus the arc
                // length to the foot; a foot beyond the end yields null.
                Distance cl = cumulativeDistField + l1;

                // 垂点における道路中心線接線の方向角計算
                Angle ra = tangentLineAngleField + a11 * factor;
                // ra is the tangent direction at the foot, and (x4, y4) is one unit along it.
                Double x4 = perpendicularFoot.N + (Distance)Math.Cos(ra);
                Double y4 = perpendicularFoot.E + (Distance)Math.Sin(ra);
                // A determinant of the foot, the unit tangent point and the target; with a base of
                // one unit its magnitude is the target's distance from the tangent line, which
                // equals its distance from the curve along the radius, and its sign gives the
                // side.
                Distance lc = (Distance)(-y1) * (perpendicularFoot.N - (Distance)x4) - perpendicularFoot.E * (Distance)(x4 - x1) - (Distance)y4 * ((Distance)x1 - perpendicularFoot.N);
                ret = new RoadPositionInfo(cl, lc, perpendicularFoot, targetPoint, ra);
            }

            // ret stays null when the foot lies past the end of the arc.
            return ret;
        }

        /// <summary>
        /// 道路中心線への垂点を選択する
        /// </summary>
        /// <param name="startPoint">始端座標</param>
        /// <param name="targetPoint">任意点</param>
        /// <param name="length">曲線の長さ</param>
        /// <param name="coord1">選択点１</param>
        /// <param name="coord2">選択点２</param>
        /// <param name="origin">曲線の原点</param>
        /// <param name="radius">曲線の半径</param>
        /// <param name="f">回転方向(cw = +1, ccw = -1)</param>
        /// <param name="outCoord">選択した垂点</param>
        /// <returns>垂点を選択できた場合true</returns>
        public static Boolean SelectPoint(
            Coordinate startPoint,
            Coordinate targetPoint,
            Distance length,
            Coordinate coord1,
            Coordinate coord2,
            Coordinate origin,
            Distance radius,
            Double f,
            ref Coordinate outCoord
            )
        {
            Boolean onLine1 = false;
            Boolean onLine2 = false;

            // coord1 が 線分上にあるか判定
            Distance l1 = CalcLength(startPoint, coord1, origin, radius, f);
            // A candidate counts as on the arc when 0 ≤ l ≤ length; the −1 returned for a negative
            // radius fails this test.
            if (length >= l1 && l1 >= 0) onLine1 = true;

            // coord2 が 線分上にあるか判定
            Distance l2 = CalcLength(startPoint, coord2, origin, radius, f);
            if (length >= l2 && l2 >= 0) onLine2 = true;

            // どちらも線分上に無い場合は無し
            if (!onLine1 && !onLine2)
            {
                return false;
            }

            // どちらかが 線分上の場合 => そのまま採用
            if (onLine1 && !onLine2)
            {
                outCoord = coord1;
            }
            else if (!onLine1 && onLine2)
            {
                outCoord = coord2;
            }
            // 両方とも線分上に場合 => 垂線計算元の座標に近い垂点を採用
            else
            {
                // Both candidates are ends of one diameter, so both lie on the arc only when it
                // spans at least a half circle; the one nearer the target is on its side, and ties
                // go to coord2.
                Double dist1 = targetPoint.CalcHorizontalDistance(coord1);
                Double dist2 = targetPoint.CalcHorizontalDistance(coord2);
                if (dist1 < dist2)
                {
                    outCoord = coord1;
                }
                else
                {
                    outCoord = coord2;
                }
            }

            return true;
        }

        /// <summary>
        /// 始端から座標までの円弧の長さを求める
        /// 半径が負の場合は-1を返す
        /// </summary>
        /// <param name="coord1">始端点</param>
        /// <param name="coord2">終端点</param>
        /// <param name="origin">曲線の原点</param>
        /// <param name="radius">曲線の半径</param>
        /// <param name="f">回転方向</param>
        /// <returns>線分の長さ</returns>
        public static Distance CalcLength(Coordinate coord1, Coordinate coord2, Coordinate origin, Distance radius, Double f)
        {
            if (radius < 0) return -1;

            // Multiplying by f makes the bearing difference count in the curve's turning
            // direction.
            Angle a1 = (origin.CalcDirectionAngle(coord2) - origin.CalcDirectionAngle(coord1)) * f;
            return CalcCircleLength(a1, radius);
        }
        /// <summary>
        /// 円周上の2点の中心角から円周長さを求める
        /// </summary>
        /// <param name="ha">2点の中心角度</param>
        /// <param name="radius">円の半径</param>
        /// <returns>円周長さ</returns>
        private static Distance CalcCircleLength(Angle ha, Distance radius)
        {
            if (ha.HasValue && radius.HasValue)
            {
                // The EquivalenceRangeOfSearch tolerance is checked before normalizing, so a tiny
                // angle from rounding counts as zero length instead of being normalized.
                if (Math.Abs(radius * ha) < EquivalenceRangeOfSearch)
                {
                    return 0;
                }
                Double d = Angle.Normalization(ha);
                return radius * d;
            }
            // An empty distance is returned when either the angle or the radius has no value.
            return Distance.DataEmpty;
        }
    }
}
