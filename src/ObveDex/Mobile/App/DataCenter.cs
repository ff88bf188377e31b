using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// ジョブ単位のデータ管理クラス
    /// </summary>
    /// <remarks>
    /// ジョブの内容（DB接続、ジョブ情報、線形、ステーション、座標リスト、ロガー）は
    /// BaseDataCenter が持ち、ジョブを開く処理（JobReturn.JobInfo、SelectJob）が設定する。
    /// </remarks>
    public class DataCenter : BaseDataCenter
    {
        #region 各種メンバ変数

        /// <summary>
        /// 通信ポート
        /// </summary>
        private BaseSerialPort m_CommObject;

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataCenter()
        {
        }

        /// <summary>
        /// 通信ポート（開いていない時は null）
        /// </summary>
        public BaseSerialPort CommObject
        {
            get { return m_CommObject; }
            set { m_CommObject = value; }
        }
    }
}
