namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// コントロールへ送るウィンドウメッセージ
    /// </summary>
    internal enum Msg : uint
    {
        /// <summary>コンボボックスのリストを開閉する</summary>
        CB_SHOWDROPDOWN = 0x014F,
        /// <summary>リストビューの先頭に見えている項目</summary>
        LVM_GETTOPINDEX = 0x1027
    }
}
