/*
 * Holds the outcome of one background run, all set once in the constructor: the result, any
 * exception caught from the work, and whether the work set its cancel flag.
 */
using System;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 処理完了のイベント
    /// </summary>
    public class TinyRunWorkerCompletedEventArgs : EventArgs
    {
        public TinyRunWorkerCompletedEventArgs(object result, Exception error, bool cancelled)
        {
            Result = result;
            Error = error;
            Cancelled = cancelled;
        }

        /// <summary>処理結果</summary>
        public object Result { get; private set; }

        /// <summary>処理中に起きた例外(なければ null)</summary>
        public Exception Error { get; private set; }

        /// <summary>中断されたか</summary>
        public bool Cancelled { get; private set; }
    }
}
