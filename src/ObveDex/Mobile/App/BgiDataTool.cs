/*
 * Loads and removes the background images stored through the DataCenter's DB connection and keeps
 * the CAD control's background layers in step. Both methods return false only when an argument is
 * null.
 */
namespace ObveDex.Mobile.App
{
    #region Using
    using Cad;
    using Common;
    using UIParts;
    using ObveDex.Mobile.App.Properties;
    #endregion
    /// <summary>
    /// BackGroundImage用のユーティリティクラス
    /// </summary>
    public class BgiDataTool
    {
        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <param name="roadCadControl"></param>
        /// <returns></returns>
        public static bool LoadBgiData(DataCenter dataCenter, RoadCadControl roadCadControl)
        {
            if (dataCenter != null && roadCadControl != null)
            {
                BgiManager.BgiManager manager = new BgiManager.BgiManager(dataCenter.DBConnection);
                // When no image is stored, dataCenter.BgiData and the CAD layers are left as they
                // were, and the method still returns true.
                if (manager.HasBackGroundImage())
                {
                    dataCenter.BgiData = manager.ReadBackGroundImage();
                    // The existing background layers are cleared before ToCadData draws the data
                    // that was just read.
                    roadCadControl.DeleteBackGroundImageLayers(-1);
                    dataCenter.BgiData.ToCadData(roadCadControl);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 背景画像を削除する
        /// </summary>
        /// <param name="dataCenter"></param>
        /// <param name="roadCadControl"></param>
        /// <returns></returns>
        public static bool DeleteBgiData(DataCenter dataCenter, RoadCadControl roadCadControl)
        {
            if (dataCenter != null && roadCadControl != null)
            {
                BgiManager.BgiManager manager = new BgiManager.BgiManager(dataCenter.DBConnection);
                // The stored images are removed first, then the CAD layers; dataCenter.BgiData is
                // not changed here.
                manager.TruncateBackGroundImages();
                roadCadControl.DeleteBackGroundImageLayers(-1);
                return true;
            }
            return false;
        }
    }
}
