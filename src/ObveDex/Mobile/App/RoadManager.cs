/*
 * Static helpers that open road-related dialogs and rebuild road coordinate data. RoadManagerForm
 * shows the road selection dialog and reports success only when it closes with OK and a road name
 * is then set; any exception is shown and reported as false. RoadCenter shows the road list form
 * in view-input mode and returns true on OK. SetupCoordData creates a temporary component
 * container and a RoadCadComponent only to run SetupRoadData, then disposes both.
 */
using System;
using System.ComponentModel;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 管理線管理クラス
    /// </summary>
    public class RoadManager
    {
        /// <summary>
        /// 管理線選択画面
        /// </summary>
        /// <param name="dc">DataCenterクラスのインスタンス</param>
        /// <returns>true:OK false:Cancel</returns>
        public static bool RoadManagerForm(DataCenter dc)
        {
            bool dialogResult = false;
            try
            {
                using (SelectRoad frm = new SelectRoad(dc))
                {
                    // The road name is read again after the dialog, so OK with no road selected
                    // still returns false.
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK &&
                        RoadInfoPrmIO.GetRoadName() != string.Empty)
                    {
                        dialogResult = true;
                    }
                }

            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                UIParts.ExceptionMessage.Show(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return dialogResult;
        }

        /// <summary>
        /// 中心線追加画面
        /// </summary>
        /// <param name="dc">DataCenterクラスのインスタンス</param>
        /// <returns>true:OK false:Cancel</returns>
        public static bool RoadCenter(DataCenter dc)
        {
            // Unlike RoadManagerForm, this method does not catch exceptions, so they reach the
            // caller.
            using (ListViewRoadForm frmListViewRoad = new ListViewRoadForm(dc ,ListViewRoadForm.InputMode.ViewInput))
            {
                if (frmListViewRoad.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 座標変換計算
        /// </summary>
        /// <param name="dc">DataCenterクラスのインスタンス</param>
        public static void SetupCoordData(DataCenter dc)
        {
            IContainer components = null;

            components = new System.ComponentModel.Container();

            RoadCadComponent roadCadComponent = new RoadCadComponent(components);
            roadCadComponent.SetupRoadData(dc);
            components.Dispose();
            roadCadComponent.Dispose();
        }
        
    }


}
