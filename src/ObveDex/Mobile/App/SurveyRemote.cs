/*
 * Builds the menu for this module: one top-level item with one child that opens the TS mode screen
 * modally. The child handler copies the current station before the screen opens and copies it back
 * into the current station in a finally block, so this happens after the screen closes or throws.
 */
using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 対辺観測のメインクラス
    /// </summary>
    /// <remarks>
    /// 対辺(RDM)は TS モード画面の対辺表示で行う。
    /// REM(高さ)の画面はないのでメニューに置かない。
    /// </remarks>
    public class SurveyRemote : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SurveyRemote() : base()
        {
            AppMenu = new AppMenuItem[1];
            AppMenu[0] = new AppMenuItem();
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyRemote);
            AppMenu[0].Title = Resources.LogFamilySvyRemote;
            AppMenu[0].MenuItemString = MyMenuDefine.Survey_Remote.ToString();
            // Exactly one child slot, filled below; the top-level item is given no ExecFunc here.
            AppMenu[0].ChildMenu = new AppMenuItem[1];

            AppMenu[0].ChildMenu[0] = new AppMenuItem();
            AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyRDM);
            AppMenu[0].ChildMenu[0].Title = Resources.MsrCaption_RadiationF1;
            // The menu calls RemoteRDM with the selection's sender when this child is chosen.
            AppMenu[0].ChildMenu[0].ExecFunc = new AppMenuItem.ExecFunction(RemoteRDM);
            AppMenu[0].ChildMenu[0].MenuItemString = MyMenuDefine.Survey_RemoteRDM.ToString();
        }

        /// <summary>
        /// 対辺観測(RDM)
        /// </summary>
        /// <param name="sender">常にAppInstanceData</param>
        /// <returns>メニュー選択時の戻り値</returns>
        private DialogResult RemoteRDM(object sender)
        {
            // Outside the try, so a failing cast propagates to the menu caller rather than being
            // shown here.
            AppInstanceData appData = (AppInstanceData)sender;

            // 元の器械点を退避(閉じた時に戻す)
            Station stationBack = new Station(appData.DataCenter.CurrentStation);
            try
            {
                // Modal over the modal main menu, as the other modules show their measuring screens.
                using (TSModeForm form = new TSModeForm(false))
                {
                    // The using block disposes the form once the modal dialog returns.
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            finally
            {
                appData.DataCenter.CurrentStation.Copy(stationBack);
            }
            // Returned after exceptions too, since the catch only shows them.
            return DialogResult.OK;
        }
    }
}
