/*
 * Static lookups over a jagged array of root modules, indexed by category and then by module. Each
 * module holds AppMenu items, and each item may have one level of ChildMenu entries. The index
 * getters return null for a null array or an out-of-range index, and GetLength returns -1 for
 * null, so loops over a missing array run zero times. FindAppMenuItem combines these to locate a
 * menu item by its text.
 */
namespace ObveDex.Mobile.App
{
    class MyMenuTool
    {
        /// <summary>
        /// Searches categories, then modules, then items, then children, and returns the first item
        /// whose text equals input. On a match the refs give its position, with indeSub -1 for a
        /// top-level item. For example, a match on child 1 of item 2 in module 0 of category 3
        /// yields 3, 0, 2, 1.
        /// </summary>
        static public AppMenuItem FindAppMenuItem(RootModule[][] rootModule, string input, 
            ref int indexCategory, ref int indexModule, ref int index, ref int indeSub)
        {
            // A null array gives -1, so the loop does not run and null is returned.
            int Length = GetLength(rootModule);
            for (int i = 0; i < Length; i++)
            {
                int cLength = GetLength(rootModule[i]);
                for (int j = 0; j < cLength; j++)
                {
                    indexCategory = i; indexModule = j;
                    AppMenuItem appMenuItem = FindAppMenuItem(rootModule, input, i, j, ref index, ref indeSub);
                    if (appMenuItem != null)
                    {
                        return appMenuItem;
                    }
                }
            }

            return null;
        }

        static private AppMenuItem FindAppMenuItem(RootModule[][] rootModule, string input, int i, int j, 
            ref int index, ref int indexSub)
        {
            RootModule[] rItem = GetRootModuleItems(rootModule, i);
            if (rItem != null)
            {
                RootModule cItem = GetRootModuleItems(rItem, j);
                if (cItem != null)
                {
                    // A null module, or a module whose AppMenu is null, yields null and the search
                    // moves on.
                    return FindAppMenuItemMain(cItem.AppMenu, input, ref index, ref indexSub);
                }
            }
            return null;
        }

        static private AppMenuItem FindAppMenuItemMain(AppMenuItem[] appMenuItem, string input, 
            ref int index, ref int indexSub)
        {
            // Reset before scanning, so a top-level hit leaves indexSub at -1.
            index = -1; indexSub = -1;
            if (appMenuItem != null && !string.IsNullOrEmpty(input))
            {
                int Length = appMenuItem.Length;
                for (int i = 0; i < Length; i++)
                {
                    AppMenuItem item = appMenuItem[i];
                    if (item != null)
                    {
                        // Compares the text exactly and case-sensitively.
                        if (item.MenuItemString.ToString() == input)
                        {
                            index = i;
                            return item;
                        }

                        if(item.ChildMenu != null)
                        {
                            // Only one level of children is searched; grandchildren are never
                            // compared.
                            for (int j = 0; j < item.ChildMenu.Length; j++)
                            {
                                if (item.ChildMenu[j].MenuItemString.ToString() == input)
                                {
                                    index = i;
                                    indexSub = j;
                                    return item.ChildMenu[j];
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns a module's menu array, or null when either index is out of range or a level is
        /// null.
        /// </summary>
        static public AppMenuItem[] GetAppMenuItems(RootModule[][] rootModule, int i, int j)
        {
            if (rootModule != null)
            {
                RootModule[] item = GetRootModuleItems(rootModule, i);
                if (item != null)
                {
                    return GetAppMenuItems(item, j);
                }
            }

            return null;
        }

        static public RootModule[] GetRootModuleItems(RootModule[][] rootModule, int index)
        {
            if (rootModule != null)
            {
                if (0 <= index && index < rootModule.Length)
                {
                    return rootModule[index];
                }
            }

            return null;
        }

        static public RootModule GetRootModuleItems(RootModule[] rootModule, int index)
        {
            if (rootModule != null)
            {
                if (0 <= index && index < rootModule.Length)
                {
                    return rootModule[index];
                }
            }

            return null;
        }

        static public AppMenuItem[] GetAppMenuItems(RootModule[] rootModule, int index)
        {
            if (rootModule != null)
            {
                if (0 <= index && index < rootModule.Length)
                {
                    if (rootModule[index] != null)
                    {
                        return rootModule[index].AppMenu;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// -1 for null distinguishes a missing array from an empty one, which returns 0.
        /// </summary>
        static public int GetLength(RootModule[][] rootModule)
        {
            if (rootModule != null)
            {
                return rootModule.Length;
            }

            return -1;
        }

        static public int GetLength(RootModule[] rootModule)
        {
            if (rootModule != null)
            {
                return rootModule.Length;
            }

            return -1;
        }

        /// <summary>
        /// すべてのメニュー項目を走査するヘルパー
        /// </summary>
        /// <param name="rootModule">ルートモジュール</param>
        /// <returns>常に true</returns>
        static public bool ScanMenuItems(RootModule[][] rootModule)
        {
            if (rootModule != null)
            {
                for (int i = 0; i < GetLength(rootModule); i++)
                {
                    var rItem = rootModule[i];
                    if (rItem != null)
                    {
                        for (int j = 0; j < rItem.Length; j++)
                        {
                            AppMenuItem[] appMenuItem = rItem[j].AppMenu;
                            if (appMenuItem != null)
                            {
                                {
                                    for (int n = 0; n < appMenuItem.Length; n++)
                                    {
                                        AppMenuItem item = appMenuItem[n];

                                        if (item.MenuItemString == string.Empty)
                                            continue;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            return true;
        }       
    }
}
