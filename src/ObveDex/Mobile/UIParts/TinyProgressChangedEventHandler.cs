namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理経過
    /// </summary>
    /// <param name="sender">送信</param>
    /// <param name="e">イベント</param>
    public delegate void TinyProgressChangedEventHandler(object sender, TinyProgressChangedEventArgs e);
}
