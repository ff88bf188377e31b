/*
 * Keeps two process-wide label tables: one maps a measurement view item to its first-screen title,
 * and the other maps a Title to its stakeout label. Callers clear a table and refill it with the
 * Add methods before looking labels up.
 */
using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    public static class MeasureTitleTool
    {
        private static Dictionary<MeasureDataTool.MeasureViewItemsType, string> m_DictionaryData =
            new Dictionary<MeasureDataTool.MeasureViewItemsType, string>();
        private static Dictionary<MeasureDataTool.Title, string> m_DicStakeoutData =
            new Dictionary<MeasureDataTool.Title, string>();

        public static void ClearMsr()
        {
            if (m_DictionaryData != null)
                m_DictionaryData.Clear();
        }

        public static void AddMsr(MeasureDataTool.MeasureViewItemsType data, string title)
        {
            // Dictionary.Add throws ArgumentException when the item is already registered, so
            // refilling needs ClearMsr first.
            if (m_DictionaryData != null)
                m_DictionaryData.Add(data, title);
        }

        public static string TitleMsr(MeasureDataTool.MeasureViewItemsType data)
        {
            string title = string.Empty;

            if (m_DictionaryData != null)
                m_DictionaryData.TryGetValue(data, out title);

            return title;
        }

        public static void ClearStakeout()
        {
            if (m_DicStakeoutData != null)
                m_DicStakeoutData.Clear();
        }

        public static void AddStakeout(MeasureDataTool.Title data, string title)
        {
            // Same duplicate-key rule as AddMsr: clear with ClearStakeout before registering a
            // Title again.
            if (m_DicStakeoutData != null)
                m_DicStakeoutData.Add(data, title);
        }

        public static string TitleStakeout(MeasureDataTool.Title data)
        {
            string title = string.Empty;

            if (m_DicStakeoutData != null)
                m_DicStakeoutData.TryGetValue(data, out title);

            return title;
        }
    }
}
