namespace ObveDex.Mobile.App
{
    public enum PTType
    {
        /// <summary>
        /// Numeric codes are fixed; IP is 7 regardless of order.
        /// </summary>
        BC  = 0   // 曲線
      , EC  = 1   // 曲線
      , SP  = 2   // 点
      , KA1 = 3   // クロソイド
      , KE1 = 4   // クロソイド
      , KE2 = 5   // クロソイド
      , KA2 = 6   // クロソイド
      , IP  = 7   // IP
    }
}
