using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Face1 is member 0, so a defaulted field or a zero cast reads as Face1, not None.
    /// </summary>
    public enum FaceDirectionType
    {
        Face1,
        Face2,
        None,
    }

    /// <summary>
    /// ターゲットセットの新規/編集
    /// </summary>
    public enum TargetSetEditType
    {
        New,
        Edit,
        None,
    }

    /// <summary>
    /// 計測方法: Single(一点観測), Continue(連続観測)
    /// </summary>
    public enum MeasureWay
    {
        /// <summary>
        /// Single is 0, so an unset MeasureWay means single observation.
        /// </summary>
        Single,
        Continue,
    }
}
