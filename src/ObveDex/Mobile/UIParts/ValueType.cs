namespace ObveDex.Mobile.UIParts
{
    /// <summary>値の表示時の属性</summary>
    public enum ValueType
    {
        /// <summary>シフト値</summary>
        Shift,
        /// <summary>絶対値</summary>
        Absolute
    }
}
