/*
 * Answers Win32 message, scroll and metric calls from WinForms objects. SendMessage answers the
 * top-index and items-per-page queries from the ListView that owns the handle, and passes every
 * other message to Win32API.SendMessage. The scroll-position calls work only for a ScrollBar
 * control with SB_CTL and return 0 otherwise. LoWord and HiWord split a 32-bit value into its
 * 16-bit halves.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// コントロールへのメッセージとスクロール位置の操作をまとめたクラス。
    /// Mono WinForms が処理しないリストビュー・コンボボックス・スクロールバーのメッセージは、
    /// そのコントロールの値で行います。
    /// </summary>
    public static class Win32
    {
        #region 定数

        public const uint WM_NOTIFY = 0x004E;
        public const uint WM_COMMAND = 0x0111;
        public const uint WM_CTLCOLORLISTBOX = 0x0134;
        public const uint WM_LBUTTONDOWN = 0x0201;

        public const uint LVM_GETTOPINDEX = 0x1027;
        public const uint LVM_GETCOUNTPERPAGE = 0x1028;

        /// <summary>ヘッダーの幅変更開始(HDN_BEGINTRACKW)</summary>
        public const int HDN_BEGINTRACK = -326;

        /// <summary>リストビューのスクロール終了</summary>
        public const int LVN_ENDSCROLL = -181;

        /// <summary>
        /// The only bar kind GetScrollPos and SetScrollPos accept.
        /// </summary>
        private const int SB_CTL = 2;
        /// <summary>
        /// The only two indices GetSystemMetrics answers; any other index returns 0.
        /// </summary>
        private const int SM_CXVSCROLL = 2;
        private const int SM_CYHSCROLL = 3;

        #endregion

        #region 構造体

        [StructLayout(LayoutKind.Sequential)]
        public struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        #endregion

        #region メソッド

        public static int LoWord(uint value)
        {
            // Example: 0x00030005 gives 5 here and 3 from HiWord.
            return (int)(value & 0xFFFF);
        }

        public static int HiWord(uint value)
        {
            return (int)((value >> 16) & 0xFFFF);
        }

        /// <summary>
        /// コントロールへメッセージを送ります。
        /// </summary>
        public static int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam)
        {
            ListView listView = Control.FromHandle(hWnd) as ListView;
            if (listView != null && msg == LVM_GETTOPINDEX)
            {
                // An empty list, or a null TopItem, reports index 0.
                ListViewItem top = (listView.Items.Count > 0) ? listView.TopItem : null;
                return (top != null) ? top.Index : 0;
            }
            if (listView != null && msg == LVM_GETCOUNTPERPAGE)
            {
                // Row height comes from the first row, or from font height + 4 when the list is
                // empty. Example: client height 200, font 12, rows 16, Details view with a header:
                // (200 - 18) / 16 = 11. The inner Max avoids dividing by zero, and the outer one
                // turns a negative height into 0.
                int itemHeight = (listView.Items.Count > 0) ? listView.GetItemRect(0).Height : listView.Font.Height + 4;
                int height = listView.ClientSize.Height;
                if (listView.View == View.Details && listView.HeaderStyle != ColumnHeaderStyle.None)
                {
                    height -= listView.Font.Height + 6;
                }
                return Math.Max(0, height / Math.Max(1, itemHeight));
            }
            return Win32API.SendMessage(hWnd, msg, (uint)wParam, (uint)lParam);
        }

        /// <summary>スクロールバーの位置を取得します(SB_CTL: スクロールバーコントロール)。</summary>
        public static int GetScrollPos(IntPtr hWnd, int nBar)
        {
            ScrollBar scrollBar = Control.FromHandle(hWnd) as ScrollBar;
            // Any other bar, or a handle that is not a ScrollBar, reads as 0.
            return (nBar == SB_CTL && scrollBar != null) ? scrollBar.Value : 0;
        }

        /// <summary>スクロールバーの位置を設定し、前の位置を返します。</summary>
        public static int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw)
        {
            ScrollBar scrollBar = Control.FromHandle(hWnd) as ScrollBar;
            if (nBar != SB_CTL || scrollBar == null)
            {
                return 0;
            }
            int old = scrollBar.Value;
            // Clamped to the bar's range, e.g. Minimum 0 and Maximum 100 with nPos 150 sets 100;
            // the earlier value is returned.
            scrollBar.Value = Math.Max(scrollBar.Minimum, Math.Min(scrollBar.Maximum, nPos));
            return old;
        }

        public static int GetSystemMetrics(int nIndex)
        {
            switch (nIndex)
            {
                case SM_CXVSCROLL:
                    return SystemInformation.VerticalScrollBarWidth;
                case SM_CYHSCROLL:
                    return SystemInformation.HorizontalScrollBarHeight;
            }
            return 0;
        }

        #endregion
    }
}
