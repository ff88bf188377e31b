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
        /// <summary>TSモード画面(一度作って使い回す)</summary>
        private TSModeForm m_TSModeForm;

        /// <summary>画面を開いた時の器械点(閉じた時に戻す)</summary>
        private Station m_StationBack = new Station();

        /// <summary>開いている時の呼び出し元データ</summary>
        private AppInstanceData m_AppData;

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
            AppMenu[0].ChildMenu = new AppMenuItem[1];

            AppMenu[0].ChildMenu[0] = new AppMenuItem();
            AppMenu[0].ChildMenu[0].LargeIcon = AppResources.LoadIcon(IconType.SurveyRDM);
            AppMenu[0].ChildMenu[0].Title = Resources.MsrCaption_RadiationF1;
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
            try
            {
                // 開いている間は二重に開かない
                if (m_AppData != null)
                {
                    return DialogResult.Cancel;
                }
                m_AppData = (AppInstanceData)sender;

                // 元の器械点を退避
                m_StationBack.Copy(m_AppData.DataCenter.CurrentStation);

                if (m_TSModeForm == null)
                {
                    m_TSModeForm = new TSModeForm(false);
                }
                m_TSModeForm.Show(new EventHandler(tsModeForm_Hided), m_AppData.DataCenter.CurrentStation);
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                m_AppData = null;
                ExceptionMessage.Show(ex);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// TSモード画面を閉じた時、器械点を元に戻す
        /// </summary>
        private void tsModeForm_Hided(object sender, EventArgs e)
        {
            try
            {
                if (m_AppData != null)
                {
                    m_AppData.DataCenter.CurrentStation.Copy(m_StationBack);
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
            finally
            {
                m_AppData = null;
            }
        }
    }
}
