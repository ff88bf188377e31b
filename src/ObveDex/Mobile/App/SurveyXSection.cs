using System;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 横断観測のメインクラス
    /// </summary>
    /// <remarks>
    /// 横断観測の計測画面(MyMenuDefine.Survey_XSection / XSectionRadial / XSectionRoad / XSectionWH)はこのプログラムにない。横断観測データの表示・編集はジョブメニューの観測データにある。
    /// メニュー項目は持たない。
    /// </remarks>
    public class SurveyXSection : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SurveyXSection() : base()
        {
            AppMenu = new AppMenuItem[0];
        }
    }
}
