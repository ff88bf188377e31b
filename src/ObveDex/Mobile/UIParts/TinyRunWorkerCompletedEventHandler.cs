namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理完了
    /// </summary>
    /// <param name="sender">送信</param>
    /// <param name="e">イベント</param>
    public delegate void TinyRunWorkerCompletedEventHandler(
             object sender, TinyRunWorkerCompletedEventArgs e);
}
