namespace ObveDex.Mobile.App
{
    using ObveDex.Mobile.Common;

    /// <summary>
    /// 基本観測ポイント
    /// </summary>
    internal class BasicRawData
    {
        /// <summary>
        ///   ポイント名
        /// </summary>
        public string Name = string.Empty;

        /// <summary>
        ///   斜距離
        /// </summary>
        public Distance SD = Distance.DataEmpty;

        /// <summary>
        ///   水平角
        /// </summary>
        public Angle HA = Angle.DataEmpty;

        /// <summary>
        ///   鉛直角
        /// </summary>
        public Angle VA = Angle.DataEmpty;

        /// <summary>
        ///   座標
        /// </summary>
        public SurveyCoordinate CD = null;
    }
}
