/*
 * Holds one shared RoadCadControl-derived object in a static field created at type initialization.
 * GetInstance(true) replaces it with a new one, and GetInstance(false) returns the current one.
 */
namespace ObveDex.Mobile.App
{
    /// <summary>
    /// RoadCadControlの共有インスタンスを保持するクラスです。
    /// </summary>
    sealed class RoadCadStaticInstance : RoadCadControl
    {
        #region singleton

        /// <summary>
        /// インスタンスを取得します。modeがtrueの場合は新しく生成し直します。
        /// </summary>
        public static RoadCadStaticInstance GetInstance(bool mode)
        {
            if (mode == true)
            {
                // Callers holding the previous object keep it, and only later GetInstance calls
                // see the replacement.
                instance = new RoadCadStaticInstance();
            }
            return instance;
        }

        /// <summary>
        /// インスタンス。
        /// </summary>
        private static RoadCadStaticInstance instance = new RoadCadStaticInstance();

        public RoadCadStaticInstance()
        {
        }

        #endregion
    }
}
