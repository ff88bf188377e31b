/*
 * Wraps an AppMenuItem as a tree node, so a menu tree shows the item's Title and the selected node
 * yields the item.
 */
using System.Windows.Forms;

using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    class AppMenuTreeNode : TreeNode
    {
        #region "PRIVATE MEMBERS"

        /// <summary>メニューアイテム</summary>
        private AppMenuItem m_MenuItem;

        #endregion

        public AppMenuTreeNode(AppMenuItem menuItem)
        {
            m_MenuItem = menuItem;
            // Title is copied into Text only once, here, so a later Title change leaves Text as it
            // was while ToString reads the Title live.
            this.Text = m_MenuItem.Title;
        }

        public AppMenuItem AppMenuItem
        {
            get { return this.m_MenuItem; }
        }

        public override string ToString()
        {
            return m_MenuItem.Title;
        }
    }
}
