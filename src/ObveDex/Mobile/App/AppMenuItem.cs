/*
 * Describes one entry of a menu tree: its icons, title, comment, enabled flag, child items and the
 * delegate run when the entry is chosen. The constructor presets that delegate to ShowSubMenu, so
 * an item with no ExecFunc of its own opens a SubMenuForm listing its ChildMenu. Choosing a child
 * there calls that child's Do in turn, so menus can nest. Do and ShowSubMenu each save a piece of
 * BaseForm's static status-bar state before running and write it back afterwards, so whatever a
 * nested menu or module changes there is undone once control returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    #region AppMenuItem　クラス定義

    public class AppMenuItem 
    {
        /// <summary>
        /// 実行時実行メソッドを評価するためのデリゲート
        /// </summary>
        /// <param name="sender">呼び出し元</param>
        /// <returns></returns>
        public delegate DialogResult ExecFunction(object sender);
        /// <summary>
        /// いつでも実行メソッドを評価するためのデリゲート
        /// </summary>
        /// <returns>実行成否</returns>
        public delegate bool PreCheckShowSubMenu();

     
        #region メンバー

        private Icon m_smallIcon;
        private Icon m_largeIcon;
        private string m_title;
        private string m_comment;
        private bool m_visible;
        private ExecFunction m_execFunc;
        private AppMenuItem[] m_childMenu;
        private PreCheckShowSubMenu m_preCheckShowSubMenuFunc;
        private bool m_CheckJobInfo;
        private bool m_IsAddPage;
        /// <summary>
        /// Starts true, unlike the other flags. SubMenuForm copies it to the child's button
        /// Enabled, so a child item stays clickable unless this is turned off.
        /// </summary>
        private bool m_enable = true;

        private string m_HelpContents = string.Empty;
        private string m_MenuID = string.Empty;//2010.07.13 メニュー特定用追加
        

        #endregion

        /// <summary>
        /// コンストラクタ。デフォルトで実行関数に自身のサブメニューを表示する関数を登録します。
        /// </summary>
        public AppMenuItem()
        {
            // Because the delegate is preset, a parent item only needs ChildMenu filled in to act
            // as a submenu. Assigning ExecFunc replaces this, and assigning null makes Do return
            // Cancel.
            this.m_execFunc = new ExecFunction(ShowSubMenu);
        }

        #region プロパティ

        /// <summary>
        /// スモールアイコン
        /// </summary>
        public Icon SmallIcon
        {
            set { this.m_smallIcon = value; }
            get { return this.m_smallIcon; }
        }

        ///<summary>
        /// ラージアイコン
        /// </summary>
        public Icon LargeIcon
        {
            set { this.m_largeIcon = value; }
            get { return this.m_largeIcon; }
        }

        /// <summary>
        /// メニュータイトル
        /// </summary>
        public string Title
        {
            set { this.m_title = value; }
            get { return this.m_title; }
        }

        /// <summary>
        /// コメント文
        /// </summary>
        public string Comment
        {
            set { this.m_comment = value; }
            get { return this.m_comment; }
        }

        /// <summary>
        /// 表示/非表示（表示＝true）
        /// </summary>
        public bool Visible
        {
            set { this.m_visible = value; }
            get { return this.m_visible; }
        }

        /// <summary>
        /// 起動可能/非可能（起動可能＝true）
        /// </summary>
        public bool Enable
        {
            set { this.m_enable = value; }
            get { return this.m_enable; }
        }

        /// <summary>
        /// 実行関数ポインタ
        /// </summary>
        public ExecFunction ExecFunc
        {
            set { this.m_execFunc = value; }
            get { return this.m_execFunc; }
        }

        /// <summary>
        /// 子メニュー配列
        /// </summary>
        public AppMenuItem[] ChildMenu
        {
            // ShowSubMenu hands this item to SubMenuForm, which lays out one button per element
            // across its eight buttons. An item opened as a submenu therefore needs this set.
            set { this.m_childMenu = value; }
            get { return this.m_childMenu; }
        }

        /// <summary>
        /// いつでも実行関数ポインタ
        /// </summary>
        public PreCheckShowSubMenu PreCheckShowSubMenuFunc
        {

            set { this.m_preCheckShowSubMenuFunc = value; }
            get { return this.m_preCheckShowSubMenuFunc; }
        }

        /// <summary>
        /// ヘルプファイル名取得/設定プロパティ
        /// </summary>
        public string HelpContents
        {
            set { m_HelpContents = value; }
            get { return m_HelpContents; }
        }

        /// <summary>
        /// ジョブ情報による処理実行可否
        /// </summary>
        public bool CheckJobInfo
        {
            get { return m_CheckJobInfo; }
            set { m_CheckJobInfo = value; }
        }

        public bool IsAddPage 
        {
            get { return m_IsAddPage; }
            set { m_IsAddPage = value; }
        }

        /// <summary> //2010.07.13 メニュー特定用に追加</summary>
        public string MenuItemString //(AppMenu.MenuItemStringCollectionで定義した値が取得できる)
        {
            get { return m_MenuID; }
            set { m_MenuID = value; }
        }

        #endregion プロパティ
        #region メソッド

        /// <summary>
        /// 処理を実行させます。（実行関数ポインタを実行する）
        /// </summary>
        /// <param name="sender">実行元の参照（実行元がインスタンスの場合はその参照を渡します）</param>
        /// <returns></returns>
        public DialogResult Do(object sender)
        {
            // With no delegate nothing runs and the caller sees Cancel, which SubMenuForm treats
            // as a reason to stay open.
            if (this.m_execFunc != null)
            {
                // The menu's OnActivated takes back the status bar's map and station target from
                // the module's closed window on the device; Mono does not activate the menu again.
                nint handleMapStation = BaseForm.HandleMapStation;
                // The same sender is passed on unchanged, so through any depth of nested menus the
                // leaf delegate receives the object that opened the first menu.
                DialogResult result = this.m_execFunc.Invoke(sender);
                BaseForm.HandleMapStation = handleMapStation;
                return result;
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// 自身の子メニューを表示する処理
        /// </summary>
        /// <param name="sender">実行元の参照（実行元がインスタンスの場合はその参照を渡します）</param>
        /// <returns></returns>
        public DialogResult ShowSubMenu(Object sender)
        {
            // The pre-check runs before any form is built. A false result returns Cancel so the
            // parent menu stays open, and a null pre-check lets the menu open.
            if (m_preCheckShowSubMenuFunc != null)
            {
                if (m_preCheckShowSubMenuFunc() == false)
                {
                    return DialogResult.Cancel;
                }
            }

            // The static StatusBarMapTS is saved here and written back after the dialog closes.
            // Meanwhile the sub form's own MapTsIcon is set to Nothing, so the screen underneath
            // keeps its previous setting afterwards.
            MapTsType mapTsType = BaseForm.StatusBarMapTS;
            SubMenuForm form = new SubMenuForm(this, sender);
            form.HelpContents = HelpContents;
            form.MapTsIcon = MapTsType.Nothing;
            DialogResult result = form.ShowDialog();
            // ShowDialog does not dispose a modal form when it closes, so it is released here once
            // the result has been read.
            form.Dispose();
            BaseForm.StatusBarMapTS = mapTsType;

            // This is OK only when a child chosen in the sub form returned OK, so an OK from the
            // deepest menu closes every menu above it.
            return result;
        }

        #endregion メソッド
    }

    #endregion クラス定義
}
