/*
 * Lets the user choose which menu entries appear on the my-menu, up to MaxMyMenuButton entries. On
 * page load it reads the saved selection from MyMenuXML.FullPath and builds a two-level tree from
 * AppMainData.RootModule. Every node whose MenuItemString is in the saved list is also put into
 * the list box. The add and delete buttons move tree nodes into or out of the list box. OK writes
 * the list box contents to the default file, raises ButtonOK_Click and closes. The form menu
 * imports a selection from a chosen file and rebuilds the tree and list, or exports the current
 * list to a path picked in MyMenuOutputSettingForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ユーザー設定の登録を行うフォーム
    /// 
    /// Version History
    /// V3.1.0.4  2015.xx.xx
    /// V3.1.1.1  2015.09.16
    /// V3.1.1.3a 2015.10.21  不問
    /// V3.2.0.1  2016.01.12
    /// V3.2.0.4a 2016.10.17  不問
    /// V3.2.0.5  2017.02.21
    /// </summary>
    internal sealed class MyMenuEditForm : BaseFormNextPrev
    {
        /// <summary>
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Supplies RootModule; only the public constructor sets it.
        /// </summary>
        private AppMainData m_Data;

        private TreeView treeView_Basis;
        private BaseButton button_Del;
        private BaseButton button_Add;
        private ListBox listBox_Selected;
        private Label label1;
        private Label label2;
        private MenuItem menuItem_Read;
        private MenuItem menuItem_Write;

        /// <summary>
        /// クリックメソッドの集合
        /// </summary>
        public event EventHandler ButtonOK_Click;

        #region イベント イベントハンドラ
        /// <summary>
        /// These handlers only forward to the Event_ methods; InitializeComponent wires them up.
        /// </summary>
        private void button_Add_Click(object sender, EventArgs e)
        {
            Event_ButtonAdd_Click(sender, e);
        }
        private void button_Del_Click(object sender, EventArgs e)
        {
            Event_ButtonDel_Click(sender, e);
        }
        private void form_ButtonOK_Click(object sender, EventArgs e)
        {
            Event_ButtonOK_Click(sender, e);
        }
        private void form_ButtonCancel_Click(object sender, EventArgs e)
        {
            Event_ButtonCancel_Click(sender, e);
        }
        private void treeView_Basis_GotFocus(object sender, EventArgs e)
        {
            Event_TreeView_Basis_GotFocus(sender, e);
        }
        private void menuItem_Read_Click(object sender, EventArgs e)
        {
            Event_MenuItemRead_Click(sender, e);
        }
        private void menuItem_Write_Click(object sender, EventArgs e)
        {
            Event_MenuItemWrite_Click(sender, e);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyMenuEditForm));
            this.treeView_Basis = new System.Windows.Forms.TreeView();
            this.button_Add = new ObveDex.Mobile.UIParts.BaseButton();
            this.button_Del = new ObveDex.Mobile.UIParts.BaseButton();
            this.listBox_Selected = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.menuItem_Read = new System.Windows.Forms.MenuItem();
            this.menuItem_Write = new System.Windows.Forms.MenuItem();
            this.panel_Top.SuspendLayout();
            this.panel_Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_First
            // 
            resources.ApplyResources(this.button_First, "button_First");
            // 
            // button_Second
            // 
            resources.ApplyResources(this.button_Second, "button_Second");
            // 
            // button_Third
            // 
            resources.ApplyResources(this.button_Third, "button_Third");
            // 
            // button_Fourth
            // 
            resources.ApplyResources(this.button_Fourth, "button_Fourth");
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label2);
            this.panel_Top.Controls.Add(this.label1);
            this.panel_Top.Controls.Add(this.listBox_Selected);
            this.panel_Top.Controls.Add(this.button_Del);
            this.panel_Top.Controls.Add(this.button_Add);
            this.panel_Top.Controls.Add(this.treeView_Basis);
            resources.ApplyResources(this.panel_Top, "panel_Top");
            // 
            // panel_Bottom
            // 
            resources.ApplyResources(this.panel_Bottom, "panel_Bottom");
            // 
            // BaseFormMenu
            // 
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Read);
            this.BaseFormMenu.MenuItems.Add(this.menuItem_Write);
            // 
            // treeView_Basis
            // 
            resources.ApplyResources(this.treeView_Basis, "treeView_Basis");
            this.treeView_Basis.Name = "treeView_Basis";
            this.treeView_Basis.GotFocus += new System.EventHandler(this.treeView_Basis_GotFocus);
            // 
            // button_Add
            // 
            this.button_Add.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Add.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Add, "button_Add");
            this.button_Add.Name = "button_Add";
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Del
            // 
            this.button_Del.ButtonType = ObveDex.Mobile.UIParts.ButtonType.Normal;
            this.button_Del.ImagePosition = ObveDex.Mobile.UIParts.ImagePosition.Center;
            resources.ApplyResources(this.button_Del, "button_Del");
            this.button_Del.Name = "button_Del";
            this.button_Del.Click += new System.EventHandler(this.button_Del_Click);
            // 
            // listBox_Selected
            // 
            resources.ApplyResources(this.listBox_Selected, "listBox_Selected");
            this.listBox_Selected.Name = "listBox_Selected";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // menuItem_Read
            // 
            resources.ApplyResources(this.menuItem_Read, "menuItem_Read");
            this.menuItem_Read.Click += new System.EventHandler(this.menuItem_Read_Click);
            // 
            // menuItem_Write
            // 
            resources.ApplyResources(this.menuItem_Write, "menuItem_Write");
            this.menuItem_Write.Click += new System.EventHandler(this.menuItem_Write_Click);
            // 
            // MyMenuEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            resources.ApplyResources(this, "$this");
            this.HelpContents = "main_mymenu_edit";
            this.Name = "MyMenuEditForm";
            this.PanelBottom = false;
            this.PanelButton = false;
            this.ButtonCancelClick += new System.EventHandler(this.form_ButtonCancel_Click);
            this.ButtonOKClick += new System.EventHandler(this.form_ButtonOK_Click);
            this.panel_Top.ResumeLayout(false);
            this.panel_Button.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// パラメータのないインスタンスを許可させないようにする為のInitialseDesign
        /// </summary>
        private MyMenuEditForm()
            : base()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// データを渡すことで使用するコンストラクタ
        /// </summary>
        public MyMenuEditForm(AppMainData data)
            : base()
        {
            // Construction errors are shown instead of thrown, so the form may exist with its
            // icons or data unset.
            try
            {
                // 引数取得
                m_Data = data;

                InitializeComponent();
                // Icons are set after InitializeComponent, because the buttons exist only from
                // then on.
                InitializeInstance();
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        /// <summary>
        /// インスタンスのパラメータを初期化を行う。
        /// </summary>
        private void InitializeInstance()
        {
            button_Add.Icon = AppResources.LoadIcon(IconType.ArrowRight);
            button_Del.Icon = AppResources.LoadIcon(IconType.ArrowLeft);
        }

        /// <summary>
        /// Every page load rebuilds the tree and list from the saved file, so the list box shows
        /// the file's selection, not earlier unsaved edits.
        /// </summary>
        protected override void OnPageLoad()
        {
            try
            {
                base.OnPageLoad();

                // TreeViewなどの生成
                List<string> list = new List<string>();
                bool isChange = false;
                // Neither the return value nor isChange is used; CreateMenuTree gets whatever list
                // holds after the call.
                MyMenuXML.Read(MyMenuXML.FullPath, ref list, ref isChange);
                CreateMenuTree(m_Data.RootModule, list, ref treeView_Basis, ref listBox_Selected);
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// メニューツリーを作成
        /// </summary>
        /// <param name="rootModule">メニューデータ 3次元配列</param>
        /// <param name="list">展開するデータ</param>
        /// <param name="treeView">メニュー状にぶら下げるデータ</param>
        /// <param name="listBox">選択リスト</param>
        private static void CreateMenuTree(RootModule[][] rootModule, List<string> list,
            ref TreeView treeView, ref ListBox listBox)
        {
            // These checks come before the clearing, so a null argument leaves the current tree
            // and list untouched.
            if (rootModule == null) return;
            if (treeView == null) return;
            if (listBox == null) return;

            // The list box is refilled in tree traversal order, not file order. For example, a
            // saved [B, A] where A comes before B in the tree shows as A, B.
            treeView.Nodes.Clear();
            listBox.Items.Clear();

            int countCategory = MyMenuTool.GetLength(rootModule);
            for (int category = 0; category < countCategory; category++)
            {
                int countModule = MyMenuTool.GetLength(rootModule[category]);
                for (int moduleNum = 0; moduleNum < countModule; moduleNum++)
                {
                    // Categories or modules without menu items are skipped.
                    AppMenuItem[] amis = MyMenuTool.GetAppMenuItems(rootModule, category, moduleNum);
                    if (amis == null)
                        continue;

                    // Here amis is already non-null, so false comes only from a null list. That
                    // stops the build before any node is added.
                    if (!CreateMenuTreeMain(amis, category, moduleNum, list, ref treeView, ref listBox))
                        return;
                }
            }
        }
        /// <summary>
        /// メニューツリーを作成
        /// </summary>
        /// <param name="amis">メニューデータ</param>
        /// <param name="category">メニューのカテゴリ</param>
        /// <param name="moduleNum">メニューの番号</param>
        /// <param name="list">展開するデータ</param>
        /// <param name="treeView">メニュー状にぶら下げるデータ</param>
        /// <param name="listBox">選択リスト</param>
        private static bool CreateMenuTreeMain(
            AppMenuItem[] amis, int category, int moduleNum, List<string> list,
            ref TreeView treeView, ref ListBox listBox)
        {
            if (amis == null) return false;
            if (list == null) return false;
            if (treeView == null) return false;
            if (listBox == null) return false;

            // Only two levels are built: each item becomes a top-level node and its ChildMenu
            // entries become its children. Deeper ChildMenu levels are not walked.
            for (int index = 0; index < amis.Length; index++)
            {
                AppMenuTreeNode parent = new AppMenuTreeNode(amis[index]);
                treeView.Nodes.Add(parent);

                // The list box receives the same node instance as the tree, which the add button's
                // Contains check relies on.
                if (IsIncludeMyMenu(amis[index], list))
                    listBox.Items.Add(parent);

                AppMenuItem[] childMenu = amis[index].ChildMenu;
                if (childMenu != null)
                {
                    for (int child = 0; child < childMenu.Length; child++)
                    {
                        AppMenuTreeNode child1 = new AppMenuTreeNode(childMenu[child]);
                        parent.Nodes.Add(child1);
                        // A parent and its child are added separately, so both appear when both
                        // names are in the list.
                        if (IsIncludeMyMenu(childMenu[child], list))
                            listBox.Items.Add(child1);
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Exact, case-sensitive string match by linear search. Duplicate names in the list add no
        /// extra nodes, because each tree item is tested only once.
        /// </summary>
        private static bool IsIncludeMyMenu(AppMenuItem appMenuItem, List<string> list)
        {
            if (list == null) return false;
            if (appMenuItem == null) return false;

            for (int i = 0; i < list.Count; i++)
            {
                if (appMenuItem.MenuItemString == list[i]) return true;
            }

            return false;
        }

        /// <summary>
        /// リストにアイテムを追加するイベント
        /// </summary>
        private void Event_ButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no tree node is selected.
                AppMenuTreeNode selectedItem = treeView_Basis.SelectedNode as AppMenuTreeNode;
                if (selectedItem != null)
                {
                    // The limit is checked before the duplicate test, so with 15 items even a
                    // duplicate gets the over-limit message.
                    if (listBox_Selected.Items.Count < AppMainData.MaxMyMenuButton)
                    {
                        if (!listBox_Selected.Items.Contains(selectedItem))
                        {
                            listBox_Selected.Items.Add(selectedItem);
                            listBox_Selected.Focus();
                            // Selects the item just appended at the end.
                            listBox_Selected.SelectedIndex = listBox_Selected.Items.Count - 1;
                        }
                        else
                        {
                            MesBox.Show(Properties.Resources.ErrorMyMenuAlreadyExist, MessageBoxIcon.Hand);
                        }
                    }
                    else
                    {
                        MesBox.Show(Properties.Resources.ErrorMyMenuOverItem, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// リストにアイテムを削除するイベント
        /// </summary>
        private void Event_ButtonDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing happens when no list item is selected.
                AppMenuTreeNode selectedItem = listBox_Selected.SelectedItem as AppMenuTreeNode;
                if (selectedItem != null)
                {
                    listBox_Selected.Items.Remove(selectedItem);
                    button_Del.Focus();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// マイメニュー規定値を保存し、親画面に戻るイベント
        /// </summary>
        private void Event_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Saved in list box order. On a failed write the method returns without raising
                // the event or closing, so the edits stay on screen.
                List<string> saveData = new List<string>();
                ListBoxToListString(listBox_Selected, ref saveData);
                if (!MyMenuXML.Write(MyMenuXML.FullPath, saveData, true))
                {
                    FileTools.ShowFileOutputFailedMessage();
                    return;
                }

                // Subscribers are notified only after a successful write.
                if (ButtonOK_Click != null) ButtonOK_Click(this, EventArgs.Empty);

                Close(); // 親画面に戻る
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// ListBoxからリストデータを作成
        /// </summary>
        /// <param name="listBox">ListBox</param>
        /// <param name="listData">リストデータ</param>
        private static bool ListBoxToListString(ListBox listBox, ref List<string> listData)
        {
            if (listBox == null) return false;
            if (listBox == null) return false;

            for (int index = 0; index < listBox.Items.Count; index++)
            {
                AppMenuTreeNode node = listBox.Items[index] as AppMenuTreeNode;
                // MenuItemString is the same key IsIncludeMyMenu matches on load, so a save and
                // reload restores the same selection.
                listData.Add(node.AppMenuItem.MenuItemString);
            }

            // Callers ignore the result.
            return true;
        }

        /// <summary>
        /// 規定値を変更せず、親画面に戻るイベント
        /// </summary>
        private void Event_ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close(); // 親画面に戻る
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_TreeView_Basis_GotFocus(object sender, EventArgs e)
        {
            try
            {
                // The delete button acts on the list box selection. Clearing it when the tree gets
                // focus means delete removes nothing until an item is picked again.
                listBox_Selected.SelectedItem = null;
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void Event_MenuItemRead_Click(object sender, EventArgs e)
        {
            try
            {
                // ファイルダイアログ Open用
                FilerForm fileForm = new FilerForm();
                fileForm.FileChoice = FilerForm.ChoceType.File;
                fileForm.Filter = Properties.Resources.MyMenuFileFilter;
                fileForm.InitialDirectory = JobInfoPrmIO.JobPath; // 現場フォルダの表示
                fileForm.FileName = string.Empty;
                fileForm.FilterIndex = 0;

                // 読み込み指定ファイルのフォルダ、ファイル名
                string folder;
                string fileName;
                // 読み込みデータ
                List<string> list = new List<string>();
                bool isChange = false;

                if (fileForm.ShowDialog() == DialogResult.OK)
                {
                    // The path is rebuilt from InitialDirectory and FileName as the dialog leaves
                    // them after OK.
                    folder = fileForm.InitialDirectory;
                    fileName = fileForm.FileName;      //  "ファイル名[.xml]"

                    string fullPath = Path.Combine(folder, fileName);
                    // On success the tree and list are replaced from the file, but nothing is
                    // saved to the default file until OK.
                    if (MyMenuXML.Read(fullPath, ref list, ref isChange))
                    {
                        //  読み込んだデータを元にテーブルを作成
                        CreateMenuTree(m_Data.RootModule, list, ref treeView_Basis, ref listBox_Selected);
                    }
                    else
                    {
                        // On a failed read the current tree and list stay as they were.
                        MesBox.Show(Properties.Resources.WarMes_NotMyMenuFormat, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        /// <summary>
        /// データ書き込みイベント
        /// </summary>
        private void Event_MenuItemWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // The write happens in the OK callback while this dialog is open; the form is
                // disposed when ShowDialog returns.
                using (MyMenuOutputSettingForm form = new MyMenuOutputSettingForm())
                {
                    form.InitialDirectory = JobInfoPrmIO.JobPath;
                    form.ButtonOK_Click += new EventHandler(myMenuOutputSetting_ButtonOK_Click);
                    form.ShowDialog();
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }

        private void myMenuOutputSetting_ButtonOK_Click(object sender, EventArgs e)
        {
            try
            {
                MyMenuOutputSettingForm formCaller = (MyMenuOutputSettingForm)sender;
                // CheckFileName validates only the file name part; CheckOverWrite gets the full
                // path, and both must return true.
                string fileName = Path.GetFileName(formCaller.FullPath);

                if (FileTools.CheckFileName(fileName)
                    && FileTools.CheckOverWrite(formCaller.FullPath))
                {
                    List<string> saveData = new List<string>();
                    ListBoxToListString(listBox_Selected, ref saveData);
                    // Uses the same conversion as OK. The output dialog closes only on success, so
                    // after a failure the user can try another path.
                    if (MyMenuXML.Write(formCaller.FullPath, saveData, true))
                    {
                        FileTools.ShowFileOutputMessage();

                        formCaller.CloseOK();
                    }
                    else
                    {
                        FileTools.ShowFileOutputFailedMessage();
                    }
                }
            }
            catch (Exception exp)
            {
                ExceptionMessage.Show(exp);
            }
        }
        #endregion

    }
}
