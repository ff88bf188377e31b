namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 入力文字列の正規表現パターン
    /// </summary>
    internal static class StrPattern
    {
        /// <summary>
        /// ファイル名に使えない文字 [\ / : * ? " &lt; &gt; |] を含まないことを表すパターン
        /// </summary>
        /// <returns>TextBoxString.StrPattern に設定する正規表現</returns>
        internal static string GetFileNameStrPattern()
        {
            return @"^[^\\/:\*\?""<>\|]*$";
        }
    }
}
