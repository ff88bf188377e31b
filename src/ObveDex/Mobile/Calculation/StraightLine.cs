/*
 * Implements the straight part of a road alignment. Its length is the horizontal distance between
 * its start and end coordinates, and its tangent direction is the same everywhere along it. To
 * locate a point, it drops a perpendicular from a target onto the line through the endpoints. The
 * instance SearchPoint requires CumulativeDist and Length to be set and then delegates to the
 * static overload, which can also be called with explicit values. The result gives the station of
 * the foot and a signed lateral offset, or null when the foot lies outside the segment.
 */
using System;
using System.Xml;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// 入口要素及び線形要素の先頭と終点に一つずつ配置された、道路線形の内スプライン曲線などにあたらない直線部分を構成する直線要素のクラスです。
    /// </summary>
    public class StraightLine : LineElement
    {
        #region コンストラクタ
        /// <summary>
        /// 直線要素クラスの新しいインスタンスを初期化します。
        /// </summary>
        public StraightLine()
            : base() 
        { }
        /// <summary>
        /// XML形式で保存されたノードから直線要素クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="lineNode">XML形式で保存されたノード</param>
        public StraightLine(XmlNode lineNode)
            : base(lineNode)
        { }
        #endregion

        #region LineElementのメソッド
        /// <summary>
        /// 線要素の地図座標始点、終点データから必要な情報を算出します。
        /// </summary>
        /// <param name="startElementPoint">線要素始点地図座標</param>
        /// <param name="endElementPoint">線要素終点地図座標</param>
        /// <param name="forceRecalcDist">線要素始点地図座標から終点座標の距離を強制的に再計算するかどうかを指定</param>
        public override void CalcLineParameters(Coordinate startElementPoint, Coordinate endElementPoint, bool forceRecalcDist)
        {
            // The length is recomputed when forced or when none is held. With false, a length
            // loaded from XML is kept even if it differs from the distance between the
            // coordinates.
            if(forceRecalcDist || this.lengthField.HasValue == false)
                this.lengthField = startElementPoint.CalcHorizontalDistance(endElementPoint);
        }
        ///     <summary>
        ///         道路座標Xでの接線方向角度を求めます。
        ///     </summary>
        ///     <param name="startElementPoint">線要素始点地図座標</param>
        ///     <param name="endElementPoint">線要素終点地図座標</param>
        /// <param name="li">基点からの距離</param>
        /// <returns>LineX(線要素始点から接線方向に伸ばした直線と線要素横座標0点の直線の交点から道路座標Xまでの距離)における接線方向角度</returns>
        public override Angle CalcTangentLineAngle(Coordinate startElementPoint, Coordinate endElementPoint, Distance li)
        {
            // li is not used: a straight line has one direction along its whole length, namely the
            // start-to-end direction.
            return startElementPoint.CalcDirectionAngle(endElementPoint);
        }
        ///     <summary>
        ///         目的座標点を元に、線要素側の目的座標点に対して垂線を降ろした地点の位置を割り出し、道路座標系に対応づける情報を算出します。
        ///     </summary>
        ///     <param name="startPoint">線要素始点地図座標</param>
        ///     <param name="endPoint">線要素終点地図座標</param>
        ///     <param name="targetPoint">目的座標点</param>
        ///     <returns>目的座標点から垂線で結んだ地点の道路座標情報</returns>
        public override RoadPositionInfo SearchPoint(Coordinate startPoint, Coordinate endPoint, Coordinate targetPoint)
        {
            // Both values feed the station and the inside test of the static overload, so the
            // method throws InvalidOperationException while either one is empty.
            if (this.cumulativeDistField.HasValue == false || this.lengthField.HasValue == false)
                throw new InvalidOperationException();
            return SearchPoint(startPoint, endPoint, this.cumulativeDistField, lengthField, targetPoint);
        }
        ///     <summary>
        ///         目的座標点を元に、線要素側の目的座標点に対して垂線を降ろした地点の位置を割り出し、道路座標系に対応づける情報を算出します。
        ///     </summary>
        ///     <param name="startPoint">線要素始点地図座標</param>
        ///     <param name="endPoint">線要素終点地図座標</param>
        /// <param name="cumulativeDist">累積距離</param>
        /// <param name="dist">延長</param>
        ///     <param name="targetPoint">目的座標点</param>
        ///     <returns>目的座標点から垂線で結んだ地点の道路座標情報</returns>
        public static RoadPositionInfo SearchPoint(Coordinate startPoint, Coordinate endPoint, Distance cumulativeDist, Distance dist, Coordinate targetPoint)
        {
            // Stays null, and is returned as null, when the foot of the perpendicular falls
            // outside the segment.
            RoadPositionInfo retVal = null;
            // Placeholder only; GetIntersectPT overwrites it through ref with the foot of the
            // perpendicular.
            Coordinate intersectPoint = new Coordinate(Distance.DataEmpty, Distance.DataEmpty);
            // 始終点の座標量から直線を求め、その直線上で目標座標から垂線が交わる地点の座標を求める。
            BasicCalc2D.GetIntersectPT(new Line2D(startPoint, endPoint), targetPoint, ref intersectPoint);
            // This is an unsigned distance. A foot before the start and a foot past it are told
            // apart only by the end-distance test below.
            Distance startIntersectDist = startPoint.CalcHorizontalDistance(intersectPoint);
            bool insideFlag = false;
            // 交点が始点と等しいか始点との距離差が、Equivalence以下の場合は交点を始点とする。
            if (startIntersectDist < EquivalenceRangeOfSearch)
            {
                // Snaps a foot within 0.00005 m to the exact start point. startIntersectDist keeps
                // its measured value, so the station is cumulativeDist plus that tiny amount.
                intersectPoint = startPoint;
                insideFlag = true;
            }
            else
            {
                // Measured only when the foot is not already snapped to the start.
                Distance endIntersectDist = endPoint.CalcHorizontalDistance(intersectPoint);
                // 交点が終点と等しいか終点との距離差が、Equivalence以下の場合は交点を終点とする。
                if (endIntersectDist < EquivalenceRangeOfSearch)
                {
                    // Snaps to the exact end point. The station is still cumulativeDist plus the
                    // measured start distance, which is about cumulativeDist + dist.
                    intersectPoint = endPoint;
                    insideFlag = true;
                }
                else if (startIntersectDist <= dist && endIntersectDist <= dist)
                {
                    // The foot counts as inside when neither endpoint is farther than dist from
                    // it. For example, with dist 10, a foot 4 m from the start gives 4 and 6, so
                    // it is inside; a foot 2 m before the start gives 2 and 12, so it is outside.
                    insideFlag = true;
                }
            }
            if(insideFlag)
            {
                // The expression is twice the signed area of the triangle start, end, target, and
                // its sign tells which side of the line the target lies on. For example, start N0
                // E0, end N10 E0 and target N5 E1 give 10, so side is +1 for a point to the east
                // of a northbound line. A target on the line gives 0.
                double side = Math.Sign(startPoint.N * (endPoint.E - targetPoint.E) + endPoint.N * (targetPoint.E - startPoint.E) + targetPoint.N * (startPoint.E - endPoint.E));
                // The station is cumulativeDist plus the distance from the start to the foot. The
                // offset is the side sign times the perpendicular distance, so it is 0 on the
                // line. The line direction is passed as the tangent angle.
                retVal = new RoadPositionInfo(cumulativeDist + startIntersectDist, (Distance)side * intersectPoint.CalcHorizontalDistance(targetPoint), intersectPoint, targetPoint, startPoint.CalcDirectionAngle(endPoint));
            }
            return retVal;
        }
        #endregion

        #region LineElementのプロパティ
        /// <summary>
        /// この線要素の線要素タイプを取得します。
        /// </summary>
        public override DBManager.LineElementType LineType
        {
            get { return DBManager.LineElementType.StraightLine; }
        }
        #endregion
    }
}
