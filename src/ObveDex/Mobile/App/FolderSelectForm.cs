/*
 * Lets the user pick a folder, either from device storage or from the USB memory location, and
 * shows the files in the selected folder. The constructor stores a FilerPrm; OnPageLoad uses it to
 * set up the list, tree and filter combo, picks a radio button, adds the root nodes, splits the
 * starting directory into pieces and walks the tree, expanding each node whose name matches the
 * next piece. Subfolders are loaded when a node is selected, and the list shows that folder's
 * files that match the current filter. The radio buttons switch m_Prm.USBOnly and rebuild the
 * tree. OK writes the selected node's path to m_Prm.InitialDirectory. m_PathList and m_Index are
 * shared by SetPath, GetPath, ExpandPath and AddPath, and m_Index must be 0 before each expansion
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.App.Properties;

namespace ObveDex.Mobile.App
{
    internal sealed partial class FolderSelectForm : BaseFormNextPrev
    {
        //---------------------------------------------------
        //データメンバ
        //---------------------------------------------------
        private FilerPrm m_Prm;
        /// <summary>
        /// The starting directory split at its separators, filled by SetPath; it stays null if
        /// SetPath has never run with a non-empty path.
        /// </summary>
        private List<String> m_PathList;
        /// <summary>
        /// How many pieces of m_PathList have been matched so far. It is both GetPath's position
        /// and the number of pieces AddPath joins.
        /// </summary>
        private int m_Index;
        /// <summary>
        /// While true, the Equipment handler returns at once, so checking that button in code
        /// changes neither USBOnly nor the tree.
        /// </summary>
        private bool m_RadioButtonEquipmentBlock;
        /// <summary>
        /// While true, the USB handler still sets USBOnly but skips ReSetTreeView, because
        /// OnPageLoad builds the tree itself afterwards.
        /// </summary>
        private bool m_RadioButtonUSBMemoryBlock;
        //---------------------------------------------------
        //コンストラクタ
        //---------------------------------------------------
        private FolderSelectForm()
        {
            InitializeComponent();
        }

        //外部からパライメータとファイル配列を受け取る場合
        public FolderSelectForm(FilerPrm input)
        {
            InitializeComponent();
            //----------------------------------
            //入力パラメータ保存
            //----------------------------------
            m_Prm = input;
        }
        //---------------------------------------------------
        // フォームイベント
        //---------------------------------------------------
        #region フォームイベント部
        protected override void OnPageLoad()
        {
            // The order matters. The radio button is set before FindFolderInfo and SetPath because
            // its handler can change m_Prm.USBOnly, which both of them read. Any exception stops
            // the rest of the sequence and is shown to the user.
            try
            {

                //親クラスの呼び出し
                base.OnPageLoad();
                //---------------------------------
                //初期化
                //---------------------------------
                //イメージリストを作成する
                m_Prm.CreateImageList();
                //表示先のリストビューオブジェクトを結びつける
                m_Prm.AttachListView(listView_Folder);
                //表示先のツリービューオブジェクトを結びつける
                m_Prm.AttachTreeView(treeView_Folder);
                //リストビューを初期化する
                m_Prm.InitializeListView(listView_Folder);
                //ファイルリストに持たせるパラメータをリストビューに設定する
                m_Prm.InitializeListFolder(listView_Folder);
                //コンボボックスにフィルタ名リストを表示する
                m_Prm.SetExtendComboBox(this.comboBox_Extend);
                //RadioButton初期化
                string USBMemoryPrefix = m_Prm.InitialDirectoryUSB;
                //"\Application Store\USB Disk\"を探す
                int Index = USBMemoryPrefix.IndexOf(PathUtility.USBMemoryPath);
                // IndexOf returns -1 when PathUtility.USBMemoryPath does not appear anywhere in
                // InitialDirectoryUSB, so a match at any position selects USB mode.
                if (Index != -1)
                {
                    m_RadioButtonUSBMemoryBlock = true;
                    // Checking this button raises CheckedChanged. Because of the block flag, the
                    // handler sets USBOnly without rebuilding the tree, and the calls below then
                    // build it once.
                    radioButton_USBMemory.Checked = true;
                    m_RadioButtonUSBMemoryBlock = false;
                }
                else
                {
                    radioButton_Equipment.Checked = true;
                }
                //----------------------------------
                //フォルダ情報初期化
                //----------------------------------
                FindFolderInfo();
                //転送先設定
                SetPath();
                //フォルダを開く作業
                SetInitialPathExpand();
            }
            catch (Exception ee)
            {
                ExceptionMessage.Show(ee);
            }
        }

        #endregion

        #region フォルダを探すサブシリーズ
        private void FindDriveInfo()
        {
        }
        /// <summary>
        /// ルートフォルダを探す
        /// </summary>
        private void FindFolderInfo()
        {
            // Lists the top-level directories under the root, which become the tree's root nodes.
            String DirectoryName = @"\";
            //指定されたパス内にあるフォルダを取得します。
            DirectoryInfo Directory = new System.IO.DirectoryInfo(DirectoryName);
            int LstIndex = 0;
            foreach (System.IO.DirectoryInfo Info in Directory.GetDirectories())
            {
                // In USB mode, every root directory whose name is not PathUtility.USBMemoryPath is
                // skipped, so at most that one node is added.
                if (m_Prm.USBOnly && Info.Name != PathUtility.USBMemoryPath)
                {
                    //Nop
                }
                else if (m_Prm.CheckAttribute(Info.Attributes, FileAttributes.Directory))
                {
                    String DispName = Info.Name;
                    if (m_Prm.USBOnly)
                    {
                        // The USB node is shown under PathUtility.USBMemoryName instead of its
                        // directory name. This is why node paths go through
                        // PathUtility.ChangeUSBPath before they are used as disk paths.
                        DispName = PathUtility.USBMemoryName;
                    }
                    treeView_Folder.Nodes.Add(DispName);
                    // LstIndex counts only the nodes this loop has added, so it points at the new
                    // node only when the tree starts empty. ReSetTreeView clears the tree before
                    // calling this method for that reason.
                    treeView_Folder.Nodes[LstIndex].ImageIndex = m_Prm.IconIndex(Info.Name);
                    treeView_Folder.Nodes[LstIndex].SelectedImageIndex = m_Prm.OpenIconIndex(Info.Name);
                    LstIndex++;
                }
            }
        }
        #endregion

        /// <summary>
        /// フォルダ展開情報の元になるパス情報作成
        /// </summary>
        private void SetPath()
        {
            //フォルダを開くのに使うパス
            String initdir = m_Prm.USBOnly ? //\Application Store\USB Disk\\x\yyy
            m_Prm.InitialDirectoryUSB : m_Prm.InitialDirectory; //\x\yyy
            // With no starting directory, m_PathList is left as it is, and the expansion that
            // follows does nothing unless an earlier list is still present.
            if (initdir.Length == 0)
            {
                return;
            }
            // Builds a fresh list on each call, so pieces from an earlier starting directory are
            // dropped.
            m_PathList = new List<String>();
            //\\(及び/)で分割する正規表現
            String RegularEx = @"[\\/]";
            //フォルダ展開ｓれる情報のテーブル作成
            Match MC = Regex.Match(initdir, RegularEx);
            // Example: "\x\yyy". The match at 0 only moves Index to 1. The match at 2 adds "x" and
            // moves Index to 3. No further match is found, so the tail "yyy" is added, giving
            // ["x", "yyy"].
            int Index = 0;
            while (true)
            {
                if (MC.Success)
                {
                    //先頭の¥はAdd対象外
                    if (Index == 0 && MC.Index == 0)
                    {
                        // A separator at position 0 marks the root and produces no piece. Only the
                        // start of the next piece moves past it.
                        Index = MC.Index + 1;
                    }
                    else
                    {
                        // The piece is the text from the previous piece's start up to this
                        // separator, which is left out.
                        int Len = MC.Index - Index;
                        String SubStr = initdir.Substring(Index, Len);
                        Index = MC.Index + 1;
                        //リストに格納する
                        m_PathList.Add(SubStr);
                    }
                }
                else
                {
                    //正規表現の最後の要素が\の場合は要素未追加
                    if (MC.Index == initdir.Length - 1)
                    {
                        // Stops without adding a piece when the match's Index equals the position
                        // of the last character.
                        break;
                    }
                    // The text after the last separator is the final piece.
                    int Len = initdir.Length - Index;
                    String SubStr = initdir.Substring(Index, Len);
                    m_PathList.Add(SubStr);
                    break;
                }
                MC = MC.NextMatch();
            }
        }
        /// <summary>
        /// 要素を取得
        /// </summary>
        /// <returns>要素</returns>
        private String GetPath()
        {
            // Returns an empty string both before SetPath has built a list and once every piece
            // has been matched. ExpandPath reads an empty string as "stop".
            if (m_PathList == null)
            {
                return String.Empty;
            }
            if (m_Index < m_PathList.Count)
            {
                return m_PathList[m_Index];
            }
            return String.Empty;
        }
        /// <summary>
        /// フォルダ展開
        /// </summary>
        private void SetInitialPathExpand()
        {
            // Tries each root node in turn. Only a node whose path equals the first piece gets
            // expanded, and the loop ends once ExpandPath reports that no pieces are left.
            TreeNodeCollection RootTnc = treeView_Folder.Nodes;
            for (int i = 0; i < RootTnc.Count; i++)
            {
                TreeNode Rtn = RootTnc[i];
                //USBディスクのパス変更
                String InitPath = PathUtility.ChangeUSBPath(Rtn.FullPath);
                //初期化
                if (!ExpandPath(InitPath, Rtn))
                {
                    break;
                }
            }
            // Focus goes to the tree after expansion, so it ends up there whether or not any piece
            // matched.
            treeView_Folder.Focus();
        }
        /// <summary>
        /// フォルダ展開
        /// </summary>
        /// <param name="inputPath">フォルダ名</param>
        /// <param name="tn">tree node</param>
        /// <returns>継続するかどうか</returns>
        private bool ExpandPath(String inputPath, TreeNode tn)
        {
            //一致した場合、次の要素用の配列へ進む
            String match_path = GetPath();
            // Running out of pieces returns false, and the false passes up through every recursive
            // call, so the whole walk ends at the last matched node.
            if (String.IsNullOrEmpty(match_path))
            {
                return false;
            }
            // The comparison is case-sensitive and exact, so a node whose name differs only in
            // letter case from the stored path is not expanded.
            if (inputPath == match_path)
            {
                // m_Index moves forward before AddPath, so AddPath joins every piece up to and
                // including this one.
                m_Index++;
                //パス文字を結合してディレクトリパス作成
                String InitialDir = AddPath(inputPath);
                //パス文字を結合する
                FillFoldersTree(ref tn, InitialDir);
                //初期値のフォルダを表示
                FillFoldersList(listView_Folder, InitialDir);

                //ツリーでノード展開
                tn.Expand();
                //選択状態となるように設定する
                treeView_Folder.SelectedNode = tn;
                // Only the matching child continues the walk. Each non-matching sibling returns
                // true, so the loop moves on to the next child.
                TreeNodeCollection Tn = tn.Nodes;
                for (int i = 0; i < Tn.Count; i++)
                {
                    TreeNode NextTn = Tn[i];
                    //パス文字の末端だけ取り出す
                    String InitPath = System.IO.Path.GetFileName(NextTn.FullPath);
                    if (!ExpandPath(InitPath, NextTn))
                    {
                        return false;
                    }
                }
            }
            else
            {
                // No match means this node is not on the starting path. True lets the caller try
                // the next sibling.
                return true;
            }
            return true;
        }
        /// <summary>
        /// パス追加
        /// </summary>
        /// <param name="initPath">パス文字</param>
        /// <returns>パス</returns>
        private String AddPath(String initPath)
        {
            //パス文字を結合する
            String InitialDir = @"\";
            // Example: with m_PathList ["x", "yyy"] and m_Index 2, combining gives "\x" and then
            // "\x\yyy".
            for (int i = 0; i < m_Index; i++)
            {
                //パスを追加していく
                InitialDir = System.IO.Path.Combine(InitialDir, m_PathList[i]);
            }
            return InitialDir;
        }
        #region ツリービュー及びリストビュー表示サブシリーズ
        /// <summary>
        /// OKボタンイベント
        /// </summary>
        private void Event_ButtonOK_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                TreeNode tn = treeView_Folder.SelectedNode;
                if (tn == null)
                {
                    return;
                }
                // Writes the result only when a node is selected. If no node is selected, the form
                // stays open.
                if (tn.IsSelected)
                {//リストビューで選択されたものを使用する
                    // The chosen folder goes into m_Prm.InitialDirectory before CloseOK. Cancel
                    // leaves this value unchanged.
                    m_Prm.InitialDirectory = GetFullPath(tn.FullPath);
                    base.CloseOK();
                }
            }
            catch (Exception ee)
            {
                ExceptionMessage.Show(ee);
            }
        }
        /// <summary>
        /// フルパス取得
        /// </summary>
        /// <param name="fullPath">フルパス</param>
        /// <returns>フルパス</returns>
        private String GetFullPath(String fullPath)
        {
            String ret;
            //ノード未選択
            if (fullPath == String.Empty)
            {
                // An empty node path maps to the root.
                ret = @"\";
                return ret;
            }
            //USBディスクのパス変更
            fullPath = PathUtility.ChangeUSBPath(fullPath);
            // Adds a leading separator when the path lacks one. For example, the node path "x\yyy"
            // becomes "\x\yyy".
            String exist = fullPath.Substring(0, 1);
            if (exist != @"\")
            {//ルートがない場合
                ret = @"\" + fullPath;//ルートを追加
            }
            else
            {
                ret = fullPath;
            }
            return ret;
        }
        /// <summary>
        /// Cancelボタンイベント
        /// </summary>
        private void Event_ButtonCancel_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Closes through base.Close instead of CloseOK, so m_Prm.InitialDirectory keeps
                // its earlier value.
                base.Close();
            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ee);
            }
        }

        /// <summary>
        /// ツリービューのフォルダ選択イベント
        /// </summary>
        private void Event_TreeViewFolder_AfterSelect(System.Object sender, TreeViewEventArgs e)
        {
            //初期化
            try
            {
                TreeNode tn = treeView_Folder.SelectedNode;

                //USBディスクのパス変更
                String curdir = PathUtility.ChangeUSBPath(tn.FullPath);

                // A node's subfolders are read from disk the first time it is selected. A folder
                // that really has no subfolders stays childless, so it is scanned again on every
                // selection.
                if (tn.Nodes.Count == 0)
                {//子ディレクトリを持たない場合
                    Cursor.Current = Cursors.WaitCursor;

                    FillFoldersTree(ref tn, curdir);
                    FillFoldersList(listView_Folder, curdir);
                    //ツリーでノード展開
                    tn.Expand();
                }
                else
                {//子要素を持つ場合
                    // A node whose children are already loaded only gets its file list refreshed.
                    FillFoldersList(listView_Folder, curdir);
                }
            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ee);
            }
            finally
            {
                // The cursor is reset here in every case, including when a return or exception
                // skips the normal path.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// 拡張子コンボボックス選択イベント
        /// </summary>
        private void Event_ComboBoxExtend_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try//再びトライブロック
            {
                // The filter index is stored before the null check, so a later list fill uses the
                // new filter even if no node is selected now.
                m_Prm.FilterIndex = this.comboBox_Extend.SelectedIndex;
                TreeNode tn = treeView_Folder.SelectedNode;
                if (tn == null)
                {
                    return;
                }
                if (tn.IsSelected)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    //USBディスクのパス変更
                    String s = PathUtility.ChangeUSBPath(tn.FullPath);
                    FillFoldersList(listView_Folder, s);
                    treeView_Folder.Focus();
                }
            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ee);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// リストビューフォルダ選択イベント
        /// </summary>
        private void Event_ListViewFolder_GotFocus(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Focus goes straight back to the tree, so the list cannot keep keyboard focus and
                // tree navigation keeps driving the list.
                treeView_Folder.Focus();
            }
            catch (Exception ee)
            {
                Cursor.Current = Cursors.Default;
                ExceptionMessage.Show(ee);
            }
        }

        /// <summary>
        /// 本体メモリRadioButtonチェックイベント
        /// </summary>
        private void Event_radioButton_Equipment_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Set when the USB handler falls back to this button after finding no USB memory.
                // In that case USBOnly and the tree are left as they were.
                if (m_RadioButtonEquipmentBlock)
                {
                    return;
                }
                //本体メモリがチェックされていた場合
                if (this.radioButton_Equipment.Checked)
                {
                    // Only the check action is handled. When this button is unchecked, the other
                    // handler does the work.
                    m_Prm.USBOnly = false;
                    ReSetTreeView();
                }
            }
            catch (Exception ee)
            {
                ExceptionMessage.Show(ee);
            }
        }

        /// <summary>
        /// TreeViewの再生成
        /// </summary>
        private void ReSetTreeView()
        {
            //ツリークリア
            treeView_Folder.Nodes.Clear();
            //ツリー生成
            FindFolderInfo();
            //転送先設定
            SetPath();
            //初期表示
            m_Index = 0;
            // m_Index was reset to 0 just above, because the previous expansion left it advanced
            // and GetPath would otherwise resume partway through the new list.
            SetInitialPathExpand();
        }

        /// <summary>
        /// USBメモリRadioButtonチェックイベント
        /// </summary>
        private void Event_radioButton_USBMemory_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                //USBメモリがチェックされていた場合
                if (this.radioButton_USBMemory.Checked)
                {
                    //USBメモリが接続されていることをチェックする
                    if (CheckConnectedUSBMemory())
                    {
                        // If InitialDirectoryUSB does not contain the USB memory path, the start
                        // is reset to the USB location itself, so SetPath and the expansion begin
                        // there.
                        String USBMemoryPrefix = m_Prm.InitialDirectoryUSB;
                        //"\Application Store\USB Disk\"を探す
                        int Index = USBMemoryPrefix.IndexOf(PathUtility.USBMemoryPath);
                        if (Index == -1)
                        {
                            m_Prm.InitialDirectoryUSB = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
                        }
                        m_Prm.USBOnly = true;
                        // During OnPageLoad this flag is set, so the tree is built once, by
                        // OnPageLoad.
                        if (!m_RadioButtonUSBMemoryBlock)
                        {
                            ReSetTreeView();
                        }
                    }
                    else
                    {
                        //本体メモリベースで再制御
                        m_RadioButtonEquipmentBlock = true;
                        // Falls back to the Equipment button. The block flag stops its handler
                        // from rebuilding, and checking it unchecks this button.
                        radioButton_Equipment.Checked = true;
                        m_RadioButtonEquipmentBlock = false;
                    }
                }
            }
            catch (Exception ee)
            {
                ExceptionMessage.Show(ee);
            }
        }

        /// <summary>
        /// USBメモリの接続を確認する
        /// </summary>
        /// <returns>true:接続されている　false:接続されない</returns>
        private bool CheckConnectedUSBMemory()
        {
            String Path = PathUtility.USBMemoryPathHead + PathUtility.USBMemoryPath;
            // Connection is judged only by whether the USB memory directory exists. When it does
            // not, the user sees a warning before false is returned.
            if (!System.IO.Directory.Exists(Path))
            {
                MesBox.Show(Resources.WarMes_USBMemoryNotInsert, MessageBoxIcon.Warning);
                //本体メモリベースで再制御
                return false;
            }
            return true;
        }

        /// <summary>
        /// ツリービューフォルダ追加
        /// </summary>
        /// <param name="tn">ツリーノード</param>
        /// <param name="initPath">初期パス文字</param>
        private void FillFoldersTree(ref TreeNode tn, String initPath)
        {
            try
            {
                //ルートフォルダは登録しない。
                char[] rtrim = { '\\' };
                // Leading backslashes are trimmed from both the excluded path and each found
                // directory, so they compare equal whether or not the paths begin with a
                // separator.
                String rootid = PathUtility.EQUBackupPath.TrimStart(rtrim);

                initPath = AdjPath(initPath);

                // Lists only the directories directly under initPath. Deeper levels are added when
                // their nodes are selected.
                String[] Paths = System.IO.Directory.GetDirectories(initPath);
                foreach (String Dir in Paths)
                {
                    String dirid = Dir.TrimStart(rtrim);
                    // The directory named by PathUtility.EQUBackupPath is left out of the tree.
                    if (rootid == dirid)
                    {
                        continue;
                    }
                    String str = System.IO.Path.GetFileName(Dir);
                    //親ノードに子ノードを追加する
                    tn.Nodes.Add(str);

                    // The new node is the last one in the collection, which is how its icons are
                    // set right after it is added.
                    int LstIndex = tn.Nodes.Count - 1;
                    tn.Nodes[LstIndex].ImageIndex = m_Prm.IconIndex(Dir);
                    tn.Nodes[LstIndex].SelectedImageIndex = m_Prm.OpenIconIndex(Dir);
                }
            }
            catch { }
        }
        private String AdjPath(String initPath)
        {
            return initPath;
        }

        /// <summary>
        /// フォルダリスト表示
        /// </summary>
        /// <param name="listView">リストビューオブジェクト</param>
        /// <param name="fullPath">フォルダパス</param>
        public void FillFoldersList(ListView listView, String fullPath)
        {
            // Before listing, the path is normalized: an empty path becomes the root, a missing
            // leading separator is added, and a directory that does not exist falls back to the
            // root.
            String Path = fullPath;
            if (Path == String.Empty)
            {
                Path = @"\";//ルートを追加
            }
            String exist = Path.Substring(0, 1);
            if (exist != @"\")
            {//ルートがない場合
                Path = @"\" + Path;//ルートを追加
            }
            if (!System.IO.Directory.Exists(Path))
            {
                Path = @"\";//ルートに変更
            }

            DirectoryInfo Folder = new System.IO.DirectoryInfo(Path);

            String[] Item = new String[3];

            // The list is reset through m_Prm before any items are added.
            m_Prm.InitializeListFolder(listView);

            //データファイルをリストビューに表示
            String StrFilter = m_Prm.GetFilterExtend(m_Prm.FilterIndex);
            foreach (FileInfo File in Folder.GetFiles(StrFilter))
            {
                // Only files that pass m_Prm.CheckAttribute with FileAttributes.Archive are
                // listed. Others matching the filter pattern are skipped.
                if (m_Prm.CheckAttribute(File.Attributes, FileAttributes.Archive))
                {
                    // The three columns are name, last-write time as text and size in bytes. For
                    // example, a 1234-byte file shows "1234".
                    Item[0] = File.Name;
                    Item[1] = File.LastWriteTime.ToString();
                    Item[2] = File.Length.ToString();
                    ListViewItem LVI = new ListViewItem(Item);
                    LVI.ImageIndex = m_Prm.IconIndex(File.FullName);

                    listView.Items.Add(LVI);
                }
            }
        }
        #endregion

        /// <summary>
        /// name：Event_ButtonOK_Clickのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void form_ButtonOK_Click(object sender, System.EventArgs e)
        {
            // The Designer wires ButtonOKClick to this wrapper, which forwards the arguments
            // unchanged. The other wrappers below forward their own events in the same way.
            this.Event_ButtonOK_Click(sender, e);
        }

        /// <summary>
        /// name：Event_ButtonCancel_Clickのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void form_ButtonCancel_Click(object sender, System.EventArgs e)
        {
            this.Event_ButtonCancel_Click(sender, e);
        }

        /// <summary>
        /// name：Event_TreeViewFolder_AfterSelectのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void treeView_Folder_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.Event_TreeViewFolder_AfterSelect(sender, e);
        }

        /// <summary>
        /// name：Event_ComboBoxExtend_SelectedIndexChangedのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void comboBoxExtend_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            this.Event_ComboBoxExtend_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// name：Event_ListViewFolder_GotFocusのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void listView_Folder_GotFocus(System.Object sender, System.EventArgs e)
        {
            this.Event_ListViewFolder_GotFocus(sender, e);
        }

        /// <summary>
        /// name：Event_radioButton_Equipmentのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void radioButton_Equipment_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Event_radioButton_Equipment_CheckedChanged(sender, e);
        }

        /// <summary>
        /// name：Event_radioButton_USBMemoryのメソッドを外部から呼び出す。
        /// function:外部から呼ぶ必要があった時に使用する。
        /// </summary>
        private void radioButton_USBMemory_CheckedChanged(object sender, System.EventArgs e)
        {
            this.Event_radioButton_USBMemory_CheckedChanged(sender, e);
        }
    }
}
