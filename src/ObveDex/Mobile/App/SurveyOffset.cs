/*
 * Registers the offset survey menu entry with two children, line and curve, each of which builds
 * an OffsetData from the app's data center and station setup and runs OffsetModule. OffsetModule
 * resets that data, shows the OffsetPageManage page sequence as a dialog and undoes a station
 * setup that was made during the run but never completed. The static properties give the stack
 * keys and setting names used by the offset pages, all rooted at "SurveyOffset", and AskEndModule
 * is the shared end-of-survey confirmation.
 */
using System;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    public class SurveyOffset : RootModule
    {
        /// <summary>
        /// Root for every stack key built by GetRegKey and for RegRoot.
        /// </summary>
        static string m_Root = "SurveyOffset";

        internal static string StackCoordP1
        {
            // GetRegKey("CoordP1") gives "SurveyOffset\CoordP1" on Windows; the page's combo for
            // P1 reads and writes its stack under this key.
            get { return GetRegKey("CoordP1"); }
        }
        internal static string StackCoordP2
        {
            get { return GetRegKey("CoordP2"); }
        }

        internal static string StackHA1
        {
            get { return GetRegKey("HA1"); }
        }
        internal static string StackHA2
        {
            get { return GetRegKey("HA2"); }
        }
        internal static string StackRadius
        {
            get { return GetRegKey("Radius"); }
        }
        internal static string StackLength
        {
            get { return GetRegKey("Length"); }
        }
        internal static string RegRoot
        {
            // Gives "App\SurveyOffset", while the Reg* names below are plain value names with no
            // path.
            get { return Path.Combine("App", m_Root); }
        }
        internal static string RegCoordPrmWay
        {
            get { return "CoordSelectWay"; }
        }
        internal static string RegCurvePrmWay
        {
            get { return "CurvePrmWay"; }
        }
        public static string RegCurvePrm
        {
            get { return "CurvePrm"; }
        }

        internal static string RegCurveCWCCW
        {
            get { return "CurveCWCCW"; }
        }
        internal static string LayerName
        {
            get { return "SurveyOffsetLayer"; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SurveyOffset() : base()
        {
            // アイコンリストに追加
            AppMenu = new AppMenuItem[1];
            // One top-level item with exactly two children: index 0 runs OffsetLine and index 1
            // runs OffsetCurve.
            AppMenu[0] = new AppMenuItem();
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyOffset);
            AppMenu[0].Title = Resources.TitleSurveyOffset;
            AppMenu[0].MenuItemString =
                MyMenuDefine.Survey_Offset.ToString();
            AppMenu[0].ChildMenu = new AppMenuItem[2];
            AppMenu[0].HelpContents = "surv_offset";

            AppMenu[0].ChildMenu[0] = new AppMenuItem();
            AppMenu[0].ChildMenu[0].LargeIcon =
                AppResources.LoadIcon(IconType.SurveyOffset);
            AppMenu[0].ChildMenu[0].Title = Resources.TitleSurveyOffsetLine;
            AppMenu[0].ChildMenu[0].ExecFunc =
                new AppMenuItem.ExecFunction(OffsetLine);
            AppMenu[0].ChildMenu[0].MenuItemString =
                MyMenuDefine.Survey_OffsetLine.ToString();

            AppMenu[0].ChildMenu[1] = new AppMenuItem();
            AppMenu[0].ChildMenu[1].LargeIcon =
                AppResources.LoadIcon(IconType.SurveyOffsetCurve);
            AppMenu[0].ChildMenu[1].Title = Resources.TitleSurveyOffsetCurve;
            AppMenu[0].ChildMenu[1].ExecFunc =
                new AppMenuItem.ExecFunction(OffsetCurve);
            AppMenu[0].ChildMenu[1].MenuItemString =
                MyMenuDefine.Survey_OffsetCurve.ToString();
        }

        /// <summary>
        /// オフセット計算(直線設定)
        /// </summary>
        /// <returns>メニュー選択時の戻り値</returns>
        DialogResult OffsetLine(object sender)
        {
            // sender must be an AppInstanceData; the cast sits outside any try, so a wrong type
            // throws to the menu caller.
            AppInstanceData appData = (AppInstanceData)sender;

            OffsetData data = new OffsetData();
            data.DataCenter = appData.DataCenter;
            data.StationSetup = appData.StationSetup;

            return OffsetModule(data, OffsetType.Line);
        }

        /// <summary>
        /// オフセット計算モジュール
        /// </summary>
        /// <param name="data">オフセットデータ管理クラス</param>
        /// <returns>選択結果</returns>
        DialogResult OffsetModule(OffsetData data, OffsetType type)
        {
            try
            {
                // Type, the coordinate-check flag and the data are all reset, so nothing carries
                // over from an earlier run.
                data.OffsetType = type;
                data.StationSetup.CoordCheckDone = false;
                data.Clear();

                // メニューを呼ばれた時点での器械点情報
                bool stationIDZero = false;
                // Records whether no station was set when the menu was opened, for the cleanup
                // after the dialog.
                if (data.DataCenter.CurrentStation.StationID == 0)
                {
                    stationIDZero = true;
                }

                using (OffsetPageManage pageManage = new OffsetPageManage(data))
                {
                    // ページ遷移１番目
                    DialogResult result = pageManage.ShowDialog();

                    // 作業開始測点が返されていない場合は、現在の器械点情報クリア
                    if (!data.Station.SetupDone)
                    {
                        // Clears only a station that appeared during this run: e.g. ID 0 on entry
                        // and 5 after the dialog, with SetupDone false, is cleared, while a
                        // station already set on entry is left alone.
                        if (stationIDZero &&
                            (data.DataCenter.CurrentStation.StationID != 0))
                        {
                            data.DataCenter.CurrentStation.ClearSetup();
                        }
                    }

                    return result;
                }
            }
            catch (Exception e)
            {
                ExceptionMessage.Show(e);
            }

            // Reached only when an exception was shown; the menu then sees Cancel.
            return DialogResult.Cancel;
        }

        /// <summary>
        /// オフセット計算(円曲線設定)
        /// </summary>
        /// <returns>メニュー選択時の戻り値</returns>
        DialogResult OffsetCurve(object sender)
        {
            AppInstanceData appData = (AppInstanceData)sender;

            OffsetData data = new OffsetData();
            data.DataCenter = appData.DataCenter;
            data.StationSetup = appData.StationSetup;

            return OffsetModule(data, OffsetType.Curve);
        }

        private static string GetRegKey(string keyName)
        {
            return Path.Combine(m_Root, keyName);
        }

        /// <summary>
        /// 測量計算を中断し、終了する
        /// </summary>
        internal static bool AskEndModule()
        {
            // Only a Yes answer returns true; any other answer keeps the survey running.
            if (DialogResult.Yes == MesBox.Show(Resources.QueMes_EndSurvey,
                MessageBoxIcon.Question))
            {
                return true;
            }

            return false;
        }
    }
}
