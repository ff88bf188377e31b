/*
 * Registers one menu entry that runs the division wizard and provides registry paths under the
 * StakeoutDivision root. When the entry runs, Division builds a DivisionData from the
 * application's data center and station setup and checks that a job is selected. It then resets
 * the data and station, shows DivisionPageForm modally and clears the station again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;


namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 分割モデルのメインクラス
    /// </summary>
    public class StakeoutDivision : RootModule
    {
        #region プロパティ

        /// <summary>レジストリ文字定義 ルートレベル</summary>
        internal static string RegRoot { get { return "StakeoutDivision"; } }
        /// <summary>レジストリのキー名を元にレジストリのパスを取得する</summary>
        /// <param name="keyName">キー名</param>
        /// <returns>Pathクラスで処理して得たレジストリのパス</returns>
        private static string GetRegKey(string keyName) { return Path.Combine(RegRoot, keyName); }

        /// <summary>スタック情報:開始点</summary>
        internal static string StackCoordP0 { get { return GetRegKey("CoordP0"); } }
        /// <summary>スタック情報:終了点</summary>
        internal static string StackCoordP1 { get { return GetRegKey("CoordP1"); } }
        /// <summary>スタック情報:分割数</summary>
        internal static string StackDivNum { get { return GetRegKey("DivNum"); } }

        #endregion

        #region 機能メソッド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutDivision()
        {
            // メニューアイテム登録
            AppMenu = new AppMenuItem[1];
            AppMenu[0] = new AppMenuItem();

            // アイコンなどの設定
            AppMenu[0].LargeIcon = AppResources.LoadIcon(AppResources.MENU_DIV);
            AppMenu[0].Title = Properties.Resources.TitleStakeoutDivision;
            // The cast in Division expects the sender passed through this delegate to be an
            // AppInstanceData.
            AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Division);
            AppMenu[0].MenuItemString = MyMenuDefine.Stakeout_Division.ToString();
        }

        #endregion

        #region メニューアイテム関数
        /// <summary>
        /// 分割
        /// </summary>
        /// <remarks>StakeoutモジュールTopForm用</remarks>
        /// <param name="sender">常にAppInstanceData</param>
        /// <returns>ダイアログの結果</returns>
        private DialogResult Division(Object sender)
        {
            AppInstanceData appData = (AppInstanceData)sender;

            DivisionData data = new DivisionData();
            data.DataCenter = appData.DataCenter;
            data.StationSetup = appData.StationSetup;

            JobManagerTool tool = new JobManagerTool(data.DataCenter);
            // Without a selected job nothing is shown, yet OK is still returned.
            if (tool.CheckSelected_JobInfo())
            {
                data.StationSetup.CoordCheckDone = false;

                // Data is cleared before the station is initialised, so the wizard starts with
                // empty P1, P2, observations and list.
                data.Clear();
                data.InitStation();

                // The using block disposes the wizard form once the modal dialog closes.
                using (DivisionPageForm frm = new DivisionPageForm(data))
                {
                    frm.ShowDialog();
                }

                // Runs after the dialog closes, whatever result it returned.
                data.ClearStation();
            }

            return DialogResult.OK;
        }
        #endregion

        #endregion
    }
}
