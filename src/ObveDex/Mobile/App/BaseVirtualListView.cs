/*
 * Displays a list of any length in a details ListView that holds only about one page of
 * placeholder rows, with a separate VScrollBar placed over the list's right edge inside the
 * parent. The shared state is m_iItemIndex, the real index of the item in the top row: scroll-bar
 * messages, arrow keys, row clicks and ScrollToSelectedItems move it and then redraw with
 * SetSelectedIndexVirtual, DrawItemData and SetScrollPos, in that order, so the highlight, row
 * contents and thumb agree. The DrawListViewItem handler fills each placeholder row with the item
 * whose real index it is given. The selection is stored as a real index and painted with back and
 * fore colors, while the native selection is cleared. Callers add columns, give the control a
 * parent (which creates the bar), then set ItemsCount to build the rows and draw.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    public class BaseVirtualListView : ListView
    {

        #region vars

        /// <summary>
        /// Real index of the selected item, or -1. It is kept while the item is scrolled out of
        /// view, so SetSelectedIndexVirtual can highlight it again when it comes back.
        /// </summary>
        private int m_SelectedIndexReal = -1;
        /// <summary>
        /// Row position of the selection among the placeholder rows: the real index minus
        /// m_iItemIndex. It is -1 when no row is highlighted. After SelectListEx it can lie outside
        /// the page, and SetBackColor and SetForeColor ignore such rows.
        /// </summary>
        private int m_SelectedIndexVirtual = -1;
        /// <summary>
        /// Rows counted as one page. InitVScrollBar sets it only while it is not yet positive, and
        /// the header-drag check in WM_Notify_Handler moves it by one.
        /// </summary>
        private int m_iItemLines;
        /// <summary>
        /// Real index shown in the top row. DrawItemData adds it to each row position, and every
        /// scroll path changes it.
        /// </summary>
        private int m_iItemIndex;
        /// <summary>
        /// One-shot flag set by ReDrawList so that IsDrawList draws once even when the top index
        /// has not changed.
        /// </summary>
        private bool m_ReDraw;

        /// <summary>
        /// The 24 is kept only in design mode; otherwise the constructor replaces it with the
        /// system scroll-bar width.
        /// </summary>
        private int vScrollBarWidth = 24;
        private int m_ColumnsWidth;
        /// <summary>
        /// True once the columns together are wider than the control. While it is set, one fewer
        /// page row is counted, the vertical bar is shortened by its own width, and SetInitData
        /// adds no spare row.
        /// </summary>
        private bool m_bScrollBar;

        /// <summary>
        /// Number of items that one scroll-bar position stands for. SetPageLine sets it, and
        /// PosToIndex, IndexToPos and the page-up/page-down step all read it.
        /// </summary>
        private int vScrollBarLarge;
        /// <summary>
        /// Scroll-bar Maximum: the item count, possibly plus an offset, for lists under 100 items,
        /// and a fixed 100 otherwise.
        /// </summary>
        private int vScrollBarRange = 100;

        private int m_iItemsCount;

        /// <summary>
        /// Text color that SetBackColorRecover puts back on a row when its highlight is removed.
        /// </summary>
        private Color m_ForeColor = Color.Black;

        /// <summary>
        /// Item is the placeholder row to fill in; Index is the real item index it must show at the
        /// current scroll position.
        /// </summary>
        public delegate void DrawListViewItemEventHandler(ListViewItem Item, int Index);

        /// <summary>
        /// When true, SetVisibleVScrollBar shows the bar only while this list is itself visible.
        /// </summary>
        private bool m_IsUseVisibleEx = false;

        private int m_AdjustmentPC = 2;
        private int m_AdjustmentCE = 2;
        private int m_AdjustmentCE_TSC2 = 2;
        private int m_AdjustmentCE_TSC3 = 2;
        /// <summary>
        /// Added to the page row count by AdjustmentLines.
        /// </summary>
        private int m_AdjustmentCE_QGA = 1;
        /// <summary>
        /// Added to the scroll range of short lists by SetPageLine.
        /// </summary>
        private int m_AdjustmentVScrollOffset = 5;

        /// <summary>
        /// Sibling control added to the list's parent, not a child of the list. It is created on
        /// ParentChanged, so it stays null until the list has a parent.
        /// </summary>
        private System.Windows.Forms.VScrollBar vScrollBar;
        private System.ComponentModel.IContainer components;

        #endregion
        #region ini

        /// <summary>
        /// Outside design mode, reads the real scroll-bar width and hooks the list's own paint,
        /// notify, key-down and wheel messages.
        /// </summary>
        public BaseVirtualListView()
        {
            InitializeComponent();

            if (!DesignSupport.IsDesignMode)
            {
                vScrollBarWidth = Win32.GetSystemMetrics(2); //SM_CXVSCROLL
                SetListviewSubClass();
            }
        }

        #endregion

        #region public propaty

        /// <summary>
        /// Setting this rebuilds the whole view, even when the value is unchanged. It resets the
        /// top index and selection, works out the page size on the first call only, sizes the bar,
        /// sets the scroll range, rebuilds the placeholder rows, forces a draw from the top and
        /// updates the bar's visibility. Each step reads values set by the ones before it.
        /// SetPageLine uses vScrollBar, so set this only after the control has a parent.
        /// </summary>
        public int ItemsCount
        {
            get { return m_iItemsCount; }
            set
            {
                ClearData();

                m_iItemsCount = value;

                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                //special place!!!
                InitVScrollBar();

                // The bar is resized here because AddColumns may have set m_bScrollBar after the
                // bar was created, and the bar must then lose its own width in height.
                if (m_bScrollBar)
                {
                    SetVScrollBarSize();
                }


                SetPageLine();
                SetInitData();
                ReDrawList();

                SetVisibleVScrollBar();
            }
        }

        /// <summary>
        /// Resets the top index, the forced-draw flag and both selection indexes; the item count is
        /// left for the caller to set.
        /// </summary>
        private void ClearData()
        {
            m_iItemIndex = 0;
            m_ReDraw = false;
            m_SelectedIndexReal = -1;
            m_SelectedIndexVirtual = -1;
        }

        /// <summary>
        /// Sets the scroll range and items-per-position step. With 50 items, 10 page rows,
        /// m_bScrollBar set and a scaled bar height under 120: 50-10 is at least 1, so 5 is added,
        /// giving a range of 55 and a step of (int)(50/55+0.5) = 1. With 1234 items the range is
        /// 100 and the step is (int)(12.34+0.5) = 12.
        /// </summary>
        private void SetPageLine()
        {
            if (m_iItemsCount < 100)
            {
                int nOffset = 0;
                int nSize = 0;

                nSize = DPITool.GetWidth(vScrollBar.Height);

                if ((vScrollBar != null) && (nSize < 120))
                {
                    // The offset is added only when there are more items than page rows, and it
                    // only affects the range while m_bScrollBar is set.
                    nOffset = (m_iItemsCount - m_iItemLines) >= 1
                        ? this.AdjustmentVScrollOffset : 0;
                }
                vScrollBarRange = m_bScrollBar ? m_iItemsCount + nOffset : m_iItemsCount;
            }
            else
            {
                vScrollBarRange = 100;
            }
            vScrollBar.Maximum = vScrollBarRange;

            double all = m_iItemsCount;
            double page = vScrollBarRange;

            double result = (all / page) + 0.5;

            vScrollBarLarge = (int)result;
        }

        /// <summary>
        /// Forces one draw through IsDrawList and scrolls to the current top, falling back to 0 if
        /// the top lies beyond the item count.
        /// </summary>
        private void ReDrawList()
        {
            m_ReDraw = true;

            int iIndex = 0;
            if (m_iItemIndex > m_iItemsCount)
            {
                iIndex = 0;
            }
            else
            {
                iIndex = m_iItemIndex;
            }

            VScroll(iIndex);
        }

        /// <summary>
        /// Hides the base Size so a resize also moves and resizes the bar. Because it uses new
        /// rather than override, a resize made through a plain Control or ListView reference skips
        /// the bar update.
        /// </summary>
        public new System.Drawing.Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
                if (!DesignSupport.IsDesignMode)
                {
                    SetVScrolBar();
                }
            }
        }
        /// <summary>
        /// Does nothing until the bar exists, that is, until the list has a parent.
        /// </summary>
        private void SetVScrolBar()
        {
            if (vScrollBar != null)
            {
                SetVScrollBarLocation();
                SetVScrollBarSize();
            }
        }
        /// <summary>
        /// Hidden with new like Size, so the bar is placed again only when Name is set through this
        /// type.
        /// </summary>
        public new string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
                if (!DesignSupport.IsDesignMode)
                {
                    SetVScrolBar();
                }
            }
        }

        public int AdjustmentPC
        {
            get
            {
                return m_AdjustmentPC;
            }
            set
            {
                m_AdjustmentPC = value;
            }
        }

        public int AdjustmentCE
        {
            get
            {
                return m_AdjustmentCE;
            }
            set
            {
                m_AdjustmentCE = value;
            }
        }

        public int AdjustmentCE_TSC2
        {
            get
            {
                return m_AdjustmentCE_TSC2;
            }
            set
            {
                m_AdjustmentCE_TSC2 = value;
            }
        }

        public int AdjustmentCE_TSC3
        {
            get
            {
                return m_AdjustmentCE_TSC3;
            }
            set
            {
                m_AdjustmentCE_TSC3 = value;
            }
        }

        public int AdjustmentCE_QGA
        {
            get
            {
                return m_AdjustmentCE_QGA;
            }
            set
            {
                m_AdjustmentCE_QGA = value;
            }
        }

        public int AdjustmentVScrollOffset
        {
            get
            {
                return m_AdjustmentVScrollOffset;
            }
            set
            {
                m_AdjustmentVScrollOffset = value;
            }
        }

        #endregion

        #region publicMethod

        public event DrawListViewItemEventHandler DrawListViewItem;

        public void AddColumns(string text, int width)
        {
            AddColumns(text, width, HorizontalAlignment.Left);
        }

        /// <summary>
        /// The width is scaled with DPITool.ChangeSizeX before being added to the running total.
        /// m_bScrollBar is only ever set here, never cleared, and InitVScrollBar reads it once, so
        /// columns are best added before ItemsCount is set.
        /// </summary>
        public void AddColumns(string text, int width, HorizontalAlignment alignment)
        {
            ColumnHeader column = new ColumnHeader();
            column.Text = text;
            column.Width = DPITool.ChangeSizeX(width);
            column.TextAlign = alignment;
            Columns.Add(column);

            m_ColumnsWidth += column.Width;

            if (Width < m_ColumnsWidth)
            {
                m_bScrollBar = true;
            }
        }

        /// <summary>
        /// Returns the real index of the single selection, or -1 when there is none.
        /// </summary>
        public int GetSelectedIndex()
        {
            if (m_ListSelectedIndex.Count == 0)
            {
                return -1;
            }
            return m_ListSelectedIndex[0];

        }
        /// <summary>
        /// Converts a row position to a real index: row 3 with top 20 gives 23.
        /// </summary>
        public int GetSelectedRealIndex(int index)
        {
            return index + m_iItemIndex;
        }

        /// <summary>
        /// Repaints and then runs the same rebuild as the ItemsCount setter, keeping the current
        /// count. The selection and scroll position are lost and the view returns to the top.
        /// </summary>
        public new void Invalidate()
        {
            base.Invalidate();

            int count = m_iItemsCount;

            ClearData();

            m_iItemsCount = count;


            //special place!!!
            InitVScrollBar();

            if (m_bScrollBar)
            {
                SetVScrollBarSize();
            }


            SetPageLine();
            SetInitData();
            ReDrawList();

            SetVisibleVScrollBar();
        }


        /// <summary>
        /// Holds at most one real index, at position 0: SelectListEx adds only while the list is
        /// empty and otherwise replaces element 0.
        /// </summary>
        private List<int> m_ListSelectedIndex = new List<int>();

        /// <summary>
        /// Selects the item with real index index and brings it into view. Indexes outside
        /// 0..ItemsCount-1 are ignored. An item already on the page is selected where it is. An
        /// item off the page is handed to VScroll, which makes it the top row, or shows the last
        /// full page near the end.
        /// </summary>
        public void ScrollToSelectedItems(int index)
        {
            if (index < 0)
            {
                return;
            }
            if (index > ItemsCount - 1)
            {
                return;
            }

            if (m_iItemIndex <= index && index < m_iItemIndex + m_iItemLines)
            {
                int vIndex = index - m_iItemIndex;
                // The item is already the highlighted row, so the highlight is painted again and
                // nothing moves.
                if (vIndex == m_SelectedIndexVirtual)
                {
                    SetBackColor(m_SelectedIndexVirtual, BaseForm.ActiveCaption);
                    SetForeColor(m_SelectedIndexVirtual, SystemColors.Window);
                    return;
                }
                // Selecting the last visible row scrolls down by one when more items remain, so
                // the row below can be reached. EnsureVisible(0) keeps the native list at its
                // first row, because scrolling is done by changing m_iItemIndex.
                if (vIndex == (m_iItemLines - 1))
                {
                    base.EnsureVisible(0);
                    if ((m_iItemIndex + m_iItemLines) < m_iItemsCount)
                    {
                        m_iItemIndex++;
                    }

                    SetSelectedIndexVirtual(m_iItemIndex);
                    DrawItemData();
                    Win32.SetScrollPos(vScrollBar.Handle, 2, IndexToPos(m_iItemIndex), true);
                }
                SelectListEx(index);
            }
            else
            {
                if (vScrollBar != null)
                {
                    VScroll(index);
                    SelectListEx(index);
                }
            }
        }

        /// <summary>
        /// Scrolls to the first item before removing the highlight, so the top scroll position is
        /// part of clearing.
        /// </summary>
        public void SelectedIndexClear()
        {
            ScrollToSelectedItems(0);
            SetBackColorRecover(m_SelectedIndexVirtual);

            m_ListSelectedIndex.Clear();

            m_SelectedIndexVirtual = -1;
            m_SelectedIndexReal = -1;
        }

        /// <summary>
        /// Places the bar using the unscaled width and a one-pixel downward offset; see
        /// SetVScrollBarLocation(bool).
        /// </summary>
        public void ResetVScrollBarLocation()
        {
            SetVScrollBarLocation(true);
        }

        /// <summary>
        /// Clears the selection without scrolling. The row's colors are restored only if the
        /// selected item is on the current page.
        /// </summary>
        public void SelectedIndexClearEx()
        {
            if (m_ListSelectedIndex.Count >= 1)
            {
                int indx = (m_ListSelectedIndex[0] - m_iItemIndex);
                if (0 <= indx && indx < m_iItemLines)
                {
                    SetBackColorRecover(indx);
                }

                m_ListSelectedIndex.Clear();
                m_SelectedIndexReal = -1;
                m_SelectedIndexVirtual = -1;
            }
        }

        /// <summary>
        /// True when top &lt;= index &lt; top + page rows. With top 20 and 10 rows, 20 to 29 are
        /// inside and 30 is not.
        /// </summary>
        public bool IsInsideViewArea(int index)
        {
            if (m_iItemIndex > index || (m_iItemIndex + m_iItemLines <= index))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Showing the list raises it and its bar to the front, and the bar stays hidden if the
        /// list has no more items than page rows. Hiding the list also hides the bar.
        /// </summary>
        public void SetVisibleEx(bool value)
        {
            this.Visible = value;
            if (value == true)
            {
                this.BringToFront();
                SetVisibleVScrollBar();

                if (vScrollBar != null)
                    vScrollBar.BringToFront();
            }
            else
            {
                if (vScrollBar != null)
                    vScrollBar.Visible = value;
            }
        }

        public void SetUseVisibleEx(bool mode)
        {
            m_IsUseVisibleEx = mode;
        }

        /// <summary>
        /// Moves the bar from the list's current parent to parent and hooks that parent's scroll
        /// message. A scroll-bar control sends its scroll notifications to its parent window, so
        /// the hook must follow the bar.
        /// </summary>
        public void ReControlsAdd(System.Windows.Forms.Control parent)
        {
            if (vScrollBar != null)
            {
                base.Parent.Controls.Remove(vScrollBar);
                parent.Controls.Add(vScrollBar);
                WndProcHooker.HookWndProc(parent, new WndProcHooker.WndProcCallback(this.WM_Vscroll_Handler), 0x0115);
            }
            SetVisibleVScrollBar();
        }

        #endregion

        #region events

        #region UI

        /// <summary>
        /// Creating the bar here means it appears only once the list is placed in a container.
        /// Errors are shown in a message box, not thrown.
        /// </summary>
        private void listView_ParentChanged(object sender, EventArgs e)
        {
            try
            {
                if (!DesignSupport.IsDesignMode)
                {
                    CreateVScrollBar(this.Parent);
                }
            }
            catch (Exception mesE)
            {
                MesBox.Show(mesE.Message, MessageBoxIcon.Error);
            }
        }

        #region init

        /// <summary>
        /// Top index seen on the previous IsDrawList call; -1 until the first call.
        /// </summary>
        private int m_iPrevIndex = -1;

        /// <summary>
        /// Runs its work only while m_iItemLines is zero or less, which in practice means once. It
        /// needs the window handle, because it asks the native list how many rows fit.
        /// </summary>
        private void InitVScrollBar()
        {
            if (m_iItemLines > 0)
            {
                return;
            }

            // The control's own count of fully visible rows. AdjustmentLines then adds to it, and
            // one is taken off when m_bScrollBar is set.
            m_iItemLines = Win32.SendMessage(this.Handle, Win32.LVM_GETCOUNTPERPAGE, 0, 0);

            AdjustmentLines();

            if (m_bScrollBar)
            {
                m_iItemLines--;
            }

            SetVisibleVScrollBar();
        }

        private void AdjustmentLines()
        {
            m_iItemLines += this.AdjustmentCE_QGA;
        }

        /// <summary>
        /// Builds the bar only once. Position and size are set before it is added to the parent,
        /// and the parent's scroll message is hooked so WM_Vscroll_Handler receives the bar's
        /// notifications.
        /// </summary>
        private void CreateVScrollBar(Control parent)
        {
            if (vScrollBar == null)
            {
                vScrollBar = new System.Windows.Forms.VScrollBar();

                SetVScrollBarLocation();
                SetVScrollBarSize();

                vScrollBar.Name = "vScrollBar";
                vScrollBar.Maximum = vScrollBarRange;
                vScrollBar.TabStop = false;
                vScrollBar.TabIndex = 0;
                vScrollBar.Visible = true;

                parent.Controls.Add(vScrollBar);

                SetvScrollSubClass();
            }

        }
        private void SetVScrollBarLocation()
        {
            SetVScrollBarLocation(false);
        }
        /// <summary>
        /// Puts the bar's right edge one pixel inside the list's right edge, in parent coordinates.
        /// With Width 240, a width of 13 and Location.X 0, the bar goes at x = 240 - 14 = 226. When
        /// block is false the width is DPI-scaled and, on PC, the top is not moved down. When block
        /// is true the raw width is used and the top is one pixel lower.
        /// </summary>
        private void SetVScrollBarLocation(bool block)
        {
            int size = vScrollBarWidth;

            int pc_size = 1;
            int pc_location = 1;

            if (!block)
            {
                size = DPITool.GetWidth(size);

                if (DPITool.Type == DPITool.DisplayType.PC)
                {
                    pc_location = 0;
                }
            }


            vScrollBar.Location = new System.Drawing.Point(this.Width - (size + pc_size) + base.Location.X, base.Location.Y + pc_location);
        }

        /// <summary>
        /// The bar is two pixels shorter than the list, and also loses its own width when
        /// m_bScrollBar is set: Height 200 and width 13 give 198 - 13 = 185. On PC, 2 is added to
        /// both, giving 15 by 187.
        /// </summary>
        private void SetVScrollBarSize()
        {
            int width = vScrollBarWidth;
            int height = this.Height - 2;
            if (m_bScrollBar)
            {
                height -= width;
            }

            if (DPITool.Type == DPITool.DisplayType.PC)
            {
                width += 2;
                height += 2;
            }

            vScrollBar.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// The bar shows only when there are more items than page rows. With m_IsUseVisibleEx set,
        /// it is not turned on while the list is hidden.
        /// </summary>
        private void SetVisibleVScrollBar()
        {
            if (vScrollBar != null)
            {
                if (m_iItemsCount > m_iItemLines)
                {
                    if (this.m_IsUseVisibleEx)
                    {
                        if (base.Visible)
                        {
                            vScrollBar.Visible = true;
                        }
                    }
                    else
                    {
                        vScrollBar.Visible = true;
                    }
                }
                else
                {
                    vScrollBar.Visible = false;
                }
            }
        }

        /// <summary>
        /// Treats the bar's Value directly as a top-row index and scrolls there.
        /// </summary>
        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            try
            {

                if (DesignSupport.IsDesignMode)
                {
                    return;
                }

                if (vScrollBar != null)
                {
                    int vindex = vScrollBar.Value;
                    VScroll(vindex);
                }
            }
            catch (Exception mesE)
            {
                MesBox.Show(mesE.Message, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the top row to index, clamped so the last page stays full. With 50 items and 10
        /// rows, VScroll(45) sets the top to 40. VScroll(41) also sets the top to 40, and because
        /// that is exactly one less than 41, index is pulled back to 40 and the selected real index
        /// is recomputed from its row. Short lists skip the clamp and the thumb update, and draw
        /// only when IsDrawList allows it.
        /// </summary>
        private void VScroll(int index)
        {
            if (m_iItemsCount < m_iItemLines)
            {
                m_iItemIndex = index;
                if (IsDrawList())
                {
                    DrawItemData();
                }
            }
            else
            {
                if ((index + m_iItemLines) < m_iItemsCount)
                {
                    m_iItemIndex = index;
                }
                else
                {
                    m_iItemIndex = m_iItemsCount - m_iItemLines;

                    if (m_iItemIndex == (index - 1))
                    {
                        index = m_iItemIndex;
                        
                        if (m_SelectedIndexVirtual != -1)
                        {
                            m_SelectedIndexReal = index + m_SelectedIndexVirtual;
                            m_ListSelectedIndex[0] = m_SelectedIndexReal;
                        }
                    }
                }

                SetSelectedIndexVirtual(index);
                DrawItemData();
                Win32.SetScrollPos(vScrollBar.Handle, 2, IndexToPos(index), true);
            }
        }

        /// <summary>
        /// iIndex is the new top index. With a selection at real index 25, top 20 and 10 rows, row
        /// 5 is highlighted and focused after the old row's colors are restored. With top 30, the
        /// old row is restored and the row position becomes -1, but the real index is kept.
        /// </summary>
        private void SetSelectedIndexVirtual(int iIndex)
        {
            if (this.m_SelectedIndexReal != -1)
            {
                if (iIndex <= m_SelectedIndexReal && m_SelectedIndexReal < (iIndex + m_iItemLines))
                {
                    if (this.m_SelectedIndexVirtual != -1)
                    {
                        this.SetBackColorRecover(m_SelectedIndexVirtual);
                    }

                    this.m_SelectedIndexVirtual = m_SelectedIndexReal - iIndex;
                    this.SetBackColor(this.m_SelectedIndexVirtual, BaseForm.ActiveCaption);
                    this.SetForeColor(this.m_SelectedIndexVirtual, SystemColors.Window);
                    base.Items[m_SelectedIndexVirtual].Focused = true;
                }
                else
                {
                    if (this.m_SelectedIndexVirtual != -1)
                    {
                        this.SetBackColorRecover(m_SelectedIndexVirtual);
                        this.m_SelectedIndexVirtual = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the placeholder rows. Lists shorter than a page get one row per item. Otherwise
        /// the list gets one page of rows, plus one spare row when m_bScrollBar is not set.
        /// </summary>
        private void SetInitData()
        {
            // A list in the ListView's own virtual mode (its owner answers RetrieveVirtualItem) holds no rows of its own.
            if (base.VirtualMode)
            {
                base.VirtualListSize = m_iItemsCount;
                return;
            }
            base.Items.Clear();

            if (m_iItemsCount < m_iItemLines)
            {
                SetInitData(m_iItemsCount);
            }
            else
            {
                int offset = m_bScrollBar ? 0 : 1;
                SetInitData(m_iItemLines + offset); //only +0 and +1 to work VScroll
            }
        }

        /// <summary>
        /// Adds nLines rows with a single space in every column and no image. DrawItemData fills
        /// them in later.
        /// </summary>
        private void SetInitData(int nLines)
        {
            string[] newStrings = new string[base.Columns.Count];
            for (int index = 0; index < base.Columns.Count; index++)
            {
                newStrings[index] = " ";
            }

            for (int index = 0; index < nLines; index++)
            {
                ListViewItem newItems = new ListViewItem(newStrings);
                newItems.ImageIndex = -1;
                base.Items.Add(newItems);
            }
        }

        /// <summary>
        /// Returns true once after ReDrawList. After that it returns true only when the top index
        /// differs from the one seen on the previous call. Each call records the current top.
        /// </summary>
        private bool IsDrawList()
        {
            bool draw;
            if (m_ReDraw)
            {
                m_ReDraw = false;
                draw = true;
            }
            else if (m_iPrevIndex == m_iItemIndex)
            {
                draw = false;
            }
            else
            {
                draw = true;
            }
            m_iPrevIndex = m_iItemIndex;
            return draw;
        }

        #endregion

        #region draw

        /// <summary>
        /// Asks the DrawListViewItem handler to fill each row up to the page size, giving it the
        /// row and top + row as the real index. Nothing is drawn when no handler is attached. Rows
        /// past the last item are blanked, or removed when check boxes are shown, and the loop
        /// counters are adjusted so that no row is skipped.
        /// </summary>
        private void DrawItemData()
        {
            if (DrawListViewItem == null) return;

            int nLines = m_iItemLines;

            if (nLines > base.Items.Count)
            {
                nLines = base.Items.Count;
            }

            for (int index = 0; index < nLines; index++)
            {
                ListViewItem Item = base.Items[index];
                int ItemIndex = m_iItemIndex + index;
                if ((0 <= ItemIndex) && (ItemIndex < m_iItemsCount))
                {
                    DrawListViewItem(Item, ItemIndex);
                }
                else
                {
                    if (base.CheckBoxes)
                    {
                        base.Items.Remove(Item);
                        index--;
                        nLines--;
                    }
                    else
                    {
                        Item.ImageIndex = -1;
                        for (int indexsub = 0; indexsub < base.Columns.Count; indexsub++)
                        {
                            Item.SubItems[indexsub].Text = " ";
                        }
                    }
                }
            }
            Refresh();
        }

        #endregion

        #region overrideEvent

        /// <summary>
        /// The public SelectedIndexChanged event is raised only when the focused row was selected
        /// and turned into a highlight. Changes that leave no focused, selected row are swallowed.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (DesignSupport.IsDesignMode)
            {
                return;
            }

            bool seleceted = true;

            seleceted = ListViewSeledtedItemEx();

            if (seleceted)
            {
                base.OnSelectedIndexChanged(e);
            }
        }

        /// <summary>
        /// Turns a native row selection into the color highlight. The real index is the row plus
        /// the top index, and it is stored through SelectListEx. Clicking the last page row also
        /// scrolls down by one when more items remain.
        /// </summary>
        private bool ListViewSeledtedItemEx()
        {
            ListViewItem Item = new ListViewItem();

            Item = base.FocusedItem;
            if (Item == null) return false;
            if (Item.Selected == false) return false;


            int index = GetSelectedIndex();

            if (index >= 0 && m_SelectedIndexVirtual != -1)
            {
                SetBackColorRecover(m_SelectedIndexVirtual);
            }


            if (Item.Selected)
            {
                int iSelectedIndexReal = Item.Index + m_iItemIndex;
                if (0 <= iSelectedIndexReal)
                {
                    m_SelectedIndexReal = Item.Index + m_iItemIndex;
                    SelectListEx(m_SelectedIndexReal);
                }
            }


            if (Item.Index == (m_iItemLines - 1))
            {
                base.EnsureVisible(0);
                if ((m_iItemIndex + m_iItemLines) < m_iItemsCount)
                {
                    m_iItemIndex++;
                }

                SetSelectedIndexVirtual(m_iItemIndex);
                DrawItemData();
                Win32.SetScrollPos(vScrollBar.Handle, 2, IndexToPos(m_iItemIndex), true);
            }


            // The native selection is removed so that only the back and fore colors mark the
            // chosen row.
            Item.Selected = false;
            return true;
        }

        /// <summary>
        /// Stores index as the single selection, restoring the previous row's colors only if that
        /// row is on the current page. The row position is index minus top and can fall outside the
        /// page. The highlight is painted only for real indexes below ItemsCount.
        /// </summary>
        private void SelectListEx(int index)
        {
            if (m_ListSelectedIndex.Count == 0)
            {
                m_ListSelectedIndex.Add(index);
            }
            else
            {
                int oldIndex = (m_ListSelectedIndex[0] - m_iItemIndex);
                if (0 <= oldIndex && oldIndex < m_iItemLines)
                {
                    SetBackColorRecover(oldIndex);
                }
                m_ListSelectedIndex[0] = index;
            }


            int indx = (index - m_iItemIndex);

            m_SelectedIndexReal = index;
            m_SelectedIndexVirtual = indx;

            if ((0 <= m_SelectedIndexReal) && (m_SelectedIndexReal < ItemsCount))
            {
                SetBackColor(indx, BaseForm.ActiveCaption);
                SetForeColor(indx, SystemColors.Window);
            }



            if (indx == (m_iItemLines - 1))
            {
                indx = 0;
            }

        }

        /// <summary>
        /// Ignores rows outside the placeholder list, including the negative positions of a
        /// selection scrolled off the top.
        /// </summary>
        public void SetBackColor(int index, Color color)
        {
            if ((0 <= index) && (index < base.Items.Count))
            {
                base.Items[index].BackColor = color;
            }
        }

        public void SetForeColor(int index, Color color)
        {
            if ((0 <= index) && (index < base.Items.Count))
            {
                base.Items[index].ForeColor = color;
            }
        }

        /// <summary>
        /// Restores a row to a white background and m_ForeColor text, and removes its focus.
        /// </summary>
        public void SetBackColorRecover(int index)
        {
            if ((0 <= index) && (index < base.Items.Count))
            {

                SetBackColor(index, Color.White);

                SetForeColor(index, m_ForeColor);
                base.Items[index].Focused = false;
            }

        }

        #endregion

        #region subclasses

        #region SetListView
        /// <summary>
        /// Hooks four messages of the list's own window; each handler is named after its message.
        /// </summary>
        private void SetListviewSubClass()
        {
            WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(this.WM_Paint_Handler), 0x000F);
            WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(this.WM_Notify_Handler), Win32.WM_NOTIFY);
            WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(this.WM_Keydown_Handler), 0x0100);
            WndProcHooker.HookWndProc(this, new WndProcHooker.WndProcCallback(this.WM_MouseWheel_Handler), 0x020A);
        }

        private bool m_frontSetting = false;

        /// <summary>
        /// On the first paint only, raises the bar above the list it overlaps. handled is left
        /// unset, so the list still paints normally.
        /// </summary>
        private int WM_Paint_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if (!m_frontSetting)
            {
                m_frontSetting = true;
                vScrollBar.BringToFront();
            }

            return 0;
        }

        private bool m_headrTrack = false;

        /// <summary>
        /// Tracks column resizing. A header-track notification sets m_headrTrack, and the next
        /// end-of-scroll notification re-measures the columns against the width left beside the
        /// bar. When the columns no longer fit, or fit again, m_bScrollBar flips, the page gains or
        /// loses a row, and the rows are rebuilt and redrawn.
        /// </summary>
        private int WM_Notify_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            Win32.NMHDR nmHeader = new Win32.NMHDR();
            Marshal.PtrToStructure((IntPtr)lParam, nmHeader);

            switch (nmHeader.code)
            {
                case Win32.HDN_BEGINTRACK - 1:
                    m_headrTrack = true;

                    break;

                case Win32.HDN_BEGINTRACK - 2:
                case Win32.HDN_BEGINTRACK - 3:
                    break;
                case Win32.LVN_ENDSCROLL:
                    if (m_headrTrack)
                    {
                        m_headrTrack = false;

                        int width = 0;
                        for (int i = 0; i < Columns.Count; i++)
                        {
                            width += Columns[i].Width;
                        }

                        // With Width 240 and a visible bar 13 wide, the columns must fit in 227.
                        // Columns of 150 and 100 add up to 250, so one row fewer is used.
                        int ow = Width;
                        if (vScrollBar.Visible)
                        {
                            ow -= vScrollBarWidth;
                        }

                        if (width > ow)
                        {
                            if (m_bScrollBar == false)
                            {
                                m_bScrollBar = true;
                                SetVScrollBarSize();
                                m_iItemLines--;

                                SetVisibleVScrollBar();
                                SetInitData();
                                DrawItemData();
                            }
                        }
                        else
                        {
                            if (m_bScrollBar == true)
                            {
                                m_bScrollBar = false;
                                SetVScrollBarSize();
                                m_iItemLines++;

                                SetVisibleVScrollBar();
                                SetInitData();
                                DrawItemData();
                            }
                        }
                        m_ColumnsWidth = width;
                    }
                    break;

            }

            return 0;
        }

        #region keyDown

        /// <summary>
        /// Keeps the window in step with the arrow keys while the native list moves its focus.
        /// Without a selection it does nothing. index is the selection's row position, and the key
        /// only changes m_iItemIndex when the selection is at the edge of the page or off it.
        /// </summary>
        private int WM_Keydown_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if (m_ListSelectedIndex.Count == 0)
            {
                return 0;
            }

            bool draw = false;

            int index = m_ListSelectedIndex[0] - m_iItemIndex;

            switch (wParam)
            {
                case (uint)Keys.Up://38:
                    {
                        // Up on the first row scrolls up by one unless the list is already at the
                        // top.
                        if (0 == index)
                        {
                            if (0 < m_iItemIndex)
                            {
                                m_iItemIndex -= 1;
                                draw = true;
                            }
                        }
                        else if ((index < 0) || (m_iItemLines < index)) //out of range
                        {
                            // For a selection off the page, Up puts it one row below the new top;
                            // for example, real 30 gives top 29. Near the end, the top is clamped
                            // to the last full page instead.
                            if (m_ListSelectedIndex[0] == 0)
                            {
                                //end of the list
                                m_iItemIndex = m_ListSelectedIndex[0];
                            }
                            else
                            {
                                //7028 or other model has diff viewlines which is +1 than item lines at the end of the list
                                if ((m_ListSelectedIndex[0] + m_iItemLines) > m_iItemsCount)
                                {
                                    m_iItemIndex = m_iItemsCount - m_iItemLines;
                                }
                                else
                                {
                                    m_iItemIndex = m_ListSelectedIndex[0] - 1;
                                }
                            }
                            draw = true;
                        }
                    }
                    break;
                case (uint)Keys.Down: //40:
                    {
                        // Down from the second-last page row or lower scrolls by one. With 10
                        // rows, row 8 or 9 triggers it.
                        if (index >= (m_iItemLines - 2)) //end of to view
                        {
                            if ((m_ListSelectedIndex[0] + 1) == m_iItemsCount)
                            {
                                // The selection is already on the last item, so the key is
                                // swallowed and the native list does not move.
                                handled = true;
                                return 0;
                            }
                            if ((m_iItemIndex + m_iItemLines) < m_iItemsCount)
                            {
                                m_iItemIndex += 1;
                            }
                            draw = true;
                        }
                        else if ((index < 0) || (m_iItemLines < index)) //out of range
                        {
                            //7028 or other model has diff viewlines which is +1 than item lines at the end of the list
                            if ((m_ListSelectedIndex[0] + m_iItemLines) > m_iItemsCount)
                            {
                                m_iItemIndex = m_iItemsCount - m_iItemLines;

                                if ((m_ListSelectedIndex[0] + 1) == m_iItemsCount)
                                {
                                    m_iItemIndex++;
                                    handled = true;  //end of the list
                                }
                            }
                            else
                            {
                                m_iItemIndex = m_ListSelectedIndex[0] + 1;
                            }
                            draw = true;
                        }
                    }
                    break;
            }
            if (draw)
            {
                SetSelectedIndexVirtual(m_iItemIndex);
                DrawItemData();
                Win32.SetScrollPos(vScrollBar.Handle, 2, IndexToPos(m_iItemIndex), true);
            }
            return 0;
        }

        #endregion
        #region MouseWheel

        /// <summary>
        /// Swallows wheel messages so the native list never scrolls by itself and gets out of step
        /// with m_iItemIndex.
        /// </summary>
        private int WM_MouseWheel_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            handled = true;
            return 0;
        }

        #endregion
        #endregion
        #region Vshroll

        #region listener
        private void SetvScrollSubClass()
        {
            WndProcHooker.HookWndProc(base.Parent, new WndProcHooker.WndProcCallback(this.WM_Vscroll_Handler), 0x0115);
        }
        #endregion
        /// <summary>
        /// Handles scroll notifications from this bar only; the parent's other scroll bars pass
        /// straight through. Each accepted action sets a new top index and redraws. With 1234
        /// items, a step of 12 and the thumb at 25, page up goes to 288 and page down to 312.
        /// </summary>
        private int WM_Vscroll_Handler(IntPtr hWnd, uint msg, uint wParam, int lParam, ref bool handled)
        {
            if ((IntPtr)lParam != vScrollBar.Handle)
            {
                return 0;
            }

            bool draw = false;

            int pos;
            int LOWORD = Win32.LoWord(wParam);

            switch (LOWORD)
            {
                case 0:
                    //SB_LINEUP
                    {
                        if (0 < m_iItemIndex)
                        {
                            m_iItemIndex--;
                            draw = true;
                        }
                    }
                    break;
                case 1:
                    //SB_LINEDOWN
                    {
                        // Line down is allowed only while a full page remains below the new top.
                        // With top 1224 of 1234 and 10 rows, 1235 is more than 1234, so it stops.
                        if ((m_iItemIndex + m_iItemLines + 1) <= m_iItemsCount)
                        {
                            m_iItemIndex++;
                            draw = true;
                        }
                    }
                    break;
                case 2:
                    //SB_PAGELEFT
                    //SB_PAGEUP
                    {
                        pos = PosToIndex(Win32.GetScrollPos(vScrollBar.Handle, 2));
                        int pagesub = pos - vScrollBarLarge;
                        if (0 <= pagesub)
                        {
                            draw = true;
                            m_iItemIndex = pagesub;
                        }
                    }
                    break;
                case 3:
                    //SB_PAGERIGHT
                    //SB_PAGEDOWN
                    {
                        pos = PosToIndex(Win32.GetScrollPos(vScrollBar.Handle, 2));
                        int pageadd = pos + vScrollBarLarge;
                        if (pageadd <= m_iItemsCount)
                        {
                            draw = true;
                            m_iItemIndex = pageadd;
                        }
                    }
                    break;
                case 4:
                // Both remaining codes take the thumb position from the high word. The move is
                // accepted only if it changes the top and a full page still fits below it.
                case 5:
                    {
                        pos = PosToIndex(Win32.HiWord(wParam));
                        if ((m_iItemIndex != pos) && ((pos + m_iItemLines) <= m_iItemsCount))
                        {
                            draw = true;
                            m_iItemIndex = pos;
                        }
                    }
                    break;
            }
            if (draw)
            {
                SetSelectedIndexVirtual(m_iItemIndex);
                DrawItemData();
                Win32.SetScrollPos(vScrollBar.Handle, 2, IndexToPos(m_iItemIndex), true);
            }

            return 0;
        }

        /// <summary>
        /// Converts a bar position to a top index by multiplying it by the step: 25 times 12 gives
        /// 300. Positions past Maximum - LargeChange map to the last full page.
        /// </summary>
        private int PosToIndex(int nPos)
        {
            int result;

            if (nPos > (vScrollBar.Maximum - vScrollBar.LargeChange))
            {
                result = m_iItemsCount - m_iItemLines;
            }
            else
            {
                //parsent of the list  control in the scroll bar
                result = (nPos * vScrollBarLarge);
            }
            return result;
        }

        /// <summary>
        /// Converts a top index to a bar position rounded to the nearest step: 300 / 12 + 0.5 gives
        /// 25. The last full page maps to range - 1, for example 99 for a list of 100 or more
        /// items.
        /// </summary>
        private int IndexToPos(int iIndex)
        {
            int iPos;

            if ((iIndex + m_iItemLines) == m_iItemsCount)
            {
                iPos = (vScrollBarRange - 1);
            }
            else
            {
                //parsent of the scroll bar in the list  control
                double one = iIndex;
                double scroll = vScrollBarLarge;

                double result = (one / scroll) + 0.5;

                iPos = (int)result;
            }
            return iPos;
        }
        #endregion

        #endregion

        #endregion
        #endregion
        #region Dispose

        /// <summary>
        /// The bar is disposed here because it belongs to the parent's controls, not to this
        /// list's. It is then set to null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.vScrollBar != null) && (!this.vScrollBar.IsDisposed))
            {
                this.vScrollBar.Dispose();
                this.vScrollBar = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region InitializeComponent

        /// <summary>
        /// Applies the stored resources, selects details view with full-row selection and wires
        /// ParentChanged, the event that creates the bar.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseVirtualListView));
            base.SuspendLayout();
            resources.ApplyResources(this, "$this");
            base.FullRowSelect = true;
            this.ParentChanged += new System.EventHandler(this.listView_ParentChanged);
            base.View = System.Windows.Forms.View.Details;
            base.ResumeLayout(false);
        }
        #endregion
    }
}
