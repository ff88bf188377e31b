/*
 * Defines the abstract base for the elements of a road alignment, such as straight lines,
 * clothoids and arcs. It holds three values: a length, a cumulative distance and a tangent angle.
 * It also declares the geometry operations that each element type must supply. The length can come
 * from the Length attribute of an XML node. The cumulative distance and tangent angle always start
 * empty and are assigned later through their properties. The two-argument CalcLineParameters
 * forwards to the abstract overload with forceRecalcDist set to true, so the subclass decides when
 * a stored length is kept.
 */
using System.Xml;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Common.Calculation;

namespace ObveDex.Mobile.Calculation
{
    /// <summary>
    /// 直線要素・クロソイド・円弧などの道路線形を構成する線要素の基底クラスです。
    /// </summary>
    public abstract class LineElement
    {
        #region 検索処理で使用する定数
        // 点が直線線上やにあるかどうか判断する判定基準
        protected const double EquivalenceRangeOfSearch = 0.00005; //メートル
        #endregion

        #region メンバ
        /// <summary>
        /// Element length. It keeps its constructor value until it is assigned through Length or
        /// computed by a subclass's CalcLineParameters.
        /// </summary>
        protected Distance lengthField;
        /// <summary>
        /// Cumulative distance along the alignment. No constructor sets it, so callers must assign
        /// CumulativeDist before calling code that needs it; StraightLine.SearchPoint throws while
        /// it is empty.
        /// </summary>
        protected Distance cumulativeDistField;
        /// <summary>
        /// Tangent direction. It is normalized only when assigned through TangentLineAngle; the
        /// constructors write the field directly.
        /// </summary>
        protected Angle tangentLineAngleField;
        #endregion

        #region 抽象メソッド
        /// <summary>
        /// 線要素の地図座標始点、終点データから必要な情報を算出します。
        /// </summary>
        /// <param name="startElementPoint">線要素始点地図座標</param>
        /// <param name="endElementPoint">線要素終点地図座標</param>
        /// <param name="forceRecalcDist">線要素始点地図座標から終点座標の距離を強制的に再計算するかどうかを指定</param>
        public abstract void CalcLineParameters(Coordinate startElementPoint, Coordinate endElementPoint, bool forceRecalcDist);
        ///     <summary>
        ///         道路座標Xでの接線方向角度を求めます。
        ///     </summary>
        ///     <param name="startElementPoint">線要素始点地図座標</param>
        ///     <param name="endElementPoint">線要素終点地図座標</param>
        /// <param name="li">基点からの距離</param>
        /// <returns>LineX(線要素始点から接線方向に伸ばした直線と線要素横座標0点の直線の交点から道路座標Xまでの距離)における接線方向角度</returns>
        public abstract Angle CalcTangentLineAngle(Coordinate startElementPoint, Coordinate endElementPoint, Distance li);
        ///     <summary>
        ///         目的座標点を元に、線要素側の目的座標点に対して垂線を降ろした地点の位置を割り出し、道路座標系に対応づける情報を算出します。
        ///     </summary>
        ///     <param name="startPoint">線要素始点地図座標</param>
        ///     <param name="endPoint">線要素終点地図座標</param>
        ///     <param name="targetPoint">目的座標点</param>
        ///     <returns>目的座標点から垂線で結んだ地点の道路座標情報</returns>
        public abstract RoadPositionInfo SearchPoint(Coordinate startPoint, Coordinate endPoint, Coordinate targetPoint);
        #endregion

        #region 抽象プロパティ
        /// <summary>
        /// この線要素の線要素タイプを取得します。
        /// </summary>
        public abstract DBManager.LineElementType LineType { get; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// 線要素クラスの新しいインスタンスを初期化します。
        /// </summary>
        public LineElement()
        {
            // All three values start as empty markers, so later code can use HasValue to tell them
            // apart from values that were computed or loaded.
            this.lengthField = Distance.DataEmpty;
            this.cumulativeDistField = Distance.DataEmpty;
            this.tangentLineAngleField = Angle.DataEmpty;
        }
        /// <summary>
        /// XML形式で保存されたノードから、線要素クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="lineNode">XMLF形式で保存されたノード</param>
        internal LineElement(XmlNode lineNode)
        {
            // The Attributes indexer gives null when the node has no Length attribute. The length
            // then stays empty, and CalcLineParameters with forceRecalcDist false will compute it
            // from the coordinates.
            XmlAttribute lengthAttribute = lineNode.Attributes["Length"];
            this.lengthField = lengthAttribute == null ? Distance.DataEmpty : Distance.Parse(lengthAttribute.Value);
            this.cumulativeDistField = Distance.DataEmpty;
            this.tangentLineAngleField = Angle.DataEmpty;
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 線要素の地図座標始点、終点データから必要な情報を算出します。
        /// </summary>
        /// <param name="startElementPoint">線要素始点地図座標</param>
        /// <param name="endElementPoint">線要素終点地図座標</param>
        public void CalcLineParameters(Coordinate startElementPoint, Coordinate endElementPoint)
        {
            // Passing true always recomputes the length, so a length loaded from XML is replaced
            // by the coordinate distance.
            this.CalcLineParameters(startElementPoint, endElementPoint, true);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 線要素の長さを取得または設定します。
        /// </summary>
        public Distance Length
        {
            get { return this.lengthField; }
            set { this.lengthField = value; }
        }
        /// <summary>
        /// 線形の始点を道路座標原点とした場合、この線要素の終点までの累加長を取得または設定します。
        /// </summary>
        public Distance CumulativeDist
        {
            get { return this.cumulativeDistField; }
            set { this.cumulativeDistField = value; }
        }
        /// <summary>
        /// この要素の終点位置における線要素横座標0の点での接線方向を基準とした接線方向角度を取得または設定します。
        /// </summary>
        public Angle TangentLineAngle
        {
            get { return this.tangentLineAngleField; }
            // The value is normalized here, so reads always return the normalized form of whatever
            // angle was assigned.
            set { this.tangentLineAngleField = Angle.Normalization(value); }
        }
        #endregion
    }
}
