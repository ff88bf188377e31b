using System;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// COGOのメインクラス
    /// </summary>
    /// <remarks>
    /// このプログラムにある COGO の画面は路線からの座標計算(CalcAsBuildPageManage)だけなので、
    /// メニュー項目はそれだけ。交点・オフセット点・面積・座標/観測値変換・幅杭の画面はない。
    /// </remarks>
    public class Cogo : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Cogo() : base()
        {
            AppMenu = new AppMenuItem[1];
            AppMenu[0] = new AppMenuItem();
            AppMenu[0].LargeIcon = AppResources.LoadIcon(IconType.MainMenu_CogoRoadRefPoint);
            AppMenu[0].Title = Resources.LogFamilyCogoRoadToPt;
            AppMenu[0].ExecFunc = new AppMenuItem.ExecFunction(CalcAsBuild);
            AppMenu[0].MenuItemString = MyMenuDefine.Cogo_CalcAsBuild.ToString();
        }

        /// <summary>
        /// 路線から座標計算
        /// </summary>
        /// <param name="sender">常にAppInstanceData</param>
        /// <returns>メニュー選択時の戻り値</returns>
        private DialogResult CalcAsBuild(object sender)
        {
            try
            {
                AppInstanceData appData = (AppInstanceData)sender;

                // 路線選択
                JobManagerTool jobTool = new JobManagerTool(appData.DataCenter);
                if (!jobTool.CheckSelected_JobRoad())
                {
                    return DialogResult.Cancel;
                }

                // BP/EP取得
                BaseCalcAsBuildModule module = new BaseCalcAsBuildModule(appData.DataCenter);
                if (!module.FindDefaultBPEP())
                {
                    return DialogResult.Cancel;
                }
                BaseCalcAsBuiltData data = new BaseCalcAsBuiltData();
                data.DataCenter = appData.DataCenter;
                data.CoordBP = module.CoordBP;
                data.CoordEP = module.CoordEP;
                data.CumulativeBP = module.CumulativeBP;
                data.CumulativeEP = module.CumulativeEP;

                using (CalcAsBuildPageManage manage = new CalcAsBuildPageManage(data))
                {
                    return manage.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 路線上の点名(測点名)から座標を求める(器械点設置の法線方向入力)
        /// </summary>
        /// <param name="instance">データセンタと器械点設置</param>
        /// <param name="coord">点名を持つ座標。求まれば中心線上の座標と測点名を入れて返す</param>
        /// <returns>求まれば true</returns>
        public static bool CalcRoadOffset(AppInstanceData instance, ref SurveyCoordinate coord)
        {
            // 路線が選ばれていなければ路線選択
            JobManagerTool jobTool = new JobManagerTool(instance.DataCenter);
            if (!jobTool.CheckSelected_JobRoad())
            {
                return false;
            }

            RoadPosition roadPos = null;
            if (!ListMapSelectRoadForm.CalcRoadPosition(instance.DataCenter,
                ListMapSelectRoadForm.TypeSelect.Name, coord.PointName,
                Resources.WarningNoCalc, out roadPos))
            {
                return false;
            }

            SurveyCoordinate result = new SurveyCoordinate();
            result.PointName = roadPos.Name;
            result.Coordinate = roadPos.CenterCoord;
            result.DataSource = SurveyCoordinate.DataSourceT.ManuallyInput;
            coord = result;
            return true;
        }
    }
}
