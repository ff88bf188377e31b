/*
 * Defines four line element kinds with explicit values 0 through 3.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 種別(0:直線要素,1:曲線要素,2:前クロソイド要素, 3:後クロソイド要素)
    /// </summary>
    public enum LineType
    {
        Straight   = 0
      , Curve      = 1
      , ClothoidF  = 2
      , ClothoidR  = 3
    }
}
