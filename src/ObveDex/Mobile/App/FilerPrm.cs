/*
 * Holds the options shared by the file and folder selection forms, and supplies the helpers those
 * forms use to build their views. The setters for the name, filter and start folders ignore null,
 * and the two start-folder setters add a leading backslash to relative names. CreateImageList must
 * run before the icon and Attach methods, which use the system image list it creates.
 * InitializeListView must run before InitializeListDrive or InitializeListFolder, which expect
 * three columns to exist already. SetExtendComboBox splits Filter into combo labels and a parallel
 * pattern list that GetFilterExtend reads by combo index.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// フォルダ－のパラメータクラス。
    /// </summary>
    public class FilerPrm
	{
        #region public Variable
        /// <summary>ファイル名</summary>
        public string FileName 
        { 
            get { return m_FileName; } 
            // Null is ignored, so FileName keeps its last value and, starting as empty, never
            // becomes null.
            set { if(value!=null){m_FileName=value;} } 
        }
        /// <summary>フィルター</summary>
        public string Filter 
        { 
            get { return m_Filter; } 
            // Null is ignored, which keeps Filter non-null; SetFilter reads its Length without a
            // null check.
            set { if(value!=null){m_Filter=value;} } 
        }
        /// <summary>フィルターのインデックス</summary>
        public int FilterIndex { get { return m_FilterIndex; } set { m_FilterIndex = value; } }
        /// <summary>最初に開くフォルダ</summary>
        public string InitialDirectory 
        { 
            get { return m_InitialDirectory; } 
            set 
            { 
                // A null value leaves the stored folder unchanged, and an empty string clears it
                // to empty.
                if(value != null)
                {
                    string typeStr = value;
                    string folderStr = string.Empty;
                    if(typeStr.Length != 0)
                    {
                        // Makes sure the stored folder starts with a backslash, for example "Data"
                        // becomes "\Data"; "\Data" and other rooted paths ("/home/u") are kept.
                        if(@"\" != typeStr.Substring(0, 1) && !Path.IsPathRooted(typeStr)) //先頭の文字が「\」でない時に
                        {
                            folderStr += @"\";
                            folderStr += typeStr;
                        }
                        else
                        {
                            folderStr += typeStr;
                        }
                    }
                    // folderStr stays empty when the value is empty, so empty input is stored as
                    // empty rather than as a lone backslash.
                    m_InitialDirectory = folderStr;
                } 
            } 
        }
        /// <summary>最初に開くフォルダ(USB）</summary>
        public string InitialDirectoryUSB
        { 
            get { return m_InitialDirectoryUSB; } 
            set 
            { 
                // Same rules as InitialDirectory: null is ignored, empty is stored as empty, and
                // USB\Data is stored as \USB\Data.
                if(value != null)
                {
                    string typeStr = value;
                    string folderStr = string.Empty;
                    if(typeStr.Length != 0)
                    {
                        if(@"\" != typeStr.Substring(0, 1) && !Path.IsPathRooted(typeStr)) //先頭の文字が「\」でない時に
                        {
                            folderStr += @"\";
                            folderStr += typeStr;
                        }
                        else
                        {
                            folderStr += typeStr;
                        }
                    }
                    m_InitialDirectoryUSB = folderStr;
                } 
            } 
        }
        /// <summary>フォルダ固定フラグ</summary>
        public bool FolderFixed { get { return m_FolderFixed; } set { m_FolderFixed = value; } }
        /// <summary>USBドライブのみ有効フラグ</summary>
        public bool USBOnly { get { return m_USBOnly; } set { m_USBOnly = value; } }
        #endregion

        #region Private Variable
        /// <summary>ファイル名</summary>
        private string m_FileName = string.Empty;// ファイル名
        /// <summary>フィルター</summary>
        private string m_Filter = string.Empty;// フィルター
        /// <summary>フィルターのインデックス</summary>
        private int m_FilterIndex;// フィルターのインデックス
        /// <summary>最初に開くフォルダ</summary>
        private string m_InitialDirectory = string.Empty;//最初に開くフォルダ
        /// <summary>最初に開くフォルダ(USB)</summary>
        private string m_InitialDirectoryUSB = string.Empty;//最初に開くフォルダ
        /// <summary>フォルダ固定フラグ</summary>
        private bool m_FolderFixed = false;//フォルダ固定フラグ
        /// <summary>USBドライブのみ有効フラグ</summary>
        private bool m_USBOnly = false;
        /// <summary>フィルタの拡張子一覧</summary>
        private List<string> m_FilterExtend = new List<string>();
        /// <summary>システムイメージのsmallイメージリスト</summary>
        private SysImageList m_SysSmallList;
        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FilerPrm()
        {
        }
        #endregion

        #region Sub-Program
        #region ImageList
        /// <summary>
        /// イメージリストを作成する。
        /// </summary>
        public void CreateImageList()
        {
            // Until this runs the image list is null, so IconIndex, OpenIconIndex, AttachListView
            // and AttachTreeView must be called after it.
            m_SysSmallList = new SysImageList();
        }
        /// <summary>
        /// イメージリストのindexを取得する。
        /// </summary>
        /// <param name="fullPath">ファイルのフルパス</param>
        /// <returns>アイコンのインデックス</returns>
        public int IconIndex(string fullPath)
        {
            return m_SysSmallList.IconIndex(fullPath, true);
        }
        /// <summary>
        /// イメージリストのindexを取得する。
        /// </summary>
        /// <param name="fullPath">ファイルのフルパス</param>
        /// <returns>アイコンのインデックス</returns>
        public int OpenIconIndex(string fullPath)
        {
            // Differs from IconIndex only in requesting the icon for the ShellIconStateOpen state.
            return m_SysSmallList.IconIndex(fullPath, true, SysImageListHelper.ShellIconStateConstants.ShellIconStateOpen);
        }

        /// <summary>
        /// イメージを取り付ける
        /// </summary>
        /// <param name="input">ListView</param>
        public void AttachListView(ListView input)
        {
            // Capture is taken so that GetCapture returns the handle of the window holding mouse
            // capture at this moment. Capture is released right after the image list is set.
            input.Capture = true;
            IntPtr hCapture = Win32API.GetCapture();
            SysImageListHelper.SetListViewImageList(hCapture, input, m_SysSmallList, false);
            input.Capture = false;
        }
        /// <summary>
        /// イメージを取り付ける
        /// </summary>
        /// <param name="input">TreeView</param>
        public void AttachTreeView(TreeView input)
        {
            // Same capture sequence as AttachListView, applied to a TreeView.
            input.Capture = true;
            IntPtr hCapture = Win32API.GetCapture();
            SysImageListHelper.SetTreeViewImageList(hCapture, input, m_SysSmallList, false);
            input.Capture = false;
        }
        #endregion
        #region Initialize
        /// <summary>
        /// ListView初期化
        /// </summary>
        /// <param name="output">ListView</param>
        public void InitializeListView(ListView output)
        {
            // Details view is what shows the three columns added below.
            output.FullRowSelect = true;
            output.View = View.Details;
            output.Activation = ItemActivation.OneClick;
            // A width of -1 makes WinForms size the column to its widest item. Headers start empty
            // and get their text and widths from InitializeListDrive or InitializeListFolder.
            AddColumn(output, string.Empty ,-1);
            AddColumn(output, string.Empty ,-1);
            AddColumn(output, string.Empty ,-1);

        }
        /// <summary>
        /// Driveリストの初期化
        /// </summary>
        /// <param name="output">ListView</param>
        public void InitializeListDrive(ListView output)
        {
            // Assumes the three columns from InitializeListView exist; indexing Columns[2] throws
            // if it has not run on this ListView.
            output.Items.Clear();
            output.Columns[0].Width = 20;
            output.Columns[0].Text = string.Empty;
            output.Columns[1].Width = 200;
            output.Columns[1].Text = Properties.Resources.Filer_List_Kinds;
            output.Columns[2].Width = 150;
            output.Columns[2].Text = Properties.Resources.Filer_List_Size;
        }
        /// <summary>
        /// フォルダリストの初期化
        /// </summary>
        /// <param name="output">ListView</param>
        public void InitializeListFolder(ListView output)
        {
            // Clears the rows but keeps the columns, so the same ListView can switch between the
            // drive and folder layouts.
            output.Items.Clear();
            output.Columns[0].Width = 200;
            output.Columns[0].Text = Properties.Resources.Filer_List_FileName;
            output.Columns[1].Width = 150;
            output.Columns[1].Text = Properties.Resources.Filer_List_Date;
            output.Columns[2].Width = 100;
            output.Columns[2].Text = Properties.Resources.Filer_List_Size;

            // DPI対応
            for (int i = 0; i < 3; i++)
            {
                // Each width is converted by DPITool.ChangeSizeX after being set, so 200, 150 and
                // 100 are the unscaled sizes.
                output.Columns[i].Width = DPITool.ChangeSizeX(output.Columns[i].Width);
            }
        }
        /// <summary>
        /// ListViewへ列追加
        /// </summary>
        public void AddColumn(ListView listView, string Text, int Width)
        {
            ColumnHeader listHeader = new ColumnHeader();
            listHeader.Text = Text;
            listHeader.Width = Width;
            // Every column added this way is right aligned.
            listHeader.TextAlign = HorizontalAlignment.Right;
            listView.Columns.Add(listHeader);
        }
        /// <summary>
        /// ListViewへ行追加
        /// </summary>
        public void AddList(ListView listView, string[] item)
        {
            ListViewItem listViewItem = new ListViewItem(item);
            listView.Items.Add(listViewItem);

            // The item just added is last, so Count - 1 is its index. It is selected, focused and
            // scrolled into view so the newest row is visible.
            int index = listView.Items.Count - 1;
            listView.Items[index].Selected = true;
            listView.Items[index].Focused = true;
            listView.EnsureVisible(index);
            listView.Focus();
        }
        /// <summary>
        /// ファイルフィルタ列挙
        /// </summary>
        public void SetExtendComboBox(ComboBox comboBox)
        {
            // Fills the combo box with filter labels and m_FilterExtend with the matching
            // patterns, so combo index i selects m_FilterExtend[i].
            SetFilter(comboBox);
            // フィルタが空の場合は、全ての拡張子で検索する
            if(m_FilterExtend.Count == 0)
            {
                // An empty Filter, or one with no '|', adds nothing. One All Files entry paired
                // with "*.*" is supplied so that the combo box is never empty.
                comboBox.Items.Add(Properties.Resources.Filter_AllFiles);
                m_FilterExtend.Add("*.*");
                FilterIndex = 0;
            }
            else if(FilterIndex >= m_FilterExtend.Count)
            {
                // An index past the end, for example 3 with two patterns, falls back to the first
                // entry so SelectedIndex is not set out of range.
                FilterIndex = 0;
            }

            comboBox.SelectedIndex = FilterIndex;
        }
        /// <summary>
        /// ファイルフィルタ取得
        /// </summary>
        public string GetFilterExtend(int index)
        {
            // フィルタが空の場合は、全ての拡張子で検索する
            if(m_FilterExtend.Count == 0)
            {
                // Returns the match-all pattern while the pattern list is empty, so this works
                // even before SetExtendComboBox has run.
                return "*.*";
            }

            // index must lie in 0 to Count - 1; the list throws for any other value.
            return m_FilterExtend[index];
        }
        /// <summary>
        /// 属性名のチェック
        /// </summary>
        public bool CheckAttribute(System.IO.FileAttributes attr, FileAttributes Input)
        {
            // An attribute value that is exactly Normal or exactly ReadOnly is accepted whatever
            // Input is.
            if(System.IO.FileAttributes.Normal == attr) return true;
            if(System.IO.FileAttributes.ReadOnly == attr) return true;

            // Otherwise the entry must carry every bit in Input and none of System, Hidden,
            // Encrypted or Offline. For example, Directory|Archive with Input Directory passes,
            // while Directory|Hidden fails.
            if(GetAttributes(attr, Input))
            {
                if(GetAttributes(attr, FileAttributes.System)) return false;
                if(GetAttributes(attr, FileAttributes.Hidden)) return false;
                if(GetAttributes(attr, FileAttributes.Encrypted)) return false;
                if(GetAttributes(attr, FileAttributes.Offline)) return false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 属性の判定
        /// </summary>
        private bool GetAttributes(System.IO.FileAttributes attr, System.IO.FileAttributes Input)
        {
            // True when all bits of Input are set in attr, so an Input of zero always passes.
            if((attr & Input) == Input) 
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// フィルタリストの取得
        /// </summary>
        protected void SetFilter(ComboBox comboBox)
        {
            string FilterStr = Filter;
            bool AddFlag = true;
            int StartPos = 0;
            // An empty Filter adds nothing, which leaves SetExtendComboBox to supply the All Files
            // entry.
            if(FilterStr.Length==0)
            {
                return;
            }

            // |で区切る
            string pattern = "[|]";
            Match match = Regex.Match(FilterStr, pattern);

            // A Filter without any '|' also adds nothing, since only this branch parses it.
            if(match.Success)
            {
                // Segments alternate label, pattern, label, pattern: "Text|*.txt|All|*.*" gives
                // combo items Text and All, and patterns *.txt and *.*.
                AddExtendComboBox(comboBox, FilterStr, ref StartPos, match.Index, ref AddFlag);
                // At the end NextMatch returns an unsuccessful match instead of null, so this loop
                // ends only through the break and return statements below.
                while(match.NextMatch() != null)
                {
                    match = match.NextMatch();
                    if(match.Success)
                    {
                        AddExtendComboBox(comboBox, FilterStr, ref StartPos, match.Index, ref AddFlag);
                    }
                    else
                    {
                        if(StartPos == FilterStr.Length)
                        {
                            break;
                        }
                        // Adds the text after the last '|' as the final segment, such as "*.*" at
                        // the end of the example above.
                        AddExtendComboBox(comboBox, FilterStr, ref StartPos, FilterStr.Length, ref AddFlag);
                        return;
                    }

                    // Stops once a '|' in the last position has been consumed, since StartPos then
                    // points past the last character.
                    if(FilterStr.Length <= StartPos)
                    {
                        break;
                    }
                }
            }

        }
        #region 追加

        /// <summary>
        /// 生成したリストからComboBoxに追加
        /// </summary>
        protected void AddExtendComboBox(ComboBox comboBox, string FilterStr, ref int StartPos, int Index, ref bool AddFlag)
        {
            string work;
            // Takes the text between StartPos and the separator at Index. With "A|*.a", StartPos 0
            // and Index 1 give "A", and StartPos becomes 2, just past the '|'.
            int CutCount = Index - StartPos;
            work = FilterStr.Substring(StartPos, CutCount);
            StartPos = Index + 1;
            // AddFlag starts true in SetFilter and flips on each call, so odd segments become
            // combo labels and even segments become patterns.
            if(AddFlag){AddFlag=false;comboBox.Items.Add(work);}
            else
            {
                AddFlag=true;
                m_FilterExtend.Add(work);
            }
        }
        #endregion

        #endregion

        #endregion

    }
}
