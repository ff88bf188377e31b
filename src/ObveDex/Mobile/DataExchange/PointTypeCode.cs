using ObveDex.Mobile.DBManager;

namespace ObveDex.Mobile.DataExchange
{
    /// <summary>
    /// Bellerio-Raw出力で座標・観測の種類を分ける点種別コード。
    /// 座標・観測データの PointType (PointTypeT のビット) と比べるため、同じ意味のものは PointTypeT の値を使う。
    /// 器械点・後視点は PointTypeT にビットが無い（器械点は Station テーブルが持つ）ので、PointTypeT と重ならない空きビットにする。
    /// </summary>
    public enum PointTypeCode
    {
        /// <summary>平面座標（属性なし）</summary>
        Plane = PointTypeT.Undefined,
        /// <summary>基準点</summary>
        ControlPoint = PointTypeT.ControlPoint,
        /// <summary>水準点</summary>
        ReferencePoint = PointTypeT.BenchMarkPoint,
        /// <summary>器械点</summary>
        Station = 1 << 14,
        /// <summary>後視点</summary>
        BackSight = 1 << 15,
    }
}
