namespace ObveDex.Mobile.App {
    /// <summary>
    /// オフセットオプジャーベーション区分
    /// </summary>
    public enum SurveyOffsetType {
        /// <summary>
        /// 面角計算
        /// </summary>
        Angle = 0,
        /// <summary>
        /// 水平距離計算
        /// </summary>
        HD = 1,
        /// <summary>
        /// オプジャーベーション区分なし
        /// </summary>
        None = 2,
        /// <summary>
        /// 斜距離計算
        /// </summary>
        SD = 3,      
        /// <summary>
        /// 円柱
        /// </summary>
        Cylinder = 4,
        /// <summary>
        /// テープ
        /// </summary>
        Tape = 5,
        /// <summary>
        /// ターゲット
        /// </summary>
        Target = 6
    }

}
