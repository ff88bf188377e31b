/*
 * Holds a message string and a command-result flag for one measurement step, with plain get and
 * set properties and no behaviour of its own. The message starts empty and the result starts true,
 * so a new instance reports success until a caller sets it otherwise.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// TSからデータを取得すし画面表示項目に格納するまでのクラス
    /// </summary>
    public class MeasureViewItem
    {
        #region メンバ
        /// <summary>メッセージ</summary>
        private string m_MeasureMessage = string.Empty;

        /// <summary>コマンド処理結果</summary>
        private bool m_Result = true;
        #endregion

        #region constractor&destractor
        public MeasureViewItem()
        {

        }
        #endregion

        #region properties
        /// <summary>メッセージ</summary>
        public string MeasureMessage
        {
            set
            {
                m_MeasureMessage = value;
            }
            get
            {
                return m_MeasureMessage;
            }
        }

        /// <summary>コマンド処理結果</summary>
        public bool Result
        {
            set
            {
                m_Result = value;
            }
            get
            {
                return m_Result;
            }
        }
        #endregion
    }
}
