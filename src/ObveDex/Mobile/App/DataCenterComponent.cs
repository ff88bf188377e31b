using System.ComponentModel;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 画面間で共有するデータ管理クラスを提供するコンポーネント
    /// </summary>
    /// <remarks>
    /// どのインスタンスも同じ DataCenter を返す。
    /// </remarks>
    public class DataCenterComponent : Component
    {
        #region メンバ変数

        /// <summary>
        /// アプリケーションで一つのデータ管理クラス
        /// </summary>
        private static readonly DataCenter m_DataCenter = new DataCenter();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataCenterComponent()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="container">コンポーネント</param>
        public DataCenterComponent(IContainer container)
        {
            container.Add(this);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// データ管理クラス
        /// </summary>
        public DataCenter DataCenter
        {
            get { return m_DataCenter; }
        }

        #endregion
    }
}
