using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 隅切り杭打ちのメインクラス
    /// </summary>
    /// <remarks>
    /// 隅切りの計算(Common.Calculation.BasicCalc2D.CalcCornerCutOffLine)はあるが、その条件を入力する画面(MyMenuDefine.Stakeout_Corner)はこのプログラムにない。
    /// メニュー項目は持たない。
    /// </remarks>
    public class StakeoutCorner : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutCorner() : base()
        {
            AppMenu = new AppMenuItem[0];
        }
    }
}
