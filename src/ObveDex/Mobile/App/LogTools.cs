namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ログのタグ名・属性名
    /// </summary>
    public static class LogTools
    {
        /// <summary>
        /// タグ番号をタグ名に変換する（タグ名は列挙子の名前）
        /// </summary>
        /// <param name="tagNo">タグ番号</param>
        /// <returns>タグ名</returns>
        public static string CngTagName(TagNo tagNo)
        {
            return tagNo.ToString();
        }

        /// <summary>
        /// 属性番号を属性名に変換する（属性名は列挙子の名前）
        /// </summary>
        /// <param name="atrNo">属性番号</param>
        /// <returns>属性名</returns>
        public static string CngAtrName(AtrNo atrNo)
        {
            return atrNo.ToString();
        }
    }
}
