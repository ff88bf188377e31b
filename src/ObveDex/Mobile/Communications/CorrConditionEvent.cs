/*
 * Defines the bit flags that name which correction settings changed, the event data carrying them,
 * and the handler delegate TSControl uses to pass them on to its subscribers.
 */
#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// 補正条件の変更を表すビット。一つのイベントで複数のビットが立つことがあります。
    /// </summary>
    [Flags]
    public enum CorrConditionEventType
    {
        /// <summary>
        /// Each member is a separate bit, so receivers test with (EventType &amp; flag) != 0. For
        /// example, temperature and pressure changing together arrive as 0x18.
        /// </summary>
        CorrectionAxisChanged = 0x01,
        CorrectionMeteorologicalChanged = 0x02,
        CorrectionTiltChanged = 0x04,
        TemperatureChanged = 0x08,
        PressureChanged = 0x10,
        /// <summary>球差・屈折補正</summary>
        CorrectionCurveRefChanged = 0x20
    };

    /// <summary>
    /// 補正条件の変更イベントのデータ
    /// </summary>
    public class CorrConditionEventArgs : EventArgs
    {
        /// <summary>
        /// CorrConditionEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="eventType">変更された補正条件</param>
        public CorrConditionEventArgs(CorrConditionEventType eventType)
        {
            this.EventType = eventType;
        }

        /// <summary>
        /// 変更された補正条件を取得します。
        /// </summary>
        public CorrConditionEventType EventType { get; private set; }
    }

    public delegate void CorrConditionEventHandler(object sender, CorrConditionEventArgs e);
}
