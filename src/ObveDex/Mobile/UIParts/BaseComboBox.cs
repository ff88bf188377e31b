/*
 * Extends a Windows Forms combo box with three features: a read-only overlay, a history of entered
 * values kept through RegistryMgr behind a fixed set of leading entries, and an optional icon
 * drop-down drawn with a ListView. In icon mode the native list is bypassed: window messages sent
 * to the parent are hooked, the combo's own Items holds a single placeholder, and a hidden
 * ListView on the top-level control shows the rows. A picture box and a label laid over the combo
 * show the current choice. Icon-mode selection lives in m_IconSelectIndex, which SelectedIndex,
 * the ListView handlers and the label painting all share. Text editing in DropDown style is passed
 * to a BaseComboTextTool from the focus and validation handlers, and subclasses adjust it through
 * virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    // ===========================================================================
    /// <summary>
    /// ベースコンポボックス
    /// </summary>
    public class BaseComboBox : ComboBox
    {
        #region クラス内変数

        // コンボテキスト
        protected BaseComboTextParent m_ToolParent = null;

        // コンボテキストツール
        private BaseComboTextTool m_BaseTool = null;

        // コンボボックスのアイコン情報をもったリストビュー
        private ListView m_IconListView = null;

        // リストビューの初期化OK
        private bool m_InitListView = false;

        // 項目の高さ
        private int m_IconItemHeight = 24;
        
        // キーダウン判定用
        private bool m_IconKeydown = false;
        
        // リストボックス描画メッセージの受信回数
        private int m_CtlColorCount = 0;

        #endregion

        #region クラス変数

        // スタック情報が入ったJobのパス
        private string m_JobPath = string.Empty;

        // タイトルバー高さ
        private int m_TitleBarHeight = 26;

        // アイコン情報のイメージリスト
        private ImageList m_IconImageList = new ImageList();

        // アイコン横に表示するテキスト
        private Label m_IconLabelText = null;

        // 表示情報
        private bool m_Visible = true;

        // コンボボックスのスタイル
        private ComboBoxStyle m_ComboBoxStyle = ComboBoxStyle.DropDownList;

        // 最後に選択していたインデックス
        private int m_SelectedIndexOld = -1;

        // アイコン画像のbox
        private BasePictureBox m_IconLabelPbox = null;

        // ビューの選択で値を代入しているか判定用
        private bool m_ListViewEvent = false;

        // アイコン情報
        private int m_IconSelectIndex = -1;

        // ジョブ依存
        private bool m_JobDepend = false;

        // アイコン情報
        private bool m_DropDownListIcon = false;

        // 項目のアイコン
        private List<int> m_ImageListIndex = new List<int>();

        // アイコンリスト
        private List<Icon> m_IconDataList = null;
        /// <summary>
        /// Held and returned by IconDataListVga only; the icon painting in DispSelectItem and
        /// AddComboBoxListView reads m_IconDataList instead.
        /// </summary>
        private List<Icon> m_IconDataListVga = null;

        // 追加された文字リスト
        private List<string> m_AddString = new List<string>();

        // = true     公開プロパティのSelectedIndexを使用する
        // = false    ドロップダウンが開いている時は公開プロパティのSelectedIndexを使用しない
        // 外部からthis.focused = false で判定できない時に使用する
        private bool m_SelectedIndexMode = true;

        /// <summary>
        /// While true, OnSelectedIndexChanged returns at once, so no event is raised and
        /// SelectedIndexOld is not updated; SetItemsString sets it around an item replacement.
        /// </summary>
        private bool m_BlockSelectedIndexChanged = false;
        /// <summary>
        /// Set by subclasses through DoSelectedIndexChanged; it is the last gate in
        /// OnSelectedIndexChanged, letting the event through when m_SelectedIndexMode is false, the
        /// style is DropDown and the combo has no focus.
        /// </summary>
        private bool m_DoSelectedIndexChanged = false;

        private IContainer components = null;

        /// <summary>
        /// スタック情報ファイルパスなどを作成します
        /// </summary>
        private void ReadJobDepend()
        {
            // The job key is read only at this moment, so a later change of the current job
            // reaches GetStackKey only if JobDepend is set to true again.
            if (m_JobDepend == true)
            {
                // An absent value gives an empty string, and Path.Combine then leaves the stack
                // key as "App.Stack" joined with the key name, the same as job-independent mode.
                m_JobPath = (string)RegistryMgr.GetValue("Project", "CurrentJobKey", string.Empty);
            }
            else
            {
                m_JobPath = string.Empty;
            }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// ReadOnlyプロパティの設定取得を行います。
        /// </summary>
        [
        Category("Appearance"),
        Description("読み込み専用に設定します。"),
        DefaultValue(false)
        ]
        public bool ReadOnly
        {
            // Without a BaseComboTextParent (never the case after Initialize), setting the value
            // has no effect and the getter reports false.
            set
            {
                if (null != m_ToolParent)
                {
                    m_ToolParent.ReadOnly = value;
                    m_ToolParent.SetReadOnly();
                    // The current Text is copied so the overlay shows the value the combo held
                    // when it became read-only.
                    m_ToolParent.Text = Text;

                    //=====================================
                    //[2.00]アイコン情報取得OK
                    if (DropDownListIcon == true)
                    {
                        // The overlay is refreshed above, so the icon picture box and label are
                        // raised again to stay visible on top of it.
                        if (null != m_IconLabelPbox)
                        {
                            m_IconLabelPbox.BringToFront();
                        }

                        if (null != m_IconLabelText)
                        {
                            m_IconLabelText.BringToFront();
                        }
                    }
                    //=====================================
                }
            }
            get
            {
                if (null != m_ToolParent)
                {
                    return m_ToolParent.ReadOnly;
                }

                return false;
            }
        }

        public new string Text
        {
            set
            {
                // The base text is always set; the overlay is updated only while read-only,
                // because only then is it what the user sees.
                base.Text = value;
                if (true == ReadOnly)
                {
                    if (null != m_ToolParent)
                    {
                        m_ToolParent.Text = value;
                    }
                }
            }
            get
            {
                return base.Text;
            }
        }

        public new Point Location
        {
            set
            {
                // Because these members hide rather than override the base ones, code that holds
                // the control as a plain ComboBox or Control skips the read-only refresh.
                base.Location = value;

                if (true == ReadOnly)
                {
                    // 表示中はもう一回表示させる必要がある
                    if (null != m_ToolParent)
                    {
                        // The overlay is positioned from the combo, so every move of a read-only
                        // combo must reposition it.
                        m_ToolParent.ReadOnlyReLocation();
                    }
                }
            }
            get
            {
                return base.Location;
            }
        }

        public new bool Visible
        {
            set
            {
                base.Visible = value;
                // Remembered so that Initialize can give the overlay the same visibility, since
                // the overlay is created after this field is initialised.
                m_Visible = value;

                if (null != m_ToolParent)
                {
                    m_ToolParent.Visible = value;

                    // A read-only combo is forced disabled whenever its visibility changes, and
                    // the overlay's ReadOnlyVisible follows the requested value.
                    if (this.ReadOnly == true)
                    {
                        // ReadOnlyの場合は、親の設定により表示
                        base.Enabled = false;
                        
                        if (null != m_ToolParent)
                        {
                            m_ToolParent.ReadOnlyVisible = value;
                        }

                        return;
                    }
                }
            }
            get
            {
                return base.Visible;
            }
        }

        public new bool Enabled
        {
            set
            {
                // Read-only always wins: the requested value is ignored, the base stays disabled
                // and the overlay is refreshed.
                if (true == ReadOnly)
                {
                    base.Enabled = false;
                    if (null != m_ToolParent)
                    {
                        m_ToolParent.SetReadOnly();
                    }
                }
                else
                {
                    // Only a combo that is not read-only passes the value straight to the base
                    // control.
                    base.Enabled = value;
                }
            }
            get
            {
                return base.Enabled;
            }
        }

        public new Size Size
        {
            set
            {
                base.Size = value;
                if (true == this.ReadOnly)
                {
                    // 表示中はもう一回表示させる必要がある
                    if (null != m_ToolParent)
                    {
                        // Same reason as Location: the overlay takes its size from the combo, so
                        // it is resized on each change.
                        m_ToolParent.ReadOnlySize();
                    }
                }
            }
            get
            {
                return base.Size;
            }
        }

        /// <summary>
        /// The attribute only tells the designer what the default is; the setter and getter pass
        /// straight to the base Font.
        /// </summary>
        [DefaultValue(typeof(Font), "Tahoma, 11pt")]
        public new Font Font
        {
            set
            {
                base.Font = value;
            }
            get
            {
                return base.Font;
            }
        }

        public new int SelectedIndex
        {
            set
            {
                // In icon mode the base list holds only a placeholder, so the index is kept in
                // IconSelectIndex, which refers to rows of the ListView.
                if (DropDownListIcon == false)
                {
                    base.SelectedIndex = value;
                }
                else
                {
                    IconSelectIndex = value;
                }
            }
            get
            {
                if (DropDownListIcon == false)
                {
                    return base.SelectedIndex;
                }
                else
                {
                    // Returns the stored icon index even when it is out of range, since the
                    // IconSelectIndex setter stores any value it is given.
                    return IconSelectIndex;
                }
            }
        }

        [
        Category("Appearance"),
        Description("PC版とCE版のDropDownStyleの動作を揃えるために用意。こちらを利用してください。"),
        DefaultValue(typeof(ComboBoxStyle), "DropDownList")]
        public ComboBoxStyle DropDownStyleEx
        {
            set
            {
                // Both the base style and the stored copy are set; setting DropDownStyle directly
                // updates only the base, which leaves DropDownStyleEx reporting the old value.
                DropDownStyle = value;
                this.m_ComboBoxStyle = value;
            }
            get
            {
                return m_ComboBoxStyle;
            }
        }

        public new ComboBoxStyle DropDownStyle
        {
            set
            {
                base.DropDownStyle = value;
            }
            get
            {
                return base.DropDownStyle;
            }
        }

        [
        Category("Appearance"),
        Description("true:StackをJobごとに保存 false:Jobに依存しないで保存"),
        DefaultValue(false)
        ]
        public bool JobDepend
        {
            set
            {
                m_JobDepend = value;

                // Setting false leaves m_JobPath as it was, but GetStackKey ignores it whenever
                // m_JobDepend is false.
                if (value == true)
                {
                    ReadJobDepend();
                }
            }
            get
            {
                return m_JobDepend;
            }
        }

        //===============================
        //[2.00]アイコン付きでドロップダウンリストかどうか
        [
        Category("Appearance"),
        Description("ComboBoxにアイコンを表示するか設定します。"),
        DefaultValue(false)
        ]
        public bool DropDownListIcon
        {
            get
            {
                return m_DropDownListIcon;
            }
            set
            {
                m_DropDownListIcon = value;

                // Setting true while Parent is null records the flag and does nothing else, so
                // icon mode only starts when the control is already placed in a parent.
                if (true == m_DropDownListIcon)
                {
                    //=====================================
                    //[2.00]アイコン情報取得OK
                    if (null != this.Parent)
                    { 
                        // サブクラス化
                        SetComboBoxSubClass();

                        // リストビュー
                        m_IconListView = new ListView();
                        // The list view stays hidden until DspComboBoxListView shows it; its
                        // columns, size and handlers are set up on first use in
                        // AddComboBoxListView.
                        m_IconListView.Visible = false;                        
                        // The handle is made now, as on the device: Mono makes it on the first showing and
                        // then raises SelectedIndexChanged for the row chosen before, which closed the list.
                        _ = m_IconListView.Handle;
                    }
                    //=====================================
                }
                else
                {
                    // アイコン情報消す
                    if (m_IconLabelPbox != null)
                    {
                        // Both overlay controls are created together in AddComboBoxIconLabel, so a
                        // non-null picture box means the label exists too.
                        m_IconLabelPbox.Visible = false;
                        m_IconLabelText.Visible = false;
                    }
                }
            }
        }

        [
        Category("Appearance"),
        Description("ComboBoxに表示するアイコン用のデータリストです。"),
        DefaultValue(null)
        ]
        public List<Icon> IconDataList
        {
            get
            {
                return m_IconDataList;
            }
            set
            {
                m_IconDataList = value;
            }
        }

        [
        Category("Appearance"),
        Description("ComboBoxに表示するアイコン用のデータリストです。(VGA)"),
        DefaultValue(null)
        ]
        public List<Icon> IconDataListVga
        {
            get
            {
                return m_IconDataListVga;
            }
            set
            {
                m_IconDataListVga = value;
            }
        }
        //===============================

        [
        Category("Appearance"),
        Description("ComboBoxに表示するアイコン描画用リストビューアイテムを取得します。")
        ]
        public ListView.ListViewItemCollection IconViewItem
        {
            get
            {
                // Only valid once DropDownListIcon has been set true with a parent, because that
                // is where the list view is created.
                return m_IconListView.Items;
            }
        }

        [
        Category("Appearance"),
        Description("選択しているIconDataListのアイコンインデックスです。"),
        DefaultValue(-1)
        ]
        public int IconSelectIndex
        {
            get
            {
                return m_IconSelectIndex;
            }
            set
            {
                // Ignored outside icon mode and while hidden, so in those cases the stored index
                // keeps its previous value.
                if (false == m_DropDownListIcon)
                {
                    return;
                }
                if (false == this.Visible)
                {
                    return;
                }

                // Clears the old row before moving the selection so the ListView never holds two
                // selected rows.
                if ((m_IconSelectIndex >= 0) && (m_IconSelectIndex < m_IconListView.Items.Count))
                {
                    // Once AddComboBoxListView has attached the handler, deselecting a selected
                    // row would run the selection handler, so the handler is detached around that
                    // one change.
                    if ((true == m_InitListView) && (true == m_IconListView.Items[m_IconSelectIndex].Selected))
                    {
                        m_IconListView.SelectedIndexChanged -= new EventHandler(Event_ComboboxListview_SelectedIndexChanged);
                        m_IconListView.Items[m_IconSelectIndex].Selected = false;
                        m_IconListView.SelectedIndexChanged += new EventHandler(Event_ComboboxListview_SelectedIndexChanged);
                    }
                    else
                    {
                        m_IconListView.Items[m_IconSelectIndex].Selected = false;
                    }

                    m_IconListView.Items[m_IconSelectIndex].Focused = false;
                }

                // Any value is stored, but only an index inside the rows creates the overlay,
                // repaints, selects the row and raises the change event; -1 deselects quietly.
                this.m_IconSelectIndex = value;

                if (this.m_IconSelectIndex >= 0 && this.m_IconSelectIndex < this.m_IconListView.Items.Count)
                {
                    // Creates the picture box and label on the first valid selection; later calls
                    // return early because they already exist.
                    AddComboBoxIconLabel();
                    // The label is highlighted only when the combo itself has focus.
                    DispSelectItem(this.Focused);

                    this.m_IconListView.Items[this.m_IconSelectIndex].Selected = true;
                    this.m_IconListView.Items[this.m_IconSelectIndex].Focused = true;

                    // Raised through the override, so the same gating as a normal selection
                    // applies and SelectedIndexOld is recorded after handlers run.
                    OnSelectedIndexChanged(System.EventArgs.Empty);
                }
            }
        }

        // 前回選択してたインデックスをいれてる
        [Browsable(false)]
        public int SelectedIndexOld
        {
            get
            {
                // Updated only in OnSelectedIndexChanged_Main after the base event, so during
                // SelectedIndexChanged handlers it still holds the index chosen before.
                return m_SelectedIndexOld;
            }
        }

        // 項目の画像リストのインデックス(DropDownListのみ)
        private List<int> ImageListIndex
        {
            // Parallel to Items in non-icon mode: Items_Add appends to both, and Items_Clear
            // clears both.
            get { return this.m_ImageListIndex; }
            set { this.m_ImageListIndex = value; }
        }

        // 追加された文字を格納
        public List<string> AddString
        {
            get { return this.m_AddString; }
        }

        internal protected void SetAddString(List<string> str)
        {
            // The list held until now is emptied, then the field takes the caller's list by
            // reference, so later edits by the caller show up here.
            m_AddString.Clear();
            this.m_AddString = str;
        }

        internal protected bool IsSelectedIndexStackArea
        {
            get
            {
                // The fixed entries from AddString fill the first item slots and stack history
                // follows them. With two fixed entries, index 1 gives false and index 2 gives
                // true.
                if (this.AddString.Count > 0)
                {
                    if (this.SelectedIndex == -1)       // データがないとき
                    {
                        return true;
                    }
                    else if (this.SelectedIndex - this.AddString.Count >= 0)
                    {
                        // スタックの項目を選ぶとき
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                // With no fixed entries every item belongs to the stack, so the answer is always
                // true.
                return true;
            }
        }

        internal protected void ChangeDropDownListWithAddString()
        {
            // 決められた項目が選ばれた場合は、ドロップダウンリストに変更
            if (this.AddString.Count > 0)
            {
                // Stack items or no selection switch to the editable DropDown style; a fixed entry
                // switches to DropDownList so it can't be edited.
                var style = this.IsSelectedIndexStackArea ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;

                this.SetDropDwonStyleEx(style);
            }
        }

        private bool BlockDropDwonStyleChanged { get; set; } = false;

        private void SetDropDwonStyleEx(ComboBoxStyle style)
        {
            // Nothing happens when the style already matches, so repeated calls cost no handle
            // work.
            if (this.DropDownStyleEx != style)
            {
                if (style == ComboBoxStyle.DropDown)
                {
                    // The focus and validation handlers return early on this flag, so any focus or
                    // validation events raised while the style changes are ignored.
                    this.BlockDropDwonStyleChanged = true;
                    this.DropDownStyleEx = style;
                    this.BlockDropDwonStyleChanged = false;

                    // Copies the text kept through the style change to the overlay's NoUnitText.
                    this.m_ToolParent.NoUnitText = this.Text;
                    return;
                }
                
                // When the list has no stack entries beyond the fixed ones, the hook can write the
                // stack before the combo becomes a fixed list.
                if ((this.Items.Count - this.AddString.Count) <= 0)
                {
                    // ドロップダウンリストに切り替える場合は、選択項目がない時はスタックに書き込む
                    this.OnAddString_WriteStack();
                }

                this.DropDownStyleEx = style;
            }
        }

        /// <summary>
        /// Empty here; subclasses override it to store the current value when the combo changes to
        /// DropDownList.
        /// </summary>
        internal virtual protected void OnAddString_WriteStack()
        {
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BaseComboBox() : base()
        {
            // コンボテキスト初期化
            this.InitializeComponent();

            this.Initialize();
        }

        public BaseComboBox(IContainer container) : base()
        {
            // The container owns the combo from now on, which matters for its disposal.
            container.Add(this);

            // コンボテキスト初期化
            this.InitializeComponent();

            this.Initialize();
        }

        private void Initialize()
        {
            // Created before the design-mode check, so ReadOnly, Visible and the other overlay
            // members work in the designer as well.
            this.m_ToolParent = new BaseComboTextParent(this, true);
            this.m_ToolParent.Visible = this.m_Visible;
            this.m_BaseTool = new BaseComboTextTool(this.m_ToolParent);

            // At design time the tool's callbacks stay unattached, so none of the virtual hooks
            // run there.
            if (DesignSupport.IsDesignMode)
            {
                return;
            }

            // 標準指定データ読み出し
            this.m_BaseTool.OnGetFocus += new BaseComboTextTool.EventDelegate(OnGetFocus);
            // Each callback is routed to a virtual method, which is how subclasses take part in
            // focus, input checking, string building and validation.
            this.m_BaseTool.OnCheckInputData += new BaseComboTextTool.EventBoolDelegate(OnCheckInputData);
            this.m_BaseTool.OnCreateString += new BaseComboTextTool.EventDelegate(OnCreateString);
            this.m_BaseTool.OnCheckValidatingCancel += new BaseComboTextTool.EventDelegate(OnCheckValidatingCancel);

            // 暫定処置

            this.m_TitleBarHeight = 0;
            // A starting value only; AddComboBoxListView replaces it with the row height the list
            // view measures.
            this.m_IconItemHeight = 24;
        }

        #endregion

        #region メソッド(public)

        /// <summary>
        /// 表示状態をアイコン表示とあわせて設定します。
        /// </summary>
        public void SetIconVisible(bool value)
        {
            // Goes through the hiding Visible, so the read-only overlay follows; the icon controls
            // exist only after a valid icon selection.
            this.Visible = value;

            if (null != m_IconLabelPbox)
            {
                m_IconLabelPbox.Visible = value;
                m_IconLabelPbox.BringToFront();
            }

            if (null != m_IconLabelText)
            {
                m_IconLabelText.Visible = value;
                m_IconLabelText.BringToFront();
            }
        }

        /// <summary>
        /// データを空にします。
        /// </summary>
        public void Empty()
        {
            // In icon mode this becomes IconSelectIndex = -1, which deselects the row and raises
            // no event; the label is then cleared by DispSelectItem.
            this.SelectedIndex = -1;
            this.Text = string.Empty;

            if ((true == this.DropDownListIcon) && (true == this.Visible))
            {
                DispSelectItem(this.Focused);
            }

            if (null != this.m_ToolParent)
            {
                // Clears the overlay's NoUnitText as well so the overlay shows no old value.
                m_ToolParent.NoUnitText = string.Empty;
            }
        }

        public void SetItemsString(string input, int index)
        {
            // The block keeps the base event quiet while the item is replaced and the earlier
            // index is set again, so handlers see no change.
            this.m_BlockSelectedIndexChanged = true;
            int select = this.SelectedIndex;
            this.Items[index] = input;
            // Goes through the hiding SelectedIndex, so in icon mode it re-sets IconSelectIndex,
            // which on a valid index repaints and raises its own event.
            this.SelectedIndex = select;
            this.m_BlockSelectedIndexChanged = false;
        }

        #endregion

        #region Itemsメソッド(public)

        /// <summary>
        /// 文字列をアイテムに追加します。
        /// </summary>
        /// <param name="item">追加するアイテム</param>
        public void Items_Add(ListViewItem item)
        {
            if (null == item)
            {
                return;
            }

            if (false == this.DropDownListIcon)
            {
                // Only the text and image index are kept; the ListViewItem itself is not stored in
                // non-icon mode.
                this.Items.Add(item.Text);
                this.ImageListIndex.Add(item.ImageIndex);
            }
            else
            {
                // In icon mode the item goes to the list view, whose row index becomes its icon
                // selection index.
                this.IconViewItem.Add(item);
            }
        }

        /// <summary>
        /// アイテムを挿入します
        /// </summary>
        /// <param name="index">挿入位置</param>
        /// <param name="item">挿入するアイテム</param>
        public void Items_Insert(int index, ListViewItem item)
        {
            if (null == item)
            {
                return;
            }

            if (false == this.DropDownListIcon)
            {
                // An index equal to the count is ignored, so these checks allow no appending; use
                // Items_Add to add at the end.
                if (index >= 0 && index < this.Items.Count)
                {
                    this.Items.Insert(index, item.Text);
                }

                if (index >= 0 && index < this.ImageListIndex.Count)
                {
                    this.ImageListIndex.Insert(index, item.ImageIndex);
                }
            }
            else
            {
                if (index >= 0 && index < this.IconViewItem.Count)
                {
                    this.IconViewItem.Insert(index, item);
                }
            }
        }

        /// <summary>
        /// 全消去
        /// </summary>
        public void Items_Clear()
        {
            if (false == this.DropDownListIcon)
            {
                this.Items.Clear();
                this.ImageListIndex.Clear();
            }
            else
            {
                // The combo's single placeholder item is cleared along with the rows;
                // AddComboBoxListView adds it back the next time the list is built.
                this.Items.Clear();
                this.IconViewItem.Clear();
            }
        }

        /// <summary>
        /// 文字列に変換
        /// </summary>
        /// <param name="index">文字列に変換するインデックス</param>
        public string Items_ToString(int index)
        {
            if (false == this.DropDownListIcon)
            {
                // Out-of-range indexes, including -1, give an empty string instead of an
                // exception.
                if (index >= 0 && index < this.Items.Count)
                {
                    return this.Items[index].ToString();
                }
            }
            else
            {
                if (index >= 0 && index < this.IconViewItem.Count)
                {
                    return this.IconViewItem[index].Text;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// アイテムの数を返します。
        /// </summary>
        public int Items_Count()
        {
            // In icon mode the combo's own Items holds only the placeholder, so the row count
            // comes from the list view.
            if (DropDownListIcon == true)
            {
                return this.IconViewItem.Count;
            }
            else
            {
                return this.Items.Count;
            }
        }

        #endregion

        #region メソッド(protected)

        // ---------------------------------------------------------------------
        /// <summary>
        /// ドロップダウンスタイルがDropDownの場合にテキストが変更された場合のみ
        /// </summary>
        protected void StackShiftWrite(string keyName, int index)    // スタックした情報を入れ替え
        {
            string itemName;
            bool reached = false;

            // The loop covers stack items only, so i is an index into the stack and the item read
            // is offset by AddString.Count.
            for (int i = 0; i < Items.Count - this.AddString.Count; i++)
            {
                // Entries above the chosen one move down one slot: for index 2 over stack A, B, C,
                // D, Stack01 becomes A and Stack02 becomes B, C is skipped, and D is not written.
                if (index == i) // 一致
                {
                    reached = true;
                }
                else
                {
                    string stackKey = GetStackKey(keyName);

                    // Nothing after the chosen entry is written, and slot 00 is never written
                    // here.
                    if (reached == false)
                    {
                        itemName = GetStackName(i + 1);

                        string s = (string)this.Items[i + this.AddString.Count];
                        // The hook with false converts the display text to its stored form, the
                        // reverse of the true call in StackRead.
                        s = this.OnStackItemsReadWrite(s, false);

                        RegistryMgr.SetValue(stackKey, itemName, s);
                    }
                }
            }
        }

        // ---------------------------------------------------------------------
        protected void SetSelectedIndexMode(bool mode)
        {
            // False turns on the stricter gating in OnSelectedIndexChanged for DropDown style, for
            // callers that can't rely on Focused.
            m_SelectedIndexMode = mode;
        }

        protected bool DoSelectedIndexChanged
        {
            set { m_DoSelectedIndexChanged = value; }
        }

        protected bool DropDownState
        {
            get
            {
                // A combo without a window is not dropped down. Asking through Handle would make its
                // window before the combo is placed (a text set while a page is built), and Mono keeps
                // such a window in its foster parent when the combo is hidden then: shown later, it
                // never appears.
                if (!IsHandleCreated || 0 == Win32API.SendMessage(Handle, Win32API.CB_GETDROPPEDSTATE, 0, 0))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        protected bool DropDwonListOpen
        {
            set
            {
                int a = 0;
                if (value == true)
                {
                    a = 1;
                }
                else
                {
                    a = 0;
                }

                // CB_SHOWDROPDOWN with wParam 1 opens the native list and with 0 closes it.
                Win32API.SendMessage(Handle, Win32API.CB_SHOWDROPDOWN, (uint)a, 0);
            }
        }

        /// <summary>
        /// フォーカス取得時
        /// </summary>
        private void comboBox_GotFocus(object sender, System.EventArgs e)
        {
            try
            {
                // Every handler checks design mode first so the designer never runs the tool or
                // the system keyboard.
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (BlockDropDwonStyleChanged == true)
                {
                    return;
                }

                // Runs for every style; the editing steps below apply only to the editable
                // DropDown style.
                m_BaseTool.InitDoneFlag();

                if (true == (DropDownStyle == ComboBoxStyle.DropDown))
                {
                    m_BaseTool.GetFocus();
                    // After the tap that gave the focus: Mono's text box places the caret on that tap.
                    this.BeginInvoke(new MethodInvoker(this.SelectAll));

                    // The on-screen keyboard opens only for a combo the user can actually type
                    // into.
                    if (Visible && Enabled && !ReadOnly)
                    {
                        OnSIPOpen();
                    }

                    // 親に取得したフォーカスを通知
                    m_BaseTool.SetFocusedControl(this, this);
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        private void comboBox_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (BlockDropDwonStyleChanged == true)
                {
                    return;
                }

                // DropDownList combos need no validation because their text can only be one of the
                // items.
                if ((DropDownStyle == ComboBoxStyle.DropDown) && (null != m_BaseTool))
                {
                    m_BaseTool.Validating(this.Parent, e);
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        private void comboBox_Validated(object sender, EventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (BlockDropDwonStyleChanged == true)
                {
                    return;
                }

                if ((true == (DropDownStyle == ComboBoxStyle.DropDown)) && (null != m_BaseTool))
                {
                    // Called after validation has succeeded, matching the Validating step above.
                    m_BaseTool.Valited();
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        private void comboBox_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (DropDownStyle == ComboBoxStyle.DropDown)
                {
                    if (null != m_BaseTool)
                    {
                        m_BaseTool.LostFocus();
                    }

                    // Closes the on-screen keyboard opened in comboBox_GotFocus for the same
                    // style.
                    OnSIPClose();
                }

                //=====================================
                //[2.00]アイコン情報取得OK
                if (true == m_DropDownListIcon)
                {
                    // When focus has moved into the visible list view the label keeps its state;
                    // otherwise it loses its highlight.
                    if ((m_IconListView.Visible == false) || (m_IconListView.Focused == false))
                    {
                        DispSelectItem(false);
                    }
                }
                //=====================================
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        private void comboBox_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (null != m_BaseTool)
                {
                    // Every text change goes to the tool, not only typed input.
                    m_BaseTool.TextChanged(this.Text);

                    //------------
                    // ドロップダウンが表示されてる場合で、内容が一致していなかったら、すぐに閉じる
                    if (DropDownStyleEx == ComboBoxStyle.DropDown)
                    {
                        if (DropDownState == true)
                        {
                            if (SelectedIndex != -1)
                            {
                                // Typing that no longer matches the selected item closes the open
                                // list; the tool is then given the text as it stands after
                                // closing.
                                if (Text != (string)this.Items[SelectedIndex])
                                {
                                    DropDwonListOpen = false;
                                    m_BaseTool.TextChanged(this.Text);
                                }
                            }
                        }
                    }
                    //------------
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        /// <summary>
        /// 親コントロールの切り替えが行われる場合は、ReadOnly対応
        /// </summary>
        private void comboBox_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (null != m_ToolParent)
                {
                    // The overlay lives beside the combo, so a new parent makes it set itself up
                    // again.
                    m_ToolParent.SetReadOnly();
                }
            }
            catch (Exception except)
            {
                ExceptionMessage.Show(except);
            }
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            // In the designer the base event always runs and none of the gates apply.
            if (DesignSupport.IsDesignMode)
            {
                base.OnSelectedIndexChanged(e);
                return;
            }

            if (m_BlockSelectedIndexChanged == true)
            {
                return;
            }

            // The gates are checked in order and the first that passes raises the event. When none
            // does, the change is swallowed and SelectedIndexOld keeps its value.
            if (this.m_SelectedIndexMode == true)
            {
                OnSelectedIndexChanged_Main(e);
                return;
            }

            // A fixed-list combo reports every change because its text only changes by selection.
            if (DropDownStyle == ComboBoxStyle.DropDownList)
            {
                OnSelectedIndexChanged_Main(e);
                return;
            }

            // A focused combo is being used, so its changes are reported even in the stricter
            // mode.
            if (this.Focused == true)
            {
                OnSelectedIndexChanged_Main(e);
                return;
            }

            if (this.m_DoSelectedIndexChanged == true)
            {
                OnSelectedIndexChanged_Main(e);
                return;
            }
        }

        private void OnSelectedIndexChanged_Main(EventArgs e)
        {
            // The base event runs before the index is recorded, which is why SelectedIndexOld
            // still shows the previous choice inside handlers.
            base.OnSelectedIndexChanged(e);

            //-----------
            m_SelectedIndexOld = this.SelectedIndex;
            //-----------
        }

        // ---------------------------------------------------------------------

        // フォーカス取得時
        protected virtual void OnGetFocus()
        {
        }

        // 入力データ取得直後
        protected virtual bool OnCheckInputData()
        {
            return true;
        }

        // データ作成
        virtual protected void OnCreateString()
        {
        }

        // 検証キャンセルカチェック
        virtual protected void OnCheckValidatingCancel()
        {
        }

        // SIP開く
        virtual protected void OnSIPOpen()
        {
            // Overridable so a subclass can pick a different on-screen keyboard or none.
            BaseComboTextTool.SIPOpenNTKeyPad(this);
        }

        // SIP閉じる
        virtual protected void OnSIPClose()
        {
            BaseComboTextTool.SIPClose();
        }

        // スタック 読み込み/書き込み処理
        virtual protected internal string OnStackItemsReadWrite(string input, bool flag)
        {
            // The default is no conversion; flag is true when reading from the stack and false
            // when writing to it.
            return input;
        }
        
        // キーネームに付け加える文字
        virtual internal string OnGetAddKey
        {
            get
            {
                // An empty string adds nothing to the stack value names; a subclass can return
                // text to keep its own set of names.
                return string.Empty;
            }
        }

        // アイテムをたくさん読み込む
        protected void StackRead(string keyName)
        {
            // 追加項目ならーす
            Items.Clear();
            // The fixed entries always come first, which is why stack positions are offset by
            // AddString.Count elsewhere.
            foreach (string addStr in this.AddString)
            {
                Items.Add(addStr);
            }

            // Reads slots Stack00 upward and stops at the first empty value, so a gap hides all
            // later slots.
            for (int i = 0; i < ConstNum.STACK_SIZE; i++)
            {
                string s = "";
                string itemName = "";
                string stackKey = GetStackKey(keyName);

                itemName = GetStackName(i);
                s = (string)RegistryMgr.GetValue(stackKey, itemName, string.Empty);
                if (s == string.Empty)
                {
                    break;
                }

                // 読み込み用に変換する
                s = this.OnStackItemsReadWrite(s, true);

                Items.Add(s);
            }
        }

        // 重複データ判定
        protected internal int StackFindSameData(string input)
        {
            // 重複データ検索
            int i = 0;
            // Searches fixed entries and stack entries alike; the result is a stack position, so a
            // match among fixed entries gives a negative value, for example -2 for item 0 with two
            // fixed entries.
            for (i = 0; i < Items.Count; i++)
            {
                if ((string)(this.Items[i]) == input)
                {
                    return i - this.AddString.Count;
                }
            }

            // No match anywhere gives -1.
            return -1;
        }

        // キーネーム書き込み処理
        protected string GetStackKey(string input)
        {
            string filename = string.Empty;

            // Job-dependent keys put the job path in front, for example the job path, then
            // App.Stack, then the key name, joined with the platform path separator.
            if (this.m_JobDepend == true)
            {
                // 指定Job/スタックファイル名
                filename = System.IO.Path.Combine(m_JobPath, "App.Stack");
                filename = System.IO.Path.Combine(filename, input);
            }
            else
            {
                // スタックファイル名
                filename = System.IO.Path.Combine("App.Stack", input);
            }

            return filename;
        }

        // アイテム名書き込み処理
        protected string GetStackName(int index)
        {
            //-----------
            string itemName = "Stack";
            // Two digits at least: index 3 gives "Stack03" and index 12 gives "Stack12"; 100 or
            // above gives three digits.
            itemName += index.ToString("00");

            // Key名に付け加える文字があったら
            if (this.OnGetAddKey != string.Empty)
            {
                itemName += this.OnGetAddKey;
            }

            return itemName;
        }

        // 親ウィンドウへのサブクラス化
        private void SetComboBoxSubClass()
        {
            // サブクラス化
            WndProcHooker.HookWndProc(Parent, new WndProcHooker.WndProcCallback(this.WM_Command_Handler), Win32.WM_COMMAND);
            // All three handlers are attached to the parent, because WM_COMMAND, clicks on the
            // parent area and list box color requests from the combo are all sent to the parent
            // window.
            WndProcHooker.HookWndProc(Parent, new WndProcHooker.WndProcCallback(this.WM_Lbuttondown_Handler), Win32.WM_LBUTTONDOWN);
            WndProcHooker.HookWndProc(Parent, new WndProcHooker.WndProcCallback(this.WM_Ctlcolorlistbox_Handler), Win32.WM_CTLCOLORLISTBOX);
        }

        // Selectメッセージ
        private int WM_Command_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            // In WM_COMMAND, lParam holds the sending control's handle, so only notifications from
            // this combo are handled.
            if ((IntPtr)lParam == this.Handle)
            {
                // The notification code is in the high word of wParam; code 7 with at least one
                // row rebuilds and shows the list view in place of the native list.
                if ((m_IconListView.Items.Count > 0) && (Win32.HiWord(wParam) == 7))
                {
                    AddComboBoxListView();
                    AddComboBoxIconLabel();

                    // カウンタ初期化
                    m_CtlColorCount = 0;
                    // The native list is told to close so that only the list view is shown.
                    Win32.SendMessage(this.Handle, (uint)Msg.CB_SHOWDROPDOWN, 0, 0);

                    DspComboBoxListView();
                }
            }

            // Returning 0 without setting handled leaves the message to be processed as usual.
            return 0;
        }

        // 左クリック
        private int WM_Lbuttondown_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if (false == this.Visible)
            {
                return 0;
            }

            // A read-only combo never opens the list, and nothing happens while there are no rows.
            if (m_ToolParent.ReadOnly == true)
            {
                return 0;
            }

            if (m_IconListView.Items.Count == 0)
            {
                return 0;
            }

            // A click while the list is open closes it.
            if (m_IconListView.Visible)
            {
                ListViewVisibleFalse();
            }
            else if (m_IconListView.Visible == false)
            {
                //-- カーソル笛所を取得(座標取得)
                int x = Win32.LoWord((uint)lParam);
                // The low and high words of lParam are the click's x and y in the parent's client
                // area, the same space as Location.
                int y = Win32.HiWord((uint)lParam);
                //-- PictureBoxかラベル箇所をクリックしてるかチェック
                if ((this.Location.X <= x) && (x < this.Location.X + this.Width))
                {
                    if ((this.Location.Y <= y) && (y < this.Location.Y + this.Height))
                    {
                        AddComboBoxListView();
                        DspComboBoxListView();
                    }
                }
            }

            return 0;
        }

        // Ctlcolorlistboxメッセージ
        private int WM_Ctlcolorlistbox_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if (this.Handle == (IntPtr)lParam)
            {
                if (m_IconListView.Items.Count > 0)
                {
                    this.m_CtlColorCount++;

                    // The count is reset each time the list is built or shown, and only the second
                    // such message for this combo shows the list view again.
                    if (m_CtlColorCount == 2)
                    {
                        DspComboBoxListView();
                    }
                }
            }

            return 0;
        }

        #endregion

        #region メソッド(private)

        private void AddComboBoxIconLabel()
        {
            // Created once; later calls do nothing, so the overlay keeps the size and place taken
            // on the first call.
            if (m_IconLabelPbox != null)
            {
                return;
            }

            // 表示するサイズなどを求める
            var calc = new CalcReadOnlyLabelInfo();
            // The first argument is passed as true; the size that comes back sets both overlay
            // controls.
            calc.Calc(true, this);

            //--------------
            m_IconLabelPbox = new BasePictureBox();
            this.m_IconLabelPbox.BackColor = Color.Black;
            this.m_IconLabelPbox.Font = this.Font;                                                     // フォント名とサイズ
            this.m_IconLabelPbox.Location = new Point(this.Location.X + 2, this.Location.Y + 2);                // Label座標
            this.m_IconLabelPbox.Name = "combobox_pictureBox";                                                  // Label名
            // A square picture box as high as the calculated size, 2 pixels in from the combo's
            // top left corner.
            this.m_IconLabelPbox.Size = new Size(calc.Size.Height, calc.Size.Height);
            this.m_IconLabelPbox.TabIndex = 0;
            this.m_IconLabelPbox.Visible = false;
            // Both controls are added to the combo's parent so they can lie over the combo, and
            // are brought to the front.
            Parent.Controls.Add(this.m_IconLabelPbox);
            this.m_IconLabelPbox.BringToFront();

            m_IconLabelText = new Label();
            this.m_IconLabelText.BackColor = BaseForm.ActiveCaption;
            this.m_IconLabelText.Font = this.Font;                                                     // フォント名とサイズ
            // The label starts right of the picture box; with a 200x24 size and a 1-pixel border
            // step it sits at X + 26 and measures 175x23.
            this.m_IconLabelText.Location = new Point(this.Location.X + calc.Size.Height + 2, this.Location.Y + 2); // Label座標
            this.m_IconLabelText.Name = "combobox_label";                                                       // Label名
            var diffBorderWidth = DPITool.ChangeSizeX(1);
            this.m_IconLabelText.Size = new Size(calc.Size.Width - calc.Size.Height - diffBorderWidth, calc.Size.Height - diffBorderWidth);     // Labelサイズ
            this.m_IconLabelText.Visible = false;
            Parent.Controls.Add(this.m_IconLabelText);
            this.m_IconLabelText.BringToFront();
        }

        /// <summary>
        /// プロジェクトリストビューをコンボボックスに表示
        /// </summary>
        private void AddComboBoxListView()
        {
            // 枠線の幅
            int boderWidth = 2;
            //-----------
            // 表示するアイテムの数
            int itemCnt;
            int reservedWidth;

            // At most five rows are shown; with more, a scroll bar width is kept free instead of
            // the borders.
            if (m_IconListView.Items.Count > 5)
            {
                itemCnt = 5;
                reservedWidth = Win32API.ScrollBarWidth;
            }
            else
            {
                itemCnt = m_IconListView.Items.Count;
                reservedWidth = boderWidth * 2;
            }

            // A first guess at the height, for example 5 rows at 24 plus 4 for borders gives 124;
            // it is computed again below from the measured row height.
            int height = itemCnt * m_IconItemHeight + boderWidth * 2;

            //---------------
            if (false == m_InitListView)
            {
                m_InitListView = true;

                //[2.002]アイコンのセットはコンボボックス初回まで遅延させる(アイコンがセットされるまでのタイミング次第では使っていないアイコンが表示される場合がある)
                if ((null != m_IconDataList) && (m_IconDataList.Count > 0))
                {
                    foreach (Icon image in m_IconDataList)
                    {
                        m_IconImageList.Images.Add(image);
                    }
                    // Every image takes the first icon's size.
                    m_IconImageList.ImageSize = new Size(m_IconDataList[0].Width, m_IconDataList[0].Height);
                }

                int listX = Location.X;
                // Placed under the combo using m_TitleBarHeight, which Initialize sets to 0, and
                // moved right by the hard button panel width.
                int listY = Location.Y + this.Height + m_TitleBarHeight;

                // プロパティ
                m_IconListView.Font = Font;                         // フォント名とサイズ
                m_IconListView.FullRowSelect = true;                // 全行選択表示モード
                m_IconListView.HeaderStyle = ColumnHeaderStyle.None;// ヘッダー表示

                listX += BaseForm.HardButtonPanelWidth;

                m_IconListView.Location = new Point(listX, listY);      // ListView座標
                m_IconListView.Name = "combobox_listview";              // ListView名
                m_IconListView.Size = new Size(this.Width, height);     // ListViewサイズ
                m_IconListView.TabIndex = 0;
                m_IconListView.View = View.Details;

                m_IconListView.SmallImageList = m_IconImageList;
                // 複数選択禁止
                m_IconListView.MultiSelect = false;

                // イベント
                m_IconListView.SelectedIndexChanged += new EventHandler(Event_ComboboxListview_SelectedIndexChanged);
                m_IconListView.KeyDown += new KeyEventHandler(Event_ComboboxListview_KeyDown);
                m_IconListView.LostFocus += new EventHandler(Event_ComboboxListview_LostFocus);

                // コンボボックス親コントロールの設定しないとフォーカスが移動しない
                GetTopForm(this.Parent).Controls.Add(m_IconListView);

                // Clicks inside the list view are hooked so that tapping the row already chosen,
                // which raises no selection change, still closes the list.
                WndProcHooker.HookWndProc(m_IconListView, new WndProcHooker.WndProcCallback(LButtondownHandler), Win32.WM_LBUTTONDOWN);
            }
            else
            {
                m_IconListView.Size = new Size(this.Width, height);
            }

            this.m_IconListView.Columns.Clear();
            var columnHeader = new ColumnHeader();
            // The column fills the list less the reserved space: a 200-wide combo with five rows
            // or fewer gives 200 - (4 + 2) = 194.
            columnHeader.Width = this.Width - (reservedWidth + boderWidth);
            columnHeader.TextAlign = HorizontalAlignment.Left;
            this.m_IconListView.Columns.Add(columnHeader);
            // 行の高さは一覧が描く行の高さ(アイコンの高さで決まり、24 とは限らない。列を足すと求め直される)
            m_IconItemHeight = m_IconListView.GetItemRect(0).Height;
            m_IconListView.Height = itemCnt * m_IconItemHeight + boderWidth * 2;

            // The combo's own list is cut to one blank item, since its entries are now shown by
            // the list view.
            Items.Clear();
            Items.Add(" ");
        }

        private Control GetTopForm(Control ctrl)
        {
            var p = ctrl.Parent;
            // Climbs the Parent chain and returns the last control that has no parent, or ctrl
            // itself when it has none.
            return (p != null) ? GetTopForm(p) : ctrl;
        }

        private int LButtondownHandler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            // Skipped while the selection handler runs, since that handler closes the list itself.
            if (m_ListViewEvent == false)
            {
                // ドロップダウンの項目が同じならドロップダウンを閉じる

                // リストビューの情報取得メッセージの命令前にLBUTTON_DOWNされてる場合がある

                // とりあえず
                Application.DoEvents();

                // マウスがクリックしたアイテム
                int index = Win32.HiWord((uint)lParam) / m_IconItemHeight + Win32.SendMessage(hWnd, (uint)Msg.LVM_GETTOPINDEX, 0, 0);

                // フォーカスがあるアイテム
                var item = m_IconListView.FocusedItem;
                if (null != item)
                {
                    // 一致してたらドロップダウンを閉じる
                    if (item.Index == index)
                    {
                        ListViewVisibleFalse();
                    }
                }
            }

            return 0;
        }

        private void DspComboBoxListView()
        {
            // Resets the color message count so the next build counts from zero again.
            m_CtlColorCount = 0;

            m_IconListView.BringToFront();
            // 選択表示
            if ((m_IconSelectIndex >= 0) && (m_IconSelectIndex < m_IconListView.Items.Count))
            {
                m_IconListView.Items[m_IconSelectIndex].Selected = true;
                m_IconListView.Items[m_IconSelectIndex].Focused = true;
                m_IconListView.EnsureVisible(m_IconSelectIndex);
            }
            m_IconListView.Visible = true;
            
            // The label loses its highlight while the list is open, and focus moves to the list
            // view for keyboard use.
            DispSelectItem(false);

            m_IconListView.Focus();
        }

        private void ListViewVisibleFalse()
        {
            // Closing highlights the label again and gives focus back to the combo.
            DispSelectItem(true);
            m_IconListView.Visible = false;
            this.Focus();
        }

        public void DispSelectItem(bool highlight)
        {
            // Both overlay controls are created together, so checking the label is enough.
            if (null == m_IconLabelText)
            {
                return;
            }

            m_IconLabelText.Visible = true;
            m_IconLabelPbox.Visible = true;

            // Both are cleared first, so an out-of-range index leaves an empty label.
            m_IconLabelPbox.Icon = null;
            m_IconLabelText.Text = string.Empty;

            if ((m_IconSelectIndex >= 0) && (m_IconSelectIndex < m_IconListView.Items.Count))
            {
                var item = m_IconListView.Items[m_IconSelectIndex];

                if (item.ImageIndex >= 0)
                {
                    // The icon comes from m_IconDataList by the row's image index, the same list
                    // loaded into the image list on first build.
                    m_IconLabelPbox.Icon = m_IconDataList[item.ImageIndex];
                }

                m_IconLabelText.Text = item.Text;
            }

            if (highlight == true)
            {
                m_IconLabelText.BackColor = SystemColors.Highlight;
                m_IconLabelText.ForeColor = SystemColors.HighlightText;
            }
            else
            {
                // When not highlighted, a read-only combo shows a WhiteSmoke background and an
                // editable one the window color.
                m_IconLabelText.BackColor = m_ToolParent.ReadOnly ? Color.WhiteSmoke : SystemColors.Window;
                m_IconLabelText.ForeColor = SystemColors.WindowText;
            }
        }

        #endregion

        #region イベント

        private void Event_ComboboxListview_SelectedIndexChanged(object sender, EventArgs e)
        {
            //EVENT
            var item = m_IconListView.FocusedItem;
            // Deselecting raises this event too, leaving no focused item, so such calls are
            // ignored.
            if (item is null)
            {
                return;
            }

            // Set for the whole handler so that LButtondownHandler does not close the list a
            // second time.
            m_ListViewEvent = true;

            //-----------
            this.m_IconSelectIndex = item.Index;

            // Arrow-key moves only update the label and keep the list open; Return or Escape
            // closes it.
            if (m_IconKeydown == true)
            {
                DispSelectItem(false);
                
                m_IconKeydown = false;
            }
            else
            {
                // 左クリックが離されるまで待つ
                while ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    Application.DoEvents();
                }

                ListViewVisibleFalse();

                // Raised through the override, so it passes the same gates as any other change.
                OnSelectedIndexChanged(System.EventArgs.Empty);
            }

            m_ListViewEvent = false;
        }

        private void Event_ComboboxListview_KeyDown(object sender, KeyEventArgs e)
        {
            // ComboBoxの方で　キーアップを受けたようとしてもだめだった
            switch (e.KeyCode)
            {
                case Keys.Return:
                {
                    // Return and Escape both close the list with the row already chosen, since
                    // arrow keys set m_IconSelectIndex as they move.
                    m_IconListView.Visible = false;
                    this.Focus();
                }
                break;

                case Keys.Escape:
                {
                    m_IconListView.Visible = false;
                    this.Focus();
                }
                break;

                case Keys.Up:
                {
                    // Marks the next selection change as keyboard-made so the handler keeps the
                    // list open.
                    m_IconKeydown = true;
                }
                break;

                case Keys.Down:
                {
                    m_IconKeydown = true;
                }
                break;
            }
        }

        private void Event_ComboboxListview_LostFocus(object sender, EventArgs e)
        {
            // コンボボックスが選択されて無い場合非表示
            if (Focused == false)
            {
                m_IconListView.Visible = false;
            }
        }

        #endregion

        #region コンポーネント

        protected override void Dispose(bool disposing)
        {
            // Setting Font to null resets the control's font to the ambient one; this is only done
            // on the control's own thread.
            if (disposing && !this.InvokeRequired)
            {
                this.Font = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies the resources first, then attaches the focus, validation, parent and text
        /// handlers, which are what link the combo to its text tool.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(BaseComboBox));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.Validating += new CancelEventHandler(this.comboBox_Validating);
            this.ParentChanged += new EventHandler(this.comboBox_ParentChanged);
            this.LostFocus += new EventHandler(this.comboBox_LostFocus);
            this.GotFocus += new EventHandler(this.comboBox_GotFocus);
            this.Validated += new EventHandler(this.comboBox_Validated);
            this.TextChanged += new EventHandler(this.comboBox_TextChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
