/*
 * Carries one progress percentage from ReportProgress to ProgressChanged handlers. It is set in
 * the constructor and read-only afterwards.
 */
using System;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// 経過のイベント
    /// </summary>
    public class TinyProgressChangedEventArgs : EventArgs
    {
        public TinyProgressChangedEventArgs(int progressPercentage)
        {
            ProgressPercentage = progressPercentage;
        }

        /// <summary>進み具合(%)</summary>
        public int ProgressPercentage { get; private set; }
    }
}
