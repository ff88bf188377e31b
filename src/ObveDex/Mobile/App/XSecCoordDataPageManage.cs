/*
 * Manages the pages of the cross-section coordinate data command. The data constructor keeps the
 * shared XSecCoordData, builds one XSecCoordListForm over it, adds it as a page and starts on page
 * 0. The parameterless constructor adds no page.
 */
using System.Windows.Forms;

using ObveDex.Mobile.DBManager;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App {
    /// <summary>
    /// 横断観測データ入力コマンド呼出し時に表示する画面を管理するクラスです。
    /// </summary>
    sealed partial class XSecCoordDataPageManage : BaseFormPageManage {
        //インスタンス
        XSecCoordData m_Data = null;
        //画面
        XSecCoordListForm m_ListForm = null;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public XSecCoordDataPageManage() {
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public XSecCoordDataPageManage(XSecCoordData data) {
            InitializeComponent();

            m_Data = data;
            Init();
        }

        //初期化
        private void Init() {
            //リスト画面
            if (m_ListForm == null) {
                // The null check stops a second list page from being added if Init runs again.
                m_ListForm = new XSecCoordListForm(m_Data);
                this.Add(m_ListForm);
            }

            //リスト画面を最初に表示する
            this.MoveToTheStartPage(0);
        }
    }
}
