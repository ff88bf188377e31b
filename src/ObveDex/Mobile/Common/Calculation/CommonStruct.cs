#region アプリケーション共通の構造体を定義

namespace ObveDex.Mobile.Common.Calculation
{
    /// <summary>
    /// 対回計算結果
    /// </summary>
    /// <remarks></remarks>
    public struct TsuikaiHResult
    {
        /// <summary>
        /// Every value is in tenths of a second. SrcAngle is per row and per target, with target 0
        /// as the reference. BaikatuSa and KansokuSa hold one value per non-reference target.
        /// </summary>
        public int?[,] SrcAngle;
        /// <summary>
        /// BaikatuSa holds the range of the pair sums for each target.
        /// </summary>
        public int?[] BaikatuSa;        //  ﾊﾞｲｶｸｻ
        /// <summary>
        /// KansokuSa holds the range of the pair differences for each target.
        /// </summary>
        public int?[] KansokuSa;        //  観測差
        /// <summary>
        /// Baikaku holds the sum of the two rows of each pair, per non-reference target.
        /// </summary>
        public int?[,] Baikaku;
        /// <summary>
        /// Kakusa holds the difference between the two rows of each pair (first row minus second),
        /// per non-reference target.
        /// </summary>
        public int?[,] Kakusa;
    }

    /// <summary>
    /// ポリゴン面積計算で戻す値の構造体
    /// </summary>
    /// <remarks></remarks>
    public struct PolygonArea3DResult
    {
        /// <summary>
        /// 面積
        /// </summary>
        /// <remarks></remarks>
        public Distance PolygonArea;

        /// <summary>
        /// 三角分割範囲数
        /// </summary>
        /// <remarks></remarks>
        public int TriangleNum;

        /// <summary>
        /// 三角分割された三角形の3つの座標
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[,] TrianglePt;

        /// <summary>
        /// 三角分割された三角形1つ1つの重心
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[] BarycentricPt;

        /// <summary>
        /// 多角形が三角形としてなりたっているかどうか
        /// </summary>
        /// <remarks></remarks>
        public bool FullTriangle;
    }

    /// <summary>
    /// セットバック面積計算戻り値の構造体
    /// </summary>
    /// <remarks></remarks>
    public struct SetBackAreaResult
    {
        /// <summary>
        /// 面積
        /// </summary>
        /// <remarks></remarks>
        public Distance area;

        /// <summary>
        /// セットバック動作の座標
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[,] SetBackPt;
    }

    /// <summary>
    /// ライン 1 : 通過判定の戻り値
    /// </summary>
    /// <remarks></remarks>
    public enum StatusLineCoord 
    {        // CalcLine.CalcPassPointOnLine    ライン１・通過判定の戻す値
        /// <summary>
        /// Negative values are errors or an outside result, and 0 means inside, so sign checks can
        /// separate the cases.
        /// </summary>
        INVALID_DATA = -2,   // 計算不可
        OUTSIDE_LINE = -1,   // ライン外
        INSIDE_LINE = 0,   // ライン内
        ON_LINESIDEPOINT = 1    // ﾗｲﾝ上かｺｰﾅｰ点上になる1座標までor返されるのはこの場合のみ
    }

    /// <summary>
    /// ポリゴン : 通過判定の戻り値
    /// </summary>
    /// <remarks></remarks>
    public enum StatusPolygonCoord 
    {        // CalcPolygone.CalcPassPointOnPolygone   ポリゴン・通過判定の戻す値
        INVALID_DATA = -2,   // 計算不可
        OUTSIDE_POLYGON = -1,   // ポリゴン外
        /// <summary>
        /// Here 0 means on the boundary line, unlike StatusLineCoord where 0 means inside.
        /// </summary>
        JUST_ON_LINE = 0,   // ラインに乗っている
        INSIDE_POLYGON = 1    // ポリゴン内
    }

    /// <summary> 
    /// コーナーカット・ライン　戻り値
    /// </summary>
    /// <remarks></remarks>
    public struct CornerCutOffLineResult
    {
        /// <summary>
        /// 交点座標
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[] CornerCutOffPtArray;
    }

    /// <summary>
    /// コーナーカット・曲線カット共通ステータス
    /// </summary>
    /// <remarks></remarks>
    public enum MeasureOffsetStatus
    {
        /// <summary>
        /// These values are negative, so they sit apart from the non-negative success codes of
        /// other statuses.
        /// </summary>
        ErrorBadOffset = -10,         // （BadOffsetを生成不可）
        ErrorSlopeDistanceZero = -9,  // （標高0のためSlopeDistanceを生成不可）
        General = -8,                 // (共通戻り値)
        Complete = 0                  // 計算完了
    }

    /// <summary>
    /// コーナーカット : 曲線2種類のパラメータ指定enum
    /// </summary>
    /// <remarks></remarks>
    public enum CornerCutOffCurveType
    {
        CutOffLength = 0,
        Radius = 1
    }

    /// <summary>
    /// コーナーカット : ラインのパラメータ指定enum
    /// </summary>
    /// <remarks></remarks>
    public enum CornerCutOffLineType
    {
        CutOffLength = 0,
        PerpendicularLine = 1,
        PointDistance = 2
    }

    /// <summary>
    /// コーナーカット : 曲線の戻り値
    /// </summary>
    /// <remarks></remarks>
    public struct CornerCutOffCurveResult
    {
        /// <summary>
        /// コーナーカットの交点座標（配列0==start／配列1==end）
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[] CornerCutOffPtArray;

        /// <summary>
        /// 円の情報
        /// </summary>
        /// <remarks></remarks>
        public CircleInfo circleInfo;
    }

    /// <summary>
    /// 均等分割計算：戻り値Struct
    /// </summary>
    /// <remarks></remarks>
    public struct DivisionResult
    {
        /// <summary>
        /// 始点で等分して得られた座標
        /// </summary>
        /// <remarks></remarks>
        public Coordinate[] DivisionPtArray;
    }

    /// <summary>
    /// 円の情報
    /// </summary>
    /// <remarks></remarks>
    public struct CircleInfo
    {
        /// <summary>
        /// 円の中心
        /// </summary>
        /// <remarks></remarks>
        public Coordinate center;
        /// <summary>
        /// 円の半径
        /// </summary>
        /// <remarks></remarks>
        public Distance Radius;
        /// <summary>
        /// 弧の長さ
        /// </summary>
        /// <remarks></remarks>
        public Distance ArcLength;
    }

    /// <summary>
    /// 後方交会計算：既知点情報Struct
    /// </summary>
    /// <remarks></remarks>
    public struct ResectionKnowsPt
    {
        /// <summary>
        /// もとの座標
        /// </summary>
        /// <remarks></remarks>
        public Coordinate coordinate;

        /// <summary>
        /// 水平角
        /// </summary>
        /// <remarks></remarks>
        public Angle ha;

        /// <summary>
        /// 鉛直角
        /// </summary>
        /// <remarks></remarks>
        public Angle va;

        /// <summary>
        /// 傾斜距離
        /// </summary>
        /// <remarks></remarks>
        public Distance sd;

        /// <summary>
        /// 反射高
        /// </summary>
        /// <remarks></remarks>
        public Distance th;

        /// <summary>
        /// Δ座標
        /// </summary>
        /// <remarks></remarks>
        public double hd;

        /// <summary>
        /// Δ座標
        /// </summary>
        /// <remarks></remarks>
        public double vd;

        /// <summary>
        /// 方向誤差
        /// </summary>
        /// <remarks></remarks>
        public ResectionResidual resectionRegidual;
    }

    /// <summary>
    /// 対回計算：戻り値Status
    /// </summary>
    /// <remarks></remarks>
    public enum TsuikaiStatus
    {
        /// <summary>
        /// The error value is 0 and General is 1, so a default-initialised status reads as the
        /// error.
        /// </summary>
        ErrorRLisNotAlternative = 0, // R/L1,3,,/2,4,,交互ではない
        General = 1
    }

    /// <summary>
    /// ポリゴン面積計算の戻り値
    /// </summary>
    /// <remarks></remarks>
    public enum PolygonAreaStatus
    {
        /// <summary>
        /// Success is 0 and every error is negative; the negative values are not in numeric order.
        /// </summary>
        General = 0,
        ErrorInvalidCoordNum = -7,
        ErrorSameCoord = -8,
        ErrorZHasNotValue = -9,
        ErrorInvalidCoord = -10,
        ErrorTriangleIsnotFull = -2,
        ErrorPtIsOverBorder = -3,
        ErrorOverMaximamCrossLine = -4,
        ErrorLineIsOverBorder = -5,
        ErrorInvalidCrossLine = -6
    }
    /// <summary>
    /// 放射観測(角度・距離)の値
    /// </summary>
    /// <remarks></remarks>
    public struct AngleDist
    {
        public Angle HaVal;     // 水平角
        public Angle VaVal;     // 鉛直角
        public Distance SdVal;  // 斜距離
        public Distance HdVal;  // 水平距離
        public Distance VdVal;  // 高低差

        public AngleDist(Angle ha, Angle va, Distance sd, Distance hd, Distance vd)
        {
            HaVal = ha;
            VaVal = va;
            SdVal = sd;
            HdVal = hd;
            VdVal = vd;
        }
    }

    /// <summary>
    /// 直線オフセット計算結果
    /// </summary>
    /// <remarks></remarks>
    public struct LineOffsetResult
    {
        public Coordinate Po;       // 垂線の足
        public Distance Sta;        // 始点からの距離
        public Distance Ofs;        // オフセット(進行方向右が正)
        public Distance Height;     // 高低差
    }

    /// <summary>
    /// 曲線オフセット計算結果
    /// </summary>
    /// <remarks></remarks>
    public struct CurveOffsetResult
    {
        public Coordinate Center;       // 円の中心
        public Distance Radius;         // 半径
        public Distance ArcLength;      // 弧長
        public Angle HA1;               // 始点の接線方位角
        public Angle HA2;               // 終点の接線方位角
        public Angle IA;                // 中心角
        public Coordinate Pt2;          // 終点
        public Coordinate PtOnCircle;   // 円上の垂線の足
        public Distance Sta;            // 始点からの弧長
        public Distance Ofs;            // オフセット
        public Distance Height;         // 高低差
        public bool bDiffHeightWithP1;  // 高低差を始点から求めたか
    }

    /// <summary>
    /// 対辺測定計算結果
    /// </summary>
    /// <remarks></remarks>
    public struct RdmResult
    {
        public Distance rSd;    // 斜距離
        public Distance rHd;    // 水平距離
        public Distance rVd;    // 高低差
        public Angle rHa;       // 方向角
        public Angle rVp;       // 勾配(%)
        public Distance rGd;    // 勾配(1:n)
    }

    /// <summary>
    /// 後方交会計算：既知点ごとの残差
    /// </summary>
    /// <remarks></remarks>
    public class ResectionResidual
    {
        public Angle haGap;     // 水平角の残差
        public Distance hdGap;  // 水平距離の残差
        public Distance vdgap;  // 高低差の残差
    }

    /// <summary>
    /// 後方交会計算結果
    /// </summary>
    /// <remarks></remarks>
    public class ResectionResult
    {
        public Coordinate tsPos;        // 器械点座標
        public Angle deltaHA;           // 水平角の補正量
        public double dphi;             // 回転角
        public double sigma;            // 標準偏差
        public Coordinate stdDeviation; // 座標の標準偏差
    }

    #endregion
}
