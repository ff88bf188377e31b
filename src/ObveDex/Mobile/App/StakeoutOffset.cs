using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// オフセット杭打ちのメインクラス
    /// </summary>
    /// <remarks>
    /// 基準線とオフセットを入力する画面(MyMenuDefine.Stakeout_Offset)はこのプログラムにない。
    /// メニュー項目は持たない。
    /// </remarks>
    public class StakeoutOffset : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutOffset() : base()
        {
            AppMenu = new AppMenuItem[0];
        }
    }
}
