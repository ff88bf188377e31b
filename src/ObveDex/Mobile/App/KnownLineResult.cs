using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 既知線（X点）による器械設置の計算結果
    /// </summary>
    class KnownLineResult
    {
        public Coordinate tsPos;        // 器械点座標
        public Angle deltaHA;           // 水平角の補正量（方位角 = 観測水平角 + deltaHA）
    }
}
