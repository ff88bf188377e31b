/*
 * Keeps five list-view column widths and moves them to and from stored settings through
 * Common.RegistryMgr, all under one key with one value name per column. The caller reads the
 * stored widths with Read, lets the properties change, then saves with Write. Both take the same
 * default value, and Write skips any width equal to it.
 */
namespace ObveDex.Mobile.App
{
    class ListViewPrmIO
    {
        /// <summary>
        /// All five width entries live under this single key. Each is told apart only by the
        /// value-name constants below.
        /// </summary>
        const string key = @"Settings\ListView";
        const string ItemWidthNameEnt = "ItemWidthName";
        const string ItemWidthXEnt = "ItemWidthX";
        const string ItemWidthYEnt = "ItemWidthY";
        const string ItemWidthZEnt = "ItemWidthZ";
        const string ItemWidthCulumEnt = "ItemWidthCulum";

        public ListViewPrmIO()
        {
            // Every width starts at 10 until Read replaces it with a stored or default value.
            int maxPane = 10;
            WidthCumulativeDist = maxPane;
            WidthName = maxPane;
            WidthX = maxPane;
            WidthY = maxPane;
            WidthZ = maxPane;
        }

        public int WidthName { get; set; }
        public int WidthX { get; set; }
        public int WidthY { get; set; }
        public int WidthZ { get; set; }
        public int WidthCumulativeDist { get; set; }

        /// <summary>
        /// Passes defaultValue to GetValue for each entry and casts the result to int, so entries
        /// are read in the same order Write stores them.
        /// </summary>
        public void Read(int defaultValue)
        {
            WidthName = (int)Common.RegistryMgr.GetValue(key, ItemWidthNameEnt, defaultValue);
            WidthX = (int)Common.RegistryMgr.GetValue(key, ItemWidthXEnt, defaultValue);
            WidthY = (int)Common.RegistryMgr.GetValue(key, ItemWidthYEnt, defaultValue);
            WidthZ = (int)Common.RegistryMgr.GetValue(key, ItemWidthZEnt, defaultValue);
			WidthCumulativeDist = (int)Common.RegistryMgr.GetValue(key, ItemWidthCulumEnt, defaultValue);
		}

        /// <summary>
        /// A width equal to defaultValue is not written. For example, with default 50 and WidthX
        /// 50, the ItemWidthX entry is not touched, so any value already stored there stays as it
        /// was.
        /// </summary>
        public void Write(int defaultValue)
        {
            if (!Compare(defaultValue, WidthName))
                Common.RegistryMgr.SetValue(key, ItemWidthNameEnt, WidthName);

            if (!Compare(defaultValue, WidthX))
                Common.RegistryMgr.SetValue(key, ItemWidthXEnt, WidthX);

            if (!Compare(defaultValue, WidthY))
                Common.RegistryMgr.SetValue(key, ItemWidthYEnt, WidthY);

            if (!Compare(defaultValue, WidthZ))
                Common.RegistryMgr.SetValue(key, ItemWidthZEnt, WidthZ);
			
			if (!Compare(defaultValue, WidthCumulativeDist))
				Common.RegistryMgr.SetValue(key, ItemWidthCulumEnt, WidthCumulativeDist);
		}

        private bool Compare(int defaultValue, int data)
        {
            return (defaultValue == data);
        }
	}



}
