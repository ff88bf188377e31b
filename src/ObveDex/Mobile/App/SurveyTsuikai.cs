/*
 * Builds one menu entry whose handler opens the page-manager dialog with the caller's data center,
 * only when a job is selected, and otherwise returns Cancel.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>続開く業務</summary>
    public class SurveyTsuikai :
        RootModule
    {
        #region コンストラクタ

        /// <summary>コンストラクタ</summary>
        public SurveyTsuikai()
        {
            // Exactly one menu entry; its ExecFunc binds Tsuikai, so choosing the menu calls that
            // method with the sender.
            base.AppMenu = new AppMenuItem[1];
            base.AppMenu[0] = new AppMenuItem();
            base.AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyTsuikai);
            base.AppMenu[0].Title = Properties.Resources.TitleSurveyTsuikai;
            base.AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Tsuikai);
            base.AppMenu[0].MenuItemString = MyMenuDefine.Survey_Tsuikai.ToString();
        }

        #endregion コンストラクタ

        /// <summary>
        /// 業務実行
        /// </summary>
        /// <param name="sender">AppInstanceData</param>
        /// <returns>DialogResult</returns>
        private DialogResult Tsuikai(object sender)
        {
            try
            {
                // Any sender that is not AppInstanceData throws here, and the catch shows it and
                // returns Cancel.
                AppInstanceData appInstanceData = (AppInstanceData)sender;

                // 変数の初期化
                TsuikaiData tsuikaiData = new TsuikaiData();
                tsuikaiData.DataCenter = appInstanceData.DataCenter;

                // JOBが選択されていなければ、処理を終了
                JobManagerTool jobTool = new JobManagerTool(tsuikaiData.DataCenter);
                // With no job selected, no dialog opens and control falls through to Cancel.
                if (jobTool.CheckSelected_JobInfo())
                {
                    // The using block disposes the page manager after the dialog closes, even if
                    // ShowDialog throws.
                    using (TsuikaiPageManager pageManager = new TsuikaiPageManager(tsuikaiData))
                    {
                        return pageManager.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return DialogResult.Cancel;
        }
    }
}
