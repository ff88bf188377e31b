#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// リモートコマンドによる画面操作の要求のデータ
    /// </summary>
    public class UIRequestEventArgs : EventArgs
    {
        /// <summary>
        /// UIRequestEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="eventType">要求の種類</param>
        public UIRequestEventArgs(UIRequestEventType eventType)
            : this(eventType, null)
        {
        }

        /// <summary>
        /// UIRequestEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="eventType">要求の種類</param>
        /// <param name="param">要求のパラメータ（SoundBuzzerでは鳴らす時間 ms）</param>
        public UIRequestEventArgs(UIRequestEventType eventType, object param)
        {
            this.EventType = eventType;
            this.Param = param;
        }

        /// <summary>
        /// 要求の種類を取得します。
        /// </summary>
        public UIRequestEventType EventType { get; private set; }

        /// <summary>
        /// 要求のパラメータを取得します。
        /// </summary>
        public object Param { get; private set; }
    }
}
