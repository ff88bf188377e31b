/*
 * Builds a vertical column of tab buttons on a parent control and keeps exactly one entry selected
 * when a click arrives or an index is assigned. Add creates a BaseButton per TabButtonItem, stacks
 * it below the previous one and hooks its Click to button_Click, which maps the clicked button
 * back to its list index and routes it through SelectedIndex. Selecting an index raises that
 * item's ButtonClick, enlarges its button and shrinks and unpushes the other pushed buttons.
 * InitialzePage is meant to run from the host form's initialization, after all Add calls: it
 * raises the current item's event, lays out DPI-scaled positions once and marks the starting
 * button pushed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// BaseButtonを使用したタブボタン
    /// </summary>
    public class TabButton
    {
        /// <summary>
        /// Container whose Controls collection receives every button created by Add.
        /// </summary>
        private Control m_Parent;

        /// <summary>
        /// List order defines the tab index used by SelectedIndex and by the layout loops.
        /// </summary>
        private List<TabButtonItem> m_ListItems = new List<TabButtonItem>();

        private Point m_DefaultPos = new Point(240, 0);

        private Size m_DefaultSize = new Size(45, 60);

        /// <summary>
        /// Top-left of the column; the setter only affects buttons added later and the first
        /// InitialzePage layout.
        /// </summary>
        private Point m_Location = new Point();

        private Size m_Size = new Size();

        /// <summary>
        /// Running vertical offset for the next added button; with the default 60-pixel height the
        /// third item lands at Y + 120.
        /// </summary>
        private int y;

        /// <summary>
        /// Set after the first in-range InitialzePage so later calls skip repositioning and
        /// resizing.
        /// </summary>
        private bool m_Flag;

        /// <summary>
        /// Starts at 0, so assigning 0 before any other selection returns early without raising the
        /// first item's event.
        /// </summary>
        private int m_Index;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="parent">親コントロール</param>
        public TabButton(Control parent)
        {
            this.m_Parent = parent;
            this.m_ListItems.Clear();
            this.m_Location = this.m_DefaultPos;
            this.m_Size = this.m_DefaultSize;
        }

        /// <summary>
        /// 項目を追加する
        /// </summary>
        /// <param name="item"></param>
        public void Add(TabButtonItem item)
        {
            this.m_ListItems.Add(item);
            item.Button = new BaseButton();
            item.Button.Icon = item.Icon;
            item.Button.Location = new Point(this.m_Location.X, this.m_Location.Y + y);
            // The count is read after the item is appended, so names and tab indexes start at 1.
            item.Button.Name = "tabButton_" + m_ListItems.Count.ToString();
            item.Button.Size = this.m_Size;
            y += item.Button.Size.Height;

            item.Button.Text = item.Text;
            item.Button.TabIndex = this.m_ListItems.Count;
            item.Button.Click += new EventHandler(this.button_Click);

            item.Button.ButtonType = ButtonType.TabTypeV;
            item.Button.BackColor = Color.White;
            item.Button.ReverseColor = SystemColors.Control;
            this.m_Parent.Controls.Add(item.Button);


        }
        /// <summary>
        /// 表示位置を指定
        /// </summary>
        public Point Location
        {
            // Has no effect on buttons that Add has already placed until InitialzePage runs its
            // first layout.
            set { this.m_Location = value; }
        }

        /// <summary>
        /// サイズを指定
        /// </summary>
        public Size Size
        {
            set { this.m_Size = value; }
        }

        /// <summary>
        /// 初期表示のインデックスを指定
        /// </summary>
        public int SelectedIndex
        {
            get { return m_Index; }
            set { this.SetSelectedIndex(value); }
        }

        /// <summary>
        /// 選択されたインデックスを指定した場合の処理
        /// </summary>
        /// <param name="value">対象となるインデックス</param>
        private void SetSelectedIndex(int value)
        {
            // -1 means "first item" when items exist; with an empty list nothing changes.
            if (value == -1)
            {
                if (this.m_ListItems.Count == 0)
                    return;
                else
                    value = 0;
            }

            // Reselecting the current index raises no event and changes no sizes.
            if (m_Index == value)
                return;

            // インデックスの値によって処理分岐
            if (0 <= value && value < this.m_ListItems.Count)
            {
                m_Index = value;

                // 指定されたインデックスのボタンをクリックイベントを発生
                this.m_ListItems[value].LoadButtonClick(this, EventArgs.Empty);
                if (this.m_ListItems[value].Button.Size != this.SizeBig)
                {
                    this.m_ListItems[value].Button.Size = this.SizeBig;
                }

                for (int i = 0; i < this.m_ListItems.Count; i++)
                {
                    // Only buttons still pushed are reset, so already-released tabs keep their
                    // current size.
                    if (value != i && m_ListItems[i].Button.Pushed)
                    {
                        this.m_ListItems[i].Button.Pushed = false;
                        this.m_ListItems[i].Button.Size = this.SizeSmall;
                    }
                }
            }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <remarks>対象フォームの初期化処理で使用してください</remarks>
        public void InitialzePage()
        {
            int startIndex = m_Index; // Hideを行うと、Loadが複数回発生するので、AppGPSBaseFormと同じにする
            // インデックスの値によって処理分岐
            if (0 <= startIndex && startIndex < this.m_ListItems.Count)
            {
                // The index is unchanged here; event raising below is what matters for a repeated
                // call.
                m_Index = startIndex;
                // 指定されたインデックスのボタンをクリックイベントを発生
                this.m_ListItems[startIndex].LoadButtonClick(this, EventArgs.Empty);

                for (int i = 0; i < this.m_ListItems.Count; i++)
                {
                    // Positions are recomputed from the index times the height rather than from
                    // the running offset used by Add, then DPI-scaled.
                    if (!this.m_Flag)
                    {
                        this.m_ListItems[i].Button.Location = DPITool.NewLocation(this.m_Location.X, this.m_Location.Y + (i * this.m_Size.Height));
                        this.m_ListItems[i].Button.Size = DPITool.NewSize(this.m_Size.Width, this.m_Size.Height);
                    }

                    if (startIndex == i)
                    {
                        // 初期表示の処理
                        if (!this.m_ListItems[i].Button.Pushed)
                        {
                            this.m_ListItems[i].Button.Pushed = true;
                        }
                    }
                    else
                    {
                        // 初期表示以外はスモールサイズに設定する
                        if (!this.m_ListItems[i].Button.Pushed)
                        {
                            // A pushed button that is not the start index keeps its size here.
                            this.m_ListItems[i].Button.Size = this.SizeSmall;
                        }
                    }

                }
                this.m_Flag = true;
            }
        }

        /// <summary>
        /// Mapのタブテキスト
        /// </summary>
        public static string TabMap
        {
            get { return Properties.Resources.TabButton_Map; }
        }

        /// <summary>
        /// Listのタブテキスト
        /// </summary>
        public static string TabList
        {
            get { return Properties.Resources.TabButton_List; }
        }

        /// <summary>
        /// Smallサイズを返却
        /// </summary>
        private Size SizeSmall
        {
            // Narrower by 4 before DPI scaling, so the default 45x60 becomes 41x60, leaving the
            // selected tab visibly wider.
            get { return DPITool.NewSize(this.m_Size.Width - 4, this.m_Size.Height); }
        }

        /// <summary>
        /// Bigサイズを返却
        /// </summary>
        private Size SizeBig
        {
            get { return DPITool.NewSize(this.m_Size.Width, this.m_Size.Height); }
        }

        // イベント
        private void button_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.m_ListItems.Count; i++)
                {
                    BaseButton button = this.m_ListItems[i].Button;
                    // Reference comparison identifies which item's button raised Click.
                    if (button == (BaseButton)sender)
                    {
                        // If i is already selected, SelectedIndex does nothing, but the lines
                        // below still force the big size and a repaint.
                        this.SelectedIndex = i;
                        button.Size = this.SizeBig;
                        button.Invalidate();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from a subscriber's handler ends up here instead of propagating
                // out of the click.
                ExceptionMessage.Show(ex);
            }
        }
    }
}
