/*
 * Registers the coordinate stakeout menu entry and runs it. Coord builds StakeoutCoordData from
 * the app's data centre and station setup and checks that a job is selected. It then loops,
 * letting the user pick a point and opening the stakeout page for it, until the list is cancelled.
 * The station is initialised before the loop and cleared in finally, so it is reset even if a form
 * throws.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 座標杭打ちのメインクラス
    /// </summary>
    public class StakeoutCoord : RootModule
    {
        #region プロパティ

        /// <summary>レジストリ文字定義 ルートレベル</summary>
        internal static string RegRoot { get { return "StakeoutCoord"; } }

        /// <summary>杭打ち時に描画するレイヤー名</summary>
        internal static string LayerName { get { return "StakeoutCoordLayer"; } }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StakeoutCoord()
        {
            // メニューアイテム登録
            AppMenu = new AppMenuItem[1];
            // This module has exactly one menu item.
            AppMenu[0] = new AppMenuItem();

            // アイコンなどの設定
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.StakeoutCoord);
            AppMenu[0].Title = Properties.Resources.LogFamilyStkCoord;
            // The menu invokes Coord with the app instance as sender.
            AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(Coord);
            AppMenu[0].MenuItemString = MyMenuDefine.Stakeout_Coord.ToString();
        }

        #endregion

        #region メニューアイテム関数

        /// <summary>
        /// 座標杭打ち
        /// </summary>
        /// <remarks>
        /// 一覧から杭打ちする点を選び、杭打ち観測画面で誘導・記録する。
        /// 一覧をキャンセルするまで繰り返す。
        /// </remarks>
        /// <param name="sender">常にAppInstanceData</param>
        /// <returns>ダイアログの結果</returns>
        private DialogResult Coord(Object sender)
        {
            AppInstanceData appData = (AppInstanceData)sender;

            StakeoutCoordData data = new StakeoutCoordData();
            data.DataCenter = appData.DataCenter;
            data.StationSetup = appData.StationSetup;

            JobManagerTool tool = new JobManagerTool(data.DataCenter);
            if (!tool.CheckSelected_JobInfo())
            {
                // With no job selected, nothing is shown and OK is still returned.
                return DialogResult.OK;
            }

            // CoordCheckDone is cleared before InitStation so that each run starts with the check
            // not done.
            data.StationSetup.CoordCheckDone = false;
            data.InitStation();
            try
            {
                // coord carries over between passes, so the list reopens with the last point
                // picked.
                SurveyCoordinate coord = new SurveyCoordinate();
                while (true)
                {
                    // 杭打ち点の選択
                    using (ListSelectForm selectForm = new ListSelectForm(data.DataCenter))
                    {
                        selectForm.SurveyCoordinate = coord;
                        selectForm.SearchPointType = CoordSelectModule.Type.StakeoutList;
                        // Any result other than OK ends the loop.
                        if (DialogResult.OK != selectForm.ShowDialog())
                        {
                            break;
                        }
                        coord = selectForm.SurveyCoordinate;
                    }

                    // 器械点未設定時
                    if (!data.CheckStationSetup())
                    {
                        // A failed station check returns to the list instead of ending the
                        // stakeout.
                        continue;
                    }

                    // 座標の無い点は杭打ちできない
                    if (!StakeoutTools.CheckSelectCoord(coord, data.Station))
                    {
                        continue;
                    }

                    // Each point gets fresh stakeout info, so nothing carries over from the
                    // previous point.
                    data.StakeoutInfo = new BaseStakeoutInfo(coord);
                    data.TargetCoordinate = coord;

                    using (StakeoutCoordPageForm frm = new StakeoutCoordPageForm(data))
                    {
                        frm.ShowDialog();
                    }
                }
            }
            finally
            {
                // 器械点を元に戻す
                data.ClearStation();
            }

            // Returns OK whether or not any point was staked.
            return DialogResult.OK;
        }

        #endregion
    }
}
