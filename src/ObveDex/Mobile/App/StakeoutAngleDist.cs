using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 角度距離杭打ちのメインクラス
    /// </summary>
    /// <remarks>
    /// 角度・距離を入力する画面(MyMenuDefine.Stakeout_AngleDist)はこのプログラムにない。
    /// メニュー項目は持たない。
    /// </remarks>
    public class StakeoutAngleDist : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutAngleDist() : base()
        {
            AppMenu = new AppMenuItem[0];
        }
    }
}
