/*
 * Holds a menu position as category, module, item and optional sub item numbers. They are set
 * together through Set and read back through properties, with -1 marking a sub item that was not
 * given.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// メニュー情報
    /// カテゴリ、モジュール、アイテム
    /// </summary>
    class MenuButtonData
    {
        /// <summary>未設定時の初期値</summary>
        private int m_SubItem = -1;

        /// <summary>
        /// The four-argument form stores the sub item exactly as given, including -1 or any other
        /// value.
        /// </summary>
        public void Set(int category, int module,  int item, int subItem)
        {
            m_Category = category;
            m_Module = module ;
            m_Item = item;
            m_SubItem = subItem;
        }
        public void Set(int category, int module, int item)
        {
            m_Category = category;
            m_Module = module;
            m_Item = item;
            m_SubItem = -1;         //ボタンにSubItemの値が設定されていなければ、-1とする
        }

        /// <summary>カテゴリ番号</summary>
        private int m_Category;
        /// <summary>モジュール番号</summary>
        private int m_Module;
        /// <summary>アイテム</summary>
        private int m_Item;
        public int Category
        {
            get
            {
                return m_Category;
            }
        }
        public int Module
        {
            get
            {
                return m_Module;
            }
        }
        public int Item
        {
            get
            {
                return m_Item;
            }
        }
        /// <summary>
        /// SubItem alone can also be changed after Set, while category, module and item change only
        /// through Set.
        /// </summary>
        public int SubItem
        {
            get
            {
                return m_SubItem;
            }
            set
            {
                m_SubItem = value;
            }
        }
    }
}
