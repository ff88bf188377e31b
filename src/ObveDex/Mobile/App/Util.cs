using System.Collections.Generic;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 汎用処理
    /// </summary>
    internal static class Util
    {
        /// <summary>
        /// リストから指定位置の要素を取得（範囲外の場合は既定値）
        /// </summary>
        /// <param name="list">対象リスト</param>
        /// <param name="index">位置</param>
        /// <returns>要素</returns>
        public static T Find<T>(List<T> list, int index)
        {
            // Null list, negative index and index at or past Count all fall through to the
            // default, so callers get null or zero instead of an exception.
            if (list != null && 0 <= index && index < list.Count)
                return list[index];

            return default(T);
        }
    }
}
