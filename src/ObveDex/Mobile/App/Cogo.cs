/*
 * RootModule with an empty menu and one static helper, CalcRoadOffset, which turns a point name on
 * the selected road into the road's centreline coordinate. The helper checks that a road is
 * selected and asks ListMapSelectRoadForm for the road position by name. On success it replaces
 * the caller's coordinate with a new one marked as manual input.
 */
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
    /// このプログラムには COGO の画面(交点・オフセット点・面積・座標/観測値変換・幅杭・路線から座標)がないので、
    /// メニュー項目はない。区間選択のページ(CalcAsBuildPageManage)は他の画面のための区間を選ぶだけで、結果を表示しない。
    /// </remarks>
    public class Cogo : RootModule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Cogo() : base()
        {
            // An empty array, not null, is assigned.
            AppMenu = new AppMenuItem[0];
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
                // coord is left unchanged on every false return.
                return false;
            }

            RoadPosition roadPos = null;
            // The lookup is by name using the caller's point name, with Resources.WarningNoCalc
            // passed in for the lookup.
            if (!ListMapSelectRoadForm.CalcRoadPosition(instance.DataCenter,
                ListMapSelectRoadForm.TypeSelect.Name, coord.PointName,
                Resources.WarningNoCalc, out roadPos))
            {
                return false;
            }

            // A new object is built, so the other fields of the input coordinate are not carried
            // over.
            SurveyCoordinate result = new SurveyCoordinate();
            result.PointName = roadPos.Name;
            result.Coordinate = roadPos.CenterCoord;
            result.DataSource = SurveyCoordinate.DataSourceT.ManuallyInput;
            coord = result;
            return true;
        }
    }
}
