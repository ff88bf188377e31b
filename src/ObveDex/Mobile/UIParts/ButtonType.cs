namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// ButtonType
    /// </summary>
    public enum ButtonType
    {
            /// <summary>
            /// 通常タイプ
            /// </summary>
            Normal,
            /// <summary>
            /// プッシュタイプ
            /// </summary>
            PushType,
            /// <summary>
            /// タブタイプ 
            /// </summary>
            TabTypeV,
            /// <summary>
            /// タブタイプ
            /// </summary>
            TabTypeH,
            /// <summary>
            /// トグルタイプ(GNSS用)
            /// </summary>
            Toggle,
            /// <summary>
            /// メインボタンタイプ
            /// </summary>
            MainMenu,
            /// <summary>
            /// 連続発行用
            /// </summary>
            Conitious,
            /// <summary>
            /// 長押しタイプ
            /// </summary>
            Long
    }
}
