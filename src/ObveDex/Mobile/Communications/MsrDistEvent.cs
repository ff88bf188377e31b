/*
 * Carries the kind of a distance-measurement event from SensorDataForm to each TSControl, which
 * re-raises it to its own subscribers.
 */
#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// 測距イベントのデータ
    /// </summary>
    public class MsrDistEventArgs : EventArgs
    {
        /// <summary>
        /// MsrDistEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="eventType">測距イベントの種類</param>
        public MsrDistEventArgs(MsrDistEventType eventType)
        {
            this.EventType = eventType;
        }

        /// <summary>
        /// 測距イベントの種類を取得します。
        /// </summary>
        public MsrDistEventType EventType { get; private set; }
    }

    public delegate void MsrDistEventHandler(object sender, MsrDistEventArgs e);
}
