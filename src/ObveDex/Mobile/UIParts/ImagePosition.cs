/*
 * Enum of four image placements; Center is zero, the default value.
 */
namespace ObveDex.Mobile.UIParts
{
    /// <summary>Image表示位置クラス</summary>
    public enum ImagePosition
    {
        Center,
        Left,
        Right,
        Top
    }
}
