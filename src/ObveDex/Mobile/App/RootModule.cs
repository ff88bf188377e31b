/*
 * Holds a module's top-level menu items and a delegate that supplies the table of loaded
 * RootModule entries. FindInstance calls that delegate, so the delegate must be assigned first.
 * OnInitialModule is an empty virtual hook for start-up work in derived modules.
 */
using System;

namespace ObveDex.Mobile.App
{
    #region RootModule クラス定義

    public class RootModule
    {
        #region メンバー

        private AppMenuItem[] m_appMenu = null;

        /// <summary>
        /// メインのクラスを取得するためのデリゲート
        /// </summary>
        /// <returns>メインクラス情報の配列</returns>
        public delegate RootModule[][] GetRootModuleDelegate();
        public GetRootModuleDelegate GetRootModule;

        private object m_Object = null;

        #endregion

        #region プロパティ

        /// <summary>
        /// メニュー参照
        /// </summary>
        public AppMenuItem[] AppMenu
        {
            set { this.m_appMenu = value; }
            get { return this.m_appMenu; }
        }

        /// <summary>
        /// 本アセンブリのインスタンス取得用メソッド
        /// </summary>
        public RootModule FindInstance(string moduleName)
        {
            RootModule[][] rootModule = GetRootModule();

            if (rootModule.Length != 0)
            {
                // Only the first entry of the first row is read, and its Object must hold a
                // RootModule or the cast throws. An empty outer array gives null.
                return (ObveDex.Mobile.App.RootModule)rootModule[0][0].Object;

            }
            else
            {
                return null;
            }
        }

        public object Object
        {
            set { this.m_Object = value; }
            get { return this.m_Object; }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// アプリケーション起動時初期処理
        /// </summary>
        public virtual void OnInitialModule()
        {

        }


        #endregion
    }

    #endregion クラス定義
}
