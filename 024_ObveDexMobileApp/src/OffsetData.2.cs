using ObveDex.Mobile.Common;
using ObveDex.Mobile.SharedData;
using ObveDex.Mobile.StationSetup.SCData;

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
    /// 数値の取得方法
    /// </summary>
    public enum CoordSelectWay
    {
        /// <summary>
        /// データベースから選択
        /// </summary>
        SelectFromDB = 0, 
        
        /// <summary>
        /// 測定。
        /// </summary>
        Survey = 1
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
