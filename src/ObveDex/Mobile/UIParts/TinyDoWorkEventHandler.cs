namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理内容
    /// </summary>
    /// <param name="sender">送信</param>
    /// <param name="e">イベント</param>
    public delegate void TinyDoWorkEventHandler(object sender, TinyDoWorkEventArgs e);
}
