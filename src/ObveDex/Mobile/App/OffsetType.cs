using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// オフセットの種類
    /// </summary>
    internal enum OffsetType
    {
        /// <summary>
        /// ライン
        /// </summary>
        Line = 0, 
        
        /// <summary>
        ///  曲線。
        /// </summary>
        Curve = 1
    }


    /// <summary>
    /// 曲線パラメータの入力方法
    /// </summary>
    public enum CurvePrmWay
    {
        /// <summary>
        ///始終点半径
        /// </summary>
        StartFinish_Radius = 0, 

        /// <summary>
        /// 終点方位、転向角
        /// </summary>
        Finish_HA = 1, 
        
        /// <summary>
        /// 半径、転向角
        /// </summary>
        Radius_HA = 2, 
        
        /// <summary>
        /// 半径、弧長
        /// </summary>
        Radius_Length = 3
    }
}
