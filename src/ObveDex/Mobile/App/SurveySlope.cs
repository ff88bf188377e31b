using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 法面観測のメインクラス
    /// </summary>
    /// <remarks>
    /// 法面観測の計測画面(MyMenuDefine.Survey_Slope)はこのプログラムにない。あるのは設定画面(SlopeSettingForm)だけ。
    /// メニュー項目は持たない。
    /// </remarks>
    public class SurveySlope : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SurveySlope() : base()
        {
            AppMenu = new AppMenuItem[0];
        }
    }
}
