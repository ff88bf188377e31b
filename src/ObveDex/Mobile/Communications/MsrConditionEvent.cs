/*
 * Defines the bit flags that name which measurement settings changed, the event data carrying
 * them, and the handler delegate. TSControl re-raises these from SensorDataForm and RemoteComm and
 * raises HAngleOffset itself.
 */
#region Using Directives

using System;

#endregion

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// 計測条件の変更を表すビット。一つのイベントで複数のビットが立つことがあります。
    /// </summary>
    [Flags]
    public enum MsrConditionEventType
    {
        /// <summary>
        /// Each member is a separate bit, so receivers test with (EventType &amp; flag) != 0. For
        /// example, instrument and target height changing together arrive as 0x00C0.
        /// </summary>
        AverageCountChanged = 0x0001,
        TargetTypeChanged = 0x0002,
        PrismConstChanged = 0x0004,
        VAngle0DirectionChanged = 0x0008,
        CoordSystemChanged = 0x0010,
        CoordLabelChanged = 0x0020,
        /// <summary>器械高</summary>
        HiChanged = 0x0040,
        /// <summary>目標高</summary>
        HtChanged = 0x0080,
        /// <summary>器械点座標</summary>
        InstCoordChanged = 0x0100,
        UnitTempChanged = 0x0200,
        UnitPressChanged = 0x0400,
        UnitDistChanged = 0x0800,
        UnitAngleChanged = 0x1000,
        /// <summary>水平角のオフセット (SetHAngle, RotateHAngle, SetHAngleOffset)</summary>
        HAngleOffset = 0x2000
    };

    /// <summary>
    /// 計測条件の変更イベントのデータ
    /// </summary>
    public class MsrConditionEventArgs : EventArgs
    {
        /// <summary>
        /// MsrConditionEventArgsの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="eventType">変更された計測条件</param>
        public MsrConditionEventArgs(MsrConditionEventType eventType)
        {
            this.EventType = eventType;
        }

        /// <summary>
        /// 変更された計測条件を取得します。
        /// </summary>
        public MsrConditionEventType EventType { get; private set; }
    }

    /// <summary>
    /// Handlers attached through TSControl run on its SynchronizationObject thread when one is set.
    /// </summary>
    public delegate void MsrConditionEventHandler(object sender, MsrConditionEventArgs e);
}
