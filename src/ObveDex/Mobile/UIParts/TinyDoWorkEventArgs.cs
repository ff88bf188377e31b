using System.ComponentModel;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理内容のイベント
    /// </summary>
    public class TinyDoWorkEventArgs : CancelEventArgs
    {
        /// <summary>処理結果</summary>
        public object Result { get; set; }
    }
}
