/*
 * Holds the state that the menu screens share: the menu module table, the package value, the data
 * center and the station setup object. It also creates the main menu and my-menu pages on demand.
 * MoveToThe_MainOrMyMenu picks one of the two pages from MyMenuXML.EnableMyMenu. Each page is
 * created once, added to the page manager passed in, and reused on later visits. NewMainMenuForm
 * can build the main menu before any page manager is available. It sets a pending flag so the next
 * MoveToThe_MainMenu initializes the menu items and registers the page. The map and station-setup
 * actions run only after the data center reports a selected job.
 */
using System;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// アプリケーション全体で共有するデータ
    /// </summary>
    internal class AppMainData
    {
        /// <summary>
        /// マイメニューに登録できるボタンの最大数
        /// </summary>
        public const int MaxMyMenuButton = 15;

        /// <summary>
        /// Registry subkey paths for the settings; RegKey_MainMenu holds the ActivePage value that
        /// GetInstance_MainOrMyMenu reads.
        /// </summary>
        internal static string RegKey_Security = "Settings\\Security";
        internal static string RegKey_MainMenu = "App\\Main";
        internal static string RegKey_MyMenu = "App\\Main\\MyMenu";

        /// <summary>
        /// Each menu form is created at most once and then reused, so it stays registered with the
        /// page manager that first received it.
        /// </summary>
        private MainMenuForm m_MainMenu;
        private MyMenuForm m_MyMenu;
        /// <summary>
        /// True only from NewMainMenuForm creating the main menu without adding it, until the next
        /// MoveToThe_MainMenu initializes and adds it.
        /// </summary>
        private bool m_IsAddPageMainMenuForm;
        /// <summary>
        /// Jagged array indexed first by category, then by module; MyMenuEditForm walks it in that
        /// order to build its tree.
        /// </summary>
        private RootModule[][] m_rootModule;
        /// <summary>
        /// Compared with AppPackageTool.Package in ShowAbout; a difference after authorization
        /// means a restart is needed.
        /// </summary>
        private uint m_Package;
        private DataCenter m_DataCenter;
        private StationSetup m_StationSetup;

        public AppMainData()
        {
        }

        #region プロパティ
        public RootModule[][] RootModule
        {
            get { return m_rootModule; }
            set { m_rootModule = value; }
        }

        public uint Package
        {
            get { return m_Package; }
            set { m_Package = value; }
        }

        internal DataCenter DataCenter
        {
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }

        internal StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// メインメニュー、またはマイメニューへ移動する
        /// </summary>
        public void MoveToThe_MainOrMyMenu(object sender, EventArgs e)
        {
            // The sender must be a BaseFormPageManage, or the cast throws InvalidCastException.
            if (MyMenuXML.EnableMyMenu)
            {
                MoveToThe_MyMenu((BaseFormPageManage)sender);
            }
            else
            {
                MoveToThe_MainMenu((BaseFormPageManage)sender);
            }
        }

        /// <summary>
        /// メインメニューへ移動する
        /// </summary>
        public void MoveToThe_MainMenu(BaseFormPageManage parent)
        {
            // Only the first call creates the form and adds it to this parent; later calls with
            // another parent do not add it there.
            if (m_MainMenu == null)
            {
                m_MainMenu = new MainMenuForm(this);
                parent.Add(m_MainMenu);
            }

            // Runs only when NewMainMenuForm created the form; then m_MainMenu is not null, so the
            // first branch was skipped and the form is added here. Clearing the flag makes this
            // happen once.
            if (m_IsAddPageMainMenuForm)
            {
                m_MainMenu.InitializeMenuItem();
                parent.Add(m_MainMenu);
                m_IsAddPageMainMenuForm = false;
            }

            parent.MoveToThePage(m_MainMenu);
        }

        /// <summary>
        /// マイメニューへ移動する
        /// </summary>
        public void MoveToThe_MyMenu(BaseFormPageManage parent)
        {
            // Same create-once-and-add pattern as the main menu, without a deferred path.
            if (m_MyMenu == null)
            {
                m_MyMenu = new MyMenuForm(this);
                parent.Add(m_MyMenu);
            }

            parent.MoveToThePage(m_MyMenu);
        }

        /// <summary>
        /// ページに追加せずにメインメニューを生成する
        /// </summary>
        public void NewMainMenuForm()
        {
            // Later calls do nothing; the flag defers adding the form to a page manager until
            // MoveToThe_MainMenu.
            if (m_MainMenu == null)
            {
                m_MainMenu = new MainMenuForm(this, false);
                m_IsAddPageMainMenuForm = true;
            }
        }

        /// <summary>
        /// 最後に表示していたメニューのインスタンスを取得する
        /// </summary>
        public BaseFormPageManage GetInstance_MainOrMyMenu()
        {
            // ActivePage defaults to 0 when absent; any nonzero value selects the my-menu. Either
            // field can still be null if that menu has not been created yet.
            int activePage = (int)RegistryMgr.GetValue(RegKey_MainMenu, "ActivePage", 0);
            if (activePage != 0)
            {
                return m_MyMenu;
            }
            return m_MainMenu;
        }

        /// <summary>
        /// バージョン情報を表示する
        /// </summary>
        /// <returns>再起動が必要な場合 true</returns>
        internal bool ShowAbout()
        {
            using (AboutForm aboutForm = new AboutForm())
            {
                aboutForm.ShowDialog();
                // The authorization dialog opens only when the about form sets Confirmation. A
                // restart is reported only when authorization returns OK and the package value has
                // changed.
                if (aboutForm.Confirmation)
                {
                    using (AuthorizationForm authForm = new AuthorizationForm(AuthorizationForm.Mode.Confirmation))
                    {
                        if (authForm.ShowDialog() == DialogResult.OK && Package != AppPackageTool.Package)
                        {
                            MesBox.Show(Properties.Resources.InfoWorkAfterReboot, MessageBoxIcon.None);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 全体図を表示する
        /// </summary>
        internal void MapView()
        {
            if (CheckSelected_JobInfo())
            {
                using (MapAllForm form = new MapAllForm(m_DataCenter))
                {
                    form.ShowDialog();
                }
            }
        }

        /// <summary>
        /// 器械設置モジュールの確認
        /// </summary>
        internal void CheckStationSetupModule()
        {
            if (CheckSelected_JobInfo())
            {
                // Pending window messages are processed before the station setup check runs;
                // StationSetup must already be assigned.
                Application.DoEvents();
                this.StationSetup.CheckStationSetupModule();
            }
        }

        /// <summary>
        /// A new JobManagerTool is built over the current data center on each call.
        /// </summary>
        private bool CheckSelected_JobInfo()
        {
            JobManagerTool tool = new JobManagerTool(m_DataCenter);
            return tool.CheckSelected_JobInfo();
        }
        #endregion
    }
}
